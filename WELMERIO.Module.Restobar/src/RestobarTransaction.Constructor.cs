/*
 * Sets up the restaurant or bar transaction form for one user. The constructor loads the user's
 * profile settings and chooses by mode the icon, logo, sale, cash, bank and gift-card ledgers,
 * store location and the "KOT" or "BOT" caption. It then removes tabs, context-menu items and save
 * buttons that the user's privileges, the settlement setting or the read-only flag do not allow.
 * The steps run in order: controls exist only after InitializeComponent, and ledger IDs are read
 * from the profile only after it has loaded. If loading the profile fails, the form is disabled
 * and the rest of setup is skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Collections.Generic;
using WELMERIO.Data.Structure;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Shared.Assets;
using WELMERIO.Windows.Native;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region === Private Fields ===

        private bool _bolAuditLogEnabled = true;
        /// <summary>
        /// Interval in seconds, 30 by default; nothing in this constructor changes it.
        /// </summary>
        private int _AUTO_REFRESH_TABLE_STATUS_FREQUENCY_SECOND = 30;
        private string _sLastSavedTableRef = "";
        /// <summary>
        /// Starts as "KOT" and is reassigned by mode below. It becomes the caption text in several
        /// labels and the header and DataPropertyName of the KBOT details column.
        /// </summary>
        private string _sKBOTName = "KOT";
        /// <summary>
        /// Both base lists are built once per instance, before the constructor body runs. The tax
        /// bases depend on whether GST is enabled in the cached company setting at that moment.
        /// </summary>
        private string[] _sArrDiscountBases = DiscountCalculationBases.GetBases;
        private string[] _sArrTaxBases = TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled);

        #endregion

        #region === Constructor ===

        public RestobarTransaction(RestobarMode restobarMode, RLogHandler logHandler, UserPrivilege upCurrentUser,
                                    bool bolIsProgramReadOnly, bool bolFrontDeskEnabled)
        {
            // Must come first, because every control used below is created here.
            this.InitializeComponent();
            panSwitchToFrontDesk.BackgroundImage = Images.FrontDesk;
            panSwitchToFrontDesk.Visible = bolFrontDeskEnabled;

            _restobarMode = restobarMode;
            _logHandler = logHandler;
            _upCurrentUser = upCurrentUser;
            _verAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

            this.SetPreferenceStyle();

            tsProgress.Visible = false;
            tslblProgress.Visible = false;
            tslblCurrentFinancialYear.Text = CachedCompanySetting.Default.CurrentFinancialYear;
            tslblCurrentFinancialYear.ToolTipText = "Financial Year# " + CachedCompanySetting.Default.CurrentFinancialYear;
            tslblInfo.Text = _upCurrentUser.UserName;
            tslblMsg.Text = "Ready";

            // Settlement availability is checked again below, where this same setting is one of
            // three required conditions.
            if (!RestobarSetting.Default.ShowSettlementTab)
            {
                tabControl.TabPages.Remove(tbpSettlement);
            }

            // The form takes the whole working area of the screen that holds an empty rectangle at
            // the origin, so it sits below or beside the taskbar instead of covering it.
            Rectangle workingArea = Screen.GetWorkingArea(new Rectangle());
            this.Location = workingArea.Location;
            this.Size = workingArea.Size;

            // The profile is keyed by user ID and supplies most of the mode-specific ledger and
            // location IDs read further down.
            _restProfileSetting = new RestobarProfileSetting(_upCurrentUser.UserID);
            try
            {
                _restProfileSetting.InitSettings();
            }
            catch (Exception excErr)
            {
                // On failure the constructor returns early. No privilege pruning or mode setup
                // happens, so the captions keep their "KOT" defaults and the Bar icon is never
                // applied.
                _logHandler.LogException(excErr);
                Msg.ShowError(excErr.Message);
                this.DisableFormControl();
                return;
            }

            // Grid rows whose sign cell is empty show the profile's default term sign.
            colTDSign.DefaultCellStyle.NullValue = _restProfileSetting.DefaultTermSign;

            // Checked only at the very end, so a user without this privilege still gets a fully
            // configured form that is then disabled.
            bool bolHasPrivilege;
            if (_restobarMode == RestobarMode.Bar)
            {
                this.Icon = Images.Bar_Icon;
                bolHasPrivilege = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.BarTransaction);
                _bolDateChangePrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.BarTransactionDateChange);
                _bolKBOTEditOrCancelPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.BarTransactionCancelBOT);
            }
            else
            {
                this.Icon = Images.Restaurant_Icon;
                bolHasPrivilege = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.RestaurantTransaction);
                _bolDateChangePrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.RestaurantTransactionDteChange);
                _bolKBOTEditOrCancelPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.RestaurantTransactionCancelKOT);
            }

            _bolShowSaleDocPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc);
            this.tsmiRSBShowSaleDoc.Enabled = _bolShowSaleDocPrivilegeAvailable;
            this.tsmiRSBPrintSaleBill.Enabled = _bolShowSaleDocPrivilegeAvailable;
            // Without the privilege the items are removed from the recent-bills menu as well as
            // disabled, so they do not appear at all.
            if (!_bolShowSaleDocPrivilegeAvailable)
            {
                ctxmnuRecentSaleBills.Items.Remove(tsmiRSBShowSaleDoc);
                ctxmnuRecentSaleBills.Items.Remove(tsmiRSBPrintSaleBill);
                ctxmnuRecentSaleBills.Items.Remove(tssRSBSaleBill);
            }

            _bolSaleAddPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocAdd);
            this.tsmiTSEstimatePrint.Enabled = _bolSaleAddPrivilegeAvailable;
            this.tsmiTSEstimatePrint.Visible = _bolSaleAddPrivilegeAvailable;
            this.tsmiTSBillGen.Enabled = _bolSaleAddPrivilegeAvailable;
            this.tsmiTSBillGen.Visible = _bolSaleAddPrivilegeAvailable;
            this.tssTSSepBillGen.Visible = _bolSaleAddPrivilegeAvailable;
            tlpBillGenerate.Enabled = _bolSaleAddPrivilegeAvailable;
            // Without permission to add sale documents, the bill-generation tab and its
            // table-status menu entries disappear, along with their separator.
            if (!_bolSaleAddPrivilegeAvailable)
            {
                ctxmnuTableStatus.Items.Remove(tssTSSepTableManage);
                ctxmnuTableStatus.Items.Remove(tsmiTSEstimatePrint);
                ctxmnuTableStatus.Items.Remove(tsmiTSBillGen);

                tabControl.TabPages.Remove(tbpBillGen);
            }

            _bolCashDocAddPrivilegeAvailable = _upCurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDocAdd);
            this.tsmiRSBReceivePaymentAgainstBill.Enabled = _bolCashDocAddPrivilegeAvailable;
            // Example: the setting is on and sale-add is granted but cash-add is not. Settlement
            // is then not allowed, so both the settlement and receive-payment items are removed,
            // and the separator goes too.
            bool bolIsSettlementAllowed = RestobarSetting.Default.ShowSettlementTab && _bolSaleAddPrivilegeAvailable
                && _bolCashDocAddPrivilegeAvailable;
            this.tsmiRSBBillSettlement.Enabled = bolIsSettlementAllowed;

            if (!bolIsSettlementAllowed)
            {
                ctxmnuRecentSaleBills.Items.Remove(tsmiRSBBillSettlement);
            }
            if (!_bolCashDocAddPrivilegeAvailable)
            {
                ctxmnuRecentSaleBills.Items.Remove(tsmiRSBReceivePaymentAgainstBill);
            }
            // The separator is removed only when both items it separates are gone; otherwise one
            // of them still needs it.
            if (!_bolCashDocAddPrivilegeAvailable && !bolIsSettlementAllowed)
            {
                ctxmnuRecentSaleBills.Items.Remove(tssRSBTranSec);
            }

            tsmiKSEditKBOT.Enabled = _bolKBOTEditOrCancelPrivilegeAvailable;
            tsmiKSEditKBOT.Visible = _bolKBOTEditOrCancelPrivilegeAvailable;
            tsmiKSCancelKBOT.Enabled = _bolKBOTEditOrCancelPrivilegeAvailable;
            tsmiKSCancelKBOT.Visible = _bolKBOTEditOrCancelPrivilegeAvailable;
            if (!_bolKBOTEditOrCancelPrivilegeAvailable)
            {
                this.ctxmnuKBOTDetails.Items.Remove(tsmiKSEditKBOT);
                this.ctxmnuKBOTDetails.Items.Remove(tsmiKSCancelKBOT);
            }

            // Read-only mode hides every save button, including settlement, no matter what
            // privileges the user has.
            if (bolIsProgramReadOnly)
            {
                cmdSaveKBOT.Enabled = false;
                cmdSavePrintKBOT.Enabled = false;
                cmdSaveBillGen.Enabled = false;
                cmdSavePrintBillGen.Enabled = false;

                cmdSaveKBOT.Visible = false;
                cmdSavePrintKBOT.Visible = false;
                cmdSaveBillGen.Visible = false;
                cmdSavePrintBillGen.Visible = false;

                cmdSaveSettlement.Visible = false;
                cmdSaveSettlement.Enabled = false;
            }

            // The product combo's grid asks for each cell value on demand through this handler.
            this.rcmbProducts.DataGridsObject.CellValueNeeded += new DataGridViewCellValueEventHandler(rcmbProducts_DataGridsObject_CellValueNeeded);

            // The details group box can flash its BackColor in gold. Its original colour returns
            // when the flash ends, and the animation stays usable for later runs.
            _awKBOTDetails = new RAnimation(gbKBOTDetailsByTableRef, true, "BackColor");
            _awKBOTDetails.RestoreColorChangeOnDone = true;
            _awKBOTDetails.DisableAnimationOnComplete = false;
            _awKBOTDetails.AnimationColor = Color.Gold;

            // Bar and restaurant keep separate ledgers. Sale, cash and location come from the
            // per-user profile, while bank-card and gift-card ledgers come from the global
            // setting.
            if (_restobarMode == RestobarMode.Bar)
            {
                _sKBOTName = "BOT";
                _iSaleDocLedgerID = _restProfileSetting.SaleLedgerIDModeBar;
                _iDefaultCashLedgerID = _restProfileSetting.CashLedgerIDModeBar;
                _iDefaultBankCardLedgerID = RestobarSetting.Default.BankLedgerIDModeBar;
                _iDefaultGiftCardBankLedgerID = RestobarSetting.Default.GiftCardLedgerIDModeBar;
                _iStoreLocationID = _restProfileSetting.LocationIDModeBar;
                pbLogo.BackgroundImage = Images.Bar;
            }
            else
            {
                _sKBOTName = "KOT";
                _iSaleDocLedgerID = _restProfileSetting.SaleLedgerIDModeRestaurant;
                _iDefaultCashLedgerID = _restProfileSetting.CashLedgerIDModeRestaurant;
                _iDefaultBankCardLedgerID = RestobarSetting.Default.BankLedgerIDModeRestaurant;
                _iDefaultGiftCardBankLedgerID = RestobarSetting.Default.GiftCardLedgerIDModeRestaurant;
                _iStoreLocationID = _restProfileSetting.LocationIDModeRestaurant;
                pbLogo.BackgroundImage = Images.Restaurant;
            }
            gbKBOTDetailsByTableRef.Text = string.Format("Table/Ref.: {0} Details", _sKBOTName);
            tbpKBOTEntry.Text = " " + _sKBOTName + " Entry   [F6]";
            lblKBOTListCaption.Text = _sKBOTName + " List";

            colKBOTDetailsSL.HeaderText = _sKBOTName;
            // The column binds to a data property named "KOT" or "BOT", so the bound data must
            // expose a member with the matching name.
            colKBOTDetailsSL.DataPropertyName = _sKBOTName;

            // Runs last, after all other setup, so the disabled form still shows the right mode,
            // captions and pruned menus.
            if (!bolHasPrivilege)
            {
                this.DisableFormControl();
            }
        }

        #endregion
    }
}
