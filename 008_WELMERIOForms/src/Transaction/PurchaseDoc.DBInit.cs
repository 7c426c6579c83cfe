using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class PurchaseDoc
    {
        /// <summary>
        /// Modes other than Add and Edit need no database data and count as success.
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
            // New bills show AUTO until a number is assigned.
            txtDocNo.Text = "AUTO";

            lblDocIDDisplay.Text = "";

            return true;
        }

        /// <summary>
        /// Rebuilds the per-line state that an edit needs but the grid cells do not hold: batch
        /// splits, discount and tax breakdowns, group names and locked cells. Returns false if any
        /// step throws.
        /// </summary>
        private bool InitControlDataOnEditDoc() {
            DBH dhbObj = null;
            try {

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
                cmdQuery.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = GetCurrentPartyLedgerID();
                cmdQuery.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = iCurrDocNo;

                #region Initiate Party Ledger.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT LT.vLedgerNature, iCreditLimitDay");
                sbQuery.AppendLine("FROM GLedger AS GL");
                sbQuery.AppendLine("INNER JOIN LedgerType AS LT");
                sbQuery.AppendLine("   ON GL.iLedgerTypeID = LT.iLedgerTypeID");
                sbQuery.AppendLine("WHERE (GL.iLedgerID = @iLedgerID)");
                cmdQuery.CommandText = sbQuery.ToString();

                using(DataTable dtPLLedgerInf = dhbObj.GetInitedDataTableObject(cmdQuery, true)) {
                    if(dtPLLedgerInf.Rows.Count > 0) {
                        // Only debtor and creditor ledgers get credit terms: TagInt1 marks that,
                        // and TagInt2 holds the credit days, with negative values clamped to 0.
                        if(dtPLLedgerInf.Rows[0][0].ToString() == "Sundry Debtors" || dtPLLedgerInf.Rows[0][0].ToString() == "Sundry Creditors") {
                            this.rcmbPartyLedger.TagInt1 = 1;
                            var iCrDay = MyCore.GetInt(dtPLLedgerInf.Rows[0][1]);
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

                cmdQuery.CommandText = "SELECT * FROM PurchaseDiscounts WHERE iDocNo=@iDocNo;";
                dtDDTrans = dhbObj.GetInitedDataTableObject(cmdQuery, true);
                cmdQuery.CommandText = "SELECT * FROM PurchaseTaxes WHERE iDocNo=@iDocNo;";
                dtTaxTrans = dhbObj.GetInitedDataTableObject(cmdQuery, true);

                #endregion Select Query Options.
                sbQuery.Length = 0;
                sbQuery.AppendLine("SELECT DISTINCT DI.iItemCode,");
                sbQuery.AppendLine("   PGroup.vPGroupName,");
                sbQuery.AppendLine("   SGroup.vSGroupName");
                sbQuery.AppendLine("FROM PurchaseItems AS DI");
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
                this.dgvProducts.ReadOnly = false;
                foreach(DataGridViewRow rdrCurrentRow in this.dgvProducts.Rows) {
                    if(!rdrCurrentRow.IsNewRow) {
                        bolFlagCostOnBatch = false;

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
                            Int32 iItemSL = Convert.ToInt32(rdrCurrentRow.Cells[PDC.SL].FormattedValue);
                            // The batch split for this line is kept on the quantity cell's Tag;
                            // later code reads it from there.
                            dgvcQuantity.Tag = DocumentMethods.GetProductBatchTransaction(dhbObj, iCurrDocNo, DocumentType.Purchase, mitProduct.MyLong, mitProduct.MyString,
                                mitLocation.MyLong, this._bolBatchLevelRate, this._bolBatchLevelMRP, iItemSL, dgvcQuantity,
                                Convert.ToDouble(dgvcQuantity.FormattedValue),
                                Convert.ToDouble(dgvcAdjValue.FormattedValue), Convert.ToDouble(dgvcAmount.FormattedValue),
                                Convert.ToDouble(dgvcRate.FormattedValue),
                                bolIsConvertionOne, -1, this._iMasterTxtCount, this._iMasterNumCount, this._iTranTxtCount, this._iTranNumCount);

                            // Once a line's quantities come from its batches, location, MRP,
                            // quantity, unit and adjustment are locked so the cells cannot drift
                            // from the batch total.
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

                            // With rates kept per batch, rate and amount are locked as well, and
                            // the flag below stops the privilege check from handling them a second
                            // time.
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
                        if(dvCurrent.Count > 0) {
                            mitProduct.SetDictionaryValue("Group", dvCurrent[0]["vPGroupName"]);
                            mitProduct.SetDictionaryValue("Category", dvCurrent[0]["vSGroupName"]);
                        }

                        #region Discount Tag.
                        // Discount rows are matched to this line by its serial number and sorted
                        // by their own iSL, so each line's collection lists its discounts in
                        // stored order.
                        dvCurrent = new DataView(dtDDTrans, "iItemSL=" + rdrCurrentRow.Cells[PDC.SL].FormattedValue, "iSL", DataViewRowState.CurrentRows);
                        lstLIDRows = new List<LIDataRow>();
                        for(int i = 0; i < dvCurrent.Count; i++) {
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
                        for(int i = 0; i < dvCurrent.Count; i++) {
                            string strTaxTypeID = dvCurrent[i]["iTaxTypeID"].ToString();
                            // Tax type and ledger IDs may be null in the table; they become 0 so
                            // the conversion succeeds.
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

                        LIDCollection = new LIDataCollection(lstLIDRows, dblTaxValue, dblNetAmt, dblValueChange, dblMRPLocal, dblMRPAtr);
                        rdrCurrentRow.Cells[PDC.Tax].Tag = LIDCollection;
                        #endregion Tax Tag.


                        // Without the rate-change privilege, a line that already has a nonzero
                        // rate gets its rate and amount locked; zero-rate lines stay editable so a
                        // price can still be entered.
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
                return true;
            }
            catch(Exception eatErrorArgs) {
                StringBuilder sbErrorLog = new StringBuilder(eatErrorArgs.Message);
                if(eatErrorArgs.InnerException != null) {
                    sbErrorLog.AppendLine();
                    sbErrorLog.AppendLine(eatErrorArgs.InnerException.Message);
                }

                Program.LogEvent(sbErrorLog.ToString(), REventType.iTError,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);

                Msg.ShowError("Could not initialize edit mode data!\r\n\r\n" + eatErrorArgs.Message);
                // On failure the main grid goes back to read-only so a half-loaded bill cannot be
                // edited; the method then returns false.
                this.dgvProducts.ReadOnly = true;
            }
            finally {
                // The connection is released on both success and failure.
                if(dhbObj != null) {
                    dhbObj.Dispose();
                }
            }
            return false;
        }
    }
}
