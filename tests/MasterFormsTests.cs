using System.Data;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using Xunit;

namespace WELMERIO.Tests
{
    public class MasterFormsTests
    {
        private static Button FindButton(Control parent, string sText)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Text == sText) return b;
                Button found = FindButton(c, sText);
                if (found != null) return found;
            }
            return null;
        }

        // The POS negative-stock question lets the bill be saved only on an explicit Yes.
        [Fact]
        public void DataDialogBoxYesNoAnswersYesOnlyOnYes()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Product");
            dt.Columns.Add("Balance");
            dt.Rows.Add("Widget", "-2");
            foreach (var answer in new[] { new { Text = "&Yes", Result = DialogResult.Yes }, new { Text = "&No", Result = DialogResult.No } })
            {
                using (DataDialogBox dlg = new DataDialogBox("The operation causing NEGATIVE STOCK!", dt,
                    DataDialogBox.MessageType.Warning, DataDialogBox.ButtonType.Yes_No, false, false) { DataFillColumnIndex = 1 })
                {
                    dlg.Show();
                    Assert.Null(FindButton(dlg, "&OK"));
                    FindButton(dlg, answer.Text).PerformClick();
                    Assert.Equal(answer.Result, dlg.DialogResult);
                }
            }
        }
    }
}
