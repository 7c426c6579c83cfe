using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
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

        /// <summary>
        /// Explains the point of supply shown on a document (see UpdateGSTInfoLinks).
        /// </summary>
        public static void ShowPointOfSaleMsg(string sGSTPoS)
        {
            if (sGSTPoS == GSTPoS.IntraState)
                Msg.ShowInfo("Point of Supply: " + sGSTPoS + "\r\n\r\nThe party is in the state of the company, so central and state / UT tax apply");
            else if (sGSTPoS == GSTPoS.InterState)
                Msg.ShowInfo("Point of Supply: " + sGSTPoS + "\r\n\r\nThe party is in another state of the company's country, so integrated tax applies");
            else if (sGSTPoS == GSTPoS.Export)
                Msg.ShowInfo("Point of Supply: " + sGSTPoS + "\r\n\r\nThe party is outside the company's country");
        }

        /// <summary>
        /// Explains the invoice type shown on a document (see UpdateGSTInfoLinks).
        /// </summary>
        public static void ShowInvoiceTypeMsg(string sGSTInvoiceType)
        {
            if (sGSTInvoiceType == GSTTaxInvoiceType.B2B)
                Msg.ShowInfo("Invoice Type: " + sGSTInvoiceType + "\r\n\r\nBusiness to business: the party is registered with its GSTIN");
            else if (sGSTInvoiceType == GSTTaxInvoiceType.B2C)
                Msg.ShowInfo("Invoice Type: " + sGSTInvoiceType + "\r\n\r\nBusiness to consumer: the party has no GSTIN, is not a debtor or creditor, or is outside the country");
        }

        /// <summary>
        /// As above for a ledger read from the database (after its GSTIN was updated): its type
        /// nature gives the party type, its GSTIN, province and country the labels; a given
        /// composite-scheme label shows when the party's tax scheme (iResvTag1) is 1.
        /// </summary>
        public static void UpdateGSTInfoLinks(long iPartyLedgerID, Label lblUpdatePartyGSTIN, Label lblInvoiceType, Label lblPointOfSupply,
            Label lblTaxSchemeComposite)
        {
            DataTable dt;
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("SELECT LT.vLedgerNature, PL.vGSTNo, PL.iProvinceID, PO.iCountryID, ISNULL(PL.iResvTag1, 0) AS iTaxScheme"
                    + " FROM GLedger AS PL INNER JOIN LedgerType AS LT ON PL.iLedgerTypeID = LT.iLedgerTypeID"
                    + " LEFT OUTER JOIN Province AS PO ON PL.iProvinceID = PO.iProvinceID WHERE PL.iLedgerID = @iLedgerID");
                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                dt = dbh.GetInitedDataTableObject(cmd, true);
            }
            if (dt.Rows.Count == 0)
            {
                return;
            }
            string sNature = dt.Rows[0]["vLedgerNature"].ToString();
            PartyType ptParty = (sNature == "Sundry Debtors" || sNature == "Sundry Creditors") ? PartyType.DebtorsCredits : PartyType.CashBank;
            UpdateGSTInfoLinks(ptParty, dt.Rows[0]["vGSTNo"].ToString().Trim().Length == 0, MyCore.GetLong(dt.Rows[0]["iProvinceID"]),
                MyCore.GetLong(dt.Rows[0]["iCountryID"]), lblUpdatePartyGSTIN, lblInvoiceType, lblPointOfSupply);
            if (lblTaxSchemeComposite != null)
            {
                lblTaxSchemeComposite.Visible = ptParty == PartyType.DebtorsCredits && MyCore.GetLong(dt.Rows[0]["iTaxScheme"]) == 1;
            }
        }

        #endregion GST information

        #region Selection lists

        /// <summary>
        /// Shows a cached list in a selection grid: numbers aligned, the first column filling the
        /// width.
        /// </summary>
        private static void SetSelectionGridCache(DataGridView dgv, DataTable dtCache)
        {
            dgv.DataSource = dtCache;
            DGVUtil.AlignFormatNumericColumn(dgv);
            if (dgv.Columns.Count > 0)
            {
                dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }

        /// <summary>
        /// Shows the cached party ledgers in the party selection grid.
        /// </summary>
        public static void SetPartyLedgerCache(DataGridView dgv, DataTable dtPartyLedgerCache)
        {
            SetSelectionGridCache(dgv, dtPartyLedgerCache);
        }

        /// <summary>
        /// Shows the cached party tags in the party tag selection grid.
        /// </summary>
        public static void SetPartyTagCache(DataGridView dgv, DataTable dtPartyTagCache)
        {
            SetSelectionGridCache(dgv, dtPartyTagCache);
        }

        /// <summary>
        /// Shows the cached term ledgers in the term ledger selection grid.
        /// </summary>
        public static void SetTermLedgerCache(DataGridView dgv, DataTable dtTermLedgerCache)
        {
            SetSelectionGridCache(dgv, dtTermLedgerCache);
        }

        /// <summary>
        /// The rows of a cache as list items: the text of column iNameCol, the ID of column iIDCol.
        /// </summary>
        private static MyItem[] GetMyItems(DataTable dtCache, int iNameCol, int iIDCol)
        {
            MyItem[] arrItems = new MyItem[dtCache.Rows.Count];
            for (int i = 0; i < arrItems.Length; i++)
            {
                arrItems[i] = new MyItem(dtCache.Rows[i][iNameCol].ToString().Trim(), Convert.ToInt64(dtCache.Rows[i][iIDCol]));
            }
            return arrItems;
        }

        /// <summary>
        /// Replaces the items of a grid list column (and of its document-level combo); the rows and
        /// the combo keep the item of the same ID, or none when it is gone.
        /// </summary>
        private static void SetMyItemColumnItems(DataGridViewComboBoxColumn col, ComboBox cmb, MyItem[] arrItems)
        {
            if (col != null)
            {
                DataGridView dgv = col.DataGridView;
                long[] arrRowIDs = new long[dgv == null ? 0 : dgv.Rows.Count];
                for (int i = 0; i < arrRowIDs.Length; i++)
                {
                    MyItem mi = dgv.Rows[i].Cells[col.Index].Value as MyItem;
                    arrRowIDs[i] = mi == null ? long.MinValue : mi.MyLong;
                }
                col.Items.Clear();
                col.Items.AddRange(arrItems);
                for (int i = 0; i < arrRowIDs.Length; i++)
                {
                    if (arrRowIDs[i] != long.MinValue && !dgv.Rows[i].IsNewRow)
                    {
                        dgv.Rows[i].Cells[col.Index].Value = Array.Find(arrItems, mi => mi.MyLong == arrRowIDs[i]);
                    }
                }
            }
            if (cmb != null)
            {
                MyItem miSelected = cmb.SelectedItem as MyItem;
                cmb.Items.Clear();
                cmb.Items.AddRange(arrItems);
                if (miSelected != null)
                {
                    cmb.SelectedItem = Array.Find(arrItems, mi => mi.MyLong == miSelected.MyLong);
                }
            }
        }

        /// <summary>
        /// Loads the cached main ledgers (Ledger, Type, Balance, ID) into the row ledger column and,
        /// with the document-level ledger on, into its selection grid.
        /// </summary>
        public static void SetDocumentMainLedgerCache(DataGridViewComboBoxColumn colDocLedger, DataGridView dgvDocLedger, DataTable dtMainLedgerCache)
        {
            SetMyItemColumnItems(colDocLedger, null, GetMyItems(dtMainLedgerCache, LedgerCols.Ledger, LedgerCols.ID));
            if (dgvDocLedger != null)
            {
                SetSelectionGridCache(dgvDocLedger, dtMainLedgerCache);
            }
        }

        /// <summary>
        /// Loads the cached agents (ID, name) into the agent column and, with the document-level
        /// agent on, into its combo.
        /// </summary>
        public static void SetAgentCache(DataGridViewComboBoxColumn colAgent, ComboBox cmbAgent, DataTable dtAgentCache)
        {
            SetAgentCache(colAgent, null, cmbAgent, dtAgentCache);
        }

        /// <summary>
        /// As above, for a document with a second (exchange) product grid.
        /// </summary>
        public static void SetAgentCache(DataGridViewComboBoxColumn colAgent, DataGridViewComboBoxColumn colAgentEx, ComboBox cmbAgent, DataTable dtAgentCache)
        {
            MyItem[] arrItems = GetMyItems(dtAgentCache, 1, 0);
            SetMyItemColumnItems(colAgent, cmbAgent, arrItems);
            SetMyItemColumnItems(colAgentEx, null, arrItems);
        }

        /// <summary>
        /// Loads the cached store locations (ID, name) into the location column and, with the
        /// document-level location on, into its combo.
        /// </summary>
        public static void SetLocationCache(DataGridViewComboBoxColumn colLocation, ComboBox cmbLocation, DataTable dtLocationCache)
        {
            SetLocationCache(colLocation, null, cmbLocation, dtLocationCache);
        }

        /// <summary>
        /// As above, for a document with a second (exchange) product grid.
        /// </summary>
        public static void SetLocationCache(DataGridViewComboBoxColumn colLocation, DataGridViewComboBoxColumn colLocationEx, ComboBox cmbLocation, DataTable dtLocationCache)
        {
            MyItem[] arrItems = GetMyItems(dtLocationCache, 1, 0);
            SetMyItemColumnItems(colLocation, cmbLocation, arrItems);
            SetMyItemColumnItems(colLocationEx, null, arrItems);
        }

        #endregion Selection lists

        #region Grid rows

        /// <summary>
        /// Inserts an empty row above the current row, after asking when bolConfirm is set, numbers
        /// the SL column again and moves to the first editable cell of the new row.
        /// </summary>
        public static void InsertRowBeforeCurrent(DataGridView dgv, int iSLColIndex, bool bolConfirm)
        {
            if (dgv.CurrentRow == null)
            {
                return;
            }
            if (bolConfirm && Msg.AskQuestion("Are you sure to insert a row before the selected entry?",
                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }
            int iRowIndex = dgv.CurrentRow.Index;
            dgv.Rows.Insert(iRowIndex, 1);
            DGVUtil.ResetSLNoColumeValue(dgv, iSLColIndex);
            MoveFocusNextValidCell(dgv, iSLColIndex, iRowIndex);
        }

        /// <summary>
        /// Puts the item chosen in a document-level combo (location, agent) into that column of
        /// every entered row of the grid.
        /// </summary>
        public static void SetMyItemFromComboBoxToGridCells(ComboBox cmb, DataGridView dgv, int iColIndex)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (!row.IsNewRow)
                {
                    row.Cells[iColIndex].Value = cmb.SelectedItem;
                }
            }
        }

        /// <summary>
        /// Sets the ledger of every entered row to the item of the row's ledger list whose ID is
        /// iLedgerID (the document-level ledger); a row whose list lacks it keeps its ledger.
        /// </summary>
        public static void ChangeAllRowLevelDocLedger(DataGridView dgv, int iLedgerColIndex, long iLedgerID)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow)
                {
                    continue;
                }
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)row.Cells[iLedgerColIndex];
                foreach (MyItem mi in cell.Items)
                {
                    if (mi.MyLong == iLedgerID)
                    {
                        cell.Value = mi;
                        break;
                    }
                }
            }
        }

        #endregion Grid rows

        #region Lookups

        /// <summary>
        /// The product whose barcode is sBarcode: 0 for an empty barcode, -1 when no product has
        /// it among those passing the filters, else its iItemCode. ynoStockable and ynoBatchEnabled
        /// ask for a stockable / batch-enabled product (Yes), one that is not (No) or either (Other).
        /// </summary>
        public static long GetProductIDFromBarcode(DBH dbh, string sBarcode, YesNoOther ynoStockable, YesNoOther ynoBatchEnabled)
        {
            if (string.IsNullOrEmpty(sBarcode))
            {
                return 0;
            }
            SqlCommand cmd = new SqlCommand("SELECT iItemCode FROM Items WHERE vBarcode = @vBarcode"
                + (ynoStockable == YesNoOther.Other ? "" : " AND ISNULL(bolStockable, 0) = @bolStockable")
                + (ynoBatchEnabled == YesNoOther.Other ? "" : " AND ISNULL(bolBatchEnabled, 0) = @bolBatchEnabled"));
            cmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 255).Value = sBarcode;
            cmd.Parameters.Add("@bolStockable", SqlDbType.Bit).Value = ynoStockable == YesNoOther.Yes;
            cmd.Parameters.Add("@bolBatchEnabled", SqlDbType.Bit).Value = ynoBatchEnabled == YesNoOther.Yes;
            long lngProductID = dbh.ExecuteScalarLong(cmd);
            return lngProductID > 0 ? lngProductID : -1;
        }

        /// <summary>
        /// The iCount most recently used distinct remarks of the document table sTable, newest
        /// first, for a remarks box to complete from.
        /// </summary>
        public static AutoCompleteStringCollection GetRemarksAutoCompleteStringCollection(DBH dbh, string sTable, int iCount)
        {
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            SqlCommand cmd = new SqlCommand("SELECT TOP (@iCount) vRemarks FROM " + sTable
                + " WHERE LTRIM(ISNULL(vRemarks, N'')) <> N'' GROUP BY vRemarks ORDER BY MAX(iDocNo) DESC");
            cmd.Parameters.Add("@iCount", SqlDbType.Int).Value = iCount;
            foreach (DataRow row in dbh.GetInitedDataTableObject(cmd, true).Rows)
            {
                acsc.Add(row[0].ToString());
            }
            return acsc;
        }

        /// <summary>
        /// False, after telling the user, while an adjustment (PartyAdjustment) refers to a party
        /// transaction of the document (PartyAdjustable rows of its type and ID), so the document
        /// cannot be edited (bolEdit) or deleted until the adjustment is removed; else true.
        /// </summary>
        public static bool CheckPartyAdjustmentOnDocumentEditOrDelete(long iDocID, string sDocType, bool bolEdit)
        {
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM PartyAdjustment AS PA INNER JOIN PartyAdjustable AS P"
                    + " ON (PA.iPartyTranIDDr = P.iPartyTranID OR PA.iPartyTranIDCr = P.iPartyTranID)"
                    + " WHERE P.iDocSrcID = @iDocSrcID AND P.vDocType = @vDocType");
                cmd.Parameters.Add("@iDocSrcID", SqlDbType.BigInt).Value = iDocID;
                cmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = sDocType;
                if (dbh.ExecuteScalarInt(cmd) > 0)
                {
                    Msg.ShowWarning("The party amount of this document is adjusted with other documents\r\n\r\n"
                        + "Please remove the adjustment before you " + (bolEdit ? "edit" : "delete") + " the document");
                    return false;
                }
            }
            return true;
        }

        #endregion Lookups
    }
}
