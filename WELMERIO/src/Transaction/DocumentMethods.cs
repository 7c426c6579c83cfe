using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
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
        /// Loads the company's default store (ID 0, saved as no location) and the cached store
        /// locations (ID, name) into the location column and, with the document-level location
        /// on, into its combo.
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
            Array.Resize(ref arrItems, arrItems.Length + 1);
            Array.Copy(arrItems, 0, arrItems, 1, arrItems.Length - 1);
            arrItems[0] = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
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

        #region Document helpers

        /// <summary>
        /// Writes a row's edited discount collection back into its discount cell: the collection
        /// as the cell's Tag and its total as the value.
        /// </summary>
        public static void UpdateTranProductGridDiscounts(DataGridView dgv, int iRowIndex, ProductDetailsGridColIndex PDC, LIDataCollection lic)
        {
            dgv[PDC.Discount, iRowIndex].Tag = lic;
            dgv[PDC.Discount, iRowIndex].Value = lic == null ? 0.0 : lic.TotalAmount;
        }

        /// <summary>
        /// Prints (bolPrint) or previews the saved document through its crystal voucher template;
        /// printing runs on a background thread.
        /// </summary>
        public static void PrintOrDisplayVoucher(long iDocNo, int iNoOfCopy, string sTemplateFile, DocumentType docType, bool bolPrint = true)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(sTemplateFile ?? string.Empty);
            if (!fi.Exists)
            {
                Program.LogEvent("Template file, " + fi.FullName + " does not exist", REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError("Template file does not exist" + Environment.NewLine + Environment.NewLine
                    + "You may need to change the default " + docType.ToString() + " voucher template file in the application setting");
                return;
            }
            string sProgramIdentity = Program.AppShortName + " v" + Program.Version.ToString();
            if (!bolPrint)
            {
                Core.Util.PrintSupport.DataPrinting.PrintDisplayCrystalVoucher(iDocNo, fi.FullName, true, iNoOfCopy, PrinterSetting.HKCU.VoucherPrinterName, sProgramIdentity);
                return;
            }
            System.Threading.Thread threadPrint = new System.Threading.Thread(() =>
            {
                Core.Util.PrintSupport.DataPrinting.PrintDisplayCrystalVoucher(iDocNo, fi.FullName, false, iNoOfCopy, PrinterSetting.HKCU.VoucherPrinterName, sProgramIdentity);
            });
            threadPrint.Name = "Print Crystal " + docType.ToString() + " Voucher ID = " + iDocNo.ToString();
            threadPrint.Start();
        }

        /// <summary>
        /// The query of the party ledger list (PartyLedgerCols order: Ledger, Type, Balance,
        /// Limit_Day, ID, Phone, GSTIN, Province-ID, Country-ID) for the list filter chosen
        /// ("All" or types joined by " | "), the balance shown as the display mode says.
        /// </summary>
        public static string GetPartyLedgerCacheQuery(string sFilter, LedgerBalanceDisplayMode lbdmLedgerBalance)
        {
            System.Collections.Generic.List<string> lstNature = new System.Collections.Generic.List<string>();
            foreach (string sPart in (sFilter ?? "All").Split('|'))
            {
                switch (sPart.Trim())
                {
                    case "Cash": lstNature.Add("N'Cash in Hand'"); break;
                    case "Bank": lstNature.Add("N'Cash at Bank'"); break;
                    case "Debtor": lstNature.Add("N'Sundry Debtors'"); break;
                    case "Creditor": lstNature.Add("N'Sundry Creditors'"); break;
                }
            }
            if (lstNature.Count == 0)
                lstNature.AddRange(new string[] { "N'Cash in Hand'", "N'Cash at Bank'", "N'Sundry Debtors'", "N'Sundry Creditors'" });

            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
            sbSql.AppendLine("SELECT GL.vLedgerName AS Ledger,");
            sbSql.AppendLine("       CASE LT.vLedgerNature WHEN N'Cash in Hand' THEN N'Cash' WHEN N'Cash at Bank' THEN N'Bank'");
            sbSql.AppendLine("            WHEN N'Sundry Debtors' THEN N'Debtor' ELSE N'Creditor' END AS [Type],");
            if (lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
                sbSql.AppendLine("       NULL AS Balance,");
            else if (lbdmLedgerBalance == LedgerBalanceDisplayMode.ExceptCashBank)
                sbSql.AppendLine("       CASE WHEN LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank') THEN NULL ELSE GL.dBalance END AS Balance,");
            else
                sbSql.AppendLine("       GL.dBalance AS Balance,");
            sbSql.AppendLine("       ISNULL(GL.iCreditLimitDay, 0) AS Limit_Day,");
            sbSql.AppendLine("       GL.iLedgerID AS ID,");
            sbSql.AppendLine("       GL.vPhone AS Phone,");
            sbSql.AppendLine("       GL.vGSTNo AS GSTIN,");
            sbSql.AppendLine("       GL.iProvinceID AS [Province-ID],");
            sbSql.AppendLine("       PV.iCountryID AS [Country-ID]");
            sbSql.AppendLine("FROM GLedger AS GL");
            sbSql.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSql.AppendLine("LEFT OUTER JOIN Province AS PV ON GL.iProvinceID = PV.iProvinceID");
            sbSql.AppendLine("WHERE (GL.bolSuspend = 0) AND (LT.vLedgerNature IN (" + string.Join(", ", lstNature) + "))");
            sbSql.AppendLine("ORDER BY Ledger;");
            return sbSql.ToString();
        }

        /// <summary>
        /// Shows in the party tag combo the tag row of the party (its ID in cell 4), or clears it
        /// when the party has none.
        /// </summary>
        public static void SelectTagParty(RComboBox rcmbPartyTag, string sPartyID)
        {
            foreach (DataGridViewRow dgvr in rcmbPartyTag.DataGridsObject.Rows)
            {
                if (MyCore.Trim(dgvr.Cells[4].FormattedValue) == MyCore.Trim(sPartyID))
                {
                    rcmbPartyTag.Text1 = MyCore.Trim(dgvr.Cells[0].FormattedValue);
                    rcmbPartyTag.Text2 = MyCore.Trim(dgvr.Cells[2].FormattedValue);
                    rcmbPartyTag.Text3 = MyCore.Trim(dgvr.Cells[4].FormattedValue);
                    return;
                }
            }
            rcmbPartyTag.Text1 = "";
            rcmbPartyTag.Text2 = "";
            rcmbPartyTag.Text3 = "0";
        }

        /// <summary>The list item of a row-level ledger.</summary>
        public static MyItem GetRowLevelLedgerDataElement(long iLedgerID, string sLedgerName)
        {
            return new MyItem(sLedgerName.Trim(), iLedgerID);
        }

        /// <summary>
        /// Takes the automatic round-off ledger's row out of the term grid and shows its signed
        /// amount in the round-off box instead.
        /// </summary>
        public static void ShiftAutoRoundOffLedgerFromGridToNumberBox(DataGridView dgvTerm, TermGridColIndex TDC, Controls.Extended.NumberBox numRoundOff, long iRoundOffLedgerID)
        {
            foreach (DataGridViewRow row in dgvTerm.Rows)
            {
                MyItem mi = row.IsNewRow ? null : row.Cells[TDC.Ledger].Value as MyItem;
                if (mi == null || mi.MyLong != iRoundOffLedgerID) continue;
                double dAmount = GetCellDouble(dgvTerm, TDC.Amount, row.Index);
                if (Convert.ToString(row.Cells[TDC.Sign].FormattedValue).StartsWith("-"))
                    dAmount = -dAmount;
                numRoundOff.Text = dAmount.ToString("0.00");
                dgvTerm.Rows.Remove(row);
                DGVUtil.ResetSLNoColumeValue(dgvTerm, TDC.SL);
                return;
            }
            numRoundOff.Text = "0.00";
        }

        /// <summary>
        /// Fills the product row's discount collection from the discount master for its party and
        /// date.
        /// </summary>
        internal static void InitAutoDiscount(SelectedProductDetails spd, DBH dbh)
        {
            DocDBOperation.InitAutoDiscount(spd.DiscountDataCollection, spd.ProductID, spd.PartyID, spd.SelectedPartyType,
                spd.DocDate, dbh, spd.DiscountTableName);
        }

        /// <summary>
        /// Fills the product row's tax collection from the GST rules (bolGST) or the VAT tax
        /// master; the GST rate slab is taken on the product's purchase (input tax) or sale rate.
        /// </summary>
        internal static void InitAutoTax(SelectedProductDetails spd, bool bolGST, bool bolInputElseOutputTax, bool bolRCMApplicable, DBH dbh)
        {
            if (bolGST)
            {
                double dRatePU = 0;
                if (spd.ProductDetailsCache != null && spd.ProductDetailsCache.Rows.Count > 0)
                    dRatePU = MyCore.GetDouble(spd.ProductDetailsCache.Rows[0][bolInputElseOutputTax ? "dPurchaseRate" : "dItemRate"]);
                DocDBOperation.InitAutoGSTTax(spd.TaxDataCollection, spd.ProductID, spd.PartyID, spd.DocDate, bolInputElseOutputTax,
                    bolRCMApplicable, dRatePU, spd.SelectedPartyType, dbh);
            }
            else
            {
                DocDBOperation.InitAutoVATTax(spd.TaxDataCollection, spd.ProductID, spd.PartyID, spd.SelectedPartyType, dbh, spd.TaxTableName);
            }
        }

        /// <summary>
        /// The product's details (TransactionSQLHelper.GetDocSelectedProductDetails); with the
        /// rate master on, its sale (or purchase) rate is the party's plan in force on the date, else
        /// the product's own plan, turned to the primary unit.
        /// </summary>
        public static DataTable GetSelectedProductDetails(long iProductID, long iPartyID, PartyType ptParty, bool bolRateMasterEnabled,
            DocumentType docType, DateTime dteDocDate, DBH dbh)
        {
            return ApplyRateMaster(dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(iProductID), true),
                iPartyID, ptParty, bolRateMasterEnabled, docType, dteDocDate, dbh);
        }

        /// <summary>As above, for the product of a product level barcode.</summary>
        public static DataTable GetSelectedProductDetails(string sBarcode, long iPartyID, PartyType ptParty, bool bolRateMasterEnabled,
            DocumentType docType, DateTime dteDocDate, DBH dbh)
        {
            return ApplyRateMaster(dbh.GetInitedDataTableObject(TransactionSQLHelper.GetDocSelectedProductDetails(sBarcode), true),
                iPartyID, ptParty, bolRateMasterEnabled, docType, dteDocDate, dbh);
        }

        private static DataTable ApplyRateMaster(DataTable dt, long iPartyID, PartyType ptParty, bool bolRateMasterEnabled,
            DocumentType docType, DateTime dteDocDate, DBH dbh)
        {
            if (!bolRateMasterEnabled || dt.Rows.Count == 0)
                return dt;
            long iProductID = MyCore.GetLong(dt.Rows[0]["iItemCode"]);
            bool bolPurchase = docType == DocumentType.Purchase || docType == DocumentType.PurchaseOrder || docType == DocumentType.PurchaseReturn;
            string sTable = bolPurchase ? "PurchaseRateMaster" : "SaleRateMaster";
            DataTable dtRate = null;
            if (ptParty == PartyType.DebtorsCredits && iPartyID > 0)
                dtRate = GetRateMasterPlan(dbh, sTable, iProductID, iPartyID, dteDocDate);
            if (dtRate == null || dtRate.Rows.Count == 0)
                dtRate = GetRateMasterPlan(dbh, sTable, iProductID, 0, dteDocDate);
            if (dtRate.Rows.Count == 0)
                return dt;
            double dRate = MyCore.GetDouble(dtRate.Rows[0]["dAmount"]);
            if (!MyCore.GetBool(dtRate.Rows[0]["bolRateOnFirstUnit"]))
            {
                double dConvF = MyCore.GetDouble(dt.Rows[0]["dUnitConvFactor"]);
                dRate = Math.Round(dRate * (dConvF == 0 ? 1 : dConvF), 2);
            }
            dt.Rows[0][bolPurchase ? "dPurchaseRate" : "dItemRate"] = dRate;
            return dt;
        }

        // Party ledger 0 asks for the product's own plan (no party, group or service place).
        private static DataTable GetRateMasterPlan(DBH dbh, string sTable, long iProductID, long iPartyLedgerID, DateTime dteDocDate)
        {
            string sParty = iPartyLedgerID > 0 ? "iPartyLedgerID = @iPartyLedgerID" : "iPartyLedgerID IS NULL";
            string sWhere = "iItemCode = @iItemCode AND " + sParty
                + " AND iPartyPGroupID IS NULL AND iPartySGroupID IS NULL AND iServicePlaceID IS NULL";
            SqlCommand cmd = new SqlCommand("SELECT dAmount, bolRateOnFirstUnit FROM " + sTable + " WHERE " + sWhere
                + " AND dteStartDate = (SELECT TOP 1 dteStartDate FROM " + sTable + " WHERE " + sWhere
                + " AND dteStartDate <= @dteStartDate ORDER BY dteStartDate DESC)");
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
            cmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
            cmd.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = dteDocDate;
            return dbh.GetInitedDataTableObject(cmd, true);
        }

        /// <summary>
        /// Asks which tab pages the Enter key passes over; the choices are written into
        /// bolArrTabPageSkip (one per page).
        /// </summary>
        public static void ShowTabSkipSettingDialog(TabControl tabControl, bool[] bolArrTabPageSkip, System.Drawing.Font font)
        {
            Core.Util.Forms.FieldSelectionDialog.FieldData fdData = new Core.Util.Forms.FieldSelectionDialog.FieldData();
            int iCount = Math.Min(tabControl.TabPages.Count, bolArrTabPageSkip.Length);
            for (int i = 0; i < iCount; i++)
            {
                fdData.Add(tabControl.TabPages[i].Text, bolArrTabPageSkip[i], true);
            }
            Core.Util.Forms.FieldSelectionDialog frmSelectDlg = new Core.Util.Forms.FieldSelectionDialog("Configure skip ability of the tab pages", "Tab Pages", "Skip", fdData)
            {
                Font = font,
            };
            if (frmSelectDlg.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < iCount; i++)
                {
                    bolArrTabPageSkip[i] = fdData.GetCheck1ValueByRowIndex(i);
                }
            }
            fdData.Dispose();
        }

        /// <summary>
        /// Asks for the party's GSTIN, checks it and saves it to the ledger; true once saved.
        /// </summary>
        public static bool UpdatePartyGSTIN(IWin32Window owner, long iPartyLedgerID, string sPartyName)
        {
            string sGSTIN;
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("SELECT vGSTNo FROM GLedger WHERE iLedgerID = @iLedgerID");
                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                sGSTIN = MyCore.Trim(dbh.ExecuteScalarString(cmd));
            }
            using (Form frm = new Form())
            {
                TextBox txtGSTIN = new TextBox { Dock = DockStyle.Top, Text = sGSTIN, CharacterCasing = CharacterCasing.Upper, MaxLength = 15 };
                Button cmdOK = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                frm.Text = "GSTIN of " + sPartyName;
                frm.FormBorderStyle = FormBorderStyle.FixedDialog;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowInTaskbar = false;
                frm.ClientSize = new System.Drawing.Size(300, 60);
                frm.Controls.Add(txtGSTIN);
                frm.Controls.Add(cmdOK);
                frm.AcceptButton = cmdOK;
                while (true)
                {
                    if (frm.ShowDialog(owner) != DialogResult.OK)
                        return false;
                    string sParseResult;
                    sGSTIN = txtGSTIN.Text.Trim();
                    if (GenUtil.ValidateGSTIN(sGSTIN, out sParseResult))
                        break;
                    Msg.ShowWarning("Invalid GSTIN\r\n\r\n" + sParseResult);
                }
            }
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("UPDATE GLedger SET vGSTNo = @vGSTNo WHERE iLedgerID = @iLedgerID");
                cmd.Parameters.Add("@vGSTNo", SqlDbType.NVarChar, 15).Value = sGSTIN;
                cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                return dbh.ExecuteNonQuery(cmd, true);
            }
        }

        /// <summary>
        /// The product's stock (primary unit) at a location: opening plus every transaction,
        /// leaving out those of the given document (the one being edited). The default location
        /// (ID 0) is the one stored as a NULL location, as the product list counts it.
        /// </summary>
        public static double GetProductBalancePUByLocation(long iProductID, long iLocationID, string sDocType = null, long iDocID = 0)
        {
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT SUM(dQtyPU) FROM ItemOpening WHERE iItemCode = @iItemCode AND ISNULL(iLocationID, 0) = @iLocationID), 0)"
                    + " + ISNULL((SELECT SUM(dQtyPU) FROM ItemTransaction WHERE iItemCode = @iItemCode AND ISNULL(iLocationID, 0) = @iLocationID"
                    + " AND NOT (vDocType = @vDocType AND iDocIDRef = @iDocIDRef)), 0)");
                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
                cmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = iLocationID;
                cmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = sDocType ?? string.Empty;
                cmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
                return MyCore.GetDouble(dbh.ExecuteScalarObject(cmd));
            }
        }

        /// <summary>
        /// The product's stock over every location (leaving out the given document's own
        /// transactions) with its reorder, minimum and maximum levels.
        /// </summary>
        public static void GetProductBusinessBalanceWithStockLevel(long iProductID, out double dBusinessBalance, out double dReorderLevel,
            out double dMinLevel, out double dMaxLevel, string sDocType, long iDocID)
        {
            dBusinessBalance = dReorderLevel = dMinLevel = dMaxLevel = 0;
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT SUM(dQtyPU) FROM ItemOpening WHERE iItemCode = @iItemCode), 0)"
                    + " + ISNULL((SELECT SUM(dQtyPU) FROM ItemTransaction WHERE iItemCode = @iItemCode"
                    + " AND NOT (vDocType = @vDocType AND iDocIDRef = @iDocIDRef)), 0) AS dBalance,"
                    + " dReorderLevel, dMinQty, dMaxQty FROM Items WHERE iItemCode = @iItemCode");
                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
                cmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = sDocType ?? string.Empty;
                cmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
                DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
                if (dt.Rows.Count == 0) return;
                dBusinessBalance = MyCore.GetDouble(dt.Rows[0]["dBalance"]);
                dReorderLevel = MyCore.GetDouble(dt.Rows[0]["dReorderLevel"]);
                dMinLevel = MyCore.GetDouble(dt.Rows[0]["dMinQty"]);
                dMaxLevel = MyCore.GetDouble(dt.Rows[0]["dMaxQty"]);
            }
        }

        /// <summary>
        /// Sets the average MRP of a batch transaction: the batches' MRPs weighted by their
        /// quantities; 0 without quantity.
        /// </summary>
        public static void UpdateAverageMRP(ProductBatchTransaction pbt)
        {
            double dQty = 0, dMRPValue = 0;
            foreach (BatchRow br in pbt.BatchRows)
            {
                dQty += br.TranQuantityTotal;
                dMRPValue += br.MRP * br.TranQuantityTotal;
            }
            pbt.AverageMRP = dQty != 0 ? Math.Round(dMRPValue / dQty, 2) : 0;
        }

        /// <summary>
        /// Fills a new batch transaction with the ordered batches (vBatchName, dQuantity) and
        /// their quantity total.
        /// </summary>
        public static void UpdateBatchOrder(ProductBatchTransaction pbt, DataTable dtOrderBatch, int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount)
        {
            double dQtyTotal = 0;
            foreach (DataRow dr in dtOrderBatch.Rows)
            {
                double dQty = MyCore.GetDouble(dr["dQuantity"]);
                pbt.BatchRows.Add(new BatchRow(0, 0, pbt.BatchRows.Count + 1, MyCore.Trim(dr["vBatchName"]), string.Empty, null,
                    dQty, 0, 0, 0, 0, 0, 0, new string[iMasterTxtCount], new double[iMasterNumCount], new string[iTranTxtCount], new double[iTranNumCount]));
                dQtyTotal += dQty;
            }
            pbt.QuantityTotal = dQtyTotal;
        }

        /// <summary>
        /// Builds the additional data form of a new document from the fields of its template, each
        /// with the field's default value.
        /// </summary>
        public static bool InitDocumentDynamicFieldForNew(Controls.Extended.DataGridViewFormInput dgvfi, DBH dbh, long iTemplateID, DocumentType docType, bool bolThrowError)
        {
            SqlCommand cmd = new SqlCommand("SELECT tf.iFieldID, tf.vFieldLableText, dt.vDataTypeName, tf.iFieldDataLength, tf.vListValues,"
                + " tf.iFieldDataDecimalPlace, tf.vFieldDefaultValue AS vFieldValue"
                + " FROM TempleteField AS tf INNER JOIN TempleteDataType AS dt ON tf.iDataTypeID = dt.iDataTypeID"
                + " WHERE tf.iTempleteID = @iTempleteID");
            cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = iTemplateID;
            return CreateDynamicFieldForm(dgvfi, dbh.GetInitedDataTableObject(cmd, bolThrowError));
        }

        /// <summary>
        /// Builds the additional data form of a saved document: every field of the template with
        /// the document's value (from its type's template data table), else the field's default.
        /// </summary>
        public static bool InitDynamicFieldForExisting(Controls.Extended.DataGridViewFormInput dgvfi, DBH dbh, long iTemplateID, long iDocID, DocumentType docType, bool bolThrowError)
        {
            SqlCommand cmd = new SqlCommand("SELECT T2.*, ISNULL(T1.vFieldValue, T2.vFieldDefaultValue) AS vFieldValue"
                + " FROM (SELECT td.iFieldID, td.vFieldValue FROM " + DocDBOperation.GetTranDocumentAdditionalTableName(docType) + " AS td WHERE td.iDocID = @iDocID) T1"
                + " RIGHT OUTER JOIN (SELECT tf.iFieldID, tf.vFieldLableText, dt.vDataTypeName, tf.iFieldDataLength, tf.vListValues,"
                + " tf.iFieldDataDecimalPlace, tf.vFieldDefaultValue"
                + " FROM TempleteField AS tf INNER JOIN TempleteDataType AS dt ON tf.iDataTypeID = dt.iDataTypeID"
                + " WHERE tf.iTempleteID = @iTempleteID) T2 ON T1.iFieldID = T2.iFieldID");
            cmd.Parameters.Add("@iDocID", SqlDbType.BigInt).Value = iDocID;
            cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = iTemplateID;
            return CreateDynamicFieldForm(dgvfi, dbh.GetInitedDataTableObject(cmd, bolThrowError));
        }

        // One form field a row (iFieldID, label, type name, length, list, decimals, value); a value
        // no longer in a list field's choices is put first in the list so it stays selectable.
        private static bool CreateDynamicFieldForm(Controls.Extended.DataGridViewFormInput dgvfi, DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return false;
            Controls.Extended.FormFieldTemplate[] fieldTemplates = new Controls.Extended.FormFieldTemplate[dt.Rows.Count];
            for (int i = 0; i < fieldTemplates.Length; i++)
            {
                Controls.Extended.FormFieldTemplate fft = fieldTemplates[i] = new Controls.Extended.FormFieldTemplate();
                fft.FieldLabelText = dt.Rows[i]["vFieldLableText"].ToString().Trim();
                fft.FieldLabelTagObject = dt.Rows[i]["iFieldID"];
                string sType = dt.Rows[i]["vDataTypeName"].ToString().Trim();
                sType = sType.Length == 0 ? Controls.Extended.FormFieldTemplate.FieldDataType.Text.ToString() : sType;
                fft.DataType = (Controls.Extended.FormFieldTemplate.FieldDataType)Enum.Parse(typeof(Controls.Extended.FormFieldTemplate.FieldDataType), sType);
                string sValue = dt.Rows[i]["vFieldValue"].ToString().Trim();
                fft.FieldDataDefaultValue = sValue;
                fft.FieldHashSeparatedListValues = dt.Rows[i]["vListValues"].ToString().Trim();
                if (fft.DataType == Controls.Extended.FormFieldTemplate.FieldDataType.List && MyCore.GetIndexOf(sValue, fft.FieldListValues) < 0)
                {
                    fft.FieldHashSeparatedListValues = sValue + "#" + dt.Rows[i]["vListValues"].ToString().Trim();
                }
                fft.FieldDataLength = Convert.ToUInt32(dt.Rows[i]["iFieldDataLength"]);
                fft.FieldDataDecimalPlace = Convert.ToUInt32(dt.Rows[i]["iFieldDataDecimalPlace"]);
            }
            dgvfi.CreateTwoColumnForm(fieldTemplates, 80, 100);
            dt.Dispose();
            return true;
        }

        /// <summary>
        /// Rebuilds the discount and tax summary grid from the product rows' discount ("-") and
        /// tax ("+") collections, one row a sign, ledger and percent with the amounts summed. False,
        /// after logging, when it fails.
        /// </summary>
        public static bool RefreshDiscountTaxGrid(DataGridView dgvProducts, DataGridView dgvDiscountTax, ProductDetailsGridColIndex PDC, DiscTaxGridColIndex DTC, DBH dbh)
        {
            return RefreshDiscountTaxGrid(dgvProducts, null, dgvDiscountTax, PDC, DTC, dbh);
        }

        public static bool RefreshDiscountTaxGrid(DataGridView dgvProducts, DataGridView dgvProductsEx, DataGridView dgvDiscountTax, ProductDetailsGridColIndex PDC, DiscTaxGridColIndex DTC, DBH dbh)
        {
            try
            {
                System.Collections.Generic.List<string> lstKeys = new System.Collections.Generic.List<string>();
                System.Collections.Generic.Dictionary<string, object[]> dicLines = new System.Collections.Generic.Dictionary<string, object[]>();
                foreach (DataGridView dgv in new DataGridView[] { dgvProducts, dgvProductsEx })
                {
                    if (dgv == null) continue;
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        if (row.IsNewRow) continue;
                        AddDiscountTaxLines(row.Cells[PDC.Discount].Tag as LIDataCollection, '-', lstKeys, dicLines);
                        AddDiscountTaxLines(row.Cells[PDC.Tax].Tag as LIDataCollection, '+', lstKeys, dicLines);
                    }
                }
                dgvDiscountTax.Rows.Clear();
                if (lstKeys.Count == 0) return true;
                dgvDiscountTax.Rows.Add(lstKeys.Count);
                for (int i = 0; i < lstKeys.Count; i++)
                {
                    object[] line = dicLines[lstKeys[i]];
                    char cPlusMinus = (char)line[0];
                    long iLedgerID = (long)line[1];
                    string sLedgerName = iLedgerID > 0 ? GetLedgerName(dbh, iLedgerID) : (cPlusMinus == '-' ? "Cash Discount" : "Not Applicable");
                    dgvDiscountTax.Rows[i].Cells[DTC.SL].Value = i + 1;
                    dgvDiscountTax.Rows[i].Cells[DTC.Percent].Value = line[2];
                    dgvDiscountTax.Rows[i].Cells[DTC.PlusMinus].Value = cPlusMinus.ToString();
                    dgvDiscountTax.Rows[i].Cells[DTC.Amount].Value = Math.Round((double)line[3], 2);
                    dgvDiscountTax.Rows[i].Cells[DTC.Ledger].Value = new MyItem(sLedgerName, iLedgerID);
                    dgvDiscountTax.Rows[i].Cells[DTC.Description].Value = line[4];
                }
                return true;
            }
            catch (Exception ex)
            {
                Program.LogEvent(ex.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        private static void AddDiscountTaxLines(LIDataCollection lic, char cPlusMinus, System.Collections.Generic.List<string> lstKeys,
            System.Collections.Generic.Dictionary<string, object[]> dicLines)
        {
            if (lic == null) return;
            foreach (LIDataRow liRow in lic.LIDataList)
            {
                if (liRow.Amount == 0) continue;
                string sKey = cPlusMinus + "|" + liRow.LedgerID + "|" + liRow.Percent.ToString("R");
                object[] line;
                if (!dicLines.TryGetValue(sKey, out line))
                {
                    dicLines.Add(sKey, line = new object[] { cPlusMinus, liRow.LedgerID, liRow.Percent, 0.0, liRow.CalcBase });
                    lstKeys.Add(sKey);
                }
                line[3] = (double)line[3] + liRow.Amount;
            }
        }

        private static string GetLedgerName(DBH dbh, long iLedgerID)
        {
            SqlCommand cmd = new SqlCommand("SELECT vLedgerName FROM GLedger WHERE iLedgerID = @iLedgerID");
            cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iLedgerID;
            return MyCore.Trim(dbh.ExecuteScalarString(cmd));
        }

        /// <summary>
        /// Shows the saved journal (ledger postings) of a document in the journal view, debits
        /// first.
        /// </summary>
        public static void SetReadModeJournalViewData(DataGridView dgvJournal, JournalGridColIndex JDC, DBH dbh, long iDocID, DocumentType docType, bool bolThrowError)
        {
            SqlCommand cmd = new SqlCommand("SELECT GL.vLedgerName, LT.vDrCr, LT.dTranAmount, LT.vTranDescription"
                + " FROM LedgerTransaction AS LT INNER JOIN GLedger AS GL ON LT.iLedgerID = GL.iLedgerID"
                + " WHERE LT.iDocIDRef = @iDocIDRef AND LT.vDocType = @vDocType ORDER BY LT.vDrCr DESC, GL.vLedgerName");
            cmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
            cmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = docType.ToString();
            DataTable dt = dbh.GetInitedDataTableObject(cmd, bolThrowError);
            dgvJournal.Rows.Clear();
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                AddJournalViewRow(dgvJournal, JDC, dr["vLedgerName"].ToString().Trim(), dr["vDrCr"].ToString().Trim() == "Dr",
                    MyCore.GetDouble(dr["dTranAmount"]), dr["vTranDescription"].ToString());
            }
        }

        private static void AddJournalViewRow(DataGridView dgvJournal, JournalGridColIndex JDC, string sLedger, bool bolDr, double dAmount, string sDescription)
        {
            if (Math.Round(dAmount, 2) == 0) return;
            if (dAmount < 0)
            {
                bolDr = !bolDr;
                dAmount = -dAmount;
            }
            int i = dgvJournal.Rows.Add();
            dgvJournal[JDC.SL, i].Value = i + 1;
            dgvJournal[JDC.Ledger, i].Value = sLedger;
            dgvJournal[JDC.DrCr, i].Value = bolDr ? "Dr" : "Cr";
            dgvJournal[JDC.Debit, i].Value = bolDr ? dAmount.ToString("0.00") : string.Empty;
            dgvJournal[JDC.Credit, i].Value = bolDr ? string.Empty : dAmount.ToString("0.00");
            dgvJournal[JDC.Description, i].Value = sDescription;
        }

        /// <summary>
        /// Shows the journal the unsaved document would post: the party for the net amount, the
        /// row ledgers for the product values (less tax in an inclusive-tax document), the discount
        /// and tax ledgers of the summary grid, the terms and the added ledgers (round-off, RCM;
        /// signed amounts), each on the side its flag names.
        /// </summary>
        public static void ShowJournalView(DataGridView dgvJournal, DataGridView dgvProducts, DataGridView dgvDiscountTax, DataGridView dgvTerm,
            System.Collections.Generic.Dictionary<long, double> dicAddedLedgers, Label lblNetAmount, long iPartyLedgerID, DBH dbh, bool bolInclusiveTaxDocument,
            ProductDetailsGridColIndex PDC, DiscTaxGridColIndex DTC, TermGridColIndex TDC, JournalGridColIndex JDC,
            bool bolProductDr, bool bolDiscountDr, bool bolTaxDr, bool bolTermPlusDr, bool bolPartyDr)
        {
            ShowJournalView(dgvJournal, dgvProducts, null, dgvDiscountTax, dgvTerm, dicAddedLedgers, lblNetAmount, iPartyLedgerID, dbh, bolInclusiveTaxDocument,
                PDC, DTC, TDC, JDC, bolProductDr, bolDiscountDr, bolTaxDr, bolTermPlusDr, bolPartyDr);
        }

        public static void ShowJournalView(DataGridView dgvJournal, DataGridView dgvProducts, DataGridView dgvProductsEx, DataGridView dgvDiscountTax, DataGridView dgvTerm,
            System.Collections.Generic.Dictionary<long, double> dicAddedLedgers, Label lblNetAmount, long iPartyLedgerID, DBH dbh, bool bolInclusiveTaxDocument,
            ProductDetailsGridColIndex PDC, DiscTaxGridColIndex DTC, TermGridColIndex TDC, JournalGridColIndex JDC,
            bool bolProductDr, bool bolDiscountDr, bool bolTaxDr, bool bolTermPlusDr, bool bolPartyDr)
        {
            dgvJournal.Rows.Clear();
            AddJournalViewRow(dgvJournal, JDC, iPartyLedgerID > 0 ? GetLedgerName(dbh, iPartyLedgerID) : string.Empty, bolPartyDr,
                MyCore.GetDouble(lblNetAmount.Text), string.Empty);

            System.Collections.Generic.List<MyItem> lstLedgers = new System.Collections.Generic.List<MyItem>();
            System.Collections.Generic.Dictionary<long, double> dicProductValue = new System.Collections.Generic.Dictionary<long, double>();
            foreach (DataGridView dgv in new DataGridView[] { dgvProducts, dgvProductsEx })
            {
                if (dgv == null) continue;
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    MyItem mi = row.IsNewRow ? null : row.Cells[PDC.Ledger].Value as MyItem;
                    if (mi == null) continue;
                    double dValue = GetCellDouble(dgv, PDC.ProductValue, row.Index);
                    if (bolInclusiveTaxDocument)
                        dValue -= GetCellDouble(dgv, PDC.Tax, row.Index);
                    if (!dicProductValue.ContainsKey(mi.MyLong))
                    {
                        dicProductValue.Add(mi.MyLong, 0);
                        lstLedgers.Add(mi);
                    }
                    dicProductValue[mi.MyLong] += dValue;
                }
            }
            foreach (MyItem mi in lstLedgers)
                AddJournalViewRow(dgvJournal, JDC, mi.MyString, bolProductDr, dicProductValue[mi.MyLong], string.Empty);

            foreach (DataGridViewRow row in dgvDiscountTax.Rows)
            {
                if (row.IsNewRow) continue;
                MyItem mi = row.Cells[DTC.Ledger].Value as MyItem;
                bool bolDiscount = Convert.ToString(row.Cells[DTC.PlusMinus].FormattedValue) == "-";
                AddJournalViewRow(dgvJournal, JDC, mi == null ? string.Empty : mi.MyString, bolDiscount ? bolDiscountDr : bolTaxDr,
                    GetCellDouble(dgvDiscountTax, DTC.Amount, row.Index), Convert.ToString(row.Cells[DTC.Description].FormattedValue));
            }

            foreach (DataGridViewRow row in dgvTerm.Rows)
            {
                MyItem mi = row.IsNewRow ? null : row.Cells[TDC.Ledger].Value as MyItem;
                if (mi == null) continue;
                bool bolMinus = Convert.ToString(row.Cells[TDC.Sign].FormattedValue).StartsWith("-");
                AddJournalViewRow(dgvJournal, JDC, mi.MyString, bolMinus ? !bolTermPlusDr : bolTermPlusDr,
                    GetCellDouble(dgvTerm, TDC.Amount, row.Index), Convert.ToString(row.Cells[TDC.Description].FormattedValue));
            }

            if (dicAddedLedgers != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<long, double> kv in dicAddedLedgers)
                    AddJournalViewRow(dgvJournal, JDC, GetLedgerName(dbh, kv.Key), bolTermPlusDr, kv.Value, string.Empty);
            }
        }

        /// <summary>
        /// The batch input dialog the company setting names (ProductBatchInputDialogID 1, else
        /// the default one), built for the document type.
        /// </summary>
        public static ProductBatchDialogParentForm GetNewBatchDialogFormObj(DBH dbh, DocumentType docType, bool bolBatchLevelRate, bool bolBatchLevelMRP,
            bool bolSingleBatchMode, IDocumentTheme theme, int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount,
            string sQuantityFieldFormula, string sThirdQtyFieldFormula, string[] sarrTranNumFormula)
        {
            if (CachedCompanySetting.Default.ProductBatchInputDialogID == 1)
                return new ProductBatchDialogID1(docType, bolBatchLevelRate, bolBatchLevelMRP, bolSingleBatchMode, theme, iMasterTxtCount, iMasterNumCount,
                    iTranTxtCount, iTranNumCount, sQuantityFieldFormula, sThirdQtyFieldFormula, sarrTranNumFormula);
            return new ProductBatchDialogDefault(docType, bolBatchLevelRate, bolBatchLevelMRP, bolSingleBatchMode, theme, iMasterTxtCount, iMasterNumCount,
                iTranTxtCount, iTranNumCount, sQuantityFieldFormula, sThirdQtyFieldFormula, sarrTranNumFormula);
        }

        /// <summary>
        /// The saved batch split of one product row (iDocRowSL) of a document: its batch rows
        /// (rates and MRP in the row's unit, primary when bolMainUnitIsPrimary; the third quantity
        /// unsigned by iStockFactor) with the row's totals.
        /// </summary>
        public static ProductBatchTransaction GetProductBatchTransaction(DBH dbh, long iDocID, DocumentType docType, long iProductID, string sProductName,
            long iLocationID, bool bolBatchLevelRate, bool bolBatchLevelMRP, int iDocRowSL, DataGridViewCell dgvcTaggedCell, double dQty, double dAdjQty,
            double dProductValue, double dRate, bool bolMainUnitIsPrimary, int iStockFactor, int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount)
        {
            ProductBatchTransaction pbt = new ProductBatchTransaction(dgvcTaggedCell, iProductID, sProductName, iLocationID);
            string sUnit = bolMainUnitIsPrimary ? "PU" : "SU";
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
            sbSql.Append("SELECT BT.*, B.vBatchName, B.vBarcode, B.dteDate, B.dPurRate" + sUnit + " AS dBatchPurRate, B.dSalRate" + sUnit + " AS dBatchSalRate,");
            sbSql.Append(" B.dMRP" + sUnit + " AS dBatchMRP");
            for (int i = 1; i <= iMasterTxtCount; i++) sbSql.AppendFormat(", B.vText{0} AS vMasterText{0}", i);
            for (int i = 1; i <= iMasterNumCount; i++) sbSql.AppendFormat(", B.dNum{0} AS dMasterNum{0}", i);
            sbSql.Append(" FROM ItemBatchTransaction AS BT INNER JOIN ItemsBatch AS B ON BT.iBatchID = B.iBatchID");
            sbSql.Append(" WHERE BT.vDocType = @vDocType AND BT.iDocIDRef = @iDocIDRef AND BT.iDocRowSL = @iDocRowSL AND B.iItemCode = @iItemCode");
            // A transfer's line has its batch rows twice, out of the source and into the destination; the source's (iLocationID) are its split.
            if (docType == DocumentType.InterStockTransfer) sbSql.Append(" AND ISNULL(BT.iLocationID, 0) = @iLocationID");
            sbSql.Append(" ORDER BY BT.iSL");
            SqlCommand cmd = new SqlCommand(sbSql.ToString());
            cmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = docType.ToString();
            cmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
            cmd.Parameters.Add("@iDocRowSL", SqlDbType.BigInt).Value = iDocRowSL;
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
            cmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = iLocationID;
            DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
            bool bolPurchaseRate = docType != DocumentType.Sale && docType != DocumentType.SaleReturn;
            foreach (DataRow dr in dt.Rows)
            {
                string[] sarrMasterText = new string[iMasterTxtCount];
                double[] darrMasterNum = new double[iMasterNumCount];
                string[] sarrTranText = new string[iTranTxtCount];
                double[] darrTranNum = new double[iTranNumCount];
                for (int i = 0; i < iMasterTxtCount; i++) sarrMasterText[i] = MyCore.Trim(dr["vMasterText" + (i + 1)]);
                for (int i = 0; i < iMasterNumCount; i++) darrMasterNum[i] = MyCore.GetDouble(dr["dMasterNum" + (i + 1)]);
                for (int i = 0; i < iTranTxtCount; i++) sarrTranText[i] = MyCore.Trim(dr["vText" + (i + 1)]);
                for (int i = 0; i < iTranNumCount; i++) darrTranNum[i] = MyCore.GetDouble(dr["dNum" + (i + 1)]);
                double dTranRate = MyCore.GetDouble(dr["dRate" + sUnit]);
                double dPurRate = bolPurchaseRate ? dTranRate : MyCore.GetDouble(dr["dBatchPurRate"]);
                double dSalRate = bolPurchaseRate ? MyCore.GetDouble(dr["dBatchSalRate"]) : dTranRate;
                pbt.BatchRows.Add(new BatchRow(0, MyCore.GetLong(dr["iBatchID"]), MyCore.GetInt(dr["iSL"]), MyCore.Trim(dr["vBatchName"]), MyCore.Trim(dr["vBarcode"]),
                    dr["dteDate"], MyCore.GetDouble(dr["dMainQty"]), MyCore.GetDouble(dr["dAdjQty"]), MyCore.GetDouble(dr["dThirdQty"]) * iStockFactor,
                    dPurRate, dSalRate, MyCore.GetDouble(dr["dAmount"]), MyCore.GetDouble(dr["dBatchMRP"]),
                    sarrMasterText, darrMasterNum, sarrTranText, darrTranNum));
            }
            pbt.QuantityTotal = dQty;
            pbt.AdjQuantityTotal = dAdjQty;
            pbt.ProductValueTotal = dProductValue;
            pbt.AverageRate = dRate;
            UpdateAverageMRP(pbt);
            return pbt;
        }

        /// <summary>
        /// Lists the party's bills for a credit/debit note's original invoice reference: type 0
        /// its purchase bills (party credited), 1 its sale bills (party debited). Columns
        /// (DGVOriginalInvoice): the supplier's invoice no (a sale's own number), our invoice no
        /// (a purchase's), the invoice date and, last, iDocNo; the first row, NOT APPLICABLE,
        /// clears the reference.
        /// </summary>
        public static void InitInvoiceRefQuery(VComboBox vcmbInvoiceRef, int iInvoiceRefType, long iPartyLedgerID)
        {
            bool bolPurchase = iInvoiceRefType == 0;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("SELECT N' NOT APPLICABLE' AS [Supplier-Invoice-No], N'' AS [Our-Invoice-No], NULL AS [Invoice-Date], CAST(0 AS bigint) AS iDocNo");
            sb.AppendLine("UNION ALL");
            sb.AppendLine(bolPurchase ? "SELECT ISNULL(vRefNo, N''), vDocNo, ISNULL(dteRefDate, dteDocDate), iDocNo FROM PurchaseBill WHERE iCRLedgerID = @iPartyLedgerID"
                : "SELECT vDocNo, N'', dteDocDate, iDocNo FROM SaleBill WHERE iDRLedgerID = @iPartyLedgerID");
            SqlParameter sqlParam = new SqlParameter("@iPartyLedgerID", SqlDbType.BigInt) { Value = iPartyLedgerID };
            vcmbInvoiceRef.InitVirtualDataQuery(DBH.GetSettingConnectionString(), sb.ToString(), "Supplier-Invoice-No", "iDocNo",
                Program.CacheSize, new int[] { 3 }, new int[] { 0 }, new SqlParameter[] { sqlParam });
            vcmbInvoiceRef.RefreshGridData();
        }

        /// <summary>
        /// Lists the bills a return can refer to: a purchase return's purchase bills, a sale
        /// return's sale bills, of every party (the reference is picked before the party and sets
        /// it). Columns: the bill's number, its date, a sale's ref. no, party, customer name and
        /// phone (a purchase's supplier invoice no and date, party), the net amount and, last,
        /// iDocNo (7 for a sale, 6 for a purchase); the first row, Not Applicable, is no reference.
        /// </summary>
        public static void InitReturnRefDocQuery(VComboBox vcmbRefDoc, bool bolPurchase)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(bolPurchase ? "SELECT N' Not Applicable' AS [Bill-No], NULL AS [Bill-Date], N'' AS [Supplier-Invoice-No], NULL AS [Invoice-Date], N'' AS [Party], NULL AS [Net-Amount], CAST(0 AS bigint) AS iDocNo"
                : "SELECT N' Not Applicable' AS [Bill-No], NULL AS [Bill-Date], N'' AS [Ref-No], N'' AS [Party], N'' AS [Customer-Name], N'' AS [Phone], NULL AS [Net-Amount], CAST(0 AS bigint) AS iDocNo");
            sb.AppendLine("UNION ALL");
            sb.AppendLine(bolPurchase ? "SELECT B.vDocNo, B.dteDocDate, ISNULL(B.vRefNo, N''), B.dteRefDate, ISNULL(GL.vLedgerName, N''), B.dNetBalance, B.iDocNo FROM PurchaseBill AS B LEFT OUTER JOIN GLedger AS GL ON B.iCRLedgerID = GL.iLedgerID"
                : "SELECT B.vDocNo, B.dteDocDate, ISNULL(B.vRefNo, N''), ISNULL(GL.vLedgerName, N''), ISNULL(B.vName, N''), ISNULL(B.vPhone, N''), B.dNetBalance, B.iDocNo FROM SaleBill AS B LEFT OUTER JOIN GLedger AS GL ON B.iDRLedgerID = GL.iLedgerID");
            vcmbRefDoc.InitVirtualDataQuery(DBH.GetSettingConnectionString(), sb.ToString(), "Bill-No", "iDocNo",
                Program.CacheSize, new int[] { bolPurchase ? 6 : 7 }, new int[] { bolPurchase ? 4 : 3 });
        }

        /// <summary>
        /// Starts the row-level negative stock check of one grid row on bgw: the row's product,
        /// the location chosen in cmbLocation and the product's primary unit (the unit with
        /// conversion factor 1). The worker's completion warns when the document's usage of the
        /// product exceeds its balance at the location.
        /// </summary>
        public static void StartRowLevelStockCheck(System.ComponentModel.BackgroundWorker bgw, DataGridView dgv, int iProductCol, int iUnitCol,
            ComboBox cmbLocation, long iDocNo, int iRowIndex)
        {
            MyItem miProduct = dgv[iProductCol, iRowIndex].Value as MyItem;
            MyItem miLocation = cmbLocation.SelectedItem as MyItem;
            if (miProduct == null || miLocation == null)
                return;

            string sPrimaryUnitName = string.Empty;
            foreach (object oUnit in ((DataGridViewComboBoxCell)dgv[iUnitCol, iRowIndex]).Items)
            {
                MyItem miUnit = oUnit as MyItem;
                if (miUnit != null && miUnit.GetDicDoubleValue("ConvF") <= 1)
                {
                    sPrimaryUnitName = miUnit.MyString;
                    break;
                }
            }

            bgw.RunWorkerAsync(new RowLevelStockCheckParam(iDocNo, iRowIndex, miProduct.MyLong, miProduct.MyString,
                miLocation.MyLong, miLocation.MyString, sPrimaryUnitName));
        }

        /// <summary>
        /// Document-level negative stock check before saving: the quantities of each product (in
        /// primary units) are taken from its balance at the location, not counting this document.
        /// Rows of products that would go negative are coloured, and the user decides whether to
        /// save anyway (true to save).
        /// </summary>
        public static bool ConfirmDocumentBalanceNegative(DataGridView dgv, int iProductCol, int iQtyCol, int iUnitCol, ComboBox cmbLocation,
            DocumentType dtDocType, long iDocNo)
        {
            MyItem miLocation = cmbLocation.SelectedItem as MyItem;
            if (miLocation == null)
                return true;

            Dictionary<long, DocTotalStockCheckParam> dicProductUsage = new Dictionary<long, DocTotalStockCheckParam>();
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].IsNewRow)
                    continue;
                MyItem miProduct = dgv[iProductCol, i].Value as MyItem;
                MyItem miUnit = dgv[iUnitCol, i].Value as MyItem;
                if (miProduct == null || miUnit == null)
                    continue;

                double dQuantityPU = MyCore.GetDouble(dgv[iQtyCol, i].FormattedValue);
                double dConvF = miUnit.GetDicDoubleValue("ConvF");
                if (dConvF > 1)
                    dQuantityPU = dQuantityPU * dConvF;

                DocTotalStockCheckParam param;
                if (dicProductUsage.TryGetValue(miProduct.MyLong, out param))
                {
                    param.BalancePU -= dQuantityPU;
                    param.RowIndexList.Add(i);
                }
                else
                    dicProductUsage.Add(miProduct.MyLong, new DocTotalStockCheckParam(miProduct.MyLong, miLocation.MyLong, i, -dQuantityPU));
            }

            StringBuilder sbNegative = new StringBuilder();
            foreach (DocTotalStockCheckParam param in dicProductUsage.Values)
            {
                param.BalancePU = Math.Round(param.BalancePU + GetProductBalancePUByLocation(param.ProductID, param.LocationID,
                    dtDocType.ToString(), iDocNo), 3);
                if (param.BalancePU >= 0)
                    continue;

                foreach (int iRow in param.RowIndexList)
                    DGVUtil.ApplyWarningCellColor(dgv[iQtyCol, iRow]);
                sbNegative.AppendFormat("{0}: {1}\r\n", dgv[iProductCol, param.RowIndexList[0]].FormattedValue, param.BalancePU);
            }

            if (sbNegative.Length == 0)
                return true;

            return Msg.AskQuestion("Balance getting Negative at location " + miLocation.MyString + "\r\n\r\n" + sbNegative.ToString() +
                "\r\nDo you want to save the document?") == DialogResult.Yes;
        }

        #endregion Document helpers

        #region Credit and debit notes

        /// <summary>
        /// Colours a note's top inputs and grid columns for the form mode: read mode shows them
        /// all read-only, other modes follow each control's and column's own read-only state.
        /// </summary>
        public static void SetNoteControlColorByFormMode(IDocumentTheme theme, Control tlpTopInputs, DataGridView dgv, FormMode fmMode)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox || c is DateTimeWriterPicker || c is RComboBox || c is VComboBox || c is ComboBox)
                    {
                        c.BackColor = theme.DocTopLevelControlBackReadOnly;
                    }
                }

                foreach (DataGridViewColumn dgvCol in dgv.Columns)
                {
                    dgvCol.DefaultCellStyle.BackColor = theme.GridDefaultRowColorReadOnly;
                }
            }
            else
            {
                foreach (Control c in tlpTopInputs.Controls)
                {
                    if (c is TextBox)
                        c.BackColor = ((TextBox)c).ReadOnly ? theme.DocTopLevelControlBackReadOnly : theme.DocTopLevelControlBack;
                    else if (c is DateTimeWriterPicker)
                        c.BackColor = ((DateTimeWriterPicker)c).ReadOnly ? theme.DocTopLevelControlBackReadOnly : theme.DocTopLevelControlBack;
                    else if (c is RComboBox)
                        c.BackColor = ((RComboBox)c).ReadOnlyMode ? theme.DocTopLevelControlBackReadOnly : theme.DocTopLevelControlBack;
                    else if (c is VComboBox)
                        c.BackColor = ((VComboBox)c).ReadOnlyMode ? theme.DocTopLevelControlBackReadOnly : theme.DocTopLevelControlBack;
                    else if (c is ComboBox && c.Enabled)
                        c.BackColor = theme.DocTopLevelControlBack;
                }

                foreach (DataGridViewColumn dgvCol in dgv.Columns)
                {
                    if (dgvCol.ReadOnly)
                        dgvCol.DefaultCellStyle.BackColor = theme.GridDefaultRowColorReadOnly;
                    else
                        dgvCol.DefaultCellStyle.BackColor = theme.GridDefaultRowColor;
                }
            }
        }

        /// <summary>
        /// Loads one note by its internal number (iDocNo) from the navigation query sSql and hands
        /// it to setReadModeData; lblNavigation, when given, shows its position. A note not found
        /// disables the navigation buttons.
        /// </summary>
        public static void LoadNoteByDocumentID(string sSql, long iActualDocID, Action<DataTable> setReadModeData,
            Control tlpTopButtons, Label lblNavigation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SqlCommand sqlCmd = new SqlCommand(sSql);
                sqlCmd.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iActualDocID;
                DataTable dt;
                using (DBH dbOps = new DBH(true))
                    dt = dbOps.GetInitedDataTableObject(sqlCmd, true);
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                    return;
                }
                setReadModeData(dt);
                if (lblNavigation != null)
                    lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
            }
            catch (Exception ex)
            {
                LogNoteError(ex, "LoadDocumentByDocumentID", setReadModeData.Target);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Offers the party adjustment of a saved note when something is left to adjust and there
        /// are documents to adjust it against; what was adjusted is added to sbMsg.
        /// </summary>
        public static void OfferNotePartyAdjustment(IWin32Window owner, ref PartyAdjustmentDialog frmPartyAdj, long iPartyAdjTranID,
            DateTime dteDocDate, bool bolConfirm, System.Text.StringBuilder sbMsg)
        {
            using (DBH dbh = new DBH())
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = dbh.GetConnection();

                if (PartyAdjustment.GetUnadjustedAmount(cmd, iPartyAdjTranID) == 0
                    || PartyAdjustment.GetAdjustableDocumentCount(iPartyAdjTranID, cmd) < 1)
                {
                    return;
                }
            }

            if (frmPartyAdj == null)
            {
                frmPartyAdj = new PartyAdjustmentDialog();
            }

            frmPartyAdj.SetPartyAdjustmentData(iPartyAdjTranID, dteDocDate, bolConfirm);
            if (frmPartyAdj.ShowDialog(owner) == DialogResult.OK && frmPartyAdj.TotalAdjustedAmount > 0)
            {
                sbMsg.AppendFormat(" and \r\n{0} document adjusted with total value {1:0.00}",
                                    frmPartyAdj.TotalDocAdjusted,
                                    frmPartyAdj.TotalAdjustedAmount);
            }
        }

        /// <summary>
        /// Fills a note's row-level ledger list (Ledger, Type, Balance, ID). The first row is the
        /// ' -- EOF --' entry with ID 0, which ends the grid entry.
        /// </summary>
        public static bool InitNoteLedgerList(RComboBox rcmbLedger, LedgerBalanceDisplayMode lbdmLedgerBalance, int iLedgerColIndex)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                sbSql.AppendLine("SELECT ' -- EOF --' AS Ledger,");
                sbSql.AppendLine("       ' -- EOF --' AS [Type],");
                sbSql.AppendLine("       0 AS Balance, ");
                sbSql.AppendLine("       0 AS ID");
                sbSql.AppendLine("UNION ");
                sbSql.AppendLine("SELECT GL.vLedgerName AS Ledger, ");
                sbSql.AppendLine("       LT.vTypeName AS [Type], ");
                if (lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
                { sbSql.AppendLine("       NULL AS Balance, "); }
                else
                { sbSql.AppendLine("       GL.dBalance AS Balance, "); }
                sbSql.AppendLine("       GL.iLedgerID AS ID");
                sbSql.AppendLine("FROM GLedger AS GL");
                sbSql.AppendLine("INNER JOIN LedgerType AS LT ");
                sbSql.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbSql.AppendLine("WHERE  (NOT (LT.vLedgerNature IN (N'Cash in Hand', N'Cash at Bank')))");
                sbSql.AppendLine("ORDER BY Ledger;");

                DataGridView dgv = rcmbLedger.DataGridsObject;
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(sbSql.ToString(), true);
                }

                DGVUtil.AlignFormatNumericColumn(dgv);
                dgv.Columns[iLedgerColIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgv.Columns[iLedgerColIndex].MinimumWidth = 60;
                return true;
            }
            catch (Exception ex)
            {
                LogNoteError(ex, "InitLedgerList", rcmbLedger.FindForm());
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the error and logs it, with its inner error, under the note's method and class.
        /// </summary>
        private static void LogNoteError(Exception ex, string sMethod, object frmNote)
        {
            Msg.ShowError(ex.Message);
            System.Text.StringBuilder sb = new System.Text.StringBuilder(ex.Message);
            if (ex.InnerException != null)
            {
                sb.AppendLine();
                sb.AppendLine(ex.InnerException.Message);
            }
            Program.LogEvent(sb.ToString(), REventType.iTError, sMethod, frmNote.GetType().Name);
        }

        /// <summary>
        /// Removes a note's current grid entry after asking when bolConfirm is set. The ledger value
        /// is cleared first so the totals are recalculated; this also covers the new row, which
        /// cannot be removed from the grid.
        /// </summary>
        public static void DeleteNoteRowEntry(DataGridView dgv, int iLedgerColIndex, int iSLColIndex, bool bolConfirm)
        {
            if (bolConfirm
                && (Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes))
            {
                return;//Confirmation to delete
            }

            dgv.CurrentRow.Cells[iLedgerColIndex].Value = null;

            if (!dgv.CurrentRow.IsNewRow)
            {
                dgv.Rows.Remove(dgv.CurrentRow);
            }

            DGVUtil.ResetSLNoColumeValue(dgv, iSLColIndex);
        }

        #endregion Credit and debit notes

        #region Document window keys and closing

        /// <summary>
        /// A document window's keys. In read mode: Escape closes frm; Shift+Home, End, PageUp and
        /// PageDown go to the first, last, previous and next document; Ctrl+F finds and Ctrl+P
        /// reprints. Otherwise: Escape cancels, F6 goes to the entry grid dgvEntry on tbpEntry,
        /// F10 or Ctrl+S saves and F11 or Ctrl+P saves and prints.
        /// </summary>
        public static void DocumentFormKeyDown(Form frm, KeyEventArgs e, FormMode fmCurrentFormMode, Button cmdGoFirst, Button cmdGoLast,
            Button cmdGoPrev, Button cmdGoNext, Button cmdFindTran, Button cmdReprintVoucher, Button cmdCancel, Button cmdSave,
            Button cmdSavePrint, TabControl tabControl, TabPage tbpEntry, Control dgvEntry)
        {
            if (fmCurrentFormMode == FormMode.ReadRecord)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    frm.Close();
                }
                else if (e.KeyCode == Keys.Home && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoFirst.PerformClick();
                }
                else if (e.KeyCode == Keys.End && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoLast.PerformClick();
                }
                else if (e.KeyCode == Keys.PageUp && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoPrev.PerformClick();
                }
                else if (e.KeyCode == Keys.PageDown && e.Shift)
                {
                    e.SuppressKeyPress = true;
                    cmdGoNext.PerformClick();
                }
                else if (e.KeyCode == Keys.F && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdFindTran.PerformClick();
                }
                else if (e.KeyCode == Keys.P && e.Control)
                {
                    e.SuppressKeyPress = true;
                    cmdReprintVoucher.PerformClick();
                }
            }
            else
            {
                if (e.KeyCode == Keys.Escape && cmdCancel.Enabled)
                {
                    e.SuppressKeyPress = true;
                    cmdCancel.PerformClick();
                }
                else if (e.KeyCode == Keys.F6 && tabControl.Enabled)
                {
                    e.SuppressKeyPress = true;
                    tabControl.SelectTab(tbpEntry);
                    dgvEntry.Select();
                }
                else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
                {
                    e.SuppressKeyPress = true;
                    if (cmdSave.CanFocus)
                    {
                        cmdSave.Focus();
                        cmdSave.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F11 || (e.KeyCode == Keys.P && e.Control))
                {
                    e.SuppressKeyPress = true;
                    if (cmdSavePrint.CanFocus)
                    {
                        cmdSavePrint.Focus();
                        cmdSavePrint.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Keeps a document window open while its start-up worker runs and, when the user closes
        /// it during an entry with confirmations on, unless the user agrees to lose the changes.
        /// </summary>
        public static void DocumentFormClosing(FormClosingEventArgs e, System.ComponentModel.BackgroundWorker bgwStartupInit,
            bool bolSingleDocMode, bool bolConfirm, FormMode fmCurrentFormMode)
        {
            if (bgwStartupInit.IsBusy)
            {
                e.Cancel = true;
                return;
            }
            if (e.CloseReason == CloseReason.UserClosing && !bolSingleDocMode && bolConfirm
                && fmCurrentFormMode != FormMode.ReadRecord)
            {
                if (Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
                    e.Cancel = true;
            }
        }

        #endregion Document window keys and closing

        #region Order documents

        /// <summary>
        /// Fills an order window's find grid dgv with the next ten orders after e's last one found
        /// that match the chosen filter: document number, date, party name start or an estimate
        /// of at least the value given. getDocNevigationDataSQL wraps the query in the window's
        /// navigation data.
        /// </summary>
        public static void OrderDocSearch(DataGridView dgv, DocumentSearchEventArgs e, DocSearchFilter showDocNo, DocSearchFilter docDate,
            DocSearchFilter docParty, DocSearchFilter amountAboveOrEqual, Func<string, string> getDocNevigationDataSQL)
        {
            try
            {
                string sWhere;
                SqlCommand cmdSearch = new SqlCommand();
                if (e.SearchFilter.Filter == showDocNo.Filter)
                {
                    sWhere = "iShowID = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == docDate.Filter)
                {
                    DateTime dteFrom;
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    sWhere = "CONVERT(DATE, dteDocDate) = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == docParty.Filter)
                {
                    sWhere = "vPartyLedger LIKE @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == amountAboveOrEqual.Filter)
                {
                    sWhere = "dEstimate >= @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetDouble(e.SearchString));
                }
                else
                {
                    return;
                }

                cmdSearch.Parameters.AddWithValue("@iLastShowID", e.LastDocOrShowIDFound);
                cmdSearch.CommandText = getDocNevigationDataSQL(
                    "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], vPartyLedger AS Party, " +
                    "dEstimate AS Estimate, vRemarks AS Remarks, iDocNo AS ID " +
                    "FROM DOC_DATA WHERE " + sWhere + " AND iShowID > @iLastShowID ORDER BY [Doc.No]");
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(cmdSearch, true);
                }

                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                if (dgv.RowCount > 0)
                {
                    dgv.CurrentCell = dgv[0, 0];
                    dgv.Columns[3].DefaultCellStyle.Format = "0.00";
                    dgv.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, "DocSearch_DocSearchEventHandler",
                                     getDocNevigationDataSQL.Target.GetType().Name);
                }
            }
        }

        #endregion Order documents

        #region Purchase and return bills

        /// <summary>
        /// Rebuilds the per-line state that editing a saved bill needs but the grid cells do not
        /// hold: batch splits, discount and tax breakdowns, group names and locked cells. The lines,
        /// discounts and taxes are read from the sDocTable Items, Discounts and Taxes tables (e.g.
        /// "Purchase"). Returns false if any step throws.
        /// </summary>
        public static bool InitControlDataOnEditDoc(string sDocTable, DocumentType docType, Control txtDocNo, long iPartyLedgerID,
            RComboBox rcmbPartyLedger, DataGridView dgvProducts, ProductDetailsGridColIndex PDC, IDocumentTheme theme,
            bool bolDocumentBatchEnabled, bool bolBatchLevelRate, bool bolBatchLevelMRP, bool bolRateChangePrivilegeAvailable,
            int iMasterTxtCount, int iMasterNumCount, int iTranTxtCount, int iTranNumCount)
        {
            DBH dhbObj = null;
            try
            {

                double dblNetAmt, dblQty, dblDiscountValue, dblTaxValue, dblValueChange, dblMRPLocal, dblMRPAtr;
                DataView dvCurrent;
                LIDataCollection LIDCollection;
                List<LIDataRow> lstLIDRows;
                bool bolFlagCostOnBatch;
                MyItem mitProduct, mitLocation;

                StringBuilder sbQuery = new StringBuilder();
                dhbObj = new DBH(true);

                Int64 iCurrDocNo = Convert.ToInt64(txtDocNo.Tag);
                SqlCommand cmdQuery = new SqlCommand();
                cmdQuery.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
                cmdQuery.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iCurrDocNo;

                #region Initiate Party Ledger.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT LT.vLedgerNature, iCreditLimitDay");
                sbQuery.AppendLine("FROM GLedger AS GL");
                sbQuery.AppendLine("INNER JOIN LedgerType AS LT");
                sbQuery.AppendLine("   ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbQuery.AppendLine("WHERE (GL.iLedgerID = @iLedgerID)");
                cmdQuery.CommandText = sbQuery.ToString();

                using (DataTable dtPLLedgerInf = dhbObj.GetInitedDataTableObject(cmdQuery, true))
                {
                    if (dtPLLedgerInf.Rows.Count > 0)
                    {
                        // Only debtor and creditor ledgers get credit terms: TagInt1 marks that,
                        // and TagInt2 holds the credit days, with negative values clamped to 0.
                        if (dtPLLedgerInf.Rows[0][0].ToString() == "Sundry Debtors" || dtPLLedgerInf.Rows[0][0].ToString() == "Sundry Creditors")
                        {
                            rcmbPartyLedger.TagInt1 = 1;
                            var iCrDay = MyCore.GetInt(dtPLLedgerInf.Rows[0][1]);
                            rcmbPartyLedger.TagInt2 = (iCrDay < 0) ? 0 : iCrDay;
                        }
                        else
                        {
                            rcmbPartyLedger.TagInt1 = 0;
                            rcmbPartyLedger.TagInt2 = 0;
                        }
                    }
                    else
                    {
                        rcmbPartyLedger.TagInt1 = 0;
                        rcmbPartyLedger.TagInt2 = 0;
                    }
                }

                #endregion Initiate Party Ledger

                DataTable dtDDTrans, dtTaxTrans;
                #region Select Query Options.

                cmdQuery.CommandText = "SELECT * FROM " + sDocTable + "Discounts WHERE iDocNo=@iDocNo;";
                dtDDTrans = dhbObj.GetInitedDataTableObject(cmdQuery, true);
                cmdQuery.CommandText = "SELECT * FROM " + sDocTable + "Taxes WHERE iDocNo=@iDocNo;";
                dtTaxTrans = dhbObj.GetInitedDataTableObject(cmdQuery, true);

                #endregion Select Query Options.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT DISTINCT DI.iItemCode,");
                sbQuery.AppendLine("   PGroup.vPGroupName,");
                sbQuery.AppendLine("   SGroup.vSGroupName");
                sbQuery.AppendLine("FROM " + sDocTable + "Items AS DI");
                sbQuery.AppendLine("INNER JOIN Items");
                sbQuery.AppendLine("   ON DI.iItemCode = Items.iItemCode");
                sbQuery.AppendLine("INNER JOIN PGroup");
                sbQuery.AppendLine("   ON Items.iPGroupCode = PGroup.iPGroupCode");
                sbQuery.AppendLine("INNER JOIN SGroup");
                sbQuery.AppendLine("   ON Items.iSGroupCode = SGroup.iSGroupCode");
                sbQuery.AppendLine("WHERE (DI.iDocNo = @iDocNo)");
                sbQuery.AppendLine("ORDER BY DI.iItemCode");

                cmdQuery.CommandText = sbQuery.ToString();
                DataTable dtProductGroup = dhbObj.GetInitedDataTableObject(cmdQuery, true);

                // Grids are made editable before individual cells are locked; a grid left
                // read-only would override the per-cell settings.
                dgvProducts.ReadOnly = false;
                foreach (DataGridViewRow rdrCurrentRow in dgvProducts.Rows)
                {
                    if (!rdrCurrentRow.IsNewRow)
                    {
                        bolFlagCostOnBatch = false;

                        mitProduct = rdrCurrentRow.Cells[PDC.Product].Value as MyItem;
                        if (bolDocumentBatchEnabled && mitProduct.GetDicBoolValue("Batchable"))
                        {
                            DataGridViewCell dgvcLocation = rdrCurrentRow.Cells[PDC.Location];
                            DataGridViewCell dgvcMRP = rdrCurrentRow.Cells[PDC.MRP];
                            DataGridViewCell dgvcQuantity = rdrCurrentRow.Cells[PDC.QuantityValue];
                            DataGridViewCell dgvcUnit = rdrCurrentRow.Cells[PDC.MainUnit];
                            DataGridViewCell dgvcAdjValue = rdrCurrentRow.Cells[PDC.AdjustmentValue];
                            DataGridViewCell dgvcRate = rdrCurrentRow.Cells[PDC.Rate];
                            DataGridViewCell dgvcAmount = rdrCurrentRow.Cells[PDC.ProductValue];

                            bool bolIsConvertionOne = (dgvcUnit.Value as MyItem).GetDicDoubleValue("ConvF") <= 1;
                            mitLocation = dgvcLocation.Value as MyItem;
                            Int32 iItemSL = Convert.ToInt32(rdrCurrentRow.Cells[PDC.SL].FormattedValue);
                            // The batch split for this line is kept on the quantity cell's Tag;
                            // later code reads it from there.
                            dgvcQuantity.Tag = DocumentMethods.GetProductBatchTransaction(dhbObj, iCurrDocNo, docType, mitProduct.MyLong, mitProduct.MyString,
                                mitLocation == null ? 0 : mitLocation.MyLong, bolBatchLevelRate, bolBatchLevelMRP, iItemSL, dgvcQuantity,
                                Convert.ToDouble(dgvcQuantity.FormattedValue),
                                Convert.ToDouble(dgvcAdjValue.FormattedValue), Convert.ToDouble(dgvcAmount.FormattedValue),
                                Convert.ToDouble(dgvcRate.FormattedValue),
                                bolIsConvertionOne, -1, iMasterTxtCount, iMasterNumCount, iTranTxtCount, iTranNumCount);

                            // Once a line's quantities come from its batches, location, MRP,
                            // quantity, unit and adjustment are locked so the cells cannot drift
                            // from the batch total.
                            dgvcLocation.Style.BackColor = theme.GridCellColorReadOnly;
                            dgvcLocation.ReadOnly = true;

                            dgvcMRP.Style.BackColor = theme.GridCellColorReadOnly;
                            dgvcMRP.ReadOnly = true;

                            dgvcQuantity.Style.BackColor = theme.GridCellColorReadOnly;
                            dgvcQuantity.ReadOnly = true;

                            dgvcUnit.Style.BackColor = theme.GridCellColorReadOnly;
                            dgvcUnit.ReadOnly = true;

                            dgvcAdjValue.Style.BackColor = theme.GridCellColorReadOnly;
                            dgvcAdjValue.ReadOnly = true;

                            // With rates kept per batch, rate and amount are locked as well, and
                            // the flag below stops the privilege check from handling them a second
                            // time.
                            if (bolBatchLevelRate)
                            {
                                dgvcRate.Style.BackColor = theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;
                                bolFlagCostOnBatch = true;

                                dgvcAmount.Style.BackColor = theme.GridCellColorReadOnly;
                                dgvcAmount.ReadOnly = true;
                            }
                        }

                        #region Pass DataDetails to Tags

                        dblNetAmt = Convert.ToDouble(rdrCurrentRow.Cells[PDC.ProductValue].FormattedValue);
                        dblQty = Convert.ToDouble(rdrCurrentRow.Cells[PDC.QuantityValue].FormattedValue);

                        dblDiscountValue = Convert.ToDouble(rdrCurrentRow.Cells[PDC.Discount].FormattedValue);
                        dblTaxValue = Convert.ToDouble(rdrCurrentRow.Cells[PDC.Tax].FormattedValue);
                        // The value the taxes are based on is the amount after discount, for
                        // example 1000 net minus 50 discount gives 950.
                        dblValueChange = dblNetAmt - dblDiscountValue;
                        dblMRPLocal = Convert.ToDouble(rdrCurrentRow.Cells[PDC.MRP].FormattedValue);
                        // The MRP passed in the second slot is the same as the line's own MRP, so
                        // both MRP arguments start equal.
                        dblMRPAtr = dblMRPLocal;

                        // The group and category names are written into the product item so later
                        // code can read them by key; a product with no match keeps whatever values
                        // it already had.
                        dvCurrent = new DataView(dtProductGroup, "iItemCode=" + mitProduct.MyLong, "iItemCode", DataViewRowState.CurrentRows);
                        if (dvCurrent.Count > 0)
                        {
                            mitProduct.SetDictionaryValue("Group", dvCurrent[0]["vPGroupName"]);
                            mitProduct.SetDictionaryValue("Category", dvCurrent[0]["vSGroupName"]);
                        }

                        #region Discount Tag.
                        // Discount rows are matched to this line by its serial number and sorted
                        // by their own iSL, so each line's collection lists its discounts in
                        // stored order.
                        dvCurrent = new DataView(dtDDTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for (int i = 0; i < dvCurrent.Count; i++)
                        {
                            lstLIDRows.Add(new LIDataRow(Convert.ToInt32(dvCurrent[i]["iSL"])
                                , Convert.ToDouble(dvCurrent[i]["dPercent"]), Convert.ToDouble(dvCurrent[i]["dAmount"])
                                , Convert.ToInt64(dvCurrent[i]["iLedgerID"].ToString().Length == 0 ? "0" : dvCurrent[i]["iLedgerID"].ToString()), dvCurrent[i]["vBasedOn"].ToString()));
                        }
                        LIDCollection = new LIDataCollection(lstLIDRows, dblDiscountValue, dblNetAmt, dblQty);
                        rdrCurrentRow.Cells[PDC.Discount].Tag = LIDCollection;
                        #endregion Discount Tag.

                        #region Tax Tag.
                        dvCurrent = new DataView(dtTaxTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for (int i = 0; i < dvCurrent.Count; i++)
                        {
                            string strTaxTypeID = dvCurrent[i]["iTaxTypeID"].ToString();
                            // Tax type and ledger IDs may be null in the table; they become 0 so
                            // the conversion succeeds.
                            if (string.IsNullOrEmpty(strTaxTypeID))
                            {
                                strTaxTypeID = "0";
                            }

                            string strLedgerID = dvCurrent[i]["iLedgerID"].ToString();
                            if (string.IsNullOrEmpty(strLedgerID))
                            {
                                strLedgerID = "0";
                            }
                            lstLIDRows.Add(new LIDataRow(Convert.ToInt32(dvCurrent[i]["iSL"])
                                , Convert.ToDouble(dvCurrent[i]["dPercent"]),
                                Convert.ToDouble(dvCurrent[i]["dAmount"])
                                , Convert.ToInt64(strTaxTypeID), Convert.ToInt64(strLedgerID), dvCurrent[i]["vBasedOn"].ToString()));
                        }

                        LIDCollection = new LIDataCollection(lstLIDRows, dblTaxValue, dblNetAmt, dblValueChange, dblMRPLocal, dblMRPAtr);
                        rdrCurrentRow.Cells[PDC.Tax].Tag = LIDCollection;
                        #endregion Tax Tag.


                        // Without the rate-change privilege, a line that already has a nonzero
                        // rate gets its rate and amount locked; zero-rate lines stay editable so a
                        // price can still be entered.
                        if (!bolRateChangePrivilegeAvailable)
                        {
                            if (!bolFlagCostOnBatch && (Convert.ToDouble(rdrCurrentRow.Cells[PDC.Rate].FormattedValue) != 0))
                            {
                                DataGridViewCell dgvcRate = rdrCurrentRow.Cells[PDC.Rate];
                                dgvcRate.Style.BackColor = theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;

                                DataGridViewCell dgvcAmount = rdrCurrentRow.Cells[PDC.ProductValue];
                                dgvcAmount.Style.BackColor = theme.GridCellColorReadOnly;
                                dgvcAmount.ReadOnly = true;
                            }
                        }

                        #endregion Pass DataDetails to Tags

                    }
                }
                return true;
            }
            catch (Exception eatErrorArgs)
            {
                StringBuilder sbErrorLog = new StringBuilder(eatErrorArgs.Message);
                if (eatErrorArgs.InnerException != null)
                {
                    sbErrorLog.AppendLine();
                    sbErrorLog.AppendLine(eatErrorArgs.InnerException.Message);
                }

                Program.LogEvent(sbErrorLog.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    dgvProducts.FindForm().GetType().Name);

                Msg.ShowError("Could not initialize edit mode data!\r\n\r\n" + eatErrorArgs.Message);
                // On failure the main grid goes back to read-only so a half-loaded bill cannot be
                // edited; the method then returns false.
                dgvProducts.ReadOnly = true;
            }
            finally
            {
                // The connection is released on both success and failure.
                if (dhbObj != null)
                {
                    dhbObj.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// A bill's tax type and tax ledger cache queries, for iInputOutput 0 (purchase side) or 1
        /// (sale side). With GST: that side's GST tax types and the GST tax ledgers. Without: that
        /// side's tax types of the company province (@iProvinceID, passed by the start-up worker)
        /// together with those used in sDocTaxTable or sTaxMasterTable, and the ledgers of the
        /// side's tax ledger view sTaxLedgerView.
        /// </summary>
        public static void GetTaxCacheQueries(int iInputOutput, string sDocTaxTable, string sTaxMasterTable, string sTaxLedgerView,
            out string sqlTaxTypeCache, out string sqlTaxLedgerCache)
        {
            if (CachedCompanySetting.Default.IsGSTEnabled)
            {
                var sbLedger = new StringBuilder();
                sbLedger.AppendLine("SELECT iTaxTypeID,");
                sbLedger.AppendLine("       vTaxType");
                sbLedger.AppendLine("FROM TaxTypes");
                sbLedger.AppendLine("WHERE(bolInputOutput = " + iInputOutput + ")");
                sbLedger.AppendLine(" AND (vTag1 = N'GST')");
                sbLedger.AppendLine("ORDER BY vTaxType;");
                sqlTaxTypeCache = sbLedger.ToString();
                // Setting Length to 0 clears the builder so it can be reused for the tax ledger
                // query.
                sbLedger.Length = 0;

                sbLedger.AppendLine("SELECT GL.iLedgerID AS ID,");
                sbLedger.AppendLine("       GL.vLedgerName AS Ledger");
                sbLedger.AppendLine("FROM GLedger AS GL");
                sbLedger.AppendLine("INNER JOIN LedgerType AS LT ");
                sbLedger.AppendLine("ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbLedger.AppendLine("WHERE(LT.vLedgerNature = N'Integrated Tax')");
                sbLedger.AppendLine("   OR (LT.vLedgerNature = N'Central Tax')");
                sbLedger.AppendLine("   OR (LT.vLedgerNature = N'State / UT Tax')");
                sbLedger.AppendLine("   OR (LT.vLedgerNature = N'Cess')");
                sbLedger.AppendLine("ORDER BY Ledger;");
                sqlTaxLedgerCache = sbLedger.ToString();
            }
            else
            {
                var sb1 = new StringBuilder();
                sb1.AppendLine("SELECT ATT.iTaxTypeID,");
                sb1.AppendLine("       TTT.vTaxType");
                sb1.AppendLine("FROM (");
                sb1.AppendLine(" SELECT P.iTaxTypeID FROM TaxTypes AS TT");
                sb1.AppendLine(" INNER JOIN ProvinceTaxType AS P ON TT.iTaxTypeID = P.iTaxTypeID");
                sb1.AppendLine(" WHERE (TT.bolInputOutput = " + iInputOutput + ") AND (P.iProvinceID = @iProvinceID) ");
                sb1.AppendLine("UNION ");
                sb1.AppendLine(" SELECT iTaxTypeID FROM " + sDocTaxTable + " ");
                sb1.AppendLine("UNION   ");
                sb1.AppendLine(" SELECT iTaxTypeID FROM " + sTaxMasterTable);
                sb1.AppendLine(" ) AS ATT");
                sb1.AppendLine("INNER JOIN TaxTypes AS TTT ON ATT.iTaxTypeID = TTT.iTaxTypeID");
                sb1.AppendLine("ORDER BY vTaxType");
                sqlTaxTypeCache = sb1.ToString();
                sqlTaxLedgerCache = "SELECT * FROM " + sTaxLedgerView + " ORDER BY vLedgerName";
            }
        }

        #endregion Purchase and return bills
    }
}
