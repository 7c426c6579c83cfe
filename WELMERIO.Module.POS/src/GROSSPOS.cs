/*
 * Opens the POS main window and keeps at most one instance through a static reference. Execute
 * reuses a visible window for the same user. Otherwise it initialises the program for the given
 * user and builds a new form. The form's two events are passed on through matching static events
 * to outside subscribers.
 */
using System;
using System.Windows.Forms;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructProvider;
using System.Reflection;

namespace WELMERIO.Module.POS
{
    public static class GROSSPOS
    {
        private static MainForm _frmMainForm;
        public static event EventHandler POS_ActivateWELMERIOMainWindow;
        public static event PartyLedgerCreateRequest POS_PartyLedgerCreateRequest;

        /// <summary>
        /// A visible form for the same user is maximized and activated, and nothing else runs. For
        /// a different user the form is closed and replaced. A form that exists but is hidden is
        /// also replaced. Any exception is reported in a message box and Execute returns.
        /// </summary>
        public static void Execute(UserPrivilege currentUser)
        {
            try
            {
                if (_frmMainForm != null
                    && _frmMainForm.Visible)
                {
                    if (currentUser != Program.CurrentUser)
                    {
                        _frmMainForm.Close();
                    }
                    else
                    {
                        _frmMainForm.WindowState = FormWindowState.Maximized;
                        _frmMainForm.Activate();
                        return;
                    }
                }
                Program.InitProgram(currentUser);
                _frmMainForm = new MainForm();
                _frmMainForm.FormClosed += _frmMainForm_FormClosed;
                _frmMainForm.POS_ActivateWELMERIOMainWindow += _frmMainForm_POS_ActivateWELMERIOMainWindow;
                _frmMainForm.POS_PartyLedgerCreateRequest += _frmMainForm_POS_PartyLedgerCreateRequest;
                _frmMainForm.Show();
            }
            catch (Exception x)
            {
                MessageBox.Show("Critical error encountered, you should note the error\r\n" +
                    "details and notify " + Application.CompanyName + " support cell about it\r\n\r\n" + x.Message,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        /// <summary>
        /// Relays the request with a null sender. When nobody is subscribed the request is dropped.
        /// </summary>
        static void _frmMainForm_POS_PartyLedgerCreateRequest(object sender, PartyLedgerCreateRequestedEventArgs e)
        {
            if (POS_PartyLedgerCreateRequest != null)
            {
                POS_PartyLedgerCreateRequest(null, e);
            }
        }

        static void _frmMainForm_POS_ActivateWELMERIOMainWindow(object sender, EventArgs e)
        {
            if (POS_ActivateWELMERIOMainWindow != null)
            {
                POS_ActivateWELMERIOMainWindow(null, e);
            }
        }

        /// <summary>
        /// Clearing the reference makes the next Execute build a fresh form instead of touching a
        /// closed one.
        /// </summary>
        private static void _frmMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _frmMainForm = null;
        }
    }
}
