/*
 * Sets up the sale document form and handles its keyboard and close events. Form_Load reads
 * company and user settings into fields and builds the column-index objects and skip arrays used
 * for grid navigation. It then shows, locks or disposes optional controls, configures the lookup
 * combos and discount/tax dialogs, and prepares the SQL text for the ledger, agent, location and
 * tax caches. After the form is shown, Form_Shown starts the bgwStartupInit background worker, and
 * Form_FormClosing refuses to close while that worker is busy. Form_KeyDown maps function keys and
 * Ctrl shortcuts to tab changes or button clicks, depending on the current form mode.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.ComponentModel;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms.Transaction
{
    /* Form Type  : Transaction Form */

    public partial class SaleDoc : FormExtended
    {
        //********** Form and Control Events **********
        private void Form_Load(System.Object sender, System.EventArgs e)
        {
            // Shows the wait cursor while the long synchronous setup below runs on the UI thread.
            Cursor.Current = Cursors.WaitCursor;
            // The LedgerMaster privilege is read once here. It later decides whether the document
            // ledger lookup shows an insert button and whether the term ledger lookup shows a
            // details button.
            bool bolManualVoucherNoChangeEnabled = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
            _frmDiscDialog = new DiscountDialog("VW_DiscountAllowedLedger", "Discount Allowed");
            // With GST enabled the tax dialog uses its parameterless constructor; otherwise it is
            // given the sale tax ledger view and the "Output VAT" caption.
            if (CachedCompanySetting.Default.IsGSTEnabled)
                _frmTaxDialog = new TaxDialog();
            else
                _frmTaxDialog = new TaxDialog("VW_SaleTaxLedger", "Output VAT");
            lblLastProduct.Text = "";
            SetPreferenceStyle();
            // The product grid's column count sizes both skip arrays and bounds both skip loops.
            // The exchange-grid loop reads dgvProductsEx.Columns with the same bound, so the
            // exchange grid needs at least as many columns as the product grid.
            var intTotalIndex = dgvProducts.Columns.Count;

            // Outside single-document mode the form is sized to its parent's client area, so
            // Parent must already be set when Load runs.
            if (_bolSingleDocMode)
                WindowState = FormWindowState.Maximized;
            else
                Size = Parent.ClientSize;

            // The loader is re-parented to this form and brought to front so it draws over the
            // other controls. It is centred here, and Form_Resize re-centres it while it is
            // visible.
            ldrProgress.Parent = this;
            ldrProgress.BringToFront();
            ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);

            // Captures each grid column's runtime Index by role, so other code can address cells
            // through these objects instead of fixed numbers. For the Free position, -1 is passed
            // in place of a column index.
            PDC = new ProductDetailsGridColIndex(
                /* SL         = */ colSL.Index,
                /* Location   = */ colLocation.Index,
                /* Barcode    = */ colBarcodeSearch.Index,
                /* Product    = */ colProduct.Index,
                /* HSN        = */ colHSN.Index,
                /* MRP        = */ colMRP.Index,
                /* Qty        = */ colQty.Index,
                /* UnitQty    = */ colUnitQty.Index,
                /* QtyAdj     = */ colQtyAdj.Index,
                /* UnitAdj    = */ colUnitAdj.Index,
                /* Free       = */ -1,
                /* Rate       = */ colRate.Index,
                /* Amt        = */ colProductValue.Index,
                /* Disc %age  = */ colCashDiscPercent.Index,
                /* Disc Amt   = */ colCashDiscAmount.Index,
                /* DiscAmt    = */ colDiscountAmount.Index,
                /* Taxable    = */ colTaxable.Index,
                /* Tax        = */ colTax.Index,
                /* Net        = */ colNetAmt.Index,
                /* Desc       = */ colDescription.Index,
                /* Agent      = */ colAgent.Index,
                /* Doc Ledger = */ colDocLedger.Index);
            // The discount/tax, term and journal grids get the same treatment, one index object
            // per grid.
            DTC = new DiscTaxGridColIndex(
                /* SL         = */ colDiscTaxSL.Index,
                /* Disc/Tax % = */ colDiscTaxPercent.Index,
                /* +/–        = */ colDiscTaxPlusMinus.Index,
                /* Amount     = */ colDiscTaxAmount.Index,
                /* Ledger     = */ colDiscTaxLedger.Index,
                /* Desc       = */ colDiscTaxDescription.Index,
                /* Height Adj = */ colDiscHeightAdj.Index);
            TDC = new TermGridColIndex(
                /* SL         = */ colTDSL.Index,
                /* Sign       = */ colTDSign.Index,
                /* Percent    = */ colTDPercent.Index,
                /* Amount     = */ colTDAmt.Index,
                /* Ledger     = */ colTDLedger.Index,
                /* Desc       = */ colTDDesc.Index);
            JDC = new JournalGridColIndex(
                /* SL         = */ colSLJournal.Index,
                /* Ledger     = */ colLedgerJournal.Index,
                /* Dr/Cr      = */ colDrCrJournal.Index,
                /* Debit      = */ colDrJournal.Index,
                /* Credit     = */ colCrJournal.Index,
                /* Desc       = */ colDescriptionJournal.Index,
                /* Height Adj = */ colHeightAdjJournal.Index);

            // A value of 0 means no round-off ledger; it is used whenever sale round-off is
            // switched off in the company settings.
            _iRoundOffLedgerID = CachedCompanySetting.Default.SaleDocRoundOffEnabled ? CachedCompanySetting.Default.RoundOffLedgerID : 0L;
            // Tax application is on if either VAT or GST is enabled.
            _bolTaxApplicationEnabled = CachedCompanySetting.Default.IsVATEnabled || CachedCompanySetting.Default.IsGSTEnabled;
            _bolDocLevelLedgerEnabled = CachedCompanySetting.Default.DocLevelSaleLedger;
            _bolPartyTagEnabled = CachedCompanySetting.Default.SaleEnablePartyTag;
            _bolDocLevelLocation = CachedCompanySetting.Default.DocLevelSaleLocation;
            _bolDocLevelAgent = CachedCompanySetting.Default.DocLevelSaleAgent;
            _bolDocumentBatchEnabled = CachedCompanySetting.Default.ProductBatchEnabled;
            // The per-user last document ledger ID defaults to 0 when nothing has been stored yet.
            this._iLastUsedDocLedgerID = UserSetting.Setting.GetSetting("[SALE-DOC]LAST_USED_DOC_LEDGER_ID", 0L);
            this._bolJobOrderEnabled = CachedCompanySetting.Default.JobOrderEnabled;
            this._bolBarCodeEnabled = CachedCompanySetting.Default.SaleBillBarcodeEnabled;
            // One entry per product grid column, for the product and exchange grids; both arrays
            // are filled further down.
            this._bolArrProductColSkip = new bool[intTotalIndex];
            this._bolArrProductExchangeColSkip = new bool[intTotalIndex];
            this._bolRememberBillFormatSelection = UserSetting.Setting.GetSetting("[SALE-DOC]REMEMBER_TEMPLATE_SELECTION", false);
            this._bolTenderDialogEnabled = CachedCompanySetting.Default.SaleShowTenderDialog;
            _bolShowQtyTotal = CachedCompanySetting.Default.SaleDocShowQtyTotal;
            _bolShowProductBalance = CachedCompanySetting.Default.SaleDocShowProductBalance;
            _lbdmLedgerBalance = CachedCompanySetting.Default.SaleDocLedgerBalanceDisplayMode;
            _iAdditionalDataTemplateID = CachedCompanySetting.Default.SaleDocAdditionalDataTemplateID;
            // The tender dialog is only created here when the company setting asks for it, and it
            // takes the preference font.
            if (_bolTenderDialogEnabled)
            {
                this._frmTenderAmount = new TenderDialog();
                _frmTenderAmount.Font = PreferenceSetting.Default.DefaultFont;
            }
            // The limit is copied only when product size is numeric and either the restobar module
            // is on or the company type matches that exact string. Otherwise the field is left as
            // it was.
            if (CachedCompanySetting.Default.IsProductSizeDataTypeNumeric && (CachedCompanySetting.Default.IsRestobarModuleEnabled || CachedCompanySetting.Default.CompanyType == "Liquor Merchant"))
            {
                this._dLiquorLimitLitter = CachedCompanySetting.Default.LiquorLimitLitter;
            }
            _bolShowInfoPanel = CachedCompanySetting.Default.SaleDocShowInfoPanel;
            // When the info panel is enabled, its saved state string is restored from the user
            // setting, with "N" as the default; when disabled, the panel is simply hidden.
            if (_bolShowInfoPanel)
            {
                gbInfoPanel.Visible = true;
                LoadInfoPanelState(UserSetting.Setting.GetSetting("[SALE-DOC]INFO_PANEL_STATE", "N"));
            }
            else
            {
                gbInfoPanel.Visible = false;
            }

            // The quantity total label and its caption share one visibility flag.
            lblQtyTotalCaption.Visible = _bolShowQtyTotal;
            lblQtyTotal.Visible = _bolShowQtyTotal;

            // With document-level location, the per-row location columns in both grids become
            // read-only and take the theme's read-only colour. Otherwise the header label and
            // combo are disposed, which also removes them from their parent. Later code must not
            // touch them while the setting is off.
            if (_bolDocLevelLocation)
            {
                colLocation.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colLocation.ReadOnly = true;
                colLocationEx.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colLocationEx.ReadOnly = true;
            }
            else
            {
                lblLocation.Dispose();
                cmbLocation.Dispose();
            }

            // Unlike the other optional fields, the barcode box is only hidden, not disposed. It
            // therefore stays valid for the F7 focus check in Form_KeyDown.
            if (!_bolBarCodeEnabled)
            {
                lblBarcode.Visible = false;
                txtBarcode.Visible = false;
            }


            // Same pattern as location: document-level agent locks the row agent columns;
            // otherwise the agent header controls are disposed.
            if (_bolDocLevelAgent)
            {
                colAgent.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colAgent.ReadOnly = true;
                colAgentEx.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colAgentEx.ReadOnly = true;

            }
            else
            {
                lblAgent.Dispose();
                cmbAgent.Dispose();
            }

            // Without the discount privilege, both the discount percent and the discount amount
            // columns are locked in the product and exchange grids. The flag's value at load time
            // decides this.
            if (!_bolDiscountChangePrivilegeAvailable)
            {

                colCashDiscPercent.ReadOnly = true;
                colCashDiscPercent.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colCashDiscAmount.ReadOnly = true;
                colCashDiscAmount.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;

                colCashDiscPercentEx.ReadOnly = true;
                colCashDiscPercentEx.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colCashDiscAmountEx.ReadOnly = true;
                colCashDiscAmountEx.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;

            }

            // Without the term privilege, the whole term grid is read-only, and its tab is also
            // marked skipped further down.
            if (!_bolTermChangePrivilegeAvailable)
            {
                dgvTermDetails.ReadOnly = true;
                dgvTermDetails.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
            }

            // With job orders on, the order reference's second text box is centred; otherwise its
            // label and combo are disposed.
            if (_bolJobOrderEnabled)
            {
                rcmbOrderRef.TextBox2.TextAlign = HorizontalAlignment.Center;
            }
            else
            {
                lblJobProcessNo.Dispose();
                rcmbOrderRef.Dispose();
            }
            ///////////// Show and Hide Product Columns ///////////////////////////
            colLocation.Visible = false;
            // Default visibility is applied before the stored column preferences are loaded below.
            // HSN is shown only when GST is enabled.
            colBarcodeSearch.Visible = false;
            colHSN.Visible = CachedCompanySetting.Default.IsGSTEnabled;
            colQtyAdj.Visible = false;
            colUnitAdj.Visible = false;
            colDiscountAmount.Visible = false;
            colTaxable.Visible = false;
            colTax.Visible = false;
            colAgent.Visible = false;
            colDocLedger.Visible = false;


            // Each column starts as skipped exactly when it is read-only, for keyboard navigation
            // such as the F6 handler's MoveFocusNextValidCell. SL and Product are then forced
            // navigable even if read-only, and three columns are always skipped. After that, the
            // saved preferences under the given key prefix are applied.
            for (int i = 0; i < intTotalIndex; i++)
            {
                _bolArrProductColSkip[i] = dgvProducts.Columns[i].ReadOnly;
            }
            _bolArrProductColSkip[PDC.SL] = false;
            _bolArrProductColSkip[PDC.Product] = false;
            _bolArrProductColSkip[PDC.MainUnit] = true;
            _bolArrProductColSkip[PDC.ProductValue] = true;
            _bolArrProductColSkip[PDC.CashDiscAmount] = true;
            PrefUtil.LoadDataGridViewColumnPreference(dgvProducts, _bolArrProductColSkip, "[SALE-DOC]PRODUCT_DGV_");

            // In the exchange grid HSN is hidden regardless of GST, unlike the product grid.
            colLocationEx.Visible = false;
            colBarcodeSearchEx.Visible = false;
            colHSNEx.Visible = false;
            colQtyAdjEx.Visible = false;
            colUnitAdjEx.Visible = false;
            colDiscountAmountEx.Visible = false;
            colTaxableEx.Visible = false;
            colTaxEx.Visible = false;
            colAgentEx.Visible = false;
            colDocLedgerEx.Visible = false;


            // The exchange grid's skip array is indexed with the product grid's PDC positions.
            // Both grids therefore need the same column order for these overrides to hit the right
            // columns.
            for (int i = 0; i < intTotalIndex; i++)
            {
                _bolArrProductExchangeColSkip[i] = dgvProductsEx.Columns[i].ReadOnly;
            }
            _bolArrProductExchangeColSkip[PDC.SL] = false;
            _bolArrProductExchangeColSkip[PDC.Product] = false;
            _bolArrProductExchangeColSkip[PDC.MainUnit] = true;
            _bolArrProductExchangeColSkip[PDC.ProductValue] = true;
            _bolArrProductExchangeColSkip[PDC.CashDiscAmount] = true;
            PrefUtil.LoadDataGridViewColumnPreference(dgvProductsEx, _bolArrProductExchangeColSkip, "[SALE-DOC]PRODUCT_EXCHANGE_DGV_");


            // The product lookup's insert and details buttons both require the ProductMaster
            // privilege.
            vcmbProducts.ButtonVisibleInsert = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster);
            vcmbProducts.ButtonVisibleDetails = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster);

            // The provider's query targets sale documents and the preferred default location. The
            // index array passes the provider's alias, code, barcode, group, category, both
            // balance and ID column positions to the virtual combo, with "ID" as the key column
            // and the program cache size. The combo is then placed among the product grid's
            // controls.
            _prodListSQLProvider = new ProductListSQLProvider(DocumentType.Sale, PreferenceSetting.Default.SaleDocDefaultLocationID);
            int[] intArrColIdx = new int[] { _prodListSQLProvider.AliasIndex, _prodListSQLProvider.CodeIndex, _prodListSQLProvider.BarcodeIndex, _prodListSQLProvider.GroupIndex, _prodListSQLProvider.CategoryIndex, _prodListSQLProvider.BusinessBalanceIndex, _prodListSQLProvider.LocationBalanceIndex, _prodListSQLProvider.IDIndex };
            vcmbProducts.InitVirtualDataQuery(DBH.GetSettingConnectionString(), _prodListSQLProvider.SQL, "", "ID", Program.CacheSize, intArrColIdx);
            vcmbProducts.Parent = dgvProducts;

            // Lookup columns 1 and 3 are always hidden, and column 2 is hidden unless the balance
            // display mode is Display. In the main ledger cache query built below, position 2 is
            // Balance (Ledger=0, Type=1, Balance=2, ID=3).
            if (_bolDocLevelLedgerEnabled)
            {
                rcmbDocumentLedger.ShowInsertButton = bolManualVoucherNoChangeEnabled;
                rcmbDocumentLedger.DefaultInvisibleColumns.Add(1);
                if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                    rcmbDocumentLedger.DefaultInvisibleColumns.Add(2);
                rcmbDocumentLedger.DefaultInvisibleColumns.Add(3);
                colDocLedger.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colDocLedger.ReadOnly = true;
                colDocLedgerEx.DefaultCellStyle.BackColor = _theme.GridCellColorReadOnly;
                colDocLedgerEx.ReadOnly = true;
            }
            else
            {
                lblDocLedger.Dispose();
                rcmbDocumentLedger.Dispose();
            }
            // The party lookup hides columns 1 and 3 through 8, and also column 2 unless balances
            // are displayed.
            rcmbPartyLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(1);
            if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                rcmbPartyLedger.DefaultInvisibleColumns.Add(2);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(3);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(4);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(5);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(6);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(7);
            rcmbPartyLedger.DefaultInvisibleColumns.Add(8);
            // The saved filter defaults to "Cash | Bank | Debtor", one of the seven listed
            // options. The filter then selected feeds the party ledger cache query further down.
            string strDataFilterKey = UserSetting.Setting.GetSetting("[SALE-DOC]PARTY_LEDGER_FILTER", "Cash | Bank | Debtor");
            string[] strArrDataFilterValues = new string[] { "All", "Cash", "Bank", "Debtor", "Creditor", "Cash | Bank", "Cash | Bank | Debtor" };
            rcmbPartyLedger.setDataFilterOptions(strArrDataFilterValues, strDataFilterKey);
            // With party tags enabled, columns 1, 2 and 4 of the tag lookup are hidden; otherwise
            // the tag label and combo are disposed.
            if (_bolPartyTagEnabled)
            {
                rcmbPartyTag.DefaultInvisibleColumns.Add(1);
                rcmbPartyTag.DefaultInvisibleColumns.Add(2);
                rcmbPartyTag.DefaultInvisibleColumns.Add(4);
            }
            else
            {
                this.lblPartyTag.Dispose();
                this.rcmbPartyTag.Dispose();
            }
            // The term ledger lookup is added to the term grid's controls so it lives inside that
            // grid.
            rcmbTDLedger.ShowInsertButton = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
            rcmbTDLedger.ShowDetailsButton = bolManualVoucherNoChangeEnabled;
            if (_lbdmLedgerBalance != LedgerBalanceDisplayMode.Display)
                rcmbTDLedger.DefaultInvisibleColumns.Add(2);
            rcmbTDLedger.DefaultInvisibleColumns.Add(3);
            dgvTermDetails.Controls.Add(rcmbTDLedger);

            // Called only after the optional header controls have been kept or disposed above.
            PerformDocLevelInputTableLayout();

            // The confirmation checkbox defaults to checked; Form_FormClosing reads it to decide
            // whether to prompt.
            chkConfirmation.Checked = UserSetting.Setting.GetSetting("[SALE-DOC]SHOW_ALERT", true);

            // The template button needs non-draft printing, templates in sale bills and template
            // prompting. The remembered-template block below checks the same three settings.
            cmdChangeBillTemplate.Visible = !(CachedCompanySetting.Default.DraftModeBillPrint) && CachedCompanySetting.Default.UseTemplateInSaleBill && CachedCompanySetting.Default.PromptTemplateSelection;

            // Dialog sizes are stored as text through the Size type converter, such as "400, 300".
            // The default is the dialog's current size converted the same way, so with no stored
            // value each dialog keeps its own size.
            TypeConverter SC = TypeDescriptor.GetConverter(typeof(System.Drawing.Size));
            string strDefaultSize = SC.ConvertToString(_frmDiscDialog.Size);
            var stddiscsize = (Size)SC.ConvertFromString(UserSetting.Setting.GetSetting("[SALE-DOC]DISCOUNT_LEDGER_SIZE", strDefaultSize));
            _frmDiscDialog.Size = stddiscsize;
            strDefaultSize = SC.ConvertToString(_frmTaxDialog.Size);
            var stdtaxsize = (Size)SC.ConvertFromString(UserSetting.Setting.GetSetting("[SALE-DOC]TAX_LEDGER_SIZE", strDefaultSize));
            _frmTaxDialog.Size = stdtaxsize;

            // Primes the order reference cache with ID 0 when job orders are enabled.
            if (_bolJobOrderEnabled)
            {
                SetOrderReferenceCache(0L);
            }

            // The animation counter comes from the timer's Tag; Convert.ToInt32 returns 0 if the
            // Tag is null.
            this._iAnimateBarcodeFieldCtr = Convert.ToInt32(tmrAnimateBarcodeField.Tag);

            // The stored template path falls back to the company's default file. The current
            // directory is set to Program.Path first, so a relative path resolves against it when
            // the FileInfo is created. The tooltip shows the friendly form of the file name
            // without its extension.
            if (_bolRememberBillFormatSelection && !CachedCompanySetting.Default.DraftModeBillPrint && CachedCompanySetting.Default.UseTemplateInSaleBill && CachedCompanySetting.Default.PromptTemplateSelection)
            {
                string strTemplateFile;
                strTemplateFile = UserSetting.Setting.GetSetting("[SALE-DOC]SALE_BILL_TEMPLATE", CachedCompanySetting.Default.SaleBillTempleFile);
                Directory.SetCurrentDirectory(Program.Path);
                _fiBillFormatFile = new FileInfo(strTemplateFile);
                tooltipForm.SetToolTip(cmdChangeBillTemplate, "Change Bill Template [" + DBH.GetUserFriendlyDBColName(Path.GetFileNameWithoutExtension(_fiBillFormatFile.Name)) + "]");
            }

            // One skip flag per tab. Exchange, discount/tax and journal tabs are always skipped,
            // the term tab when the privilege is missing, and the additional tab when the template
            // ID is below 1. The F-key shortcuts still select these tabs directly.
            this._bolArrTabPageSkip = new bool[tabControl.TabCount];
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpTermDetails)] = !_bolTermChangePrivilegeAvailable;
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpExchange)] = true;
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpAdditional)] = (_iAdditionalDataTemplateID < 1L);

            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpDiscTax)] = true;
            this._bolArrTabPageSkip[tabControl.TabPages.IndexOf(tbpJournal)] = true;
            PrefUtil.TabPageSkipInit(tabControl, this._bolArrTabPageSkip, "[SALE-DOC]TABCONTROL_");
            // Get Ledger Cache Query
            this._sqlPartyLedgerCache = DocumentMethods.GetPartyLedgerCacheQuery(rcmbPartyLedger.getSelectedFilter(), _lbdmLedgerBalance);
            // NoDisplay selects NULL AS Balance, so the queries keep their Ledger, Type, Balance,
            // ID column positions and the hidden column 2 still lines up.
            if (_lbdmLedgerBalance == LedgerBalanceDisplayMode.NoDisplay)
            {
                _sqlMainLedgerCache = "SELECT Ledger, Type, NULL AS Balance, ID FROM VW_SaleLedgers ORDER BY 1";
                _sqlTermLedgerCache = "SELECT [Ledger-Name], Type, NULL AS Balance, ID FROM VW_TermLedger ORDER BY 1";
            }
            else
            {
                _sqlMainLedgerCache = "SELECT * FROM VW_SaleLedgers ORDER BY 1";
                _sqlTermLedgerCache = "SELECT [Ledger-Name], Type, Balance, ID FROM VW_TermLedger ORDER BY 1";
            }
            _sqlPartyTagCache = "SELECT * FROM VW_Party";
            // The agent list begins with a row of ID 0 named " N/A". Its leading space sorts it
            // ahead of names that begin with letters or digits under ORDER BY 2.
            _sqlAgentCache = "SELECT 0 AS iLedgerID, ' N/A' AS vContactName UNION SELECT iLedgerID, vContactName FROM GLedger WHERE (bolSuspend = 0) AND (bolIsAgent = 1) ORDER BY 2";
            _sqlLocationCache = "SELECT l.iLocationID, l.vLocationName FROM Location l ORDER BY l.vLocationName";

            _sqlDiscountLedgerCache = "SELECT * FROM VW_DiscountAllowedLedger";
            // With GST, tax types are those flagged 1 for input/output and tagged GST. Tax ledgers
            // are those whose ledger type nature is one of the four listed natures.
            if (CachedCompanySetting.Default.IsGSTEnabled)
            {
                var sbLedger = new System.Text.StringBuilder();
                sbLedger.AppendLine("SELECT iTaxTypeID,");
                sbLedger.AppendLine("       vTaxType");
                sbLedger.AppendLine("FROM TaxTypes");
                sbLedger.AppendLine("WHERE(bolInputOutput = 1)");
                sbLedger.AppendLine(" AND (vTag1 = N'GST')");
                sbLedger.AppendLine("ORDER BY vTaxType;");
                _sqlTaxTypeCache = sbLedger.ToString();
                // Clearing the builder makes the ledger query start empty; without it, the ledger
                // query would be appended to the tax type query text.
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
                _sqlTaxLedgerCache = sbLedger.ToString();
            }
            else
            {
                // Without GST, the tax type IDs come from three sources: the company province's
                // types flagged 1, those used in SaleTaxes and those in SaleTaxMaster. UNION
                // removes duplicate IDs before joining back to TaxTypes for the names. The
                // province ID is written into the query text.
                var sb1 = new StringBuilder();
                sb1.AppendLine("SELECT ATT.iTaxTypeID,");
                sb1.AppendLine("       TTT.vTaxType");
                sb1.AppendLine("FROM (");
                sb1.AppendLine(" SELECT P.iTaxTypeID FROM TaxTypes AS TT");
                sb1.AppendLine(" INNER JOIN ProvinceTaxType AS P ON TT.iTaxTypeID = P.iTaxTypeID");
                sb1.AppendFormat(" WHERE (TT.bolInputOutput = 1) AND (P.iProvinceID = {0}) \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                sb1.AppendLine("UNION ");
                sb1.AppendLine(" SELECT iTaxTypeID FROM SaleTaxes ");
                sb1.AppendLine("UNION   ");
                sb1.AppendLine(" SELECT iTaxTypeID FROM SaleTaxMaster");
                sb1.AppendLine(" ) AS ATT");
                sb1.AppendLine("INNER JOIN TaxTypes AS TTT ON ATT.iTaxTypeID = TTT.iTaxTypeID");
                sb1.AppendLine("ORDER BY vTaxType");
                _sqlTaxTypeCache = sb1.ToString();
                _sqlTaxLedgerCache = "SELECT * FROM VW_SaleTaxLedger ORDER BY vLedgerName";
            }
        }

        /// <summary>
        /// Runs after Load has finished and the form is on screen, so the startup worker starts
        /// only once the setup above is complete.
        /// </summary>
        private void Form_Shown(System.Object sender, System.EventArgs e)
        {
            // Start background worker to initialize form
            RunBackgroundWorker("Initializing Sale Document...", true, true, bgwStartupInit, null);

        }

        /// <summary>
        /// The loader is re-centred only while it is visible; a hidden loader keeps its old
        /// location.
        /// </summary>
        private void Form_Resize(System.Object sender, System.EventArgs e)
        {
            if (ldrProgress.Visible)
                ldrProgress.Location = FormUtil.CenterParentLocation(ldrProgress);
        }

        /// <summary>
        /// Does nothing while the tab control cannot be selected. Otherwise it checks the tab
        /// shortcuts first in every mode, then the mode-specific keys.
        /// </summary>
        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!tabControl.CanSelect)
                return;
            // F6 opens the product tab. If rows exist, focus moves to the next navigable cell from
            // column 0 of the last row, using the product skip array.
            if (e.KeyCode == Keys.F6)
            {
                e.SuppressKeyPress = true;
                tabControl.SelectTab(tbpProductDetails);
                if (dgvProducts.Rows.Count > 0)
                    DocumentMethods.MoveFocusNextValidCell(dgvProducts, 0, dgvProducts.RowCount - 1, _bolArrProductColSkip);
                dgvProducts.Focus();
            }
            else if (e.KeyCode == Keys.F7)
            {
                // Focus is noted before the tab change: if the barcode box had it, focus returns
                // there; otherwise the exchange grid gets it.
                e.SuppressKeyPress = true;
                bool bolTextBoxFocused = txtBarcode.Focused;
                tabControl.SelectTab(tbpExchange);
                if (!bolTextBoxFocused)
                {
                    dgvProductsEx.Focus();
                }
                else
                {
                    txtBarcode.Focus();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                e.SuppressKeyPress = true;
                tabControl.SelectTab(tbpTermDetails);
                dgvTermDetails.Focus();
            }
            else if (e.KeyCode == Keys.F9)
            {
                e.SuppressKeyPress = true;
                tabControl.SelectTab(tbpAdditional);
            }
            else if (e.Control && (e.KeyCode == Keys.D1 | e.KeyCode == Keys.NumPad1))
            {
                // Ctrl with either the digit row's 1 or numpad 1 opens the discount/tax tab. The
                // non-short-circuit | only evaluates both comparisons; the result is the same.
                e.SuppressKeyPress = true;
                tabControl.SelectTab(tbpDiscTax);
                dgvDiscountTax.Focus();
            }
            else if (e.Control && (e.KeyCode == Keys.D2 | e.KeyCode == Keys.NumPad2))
            {
                e.SuppressKeyPress = true;
                tabControl.SelectTab(tbpJournal);
                dgvJournalView.Focus();
            }
            else if (_fmCurrentFormMode == FormMode.ReadRecord)
            {
                // In read mode, Escape closes the form, and Shift with Home, End, PageUp or
                // PageDown clicks the navigation buttons. Ctrl+F clicks find and Ctrl+P clicks
                // reprint.
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    this.Close();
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
                // In edit modes, Escape clicks cancel instead of closing, and Ctrl+P means save
                // and print rather than reprint.
                if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    cmdCancel.PerformClick();
                }
                else if (e.KeyCode == Keys.F10 | (e.KeyCode == Keys.S && e.Control))
                {
                    e.SuppressKeyPress = true;
                    // The save buttons are clicked only when they can take focus. Focusing first
                    // makes the previously focused control lose focus before the click handler
                    // runs.
                    if (cmdSave.CanFocus)
                    {
                        cmdSave.Focus();
                        cmdSave.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F11 | (e.KeyCode == Keys.P && e.Control))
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

        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Closing is refused without a message while the startup worker is busy.
            if (bgwStartupInit.IsBusy)
            {
                e.Cancel = true;
                return;
            }
            // The prompt appears only when the user closes the form, outside single-document mode,
            // with confirmation checked and the form not in read mode. For example, clicking the
            // close box while editing asks the question, and answering No keeps the form open.
            // Other close reasons skip the prompt.
            if (e.CloseReason == CloseReason.UserClosing & !_bolSingleDocMode & chkConfirmation.Checked)
            {

                if (_fmCurrentFormMode != FormMode.ReadRecord)
                {
                    if (Msg.AskQuestion("Are you sure to close the form without saving changes?") == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
    }
}
