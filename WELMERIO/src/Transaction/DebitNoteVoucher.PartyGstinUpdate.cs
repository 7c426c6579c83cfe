/*
 * Lets the user update the GSTIN of the party ledger chosen in the debit note voucher, then
 * refreshes the form's GST labels; disposal also releases the form's components.
 */
using System.Windows.Forms;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class DebitNoteVoucher : WELMERIO.Core.Util.Forms.FormExtended
    {
        private void lblUpdatePartyGSTIN_Click(object sender, System.EventArgs e)
        {
            long partyLedCode = WELMERIO.Core.RUtil.MyCore.GetLong(this.rcmbPartyLedger.Text3);
            // A code below 1 is not a usable party ledger, so nothing is updated.
            if (partyLedCode < 1)
            {
                return;
            }

            if (DocumentMethods.UpdatePartyGSTIN(this, partyLedCode, this.rcmbPartyLedger.Text1))
            {
                // The labels are refreshed only when the update reports success.
                DocumentMethods.UpdateGSTInfoLinks(partyLedCode,
                    this.lblUpdatePartyGSTIN, this.lblInvoiceType, this.lblPointOfSupply, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form is disposed in every case.
            base.Dispose(disposing);
        }
    }
}
