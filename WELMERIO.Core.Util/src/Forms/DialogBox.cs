/*
 * Shows a modal message box with an icon picked by message type, optional collapsible details, an
 * optional Cancel button and an optional auto-accept countdown. Every constructor chains into the
 * five-argument one, which sets the fields and adjusts the designer's controls; the static Show
 * helpers build a dialog and return the result of ShowDialog. For the countdown, Form_Shown starts
 * the background worker, which lowers _iAutoCloseSec once a second and reports progress so the
 * link text updates. When it finishes, OK is clicked only if the counter reached exactly 0.
 * Closing the form or clicking the countdown link sets the counter to -1, which stops the loop and
 * prevents the automatic click.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Core.Util.Forms
{
    public partial class DialogBox : FormExtended
    {
        #region Enums
        /// <summary>
        /// Chooses the icon in the constructor; Info, and any value not matched there, gets the
        /// Information icon.
        /// </summary>
        public enum MessageType
        { 
            Info,
            Warning,
            Error,
            Question
        }
        /// <summary>
        /// OK leaves only the OK button and disables the window's close button; OK_Cancel also
        /// shows Cancel, which is the form's CancelButton and returns DialogResult.Cancel.
        /// </summary>
        public enum ButtonType
        {
            OK,
            OK_Cancel
        }
        #endregion

        #region Fields
        /// <summary>
        /// Read by CreateParams when the window handle is built, so it must be set before the
        /// dialog is shown.
        /// </summary>
        private bool _bolDisableCloseButton = false;
        private MessageType _msgType;
        /// <summary>
        /// Countdown state shared by the UI thread and the worker: above 0 means counting, 0 means
        /// the time ran out, and -1 means it was cancelled or the form is closing.
        /// </summary>
        private int _iAutoCloseSec = 0;
        #endregion

        public DialogBox(string sMessage) : this(sMessage, "", MessageType.Info) { }

        public DialogBox(string sMessage, string sDetails) : this(sMessage, sDetails, MessageType.Info) { }

        public DialogBox(string sMessage, MessageType msgType) : this(sMessage, "", msgType) { }

        public DialogBox(string sMessage, string sDetails, MessageType msgType) : this(sMessage, sDetails, msgType, 0, ButtonType.OK) { }

        /// <summary>
        /// bytAutoCloseSec is a byte, so countdowns range from 0 to 255 seconds, and 0 turns the
        /// countdown off.
        /// </summary>
        public DialogBox(string sMessage, string sDetails, MessageType msgType, byte bytAutoCloseSec, ButtonType btType)
        {
            InitializeComponent();

            _iAutoCloseSec = bytAutoCloseSec;
            _msgType = msgType;

            if (btType == ButtonType.OK)
            {
                _bolDisableCloseButton = true;
            }
            else if (btType == ButtonType.OK_Cancel)
            {
                this.cmdCancel.Visible = true;
            }

            if (_iAutoCloseSec > 0)
            {
                this.lnkAutoClose.Text = $"Auto accept in { _iAutoCloseSec } sec";
            }
            else
            {
                this.lnkAutoClose.Visible = false;
            }

            // Empty details hide the link and the details label. The message is then padded with
            // three line breaks, or with two when the link follows it, which keeps space below the
            // text.
            if (sDetails.Length == 0)
            {
                this.lnkShowDetails.Visible = false;
                this.lblDetails.Visible = false;
                sMessage += "\r\n\r\n\r\n";
            }
            else
            {
                sMessage += "\r\n\r\n";
            }

            this.lblMessage.Text = sMessage;
            this.lblDetails.Text = sDetails;

            // Any failure while building the icon bitmap is swallowed, and the dialog shows
            // without a logo.
            try
            {
                Icon icon = null;
                if (_msgType == MessageType.Error)
                {
                    icon = SystemIcons.Error;
                }
                else if (_msgType == MessageType.Warning)
                {
                    icon = SystemIcons.Warning;
                }
                else if (_msgType == MessageType.Question)
                {
                    icon = SystemIcons.Question;
                }
                else
                {
                    icon = SystemIcons.Information;
                }

                this.panLogo.BackgroundImage = icon.ToBitmap();
            }
            catch { }
        }

        protected override CreateParams CreateParams
        {
            [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
            get
            {
                CreateParams param = base.CreateParams;
                if (_bolDisableCloseButton) param.ClassStyle |= 0x200; // Disable close button
                return param;
            }
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Focuses OK so a key press accepts right away; cmdOK is also the form's AcceptButton.
            this.ActiveControl = cmdOK;
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Started on Shown rather than Load, so the seconds count only once the dialog is
            // visible.
            if (_iAutoCloseSec > 0)
                bgwAutoClose.RunWorkerAsync();
        }

        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            // The worker sees -1 on its next loop check, and the completed handler then skips the
            // automatic OK click.
            _iAutoCloseSec = -1; //Stop
        }

        /// <summary>
        /// Switches the message to a monospaced font; it has to be called before ShowDialog, as the
        /// fixed-font ShowWarning overload does.
        /// </summary>
        private void SetFixedFontMessage()
        {
            Font fnt = new System.Drawing.Font("Courier New", 9.75F);
            this.lblMessage.Font = fnt;
        }

        /// <summary>
        /// Each Show helper builds a new dialog and returns the result of ShowDialog; the overloads
        /// with owner pass it on to ShowDialog.
        /// </summary>
        public static new DialogResult ShowError(string sMessage)
        {
            var diag = new DialogBox(sMessage, MessageType.Error);
            return diag.ShowDialog();
        }

        public static new DialogResult ShowError(string sMessage, IWin32Window owner)
        {
            var diag = new DialogBox(sMessage, MessageType.Error);
            return diag.ShowDialog(owner);
        }

        public static DialogResult ShowError(string sMessage, string sDetails)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Error);
            return diag.ShowDialog();
        }

        public static DialogResult ShowError(string sMessage, string sDetails, IWin32Window owner)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Error);
            return diag.ShowDialog(owner);
        }

        public static DialogResult ShowWarning(string sMessage)
        {
            var diag = new DialogBox(sMessage, MessageType.Warning);
            return diag.ShowDialog();
        }

        public static new DialogResult ShowWarning(string sMessage, IWin32Window owner)
        {
            var diag = new DialogBox(sMessage, MessageType.Warning);
            return diag.ShowDialog(owner);
        }

        public static DialogResult ShowWarning(string sMessage, string sDetails)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Warning);
            return diag.ShowDialog();
        }

        public static DialogResult ShowWarning(string sMessage, string sDetails, IWin32Window owner)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Warning);
            return diag.ShowDialog(owner);
        }

        public static DialogResult ShowWarning(string sMessage, string sDetails, IWin32Window owner, bool bolFixedFontMessage)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Warning);
            if (bolFixedFontMessage) diag.SetFixedFontMessage();
            return diag.ShowDialog(owner);
        }

        public static DialogResult ShowInfo(string sMessage)
        {
            var diag = new DialogBox(sMessage, MessageType.Info);
            return diag.ShowDialog();
        }

        public static new DialogResult ShowInfo(string sMessage, IWin32Window owner)
        {
            var diag = new DialogBox(sMessage, MessageType.Info);
            return diag.ShowDialog(owner);
        }

        /// <summary>
        /// Example: a bytAutoCloseSec of 5 shows "Auto accept in 5 sec", counts down to 0, and then
        /// clicks OK.
        /// </summary>
        public static DialogResult ShowInfo(string sMessage, byte bytAutoCloseSec)
        {
            var diag = new DialogBox(sMessage, "", MessageType.Info, bytAutoCloseSec, ButtonType.OK);
            var dr = diag.ShowDialog();
            return dr;
        }
        
        /// <summary>
        /// With OK_Cancel the close button stays enabled, because only ButtonType.OK sets the
        /// disable flag.
        /// </summary>
        public static DialogResult ShowInfo(string sMessage, byte bytAutoCloseSec, ButtonType btType)
        {
            var diag = new DialogBox(sMessage, "", MessageType.Info, bytAutoCloseSec, btType);
            return diag.ShowDialog();
        }

        public static DialogResult ShowInfo(string sMessage, string sDetails)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Info);
            return diag.ShowDialog();
        }

        public static DialogResult ShowInfo(string sMessage, string sDetails, byte bytAutoCloseSec)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Info, bytAutoCloseSec, ButtonType.OK);
            return diag.ShowDialog();
        }

        public static DialogResult ShowInfo(string sMessage, string sDetails, IWin32Window owner)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Info);
            return diag.ShowDialog(owner);
        }

        public static DialogResult ShowInfo(string sMessage, string sDetails, IWin32Window owner, byte bytAutoCloseSec)
        {
            var diag = new DialogBox(sMessage, sDetails, MessageType.Info, bytAutoCloseSec, ButtonType.OK);
            return diag.ShowDialog(owner);
        }

        /// <summary>
        /// The link stays visible until the worker's current sleep ends and its completed handler
        /// hides it.
        /// </summary>
        private void lnkAutoClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _iAutoCloseSec = -1; //Cancel
        }

        private void lnkShowDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The toggle goes by the link's current text, so these strings must match the
            // designer's "Show Details" exactly.
            if (this.lnkShowDetails.Text == "Show Details")
            {
                this.lblDetails.Visible = true;
                this.lnkShowDetails.Text = "Hide Details";
            }
            else
            {
                this.lblDetails.Visible = false;
                this.lnkShowDetails.Text = "Show Details";
            }

            // Gives focus back to OK after the link took it, so Enter still accepts.
            cmdOK.Focus();
        }

        private void bgwAutoClose_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each pass sleeps, then decrements, then reports. Example: starting at 3, the link
            // shows 2, 1 and 0, and then the loop ends. If the counter is set to -1 during a
            // sleep, the decrement makes it -2 and the loop still exits.
            while (_iAutoCloseSec > 0)
            {
                Thread.Sleep(1000);
                _iAutoCloseSec--;
                bgwAutoClose.ReportProgress(0);
            }
        }

        private void bgwAutoClose_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ReportProgress raises this on the thread that started the worker, so the link can be
            // updated here. The progress value is unused because the counter is read directly.
            this.lnkAutoClose.Text = $"Auto accept in { _iAutoCloseSec } sec";
        }

        private void bgwAutoClose_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.lnkAutoClose.Visible = false;
            // Only a counter of exactly 0 means the countdown expired; any negative value means it
            // was cancelled or the form closed.
            if (_iAutoCloseSec == 0) cmdOK.PerformClick();
        }
    }
}
