/*
 * Builds a small fixed-size dialog in code: two captioned date pickers preset to the given dates,
 * with OK and Cancel. The caller reads SelectedDate1 and SelectedDate2 once the dialog returns OK.
 * The OK handler checks the order of the dates before setting that result, while Cancel closes
 * through its own DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Asks for two dates under the given captions; OK only when the second is not earlier than
    /// the first.
    /// </summary>
    public class DateRangeDialogBox : FormExtended
    {
        private DateTimePicker dtp1;
        private DateTimePicker dtp2;

        public DateRangeDialogBox(string sTitle, string sCaption1, string sCaption2, DateTime dte1, DateTime dte2)
        {
            this.Text = sTitle;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false; this.MinimizeBox = false; this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 100);
            // Only the day part of dte1 and dte2 is shown; any time they carry is dropped.
            dtp1 = new DateTimePicker() { Location = new Point(130, 10), Width = 160, Format = DateTimePickerFormat.Short, Value = dte1.Date };
            dtp2 = new DateTimePicker() { Location = new Point(130, 40), Width = 160, Format = DateTimePickerFormat.Short, Value = dte2.Date };
            Button cmdOK = new Button() { Text = "OK", Location = new Point(134, 70), Width = 75 };
            // Cancel has no click handler: its DialogResult alone closes the dialog when it is
            // shown with ShowDialog.
            Button cmdCancel = new Button() { Text = "Cancel", Location = new Point(215, 70), Width = 75, DialogResult = DialogResult.Cancel };
            cmdOK.Click += new EventHandler(cmdOK_Click);
            this.Controls.AddRange(new Control[] { new Label() { Text = sCaption1, Location = new Point(10, 13), AutoSize = true }, dtp1,
                new Label() { Text = sCaption2, Location = new Point(10, 43), AutoSize = true }, dtp2, cmdOK, cmdCancel });
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdCancel;
        }

        public DateTime SelectedDate1
        {
            // Day part only, so a time held in the picker cannot make two equal days compare
            // unequal.
            get { return dtp1.Value.Date; }
        }

        public DateTime SelectedDate2
        {
            get { return dtp2.Value.Date; }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Equal dates pass: 5 to 5 closes with OK, while 6 to 5 warns and leaves the dialog
            // open for correction.
            if (SelectedDate2 < SelectedDate1)
            {
                Msg.ShowWarning("The second date cannot be a date earlier than the first date");
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
