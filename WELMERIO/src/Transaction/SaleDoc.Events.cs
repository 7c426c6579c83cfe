/*
 * The sale form's close, search, GST and stock-check code. Form_FormClosed saves the user's
 * preferences under "[SALE-DOC]" keys, including the bill template and the exchange grid's
 * columns. The search handler pages through DOC_DATA ten documents at a time. ReinitGSTRule
 * re-resolves a row's GST lines for whichever grid it is handed. At save time,
 * CheckBalanceNegativeOnSave adds up the document's stock use for each product and location and
 * compares it with the stored balance. CheckRowLevelStockBalance sends one edited row to
 * bgwRowLevelStockBalanceCheck instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc
    {
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The search dialog is disposed before the single-document return, so it is
                // released either way.
                if (_frmDocSearch != null)
                    _frmDocSearch.Dispose();
                // Single-document mode writes no user settings back, so the browsing preferences
                // stay as they were.
                if (_bolSingleDocMode)
                    return;
                // Every key below is the one Form_Load reads.
                UserSetting.Setting.SetSetting("[SALE-DOC]SHOW_ALERT", chkConfirmation.Checked.ToString());
                UserSetting.Setting.SetSetting("[SALE-DOC]LAST_USED_DOC_LEDGER_ID", _iLastUsedDocLedgerID.ToString());
                UserSetting.Setting.SetSetting("[SALE-DOC]PARTY_LEDGER_FILTER", rcmbPartyLedger.getSelectedFilter());
                if (_bolShowInfoPanel)
                    UserSetting.Setting.SetSetting("[SALE-DOC]INFO_PANEL_STATE", cmdInfoPanelController.Tag.ToString());
                // The bill template path is stored only when remembering is on and a file has been
                // chosen; otherwise the previous value stays.
                if (_bolRememberBillFormatSelection && _fiBillFormatFile != null)
                    UserSetting.Setting.SetSetting("[SALE-DOC]SALE_BILL_TEMPLATE", _fiBillFormatFile.FullName);
                TypeConverter SC = TypeDescriptor.GetConverter(typeof(System.Drawing.Size));
                UserSetting.Setting.SetSetting("[SALE-DOC]DISCOUNT_LEDGER_SIZE", SC.ConvertToString(_frmDiscDialog.Size));
                UserSetting.Setting.SetSetting("[SALE-DOC]TAX_LEDGER_SIZE", SC.ConvertToString(_frmTaxDialog.Size));
                PrefUtil.UpdateDataGridViewColumnPreference(dgvProducts, _bolArrProductColSkip, "[SALE-DOC]PRODUCT_DGV_");
                // The exchange grid keeps its own column skip array and key prefix, so its layout
                // is saved apart from the main product grid.
                PrefUtil.UpdateDataGridViewColumnPreference(dgvProductsEx, _bolArrProductExchangeColSkip, "[SALE-DOC]PRODUCT_EXCHANGE_DGV_");
                PrefUtil.TabPageSkipUpdate(tabControl, _bolArrTabPageSkip, "[SALE-DOC]TABCONTROL_");
            }
            catch (Exception ex)
            {
                // The log entry carries the outer message plus the inner exception's message on
                // its own line; nothing is shown to the user and the form still closes.
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                string sWhere;
                SqlCommand cmdSearch = new SqlCommand();
                // Each known filter picks a WHERE fragment with a single @vValue parameter; any
                // other filter returns at once and leaves the grid unchanged.
                if (e.SearchFilter.Filter == _docSearchFilterDocNo.Filter)
                {
                    sWhere = "iShowID = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dteFrom;
                    // An unparsable date falls back to the first date of the financial year; only
                    // the date part of dteDocDate is compared.
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    sWhere = "CONVERT(DATE, dteDocDate) = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocParty.Filter)
                {
                    // The one prefix value is tried against both vPartyFullName and vName,
                    // matching the Party column, which shows vName when vPartyFullName is null.
                    sWhere = "(vPartyFullName LIKE @vValue OR vName LIKE @vValue)";
                    cmdSearch.Parameters.AddWithValue("@vValue", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocRefNo.Filter)
                {
                    sWhere = "vRefNo LIKE @vValue";
                    // Reference numbers are matched as text prefixes: "INV" becomes "INV%", and a
                    // null search string matches every row.
                    cmdSearch.Parameters.AddWithValue("@vValue", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocAmountAboveOrEqual.Filter)
                {
                    sWhere = "dNetBalance >= @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetDouble(e.SearchString));
                }
                else
                {
                    return;
                }

                // Pages go by iShowID: only documents above the last one found are read, ten at a
                // time and in document number order.
                cmdSearch.Parameters.AddWithValue("@iLastShowID", e.LastDocOrShowIDFound);
                cmdSearch.CommandText = GetDocNevigationDataSQL(
                    "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], ISNULL(vPartyFullName, vName) AS Party, " +
                    "vRefNo AS [Ref.No], dNetBalance AS Net, vRemarks AS Remarks, iDocNo AS ID " +
                    "FROM DOC_DATA WHERE " + sWhere + " AND iShowID > @iLastShowID ORDER BY [Doc.No]");
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(cmdSearch, true);
                }

                // A full page of ten means more may follow; a shorter page is the last one.
                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                if (dgv.RowCount > 0)
                {
                    dgv.CurrentCell = dgv[0, 0];
                    // Column 4 is Net in the select list, so it gets two decimals and right
                    // alignment.
                    dgv.Columns[4].DefaultCellStyle.Format = "0.00";
                    dgv.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    // Only the inner exception's message is logged; the outer message is shown to
                    // the user.
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }

        /// <summary>
        /// Re-resolves the row's automatic GST lines from the GST rules on a per-unit rate: the
        /// rate after discount ((value - discount) / quantity, 0 for no quantity) when the company
        /// setting asks for it, else the row's rate; a main unit with a conversion factor brings it
        /// to the base unit (120 at factor 12 gives 10). The caller recomputes the amounts.
        /// </summary>
        private void ReinitGSTRule(DataGridView dgv, int iRowIndex)
        {
            // The grid comes in as a parameter, so any grid laid out with the PDC columns can use
            // this method.
            MyItem mitProduct = dgv[PDC.Product, iRowIndex].Value as MyItem;
            LIDataCollection lidcTax = dgv[PDC.Tax, iRowIndex].Tag as LIDataCollection;
            if (mitProduct == null || lidcTax == null)
                return;

            double dRate;
            if (CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
            {
                double dQty = MyCore.GetDouble(dgv[PDC.QuantityValue, iRowIndex].FormattedValue);
                // The zero-quantity guard avoids a division by zero; value 500, discount 50 and
                // quantity 3 give 150.00.
                dRate = dQty == 0 ? 0 : Math.Round((MyCore.GetDouble(dgv[PDC.ProductValue, iRowIndex].FormattedValue)
                                                    - MyCore.GetDouble(dgv[PDC.Discount, iRowIndex].FormattedValue)) / dQty, 2);
            }
            else
            {
                dRate = MyCore.GetDouble(dgv[PDC.Rate, iRowIndex].FormattedValue);
            }
            MyItem mitUnit = dgv[PDC.MainUnit, iRowIndex].Value as MyItem;
            double dConvFactor = mitUnit == null ? 1 : mitUnit.GetDicDoubleValue("ConvF");
            // A factor of 0 is skipped along with 1, so a unit without "ConvF" keeps the rate
            // instead of dividing by zero.
            if (dConvFactor != 1 && dConvFactor != 0)
                dRate = Math.Round(dRate / dConvFactor, 2);

            // TagInt1 of 1 on the party ledger box selects DebtorsCredits; any other value selects
            // CashBank.
            PartyType ptParty = (rcmbPartyLedger.TagInt1 == 1) ? PartyType.DebtorsCredits : PartyType.CashBank;
            using (DBH dbh = new DBH(true))
            {
                // Both flags are false here, where the purchase return form passes true and its
                // RCM flag.
                DocDBOperation.InitAutoGSTTax(lidcTax, mitProduct.MyLong, GetCurrentPartyLedgerID(), dtpDocDate.Value,
                    false, false, dRate, ptParty, dbh);
            }
        }

        /// <summary>
        /// Save-time stock check (true lets the save go on). The quantities of each product and
        /// location, in primary units, are taken from its balance there not counting this document
        /// (lMasterID, 0 for a new one); exchange rows bring stock back. It runs only when the
        /// prevent or the document-level alert setting is on. Rows going negative are coloured;
        /// with the prevent setting the save is refused, otherwise the user decides.
        /// </summary>
        private bool CheckBalanceNegativeOnSave(List<ProductGridRowData> lstProductGridData, long lMasterID)
        {
            // With both settings off, or with no rows, the check is skipped and the save goes on.
            if (!(CachedCompanySetting.Default.SalePreventNegativeStockSave || CachedCompanySetting.Default.SaleNegativeStockAlertDocLevel)
                || lstProductGridData == null || lstProductGridData.Count == 0)
                return true;

            Dictionary<string, DocTotalStockCheckParam> dicProductUsage = new Dictionary<string, DocTotalStockCheckParam>();
            foreach (ProductGridRowData item in lstProductGridData)
            {
                // Rows of non-stockable products do not take part in the check.
                if (!item.bolStockableProduct)
                    continue;
                // Two units and two quantities, e.g. 2 at factor 12 plus 3 at factor 1 gives 27.
                double dQuantityPU = (item.dMainQuantityValue * item.dMainUnitConvFactor) + (item.dAdjustmentValue * item.dAdjustmentUnitConvFactor);
                // Negating an exchange row's quantity makes it add stock back once it is
                // subtracted below.
                if (item.bolExchangeRow)
                    dQuantityPU = -dQuantityPU;
                // One entry per product and location pair, keyed like "15@3"; rows with the same
                // pair add up.
                string sKey = item.iProductID + "@" + item.iLocationID;
                DocTotalStockCheckParam param;
                if (dicProductUsage.TryGetValue(sKey, out param))
                {
                    // BalancePU builds up minus the document's net use. Sale rows of 27 and 5 make
                    // -32; an exchange row of 4 brings it to -28.
                    param.BalancePU -= dQuantityPU;
                    // Only sale rows are recorded, as dgvProducts indexes (iSL - 1), since these
                    // are the rows coloured and listed later.
                    if (!item.bolExchangeRow)
                        param.RowIndexList.Add(item.iSL - 1);
                }
                else
                {
                    param = new DocTotalStockCheckParam(item.iProductID, item.iLocationID, item.iSL - 1, -dQuantityPU);
                    // The constructor puts the first row's index in the list, so an entry opened
                    // by an exchange row clears it and carries the balance alone.
                    if (item.bolExchangeRow)
                        param.RowIndexList.Clear();
                    dicProductUsage.Add(sKey, param);
                }
            }

            DataTable dtNegative = new DataTable();
            dtNegative.Columns.Add(colSL.HeaderText, typeof(int));
            dtNegative.Columns.Add(colProduct.HeaderText, typeof(string));
            dtNegative.Columns.Add("Negative by", typeof(double));
            foreach (DocTotalStockCheckParam param in dicProductUsage.Values)
            {
                // The stored balance, not counting this document, is added and the sum rounded to
                // three decimals. A stored 20 against the -28 above gives -8.
                double dBalancePU = Math.Round(param.BalancePU + DocumentMethods.GetProductBalancePUByLocation(param.ProductID, param.LocationID,
                    DocumentType.Sale.ToString(), lMasterID), 3);
                // A total of zero or more lets the pair pass; only a shortfall is reported.
                if (dBalancePU >= 0)
                    continue;
                foreach (int iRow in param.RowIndexList)
                {
                    DGVUtil.ApplyWarningCellColor(dgvProducts[PDC.QuantityValue, iRow]);
                    // Every sale row of a short pair is coloured and listed with the same total
                    // shortfall; the SL shown is the index plus one.
                    dtNegative.Rows.Add(iRow + 1, dgvProducts[PDC.Product, iRow].FormattedValue.ToString(), dBalancePU);
                }
            }

            if (dtNegative.Rows.Count == 0)
                return true;

            // Under the prevent setting the dialog has only OK, and the save is refused whatever
            // the user does.
            if (CachedCompanySetting.Default.SalePreventNegativeStockSave)
            {
                DataDialogBox dialog = new DataDialogBox("The operation causing NEGATIVE STOCK!\r\nYou cannot save the document",
                    dtNegative, DataDialogBox.MessageType.Warning, DataDialogBox.ButtonType.OK, true, false)
                {
                    Size = new System.Drawing.Size(500, 500),
                    DataFillColumnIndex = 1,
                };
                dialog.ShowDialog(this);
                return false;
            }
            // Under the alert setting alone, the save goes on only if the user answers Yes.
            DataDialogBox dlgAsk = new DataDialogBox("The operation causing NEGATIVE STOCK!\r\nAre you sure to continue anyway?",
                dtNegative, DataDialogBox.MessageType.Warning, DataDialogBox.ButtonType.Yes_No, false, false)
            {
                Size = new System.Drawing.Size(500, 500),
                DataFillColumnIndex = 1,
            };
            return dlgAsk.ShowDialog(this) == DialogResult.Yes;
        }

        /// <summary>
        /// Starts the row's stock check on bgwRowLevelStockBalanceCheck: the negative-stock check
        /// at the row's location and/or the stock-level check of a decreasing stock; its completion
        /// warns. Nothing runs when neither is asked for, the worker is busy, or the row has no
        /// product or location.
        /// </summary>
        private void CheckRowLevelStockBalance(int iRowIndex, bool bolCheckNegativeStock, bool bolCheckStockLevel)
        {
            // A request made while the worker is busy is dropped, not queued.
            if ((!bolCheckNegativeStock && !bolCheckStockLevel) || bgwRowLevelStockBalanceCheck.IsBusy)
                return;

            MyItem miProduct = dgvProducts[PDC.Product, iRowIndex].Value as MyItem;
            MyItem miLocation = dgvProducts[PDC.Location, iRowIndex].Value as MyItem;
            if (miProduct == null || miLocation == null)
                return;

            // The primary unit is the unit with conversion factor 1.
            string sPrimaryUnitName = string.Empty;
            // The first unit with "ConvF" at or below 1 is taken; if the cell is not a combo cell
            // or has no such unit, the name stays empty.
            DataGridViewComboBoxCell dgvcUnit = dgvProducts[PDC.MainUnit, iRowIndex] as DataGridViewComboBoxCell;
            if (dgvcUnit != null)
            {
                foreach (object oUnit in dgvcUnit.Items)
                {
                    MyItem miUnit = oUnit as MyItem;
                    if (miUnit != null && miUnit.GetDicDoubleValue("ConvF") <= 1)
                    {
                        sPrimaryUnitName = miUnit.MyString;
                        break;
                    }
                }
            }

            // The document ID comes from txtDocNo.Tag. Asking for a stock-level check means the
            // decreasing-stock check; otherwise the level is not checked.
            bgwRowLevelStockBalanceCheck.RunWorkerAsync(new RowLevelStockCheckParam(MyCore.GetLong(txtDocNo.Tag), iRowIndex,
                miProduct.MyLong, miProduct.MyString, miLocation.MyLong, miLocation.MyString, sPrimaryUnitName,
                bolCheckStockLevel ? RowLevelStockCheckParam.StockLevelCheck.StockDecreasing : RowLevelStockCheckParam.StockLevelCheck.DoNotCheck,
                bolCheckNegativeStock));
        }
    }
}
