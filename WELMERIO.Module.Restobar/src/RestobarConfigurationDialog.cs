/*
 * Loads the restobar settings held in RestobarSetting.Default into the dialog's controls, fills
 * the ledger, location, service-place and term-ledger combo boxes from the database, and writes
 * every control back and saves when OK is pressed. Form_Load opens the DBH connection kept in
 * _dbh. The list fillers and the stock-deduction check reuse that connection, and Form_FormClosed
 * closes it. Every editable control's change event sets _bolSettingChanged, which Form_FormClosing
 * uses to ask before discarding edits. Combo items are either FieldAlise (stored value plus
 * display text) or MyItem (name plus long id), and cmdOK_Click casts each combo's selection back
 * to the same type it was filled with.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.Restobar
{
    public partial class RestobarConfigurationDialog : FormExtended
    {
        /// <summary>
        /// Set by SettingChanged on any edit. Form_Load clears it after populating the controls,
        /// because its own assignments raise the same change events. cmdOK_Click clears it again
        /// after a successful save.
        /// </summary>
        private bool _bolSettingChanged;

        /// <summary>
        /// Created in Form_Load and shared by every list query. It stays null if Form_Load returns
        /// before creating it, which is why Form_FormClosed checks it.
        /// </summary>
        private DBH _dbh;
        private RLogHandler _logHandler;

        public RestobarConfigurationDialog(RLogHandler logHandler)
        {
            InitializeComponent();

            _logHandler = logHandler;

            // Both borderless read-only boxes show the folder that InitDraftKOTBOTTemplateDLLList
            // scans for draft format DLLs, so the user can see where the listed formats come from.
            txtKOTDraftTemplatePath.Text = Application.StartupPath + @"\DraftKOTBOTFormat\";
            txtBOTDraftTemplatePath.Text = Application.StartupPath + @"\DraftKOTBOTFormat\";
        }

        #region FORM EVETNS

        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                // With the module off, the dialog still opens but its tabs and OK are disabled, so
                // nothing can be saved. No connection is made, so _dbh stays null.
                if (!CachedCompanySetting.Default.IsRestobarModuleEnabled)
                {
                    tabCtrl.Enabled = false;
                    Msg.ShowError(@"Restobar module is not enabled!");
                    cmdOK.Enabled = false;
                    return;
                }

                // The finally block restores the cursor on every exit, including the early return
                // after a failed connection.
                Cursor.Current = Cursors.WaitCursor;

                _dbh = new DBH("Restobar Configuration Connection");
                Exception ex = null;

                // GetConnection signals failure by returning null and filling ex through the ref
                // parameter. The outer and inner messages are logged, while the user only sees a
                // generic message.
                if (_dbh.GetConnection(ref ex) == null)
                {
                    StringBuilder sbMsg = new StringBuilder(ex.Message);

                    if (ex.InnerException != null)
                    {
                        sbMsg.AppendLine();
                        sbMsg.AppendLine(ex.InnerException.Message);
                    }

                    _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError,
                        MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);

                    tabCtrl.Enabled = false;
                    Msg.ShowError(@"Connection to the database failed!");
                    cmdOK.Enabled = false;

                    return;
                }

                // Each entry stores the enum member name as its FieldValue.
                // SelectLedgerDisplayMode and GetSelectedLedgerDisplayMode map between the enum
                // and the combo by comparing and parsing that name.
                FieldAlise fldAliseDoNotDisplay = new FieldAlise(LedgerBalanceDisplayMode.NoDisplay.ToString(),
                    @"Do Not Display");

                FieldAlise fldAliseExceptCashBank = new FieldAlise(LedgerBalanceDisplayMode.ExceptCashBank.ToString(),
                    @"Except Cash-Bank");

                FieldAlise fldAliseDisplayAll = new FieldAlise(LedgerBalanceDisplayMode.Display.ToString(),
                    @"Display All");

                cmbRestobarLedgerBalance.Items.Add(fldAliseDoNotDisplay);
                cmbRestobarLedgerBalance.Items.Add(fldAliseExceptCashBank);
                cmbRestobarLedgerBalance.Items.Add(fldAliseDisplayAll);

                chkModeRestaurant.Checked = RestobarSetting.Default.ModeEnabledRestaurant;
                chkModeBar.Checked = RestobarSetting.Default.ModeEnabledBar;

                // Index 0 is "Graphic / Window" and index 1 is "Draft / Dot Matrix" in the
                // designer's item list, and cmdOK_Click reads the index back the same way. Setting
                // SelectedIndex in code does not raise SelectionChangeCommitted, so the two group
                // boxes are enabled here directly, with only one active at a time.
                cmbKOTPrintMode.SelectedIndex = (RestobarSetting.Default.KOTPrintModeDraft ? 1 : 0);
                gbKOTWinPrint.Enabled = !RestobarSetting.Default.KOTPrintModeDraft;
                gbKOTDraftPrint.Enabled = RestobarSetting.Default.KOTPrintModeDraft;

                txtKOTSlipTemplate.Text = RestobarSetting.Default.KOTTemplateFile;
                txtKOTDraftPrintBatchFile.Text = RestobarSetting.Default.KOTDraftPrintCmdFile;
                // The stored setting is a bare DLL file name, which is matched case-insensitively
                // against the files found in the folder.
                InitDraftKOTBOTTemplateDLLList(cmbKOTDraftBillDLLFormat,
                    Application.StartupPath + @"\DraftKOTBOTFormat", RestobarSetting.Default.KOTDraftTemplateFile);

                // NumericUpDown.Value throws for a stored count outside the designer's 1..10
                // range. That sends control to the catch below with OK still disabled.
                numudKOTPrintCopy.Value = RestobarSetting.Default.KOTPrintCopy;

                cmbBOTPrintMode.SelectedIndex = (RestobarSetting.Default.BOTPrintModeDraft ? 1 : 0);
                gbBOTWinPrint.Enabled = !RestobarSetting.Default.BOTPrintModeDraft;
                gbBOTDraftPrint.Enabled = RestobarSetting.Default.BOTPrintModeDraft;

                txtBOTSlipTemplate.Text = RestobarSetting.Default.BOTTemplateFile;
                txtBOTDraftPrintBatchFile.Text = RestobarSetting.Default.BOTDraftPrintCmdFile;
                InitDraftKOTBOTTemplateDLLList(cmbBOTDraftBillDLLFormat,
                    Application.StartupPath + @"\DraftKOTBOTFormat", RestobarSetting.Default.BOTDraftTemplateFile);

                numudBOTPrintCopy.Value = RestobarSetting.Default.BOTPrintCopy;

                txtEstimateSlipTemplate.Text = RestobarSetting.Default.EstimateTemplateFile;
                numudEstimatePrintCopy.Value = RestobarSetting.Default.EstimatePrintCopy;
                chkRestobarEnableAdditionalPartyData.Checked = RestobarSetting.Default.RestobarAdditionalPartyData;
                chkRestobarAllowZeroValues.Checked = RestobarSetting.Default.RestobarAllowZeroValues;
                chkRestobarEnableRemarks.Checked = RestobarSetting.Default.RestobarRemarks;
                chkRestobarEnableMasterSaleDiscount.Checked = RestobarSetting.Default.RestobarDiscountMasterEnabled;
                chkRestobarEnableMasterRate.Checked = RestobarSetting.Default.RestobarRateMasterEnabled;
                chkRestobarEnableProductionFormula.Checked =
                    RestobarSetting.Default.RestobarEnableProductionFormula;
                chkRestobarEnableAudit.Checked = RestobarSetting.Default.RestobarEnableAudit;
                chkRestobarEnableBillingTender.Checked = RestobarSetting.Default.RestobarShowTenderDialogBilling;
                chkRestobarEnableFinalSettlementTender.Checked =
                    RestobarSetting.Default.RestobarShowTenderDialogFinalSettlement;
                chkRestobarEnableProductPopup.Checked = RestobarSetting.Default.RestobarPopupProductSelection;
                chkToggleSearchBehavior.Checked = RestobarSetting.Default.RestobarPopupToggleSearchBehavior;
                chkRestobarPromptSlipSelection.Checked = RestobarSetting.Default.PromptSlipSelection;
                chkRestobarDeductStockOnOrder.Checked = RestobarSetting.Default.DeductStockOnOrder;
                chkRestobarShowSettlementTab.Checked = RestobarSetting.Default.ShowSettlementTab; 
                chkRestobarEnableCashDiscountInput.Checked = RestobarSetting.Default.CashDiscountInputEnable;
                chkRestobarEnableTermInput.Checked = RestobarSetting.Default.TermInputEnable;

                // Each filler clears and refills its combos and puts an id-0 entry first. It then
                // selects the row whose id equals the stored setting, so a stored id that no
                // longer exists falls back to the first entry.
                InitSetSaleLedgerListsFromDBForRestobar();
                InitSetCashLedgerListsFromDBForRestobar();
                InitSetBankLedgerListsFromDBForRestobar();
                InitSetGiftCardLedgerListsFromDBForRestobar();
                InitSetLocationListsFromDBForRestobar();

                InitSetServicePlaceListsFromDB();
                InitSetDefaultPartyLedgerForRestroFromDB();

                InitSetDefaultTermLedgerForRestroFromDB();
                // These three combos use DropDownList, so assigning Text selects the item with
                // that text. cmdOK_Click saves the same Text values back.
                cmbRestobarDefaultTermSign.Text = RestobarSetting.Default.DefaultTermSign;
                cmbRestoLastBillCount.Text = RestobarSetting.Default.LastBillDisplayCount.ToString();
                cmbRestoLastBillType.Text = RestobarSetting.Default.LastBillDisplayType;
                chkRestobarShowProductBalance.Checked = RestobarSetting.Default.RestobarShowProductBalance;
                SelectLedgerDisplayMode(cmbRestobarLedgerBalance,
                    RestobarSetting.Default.RestoBarLedgerDisplayMode);

                // The stock-deduction option can be changed only while no KOT row is still without
                // a sale document.
                chkRestobarDeductStockOnOrder.Enabled = IsDeductionOnOrderOptionCanbeChanged();

                // Clearing the flag last discards the change events raised by the assignments
                // above. OK is enabled only when every step in the try has succeeded, because it
                // starts disabled in the designer.
                _bolSettingChanged = false;
                cmdOK.Enabled = true;
            }
            catch (Exception ex)
            {
                // Because enabling OK is the last step of the try, any exception here leaves the
                // form open but unable to save.
                Msg.ShowError(ex.Message);

                StringBuilder sbMsg = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                                                         MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Giving OK the focus on first display means Enter triggers it right away.
            cmdOK.Select();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so F10 or Ctrl+S reach the form before the focused
            // control. SuppressKeyPress stops the key from also reaching that control.
            if (e.KeyCode == Keys.F10 || e.Control && e.KeyCode == Keys.S)
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checking cmdOK.Enabled skips the prompt after a failed load, since nothing could be
            // saved then. Only Yes closes the form; No and Cancel both keep it open.
            if (_bolSettingChanged && cmdOK.Enabled)
            {
                if (Msg.AskQuestion(
                    @"Are you sure to close the form without saving changes?",
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Errors while closing the connection are swallowed so that closing the form cannot
            // fail.
            try
            {
                if (_dbh != null)
                {
                    _dbh.CloseConnection();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes every control back to RestobarSetting in the order Form_Load read them, saves,
        /// and closes the dialog with OK so the caller re-applies its menu settings.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateForm only resets the working directory and returns true, so saving
                // continues.
                if (!ValidateForm())
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                RestobarSetting.Default.ModeEnabledRestaurant = chkModeRestaurant.Checked;
                RestobarSetting.Default.ModeEnabledBar = chkModeBar.Checked;

                RestobarSetting.Default.KOTPrintModeDraft = (cmbKOTPrintMode.SelectedIndex == 1);
                RestobarSetting.Default.KOTTemplateFile = txtKOTSlipTemplate.Text;
                RestobarSetting.Default.KOTDraftPrintCmdFile = txtKOTDraftPrintBatchFile.Text;
                // A draft format combo with no selection, from a missing folder or an unmatched
                // stored name, saves an empty string. Otherwise it saves the DLL's real file name
                // from FieldValue, not its friendly display text.
                RestobarSetting.Default.KOTDraftTemplateFile = (cmbKOTDraftBillDLLFormat.SelectedIndex < 0) ? ""
                    : ((FieldAlise) cmbKOTDraftBillDLLFormat.SelectedItem).FieldValue;
                // The value is always a whole number from 1 to 10, given the designer's range and
                // default increment, so the int cast keeps it exactly.
                RestobarSetting.Default.KOTPrintCopy = (int) numudKOTPrintCopy.Value;

                RestobarSetting.Default.BOTPrintModeDraft = (cmbBOTPrintMode.SelectedIndex == 1);
                RestobarSetting.Default.BOTTemplateFile = txtBOTSlipTemplate.Text;
                RestobarSetting.Default.BOTDraftPrintCmdFile = txtBOTDraftPrintBatchFile.Text;
                RestobarSetting.Default.BOTDraftTemplateFile = (cmbBOTDraftBillDLLFormat.SelectedIndex < 0) ? ""
                    : ((FieldAlise) cmbBOTDraftBillDLLFormat.SelectedItem).FieldValue;
                RestobarSetting.Default.BOTPrintCopy = (int) numudBOTPrintCopy.Value;

                RestobarSetting.Default.EstimateTemplateFile = txtEstimateSlipTemplate.Text;
                RestobarSetting.Default.EstimatePrintCopy = (int) numudEstimatePrintCopy.Value;
                RestobarSetting.Default.RestobarAdditionalPartyData = chkRestobarEnableAdditionalPartyData.Checked;
                RestobarSetting.Default.RestobarAllowZeroValues = chkRestobarAllowZeroValues.Checked;
                RestobarSetting.Default.RestobarRemarks = chkRestobarEnableRemarks.Checked;
                RestobarSetting.Default.RestobarDiscountMasterEnabled = chkRestobarEnableMasterSaleDiscount.Checked;
                RestobarSetting.Default.RestobarRateMasterEnabled = chkRestobarEnableMasterRate.Checked;
                RestobarSetting.Default.RestobarEnableProductionFormula = chkRestobarEnableProductionFormula.Checked;
                RestobarSetting.Default.RestobarEnableAudit = chkRestobarEnableAudit.Checked;
                RestobarSetting.Default.RestobarShowTenderDialogBilling = chkRestobarEnableBillingTender.Checked;
                RestobarSetting.Default.RestobarShowTenderDialogFinalSettlement = chkRestobarEnableFinalSettlementTender.Checked;
                RestobarSetting.Default.RestobarPopupProductSelection = chkRestobarEnableProductPopup.Checked;
                RestobarSetting.Default.RestobarPopupToggleSearchBehavior = chkToggleSearchBehavior.Checked;
                RestobarSetting.Default.PromptSlipSelection = chkRestobarPromptSlipSelection.Checked;
                RestobarSetting.Default.DeductStockOnOrder = chkRestobarDeductStockOnOrder.Checked;
                RestobarSetting.Default.ShowSettlementTab = chkRestobarShowSettlementTab.Checked;
                RestobarSetting.Default.CashDiscountInputEnable = chkRestobarEnableCashDiscountInput.Checked;
                RestobarSetting.Default.TermInputEnable = chkRestobarEnableTermInput.Checked;

                // Form_Load leaves each of these combos with a selection, and OK is enabled only
                // after Form_Load completes. An "Undefined" selection saves id 0, and a
                // default-location selection also saves 0.
                RestobarSetting.Default.SaleLedgerIDModeRestaurant = ((MyItem) cmbDefaultSaleLedgerRestaurant.SelectedItem).MyLong;
                RestobarSetting.Default.SaleLedgerIDModeBar = ((MyItem) cmbDefaultSaleLedgerBar.SelectedItem).MyLong;
                RestobarSetting.Default.CashLedgerIDModeRestaurant = ((MyItem) cmbDefaultCashLedgerRestaurant.SelectedItem).MyLong;
                RestobarSetting.Default.CashLedgerIDModeBar = ((MyItem) cmbDefaultCashLedgerBar.SelectedItem).MyLong;
                RestobarSetting.Default.BankLedgerIDModeRestaurant = ((MyItem) cmbDefaultBankLedgerRestaurant.SelectedItem).MyLong;
                RestobarSetting.Default.BankLedgerIDModeBar = ((MyItem) cmbDefaultBankLedgerBar.SelectedItem).MyLong;
                RestobarSetting.Default.GiftCardLedgerIDModeRestaurant = ((MyItem) cmbDefaultGiftCardLedgerRestaurant.SelectedItem).MyLong;
                RestobarSetting.Default.GiftCardLedgerIDModeBar = ((MyItem) cmbDefaultGiftCardLedgerBar.SelectedItem).MyLong;
                RestobarSetting.Default.LocationIDModeRestaurant = ((MyItem) cmbDefaultLocationRestaurant.SelectedItem).MyLong;
                RestobarSetting.Default.LocationIDModeBar = ((MyItem) cmbDefaultLocationBar.SelectedItem).MyLong;

                RestobarSetting.Default.DefaultServicePlaceID = ((MyItem) cmbDefaultServicePlace.SelectedItem).MyLong;
                RestobarSetting.Default.DefaultPartyLedgerID = ((MyItem) cmbDefaultRestobarParty.SelectedItem).MyLong;
                RestobarSetting.Default.DefaultTermLedgerID = ((MyItem) cmbDefaultRestobarTermLedger.SelectedItem).MyLong;
                RestobarSetting.Default.DefaultTermSign = cmbRestobarDefaultTermSign.Text;
                // The text is one of the designer's fixed items "0" to "100" in steps of ten, or
                // the stored count that Form_Load assigned.
                RestobarSetting.Default.LastBillDisplayCount = Convert.ToInt32(cmbRestoLastBillCount.Text);
                RestobarSetting.Default.LastBillDisplayType = cmbRestoLastBillType.Text;
                RestobarSetting.Default.RestobarShowProductBalance = chkRestobarShowProductBalance.Checked;
                RestobarSetting.Default.RestoBarLedgerDisplayMode = GetSelectedLedgerDisplayMode(cmbRestobarLedgerBalance);

                // Save runs before the flag is cleared and DialogResult is set. If it throws, the
                // catch shows the error and the dialog stays open with the edits still marked as
                // unsaved.
                RestobarSetting.Default.Save();

                _bolSettingChanged = false;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbMsg = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                                                         MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A single handler is wired to the change event of every editable control in the designer.
        /// It never clears the flag.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
        }

        #endregion

        #region KOT/BOT AND OTHER SLIPS CONTROL EVENT

        private void cmdKOTSlipTemplate_Click(object sender, EventArgs e)
        {
            // All three slip browsers start in the same Crystal Reports folder under the startup
            // directory when the current path is missing.
            BrowseTemplateFile(txtKOTSlipTemplate, Application.StartupPath + @"\CReports\Misc Slips Formats");
        }

        private void cmdBOTSlipTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtBOTSlipTemplate, Application.StartupPath + @"\CReports\Misc Slips Formats");
        }

        private void cmdEstimateSlipTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtEstimateSlipTemplate, Application.StartupPath + @"\CReports\Misc Slips Formats");
        }

        private void cmbKOTPrintMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // This event fires only when the user commits a choice, not when Form_Load sets the
            // index. The pair of Enabled assignments mirrors the one made in Form_Load.
            bool useDraft = cmbKOTPrintMode.SelectedIndex == 1;
            gbKOTWinPrint.Enabled = !useDraft;
            gbKOTDraftPrint.Enabled = useDraft;
        }

        private void cmbBOTPrintMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bool useDraft = cmbBOTPrintMode.SelectedIndex == 1;
            gbBOTWinPrint.Enabled = !useDraft;
            gbBOTDraftPrint.Enabled = useDraft;
        }

        private void cmdKOTBrowseBatchFile_Click(object sender, EventArgs e)
        {
            // Both print command browsers default to the Command folder under the startup
            // directory. The dialog's filter offers .bat and .exe files.
            BrowsePrintCmdFile(txtKOTDraftPrintBatchFile, Application.StartupPath + @"\Command");
        }

        private void cmdBOTBrowseBatchFile_Click(object sender, EventArgs e)
        {
            BrowsePrintCmdFile(txtBOTDraftPrintBatchFile, Application.StartupPath + @"\Command");
        }

        /// <summary>
        /// Lists every top-level *.dll in sPath as a FieldAlise whose value is the real file name
        /// and whose text is a friendly name. It selects the one equal to sSelectTemplateFile,
        /// ignoring case. A missing folder leaves the combo empty with no selection. Errors are
        /// shown but not rethrown, so Form_Load carries on.
        /// </summary>
        private void InitDraftKOTBOTTemplateDLLList(ComboBox cmbDraftTemplateDLLFormat, string sPath, string sSelectTemplateFile)
        {
            try
            {
                cmbDraftTemplateDLLFormat.Items.Clear();

                DirectoryInfo diTemplateDLLInfo = new DirectoryInfo(sPath);
                if (!diTemplateDLLInfo.Exists)
                {
                    return;
                }

                FileInfo[] fileinfoArray =
                    diTemplateDLLInfo.GetFiles("*.dll", SearchOption.TopDirectoryOnly);

                string sFileName;
                int iNdx;
                int iAdded;
                int iSelectedItemNdx = -1;

                for (int ndx = 0; ndx < fileinfoArray.Length; ndx++)
                {
                    // The display text is the helper's friendly form of the file name, cut at its
                    // last dot. The iNdx > 0 test keeps a name that starts with its only dot whole
                    // instead of reducing it to an empty string.
                    sFileName = DBH.GetUserFriendlyDBColName(fileinfoArray[ndx].Name);
                    iNdx = sFileName.LastIndexOf('.');

                    if (iNdx > 0)
                    {
                        sFileName = sFileName.Substring(0, iNdx);
                    }

                    iAdded = cmbDraftTemplateDLLFormat.Items.Add(
                        new FieldAlise(fileinfoArray[ndx].Name, sFileName));

                    if (fileinfoArray[ndx].Name.ToLower() == sSelectTemplateFile.ToLower())
                    {
                        iSelectedItemNdx = iAdded;
                    }
                }

                // This stays -1 when no file matched, leaving nothing selected, and cmdOK_Click
                // then saves an empty name.
                cmbDraftTemplateDLLFormat.SelectedIndex = iSelectedItemNdx;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }
        #endregion

        #region MY METHODS

        /// <summary>
        /// Scans the items in order, comparing each FieldValue with the enum name. If none matches
        /// it selects index 0, which is "Do Not Display" in the order Form_Load adds the entries.
        /// </summary>
        private void SelectLedgerDisplayMode(ComboBox cmbDocLedgerBalance,
            LedgerBalanceDisplayMode ledgerBalanceDisplayMode)
        {
            for (int i = 0; i < cmbDocLedgerBalance.Items.Count; i++)
            {
                if (((FieldAlise) cmbDocLedgerBalance.Items[i]).FieldValue ==
                    ledgerBalanceDisplayMode.ToString())
                {
                    cmbDocLedgerBalance.SelectedIndex = i;
                    return;
                }
            }

            cmbDocLedgerBalance.SelectedIndex = 0;
        }

        private LedgerBalanceDisplayMode GetSelectedLedgerDisplayMode(ComboBox cmbDocLedgerBalance)
        {
            // No selection reads as NoDisplay.
            if (cmbDocLedgerBalance.SelectedIndex < 0)
            {
                return LedgerBalanceDisplayMode.NoDisplay;
            }

            FieldAlise fldAlise = (FieldAlise) cmbDocLedgerBalance.SelectedItem;
            // FieldValue was produced by the enum's ToString in Form_Load, so Enum.Parse returns
            // the same member exactly.
            return ((LedgerBalanceDisplayMode) Enum.Parse(typeof (LedgerBalanceDisplayMode), fldAlise.FieldValue));
        }

        /// <summary>
        /// Fills the Restaurant and Bar sale-ledger combos from a single query for ledgers whose
        /// type nature is Sales, ordered by name. The same MyItem objects are added to both combos.
        /// </summary>
        private void InitSetSaleLedgerListsFromDBForRestobar()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendLine(@"SELECT GL.vLedgerName,");
            sbSql.AppendLine(@" GL.iLedgerID");
            sbSql.AppendLine(@"FROM GLedger AS GL");
            sbSql.AppendLine(@"INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSql.AppendLine(@"WHERE (LT.vLedgerNature = N'Sales')");
            sbSql.AppendLine(@"ORDER BY GL.vLedgerName");

            long iDefaultSaleLedgerIDRestaurant = RestobarSetting.Default.SaleLedgerIDModeRestaurant;
            long iDefaultSaleLedgerIDBar = RestobarSetting.Default.SaleLedgerIDModeBar;

            cmbDefaultSaleLedgerRestaurant.Items.Clear();
            cmbDefaultSaleLedgerBar.Items.Clear();

            // The id-0 "Undefined" entry sits at index 0 and stays selected unless a row's id
            // equals the stored setting. A stored 0 therefore shows as Undefined.
            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultSaleLedgerRestaurant.Items.Add(myItem);
            cmbDefaultSaleLedgerBar.Items.Add(myItem);

            cmbDefaultSaleLedgerRestaurant.SelectedIndex = 0;
            cmbDefaultSaleLedgerBar.SelectedIndex = 0;

            // A null table leaves only the Undefined entry in each combo.
            DataTable dt = _dbh.GetInitedDataTableObject(sbSql.ToString(), true);
            if (dt != null)
            {
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    long iID = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                    myItem = new MyItem(dt.Rows[iRow]["vLedgerName"].ToString(), iID);

                    if (iDefaultSaleLedgerIDRestaurant == iID)
                    {
                        // Items.Add returns the new index, so the matching row is appended and
                        // selected in one step. For example, with stored id 7 on the third row,
                        // Undefined sits at 0 and the row lands at index 3.
                        cmbDefaultSaleLedgerRestaurant.SelectedIndex = cmbDefaultSaleLedgerRestaurant.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultSaleLedgerRestaurant.Items.Add(myItem);
                    }

                    if (iDefaultSaleLedgerIDBar == iID)
                    {
                        cmbDefaultSaleLedgerBar.SelectedIndex = cmbDefaultSaleLedgerBar.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultSaleLedgerBar.Items.Add(myItem);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the sale-ledger filler, for ledgers whose type nature is
        /// Cash in Hand.
        /// </summary>
        private void InitSetCashLedgerListsFromDBForRestobar()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendLine(@"SELECT GL.vLedgerName,");
            sbSql.AppendLine(@" GL.iLedgerID");
            sbSql.AppendLine(@"FROM GLedger AS GL");
            sbSql.AppendLine(@"INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSql.AppendLine(@"WHERE (LT.vLedgerNature = N'Cash in Hand')");
            sbSql.AppendLine(@"ORDER BY GL.vLedgerName");

            // Reading both stored ids before clearing the combos keeps the comparison independent
            // of the item changes below.
            long iDefaultCashLedgerIDRestaurant = RestobarSetting.Default.CashLedgerIDModeRestaurant;
            long iDefaultCashLedgerIDBar = RestobarSetting.Default.CashLedgerIDModeBar;

            cmbDefaultCashLedgerRestaurant.Items.Clear();
            cmbDefaultCashLedgerBar.Items.Clear();

            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultCashLedgerRestaurant.Items.Add(myItem);
            cmbDefaultCashLedgerBar.Items.Add(myItem);

            cmbDefaultCashLedgerRestaurant.SelectedIndex = 0;
            cmbDefaultCashLedgerBar.SelectedIndex = 0;

            DataTable dt = _dbh.GetInitedDataTableObject(sbSql.ToString(), true);
            if (dt != null)
            {
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    long iID = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                    myItem = new MyItem(dt.Rows[iRow]["vLedgerName"].ToString(), iID);

                    if (iDefaultCashLedgerIDRestaurant == iID)
                    {
                        cmbDefaultCashLedgerRestaurant.SelectedIndex = cmbDefaultCashLedgerRestaurant.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultCashLedgerRestaurant.Items.Add(myItem);
                    }

                    if (iDefaultCashLedgerIDBar == iID)
                    {
                        cmbDefaultCashLedgerBar.SelectedIndex = cmbDefaultCashLedgerBar.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultCashLedgerBar.Items.Add(myItem);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern, for ledgers whose type nature is Cash at Bank.
        /// </summary>
        private void InitSetBankLedgerListsFromDBForRestobar()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendLine(@"SELECT GL.vLedgerName,");
            sbSql.AppendLine(@" GL.iLedgerID");
            sbSql.AppendLine(@"FROM GLedger AS GL");
            sbSql.AppendLine(@"INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSql.AppendLine(@"WHERE (LT.vLedgerNature = N'Cash at Bank')");
            sbSql.AppendLine(@"ORDER BY GL.vLedgerName");

            long iDefaultBankLedgerIDRestaurant = RestobarSetting.Default.BankLedgerIDModeRestaurant;
            long iDefaultBankLedgerIDBar = RestobarSetting.Default.BankLedgerIDModeBar;

            cmbDefaultBankLedgerRestaurant.Items.Clear();
            cmbDefaultBankLedgerBar.Items.Clear();

            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultBankLedgerRestaurant.Items.Add(myItem);
            cmbDefaultBankLedgerBar.Items.Add(myItem);

            cmbDefaultBankLedgerRestaurant.SelectedIndex = 0;
            cmbDefaultBankLedgerBar.SelectedIndex = 0;

            DataTable dt = _dbh.GetInitedDataTableObject(sbSql.ToString(), true);
            if (dt != null)
            {
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    long iID = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                    myItem = new MyItem(dt.Rows[iRow]["vLedgerName"].ToString(), iID);

                    if (iDefaultBankLedgerIDRestaurant == iID)
                    {
                        cmbDefaultBankLedgerRestaurant.SelectedIndex =
                            cmbDefaultBankLedgerRestaurant.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultBankLedgerRestaurant.Items.Add(myItem);
                    }

                    if (iDefaultBankLedgerIDBar == iID)
                    {
                        cmbDefaultBankLedgerBar.SelectedIndex = cmbDefaultBankLedgerBar.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultBankLedgerBar.Items.Add(myItem);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the bank-ledger query narrowed to names containing "Card", so its list is a subset
        /// of the bank-card combo's list.
        /// </summary>
        private void InitSetGiftCardLedgerListsFromDBForRestobar()
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.AppendLine(@"SELECT GL.vLedgerName,");
            sbSql.AppendLine(@" GL.iLedgerID");
            sbSql.AppendLine(@"FROM GLedger AS GL");
            sbSql.AppendLine(@"INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSql.AppendLine(@"WHERE (LT.vLedgerNature = N'Cash at Bank') AND (GL.vLedgerName LIKE N'%Card%')");
            sbSql.AppendLine(@"ORDER BY GL.vLedgerName");

            long iDefaultGiftCardLedgerIDRestaurant = RestobarSetting.Default.GiftCardLedgerIDModeRestaurant;
            long iDefaultGiftCardLedgerIDBar = RestobarSetting.Default.GiftCardLedgerIDModeBar;

            cmbDefaultGiftCardLedgerRestaurant.Items.Clear();
            cmbDefaultGiftCardLedgerBar.Items.Clear();

            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultGiftCardLedgerRestaurant.Items.Add(myItem);
            cmbDefaultGiftCardLedgerBar.Items.Add(myItem);

            cmbDefaultGiftCardLedgerRestaurant.SelectedIndex = 0;
            cmbDefaultGiftCardLedgerBar.SelectedIndex = 0;

            DataTable dt = _dbh.GetInitedDataTableObject(sbSql.ToString(), true);
            if (dt != null)
            {
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    long iID = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                    myItem = new MyItem(dt.Rows[iRow]["vLedgerName"].ToString(), iID);

                    if (iDefaultGiftCardLedgerIDRestaurant == iID)
                    {
                        cmbDefaultGiftCardLedgerRestaurant.SelectedIndex =
                            cmbDefaultGiftCardLedgerRestaurant.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultGiftCardLedgerRestaurant.Items.Add(myItem);
                    }

                    if (iDefaultGiftCardLedgerIDBar == iID)
                    {
                        cmbDefaultGiftCardLedgerBar.SelectedIndex = cmbDefaultGiftCardLedgerBar.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultGiftCardLedgerBar.Items.Add(myItem);
                    }
                }
            }
        }

        /// <summary>
        /// The first entry is the company's default store location with id 0, so a stored 0 selects
        /// the default store rather than an "Undefined" entry.
        /// </summary>
        private void InitSetLocationListsFromDBForRestobar()
        {
            long iDefaultLocationIDRestaurant = RestobarSetting.Default.LocationIDModeRestaurant;
            long iDefaultLocationIDBar = RestobarSetting.Default.LocationIDModeBar;

            cmbDefaultLocationRestaurant.Items.Clear();
            cmbDefaultLocationBar.Items.Clear();

            MyItem myItem = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);

            cmbDefaultLocationRestaurant.Items.Add(myItem);
            cmbDefaultLocationBar.Items.Add(myItem);

            cmbDefaultLocationRestaurant.SelectedIndex = 0;
            cmbDefaultLocationBar.SelectedIndex = 0;

            // The query has no ORDER BY, so locations appear in whatever order the database
            // returns them.
            string sQuery = @"SELECT iLocationID, vLocationName FROM Location";

            DataTable dt = _dbh.GetInitedDataTableObject(sQuery, true);

            if (dt != null)
            {
                for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                {
                    long iID = Convert.ToInt64(dt.Rows[iRow]["iLocationID"]);
                    myItem = new MyItem(dt.Rows[iRow]["vLocationName"].ToString(), iID);

                    if (iDefaultLocationIDRestaurant == iID)
                    {
                        cmbDefaultLocationRestaurant.SelectedIndex = cmbDefaultLocationRestaurant.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultLocationRestaurant.Items.Add(myItem);
                    }

                    if (iDefaultLocationIDBar == iID)
                    {
                        cmbDefaultLocationBar.SelectedIndex = cmbDefaultLocationBar.Items.Add(myItem);
                    }
                    else
                    {
                        cmbDefaultLocationBar.Items.Add(myItem);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the ledger fillers, this leaves no selection until a row matches. It falls back
        /// to index 0 either when the table is empty or after the loop if no row matched.
        /// </summary>
        private void InitSetServicePlaceListsFromDB()
        {
            long iDefaultServicePlaceID = RestobarSetting.Default.DefaultServicePlaceID;

            cmbDefaultServicePlace.Items.Clear();

            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultServicePlace.Items.Add(myItem);

            string sQuery = @"SELECT iID, vPlace FROM ServicePlace";

            DataTable dt = _dbh.GetInitedDataTableObject(sQuery, true);
            if (dt.Rows.Count == 0)
            {
                cmbDefaultServicePlace.SelectedIndex = 0;
                return;
            }

            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
            {
                long iID = Convert.ToInt64(dt.Rows[iRow]["iID"]);
                myItem = new MyItem(dt.Rows[iRow]["vPlace"].ToString(), iID);

                if (iDefaultServicePlaceID == iID)
                {
                    cmbDefaultServicePlace.SelectedIndex = cmbDefaultServicePlace.Items.Add(myItem);
                }
                else
                {
                    cmbDefaultServicePlace.Items.Add(myItem);
                }
            }

            if (cmbDefaultServicePlace.SelectedIndex < 0)
            {
                cmbDefaultServicePlace.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Offers Cash in Hand, Cash at Bank and Sundry Debtors ledgers, unordered, after the
        /// "Undefined" entry. The selection is resolved the same way as in the service-place
        /// filler.
        /// </summary>
        private void InitSetDefaultPartyLedgerForRestroFromDB()
        {
            long iDefaultPartyID = RestobarSetting.Default.DefaultPartyLedgerID;

            cmbDefaultRestobarParty.Items.Clear();

            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultRestobarParty.Items.Add(myItem);

            StringBuilder sbSQL = new StringBuilder();
            sbSQL.AppendLine(@"SELECT GL.iLedgerID,");
            sbSQL.AppendLine(@" GL.vLedgerName");
            sbSQL.AppendLine(@"FROM GLedger AS GL");
            sbSQL.AppendLine(@"INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sbSQL.AppendLine(@"WHERE (");
            sbSQL.AppendLine(@"  LT.vLedgerNature = N'Cash in Hand'");
            sbSQL.AppendLine(@"  OR LT.vLedgerNature = N'Cash at Bank'");
            sbSQL.AppendLine(@"  OR LT.vLedgerNature = N'Sundry Debtors'");
            sbSQL.AppendLine(@"  )");

            string sQuery = sbSQL.ToString();

            DataTable dt = _dbh.GetInitedDataTableObject(sQuery, true);
            if (dt.Rows.Count == 0)
            {
                cmbDefaultRestobarParty.SelectedIndex = 0;
                return;
            }

            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
            {
                long iID = Convert.ToInt64(dt.Rows[iRow]["iLedgerID"]);
                myItem = new MyItem(dt.Rows[iRow]["vLedgerName"].ToString(), iID);

                if (iDefaultPartyID == iID)
                {
                    cmbDefaultRestobarParty.SelectedIndex = cmbDefaultRestobarParty.Items.Add(myItem);
                }
                else
                {
                    cmbDefaultRestobarParty.Items.Add(myItem);
                }
            }

            if (cmbDefaultRestobarParty.SelectedIndex < 0)
            {
                cmbDefaultRestobarParty.SelectedIndex = 0;
            }
        }

        private void InitSetDefaultTermLedgerForRestroFromDB()
        {
            long iDefaultTermLedgerID = RestobarSetting.Default.DefaultTermLedgerID;

            cmbDefaultRestobarTermLedger.Items.Clear();

            MyItem myItem = new MyItem("Undefined", 0);

            cmbDefaultRestobarTermLedger.Items.Add(myItem);

            // The columns are read by position below: ID at 0 and the hyphenated ledger-name
            // column at 1. ORDER BY 2 sorts the list by that name.
            const string sQuery = @"SELECT ID, [Ledger-Name] FROM VW_TermLedger ORDER BY 2";

            DataTable dt = _dbh.GetInitedDataTableObject(sQuery, true);
            if (dt.Rows.Count == 0)
            {
                cmbDefaultRestobarTermLedger.SelectedIndex = 0;
                return;
            }
            for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
            {
                long iID = Convert.ToInt64(dt.Rows[iRow][0]);
                myItem = new MyItem(dt.Rows[iRow][1].ToString(), iID);

                if (iDefaultTermLedgerID == iID)
                {
                    cmbDefaultRestobarTermLedger.SelectedIndex = cmbDefaultRestobarTermLedger.Items.Add(myItem);
                }
                else
                {
                    cmbDefaultRestobarTermLedger.Items.Add(myItem);
                }
            }

            if (cmbDefaultRestobarTermLedger.SelectedIndex < 0)
            {
                cmbDefaultRestobarTermLedger.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resets the process working directory to the startup folder, so relative template and
        /// command paths resolve against it afterwards.
        /// </summary>
        private bool ValidateForm()
        {
            Directory.SetCurrentDirectory(Application.StartupPath);

            return true;
        }

        /// <summary>
        /// Probes write access to a folder by creating a probe file with DeleteOnClose and writing
        /// one byte; closing the stream in finally removes the file. Any failure is logged and
        /// reported as false.
        /// </summary>
        private bool FileCreateDeleteTest(DirectoryInfo di)
        {
            FileStream outStream = null;

            try
            {
                outStream = File.Create(di.FullName + @"\WELMERIO_ACCESS_TEST.txt", 1, FileOptions.DeleteOnClose);
                outStream.WriteByte(1);

                return true;
            }
            catch (Exception ex)
            {
                StringBuilder sbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(ex.InnerException.Message);
                }

                _logHandler.LogEvent(sbMsg.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name,
                                                                         MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                try 
                {
                    if (outStream != null)
                    {
                        outStream.Close();
                    }
                }
                catch 
                {
                }
            }
        }

        /// <summary>
        /// Starts the file dialog near the current template. A relative path resolves against the
        /// startup folder, which is why the working directory is reset first. An empty text box
        /// skips this seeding step.
        /// </summary>
        private void BrowseTemplateFile(TextBox txtTemplateFile, string sDefaultPath)
        {
            if (txtTemplateFile.Text.Length > 0)
            {
                try
                {
                    Directory.SetCurrentDirectory(Application.StartupPath);
                    FileInfo finfo = new FileInfo(txtTemplateFile.Text);
                    // An existing file opens the dialog in its folder with the file preselected.
                    // Otherwise the dialog tries the default folder, then its parent, then its
                    // grandparent. For example, if Misc Slips Formats is missing it tries
                    // CReports, then the startup folder.
                    if (finfo.Exists)
                    {
                        openTemplateFileDialog.InitialDirectory = finfo.DirectoryName;
                        openTemplateFileDialog.FileName = finfo.Name;
                    }
                    else
                    {
                        DirectoryInfo dirinfo = new DirectoryInfo(sDefaultPath);

                        if (dirinfo.Exists)
                        {
                            openTemplateFileDialog.InitialDirectory = dirinfo.FullName;
                        }
                        else if (dirinfo.Parent != null && dirinfo.Parent.Exists)
                        {
                            openTemplateFileDialog.InitialDirectory = dirinfo.Parent.FullName;
                        }
                        else if (dirinfo.Parent.Parent != null && dirinfo.Parent.Parent.Exists)
                        {
                            openTemplateFileDialog.InitialDirectory = dirinfo.Parent.Parent.FullName;
                        }
                    }
                }
                catch
                {
                }
            }

            if (openTemplateFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen path is converted by OSUtil.GetProgramRelativePath before being
                // stored. The text change raises SettingChanged.
                txtTemplateFile.Text = OSUtil.GetProgramRelativePath(openTemplateFileDialog.FileName);
            }
        }

        /// <summary>
        /// Works the same way as BrowseTemplateFile, but uses the print-command dialog and the
        /// Command folder default.
        /// </summary>
        private void BrowsePrintCmdFile(TextBox txtCmdFile, string sDefaultPath)
        {
            if (txtCmdFile.Text.Length > 0)
            {
                try
                {
                    Directory.SetCurrentDirectory(Application.StartupPath);
                    FileInfo finfo = new FileInfo(txtCmdFile.Text);
                    if (finfo.Exists)
                    {
                        openPrintCommandFileDialog.InitialDirectory = finfo.DirectoryName;
                        openPrintCommandFileDialog.FileName = finfo.Name;
                    }
                    else
                    {
                        DirectoryInfo dirinfo = new DirectoryInfo(sDefaultPath);

                        if (dirinfo.Exists)
                        {
                            openPrintCommandFileDialog.InitialDirectory = dirinfo.FullName;
                        }
                        else if (dirinfo.Parent != null && dirinfo.Parent.Exists)
                        {
                            openPrintCommandFileDialog.InitialDirectory = dirinfo.Parent.FullName;
                        }
                        else if (dirinfo.Parent.Parent != null && dirinfo.Parent.Parent.Exists)
                        {
                            openPrintCommandFileDialog.InitialDirectory = dirinfo.Parent.Parent.FullName;
                        }
                    }
                }
                catch
                {
                }
            }

            if (openPrintCommandFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtCmdFile.Text = OSUtil.GetProgramRelativePath(openPrintCommandFileDialog.FileName);
            }
        }

        /// <summary>
        /// Returns true only when no KOT row has a null iSaleDocID. Any failure is shown and
        /// logged, and it returns false, which keeps the checkbox locked.
        /// </summary>
        private bool IsDeductionOnOrderOptionCanbeChanged()
        {
            try 
            {
                string sQuery = "SELECT * FROM KOT WHERE iSaleDocID IS NULL";
                return (!_dbh.IsTupleExist(sQuery));
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                _logHandler.LogException(ex);
                return false;
            }
        }
        #endregion
    }
}
