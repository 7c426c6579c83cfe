/*
 * Prepares the restobar transaction form when it loads. It first checks that the sale and cash
 * ledgers, and the GST ledgers when GST applies, are set, and throws if any is missing. It then
 * copies restobar, profile and company settings into fields and uses those fields to show or hide
 * sections, set up the lookup combos, date pickers and the optional tender, discount and tax
 * dialogs. One connection is opened and handed to a chain of initializers. A product cache is
 * bound to the product lookup, and the SQL for the table status, the KOT details and the recent
 * bills grids is built and stored. Any exception, or any initializer that returns false, disables
 * the form, and the finally block always closes the connection and restores the cursor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

using WELMERIO.Shared.Assets;
using WELMERIO.Shared.SQLClient;

using WELMERIO.Controls.Custom;
using static WELMERIO.Controls.Custom.RComboBox;
using WELMERIO.Controls.Extended;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        /// <summary>
        /// Order matters here: settings fields such as _bolLoadGSTRule, _bolDiscountEnabled,
        /// _bolShowProductBalance and _lbdmLedgerBalance are set before the controls that read
        /// them, and CheckIfFrontDeskActive runs before any code that tests _Is_FrontDesk_Active.
        /// An early return leaves the rest of the setup undone, but the finally block still runs.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can reach it; it stays null if an
            // exception is thrown before the connection is created, which is why the finally block
            // checks for null.
            DBH dbh = null;
            try
            {
                _FORM_CLOSING = false;
                // The wait cursor stays for the whole load and is reset in the finally block on
                // success, early return or exception.
                Cursor.Current = Cursors.WaitCursor;

                // Reads the window state saved under this form's Name and defaults to Maximized;
                // any stored text other than "Normal", such as "Minimized", also gives Maximized.
                String wState = RegHandler.GetAppSetting(this.Name, "WinState", FormWindowState.Maximized).ToString();
                WindowState = wState.Equals("Normal") ? FormWindowState.Normal : FormWindowState.Maximized;

                // With AutoGenerateColumns off, a bound table adds no columns of its own, so only
                // the columns already defined on these grids show data.
                dgvTableStatus.AutoGenerateColumns = false;
                dgvKBOTDetails.AutoGenerateColumns = false;
                dgvRecentSaleBills.AutoGenerateColumns = false;

                // GST rules apply only when GST is enabled and the composite scheme is not in use;
                // this flag later decides whether the eight GST ledgers are checked and which tax
                // dialog is built.
                _bolLoadGSTRule = CachedCompanySetting.Default.IsGSTEnabled && 
                                                !CachedCompanySetting.Default.IsTaxSchemeComposite;
                // An ID of zero or less means the ledger is unset; the throw goes to the catch
                // block, which shows the message and disables the form.
                if (_iSaleDocLedgerID <= 0)
                {
                    throw new Exception("Sale Ledger for " + this.Text +
                        " is not defined\r\n\r\n" +
                        "Please define it in application and restobar profile setting");
                }
                if (_iDefaultCashLedgerID <= 0)
                {
                    throw new Exception("Cash Ledger for " + this.Text +
                       " is not defined\r\n\r\n" +
                       "Please define it in application and restobar profile setting");
                }

                //GST Ledgers
                if (_bolLoadGSTRule)
                {
                    // All eight ledger IDs must be at least 1; a single unset ledger fails the
                    // whole load.
                    if (CachedCompanySetting.Default.CessRCMLedgerID < 1 || 
                        CachedCompanySetting.Default.IGSTRCMLedgerID < 1 || 
                        CachedCompanySetting.Default.CGSTRCMLedgerID < 1 || 
                        CachedCompanySetting.Default.SGSTRCMLedgerID < 1 || 
                        CachedCompanySetting.Default.CessLedgerID < 1 || 
                        CachedCompanySetting.Default.IGSTLedgerID < 1 || 
                        CachedCompanySetting.Default.CGSTLedgerID < 1 ||
                        CachedCompanySetting.Default.SGSTLedgerID < 1)
                    { throw new Exception("GST Ledger Setup is incomplete - Please review it in Application Configuration"); }
                }

                // Stores the term grid's column positions so later code can address term cells
                // through _TDC instead of fixed numbers.
                _TDC = new TermGridColIndex(colTDSL.Index, colTDSign.Index,
                    colTDPercent.Index, colTDAmt.Index, colTDLedger.Index, colTDDesc.Index);
                _bolAllowZeroOrNegativeValues = RestobarSetting.Default.RestobarAllowZeroValues;
                _bolInclusiveTaxDocument = CachedCompanySetting.Default.IsSaleVATInclusive;
                _bolAdditionalPartyDataEnabled = RestobarSetting.Default.RestobarAdditionalPartyData;
                _bolRemarksEnabled = RestobarSetting.Default.RestobarRemarks;
                _bolTermInputEnabled = RestobarSetting.Default.TermInputEnable;

                dtpKBOTDate.Enabled = _bolDateChangePrivilegeAvailable;
                dtpBillGenDate.Enabled = _bolDateChangePrivilegeAvailable;

                _bolCashDiscInputEnabled = RestobarSetting.Default.CashDiscountInputEnable;
                _bolMasterDiscountEnabled = RestobarSetting.Default.RestobarDiscountMasterEnabled;
                // Discounting counts as enabled if either the cash-discount input or the discount
                // master is on; this flag decides whether the discount dialog is built or the
                // discount column is hidden.
                _bolDiscountEnabled = _bolCashDiscInputEnabled || _bolMasterDiscountEnabled;
                _bolMasterRateEnabled = RestobarSetting.Default.RestobarRateMasterEnabled;
                _bolBillingTenderDialogEnabled = RestobarSetting.Default.RestobarShowTenderDialogBilling;
                _bolFinalSettlementTenderDialogEnabled = RestobarSetting.Default.RestobarShowTenderDialogFinalSettlement;
                _bolProductionFormulaEnabled = RestobarSetting.Default.RestobarEnableProductionFormula;
                _bolAuditLogEnabled = RestobarSetting.Default.RestobarEnableAudit;
                this._iLastBillDisplayCount = _restProfileSetting.LastBillDisplayCount;
                this._bolShowProductBalance = RestobarSetting.Default.RestobarShowProductBalance;

                _lbdmLedgerBalance = _restProfileSetting.RestoBarLedgerDisplayMode;

                // Each timer's Tag is converted to its starting counter; a null Tag gives 0, while
                // a Tag that is not numeric throws and aborts the load.
                _iAnimateProductFieldCtr = Convert.ToInt32(tmrAnimateProductField.Tag);
                _iAnimateWaiterFieldCtr = Convert.ToInt32(tmrAnimateWaiterField.Tag);

                // One tender dialog serves both billing and final settlement, so it is created
                // when either one needs it; otherwise _frmTenderAmount stays null.
                if (_bolBillingTenderDialogEnabled || _bolFinalSettlementTenderDialogEnabled)
                {
                    _frmTenderAmount = new TenderDialog();
                    _frmTenderAmount.Font = PreferenceSetting.Default.DefaultFont;
                }

                gtlpAdditionalPartyData.Visible = _bolAdditionalPartyDataEnabled;
                gtlpRemarks.Visible = _bolRemarksEnabled;
                gtlpCashDiscount.Visible = _bolCashDiscInputEnabled;
                lblTermsSectionHeader.Visible = _bolTermInputEnabled;
                dgvTermDetails.Visible = _bolTermInputEnabled;
                // When term input is off, setting its row to AutoSize lets the hidden grid's row
                // shrink to nothing instead of keeping its designed height.
                if (!_bolTermInputEnabled)
                {
                    tlpBillGenerate.RowStyles[tlpBillGenerate.GetRow(dgvTermDetails)].SizeType = SizeType.AutoSize;
                }

                // Both tabs get the same indicator, worked out from the inclusive flag's string
                // form ("True" or "False").
                this.lblTaxNatureIndicatorKBOTEntry.Text = this.lblTaxNatureIndicatorBillGenerate.Text = 
                    DocDBOperation.GetTaxInclusiveExclusiveIndicatorString(this._bolInclusiveTaxDocument.ToString());

                // The PartyMaster privilege decides whether the party ledger combo shows its
                // insert button.
                bool bolAllowAddUpdateByUser = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
                rcmbWaiter.DefaultInvisibleColumns.Add(1);
                rcmbWaiter.TextBox1.ReadOnly = false;
                rcmbWaiter.TextBox2.TextAlign = HorizontalAlignment.Left;
                rcmbWaiter.TextBox2.BackColor = SystemColors.Control;
                rcmbPartyLedger.ShowInsertButton = bolAllowAddUpdateByUser;
                // Column 2 of the party ledger lookup stays visible only in Display mode; columns
                // 1, 3 and 4 are always hidden.
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                {
                    rcmbPartyLedger.DefaultInvisibleColumns.Add(2);
                }
                rcmbPartyLedger.DefaultInvisibleColumns.Add(4);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(1);
                rcmbPartyLedger.DefaultInvisibleColumns.Add(3);
                string strFilter;
                // The user's saved filter, "Cash | Bank | Debtor" by default, is passed together
                // with the seven choices, and the default is one of them.
                strFilter = UserSetting.Setting.GetSetting("[RESTOBAR]PARTY_LEDGER_FILTER", "Cash | Bank | Debtor");
                var ledgerFilterOptions = new string[] {"All", "Cash", "Bank", "Debtor", "Creditor", "Cash | Bank", "Cash | Bank | Debtor"};
                rcmbPartyLedger.setDataFilterOptions(ledgerFilterOptions, strFilter);

                rcmbProducts.TextBox1.ReadOnly = false;
                // Typed product search text is limited to 30 characters.
                rcmbProducts.TextBox1.MaxLength = 30;
                rcmbProducts.DefaultInvisibleColumns.Add(1);
                rcmbProducts.DefaultInvisibleColumns.Add(2);
                rcmbProducts.DefaultInvisibleColumns.Add(3);
                rcmbProducts.DefaultInvisibleColumns.Add(5);
                rcmbProducts.DefaultInvisibleColumns.Add(6);
                rcmbProducts.DefaultInvisibleColumns.Add(7);
                rcmbProducts.DefaultInvisibleColumns.Add(8);
                rcmbProducts.DefaultInvisibleColumns.Add(9);
                // Columns 1 to 3 and 5 to 9 are always hidden; columns 4 and 10 are hidden as well
                // when product balance display is off, leaving column 0 and any column after 10.
                if (!_bolShowProductBalance)
                {
                    rcmbProducts.DefaultInvisibleColumns.Add(4);
                    rcmbProducts.DefaultInvisibleColumns.Add(10);
                }

                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                {
                    rcmbTDLedger.DefaultInvisibleColumns.Add(2);
                }
                rcmbTDLedger.DefaultInvisibleColumns.Add(3);
                // Adding the term ledger combo to the term grid's Controls makes it a child of the
                // grid, drawn within the grid's area.
                dgvTermDetails.Controls.Add(rcmbTDLedger);

                rcmbPartyLedger.ShowInsertButton = bolAllowAddUpdateByUser;
                rcmbSMLedgerOnAc.DefaultInvisibleColumns.Add(1);

                // Each date picker is limited to the current financial year; the range is set
                // before Value, because setting a Value outside MinDate to MaxDate would throw.
                dtpKBOTDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpKBOTDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpKBOTDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The Tag keeps the picker's value as it was before this method changed its range
                // and value.
                this.dtpBillGenDate.Tag = this.dtpBillGenDate.Value;
                dtpBillGenDate.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpBillGenDate.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpBillGenDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                dtpSettlement.MinDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear();
                dtpSettlement.MaxDate = CachedCompanySetting.Default.GetLastDateOfFinancialYear();
                dtpSettlement.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();

                // The save and settlement alert checkboxes come from user settings and are on by
                // default.
                chkWarnKBOTEntry.Checked = UserSetting.Setting.GetSetting("[RESTOBAR]ALERT_KBOT_SAVE", true);
                chkWarnBillGenerate.Checked = UserSetting.Setting.GetSetting("[RESTOBAR]ALERT_SAVE_BILL", true);
                chkAlertSettlement.Checked = UserSetting.Setting.GetSetting("[RESTOBAR]ALERT_SETTLEMENT", true);

                if (_bolDiscountEnabled)
                {
                    _frmDiscDialog = new DiscountDialog("VW_DiscountAllowedLedger", "Discount Allowed");
                    // The dialog size is stored as a string through the Size type converter, with
                    // the dialog's current size as the default, so without a saved setting the
                    // size is unchanged; for example 400 by 300 round-trips as "400, 300".
                    var sizeCnv = TypeDescriptor.GetConverter(typeof(Size));
                    var strSize = sizeCnv.ConvertToString(_frmDiscDialog.Size);
                    var discLedgerSize = (Size)sizeCnv.ConvertFromString(UserSetting.Setting.GetSetting("[RESTOBAR]DISCOUNT_LEDGER_SIZE", strSize));
                    _frmDiscDialog.Size = discLedgerSize;
                    _frmDiscDialog.DiscountLedgerInput.ControlRDGV.ReadOnly = true;
                    _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.Clear();
                    _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrDiscountBases);
                    // The first discount basis is what a cell with no value shows, so
                    // _sArrDiscountBases needs at least one entry.
                    _frmDiscDialog.DiscountLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrDiscountBases[0];
                }
                else
                {
                    colDiscBillGenerate.Visible = false;
                }

                // GST uses the default tax dialog, VAT alone uses the output VAT ledger view, and
                // neither hides the taxable and tax columns, leaving _frmTaxDialog null; both
                // dialogs share the same saved size key.
                if (_bolLoadGSTRule)
                {
                    _frmTaxDialog = new TaxDialog();
                    var sizeCnv = TypeDescriptor.GetConverter(typeof(Size));
                    var strSize = sizeCnv.ConvertToString(_frmTaxDialog.Size);
                    var taxLedgerSize = (Size)sizeCnv.ConvertFromString(UserSetting.Setting.GetSetting("[RESTOBAR]TAX_LEDGER_SIZE", strSize));
                    _frmTaxDialog.Size = taxLedgerSize;
                    _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                    _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                    _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];
                    _frmTaxDialog.TaxLedgerInput.ControlRDGV.ReadOnly = true;
                }
                else if (CachedCompanySetting.Default.IsVATEnabled)
                {
                    _frmTaxDialog = new TaxDialog("VW_SaleTaxLedger", "Output VAT");
                    var sizeCnv = TypeDescriptor.GetConverter(typeof(Size));
                    var strSize = sizeCnv.ConvertToString(_frmTaxDialog.Size);
                    var taxLedgerSize = (Size)sizeCnv.ConvertFromString(UserSetting.Setting.GetSetting("[RESTOBAR]TAX_LEDGER_SIZE", strSize));
                    _frmTaxDialog.Size = taxLedgerSize;
                    _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.Clear();
                    _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.Items.AddRange(_sArrTaxBases);
                    _frmTaxDialog.TaxLedgerInput.ControlColumnBasedOn.DefaultCellStyle.NullValue = _sArrTaxBases[0];
                    _frmTaxDialog.TaxLedgerInput.ControlRDGV.ReadOnly = true;
                }
                else
                {
                    colTaxableBillGenerate.Visible = false;
                    colTaxBillGenerate.Visible = false;
                }

                // In multi-user mode the KBOT and bill numbers show "AUTO" and are not read now;
                // the single-user check further down is the only place they are loaded.
                if (LicenseSetting.Default.MultiUser)
                {
                    txtKBOTSL.Text = "AUTO";
                    txtKBOTSL.TextAlign = HorizontalAlignment.Left;
                    txtSaleDocShowNo.Text = "AUTO";
                    txtSaleDocShowNo.TextAlign = HorizontalAlignment.Left;
                }

                // Sets the serial in the first term row to "1".
                dgvTermDetails[0, 0].Value = "1";

                // This one connection is passed to the initializers and the product cache below
                // and is closed in the finally block.
                dbh = new DBH("Common Connection", true);

                //Confirms to user if he is working on the correct database
                var tslblStr = new StringBuilder();
                // The tooltip lists the mode, server, user, database, privilege and login time,
                // one item per line.
                tslblStr.AppendLine((LicenseSetting.Default.MultiUser) ? "Mode# Multi User Version" : "Mode# Single User Version");
                tslblStr.Append("Server# ");
                tslblStr.AppendLine(dbh.Host);
                tslblStr.Append("User ID# ");
                tslblStr.AppendLine(_upCurrentUser.UserID);
                tslblStr.Append("Database# ");
                tslblStr.AppendLine(DBH.OverwrittenSettingDBName);
                tslblStr.Append("Privilege# ");
                tslblStr.AppendLine((_upCurrentUser.IsAdminUser) ? "Administrator" : "Standard");
                tslblStr.Append("Logged in at# ");
                tslblStr.Append(System.DateTime.Now.ToString());
                tslblInfo.ToolTipText = tslblStr.ToString();

                // Sets _Is_FrontDesk_Active, which the room-transfer menu and the service place
                // filters below depend on.
                CheckIfFrontDeskActive(dbh);
                // Table-to-room transfer is offered only when the front desk is active, a mapped
                // service place exists and the profile allows room service.
                bool isTSTableToRoomTransferApplicable = (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && _restProfileSetting.AllowRoomService);
                tsmiTSTableToRoomTransfer.Enabled = tsmiTSTableToRoomTransfer.Visible = isTSTableToRoomTransferApplicable;

                #region Loads restobar windows
                // Only in single-user mode, the next KBOT serial and the next bill number are
                // read; because of short-circuiting, the bill number is not read if the serial
                // fails, and either failure disables the form and returns.
                if (!LicenseSetting.Default.MultiUser && (!InitNextKBOTSLFromDB() || !InitNextShowSaleBillNo(dbh))) { DisableFormControl(); return; }
                // The initializers run left to right and stop at the first one that returns false;
                // the ones after it never run and the form is disabled.
                if (!InitTableRef(dbh) || !InitWaiterList() || !InitProductGroup(dbh) ||
                    !InitBillGeneratePartyLedger() || !InitServicePlaces(dbh) ||
                    !LoadTermLedger() || !LoadPopLedgersData(dbh) || !InitDefaultTermLedger(dbh) || !SetTitleFieldsValue(dbh) ||
                     !InitSettlementTabIfApplicable(dbh)) { DisableFormControl(); return; }
                // The round-off section is shown only if InitAutoRoundOff reports that round-off
                // control is enabled.
                this._bolRoundOffControlEnabled = InitAutoRoundOff(lblRoundOffLedger, rcmbTDLedger, 3, 0);
                gtlpAutoRoundOff.Visible = _bolRoundOffControlEnabled;
                #endregion

                #region Initializes and binds Product Autocomplete
                // The SQL filter is built first because the product cache constructor takes it.
                InitSqlProductCacheFilter();
                _productCache = new ProductCacheWithLocationBalance(dbh, _sqlProductCacheFilter,
                    true, _bolShowProductBalance, _iStoreLocationID);
                DataGridView dgv = rcmbProducts.DataGridsObject;
                DataTable dt = _productCache.CacheDataTable;
                // The product lookup grid gets one column per cache column, headed by its caption;
                // int and long columns are right-aligned, and double and float columns are also
                // formatted to two decimals, so 12.5 shows as "12.50".
                int iColCount = dt.Columns.Count;
                dgv.ColumnCount = iColCount;
                for (int i = 0; i < iColCount; i++)
                {
                    dgv.Columns[i].HeaderText = dt.Columns[i].Caption;
                    Type dataType = dt.Columns[i].DataType;
                    if (dataType == typeof(int) || dataType == typeof(long))
                    {
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    }

                    else if (dataType == typeof(double) || dataType == typeof(float))
                    {
                        dgv.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        dgv.Columns[i].DefaultCellStyle.Format = "0.00";
                    }
                }
                // The lookup grid's rows are set from the cache's total record count.
                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                rcmbProducts.applySettings();
                // The first column fills the remaining width; the check avoids indexing an empty
                // column set.
                if (iColCount > 0)
                {
                    dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                #endregion

                SetDefaultPartyLedger();

                #region Initializes Tabs
                // Saved column preferences are loaded per grid, each under its own key prefix.
                PrefUtil.LoadDataGridViewColumnPreference(dgvTableStatus, "[RESTOBAR]TABLE_DETAILS_DGV_");
                PrefUtil.LoadDataGridViewColumnPreference(dgvKBOTDetails, "[RESTOBAR]KBOT_DETAILS_DGV_");
                PrefUtil.LoadDataGridViewColumnPreference(dgvRecentSaleBills, "[RESTOBAR]RECENT_BILL_DGV_");
                var strCmd = new StringBuilder();

                // Table status: one row per table, service place and charge for KOT rows not yet
                // linked to a sale document; Running is the minutes from the earliest KOT to @Now,
                // and Amount is the sum of their product values.
                _paramTableStatus = new DataInstructionParam();
                strCmd.AppendLine("SELECT K.vTableRef AS [Table-Ref], ");
                strCmd.AppendLine("       SUM(K.dProductValueTotal) AS Amount, ");
                strCmd.AppendLine("       DATEDIFF(MINUTE, Min(K.dteKOTDate), @Now) AS Running, ");
                strCmd.AppendLine("       MAX(K.dteKOTDate) AS [Last-Serve], ");
                strCmd.AppendLine("       SP.vPlace AS Service, ");
                strCmd.AppendLine("       K.dServiceChargePercent AS Charge, ");
                strCmd.AppendLine("       K.iServicePlaceID AS SPID");
                strCmd.AppendLine("FROM   KOT AS K INNER JOIN ");
                strCmd.AppendLine("       ServicePlace AS SP ON K.iServicePlaceID = SP.iID ");
                strCmd.AppendLine("WHERE  (K.iSaleDocID IS NULL) ");
                // The mode and the service place IDs are written into the SQL as integer text, and
                // @Now is the only parameter here.
                strCmd.AppendFormat("AND (K.iMode = {0})\r\n", ((int)_restobarMode).ToString());
                // When changing place is allowed, the mapped front-desk place is left out only if
                // the front desk is active, room service is off and the default place differs from
                // it. Otherwise rows are limited to the default place, plus the mapped place when
                // room service is allowed; for example, default 2 and mapped 5 give
                // "(K.iServicePlaceID = 2 OR K.iServicePlaceID = 5)".
                if (_restProfileSetting.AllowChangeServicePlace)
                {
                    if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && 
                        !_restProfileSetting.AllowRoomService && _restProfileSetting.DefaultServicePlaceID != FrontDeskSettings.Default.MappedServicePlaceID)
                    {
                        strCmd.AppendFormat("\r\n AND (K.iServicePlaceID <> {0})", FrontDeskSettings.Default.MappedServicePlaceID.ToString());
                    }
                }
                else
                {
                    strCmd.AppendFormat("AND (K.iServicePlaceID = {0}", _restProfileSetting.DefaultServicePlaceID.ToString());
                    if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 &&
                        _restProfileSetting.AllowRoomService)
                    {
                        strCmd.AppendFormat("\r\n OR K.iServicePlaceID = {0}", FrontDeskSettings.Default.MappedServicePlaceID.ToString());
                    }
                    strCmd.AppendLine(")");
                }
                strCmd.AppendLine("GROUP BY K.vTableRef, SP.vPlace, K.dServiceChargePercent, K.iServicePlaceID");
                //Sorting lexical pseudonumbers by ref
                strCmd.AppendLine("ORDER BY");
                // Numeric refs are left-padded with zeros to 30 characters so they sort by value
                // as text; for example "9" sorts before "10". Refs that are not numeric sort as
                // they are.
                strCmd.AppendLine("CASE ISNUMERIC(K.vTableRef)");
                strCmd.AppendLine("WHEN 1");
                strCmd.AppendLine(" THEN REPLICATE('0', 30 - LEN(K.vTableRef)) + K.vTableRef");
                strCmd.AppendLine("ELSE K.vTableRef");
                strCmd.AppendLine("END");
                _paramTableStatus.SqlCmd.CommandText = strCmd.ToString();
                // @Now is declared here without a value.
                _paramTableStatus.SqlCmd.Parameters.Add("@Now", SqlDbType.SmallDateTime);
                RefreshTableStatusGrid(1000);

                _paramKOTDetails = new DataInstructionParam();
                // Setting Length to 0 empties the StringBuilder so it can be reused for the next
                // query.
                strCmd.Length = 0;
                // The first column's header is the _sKBOTName text, placed in brackets as the
                // alias.
                strCmd.AppendFormat("SELECT KOT.iKOTDailySL AS [{0}], \r\n", _sKBOTName);
                strCmd.AppendLine("       KOT.dProductValueTotal AS Amount, ");
                strCmd.AppendLine("       KOT.dteKOTDate As [Time], ");
                strCmd.AppendLine("       KOT.bolComplementary AS [Comp.], ");
                strCmd.AppendLine("       W.vContactName AS Waiter, ");
                strCmd.AppendLine("       KOT.iKOTID AS ID");
                strCmd.AppendLine("FROM   KOT INNER JOIN ");
                strCmd.AppendLine("       ServicePlace AS P ON KOT.iServicePlaceID = P.iID LEFT OUTER JOIN ");
                strCmd.AppendLine("       GLedger AS W ON KOT.iAgentID = W.iLedgerID ");
                strCmd.AppendLine("WHERE  (KOT.iSaleDocID IS NULL) ");
                // The table ref and service place are parameters, so the same command can be
                // reused for any selected table.
                strCmd.AppendLine("  AND  (KOT.vTableRef = @vTableRef) ");
                strCmd.AppendLine("  AND  (KOT.iServicePlaceID = @iServicePlaceID) ");
                strCmd.AppendFormat("  AND  (KOT.iMode = {0})\r\n", ((int) _restobarMode).ToString());
                strCmd.AppendLine("ORDER BY KOT.dteKOTDate");
                _paramKOTDetails.SqlCmd.CommandText = strCmd.ToString();
                _paramKOTDetails.SqlCmd.Parameters.Add("@vTableRef", SqlDbType.NVarChar, 30);
                _paramKOTDetails.SqlCmd.Parameters.Add("@iServicePlaceID", SqlDbType.BigInt);
                // This query has no sleep set, while the recent bills query below uses 1000.
                _paramKOTDetails.ThreadSleepMillSec = 0;

                // The recent bills section is built only when the count is above zero; otherwise
                // its group is hidden and its split panel collapsed.
                if (_iLastBillDisplayCount > 0)
                {
                    gbRecentSaleBills.Text = string.Format("Last {0} Sale Bill of {1}", 
                        _iLastBillDisplayCount, _restProfileSetting.LastBillDisplayType);

                    _paramRecentBills = new DataInstructionParam();
                    String strBillFilter = _restProfileSetting.LastBillDisplayType;
                    strCmd.Length = 0;
                    // TOP takes the configured count. The join to KOT gives one row per KOT of a
                    // bill, and DISTINCT merges the rows that end up identical.
                    strCmd.AppendFormat("SELECT DISTINCT TOP ({0}) * FROM  \r\n", _iLastBillDisplayCount);
                    strCmd.AppendLine("(");
                    strCmd.AppendLine("  SELECT ");
                    strCmd.AppendLine("    SB.iShowID AS Bill,");
                    strCmd.AppendLine("    KOT.vTableRef AS TableRef,");
                    strCmd.AppendLine("    SB.dNetBalance AS Amount,");
                    // Adjusted is the full net balance for cash or bank party ledgers. Otherwise
                    // it is the party amount less the unadjusted amount, rounded to 2 places, from
                    // the sale's PartyAdjustable row, falling back to net balance when there is
                    // none; for example, 500 less 120 gives 380.
                    strCmd.AppendLine("    CASE");
                    strCmd.AppendLine("    WHEN LT.vLedgerNature = N\'Cash in Hand\'");
                    strCmd.AppendLine("\t OR LT.vLedgerNature = N\'Cash at Bank\'");
                    strCmd.AppendLine("    THEN SB.dNetBalance");
                    strCmd.AppendLine("    ELSE ISNULL(");
                    strCmd.AppendLine("\t(");
                    strCmd.AppendLine("\t    SELECT ROUND(dPartyAmount - dUnAdjAmount, 2)");
                    strCmd.AppendLine("\t    FROM PartyAdjustable");
                    strCmd.AppendLine("\t    WHERE vDocType = N\'Sale\'");
                    strCmd.AppendLine("\t      AND iDocSrcID = SB.iDocNo");
                    strCmd.AppendLine("\t), SB.dNetBalance)");
                    strCmd.AppendLine("    END AS Adjusted,");
                    strCmd.AppendLine("    SB.dteDocDate AS Date,");
                    strCmd.AppendLine("    ServicePlace.vPlace AS Service,");
                    strCmd.AppendLine("    KOT.iSaleDocID AS ID");
                    strCmd.AppendLine("  FROM SaleBill AS SB");
                    strCmd.AppendLine("  INNER JOIN KOT ON SB.iDocNo = KOT.iSaleDocID");
                    strCmd.AppendLine("  INNER JOIN ServicePlace ON KOT.iServicePlaceID = ServicePlace.iID");
                    strCmd.AppendLine("  INNER JOIN GLedger AS PL ON SB.iDRLedgerID = PL.iLedgerID");
                    strCmd.AppendLine("  INNER JOIN LedgerType AS LT ON PL.iLedgerTypeID = LT.iLedgerTypeID");
                    strCmd.AppendFormat("  WHERE (KOT.iMode = {0}) \r\n", ((int) _restobarMode).ToString());
                    if (_restProfileSetting.AllowChangeServicePlace)
                    {
                        if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 && 
                            !_restProfileSetting.AllowRoomService && _restProfileSetting.DefaultServicePlaceID != FrontDeskSettings.Default.MappedServicePlaceID)
                        {
                            strCmd.AppendFormat("    AND (KOT.iServicePlaceID <> {0}) \r\n", FrontDeskSettings.Default.MappedServicePlaceID.ToString());
                        }
                    }
                    else
                    {
                        strCmd.AppendFormat("    AND (KOT.iServicePlaceID = {0} ", _restProfileSetting.DefaultServicePlaceID.ToString());
                        if (_Is_FrontDesk_Active && FrontDeskSettings.Default.MappedServicePlaceID > 0 &&
                            _restProfileSetting.AllowRoomService)
                        {
                            strCmd.AppendFormat(" OR KOT.iServicePlaceID = {0}", FrontDeskSettings.Default.MappedServicePlaceID.ToString());
                        }
                        strCmd.AppendLine(")");
                    }

                    // "Cash and Bank Type" keeps only cash and bank ledgers, "Unadjusted Credit
                    // Type" keeps only debtors and creditors, and any other value adds no ledger
                    // filter.
                    if (strBillFilter == "Cash and Bank Type")
                    {
                        strCmd.AppendLine("    AND (LT.vLedgerNature = N\'Cash in Hand\' OR LT.vLedgerNature = N\'Cash at Bank\')");
                    }
                    else if (strBillFilter == "Unadjusted Credit Type")
                    {
                        strCmd.AppendLine("    AND (LT.vLedgerNature = N\'Sundry Debtors\' OR LT.vLedgerNature = N\'Sundry Creditors\')");
                    }
                    // The inner query is given the name XX so the outer WHERE and ORDER BY can use
                    // its Adjusted, Amount and Bill aliases.
                    strCmd.AppendLine(")XX");

                    if (strBillFilter == "Unadjusted Credit Type")
                    {
                        // Keeps only credit bills whose adjusted amount is still below their
                        // amount, that is, bills not fully settled.
                        strCmd.AppendLine("WHERE (Adjusted < Amount)");
                    }
                    // The highest bill numbers come first, so TOP keeps the most recent show IDs.
                    strCmd.AppendLine("ORDER BY Bill DESC;");
                    _paramRecentBills.SqlCmd.CommandText = strCmd.ToString();
                    _paramRecentBills.ThreadSleepMillSec = 1000;
                    // The recent bills query runs on the background worker instead of on the UI
                    // thread.
                    bgwRecentBills.RunWorkerAsync();
                }
                else
                {
                    gbRecentSaleBills.Visible = false;
                    splitContainerRightMost.Panel2Collapsed = true;
                }
                #endregion
            }

            catch (Exception eX)
            {
                // Any failure is shown to the user, disables the form and is logged, with the
                // inner exception's message added when there is one; the method and class names
                // are taken by reflection.
                Msg.ShowError(eX.Message);
                DisableFormControl();
                var sbLogEvent = new StringBuilder(eX.Message);
                if (eX.InnerException != null)
                {
                    sbLogEvent.AppendLine();
                    sbLogEvent.AppendLine(eX.InnerException.Message);
                }
                _logHandler.LogEvent(sbLogEvent.ToString(), REventType.iTError,
                                     MethodBase.GetCurrentMethod().Name,
                                     MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The finally block also runs after the early returns above, so the connection is
                // closed on every path that opened it.
                if(dbh != null) dbh.CloseConnection();
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
