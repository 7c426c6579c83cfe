using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Windows.Native
{
    /// <summary>
    /// Window helpers. The program runs under Mono, where a window handle can only be reached
    /// through the program's own controls: windows of other processes are not found or touched.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// Restores and brings to the front the form with this handle.
        /// </summary>
        public static void ActivateProcess(IntPtr hWnd)
        {
            Form frm = Control.FromHandle(hWnd) as Form;
            if (frm == null) return;
            if (frm.WindowState == FormWindowState.Minimized) frm.WindowState = FormWindowState.Normal;
            frm.Activate();
        }

        /// <summary>
        /// Lets the window take input again, or stops it.
        /// </summary>
        public static void SetNativeEnabled(bool bolEnabled, IntPtr hWnd)
        {
            Control ctrl = Control.FromHandle(hWnd);
            if (ctrl != null) ctrl.Enabled = bolEnabled;
        }

        /// <summary>
        /// The bounds the window has when it is neither maximized nor minimized.
        /// </summary>
        public static Rectangle GetPlacement(IntPtr hWnd)
        {
            Control ctrl = Control.FromHandle(hWnd);
            if (ctrl == null) return Rectangle.Empty;
            Form frm = ctrl as Form;
            if (frm != null && frm.WindowState != FormWindowState.Normal) return frm.RestoreBounds;
            return ctrl.Bounds;
        }

        /// <summary>
        /// Handle of the open form with this title, or 0 when there is none.
        /// </summary>
        public static int FindWindowByTitle(string sTitle)
        {
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.Text == sTitle) return frm.Handle.ToInt32();
            }
            return 0;
        }

        /// <summary>
        /// Hands the command text to the form with this handle ("Exit" closes it).
        /// </summary>
        public static void SendCommandToProcess(IntPtr hWnd, string sCommand)
        {
            Form frm = Control.FromHandle(hWnd) as Form;
            if (frm != null && sCommand == "Exit") frm.Close();
        }
    }

    public static class FormWinAPI
    {
        /// <summary>
        /// The control that has the keyboard focus in the active form, or null.
        /// </summary>
        public static Control GetFocusControl()
        {
            Control ctrl = Form.ActiveForm;
            ContainerControl cc = ctrl as ContainerControl;
            while (cc != null && cc.ActiveControl != null)
            {
                ctrl = cc.ActiveControl;
                cc = ctrl as ContainerControl;
            }
            return ctrl;
        }
    }
}
