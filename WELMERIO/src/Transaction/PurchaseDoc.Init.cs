/*
 * Handles the purchase form's lifecycle and row-level support work. Showing the form starts the
 * startup worker, and resizing keeps the progress loader centred. Key presses and closing checks
 * are handed to DocumentMethods, and closing writes the form's user settings back unless the form
 * is in single-document mode. A single product row can get its GST lines re-resolved from the
 * rules, or have its product details queued on bgwLoadControlData. When reverse charge is on, the
 * first RCM payable row is taken out of the term grid. The document search handler fetches
 * matching documents ten at a time, paging forward by show ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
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
    public partial class PurchaseDoc
    {

        /// <summary>
        /// Re-resolves the row's automatic GST lines from the GST rules on a per-unit rate: the
        /// rate after discount ((value - discount) / quantity, 0 for no quantity) when the company
        /// setting asks for it, else the row's rate; a main unit with a conversion factor brings it
        /// to the base unit (120 at factor 12 gives 10). The caller recomputes the amounts.
        /// </summary>
        private void ReinitGSTRule(int iRowIndex)
        {
            DataGridView dgv = dgvProducts;
            MyItem mitProduct = dgv[PDC.Product, iRowIndex].Value as MyItem;
            LIDataCollection lidcTax = dgv[PDC.Tax, iRowIndex].Tag as LIDataCollection;
            // Nothing is re-resolved when the row has no product item or its tax cell's Tag holds
            // no LIDataCollection.
            if (mitProduct == null || lidcTax == null)
                return;

            double dRate;
            if (CachedCompanySetting.Default.GSTRuleRateAfterDiscount)
            {
                double dQty = MyCore.GetDouble(dgv[PDC.QuantityValue, iRowIndex].FormattedValue);
                // Example: value 1000, discount 100 and quantity 3 give (1000 - 100) / 3 = 300.00;
                // a zero quantity gives rate 0 instead of dividing by zero.
                dRate = dQty == 0 ? 0 : Math.Round((MyCore.GetDouble(dgv[PDC.ProductValue, iRowIndex].FormattedValue)
                                                    - MyCore.GetDouble(dgv[PDC.Discount, iRowIndex].FormattedValue)) / dQty, 2);
            }
            else
            {
                dRate = MyCore.GetDouble(dgv[PDC.Rate, iRowIndex].FormattedValue);
            }
            MyItem mitUnit = dgv[PDC.MainUnit, iRowIndex].Value as MyItem;
            double dConvFactor = mitUnit == null ? 1 : mitUnit.GetDicDoubleValue("ConvF");
            // A factor of 1 would leave the rate as it is, and 0 would divide by zero, so only
            // other factors convert it.
            if (dConvFactor != 1 && dConvFactor != 0)
                dRate = Math.Round(dRate / dConvFactor, 2);

            // TagInt1 of 1 selects debtors/creditors, and every other value is treated as
            // cash/bank; the same mapping is used wherever the party type is built.
            PartyType ptParty = (rcmbPartyLedger.TagInt1 == 1) ? PartyType.DebtorsCredits : PartyType.CashBank;
            // The database handle lives only for the GST lookup and is disposed as soon as
            // InitAutoGSTTax returns.
            using (DBH dbh = new DBH(true))
            {
                DocDBOperation.InitAutoGSTTax(lidcTax, mitProduct.MyLong, GetCurrentPartyLedgerID(), dtpDocDate.Value,
                    true, _bolRCMApplicable, dRate, ptParty, dbh);
            }
        }

        /// <summary>
        /// Queues one product's details on bgwLoadControlData under ProductDetailsCache, with empty
        /// discount and tax collections, the party, its type, the document date, the two master
        /// names, and the row and column index.
        /// </summary>
        private void LoadProductRowDataByWorker(long iProductID, int iRowIndex, int iColIndex)
        {
            PartyType ptParty = (rcmbPartyLedger.TagInt1 == 1) ? PartyType.DebtorsCredits : PartyType.CashBank;
            SelectedProductDetails spd = new SelectedProductDetails(new LIDataCollection(new List<LIDataRow>(), 0, 0, 0),
                new LIDataCollection(new List<LIDataRow>(), 0, 0, 0, 0, 0), iProductID, GetCurrentPartyLedgerID(), ptParty,
                dtpDocDate.Value, "PurchaseDiscountMaster", "PurchaseTaxMaster", iRowIndex, iColIndex);
            Dictionary<TranDocControl, object> dicControlValues = new Dictionary<TranDocControl, object>();
            dicControlValues.Add(TranDocControl.ProductDetailsCache, spd);
            RunBackgroundWorker("", false, true, bgwLoadControlData, dicControlValues);
        }

        /// <summary>
        /// Takes the first term row posted to the RCM payable ledger out of the term grid: with
        /// reverse charge on, that provision is shown in its own box and saved as the auto term.
        /// </summary>
        private void RemoveFirstRCMProvisionLedgerFromTermGrid()
        {
            // Without a configured RCM payable ledger (ID below 1) there is nothing to look for.
            if (_iRCMPayableLedgerID < 1)
                return;
            foreach (DataGridViewRow dgvr in dgvTermDetails.Rows)
            {
                MyItem ledgerItem = dgvr.Cells[TDC.Ledger].Value as MyItem;
                // The grid's new row is skipped, and a cell without a MyItem never matches.
                if (!dgvr.IsNewRow && ledgerItem != null && ledgerItem.MyLong == _iRCMPayableLedgerID)
                {
                    dgvTermDetails.Rows.Remove(dgvr);
                    // Returning right after Remove stops the foreach from going on over the
                    // changed row collection, and leaves any later RCM rows in place.
                    return;
                }
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Startup initialisation runs on the worker only after the form is on screen.
            RunBackgroundWorker("Initializing Purchase Document...", true, true, bgwStartupInit, null);
        }

        private void Form_Resize(object sender, EventArgs e)
        {
            // The loader is recentred only while it is showing.
            if (ldrProgress.Visible)
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcut keys for navigation, search, reprint, cancel, save, the tab control and the
            // product grid are all resolved by DocumentMethods.
            DocumentMethods.DocumentFormKeyDown(this, e, _fmCurrentFormMode, cmdGoFirst, cmdGoLast, cmdGoPrev, cmdGoNext, cmdFindTran,
                cmdReprintVoucher, cmdCancel, cmdSave, cmdSavePrint, tabControl, tbpProductDetails, dgvProducts);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Whether closing may proceed is decided by DocumentMethods from the startup worker,
            // the single-document flag, the confirmation tick and the current mode.
            DocumentMethods.DocumentFormClosing(e, bgwStartupInit, _bolSingleDocMode, chkConfirmation.Checked, _fmCurrentFormMode);
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // The search dialog is disposed before the single-document return, so it is
                // released in both modes.
                if (_frmDocSearch != null)
                    _frmDocSearch.Dispose();
                // Single-document mode writes no user settings back; every key below is one Form_Load reads.
                if (_bolSingleDocMode)
                    return;
                UserSetting.Setting.SetSetting("[PURCHASE-DOC]SHOW_ALERT", chkConfirmation.Checked.ToString());
                UserSetting.Setting.SetSetting("[PURCHASE-DOC]LAST_USED_DOC_LEDGER_ID", _iLastUsedDocLedgerID.ToString());
                UserSetting.Setting.SetSetting("[PURCHASE-DOC]PARTY_LEDGER_FILTER", rcmbPartyLedger.getSelectedFilter());
                // The info panel state (the controller button's Tag) is saved only when the info
                // panel feature is on.
                if (_bolShowInfoPanel)
                    UserSetting.Setting.SetSetting("[PURCHASE-DOC]INFO_PANEL_STATE", cmdInfoPanelController.Tag.ToString());
                // The dialog sizes are stored as strings produced by the Size type converter.
                System.ComponentModel.TypeConverter SC = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Size));
                UserSetting.Setting.SetSetting("[PURCHASE-DOC]DISCOUNT_LEDGER_SIZE", SC.ConvertToString(_frmDiscDialog.Size));
                UserSetting.Setting.SetSetting("[PURCHASE-DOC]TAX_LEDGER_SIZE", SC.ConvertToString(_frmTaxDialog.Size));
                // Product column and tab page preferences are saved under their prefixes, passing
                // the skip flags for the columns and pages.
                PrefUtil.UpdateDataGridViewColumnPreference(dgvProducts, _bolArrProductColSkip, "[PURCHASE-DOC]PRODUCT_DGV_");
                PrefUtil.TabPageSkipUpdate(tabControl, _bolArrTabPageSkip, "[PURCHASE-DOC]TABCONTROL_");
            }
            catch (Exception ex)
            {
                // Any failure while saving is logged and not shown, so the form still closes.
                Program.LogEvent(ex.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void DocSearch_DocSearchEventHandler(object sender, DocumentSearchEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;
                string sWhere;
                SqlCommand cmdSearch = new SqlCommand();
                // The chosen filter is matched by its Filter value; an unknown filter returns and
                // leaves the grid as it was.
                if (e.SearchFilter.Filter == _docSearchFilterShowDocNo.Filter)
                {
                    sWhere = "iShowID = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", MyCore.GetLong(e.SearchString));
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocDate.Filter)
                {
                    DateTime dteFrom;
                    // A search text that is not a date falls back to the first date of the
                    // financial year.
                    if (!DateTime.TryParse(e.SearchString, out dteFrom))
                        dteFrom = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                    // CONVERT to DATE compares whole days, so the time part of dteDocDate is
                    // ignored.
                    sWhere = "CONVERT(DATE, dteDocDate) = @vValue";
                    cmdSearch.Parameters.AddWithValue("@vValue", dteFrom.Date);
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocParty.Filter)
                {
                    sWhere = "vPartyFullName LIKE @vValue";
                    // This is a prefix match: "Ab" becomes "Ab%", and a null search text becomes
                    // "%", which matches every party.
                    cmdSearch.Parameters.AddWithValue("@vValue", (e.SearchString ?? string.Empty) + "%");
                }
                else if (e.SearchFilter.Filter == _docSearchFilterDocRefNo.Filter)
                {
                    sWhere = "vRefNo LIKE @vValue";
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

                // Keyset paging: each call only takes show IDs above the last one found,
                // ascending, ten at a time.
                cmdSearch.Parameters.AddWithValue("@iLastShowID", e.LastDocOrShowIDFound);
                cmdSearch.CommandText = GetDocNevigationDataSQL(
                    "SELECT TOP 10 iShowID AS [Doc.No], dteDocDate AS [Date], vPartyFullName AS Party, " +
                    "vRefNo AS [Ref.], dNetBalance AS Net, vRemarks AS Remarks, iDocNo AS ID " +
                    "FROM DOC_DATA WHERE " + sWhere + " AND iShowID > @iLastShowID ORDER BY [Doc.No]");
                using (DBH dbh = new DBH(true))
                {
                    dgv.DataSource = dbh.GetInitedDataTableObject(cmdSearch, true);
                }

                // A full page of 10 rows means another page may exist; fewer rows means this was
                // the last page.
                e.MoreRecordMayPresent = dgv.RowCount >= 10;
                if (dgv.RowCount > 0)
                {
                    dgv.CurrentCell = dgv[0, 0];
                    // Column 4 is Net, by the SELECT order Doc.No, Date, Party, Ref., Net.
                    dgv.Columns[4].DefaultCellStyle.Format = "0.00";
                    dgv.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }
            catch (Exception ex)
            {
                // The message is shown to the user, but only an inner exception is logged.
                Msg.ShowError(ex.Message);
                if (ex.InnerException != null)
                {
                    Program.LogEvent(ex.InnerException.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }
        }
    }
}
