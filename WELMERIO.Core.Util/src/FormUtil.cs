using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;

namespace WELMERIO.Core.Util
{
    public static class FormUtil
    {
        /// <summary>
        /// Centers a Form based on its Parent location.
        /// </summary>
        /// <param name="frm">The Form to center</param>
        /// <returns>the centered point of the Control</returns>
        public static System.Drawing.Point CenterParentLocation(this System.Windows.Forms.Form frm)
        {
            Point ptParentLocation = new Point(0, 0);
            try
            {

                // Returns the origin for a null form; any exception also leaves the origin.
                if (frm == null)
                {
                    return ptParentLocation;
                }

                if (frm.Parent == null)
                {
                    Rectangle rctBound;
                    if (frm.MdiParent != null)
                    {
                        rctBound = Screen.GetWorkingArea(frm.MdiParent);
                    }
                    else
                    {
                        rctBound = Screen.GetWorkingArea(frm);
                    }
                    // For a top-level form the screen working area is the bound, offset so the
                    // point is in screen coordinates; an MDI child uses its parent's screen.
                    ptParentLocation = new Point((rctBound.Width - frm.Width) / 2, (rctBound.Height - frm.Height) / 2);
                    ptParentLocation.Offset(rctBound.Location);
                }
                else
                {
                    System.Windows.Forms.Control parent = frm.Parent;

                    // For a parented form the point is relative to the parent's client area, with
                    // no offset.
                    ptParentLocation = new Point((parent.ClientSize.Width - frm.Width) / 2, (parent.ClientSize.Height - frm.Height) / 2);
                }

            }
            catch { }
            return ptParentLocation;
        }

        /// <summary>
        /// Centers a Control based on the size of its Parent.
        /// </summary>
        /// <param name="ctrl">The control to center</param>
        /// <returns>the centered point of the Control</returns>
        public static System.Drawing.Point CenterParentLocation(System.Windows.Forms.Control ctrl)
        {
            System.Windows.Forms.Control parent = ctrl.Parent;

            // Uses the parent's outer size, not its client size, and throws if the control has no
            // parent.
            return new Point((parent.Width - ctrl.Width) / 2, (parent.Height - ctrl.Height) / 2);
        }

        /// <summary>
        /// Gets the size of the n percentage of current screen.
        /// </summary>
        /// <param name="frmCurrent">The current Form.</param>
        /// <param name="iPercent">The percentage value.</param>
        /// <returns>size</returns>
        public static Size GetNPercentScreenSize(Form frmCurrent, int iPercent)
        {
            Size szSize = Screen.FromControl(frmCurrent).WorkingArea.Size;
            // The multiply comes before the divide so integer division does not round the percent
            // down to zero. Example: 1920 × 75 / 100 = 1440.
            return new Size(szSize.Width * iPercent / 100, szSize.Height * iPercent / 100);
        }

        /// <summary>
        /// Gets the size of the last or n percentage of parent.
        /// </summary>
        /// <param name="frm">The current Form.</param>
        /// <param name="iPercent">The percentage value.</param>
        public static Size GetLastOrNPercentParentSize(this Form frm, int iPercent)
        {
            return GetLastOrNPercentParentSize(frm, iPercent, "WindowMatrix");
        }


        /// <summary>
        /// Gets the size of the last or n percentage of parent.
        /// </summary>
        /// <param name="frm">The current Form.</param>
        /// <param name="iPercent">The percentage value.</param>
        /// <param name="sWindowMatrixSectionName">Actual
        /// sSectionName = frm.Name + "\\" + sWindowMatrixSectionName;</param>
        public static Size GetLastOrNPercentParentSize(Form frm, int iPercent, string sWindowMatrixSectionName)
        {
            // The saved section is frm.Name\sWindowMatrixSectionName\WIDTHxHEIGHT, so each screen
            // resolution keeps its own size.
            Size szDefaultSize, szBound;

            if (frm.Parent != null)
            {
                szBound = frm.Parent.ClientSize;
            }
            else
            {
                szBound = Screen.FromControl(frm).WorkingArea.Size;
            }
            szDefaultSize = szBound;


            szDefaultSize.Height = System.Convert.ToInt32(szDefaultSize.Height * iPercent / 100);
            szDefaultSize.Width = System.Convert.ToInt32(szDefaultSize.Width * iPercent / 100);

            return FormUtil.GetLastSizeNormalWindow(frm, szBound, szDefaultSize, sWindowMatrixSectionName);
        }


        /// <summary>
        /// Gets the last saved size of the normal window,
        /// limited to the client working area.
        /// </summary>
        /// <param name="frm">The Form</param>
        /// <param name="szClientWorkingArea">screen working area where windows is to be shown</param>
        /// <param name="szDefaultSize">default size</param>
        /// <returns>the last saved or default size of form</returns>
        public static Size GetLastSizeNormalWindow(Form frm, Size szClientWorkingArea, Size szDefaultSize, string sWindowMatrixSectionName)
        {
            // On a null form or any failure the full working area is returned, not the default
            // size.
            Size szSize = szClientWorkingArea;

            try
            {
                if (frm == null) return szSize;

                Size szScreenSize = Screen.FromControl(frm).WorkingArea.Size;
                string sSizeString = szScreenSize.Width.ToString() + "X" + szScreenSize.Height.ToString();

                int iHeight = System.Convert.ToInt32(RegHandler.GetAppSetting(frm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "Height", szDefaultSize.Height));
                int iWidth = System.Convert.ToInt32(RegHandler.GetAppSetting(frm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "Width", szDefaultSize.Width));
                szSize = new Size(iWidth, iHeight);
                // A saved size larger than the bound is shrunk to fit it; a smaller size is never
                // enlarged.
                return FormUtil.GetValidSizeBasedOnSpecifiedSize(szSize, szClientWorkingArea);
            }
            catch
            {
            }

            return szSize;
        }

        /// <summary>
        /// Gets the valid size based on size of specified size base.
        /// </summary>
        /// <param name="szSize">The size.</param>
        /// <param name="szSizeBase">The size base.</param>
        public static Size GetValidSizeBasedOnSpecifiedSize(Size szSize, Size szSizeBase)
        {
            Size szValidSize = szSize;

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

        /// <summary>
        /// Saves the last size of the normal window.
        /// </summary>
        /// <param name="frm">The Form.</param>
        public static void SaveLastSizeNormalWindow(this Form frm)
        {
            FormUtil.SaveLastSizeNormalWindow(frm, "WindowMatrix");
        }

        /// <summary>
        /// Saves the last size of the normal window.
        /// </summary>
        /// <param name="frm">The Form.</param>
        /// <param name="sWindowMatrixSectionName">The window matrix section name.</param>
        public static void SaveLastSizeNormalWindow(Form frm, string sWindowMatrixSectionName)
        {
            try
            {
                // Only normal-state windows are saved, so a maximized or minimized size never
                // replaces the saved one.
                if (frm == null || frm.WindowState != FormWindowState.Normal) return;

                Size szScreenSize = Screen.FromControl(frm).WorkingArea.Size;
                string sSizeString = szScreenSize.Width.ToString() + "X" + szScreenSize.Height.ToString();

                int iHeight = frm.Size.Height;
                int iWidth = frm.Size.Width;

                RegHandler.SaveAppSetting(frm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "Height", iHeight);
                RegHandler.SaveAppSetting(frm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "Width", iWidth);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the enable/visible property of array of controls.
        /// </summary>
        /// <param name="bolValue">Both Enable and visible value.</param>
        /// <param name="ctrls">The controls.</param>
        public static void SetEnableVisible(bool bolValue, params Control[] ctrls)
        {
            foreach (Control ctrl in ctrls)
            {
                ctrl.Enabled = bolValue;
                ctrl.Visible = bolValue;
            }
        }


        /// <summary>
        /// Selects the first combo item if item count is greater than zero.
        /// </summary>
        /// <param name="cmb">The combo box.</param>
        public static void SelectFirstComboItem(ComboBox cmb)
        {
            if (cmb.Items.Count > 0)
            {
                cmb.SelectedIndex = 0;
            }
            else
            {
                cmb.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Sets the default or first combo item.
        /// </summary>
        /// <param name="cmb">The combo box.</param>
        /// <param name="iDefaultIndex">Default index.</param>
        public static void SetDefaultOrFirstComboItem(ComboBox cmb, int iDefaultIndex)
        {
            if (cmb.Items.Count == 0) return;

            // Index -1 is allowed through to clear the selection; anything else out of range falls
            // back to the first item.
            if (iDefaultIndex >= cmb.Items.Count || iDefaultIndex < -1)
            {
                cmb.SelectedIndex = 0;
                return;
            }
            cmb.SelectedIndex = iDefaultIndex;
        }


        /// <summary>
        /// Gets the last location normal window.
        /// </summary>
        /// <param name="frmForm">The frm form.</param>
        public static Point GetLastLocationNormalWindow(Form frmForm)
        {
            return FormUtil.GetLastLocationNormalWindow(frmForm, "WindowMatrix");
        }


        /// <summary>
        /// Gets the last location normal window.
        /// </summary>
        /// <param name="frmForm">The frm form.</param>
        /// <param name="sWindowMatrixSectionName">Actual section name = frmForm.Name + @"\" + sWindowMatrixSectionName</param>
        public static Point GetLastLocationNormalWindow(Form frmForm, string sWindowMatrixSectionName)
        {
            Point ptDefaultLocation, ptLast;
            ptLast = new Point();

            try
            {
                Rectangle rect = Screen.FromControl(frmForm).WorkingArea;
                Size szScreenSize = rect.Size;
                // The default is centered on the working area size and offset by the area's
                // location.
                ptDefaultLocation = new Point((szScreenSize.Width - frmForm.Width) / 2, (szScreenSize.Height - frmForm.Height) / 2);
                ptDefaultLocation.Offset(rect.Location);

                string sSizeString = szScreenSize.Width.ToString() + "X" + szScreenSize.Height.ToString();

                int iX = System.Convert.ToInt32(RegHandler.GetAppSetting(frmForm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "X", ptDefaultLocation.X));
                int iY = System.Convert.ToInt32(RegHandler.GetAppSetting(frmForm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "Y", ptDefaultLocation.Y));

                ptLast.X = iX;
                ptLast.Y = iY;

                // A saved point outside the current working area, such as from a removed monitor,
                // falls back to the centered default.
                if (!rect.Contains(ptLast))
                {
                    ptLast.X = ptDefaultLocation.X;
                    ptLast.Y = ptDefaultLocation.Y;
                }
            }
            catch { }

            return ptLast;
        }

        /// <summary>
        /// Saves the last point normal window.
        /// </summary>
        /// <param name="frm">The FRM.</param>
        public static void SaveLastPointNormalWindow(Form frm)
        {
            FormUtil.SaveLastPointNormalWindow(frm, "WindowMatrix");
        }

        /// <summary>
        /// Saves the last location of the normal window.
        /// </summary>
        /// <param name="frm">The FRM.</param>
        /// <param name="sWindowMatrixSectionName">Actual section name = frmForm.Name + @"\" + sWindowMatrixSectionName</param>
        public static void SaveLastPointNormalWindow(Form frm, string sWindowMatrixSectionName)
        {
            try
            {
                if (frm == null || frm.WindowState != FormWindowState.Normal) return;

                Size szScreenSize = Screen.FromControl(frm).WorkingArea.Size;
                string sSizeString = szScreenSize.Width.ToString() + "X" + szScreenSize.Height.ToString();

                int iX = frm.Location.X;
                int iY = frm.Location.Y;

                RegHandler.SaveAppSetting(frm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "X", iX);
                RegHandler.SaveAppSetting(frm.Name + @"\" + sWindowMatrixSectionName + @"\" + sSizeString, "Y", iY);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the screen location of an MDI child form through the MDI client of its parent.
        /// </summary>
        /// <param name="mdiChildForm">The current MDI child form.</param>
        public static Point GetPointToScreenMdiClild(Form mdiChildForm)
        {
            // Returns (0,0) when the form has no MDI parent or no MdiClient is found.
            Point ptScreen = new Point();
            if (mdiChildForm.MdiParent != null)
            {
                foreach (Control ctr in mdiChildForm.MdiParent.Controls)
                {
                    if (ctr is MdiClient)
                    {
                        ptScreen = (ctr as MdiClient).PointToScreen(mdiChildForm.Location);
                        break;
                    }
                }
            }
            return ptScreen;
        }

        public static Color GetInvertedColor(this Color color)
        {
            // Alpha is not kept; the result is always fully opaque.
            return Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B);
        }
    }
}
