/*
 * Form layout helpers: centering a form or control, and restoring or saving a form's normal-state
 * size and location through RegHandler settings. Settings are keyed by form name, a section name
 * ("WindowMatrix" by default) and the working-area size as "WxH", so each screen resolution keeps
 * its own values. The Get methods take a default when nothing is stored, then clamp a size to its
 * base, or swap a location outside the working area for a centred one. Save methods write only
 * while the form is in Normal state. Small combo box, visibility and color helpers complete the
 * class.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace WELMERIO.Core.RUtil
{
    internal static class FormUtil
    {
        /// <summary>
        /// A null form gives (0,0). With no Parent, the form is centred on the working area of the
        /// screen that holds its MdiParent, or else the form itself. The area's location is added
        /// so a second monitor works: an area at (1920,0) sized 1920x1040 and an 800x600 form give
        /// (560,220) + (1920,0) = (2480,220). With a Parent, the point is in the parent's client
        /// coordinates.
        /// </summary>
        public static Point CenterParentLocation(Form frm)
        {
            Point p = new Point(0,0);
            try
            {
                if (frm == null)
                {
                    return p;
                }
                if (frm.Parent == null)
                {
                    Rectangle r;
                    if (frm.MdiParent != null)
                        r = Screen.GetWorkingArea(frm.MdiParent);
                    else
                        r = Screen.GetWorkingArea(frm);
                    p = new Point((r.Width - frm.Width) / 2, (r.Height - frm.Height) / 2);
                    p.Offset(r.Location);
                }
                else
                {
                    Control parent = frm.Parent;
                    p = new Point((parent.ClientSize.Width - frm.Width) / 2, (parent.ClientSize.Height - frm.Height) / 2);
                }
            }
            catch { }
            return p;
        }

        /// <summary>
        /// Uses the parent's outer Width and Height, not ClientSize. The control must have a
        /// parent, since a null Parent throws here.
        /// </summary>
        public static Point CenterParentLocation(Control ctrl)
        {
            Control parent = ctrl.Parent;
            return new System.Drawing.Point((parent.Width - ctrl.Width) / 2, (parent.Height - ctrl.Height) / 2);
        }
       
        public static Size GetNPercentScreenSize(Form frmCurrent, int iPercent)
        {
            Size szScreen = Screen.FromControl(frmCurrent).WorkingArea.Size;
            // Integer math: 50 percent of 1920x1040 gives 960x520, with fractions truncated.
            return new Size((szScreen.Width * iPercent) / 100, (szScreen.Height * iPercent) / 100);
        }

        public static Size GetLastOrNPercentParentSize(Form frm, int iPercent)
        {
            return GetLastOrNPercentParentSize(frm, iPercent, "WindowMatrix");
        }

        /// <summary>
        /// The base is the parent's client size, or the screen's working area for a top-level form.
        /// The default is iPercent of the base, so 80 percent of 1000x700 gives 800x560. A stored
        /// size, if any, replaces the default and is then clamped to the base.
        /// </summary>
        public static Size GetLastOrNPercentParentSize(Form frm, int iPercent, string sWindowMatrixSectionName)
        {
            Size szParent;
            if (frm.Parent != null)
            {
                szParent = frm.Parent.ClientSize; 
            }
            else
            {
                szParent = Screen.FromControl(frm).WorkingArea.Size;
            }
            Size szDefaultSize = szParent;
            szDefaultSize.Height = Convert.ToInt32((szDefaultSize.Height * iPercent) / 100);
            szDefaultSize.Width = Convert.ToInt32((szDefaultSize.Width * iPercent) / 100);

            return GetLastSizeNormalWindow(frm, szParent, szDefaultSize, sWindowMatrixSectionName);
        }

        /// <summary>
        /// The settings key looks like "&lt;form name&gt;\WindowMatrix\1920X1040". If reading
        /// fails, the result is the whole working area passed in, not szDefaultSize.
        /// </summary>
        public static Size GetLastSizeNormalWindow(Form frm, Size szClientWorkingArea, Size szDefaultSize, string sWindowMatrixSectionName)
        {
            Size szResult = szClientWorkingArea;
            try
            {
                Size s = Screen.FromControl(frm).WorkingArea.Size;
                string sKey = s.Width.ToString() + "X" + s.Height.ToString();
                int iHeight = Convert.ToInt32(RegHandler.GetAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "Height", szDefaultSize.Height));
                int iWidth = Convert.ToInt32(RegHandler.GetAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "Width", szDefaultSize.Width));
                szResult = new Size(iWidth, iHeight);
                return GetValidSizeBasedOnSpecifiedSize(szResult, szClientWorkingArea);
            }
            catch { }
            return szResult;
        }

        /// <summary>
        /// Clamps each dimension separately to the base; there is no lower bound, so a tiny stored
        /// size stays tiny.
        /// </summary>
        public static Size GetValidSizeBasedOnSpecifiedSize(Size szSize, Size szSizeBase)
        {
            Size szResult = szSize;
            if (szResult.Width > szSizeBase.Width)
            {
                szResult.Width = szSizeBase.Width;
            }
            if (szResult.Height > szSizeBase.Height)
            {
                szResult.Height = szSizeBase.Height;
            }
            return szResult;
        }

        public static void SaveLastSizeNormalWindow(Form frm)
        {
            SaveLastSizeNormalWindow(frm, "WindowMatrix");
        }

        public static void SaveLastSizeNormalWindow(Form frm, string sWindowMatrixSectionName)
        {
            try
            {
                // Sizes from a maximized or minimized window are not saved, so they never replace
                // the last normal size.
                if (frm == null || frm.WindowState != FormWindowState.Normal)
                {
                    return;
                }
                Size s = Screen.FromControl(frm).WorkingArea.Size;
                string sKey = s.Width.ToString() + "X" + s.Height.ToString();

                int iHeight = frm.Size.Height;
                int iWidth = frm.Size.Width;
                RegHandler.SaveAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "Height", iHeight);
                RegHandler.SaveAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "Width", iWidth);
            }
            catch { }
        }

        /// <summary>
        /// The same flag sets both Enabled and Visible on every control passed.
        /// </summary>
        public static void SetEnableVisible(bool bolValue, params Control[] ctrls)
        {
            foreach (Control c in ctrls)
            {
                c.Enabled = bolValue;
                c.Visible = bolValue;
            }
        }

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

        public static void SetDefaultOrFirstComboItem(ComboBox cmb, int iDefaultIndex)
        {
            if (cmb.Items.Count == 0)
            {
                return;
            }
            // -1 is allowed and clears the selection; any other out-of-range index selects the
            // first item.
            if (iDefaultIndex < -1 || iDefaultIndex >= cmb.Items.Count)
            {
                cmb.SelectedIndex = 0;
            }
            else
            {
                cmb.SelectedIndex = iDefaultIndex;
            }
        }

        public static Point GetLastLocationNormalWindow(Form frmForm)
        {
            return GetLastLocationNormalWindow(frmForm, "WindowMatrix");
        }

        /// <summary>
        /// The default is the form centred in working-area coordinates, without the area's offset.
        /// A stored point is kept only if the working area contains it, and only the top-left
        /// corner is checked. Any exception returns (0,0).
        /// </summary>
        public static Point GetLastLocationNormalWindow(Form frmForm, string sWindowMatrixSectionName)
        {
            Point p = new Point();
            try
            {
                Rectangle rect = Screen.FromControl(frmForm).WorkingArea;
                Size s = rect.Size;                
                Point pt = new Point((s.Width - frmForm.Width) / 2, (s.Height - frmForm.Height) / 2);
                string sKey = s.Width.ToString() + "X" + s.Height.ToString();
                int iX = Convert.ToInt32(RegHandler.GetAppSetting(frmForm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "X", pt.X));
                int iY = Convert.ToInt32(RegHandler.GetAppSetting(frmForm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "Y", pt.Y));
                p.X = iX;
                p.Y = iY;
                if (!rect.Contains(p))
                {
                    p = new Point(pt.X, pt.Y);
                }
            }
            catch { }
            return p;
        }

        public static void SaveLastPointNormalWindow(Form frm)
        {
            SaveLastPointNormalWindow(frm, "WindowMatrix");
        }

        public static void SaveLastPointNormalWindow(Form frm, string sWindowMatrixSectionName)
        {
            try
            {
                if (frm == null || frm.WindowState != FormWindowState.Normal)
                {
                    return;
                }
                Size s = Screen.FromControl(frm).WorkingArea.Size;
                string sKey = s.Width.ToString() + "X" + s.Height.ToString();
                int iX = frm.Location.X;
                int iY = frm.Location.Y;
                RegHandler.SaveAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "X", iX);
                RegHandler.SaveAppSetting(frm.Name + "\\" + sWindowMatrixSectionName + "\\" + sKey, "Y", iY);
            }
            catch { }
        }

        /// <summary>
        /// An MDI child's Location is relative to the parent's MdiClient, so it is converted
        /// through that client. The result is (0,0) when there is no MdiParent or no MdiClient.
        /// </summary>
        public static Point GetPointToScreenMdiClild(Form mdiChildForm)
        {
            Point p = new Point();
            if (mdiChildForm.MdiParent != null)
            {
                foreach (Control c in mdiChildForm.MdiParent.Controls)
                {
                    if (c is MdiClient)
                    {
                        p = (c as MdiClient).PointToScreen(mdiChildForm.Location);
                        break;
                    }
                }
            }
            return p;
        }
        public static Color GetInvertedColor(Color color)
        {
            // Alpha is not inverted and the result is always opaque: (255,200,0) becomes
            // (0,55,255).
            return Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B);
        }  
    }
}
