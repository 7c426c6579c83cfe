using System;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
namespace WELMERIO.Forms.Transaction;

partial class JobProcessDoc
{
    private void rcmbEmployee_RComboBoxListSelected(object sender, EventArgs e)
    {
        try
        {
            if (rcmbEmployee.DataGridsObject.RowCount >= 1)
            {
                string CheckString = MyCore.Trim(rcmbEmployee.DataGridsObject.SelectedRows[0].Cells[0].FormattedValue);

                if (CheckString.Length > 0)
                {
                    rcmbEmployee.Text1 = CheckString;

                    CheckString = MyCore.Trim(rcmbEmployee.DataGridsObject.SelectedRows[0].Cells[1].FormattedValue);

                    rcmbEmployee.Text2 = CheckString;
                    txtRemarks.Select();
                }
                else
                {
                    rcmbEmployee.Text1 = "N/A";
                    rcmbEmployee.Text2 = "E00000";
                    txtRemarks.Select();
                }
            }
        }
        catch (Exception ex)
        {
            System.Text.StringBuilder EventMsg = new(ex.Message);

            if (ex.InnerException != null)
            {
                EventMsg.AppendLine();
                EventMsg.AppendLine(ex.InnerException.Message);
            }

            Program.LogEvent(EventMsg.ToString(), Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
        }
        finally
        {
            rcmbEmployee.SetSearchMessage("", System.Drawing.Color.Blue);
            rcmbEmployee.SearchTextBox.Text = "";
            rcmbEmployee.SearchTextBox.Visible = false;
        }
    }

    private void dtpDocDate_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            e.SuppressKeyPress = true;
            cmbLocation.Select();
            cmbLocation.DroppedDown = true;
        }
    }

    private void dtpDocDate_ValueChanged(object sender, EventArgs e)
    {
        lblTranPeriodLockMsg.Visible = (Core.SettingProvider.CachedCompanySetting.Default.IsTransactionPeriodLockEnabled && Core.SettingProvider.CachedCompanySetting.Default.IsDocDateInLockPeriod(dtpDocDate.Value));
    }

    private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
    {
        tmrReselectRowBarcode.Enabled = false;

        if (dgvProducts.CurrentCell == null)
            return;

        dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
        dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
