/*
 * Fills the add-on tools menu with one item per "Tool.WELMERIO.*.exe" file directly in the program
 * folder. Each file name is trimmed of its prefix, markers and extension to give the item text.
 * The file's icon, if it can be read, becomes the item image. The item's Tag carries the file path
 * for the shared click handler.
 */
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace WELMERIO.Forms
{

    public partial class MainMDIForm : FormExtended
    {

        #region [3.3 Conf Menu]
        /// <summary>
        /// Rebuilds the add-on tools menu from "Tool.WELMERIO.*.exe" files in the application folder.
        /// Tools marked ".NA." are shown to every user, all others only to administrators.
        /// </summary>
        private void SetAddOnToolsMenu(bool bolCurrentUserAdmin)
        {
            try
            {
                // Clearing first lets the method be called again without duplicating items; with
                // no matching files the menu stays empty.
                mnuAddOnTools.DropDownItems.Clear();
                DirectoryInfo objDI = new DirectoryInfo(Program.Path);
                var files = objDI.GetFiles("Tool.WELMERIO.*.exe", SearchOption.TopDirectoryOnly);
                if (files.Length == 0)
                {
                    return;
                }
                int intLastIndex;
                int intWordLength;
                bool bolHasModalWord, bolHasNoAdminWord;
                for (int i = 0, loopTo = files.Length - 1; i <= loopTo; i++)
                {
                    var FileName = files[i].Name;
                    // Contains matches the marker anywhere in the name, while the trim below
                    // assumes it sits right after the prefix.
                    bolHasNoAdminWord = FileName.Contains(".NA.");
                    bolHasModalWord = FileName.Contains(".NM.");
                    // No Admin & Modal
                    if (bolHasNoAdminWord || bolCurrentUserAdmin)
                    {
                        if (bolHasNoAdminWord & bolHasModalWord)
                        {
                            // "Tool.WELMERIO." is 14 characters and each marker ("NA." or "NM.") adds
                            // 3. The markers must come right after the prefix, e.g.
                            // "Tool.WELMERIO.NA.NM.My Tool.exe" skips 20 characters and leaves "My
                            // Tool.exe".
                            intWordLength = (14 + 3 + 3);
                        }
                        else if (bolHasNoAdminWord | bolHasModalWord)
                        {
                            intWordLength = (14 + 3);
                        }
                        else
                        {
                            intWordLength = 14;
                        }
                        FileName = FileName.Substring(intWordLength);
                        // Doubling "&" keeps the ToolStrip from treating it as a mnemonic prefix,
                        // so it shows literally.
                        FileName = FileName.Replace("&", "&&");
                        // The search pattern guarantees a ".exe" ending, so a dot is always found
                        // and the extension is cut off.
                        intLastIndex = FileName.LastIndexOf('.');
                        FileName = FileName.Substring(0, intLastIndex);

                        Icon ico = null;
                        // A file whose icon cannot be read still gets a menu item, just without an
                        // image.
                        try
                        {
                            ico = Icon.ExtractAssociatedIcon(files[i].FullName);
                        }
                        catch
                        {
                            // Do Nothing
                        }
                        Image ImgIcon = null;
                        if (ico is object)
                        {
                            ImgIcon = ico.ToBitmap();
                        }
                        var sbMenuItem = new ToolStripMenuItem(FileName, ImgIcon, mnuAddOnToolItems_Click);
                        // The click handler gets the full path, with "#Modal" appended only when
                        // the name lacks ".NM.".
                        sbMenuItem.Tag = files[i].FullName + (bolHasModalWord ? "" : "#Modal");
                        mnuAddOnTools.DropDownItems.Add(sbMenuItem);
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure is logged and ends the loop, so the menu may keep only the items
                // added so far.
                Program.LogEvent(exc.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion Conf Menu
    }
}
