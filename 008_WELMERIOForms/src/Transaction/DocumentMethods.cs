using System;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using static WELMERIO.Core.Util.StructProvider;

namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Grid, total and focus helpers shared by the transaction document forms.
    /// </summary>
    public static class DocumentMethods
    {
        #region Grid focus

        /// <summary>
        /// Makes current the first visible, editable cell of the row after column iColIndex, in
        /// display order, passing over the columns marked true in bolArrColSkip. Returns false,
        /// leaving the current cell as it is, when there is none.
        /// </summary>
        public static bool MoveFocusNextValidCell(DataGridView dgv, int iColIndex, int iRowIndex, bool[] bolArrColSkip = null)
        {
            if (iRowIndex < 0 || iRowIndex >= dgv.Rows.Count || iColIndex < 0 || iColIndex >= dgv.Columns.Count)
                return false;

            int iDisplayIndex = dgv.Columns[iColIndex].DisplayIndex;
            DataGridViewColumn dgvcNext = null;
            foreach (DataGridViewColumn dgvc in dgv.Columns)
            {
                if (bolArrColSkip != null && dgvc.Index < bolArrColSkip.Length && bolArrColSkip[dgvc.Index])
                    continue;
                if (dgvc.Visible && dgvc.DisplayIndex > iDisplayIndex && !dgv[dgvc.Index, iRowIndex].ReadOnly
                    && (dgvcNext == null || dgvc.DisplayIndex < dgvcNext.DisplayIndex))
                {
                    dgvcNext = dgvc;
                }
            }
            if (dgvcNext == null)
                return false;

            dgv.CurrentCell = dgv[dgvcNext.Index, iRowIndex];
            return true;
        }

        /// <summary>
        /// Focuses the button the user's default save action names: index 0 is "Save and Print",
        /// any other is "Save Only".
        /// </summary>
        public static void FocusSaveOrPrintButton(Button cmdSave, Button cmdSavePrint, int iDefaultSaveActionIndex)
        {
            if (iDefaultSaveActionIndex == 0 && cmdSavePrint.Visible && cmdSavePrint.Enabled)
                cmdSavePrint.Select();
            else
                cmdSave.Select();
        }

        #endregion Grid focus

        #region Row and document totals

        /// <summary>
        /// Recomputes one product row's tax, taxable and net cells from its quantity, adjustment
        /// quantity, value, discount and MRP. The tax breakup is held in the tax cell's Tag; rows
        /// without one are left as they are.
        /// </summary>
        public static void UpdateRowTaxTaxableNet(DataGridView dgv, int iRowIndex, bool bolInclusiveTaxDocument, ProductDetailsGridColIndex PDC)
        {
            LIDataCollection lic = dgv[PDC.Tax, iRowIndex].Tag as LIDataCollection;
            if (lic == null) return;

            double dQty = GetCellDouble(dgv, PDC.QuantityValue, iRowIndex);
            double dAdjQty = GetCellDouble(dgv, PDC.AdjustmentValue, iRowIndex);
            double dProdVal = GetCellDouble(dgv, PDC.ProductValue, iRowIndex);
            double dDisc = GetCellDouble(dgv, PDC.Discount, iRowIndex);
            // The amount is the product value less the discount, for example 500.00 - 50.00 = 450.00.
            double dAmount = dProdVal - dDisc;

            double dMRP = GetCellDouble(dgv, PDC.MRP, iRowIndex);
            double dMRPVal = Math.Round(dMRP * dQty, 2);
            double dMRPValWhole = Math.Round(dMRP * (dQty + dAdjQty), 2);

            DocDBOperation.UpdateLITaxData(lic, dProdVal, dAmount, dMRPVal, dMRPValWhole, bolInclusiveTaxDocument);

            dgv[PDC.Tax, iRowIndex].Value = lic.TotalAmount;
            if (bolInclusiveTaxDocument)
            {
                dgv[PDC.Taxable, iRowIndex].Value = dAmount - lic.TotalAmount;
                dgv[PDC.Net, iRowIndex].Value = dAmount;
            }
            else
            {
                dgv[PDC.Taxable, iRowIndex].Value = dAmount;
                dgv[PDC.Net, iRowIndex].Value = dAmount + lic.TotalAmount;
            }
        }

        /// <summary>
        /// Shows the product value total of the product grid and, when given, its extra grid.
        /// </summary>
        public static void SetNetProductValueTotal(DataGridView dgv, DataGridView dgvEx, Label lblTotal, ProductDetailsGridColIndex PDC)
        {
            lblTotal.Text = (GetColumnTotal(dgv, PDC.ProductValue) + GetColumnTotal(dgvEx, PDC.ProductValue)).ToString("0.00");
        }

        /// <summary>
        /// Shows the discount total of the product grid and, when given, its extra grid.
        /// </summary>
        public static void SetNetDiscountTotal(DataGridView dgv, DataGridView dgvEx, Label lblTotal, ProductDetailsGridColIndex PDC)
        {
            lblTotal.Text = (GetColumnTotal(dgv, PDC.Discount) + GetColumnTotal(dgvEx, PDC.Discount)).ToString("0.00");
        }

        /// <summary>
        /// Shows the tax total of the product grid and, when given, its extra grid.
        /// </summary>
        public static void SetNetTaxTotal(DataGridView dgv, DataGridView dgvEx, Label lblTotal, ProductDetailsGridColIndex PDC)
        {
            lblTotal.Text = (GetColumnTotal(dgv, PDC.Tax) + GetColumnTotal(dgvEx, PDC.Tax)).ToString("0.00");
        }

        /// <summary>
        /// Sum of the term amounts: a term whose sign starts with "-" (TermSign.MinusDr/MinusCr)
        /// is taken off, any other is added. Blank or unparsable amounts count as 0.
        /// </summary>
        public static double GetGridTermTotal(DataGridView dgvTerm, TermGridColIndex TDC)
        {
            double dTermTotal = 0.0;
            foreach (DataGridViewRow row in dgvTerm.Rows)
            {
                if (row.IsNewRow) continue;
                double dAmount = GetCellDouble(dgvTerm, TDC.Amount, row.Index);
                if (Convert.ToString(row.Cells[TDC.Sign].FormattedValue).StartsWith("-"))
                    dTermTotal -= dAmount;
                else
                    dTermTotal += dAmount;
            }
            return dTermTotal;
        }

        private static double GetColumnTotal(DataGridView dgv, int iColIndex)
        {
            double dTotal = 0.0;
            if (dgv == null) return dTotal;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (!row.IsNewRow)
                    dTotal += GetCellDouble(dgv, iColIndex, row.Index);
            }
            return dTotal;
        }

        private static double GetCellDouble(DataGridView dgv, int iColIndex, int iRowIndex)
        {
            double dValue;
            return double.TryParse(Convert.ToString(dgv[iColIndex, iRowIndex].FormattedValue), out dValue) ? dValue : 0.0;
        }

        #endregion Row and document totals

        #region GST information

        /// <summary>
        /// Sets the GST point of supply shown on a document (GSTPoS values); empty when none.
        /// </summary>
        public static void SetGSTPoSText(Label lblPointOfSupply, string sGSTPoS = "")
        {
            lblPointOfSupply.Text = sGSTPoS;
        }

        /// <summary>
        /// Sets the GST invoice type shown on a document (GSTTaxInvoiceType values); empty when
        /// none.
        /// </summary>
        public static void SetGSTInvoiceTypeText(Label lblInvoiceType, string sGSTInvoiceType = "")
        {
            lblInvoiceType.Text = sGSTInvoiceType;
        }

        /// <summary>
        /// Shows the point of supply and invoice type of the document's party. A debtor or creditor
        /// in the company's province is intra-state, in the company's country inter-state, else
        /// export; a party without GSTIN is B2C, with one B2B, and export is always B2C. Any other
        /// ledger is intra-state B2C. The "unregistered party" link shows for a debtor or creditor
        /// without GSTIN. Without GST the labels are emptied.
        /// </summary>
        public static void UpdateGSTInfoLinks(PartyType ptParty, bool bolGSTINEmpty, long iProvinceID, long iCountryID,
            Label lblUpdatePartyGSTIN, Label lblInvoiceType, Label lblPointOfSupply)
        {
            if (!CachedCompanySetting.Default.IsGSTEnabled)
            {
                lblUpdatePartyGSTIN.Visible = false;
                SetGSTInvoiceTypeText(lblInvoiceType);
                SetGSTPoSText(lblPointOfSupply);
                return;
            }

            string sGSTPoS;
            string sGSTInvoiceType;
            if (ptParty != PartyType.DebtorsCredits)
            {
                sGSTPoS = GSTPoS.IntraState;
                sGSTInvoiceType = GSTTaxInvoiceType.B2C;
            }
            else if (iProvinceID == CachedCompanySetting.Default.CompanyProvinceID)
            {
                sGSTPoS = GSTPoS.IntraState;
                sGSTInvoiceType = bolGSTINEmpty ? GSTTaxInvoiceType.B2C : GSTTaxInvoiceType.B2B;
            }
            else if (iCountryID == CachedCompanySetting.Default.CompanyCountryID)
            {
                sGSTPoS = GSTPoS.InterState;
                sGSTInvoiceType = bolGSTINEmpty ? GSTTaxInvoiceType.B2C : GSTTaxInvoiceType.B2B;
            }
            else
            {
                sGSTPoS = GSTPoS.Export;
                sGSTInvoiceType = GSTTaxInvoiceType.B2C;
            }

            lblUpdatePartyGSTIN.Visible = ptParty == PartyType.DebtorsCredits && bolGSTINEmpty;
            SetGSTInvoiceTypeText(lblInvoiceType, sGSTInvoiceType);
            SetGSTPoSText(lblPointOfSupply, sGSTPoS);
        }

        #endregion GST information
    }
}
