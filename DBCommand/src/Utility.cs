/*
 * Shows error and warning boxes, and saves and restores window sizes through RegHandler. The
 * setting key is built from the form name, a section name and the current screen's working-area
 * size, so each screen resolution keeps its own stored size. Restored sizes are clamped to a
 * bound. Centering computes a location for a form against its parent control or its screen's
 * working area. Failures in these helpers are swallowed, and a fallback value is returned instead.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using WELMERIO.Core.RUtil;

namespace DBCommand
{
    #region Utility
    class Utility
    {
        public static void ShowErrMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void ShowWaringMsg(object message)
        {
            MessageBox.Show(message.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static Size GetLastSizeNormalWindow(Form frm, Size szClientWorkingArea,
            Size szDefaultSize, string sWindowMatrixSectionName)
        {
            // Starts as the bound, so any failure before the read completes returns the full bound
            // size.
            Size szLastSizeNormaWindow = szClientWorkingArea;
            try
            {
                Size szScreen = Screen.FromControl(frm).WorkingArea.Size;
                // Gives a key part such as "1920X1040". SaveLastSizeNormalWindow builds the same
                // key, so the two must change together.
                string sSizeScreen = szScreen.Width.ToString() + "X" + szScreen.Height.ToString();

                int iHeight = Convert.ToInt32(RegHandler.GetAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sSizeScreen,
                    "Height", szDefaultSize.Height));
                int iWidth = Convert.ToInt32(RegHandler.GetAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sSizeScreen,
                    "Width", szDefaultSize.Width));
                szLastSizeNormaWindow = new Size(iWidth, iHeight);
                return GetValidSizeBasedOnSpecifiedSize(szLastSizeNormaWindow, szClientWorkingArea);
            }
            catch
            {
            }
            return szLastSizeNormaWindow;
        }
        public static Size GetValidSizeBasedOnSpecifiedSize(Size szSize, Size szSizeBase)
        {
            Size szValidSize = szSize;
            // Each side is clamped on its own: 1600x500 against a 1366x728 bound gives 1366x500,
            // and a smaller size is left unchanged.
            if (szValidSize.Width > szSizeBase.Width)
            {
                szValidSize.Width = szSizeBase.Width;
            }
            if (szValidSize.Height > szSizeBase.Height)
            {
                szValidSize.Height = szSizeBase.Height;
            }
            return szValidSize;
        }
        public static void SaveLastSizeNormalWindow(Form frm, string sWindowMatrixSectionName)
        {
            try
            {
                // Only a normal-state size is stored, so a maximized or minimized size never
                // overwrites the remembered one.
                if (frm == null || frm.WindowState != FormWindowState.Normal)
                {
                    return;
                }
                Size szScreen = Screen.FromControl(frm).WorkingArea.Size;
                string sSizeScreen = szScreen.Width.ToString() + "X" + szScreen.Height.ToString();

                int iHeight = frm.Size.Height;
                int iWidth = frm.Size.Width;
                RegHandler.SaveAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sSizeScreen,
                    "Height", iHeight);
                RegHandler.SaveAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sSizeScreen,
                    "Width", iWidth);
            }
            catch
            {
            }
        }
        public static Point CenterParentLocation(Form frm)
        {
            Point ptLocation = new Point(0, 0);
            try
            {
                if (frm == null)
                {
                    return ptLocation;
                }
                if (frm.Parent == null)
                {
                    Rectangle r;
                    if (frm.MdiParent != null)
                    {
                        r = Screen.GetWorkingArea(frm.MdiParent);
                    }
                    else
                    {
                        r = Screen.GetWorkingArea(frm);
                    }
                    // With a 1920x1040 working area at (0,0) and an 800x600 form, this gives
                    // (560,220). A form larger than the area gets negative coordinates. The Offset
                    // call then moves the point into screen coordinates when the working area does
                    // not start at the origin.
                    ptLocation = new Point((r.Width - frm.Width) / 2,
                         (r.Height - frm.Height) / 2);
                    ptLocation.Offset(r.Location);
                }
                else
                {
                    Control ctrl_Parent = frm.Parent;
                    // A child form is placed in its parent's client coordinates, so no screen
                    // offset is added.
                    ptLocation = new Point((ctrl_Parent.ClientSize.Width - frm.Width) / 2,
                        (ctrl_Parent.ClientSize.Height - frm.Height) / 2);

                }
            }
            catch
            {
            }
            return ptLocation;
        }
    }
    #endregion
}
