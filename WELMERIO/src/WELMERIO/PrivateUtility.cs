/*
 * Provides two helpers used elsewhere in the program. One shows ChooseCompanyDialog and returns
 * the chosen database name, or an empty string if the user cancels or an error occurs. The other
 * reads the build time that is stamped into the calling assembly's PE header.
 */
using System;
using System.IO;
using System.Reflection;
using WELMERIO.Forms;
using WELMERIO.Core.Util;


namespace WELMERIO
{
    #region COPY directive 

    internal static class PrivateUtility
    {
        /// <summary>
        /// Retrieves the company database selected by the user.
        /// </summary>
        internal static string GetSelectedCompanyDatabaseName(string sDialogTitle)
        {
            int iDummyOut;
            // The backup-age value from the full overload is not needed here, so it goes into a
            // variable that is then ignored.
            return GetSelectedCompanyDatabaseName(sDialogTitle, false, out iDummyOut);
        }

        internal static string GetSelectedCompanyDatabaseName(string sDialogTitle, bool bolNewDBFromRestore, out int iBackupOldDay)
        {
            // This is assigned before anything else so that callers get -1 whenever the dialog is
            // cancelled or throws.
            iBackupOldDay = -1;
            try
            {
                ChooseCompanyDialog objCCDialog = new ChooseCompanyDialog(sDialogTitle, bolNewDBFromRestore);
                if (objCCDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return "";
                // BackupDayOld is read only after the user confirms with OK.
                iBackupOldDay = objCCDialog.BackupDayOld;
                return objCCDialog.SelectedDBName;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return "";
            }
        }

        internal static DateTime RetrieveLinkerTimestamp()
        {
            // GetCallingAssembly returns the assembly of the method that called this one.
            string filePath = Assembly.GetCallingAssembly().Location;
            byte[] b = new byte[2048];
            Stream s = null;

            try
            {
                s = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            // Under the PE format, the 32-bit value at offset 60 gives the position of the PE
            // signature. The COFF TimeDateStamp lies 8 bytes past that position, after the 4-byte
            // signature, the 2-byte machine field and the 2-byte section count.
            int i = System.BitConverter.ToInt32(b, 60); // PE header offset
            int secondsSince1970 = System.BitConverter.ToInt32(b, i + 8); // Linker timestamp offset
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Converts the UTC stamp to local time by adding only the hours part of the offset
            // that applies at that moment.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }
    #endregion
}
