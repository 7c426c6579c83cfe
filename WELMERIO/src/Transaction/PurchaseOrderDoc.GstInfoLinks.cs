/*
 * Partial form code that handles the purchase order's navigation, barcode reselection and GST info
 * labels, plus disposal of designer components. A timer puts focus back on the barcode column of
 * the current product row. Clicking a GST label shows a message, or updates the party GSTIN and
 * then refreshes all three labels.
 */
#region Includes

using System;
using System.Windows.Forms;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.JsEvaluator;

#endregion
namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseOrderDoc : FormExtended
    {
        #region Procedures

        private void dgvfiAdditionalData_RequestedToLeave(object sender, DataGridViewCellEventArgs e)
        {
            // In read mode the grid's leave request does nothing, so focus stays where it is.
            if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                return;
            }

            // Passes the index just after the additional tab.
            FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
        }
        
        private void tmrReselectRowBarcode_Tick(object sender, EventArgs e)
        {
            // Disabled first so each enabling gives a single tick.
            tmrReselectRowBarcode.Enabled = false;

            if (dgvProducts.CurrentCell == null)
            {
                return;
            }

            // Stays on the same row and moves only to the barcode column.
            dgvProducts.CurrentCell = dgvProducts[PDC.BarcodeSearch, dgvProducts.CurrentCell.RowIndex];
            // Uses the new row's barcode cell background as the reference color.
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
            long llngPartyAccountId = MyCore.GetLong(rcmbPartyLedger.Text3);

            // A parsed id below 1 means no party is selected, so nothing is updated.
            if (llngPartyAccountId < 1)
            {
                return;
            }

            // The labels are refreshed only when the GSTIN update returns true.
            if (DocumentMethods.UpdatePartyGSTIN(this, llngPartyAccountId, rcmbPartyLedger.Text1))
            {
                DocumentMethods.UpdateGSTInfoLinks(
                    llngPartyAccountId,
                    lblUpdatePartyGSTIN,
                    lblInvoiceType,
                    lblPointOfSupply,
                    null);
            }
        }

        #endregion
        #region Inbuilt

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
