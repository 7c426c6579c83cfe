/*
 * Event handlers for the sale order form: grid cell validation, font preference changes, leaving
 * the additional-data grid, a one-shot timer that reselects the barcode cell, and clicks on the
 * GST labels. The label handlers pass the label's own text to DocumentMethods helpers, and the
 * GSTIN link refreshes all three GST labels after a successful update.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleOrderDoc : FormExtended
    {
        private void DGV_MyItemComboIssueResolve_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        private void PreferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }
        private void dgvfiAdditionalData_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In read mode, leaving the grid does not move focus onward.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }
            // Passes the index of the tab after tbpAdditional; if it sits at index 2, focus starts
            // from index 3.
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
        }

        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            // Turning the timer off first makes each tick run once.
            tmrReselectRowBarcode.Enabled = false;
            if (dgvProducts.CurrentCell == null) { return; }
            // Keeps the same row but moves to the barcode column.
            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            // Gives the cell the back color of the new row's barcode cell.
            dgvProducts.CurrentCell.Style.BackColor = dgvProducts[PDC.BarcodeSearch, dgvProducts.NewRowIndex].Style.BackColor;
        }

        private void lblInvoiceType_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowInvoiceTypeMsg(lblInvoiceType.Text);
        }

        private void lblPointOfSupply_Click(object sender, EventArgs e)
        {
            DocumentMethods.ShowPointOfSaleMsg(lblPointOfSupply.Text);
        }

        private void lblUpdatePartyGSTIN_Click(object sender, EventArgs e)
        {
            // Codes below 1 stop the handler before any update.
            long intPartyLedgerCode = MyCore.GetLong(rcmbPartyLedger.Text3);
            if (intPartyLedgerCode < 1)
            { return; }
            // The links are refreshed only when the update returns true.
            if (DocumentMethods.UpdatePartyGSTIN(this, intPartyLedgerCode, rcmbPartyLedger.Text1))
            {
                DocumentMethods.UpdateGSTInfoLinks(intPartyLedgerCode, lblUpdatePartyGSTIN,
                    lblInvoiceType, lblPointOfSupply, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
