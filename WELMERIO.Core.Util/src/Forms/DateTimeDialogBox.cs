/*
 * Shows a fixed-size dialog with the message, a date-and-time picker that starts at the given
 * value, and OK and Cancel buttons. The caller reads SelectedDateTime after the dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// Asks for one date and time under the given message.
    /// </summary>
    public class DateTimeDialogBox : FormExtended
    {
        private DateTimePicker dtpValue;

        public DateTimeDialogBox(string sTitle, string sMessage, DateTime dteValue)
        {
            this.Text = sTitle;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 100);
            // The custom format shows the day before the month and a 12-hour clock with AM/PM, so
            // the user can set minutes but not seconds.
            dtpValue = new DateTimePicker() { Location = new Point(10, 35), Width = 280, Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy hh:mm tt", Value = dteValue };
            Button cmdOK = new Button() { Text = "OK", Location = new Point(134, 70), Width = 75, DialogResult = DialogResult.OK };
            Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(215, 70), Width = 75, DialogResult = DialogResult.Cancel };
            this.Controls.AddRange(new Control[] { new Label() { Text = sMessage, Location = new Point(10, 12), AutoSize = true }, dtpValue, cmdOK, cmdCancel });
            // Enter returns OK and Escape returns Cancel.
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        /// <summary>
        /// Reads the picker's live value, so it holds the edited value even after Cancel.
        /// </summary>
        public DateTime SelectedDateTime
        {
            get { return dtpValue.Value; }
        }
    }
}
