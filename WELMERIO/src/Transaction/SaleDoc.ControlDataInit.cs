/*
 * Prepares the sale document form's controls. It sets how many bill copies to print, rearranges
 * the top input row when optional inputs are switched off, and seeds placeholder values for a new
 * document. For an existing document, it reloads the saved per-line detail. In edit mode, one
 * database helper serves every query, and saved discount, tax and batch rows are matched to grid
 * rows by item serial and stored in cell Tag properties. Cells tied to batch detail, and priced
 * lines without the rate-change privilege, are locked and painted with the theme's read-only
 * color. It also fills the order-reference lookup for the chosen party, keeping only a direct-sale
 * row when no party is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Text;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Extended;
using DataGridViewEditingControlShowingEventArgs = System.Windows.Forms.DataGridViewEditingControlShowingEventArgs;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {

        /// <summary>
        /// Sets ndsp.PrintCopyNumber and returns false only when the prompt is shown and the user
        /// closes it without OK, so the caller can tell a cancel apart from a normal setting. With
        /// prompting off, the stored company count is copied straight across and the result is
        /// true.
        /// </summary>
        private bool UpdatePrintCopySetting(TranDocData ndsp) {
            if(CachedCompanySetting.Default.SaleBillPromptPrintCopy) {
                // The dialog is created once and kept in _frmBillCopy, so later calls reuse the
                // same instance.
                if(_frmBillCopy == null) {
                    _frmBillCopy = new NumberSelectionDialog();
                }

                // The dialog is reseeded with the configured count on every call, so a value
                // picked earlier is not carried over. Convert.ToInt32 on the decimal result rounds
                // to the nearest whole number, with ties going to even, e.g. 2.5 becomes 2.
                _frmBillCopy.ResultValue = Convert.ToDecimal(CachedCompanySetting.Default.SaleBillPrintCopy);
                if(_frmBillCopy.ShowDialog(this) == DialogResult.OK) {
                    ndsp.PrintCopyNumber = Convert.ToInt32(_frmBillCopy.ResultValue);
                }
                else {
                    // A cancel leaves ndsp.PrintCopyNumber exactly as it was.
                    return false;
                }

            }
            else {
                ndsp.PrintCopyNumber = CachedCompanySetting.Default.SaleBillPrintCopy;
            }

            return true;
        }

        /// <summary>
        /// Lets the remaining controls of the top TableLayoutPanel widen into the columns left by
        /// disabled optional inputs. Layout is suspended so the column moves are applied together,
        /// and the panel is made visible only afterwards.
        /// </summary>
        private void PerformDocLevelInputTableLayout() {
            tlpTopInputs.SuspendLayout();
            #region PartyTag
            // Without the party tag, the party ledger combo spans three columns and takes over the
            // tag's cells.
            if(!this._bolPartyTagEnabled) {
                tlpTopInputs.SetColumnSpan(rcmbPartyLedger, 3);
            }
            #endregion PartyTag

            #region Location and Agent
            // Remarks moves left by a different amount in each of three cases, and nothing changes
            // when both location and agent are enabled. With both off, the remarks label takes
            // column 0 and the text box starts at column 1 with a span of 7, covering columns 1 to
            // 7.
            if(!this._bolDocLevelLocation && !this._bolDocLevelAgent) {
                // Both are disabled
                tlpTopInputs.SetColumn(lblRemarks, 0);
                tlpTopInputs.SetColumn(txtRemarks, 1);
                tlpTopInputs.SetColumnSpan(txtRemarks, 7);
            }
            else if(!this._bolDocLevelLocation) {
                // Location disabled
                tlpTopInputs.SetColumn(lblAgent, 0);
                // With only location off, the agent label and combo move into columns 0 and 1.
                // Remarks follows at columns 2 and 3, and its span of 5 reaches column 7.
                tlpTopInputs.SetColumn(cmbAgent, 1);
                tlpTopInputs.SetColumn(lblRemarks, 2);
                tlpTopInputs.SetColumn(txtRemarks, 3);
                tlpTopInputs.SetColumnSpan(txtRemarks, 5);
            }
            else if(!this._bolDocLevelAgent) {
                // Agent disabled
                tlpTopInputs.SetColumn(lblRemarks, 2);
                // With only agent off, location keeps its columns, and remarks takes column 2 for
                // the label and columns 3 to 7 for the text box.
                tlpTopInputs.SetColumn(txtRemarks, 3);
                tlpTopInputs.SetColumnSpan(txtRemarks, 5);
            }
            #endregion Location and Agent
            // ResumeLayout(false) applies the batched changes without forcing an immediate layout
            // pass.
            tlpTopInputs.ResumeLayout(false);
            tlpTopInputs.Visible = true;
        }

        /// <summary>
        /// Dispatches on the form mode. Any mode other than add or update needs no database-driven
        /// setup and reports success.
        /// </summary>
        private bool InitComponetFromDBIfRequired(FormMode fmFormMode) {
            if(fmFormMode == FormMode.AddRecord) {
                return this.InitControlDataOnAddDoc();
            }
            else if(fmFormMode == FormMode.UpdateRecord) {
                return this.InitControlDataOnEditDoc();
            }
            return true;
        }

        private bool InitControlDataOnAddDoc() {
            // A new document shows the AUTO placeholder number and an empty document ID.
            txtDocNo.Text = "AUTO";

            lblDocIDDisplay.Text = "";

            return true;
        }

        /// <summary>
        /// Expects the grids and txtDocNo.Tag to already hold the saved document, and rebuilds the
        /// state that is not shown in cells: party ledger tags, product group and category,
        /// discount and tax breakdowns, batch transactions and cell locks. Returns true on success.
        /// On an exception it logs, shows an error, sets dgvProducts read-only and returns false.
        /// </summary>
        private bool InitControlDataOnEditDoc() {
            // Declared outside the try block so the finally block can dispose it on every path.
            DBH dhbObj = null;
            try {

                double dblNetAmt, dblQty, dblDiscountValue, dblTaxValue, dblValueChange, dblMRPLocal, dblMRPAtr;
                DataView dvCurrent;
                LIDataCollection LIDCollection;
                List<LIDataRow> lstLIDRows;
                bool bolFlagCostOnBatch;
                MyItem mitProduct, mitLocation;

                StringBuilder sbQuery = new StringBuilder();
                // This one helper instance runs every query here, including the batch lookups
                // handed to DocumentMethods.
                dhbObj = new DBH(true);

                // The saved document number comes from the Tag, not the displayed text.
                // Convert.ToInt64 gives 0 for a null Tag.
                Int64 iCurrDocNo = Convert.ToInt64(txtDocNo.Tag);

                #region Initiate Party Ledger.
                // Reads the party ledger's nature and credit-limit days to refresh TagInt1 and
                // TagInt2 on the party combo.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT LT.vLedgerNature, iCreditLimitDay");
                sbQuery.AppendLine("FROM GLedger AS GL");
                sbQuery.AppendLine("INNER JOIN LedgerType AS LT");
                sbQuery.AppendLine("   ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbQuery.AppendFormat("WHERE (GL.iLedgerID = {0})", GetCurrentPartyLedgerID());

                using(DataTable dtPLLedgerInf = dhbObj.GetInitedDataTableObject(sbQuery.ToString(), true)) {
                    if(dtPLLedgerInf.Rows.Count > 0) {
                        // Only these two ledger natures set TagInt1 to 1 and carry credit days.
                        // Any other nature, or a missing ledger row, resets both tags to 0.
                        if(dtPLLedgerInf.Rows[0][0].ToString() == "Sundry Debtors" || dtPLLedgerInf.Rows[0][0].ToString() == "Sundry Creditors") {
                            this.rcmbPartyLedger.TagInt1 = 1;
                            var iCrDay = MyCore.GetInt(dtPLLedgerInf.Rows[0][1]);
                            // Negative credit days are clamped to 0, e.g. -5 becomes 0 while 30
                            // stays 30.
                            this.rcmbPartyLedger.TagInt2 = (iCrDay < 0) ? 0 : iCrDay;
                        }
                        else {
                            this.rcmbPartyLedger.TagInt1 = 0;
                            this.rcmbPartyLedger.TagInt2 = 0;
                        }
                    }
                    else {
                        this.rcmbPartyLedger.TagInt1 = 0;
                        this.rcmbPartyLedger.TagInt2 = 0;
                    }
                }

                #endregion Initiate Party Ledger

                DataTable dtDDTrans, dtTaxTrans;
                #region Select Query Options.

                // All discount and tax rows of the document are fetched once, then filtered per
                // grid row through a DataView below instead of being queried line by line.
                dtDDTrans = dhbObj.GetInitedDataTableObject(string.Format(
                    "SELECT * FROM SaleDiscounts WHERE iDocNo={0};", iCurrDocNo), true);
                dtTaxTrans = dhbObj.GetInitedDataTableObject(string.Format(
                    "SELECT * FROM SaleTaxes WHERE iDocNo={0};", iCurrDocNo), true);

                #endregion Select Query Options.
                // Distinct group and category names for each item on the document. They are copied
                // into the product item's Group and Category entries.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT DISTINCT DI.iItemCode,");
                sbQuery.AppendLine("   PGroup.vPGroupName,");
                sbQuery.AppendLine("   SGroup.vSGroupName");
                sbQuery.AppendLine("FROM SaleItems AS DI");
                sbQuery.AppendLine("INNER JOIN Items");
                sbQuery.AppendLine("   ON DI.iItemCode = Items.iItemCode");
                sbQuery.AppendLine("INNER JOIN PGroup");
                sbQuery.AppendLine("   ON Items.iPGroupCode = PGroup.iPGroupCode");
                sbQuery.AppendLine("INNER JOIN SGroup");
                sbQuery.AppendLine("   ON Items.iSGroupCode = SGroup.iSGroupCode");
                sbQuery.AppendFormat("WHERE (DI.iDocNo = {0})\r\n", iCurrDocNo);
                sbQuery.AppendLine("ORDER BY DI.iItemCode");

                DataTable dtProductGroup = dhbObj.GetInitedDataTableObject(sbQuery.ToString(), true);

                // The grid is made editable as a whole so that single cells can then be locked one
                // by one. The catch path sets it back to read-only.
                this.dgvProducts.ReadOnly = false;
                foreach(DataGridViewRow rdrCurrentRow in this.dgvProducts.Rows) {
                    // The placeholder new row holds no saved line and is skipped.
                    if(!rdrCurrentRow.IsNewRow) {
                        // Set when batch-level rate has already locked the rate and amount, so the
                        // privilege check further down leaves these cells alone.
                        bolFlagCostOnBatch = false;

                        mitProduct = rdrCurrentRow.Cells[PDC.Product].Value as MyItem;
                        // Only batch-tracked items on a batch-enabled document load their saved
                        // batch transaction, which is stored in the quantity cell's Tag.
                        if(this._bolDocumentBatchEnabled && mitProduct.GetDicBoolValue("Batchable")) {
                            DataGridViewCell dgvcLocation = rdrCurrentRow.Cells[PDC.Location];
                            DataGridViewCell dgvcMRP = rdrCurrentRow.Cells[PDC.MRP];
                            DataGridViewCell dgvcQuantity = rdrCurrentRow.Cells[PDC.QuantityValue];
                            DataGridViewCell dgvcUnit = rdrCurrentRow.Cells[PDC.MainUnit];
                            DataGridViewCell dgvcAdjValue = rdrCurrentRow.Cells[PDC.AdjustmentValue];
                            DataGridViewCell dgvcRate = rdrCurrentRow.Cells[PDC.Rate];
                            DataGridViewCell dgvcAmount = rdrCurrentRow.Cells[PDC.ProductValue];

                            // A unit conversion factor of 1 or less is passed on as
                            // bolIsConvertionOne, e.g. ConvF 1 gives true and ConvF 12 gives
                            // false.
                            bool bolIsConvertionOne = (dgvcUnit.Value as MyItem).GetDicDoubleValue("ConvF") <= 1;
                            mitLocation = dgvcLocation.Value as MyItem;
                            // In this grid, the item serial is parsed from the SL cell's displayed
                            // value. The dgvProductsEx loop reads it from the cell's Tag instead.
                            Int32 iItemSL = Convert.ToInt32(rdrCurrentRow.Cells[PDC.SL].FormattedValue);
                            // The line's current quantity, adjustment, amount and rate are passed
                            // in, so the batch transaction is built against the values the grid
                            // shows.
                            dgvcQuantity.Tag = DocumentMethods.GetProductBatchTransaction(dhbObj, iCurrDocNo, DocumentType.Sale, mitProduct.MyLong, mitProduct.MyString,
                                mitLocation == null ? 0 : mitLocation.MyLong, this._bolBatchLevelRate, this._bolBatchLevelMRP, iItemSL, dgvcQuantity,
                                Convert.ToDouble(dgvcQuantity.FormattedValue),
                                Convert.ToDouble(dgvcAdjValue.FormattedValue), Convert.ToDouble(dgvcAmount.FormattedValue),
                                Convert.ToDouble(dgvcRate.FormattedValue),
                                bolIsConvertionOne, -1, this._iMasterTxtCount, this._iMasterNumCount, this._iTranTxtCount, this._iTranNumCount);

                            // Once batch detail is attached, location, MRP, quantity, unit and
                            // adjustment are locked and shown in the read-only color.
                            dgvcLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcLocation.ReadOnly = true;

                            dgvcMRP.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcMRP.ReadOnly = true;

                            dgvcQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcQuantity.ReadOnly = true;

                            dgvcUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcUnit.ReadOnly = true;

                            dgvcAdjValue.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcAdjValue.ReadOnly = true;

                            // With batch-level rate, the rate and amount are locked as well, and
                            // the flag is set so the later privilege check skips them.
                            if(this._bolBatchLevelRate) {
                                dgvcRate.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;
                                bolFlagCostOnBatch = true;

                                dgvcAmount.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcAmount.ReadOnly = true;
                            }
                        }

                        #region Pass DataDetails to Tags

                        dblNetAmt = Convert.ToDouble(rdrCurrentRow.Cells[PDC.ProductValue].FormattedValue);
                        dblQty = Convert.ToDouble(rdrCurrentRow.Cells[PDC.QuantityValue].FormattedValue);

                        dblDiscountValue = Convert.ToDouble(rdrCurrentRow.Cells[PDC.Discount].FormattedValue);
                        dblTaxValue = Convert.ToDouble(rdrCurrentRow.Cells[PDC.Tax].FormattedValue);
                        // The after-discount base for the tax collection, e.g. an amount of 1000
                        // less a discount of 50 gives 950.
                        dblValueChange = dblNetAmt - dblDiscountValue;
                        dblMRPLocal = Convert.ToDouble(rdrCurrentRow.Cells[PDC.MRP].FormattedValue);
                        // Both MRP figures start out equal to the line's MRP.
                        dblMRPAtr = dblMRPLocal;

                        // Filters the group table on this item's code, and the first match
                        // supplies the Group and Category values.
                        dvCurrent = new DataView(dtProductGroup, "iItemCode=" + mitProduct.MyLong, "iItemCode", DataViewRowState.CurrentRows);
                        if(dvCurrent.Count > 0) {
                            mitProduct.SetDictionaryValue("Group", dvCurrent[0]["vPGroupName"]);
                            mitProduct.SetDictionaryValue("Category", dvCurrent[0]["vSGroupName"]);
                        }

                        #region Discount Tag.
                        // Discount rows for this line's serial, sorted by their own iSL, become
                        // LIDataRow entries. An empty ledger ID is read as 0.
                        dvCurrent = new DataView(dtDDTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for(int i = 0; i < dvCurrent.Count; i++) {
                            lstLIDRows.Add(new LIDataRow(Convert.ToInt32(dvCurrent[i]["iSL"])
                                , Convert.ToDouble(dvCurrent[i]["dPercent"]), Convert.ToDouble(dvCurrent[i]["dAmount"])
                                , Convert.ToInt64(dvCurrent[i]["iLedgerID"].ToString().Length == 0 ? "0" : dvCurrent[i]["iLedgerID"].ToString()), dvCurrent[i]["vBasedOn"].ToString()));
                        }
                        // The collection carries the line's total discount, amount and quantity
                        // alongside its rows, and is kept in the Discount cell's Tag.
                        LIDCollection = new LIDataCollection(lstLIDRows, dblDiscountValue, dblNetAmt, dblQty);
                        rdrCurrentRow.Cells[PDC.Discount].Tag = LIDCollection;
                        #endregion Discount Tag.

                        #region Tax Tag.
                        // Tax rows for the same serial. A DBNull tax type or ledger ID turns into
                        // an empty string through ToString and is then stored as 0.
                        dvCurrent = new DataView(dtTaxTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for(int i = 0; i < dvCurrent.Count; i++) {
                            string strTaxTypeID = dvCurrent[i]["iTaxTypeID"].ToString();
                            if(string.IsNullOrEmpty(strTaxTypeID)) {
                                strTaxTypeID = "0";
                            }

                            string strLedgerID = dvCurrent[i]["iLedgerID"].ToString();
                            if(string.IsNullOrEmpty(strLedgerID)) {
                                strLedgerID = "0";
                            }
                            lstLIDRows.Add(new LIDataRow(Convert.ToInt32(dvCurrent[i]["iSL"])
                                , Convert.ToDouble(dvCurrent[i]["dPercent"]),
                                Convert.ToDouble(dvCurrent[i]["dAmount"])
                                , Convert.ToInt64(strTaxTypeID), Convert.ToInt64(strLedgerID), dvCurrent[i]["vBasedOn"].ToString()));
                        }

                        // The tax collection also receives the after-discount base and both MRP
                        // figures.
                        LIDCollection = new LIDataCollection(lstLIDRows, dblTaxValue, dblNetAmt, dblValueChange, dblMRPLocal, dblMRPAtr);
                        rdrCurrentRow.Cells[PDC.Tax].Tag = LIDCollection;
                        #endregion Tax Tag.


                        // Without the rate-change privilege, a non-zero rate that batch rate has
                        // not already locked is locked together with its amount. Lines with a zero
                        // rate stay editable.
                        if(!this._bolRateChangePrivilegeAvailable) {
                            if(!bolFlagCostOnBatch && (Convert.ToDouble(rdrCurrentRow.Cells[PDC.Rate].FormattedValue) != 0)) {
                                DataGridViewCell dgvcRate = rdrCurrentRow.Cells[PDC.Rate];
                                dgvcRate.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;

                                DataGridViewCell dgvcAmount = rdrCurrentRow.Cells[PDC.ProductValue];
                                dgvcAmount.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcAmount.ReadOnly = true;
                            }
                        }

                        #endregion Pass DataDetails to Tags

                    }
                }

                // The second grid repeats the same steps. The difference is that its batch
                // quantities and amounts, and its discount and tax amounts, are negated.
                this.dgvProductsEx.ReadOnly = false;
                foreach(DataGridViewRow rdrCurrentRow in this.dgvProductsEx.Rows) {
                    if(!rdrCurrentRow.IsNewRow) {
                        bool bolFlagRateOnBatch = false;
                        mitProduct = rdrCurrentRow.Cells[PDC.Product].Value as MyItem;
                        if(this._bolDocumentBatchEnabled && mitProduct.GetDicBoolValue("Batchable")) {
                            DataGridViewCell dgvcLocation = rdrCurrentRow.Cells[PDC.Location];
                            DataGridViewCell dgvcMRP = rdrCurrentRow.Cells[PDC.MRP];
                            DataGridViewCell dgvcQuantity = rdrCurrentRow.Cells[PDC.QuantityValue];
                            DataGridViewCell dgvcUnit = rdrCurrentRow.Cells[PDC.MainUnit];
                            DataGridViewCell dgvcAdjValue = rdrCurrentRow.Cells[PDC.AdjustmentValue];
                            DataGridViewCell dgvcRate = rdrCurrentRow.Cells[PDC.Rate];
                            DataGridViewCell dgvcAmount = rdrCurrentRow.Cells[PDC.ProductValue];

                            bool bolIsConvertionOne = (dgvcUnit.Value as MyItem).GetDicDoubleValue("ConvF") <= 1;
                            mitLocation = dgvcLocation.Value as MyItem;
                            // In this grid, the item serial comes from the SL cell's Tag rather
                            // than its display text.
                            Int32 iItemSL = Convert.ToInt32(rdrCurrentRow.Cells[PDC.SL].Tag);
                            ProductBatchTransaction pbtFlatBatch = DocumentMethods.GetProductBatchTransaction(dhbObj, iCurrDocNo, DocumentType.Sale, mitProduct.MyLong, mitProduct.MyString,
                                mitLocation == null ? 0 : mitLocation.MyLong, this._bolBatchLevelRate, this._bolBatchLevelMRP, iItemSL, dgvcQuantity,
                                Convert.ToDouble(dgvcQuantity.FormattedValue),
                                Convert.ToDouble(dgvcAdjValue.FormattedValue), Convert.ToDouble(dgvcAmount.FormattedValue),
                                Convert.ToDouble(dgvcRate.FormattedValue),
                                bolIsConvertionOne, -1, this._iMasterTxtCount, this._iMasterNumCount, this._iTranTxtCount, this._iTranNumCount);

                            // Each batch row's transaction, adjustment and third quantities and
                            // its amount are sign-flipped before the transaction is stored, e.g. a
                            // stored quantity of 5 becomes -5.
                            List<BatchRow> lstBatchRows = pbtFlatBatch.BatchRows;
                            for(int iSL = 0; iSL < lstBatchRows.Count; iSL++) {
                                lstBatchRows[iSL].TranQuantityTotal *= -1;
                                lstBatchRows[iSL].AdjQuantity *= -1;
                                lstBatchRows[iSL].ThirdQuantity *= -1;
                                lstBatchRows[iSL].Amount *= -1;
                            }

                            // The sign-flipped transaction is kept in the quantity cell's Tag, as
                            // in the first grid.
                            dgvcQuantity.Tag = pbtFlatBatch;

                            dgvcLocation.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcLocation.ReadOnly = true;

                            dgvcMRP.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcMRP.ReadOnly = true;

                            dgvcQuantity.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcQuantity.ReadOnly = true;

                            dgvcUnit.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcUnit.ReadOnly = true;

                            dgvcAdjValue.Style.BackColor = _theme.GridCellColorReadOnly;
                            dgvcAdjValue.ReadOnly = true;

                            // Batch-level rate locks the rate and amount here too, and sets the
                            // flag the privilege check reads.
                            if(this._bolBatchLevelRate) {
                                dgvcRate.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;
                                bolFlagRateOnBatch = true;

                                dgvcAmount.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcAmount.ReadOnly = true;
                            }
                        }

                        #region Pass DataDetails to Tags

                        dblNetAmt = Convert.ToDouble(rdrCurrentRow.Cells[PDC.ProductValue].FormattedValue);
                        dblQty = Convert.ToDouble(rdrCurrentRow.Cells[PDC.QuantityValue].FormattedValue);

                        dblDiscountValue = Convert.ToDouble(rdrCurrentRow.Cells[PDC.Discount].FormattedValue);
                        dblTaxValue = Convert.ToDouble(rdrCurrentRow.Cells[PDC.Tax].FormattedValue);
                        dblValueChange = dblNetAmt - dblDiscountValue;
                        dblMRPLocal = Convert.ToDouble(rdrCurrentRow.Cells[PDC.MRP].FormattedValue);
                        dblMRPAtr = dblMRPLocal;

                        // Group and category lookup works the same way as for the first grid.
                        dvCurrent = new DataView(dtProductGroup, "iItemCode=" + mitProduct.MyLong, "iItemCode", DataViewRowState.CurrentRows);
                        if(dvCurrent.Count > 0) {
                            mitProduct.SetDictionaryValue("Group", dvCurrent[0]["vPGroupName"]);
                            mitProduct.SetDictionaryValue("Category", dvCurrent[0]["vSGroupName"]);
                        }

                        #region Discount Tag.
                        // Filters by the serial held in the SL cell's Tag. Discount amounts are
                        // negated while percentages stay as stored, e.g. an amount of 20 becomes
                        // -20.
                        dvCurrent = new DataView(dtDDTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].Tag, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for(int i = 0; i < dvCurrent.Count; i++) {
                            lstLIDRows.Add(new LIDataRow(Convert.ToInt32(dvCurrent[i]["iSL"])
                                , Convert.ToDouble(dvCurrent[i]["dPercent"]), Convert.ToDouble(dvCurrent[i]["dAmount"]) * -1
                                , Convert.ToInt64(dvCurrent[i]["iLedgerID"].ToString().Length == 0 ? "0" : dvCurrent[i]["iLedgerID"].ToString()), dvCurrent[i]["vBasedOn"].ToString()));
                        }
                        LIDCollection = new LIDataCollection(lstLIDRows, dblDiscountValue, dblNetAmt, dblQty);
                        rdrCurrentRow.Cells[PDC.Discount].Tag = LIDCollection;
                        #endregion Discount Tag.

                        #region Tax Tag.
                        // Tax rows are matched the same way. Their amounts are negated and empty
                        // IDs default to 0.
                        dvCurrent = new DataView(dtTaxTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].Tag, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for(int i = 0; i < dvCurrent.Count; i++) {
                            string strTaxTypeID = dvCurrent[i]["iTaxTypeID"].ToString();
                            if(string.IsNullOrEmpty(strTaxTypeID)) {
                                strTaxTypeID = "0";
                            }
                            string strLedgerID = dvCurrent[i]["iLedgerID"].ToString();
                            if(string.IsNullOrEmpty(strLedgerID)) {
                                strLedgerID = "0";
                            }
                            lstLIDRows.Add(new LIDataRow(Convert.ToInt32(dvCurrent[i]["iSL"])
                                , Convert.ToDouble(dvCurrent[i]["dPercent"]),
                                Convert.ToDouble(dvCurrent[i]["dAmount"]) * -1
                                , Convert.ToInt64(strTaxTypeID), Convert.ToInt64(strLedgerID), dvCurrent[i]["vBasedOn"].ToString()));
                        }

                        LIDCollection = new LIDataCollection(lstLIDRows, dblTaxValue, dblNetAmt, dblValueChange, dblMRPLocal, dblMRPAtr);
                        rdrCurrentRow.Cells[PDC.Tax].Tag = LIDCollection;
                        #endregion Tax Tag.


                        // The same privilege rule applies: a non-zero rate not locked by batch
                        // rate is locked along with its amount.
                        if(!this._bolRateChangePrivilegeAvailable) {
                            if(!bolFlagRateOnBatch && (Convert.ToDouble(rdrCurrentRow.Cells[PDC.Rate].FormattedValue) != 0)) {
                                DataGridViewCell dgvcRate = rdrCurrentRow.Cells[PDC.Rate];
                                dgvcRate.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcRate.ReadOnly = true;

                                DataGridViewCell dgvcAmount = rdrCurrentRow.Cells[PDC.ProductValue];
                                dgvcAmount.Style.BackColor = _theme.GridCellColorReadOnly;
                                dgvcAmount.ReadOnly = true;
                            }
                        }

                        #endregion Pass DataDetails to Tags
                    }
                }
                // Reached only when both grids finish without an exception.
                return true;
            }
            catch(Exception eatErrorArgs) {
                // The log text is the exception message, followed on a new line by the inner
                // exception's message when there is one.
                StringBuilder sbErrorLog = new StringBuilder(eatErrorArgs.Message);
                if(eatErrorArgs.InnerException != null) {
                    sbErrorLog.AppendLine();
                    sbErrorLog.AppendLine(eatErrorArgs.InnerException.Message);
                }

                // Logs under this method's name and its declaring class's name, both taken through
                // reflection.
                Program.LogEvent(sbErrorLog.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError("Could not initialize edit mode data!\r\n\r\n" + eatErrorArgs.Message);
                // After a failed load, the main product grid is left read-only.
                this.dgvProducts.ReadOnly = true;
            }
            finally {
                // Disposes the shared helper whether the method succeeded or failed.
                if(dhbObj != null) {
                    dhbObj.Dispose();
                }
            }
            // Reached only after an exception has been caught and reported.
            return false;
        }

        /// <summary>
        /// Refreshes _dtOrderReferenceCache and binds it to the grid inside the order-reference
        /// combo. A party ID of 0 keeps only the direct-sale row, and any other ID reloads from the
        /// database. Returns false after showing and logging an error.
        /// </summary>
        private bool SetOrderReferenceCache(Int64 iPartyLedgerID) {
            // Shows a wait cursor for the whole method, and the finally block restores the
            // default.
            Cursor.Current = Cursors.WaitCursor;
            try {
                string strQuery;

                if(iPartyLedgerID == 0) {
                    // The first call with no party builds the table by hand, using the same five
                    // column names the query returns, plus one direct-sale row with order number
                    // 0.
                    if(this._dtOrderReferenceCache == null) {
                        this._dtOrderReferenceCache = new DataTable();

                        this._dtOrderReferenceCache.Columns.Add("Order-No", typeof(Int64));
                        this._dtOrderReferenceCache.Columns.Add("Order-Date", typeof(string));
                        this._dtOrderReferenceCache.Columns.Add("Process-No", typeof(Int64));
                        this._dtOrderReferenceCache.Columns.Add("Process-Date", typeof(string));
                        this._dtOrderReferenceCache.Columns.Add("Process-Remarks", typeof(string));

                        DataRow drCurrent = this._dtOrderReferenceCache.NewRow();
                        drCurrent[0] = 0;
                        drCurrent[1] = "Direct Sale Document";
                        drCurrent[2] = 0;
                        drCurrent[3] = "";
                        drCurrent[4] = "";
                        this._dtOrderReferenceCache.Rows.Add(drCurrent);
                    }
                    else {
                        // Later calls with no party trim the table back to the direct-sale row by
                        // deleting every row with a non-zero order number. AcceptChanges then
                        // removes those rows outright instead of leaving them marked as Deleted.
                        foreach(DataRow drCurrent in this._dtOrderReferenceCache.Select("[Order-No] <> 0")) {
                            drCurrent.Delete();
                        }
                        this._dtOrderReferenceCache.AcceptChanges();
                    }
                }
                else {
                    // The direct-sale row is combined with this party's job-order processes that
                    // no SaleBill references yet through iJPDocNo. UNION also drops duplicate
                    // rows. CONVERT style 100 formats the dates as month, day, year and time.
                    strQuery = @"SELECT 0 AS [Order-No],
        N'Direct Sale Document' AS [Order-Date],
        0 AS [Process-No],
        N'' AS [Process-Date],
        '' AS [Process-Remarks]
UNION
SELECT OP.iJODocNo AS [Order-No],
        CONVERT(VARCHAR(20), O.dteDocDate, 100) AS [Order-Date],
        OP.iDocNo AS [Process-No],
        CONVERT(VARCHAR(20), OP.dteDocDate, 100) AS [Process-Date],
        OP.vRemarks AS [Process-Remarks]
FROM   JobOrderProcess AS OP INNER JOIN
        JobOrder AS O ON OP.iJODocNo = O.iDocNo
WHERE  (O.iPartyID = " + iPartyLedgerID.ToString() + @") AND
        (NOT (OP.iDocNo IN (SELECT DISTINCT iJPDocNo FROM SaleBill WHERE (iJPDocNo IS NOT NULL))))";

                    // The query result replaces the cached table outright, and the helper is
                    // disposed at the end of the using block.
                    using(DBH dbh = new DBH(true)) {
                        this._dtOrderReferenceCache = dbh.GetInitedDataTableObject(strQuery, true);
                    }
                }
                DataGridView dgvOrderReference = this.rcmbOrderRef.DataGridsObject;

                // Rebinding the cached table refreshes the rows shown in the dropdown grid.
                dgvOrderReference.DataSource = this._dtOrderReferenceCache;

                // Numeric columns are aligned and formatted by the shared grid helper before the
                // column-specific formats below.
                DGVUtil.AlignFormatNumericColumn(dgvOrderReference);
                // Order and process numbers are shown zero-padded to five digits, e.g. 42 as
                // 00042.
                dgvOrderReference.Columns[0].DefaultCellStyle.Format = "00000";
                dgvOrderReference.Columns[2].DefaultCellStyle.Format = "00000";

                dgvOrderReference.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                // The remarks column fills the remaining width but never shrinks below 50 pixels,
                // while the other columns size to their contents.
                dgvOrderReference.Columns[4].Width = 50;
                dgvOrderReference.Columns[4].MinimumWidth = 50;
                dgvOrderReference.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                return true;
            }
            catch(Exception eatErrorArgs) {
                // The error is shown to the user first and then written to the event log,
                // including any inner exception message.
                Msg.ShowError(eatErrorArgs.Message);

                StringBuilder sbErrorLog = new StringBuilder(eatErrorArgs.Message);
                if(eatErrorArgs.InnerException != null) {
                    sbErrorLog.AppendLine();
                    sbErrorLog.AppendLine(eatErrorArgs.InnerException.Message);
                }

                Program.LogEvent(sbErrorLog.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally {
                Cursor.Current = Cursors.Default;
            }

            // Reached only after an exception has been shown and logged.
            return false;
        }
    }
}
