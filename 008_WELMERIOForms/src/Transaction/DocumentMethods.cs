using System;
using System.Data;
using System.Data.SqlClient;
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
        /// leaving out those of the given document (the one being edited).
        /// </summary>
        public static double GetProductBalancePUByLocation(long iProductID, long iLocationID, string sDocType = null, long iDocID = 0)
        {
            using (DBH dbh = new DBH(true))
            {
                SqlCommand cmd = new SqlCommand("SELECT ISNULL((SELECT SUM(dQtyPU) FROM ItemOpening WHERE iItemCode = @iItemCode AND iLocationID = @iLocationID), 0)"
                    + " + ISNULL((SELECT SUM(dQtyPU) FROM ItemTransaction WHERE iItemCode = @iItemCode AND iLocationID = @iLocationID"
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
            sbSql.Append(" ORDER BY BT.iSL");
            SqlCommand cmd = new SqlCommand(sbSql.ToString());
            cmd.Parameters.Add("@vDocType", SqlDbType.NVarChar, 50).Value = docType.ToString();
            cmd.Parameters.Add("@iDocIDRef", SqlDbType.BigInt).Value = iDocID;
            cmd.Parameters.Add("@iDocRowSL", SqlDbType.BigInt).Value = iDocRowSL;
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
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

        #endregion Document helpers
    }
}
