/*
 * Moves the company settings both ways between CachedCompanySetting.Default and the dialog's
 * controls. Form_Load opens the handle kept in _dbh, fills the lists and copies every setting into
 * its control. It then replays the change handlers that shape dependent controls and clears the
 * change flags those steps raised. cmdOK_Click validates and copies the controls back through the
 * same Default property, with SaveDocumentSetting mirroring LoadDocumentSetting section by
 * section. It saves sub-dialog edits held in Tags and fields, then calls Save. Lists must be
 * filled before values are selected in them, and several combos are read back by casting the
 * selected item, so loading leaves those combos with a selection.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;
using static WELMERIO.Core.Util.StructUtil;

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        #region Load

        /// <summary>
        /// Opens the company database, fills the lists and puts the company settings into the controls.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Any failure while loading disables OK, so controls that were only partly filled are
            // not written back through it.
            try
            {
                // The handle opened here stays in _dbh for the dialog's life. SaveDocumentSetting
                // saves the SMS settings through it, and cmdOK_Click saves the sale e-mail body.
                _dbh = new DBH(true);

                // The || chain stops at the first list that fails to fill. OK is then disabled,
                // and the return skips every assignment below, since those select values in these
                // lists.
                if (!InitCountryList() || !InitStateList() || !InitDocumentTemplateList() || !InitProductBarCodeParam())
                {
                    cmdOK.Enabled = false;
                    return;
                }

                // Read and written through the same Default property: loading copies from it here,
                // and cmdOK_Click assigns back into it before calling Save.
                CachedCompanySetting cs = CachedCompanySetting.Default;

                // General
                txtCompanyName.Text = cs.CompanyName;
                // Text fields copy straight across, and cmdOK_Click writes each one back from the
                // same control. A field added here needs its matching assignment there.
                txtCompanyAlias.Text = cs.CompanyAlias;
                txtCompanyID.Text = cs.CompanyID;
                txtAddress1.Text = cs.AddressLine1;
                txtAddress2.Text = cs.AddressLine2;
                txtPhoneNo.Text = cs.PhoneNo;
                txtFAXNumber.Text = cs.FAXNo;
                txtEmail.Text = cs.Email;
                txtWeb.Text = cs.WebSite;
                txtOtherInfo.Text = cs.CompanyOtherInfo;
                numPIN.Text = cs.PIN;
                txtVATNo.Text = cs.VATNo;
                txtCST.Text = cs.CSTNo;
                txtGSTNo.Text = cs.GSTNo;
                txtUINNo.Text = cs.UINNo;
                txtPAN.Text = cs.PAN;
                txtServiceTaxNumber.Text = cs.ServiceTaxNo;
                txtDrugLicense.Text = cs.DrugLicense;
                txtBabyFoodLicense.Text = cs.BabyFoodLicense;
                // Country and province items come from InitCountryList and InitStateList and are
                // looked up by the stored ID. cmdOK_Click reads them back by casting the selected
                // item to MyItem, so both need a selection.
                cmbCountry.SelectedIndex = MyItem.GetIndexOf(cmbCountry, cs.CompanyCountryID);
                cmbProvince.SelectedIndex = MyItem.GetIndexOf(cmbProvince, cs.CompanyProvinceID);
                // index 0 is GST (see ValidateForm), 1 VAT, 2 none
                cmbTaxType.SelectedIndex = cs.IsGSTEnabled ? 0 : (cs.IsVATEnabled ? 1 : 2);
                // Scheme index 1 is composite and index 0 is regular; cmdOK_Click maps the index
                // back with the same rule.
                cmbTaxScheme.SelectedIndex = cs.IsTaxSchemeComposite ? 1 : 0;
                // Display only: cmdOK_Click writes nothing back from this label.
                lblCurrentFA.Text = cs.CurrentFinancialYear;

                // Bank
                txtBankName1.Text = cs.BankName1;
                txtBranchName1.Text = cs.BranchName1;
                txtBankACNo1.Text = cs.BankACNo1;
                txtIFSCCode1.Text = cs.IFSCCode1;
                txtMICRCode1.Text = cs.MICRCode1;
                // The second bank block mirrors the first, and cmdOK_Click writes all ten bank
                // fields back in the same pairs.
                txtBankName2.Text = cs.BankName2;
                txtBranchName2.Text = cs.BranchName2;
                txtBankACNo2.Text = cs.BankACNo2;
                txtIFSCCode2.Text = cs.IFSCCode2;
                txtMICRCode2.Text = cs.MICRCode2;

                // Transaction
                chkEnableTranPeriodLock.Checked = cs.IsTransactionPeriodLockEnabled;
                // The combo index is the TranPeriodLockType value, so the items must follow the
                // enum's order. cmdOK_Click casts the index back, turning no selection (-1) into
                // member 0.
                cmbTranPeriodLockType.SelectedIndex = (int)cs.TransactionPeriodLockType;
                // Assigning a date below the picker's MinDate throws. So an unset or very old
                // stored date, such as DateTime.MinValue, shows today instead.
                dteTranPeriodLockDate.Value = cs.TransactionPeriodLockDate < dteTranPeriodLockDate.MinDate ? DateTime.Today : cs.TransactionPeriodLockDate;
                // Assigning a NumericUpDown value outside Minimum and Maximum throws, so the
                // stored day count is clamped first. With limits of, say, 0 and 365, a stored 400
                // would show as 365 and be saved back as 365 on OK.
                numudTranPeriodLockDays.Value = Math.Max(numudTranPeriodLockDays.Minimum, Math.Min(numudTranPeriodLockDays.Maximum, cs.TransactionPeriodLockDays));
                // Called directly with the box's just-set state, so the lock controls match it
                // without waiting for a click.
                ShowHideDocLockControls(chkEnableTranPeriodLock.Checked);
                // The check boxes from here to the valuation options are one-to-one copies, each
                // written back in cmdOK_Click from the same control.
                chkEnableAutoRoundOff.Checked = cs.AutoRoundOffEnabled;
                chkEnableCostCenter.Checked = cs.FeatureEnabledCostCenter;
                // Set and read back by Text, so the stored valuation method returns to the
                // settings as the same string on OK.
                cmbStockValuationMethod.Text = cs.StockValuationMethod;
                chkEnableAutoStockValuation.Checked = cs.AutoStockValuationEnabled;
                chkCalcCostBeforeTax.Checked = cs.StockValuationBeforeTax;
                chkIncludePurchaseReturns.Checked = cs.StockValuationIncludeReturns;
                chkIncludeProduction.Checked = cs.StockValuationIncludeProduction;

                // Bill print
                txtTotalLineInBill.Text = cs.TotalLinesPerBill.ToString();
                chkUseTemplete.Checked = cs.UseTemplateInSaleBill;
                txtSaleBillCrystalTempleFile.Text = cs.SaleBillTempleFile;
                txtDraftPrintBatchFile.Text = cs.DraftPrintBatchFile;
                chkPromptTempleteSelection.Checked = cs.PromptTemplateSelection;
                chkPromptNoOfCopyBillPrint.Checked = cs.SaleBillPromptPrintCopy;
                // Clamped like the lock days, since an out-of-range Value would throw.
                numudBillPrintCopy.Value = Math.Max(numudBillPrintCopy.Minimum, Math.Min(numudBillPrintCopy.Maximum, cs.SaleBillPrintCopy));
                // The saved template file name is passed to the list builder. cmdOK_Click stores
                // the FieldValue of cmbDraftBillDLLFormat's selected item, or an empty name when
                // nothing is selected.
                InitDraftBillTemplateDLLList(cs.DraftBillTemplateFileName);

                // Product
                chkEnableProductImage.Checked = cs.IsProductPictureEnabled;
                txtProductImagePath.Text = cs.ProductPicturePath;
                chkEnableProductOptionalData.Checked = cs.IsProductOptionalDataEnabled;
                chkEnableProductAdditionalData.Checked = cs.IsProductAdditionalDataEnabled;
                chkProductEnableDoubleUnit.Checked = cs.IsProductDoubleUnitEnabled;
                chkNumericProductSize.Checked = cs.IsProductSizeDataTypeNumeric;
                chkBindRelationSizeWithCategory.Checked = cs.BoundRelationProductSizeWithCategory;
                chkBindRelationNoteWithCategory.Checked = cs.BoundRelationProductNoteWithCategory;
                chkEnableProductNamingTemplate.Checked = cs.IsProductNamingTemplateEnabled;
                chkNewProductStockable.Checked = cs.NewProductStockable;
                chkNewProductBatchEnabled.Checked = cs.NewProductBatchEnabled;
                chkNewProductFormulaEnabled.Checked = cs.NewProductFormulaEnabled;
                chkNewProductUpperCaseName.Checked = cs.ProductNameUpperCase;
                // Both quantities go through text here and are parsed back with MyCore.GetDouble
                // on save.
                numNewProductPurchaseQty.Text = cs.NewProductPurchaseQty.ToString();
                numNewProductSaleQty.Text = cs.NewProductSaleQty.ToString();

                // Batch
                chkEnableProductBatch.Checked = cs.ProductBatchEnabled;
                txtBatchNameLabel.Text = cs.BatchNameColumnLabel;
                chkBatchIncludeDateField.Checked = cs.BatchInputDate;
                chkBatchDateFormatMMYY.Checked = cs.BatchDateFormatMMYY;
                txtBatchDateFieldLabel.Text = cs.BatchDateColumnLabel;
                chkBatchIncludeDoubleQty.Checked = cs.BatchInputDoubleQuantity;
                chkBatchIncludeThirdQty.Checked = cs.BatchInputThirdQuantity;
                txtBatchThirdQtyLabel.Text = cs.BatchThirdQtyColumnLabel;
                chkBatchLevelRate.Checked = cs.BatchLevelRate;
                chkBatchLevelMRP.Checked = cs.BatchLevelMRP;
                // An index past the end of the list gives no selection (-1). A stored 5 with three
                // dialog items leaves the combo empty.
                cmbBatchInputDialog.SelectedIndex = cs.ProductBatchInputDialogID < cmbBatchInputDialog.Items.Count ? cs.ProductBatchInputDialogID : -1;
                // The per-document batch switches come in fours (TID, ID, barcode, single mode)
                // for six document kinds. cmdOK_Click assigns none of them itself; it assigns
                // ProductBatchEnabled and then calls SaveBatchSetting.
                chkPurchaseBatchShowTID.Checked = cs.PurchaseBatchShowTID;
                chkPurchaseBatchShowID.Checked = cs.PurchaseBatchShowBID;
                chkPurchaseBatchShowBarcode.Checked = cs.PurchaseBatchShowBarcode;
                chkPurchaseBatchModeSingle.Checked = cs.PurchaseBatchModeSingle;
                chkPurchaseReturnBatchShowTID.Checked = cs.PurchaseReturnBatchShowTID;
                chkPurchaseReturnBatchShowID.Checked = cs.PurchaseReturnBatchShowID;
                chkPurchaseReturnBatchShowBarcode.Checked = cs.PurchaseReturnBatchShowBarcode;
                chkPurchaseReturnBatchModeSingle.Checked = cs.PurchaseReturnBatchModeSingle;
                chkSaleBatchShowTID.Checked = cs.SaleBatchShowTID;
                chkSaleBatchShowID.Checked = cs.SaleBatchShowID;
                chkSaleBatchShowBarcode.Checked = cs.SaleBatchShowBarcode;
                chkSaleBatchModeSingle.Checked = cs.SaleBatchModeSingle;
                chkSaleReturnBatchShowTID.Checked = cs.SaleReturnBatchShowTID;
                chkSaleReturnBatchShowID.Checked = cs.SaleReturnBatchShowID;
                chkSaleReturnBatchShowBarcode.Checked = cs.SaleReturnBatchShowBarcode;
                chkSaleReturnBatchModeSingle.Checked = cs.SaleReturnBatchModeSingle;
                chkStockAdjBatchShowTID.Checked = cs.StockAdjustmentBatchShowTID;
                chkStockAdjBatchShowID.Checked = cs.StockAdjustmentBatchShowID;
                chkStockAdjBatchShowBarcode.Checked = cs.StockAdjustmentBatchShowBarcode;
                chkStockAdjBatchModeSingle.Checked = cs.StockAdjustmentBatchModeSingle;
                chkStockTransferBatchShowTID.Checked = cs.StockTransferBatchShowTID;
                chkStockTransferBatchShowID.Checked = cs.StockTransferBatchShowID;
                chkStockTransferBatchShowBarcode.Checked = cs.StockTransferBatchShowBarcode;
                chkStockTransferBatchModeSingle.Checked = cs.StockTransferBatchModeSingle;
                // the count handlers mark the additional settings as edited: loading is no edit
                System.Drawing.Color clrLink = lnkBatchShowAdditionalSetting.LinkColor;
                numudAdditionalBatchMasterTextFieldCount.Value = cs.AdditionalBatchMasterTextFieldCount;
                numudAdditionalBatchMasterNumberFieldCount.Value = cs.AdditionalBatchMasterNumberFieldCount;
                numudAdditionalBatchTranTextFieldCount.Value = cs.AdditionalBatchTranTextFieldCount;
                numudAdditionalBatchTranNumberFieldCount.Value = cs.AdditionalBatchTranNumberFieldCount;
                // Setting Value raises ValueChanged only when the value differs. Each handler is
                // therefore also called directly, so it acts on counts equal to the control's
                // initial value.
                numudAdditionalBatchMasterTextFieldCount_ValueChanged(numudAdditionalBatchMasterTextFieldCount, EventArgs.Empty);
                numudAdditionalBatchMasterNumberFieldCount_ValueChanged(numudAdditionalBatchMasterNumberFieldCount, EventArgs.Empty);
                numudAdditionalBatchTranTextFieldCount_ValueChanged(numudAdditionalBatchTranTextFieldCount, EventArgs.Empty);
                numudAdditionalBatchTranNumberFieldCount_ValueChanged(numudAdditionalBatchTranNumberFieldCount, EventArgs.Empty);
                lnkBatchShowAdditionalSetting.LinkColor = clrLink;
                // Tag false marks the additional batch settings as unedited after the handler
                // calls above.
                lnkBatchShowAdditionalSetting.Tag = false;

                // Barcode
                cmbBarcodePrinterMode.SelectedItem = cs.BarcodePrinterMode;
                txtProdBarcodeTemplete.Text = cs.ProductBarcodeTemplateFile;
                txtProdBarcodeCommandFile.Text = cs.BarcodePrintBatchFile;
                // Each of the six data field combos is matched on its stored value by
                // SelectDataField, which falls back to the first item.
                SelectDataField(cmbDataField1, cs.PrductBarCodeDataField1);
                SelectDataField(cmbDataField2, cs.PrductBarCodeDataField2);
                SelectDataField(cmbDataField3, cs.PrductBarCodeDataField3);
                SelectDataField(cmbDataField4, cs.PrductBarCodeDataField4);
                SelectDataField(cmbDataField5, cs.PrductBarCodeDataField5);
                SelectDataField(cmbDataField6, cs.PrductBarCodeDataField6);

                // Modules
                chkModuleEnablePOS.Checked = cs.IsPOSModuleEnabled;
                chkModuleEnableRestaurant.Checked = cs.IsRestobarModuleEnabled;
                chkModuleEnableFrontDesk.Checked = cs.IsFrontDeskModuleEnabled;
                chkModuleEnableJobProcess.Checked = cs.JobOrderEnabled;
                vcmbFrontDeskDB.Text = cs.FrontDeskDatabaseName;
                // The Text is set before the query listing the server's databases is attached
                // through DBH.GetSettingConnectionString(). cmdOK_Click stores whatever name the
                // box holds on OK.
                vcmbFrontDeskDB.InitVirtualDataQuery(DBH.GetSettingConnectionString(), "SELECT name AS [Database] FROM sys.databases", "Database", "Database", Program.CacheSize);
                // The version is shown as text; cmdOK_Click parses it back into a Version, adding
                // ".0" when the text has no dot.
                txtFrontDeskDBVersion.Text = Convert.ToString(cs.FrontDeskDatabaseVersion);

                // Misc
                numudGridSearchCacheSize.Value = Math.Max(numudGridSearchCacheSize.Minimum, Math.Min(numudGridSearchCacheSize.Maximum, cs.GridSearchResultSize));
                numudRecentMenuCacheSize.Value = Math.Max(numudRecentMenuCacheSize.Minimum, Math.Min(numudRecentMenuCacheSize.Maximum, cs.RecentMenuCacheSize));
                txtEmailAttachmentServerPath.Text = cs.EmailAttachmentServerPath;

                // cmdOK_Click reads the default purchase, sale and round-off ledgers back from the
                // LabelText of their pickers, parsed as IDs.
                InitSetDefaultLedgersFromDB();

                // Documents, e-mail/SMS, barcode layout and misc
                InitDocumentSettingLists();
                // LoadDocumentSetting selects items by value, so InitDocumentSettingLists must
                // fill those lists first.
                LoadDocumentSetting(cs);

                // controls whose state only their handlers set
                chkEnableProductOptionalData_CheckedChanged(chkEnableProductOptionalData, EventArgs.Empty);
                // The image handler is replayed only while optional product data is on.
                if (chkEnableProductOptionalData.Checked) chkEnableProductImage_CheckedChanged(chkEnableProductImage, EventArgs.Empty);
                // Assigning Checked or SelectedIndex raises the change event only when the value
                // changes. These handlers are called directly so dependent controls are set even
                // where the stored value equals the initial one.
                chkEnableProductBatch_CheckedChanged(chkEnableProductBatch, EventArgs.Empty);
                chkEnableAutoStockValuation_CheckedChanged(chkEnableAutoStockValuation, EventArgs.Empty);
                cmbTaxType_SelectedIndexChanged(cmbTaxType, EventArgs.Empty);
                // SelectionChangeCommitted fires only for a user's choice, never for a selection
                // made in code, so this handler can only run here by a direct call.
                cmbBillPrintMode_SelectionChangeCommitted(cmbBillPrintMode, EventArgs.Empty);
                chkModuleEnableJobProcess_CheckedChanged(chkModuleEnableJobProcess, EventArgs.Empty);
                // The front desk box is passed to the handler named for the hotel module.
                chkModuleEnableHotel_CheckedChanged(chkModuleEnableFrontDesk, EventArgs.Empty);
                chkSaleEnableTender_CheckedChanged(chkSaleEnableTender, EventArgs.Empty);
                chkSaleEnableSettlement_CheckedChanged(chkSaleEnableSettlement, EventArgs.Empty);
                chkSaleSMSEnabled_CheckedChanged(chkSaleSMSEnabled, EventArgs.Empty);
                chkSaleEmailEnabled_CheckedChanged(chkSaleEmailEnabled, EventArgs.Empty);
                cmbSMSAPIType_SelectedIndexChanged(cmbSMSAPIType, EventArgs.Empty);
                // Shows the barcode layout controls for the label column index selected in
                // LoadDocumentSetting.
                UpdateBarcodeTabControlVisibility();

                // nothing is changed yet: the loading above raised the change events
                _bolSettingChanged = false;
                // The catalog flag is cleared together with the change flag. cmdOK_Click refreshes
                // the catalog only when something sets it again after loading.
                _bolCatalogUpgradeRequired = false;
            }
            catch (Exception ex)
            {
                // OK stays disabled after a load error. The user sees the outer message, while the
                // log also gets the inner exception's message on its own line.
                cmdOK.Enabled = false;
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                // The log entry carries the method and class names found through reflection, here
                // Form_Load and ConfigurationDialog.
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>Selects the barcode data field item whose value is the saved one, else "Not in Use".</summary>
        private static void SelectDataField(ComboBox cmbDataField, string sFieldValue)
        {
            // Compares each item's FieldValue with the saved value, a null saved value counting as
            // empty, and the first match wins. With no match, index 0 is chosen, so cmdOK_Click's
            // FieldAlise cast finds a selected item. Every item must be a FieldAlise for the cast
            // here, and the list needs at least one item, since setting index 0 on an empty list
            // throws.
            for (int i = 0; i < cmbDataField.Items.Count; i++)
            {
                if (((FieldAlise)cmbDataField.Items[i]).FieldValue == (sFieldValue ?? string.Empty))
                {
                    cmbDataField.SelectedIndex = i;
                    return;
                }
            }
            cmbDataField.SelectedIndex = 0;
        }


        /// <summary>
        /// Fills the lists of the document, SMS, barcode and bill print settings. The ledger balance
        /// and bill source items carry the enum member names that SelectLedgerDisplayMode and
        /// SelectDocumentType match.
        /// </summary>
        private void InitDocumentSettingLists()
        {
            // The same three display modes go into all eleven ledger balance combos, each item's
            // value being the LedgerBalanceDisplayMode member name.
            ComboBox[] cmbLedgerBalances = { cmbPurchaseOrderLedgerBalance, cmbPurchaseLedgerBalance, cmbPurchaseReturnLedgerBalance, cmbSaleOrderLedgerBalance, cmbSaleLedgerBalance, cmbSaleReturnLedgerBalance, cmbCashBookLedgerBalance, cmbJournalVoucherLedgerBalance, cmbDebitNoteLedgerBalance, cmbCreditNoteLedgerBalance, cmbIssueVoucherLedgerBalance };
            foreach (ComboBox cmb in cmbLedgerBalances)
            {
                // Every list in this method is cleared before it is filled, so calling the method
                // again does not duplicate items.
                cmb.Items.Clear();
                cmb.Items.Add(new FieldAlise(LedgerBalanceDisplayMode.NoDisplay.ToString(), "No Display"));
                cmb.Items.Add(new FieldAlise(LedgerBalanceDisplayMode.ExceptCashBank.ToString(), "Except Cash / Bank"));
                cmb.Items.Add(new FieldAlise(LedgerBalanceDisplayMode.Display.ToString(), "Display"));
            }

            cmbCreditPurchaseBillSource.Items.Clear();
            cmbCreditPurchaseBillSource.Items.Add(new FieldAlise(DocumentType.Purchase.ToString(), "Purchase Bill"));
            cmbCreditPurchaseBillSource.Items.Add(new FieldAlise(DocumentType.PurchaseOrder.ToString(), "Purchase Order"));
            cmbCreditSaleBillSource.Items.Clear();
            cmbCreditSaleBillSource.Items.Add(new FieldAlise(DocumentType.Sale.ToString(), "Sale Bill"));
            cmbCreditSaleBillSource.Items.Add(new FieldAlise(DocumentType.SaleOrder.ToString(), "Sale Order"));
            // Challan sources are offered only when the challan feature is available. When it is
            // not, a stored challan source has no item with that value.
            if (CachedCompanySetting.Default.ChallanFeatureAvailable)
            {
                cmbCreditPurchaseBillSource.Items.Add(new FieldAlise(DocumentType.PurchaseChallan.ToString(), "Purchase Challan"));
                cmbCreditSaleBillSource.Items.Add(new FieldAlise(DocumentType.SaleChallan.ToString(), "Sale Challan"));
            }

            // index 1 is draft mode (see cmbBillPrintMode_SelectionChangeCommitted)
            cmbBillPrintMode.Items.Clear();
            // LoadDocumentSetting selects index 1 when DraftModeBillPrint is set, and
            // SaveDocumentSetting stores index 1 as draft mode.
            cmbBillPrintMode.Items.AddRange(new object[] { "Graphic Mode", "Draft Mode" });
            // the index is the BarcodeLabelColumn value (see UpdateBarcodeTabControlVisibility)
            cmbBarcodeLabelColumns.Items.Clear();
            // The order must follow BarcodeLabelColumn. Loading casts the setting to an index and
            // saving casts the index back, so no selection saves member 0.
            cmbBarcodeLabelColumns.Items.AddRange(new object[] { "1 Column", "2 Columns", "3 Columns" });
            cmbBarcodePatternType.Items.Clear();
            // The items are the enum values themselves. LoadDocumentSetting selects one by value,
            // and SaveDocumentSetting casts the selected item back to BarcodePatternType.
            cmbBarcodePatternType.Items.AddRange(new object[] { BarcodePatternType.RandNumber, BarcodePatternType.SequencialNumber, BarcodePatternType.RandAlphaNumeric });
            // the API types SMSHelper sends through
            cmbSMSAPIType.Items.Clear();
            // Loading selects the stored SMSAPIType by string equality, and saving stores the
            // combo's Text. A stored value must equal one of these strings exactly to be selected.
            cmbSMSAPIType.Items.AddRange(new object[] { "HTTP GET", "HTTP POST", "HTTPS GET", "WELMERIO SERVICE", "CUSTOM ASSEMBLY" });
            // the unit indexes ProductMasterForm selects for a new product
            cmbNewProductPurchaseUnit.Items.Clear();
            // Index 0 is the primary unit; a stored index past the end loads as 0.
            cmbNewProductPurchaseUnit.Items.AddRange(new object[] { "Primary Unit", "Secondary Unit" });
            cmbNewProductSaleUnit.Items.Clear();
            cmbNewProductSaleUnit.Items.AddRange(new object[] { "Primary Unit", "Secondary Unit" });
            // index 1 is tax inclusive / non-profit
            cmbPurchaseTax.Items.Clear();
            cmbPurchaseTax.Items.AddRange(new object[] { "Exclusive", "Inclusive" });
            cmbSaleTax.Items.Clear();
            cmbSaleTax.Items.AddRange(new object[] { "Exclusive", "Inclusive" });
            cmbFinalACType.Items.Clear();
            cmbFinalACType.Items.AddRange(new object[] { "Profit & Loss", "Income & Expenditure" });
            // The list holds at most the one stored SMS API file. Its full path is the item value,
            // and the display text comes from its file name alone: a path ending in sms.dll is
            // shown through GetSMSAPIFileDispalyName("sms.dll").
            cmbCustomAssemblyList.Items.Clear();
            string sSMSAPIFile = CachedCompanySetting.Default.CustomSMSAPIFile;
            if (!string.IsNullOrEmpty(sSMSAPIFile))
                cmbCustomAssemblyList.Items.Add(new FieldAlise(sSMSAPIFile, GetSMSAPIFileDispalyName(System.IO.Path.GetFileName(sSMSAPIFile))));
        }

        /// <summary>Keeps a stored number within the limits of its NumericUpDown.</summary>
        private static decimal InRange(NumericUpDown numud, decimal dValue)
        {
            // Clamps into the control's own limits so the Value assignment cannot throw. With
            // Minimum 1 and Maximum 10, a stored 0 becomes 1 and 25 becomes 10; int arguments
            // widen to decimal.
            return Math.Max(numud.Minimum, Math.Min(numud.Maximum, dValue));
        }

        /// <summary>
        /// Puts the per-document settings (Documents tab), the e-mail/SMS settings, the barcode layout
        /// and the misc settings into their controls.
        /// </summary>
        private void LoadDocumentSetting(CachedCompanySetting cs)
        {
            // Purchase Order
            txtPurchaseOrderVoucherTemplate.Text = cs.PurchaseOrderVoucherTemplateFile;
            // Each document section follows one pattern (template file, clamped print copies, copy
            // prompt, ledger balance mode, additional data template, then check boxes), and
            // SaveDocumentSetting repeats the sections in the same order.
            numudPurchaseOrderVoucherPrintCopy.Value = InRange(numudPurchaseOrderVoucherPrintCopy, cs.PurchaseOrderVoucherPrintCopy);
            chkPurchaseOrderVoucherCopySelection.Checked = cs.PurchaseOrderVoucherPromptPrintCopy;
            // Picks the item whose value is the stored LedgerBalanceDisplayMode name, one of the
            // three items InitDocumentSettingLists added.
            SelectLedgerDisplayMode(cmbPurchaseOrderLedgerBalance, cs.PurchaseOrderDocLedgerBalanceDisplayMode);
            // GetIndexOf finds the stored additional data template ID. Math.Max turns a negative
            // index into 0, so the first template is selected and SaveDocumentSetting's MyItem
            // cast has an item.
            cmbPurchaseOrderTemplate.SelectedIndex = Math.Max(0, MyItem.GetIndexOf(cmbPurchaseOrderTemplate, cs.PurchaseOrderDocAdditionalDataTemplateID));
            chkPurchaseOrderShowTotalQty.Checked = cs.PurchaseOrderDocShowQtyTotal;
            chkPurchaseOrderShowProductBalance.Checked = cs.PurchaseOrderDocShowProductBalance;

            // Purchase
            chkPurchaseUpdateMasterRateOnEdit.Checked = cs.PurchaseDocUpdateRateOnEditDoc;
            // Both master rate update switches copy across and are written back in the Purchase
            // section of SaveDocumentSetting.
            chkPurchaseUpdateMasterRateOnAdd.Checked = cs.PurchaseDocUpdateRateOnAddDoc;
            txtPurchaseVoucherTemplate.Text = cs.PurchaseVoucherTemplateFile;
            numudPurchaseVoucherPrintCopy.Value = InRange(numudPurchaseVoucherPrintCopy, cs.PurchaseVoucherPrintCopy);
            chkPurchaseVoucherCopySelection.Checked = cs.PurchaseVoucherPromptPrintCopy;
            // Matches the stored credit bill source against the DocumentType names in this combo;
            // the challan entry exists only when the challan feature is available.
            SelectDocumentType(cmbCreditPurchaseBillSource, cs.PurchaseDocCreditBillSource);
            SelectLedgerDisplayMode(cmbPurchaseLedgerBalance, cs.PurchaseDocLedgerBalanceDisplayMode);
            cmbPurchaseTemplate.SelectedIndex = Math.Max(0, MyItem.GetIndexOf(cmbPurchaseTemplate, cs.PurchaseDocAdditionalDataTemplateID));
            chkEnablePartyTagPurchaseDoc.Checked = cs.PurchaseEnablePartyTag;
            chkMasterPurchaseRate.Checked = cs.PurchaseBillRateMasterEnabled;
            chkPurchaseShowInfoPanel.Checked = cs.PurchaseDocShowInfoPanel;
            chkPurchaseShowTotalQty.Checked = cs.PurchaseDocShowQtyTotal;
            chkPurchaseShowProductBalance.Checked = cs.PurchaseDocShowProductBalance;
            chkPurchaseAuditEnabled.Checked = cs.PurchaseDocAuditEnabled;
            chkMasterPurchaseDiscount.Checked = cs.PurchaseBillDiscountMasterEnabled;
            chkPurchaseAllowZeroValues.Checked = cs.PurchaseBillAllowZeroOrNegativeValues;
            chkPurchaseBarcodePrintEnabled.Checked = cs.PurchaseBillBarcodePrintEnabled;
            chkDocLevelPurchaseLedger.Checked = cs.DocLevelPurchaseLedger;
            chkDocLevelPurchaseAgent.Checked = cs.DocLevelPurchaseAgent;
            chkDocLevelPurchaseLocation.Checked = cs.DocLevelPurchaseLocation;
            chkPurchaseEnableRoundOff.Checked = cs.PurchaseDocRoundOffEnabled;
            chkPurchaseAutoTaxComposite.Checked = cs.PurchaseDocAutoTaxComposite;
            txtPurchaseRefNoFormat.Text = cs.PurchaseDocRefNoFormat;
            // Party adjustment switches appear in each section from here on and round-trip one to
            // one.
            chkPurchaseEnablePartyAdjustment.Checked = cs.PurchaseEnablePartyAdjustment;

            // Purchase Return
            txtPurchaseReturnVoucherTemplate.Text = cs.PurchaseReturnVoucherTemplateFile;
            numudPurchaseReturnVoucherPrintCopy.Value = InRange(numudPurchaseReturnVoucherPrintCopy, cs.PurchaseReturnVoucherPrintCopy);
            chkPurchaseReturnVoucherCopySelection.Checked = cs.PurchaseReturnVoucherPromptPrintCopy;
            SelectLedgerDisplayMode(cmbPurchaseReturnLedgerBalance, cs.PurchaseReturnDocLedgerBalanceDisplayMode);
            cmbPurchaseReturnTemplate.SelectedIndex = Math.Max(0, MyItem.GetIndexOf(cmbPurchaseReturnTemplate, cs.PurchaseReturnDocAdditionalDataTemplateID));
            chkEnablePartyTagPurchaseRtnDoc.Checked = cs.PurchaseReturnEnablePartyTag;
            chkPurchaseReturnShowInfoPanel.Checked = cs.PurchaseReturnDocShowInfoPanel;
            chkPurchaseReturnShowTotalQty.Checked = cs.PurchaseReturnDocShowQtyTotal;
            chkPurchaseReturnShowProductBalance.Checked = cs.PurchaseReturnDocShowProductBalance;
            chkPurchaseReturnAuditEnabled.Checked = cs.PurchaseReturnDocAuditEnabled;
            chkPurchaseReturnAllowZeroValues.Checked = cs.PurchaseReturnBillAllowZeroOrNegativeValues;
            chkDocLevelPurchaseReturnLedger.Checked = cs.DocLevelPurchaseReturnLedger;
            chkDocLevelPurchaseReturnAgent.Checked = cs.DocLevelPurchaseReturnAgent;
            chkDocLevelPurchaseRetunLocation.Checked = cs.DocLevelPurchaseReturnLocation;
            chkPurchaseReturnEnableRoundOff.Checked = cs.PurchaseReturnDocRoundOffEnabled;
            txtPurchaseReturnRefNoFormat.Text = cs.PurchaseReturnDocRefNoFormat;
            chkPurchaseReturnEnablePartyAdjustment.Checked = cs.PurchaseReturnEnablePartyAdjustment;

            // Sale Order
            txtSaleOrderVoucherTemplate.Text = cs.SaleOrderVoucherTemplateFile;
            numudSaleOrderVoucherPrintCopy.Value = InRange(numudSaleOrderVoucherPrintCopy, cs.SaleOrderVoucherPrintCopy);
            chkSaleOrderVoucherCopySelection.Checked = cs.SaleOrderVoucherPromptPrintCopy;
            SelectLedgerDisplayMode(cmbSaleOrderLedgerBalance, cs.SaleOrderDocLedgerBalanceDisplayMode);
            cmbSaleOrderTemplate.SelectedIndex = Math.Max(0, MyItem.GetIndexOf(cmbSaleOrderTemplate, cs.SaleOrderDocAdditionalDataTemplateID));
            chkSaleOrderShowTotalQty.Checked = cs.SaleOrderDocShowQtyTotal;
            chkSaleOrderShowProductBalance.Checked = cs.SaleOrderDocShowProductBalance;

            // Sale
            chkSaleStockLevelAlertRowLevel.Checked = cs.SaleStockLevelAlertRowLevel;
            chkSaleEnableTender.Checked = cs.SaleShowTenderDialog;
            chkSaleEnableSettlement.Checked = cs.SaleShowSettlementDialog;
            chkSalePreventNegativeStockSave.Checked = cs.SalePreventNegativeStockSave;
            // The sale row limit is clamped like the copy counts and stored back as a whole
            // number.
            numudSaleProductRowLimit.Value = InRange(numudSaleProductRowLimit, cs.SaleDocProductRowLimit);
            SelectDocumentType(cmbCreditSaleBillSource, cs.SaleDocCreditBillSource);
            cmbSaleTemplate.SelectedIndex = Math.Max(0, MyItem.GetIndexOf(cmbSaleTemplate, cs.SaleDocAdditionalDataTemplateID));
            SelectLedgerDisplayMode(cmbSaleLedgerBalance, cs.SaleDocLedgerBalanceDisplayMode);
            numudSaleLiquorLimitLitter.Value = InRange(numudSaleLiquorLimitLitter, (decimal)cs.LiquorLimitLitter);
            chkSaleNegativeStockAlertRowLevel.Checked = cs.SaleNegativeStockAlertRowLevel;
            chkSaleNegativeStockAlertDocLevel.Checked = cs.SaleNegativeStockAlertDocLevel;
            chkEnablePartyTagSaleDoc.Checked = cs.SaleEnablePartyTag;
            chkMasterSaleRate.Checked = cs.SaleBillRateMasterEnabled;
            chkSaleShowInfoPanel.Checked = cs.SaleDocShowInfoPanel;
            chkSaleShowTotalQty.Checked = cs.SaleDocShowQtyTotal;
            chkSaleShowProductBalance.Checked = cs.SaleDocShowProductBalance;
            chkSaleAuditEnabled.Checked = cs.SaleDocAuditEnabled;
            chkListPrositiveStockables.Checked = cs.SaleListPositiveStockables;
            chkEnableAdditionalParyData.Checked = cs.SaleAdditionalPartyData;
            chkMasterSaleDiscount.Checked = cs.SaleBillDiscountMasterEnabled;
            chkSaleAllowZeroValues.Checked = cs.SaleBillAllowZeroOrNegativeValues;
            chkSaleBarcodeReadEnabled.Checked = cs.SaleBillBarcodeEnabled;
            chkDocLevelSaleLedger.Checked = cs.DocLevelSaleLedger;
            chkDocLevelSaleAgent.Checked = cs.DocLevelSaleAgent;
            chkDocLevelSaleLocation.Checked = cs.DocLevelSaleLocation;
            chkSaleEnableRoundOff.Checked = cs.SaleDocRoundOffEnabled;
            chkSaleEnableOverallCashDiscount.Checked = cs.SaleDocOverallCashDiscountEnabled;
            txtSaleRefNoFormat.Text = cs.SaleDocRefNoFormat;
            chkSaleEnablePartyAdjustment.Checked = cs.SaleEnablePartyAdjustment;

            // Sale Return
            txtSaleReturnMemoTemplate.Text = cs.SaleReturnMemoTemplateFile;
            numudSaleReturnMemoPrintCopy.Value = InRange(numudSaleReturnMemoPrintCopy, cs.SaleReturnMemoPrintCopy);
            chkSaleReturnMemoPromptCopySelection.Checked = cs.SaleReturnMemoPromptPrintCopy;
            SelectLedgerDisplayMode(cmbSaleReturnLedgerBalance, cs.SaleReturnDocLedgerBalanceDisplayMode);
            cmbSaleReturnTemplate.SelectedIndex = Math.Max(0, MyItem.GetIndexOf(cmbSaleReturnTemplate, cs.SaleReturnDocAdditionalDataTemplateID));
            chkEnablePartyTagSaleRtnDoc.Checked = cs.SaleReturnEnablePartyTag;
            chkSaleReturnShowInfoPanel.Checked = cs.SaleReturnDocShowInfoPanel;
            chkSaleReturnShowTotalQty.Checked = cs.SaleReturnDocShowQtyTotal;
            chkSaleReturnShowProductBalance.Checked = cs.SaleReturnDocShowProductBalance;
            chkSaleReturnAuditEnabled.Checked = cs.SaleReturnDocAuditEnabled;
            chkSaleReturnAllowZeroValues.Checked = cs.SaleReturnBillAllowZeroOrNegativeValues;
            chkDocLevelSaleReturnLedger.Checked = cs.DocLevelSaleReturnLedger;
            chkDocLevelSaleReturnAgent.Checked = cs.DocLevelSaleReturnAgent;
            chkDocLevelSaleReturnLocation.Checked = cs.DocLevelSaleReturnLocation;
            chkSaleReturnEnableRoundOff.Checked = cs.SaleReturnDocRoundOffEnabled;
            txtSaleReturnRefNoFormat.Text = cs.SaleReturnDocRefNoFormat;
            chkSaleReturnEnablePartyAdjustment.Checked = cs.SaleReturnEnablePartyAdjustment;

            // Cash Book
            SelectLedgerDisplayMode(cmbCashBookLedgerBalance, cs.CashBookLedgerBalanceDisplayMode);
            // Control and setting names differ here: the payment template goes in
            // txtDebitVoucherTemplate and the receipt template in txtCashMemoTemplate.
            // SaveDocumentSetting reads them back with the same pairing.
            txtDebitVoucherTemplate.Text = cs.CashBookPaymentTemplateFile;
            txtCashMemoTemplate.Text = cs.CashBookReceiptTemplateFile;
            numudCashMemoPrintCopy.Value = InRange(numudCashMemoPrintCopy, cs.CashBookMemoPrintCopy);
            chkCashMemoCopySelection.Checked = cs.CashBookMemoPromptPrintCopy;
            chkCashBookAuditEnabled.Checked = cs.CashBookAuditEnabled;
            chkCashBookAllowZeroValues.Checked = cs.CashBookAllowZeroOrNegativeValues;
            chkCashBookEnableAgent.Checked = cs.CashBookEnableAgent;
            chkCashBookEnablePartyAdjustment.Checked = cs.CashBookEnablePartyAdjustment;

            // Journal
            txtJournalVoucherTemplate.Text = cs.JournalVoucherTemplateFile;
            numudJournalVoucherPrintCopy.Value = InRange(numudJournalVoucherPrintCopy, cs.JournalVoucherPrintCopy);
            chkJournalVoucherCopySelection.Checked = cs.JournalVoucherPromptPrintCopy;
            SelectLedgerDisplayMode(cmbJournalVoucherLedgerBalance, cs.JournalVoucherLedgerBalanceDisplayMode);
            chkJournalVoucherAuditEnabled.Checked = cs.JournalVoucherAuditEnabled;
            chkJournalVoucherAllowZeroValues.Checked = cs.JournalVoucherAllowZeroOrNegativeValues;
            chkJournalVoucherEnablePartyAdjustment.Checked = cs.JournalVoucherEnablePartyAdjustment;

            // Debit Note
            txtDebitNoteTemplate.Text = cs.DebitNoteVoucherTemplateFile;
            numudDebitNotePrintCopy.Value = InRange(numudDebitNotePrintCopy, cs.DebitNoteVoucherPrintCopy);
            chkDebitNoteCopySelection.Checked = cs.DebitNoteVoucherPromptPrintCopy;
            SelectLedgerDisplayMode(cmbDebitNoteLedgerBalance, cs.DebitNoteVoucherLedgerBalanceDisplayMode);
            chkDebitNoteAllowZeroValues.Checked = cs.DebitNoteVoucherAllowZeroOrNegativeValues;
            chkDebitNoteAuditEnabled.Checked = cs.DebitNoteVoucherAuditEnabled;
            chkDebitNoteDocAgent.Checked = cs.DebitNoteVoucherDocLevelAgent;
            txtDebitNoteRefNoFormat.Text = cs.DebitNoteDocRefNoFormat;
            chkDebitNoteEnablePartyAdjustment.Checked = cs.DebitNoteEnablePartyAdjustment;

            // Credit Note
            txtCreditNoteTemplate.Text = cs.CreditNoteVoucherTemplateFile;
            numudCreditNotePrintCopy.Value = InRange(numudCreditNotePrintCopy, cs.CreditNoteVoucherPrintCopy);
            chkCreditNoteCopySelection.Checked = cs.CreditNoteVoucherPromptPrintCopy;
            SelectLedgerDisplayMode(cmbCreditNoteLedgerBalance, cs.CreditNoteVoucherLedgerBalanceDisplayMode);
            chkCreditNoteAllowZeroValues.Checked = cs.CreditNoteVoucherAllowZeroOrNegativeValues;
            chkCreditNoteAuditEnabled.Checked = cs.CreditNoteVoucherAuditEnabled;
            chkCreditNoteDocAgent.Checked = cs.CreditNoteVoucherDocLevelAgent;
            txtCreditNoteRefNoFormat.Text = cs.CreditNoteDocRefNoFormat;
            chkCreditNoteEnablePartyAdjustment.Checked = cs.CreditNoteEnablePartyAdjustment;

            // Job order receive / process
            chkAutoProcessOrderReciveWithoutFormula.Checked = cs.OrderReceiveDocAutoProcessWithoutFormula;
            // Delivery days, like the print copies, are clamped into the control's range.
            numudMaxDayDelivery.Value = InRange(numudMaxDayDelivery, cs.MaxDaysOfDelivery);
            txtOrderReceiptTemplate.Text = cs.OrderReceiptTemplateFile;
            numudOrderReceiptPrintCopy.Value = InRange(numudOrderReceiptPrintCopy, cs.OrderReceiptPrintCopy);
            chkOrderReceiptCopySelection.Checked = cs.OrderReceiptPromptPrintCopy;
            txtOrderProcessTemplate.Text = cs.ProcessVoucherTemplateFile;
            numudOrderProcessPrintCopy.Value = InRange(numudOrderProcessPrintCopy, cs.ProcessVoucherPrintCopy);
            chkOrderProcessCopySelection.Checked = cs.ProcessVoucherPromptPrintCopy;
            chkOrderProcessShowProductBalance.Checked = cs.OrderProcessDocShowProductBalance;
            chkOrderReceiveShowProductBalance.Checked = cs.OrderReceiveDocShowProductBalance;
            chkOrderReceiveIncreaseStock.Checked = cs.IncreaseProductInOrderReceive;

            // Issue
            txtIssueVoucherTemplate.Text = cs.IssueVoucherTemplateFile;
            numudIssueVoucherPrintCopy.Value = InRange(numudIssueVoucherPrintCopy, cs.IssueVoucherPrintCopy);
            chkIssueVoucherCopySelection.Checked = cs.IssueVoucherPromptPrintCopy;
            SelectLedgerDisplayMode(cmbIssueVoucherLedgerBalance, cs.IssueVoucherLedgerBalanceDisplayMode);
            chkIssueVoucherNegativeStockAlertRowLevel.Checked = cs.IssueVoucherNegativeStockAlertRowLevel;
            chkIssueVoucherNegativeStockAlertDocLevel.Checked = cs.IssueVoucherNegativeStockAlertDocLevel;
            chkIssueVoucherShowProductBalance.Checked = cs.IssueVoucherShowProductBalance;
            chkIssueVoucherAllowZeroValues.Checked = cs.IssueVoucherAllowZeroOrNegativeValues;

            // Production / Consumption
            txtProdConTemplate.Text = cs.ProdConsumVoucherTemplateFile;
            numudProdConPrintCopy.Value = InRange(numudProdConPrintCopy, cs.ProdConsumVoucherPrintCopy);
            chkProdConCopySelection.Checked = cs.ProdConsumVoucherPromptPrintCopy;
            chkProductionConsumptionNegativeStockAlertRowLevel.Checked = cs.ProductionConsumptionNegativeStockAlertRowLevel;
            chkProductionConsumptionNegativeStockAlertDocLevel.Checked = cs.ProductionConsumptionNegativeStockAlertDocLevel;
            chkProductionConsumptionShowProductBalance.Checked = cs.ProductionConsumptionDocShowProductBalance;
            chkProductionConsumptionShowInfoPanel.Checked = cs.ProductionConsumptionDocShowInfoPanel;

            // Inter Stock Transfer
            txtInterStockVoucherTemplate.Text = cs.InterStockVoucherTemplateFile;
            // The inter stock document series is plain text and is saved back unchanged.
            txtInterStockDocSeries.Text = cs.InterStockTransferDocSeries;
            numudInterStockVoucherPrintCopy.Value = InRange(numudInterStockVoucherPrintCopy, cs.InterStockVoucherPrintCopy);
            chkInterStockVoucherCopySelection.Checked = cs.InterStockVoucherPromptPrintCopy;
            chkInterStockShowTotalQty.Checked = cs.InterStockDocShowQtyTotal;
            chkInterStockNegativeStockAlertRowLevel.Checked = cs.InterStockNegativeStockAlertRowLevel;
            chkInterStockNegativeStockAlertDocLevel.Checked = cs.InterStockNegativeStockAlertDocLevel;
            chkInsterStockShowProductBalance.Checked = cs.InterStockDocShowProductBalance;
            chkInterStockShowInfoPanel.Checked = cs.InterStockDocShowInfoPanel;

            // E-mail / SMS
            chkSaleSMSEnabled.Checked = cs.SaleDocSMSEnabled;
            txtSaleSMSMessage.Text = cs.SaleDocSMSMessage;
            chkSaleEmailEnabled.Checked = cs.SaleDocEmailEnabled;
            txtSaleEmailSubject.Text = cs.SaleDocEmailSubject;
            txtSMSURL.Text = cs.SMSBaseURL;
            // Selects the item equal to the stored API type text; SaveDocumentSetting writes Text
            // back only while an item is selected.
            cmbSMSAPIType.SelectedItem = cs.SMSAPIType;
            // The single custom assembly entry is selected when there is one; an empty list gets
            // -1.
            cmbCustomAssemblyList.SelectedIndex = cmbCustomAssemblyList.Items.Count > 0 ? 0 : -1;
            // Rows are cleared, then filled one key and value per row. Grid edits reach SMSHelper
            // only when SaveDocumentSetting hands it a newly built dictionary.
            rdgvSMSParam.Rows.Clear();
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvParam in SMSHelper.GetSMSParametersCopy())
                rdgvSMSParam.Rows.Add(kvParam.Key, kvParam.Value);

            // Product naming template (a space separator is kept as "?", see lnkDefineProductNameTemplate_LinkClicked)
            lblProductNamingTemplate.Text = string.IsNullOrEmpty(cs.ProductNamingTemplateString) ? "No Naming Template Defined" : cs.ProductNamingTemplateString;
            lblProductNamingSeparator.Text = cs.ProductNamingSeparator;

            // Tax inclusion, final accounts, financial period
            cmbPurchaseTax.SelectedIndex = cs.IsPurchaseVATInclusive ? 1 : 0;
            cmbSaleTax.SelectedIndex = cs.IsSaleVATInclusive ? 1 : 0;
            cmbFinalACType.SelectedIndex = cs.IsNonProfitOrganization ? 1 : 0;
            // Display only: the financial period is not written back on save.
            lblFinancialPeriod.Text = cs.IsJanuaryDecemberFinancialYear ? "January - December" : "April - March";

            // Bill print mode, barcode layout, new product units
            cmbNewProductPurchaseUnit.SelectedIndex = cs.NewProductPurchaseUnitIndex < cmbNewProductPurchaseUnit.Items.Count ? cs.NewProductPurchaseUnitIndex : 0;
            cmbNewProductSaleUnit.SelectedIndex = cs.NewProductSaleUnitIndex < cmbNewProductSaleUnit.Items.Count ? cs.NewProductSaleUnitIndex : 0;
            cmbBillPrintMode.SelectedIndex = cs.DraftModeBillPrint ? 1 : 0;
            // The BarcodeLabelColumn value is used as the index, so the enum must follow the three
            // column items in order.
            cmbBarcodeLabelColumns.SelectedIndex = (int)cs.BarcodeLabelColumn;
            // SelectedItem matches the boxed enum value against the BarcodePatternType items by
            // value.
            cmbBarcodePatternType.SelectedItem = cs.BarcodePatternType;
            numudMinumumBarcodeLength.Value = InRange(numudMinumumBarcodeLength, cs.MinimumBarcodeLength);

            // Misc
            numudDocRemarksCacheSize.Value = InRange(numudDocRemarksCacheSize, cs.DocumentRecentRemarksCacheSize);
            numudRunningBalanceSyncDuration.Value = InRange(numudRunningBalanceSyncDuration, cs.RunningBalanceSyncDurationDay);
            numudBackupNotificatonFrequency.Value = InRange(numudBackupNotificatonFrequency, cs.BackupNotificationFrequenceyDay);
        }

        /// <summary>
        /// Writes the controls LoadDocumentSetting fills back into the company settings.
        /// </summary>
        private void SaveDocumentSetting(CachedCompanySetting cs)
        {
            // Purchase Order
            cs.PurchaseOrderVoucherTemplateFile = txtPurchaseOrderVoucherTemplate.Text;
            // Convert.ToInt32 rounds a decimal to the nearest whole number, with halves to even:
            // 2.5 gives 2 and 3.5 gives 4.
            cs.PurchaseOrderVoucherPrintCopy = Convert.ToInt32(numudPurchaseOrderVoucherPrintCopy.Value);
            cs.PurchaseOrderVoucherPromptPrintCopy = chkPurchaseOrderVoucherCopySelection.Checked;
            cs.PurchaseOrderDocLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbPurchaseOrderLedgerBalance);
            // Casting the selected item to MyItem relies on LoadDocumentSetting having left a
            // template selected.
            cs.PurchaseOrderDocAdditionalDataTemplateID = ((MyItem)cmbPurchaseOrderTemplate.SelectedItem).MyLong;
            cs.PurchaseOrderDocShowQtyTotal = chkPurchaseOrderShowTotalQty.Checked;
            cs.PurchaseOrderDocShowProductBalance = chkPurchaseOrderShowProductBalance.Checked;

            // Purchase
            cs.PurchaseDocUpdateRateOnEditDoc = chkPurchaseUpdateMasterRateOnEdit.Checked;
            cs.PurchaseDocUpdateRateOnAddDoc = chkPurchaseUpdateMasterRateOnAdd.Checked;
            cs.PurchaseVoucherTemplateFile = txtPurchaseVoucherTemplate.Text;
            cs.PurchaseVoucherPrintCopy = Convert.ToInt32(numudPurchaseVoucherPrintCopy.Value);
            cs.PurchaseVoucherPromptPrintCopy = chkPurchaseVoucherCopySelection.Checked;
            // Reads back the DocumentType name of the selected credit bill source item.
            cs.PurchaseDocCreditBillSource = GetSelectedDocumentType(cmbCreditPurchaseBillSource);
            cs.PurchaseDocLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbPurchaseLedgerBalance);
            cs.PurchaseDocAdditionalDataTemplateID = ((MyItem)cmbPurchaseTemplate.SelectedItem).MyLong;
            cs.PurchaseEnablePartyTag = chkEnablePartyTagPurchaseDoc.Checked;
            cs.PurchaseBillRateMasterEnabled = chkMasterPurchaseRate.Checked;
            cs.PurchaseDocShowInfoPanel = chkPurchaseShowInfoPanel.Checked;
            cs.PurchaseDocShowQtyTotal = chkPurchaseShowTotalQty.Checked;
            cs.PurchaseDocShowProductBalance = chkPurchaseShowProductBalance.Checked;
            cs.PurchaseDocAuditEnabled = chkPurchaseAuditEnabled.Checked;
            cs.PurchaseBillDiscountMasterEnabled = chkMasterPurchaseDiscount.Checked;
            cs.PurchaseBillAllowZeroOrNegativeValues = chkPurchaseAllowZeroValues.Checked;
            cs.PurchaseBillBarcodePrintEnabled = chkPurchaseBarcodePrintEnabled.Checked;
            cs.DocLevelPurchaseLedger = chkDocLevelPurchaseLedger.Checked;
            cs.DocLevelPurchaseAgent = chkDocLevelPurchaseAgent.Checked;
            cs.DocLevelPurchaseLocation = chkDocLevelPurchaseLocation.Checked;
            cs.PurchaseDocRoundOffEnabled = chkPurchaseEnableRoundOff.Checked;
            cs.PurchaseDocAutoTaxComposite = chkPurchaseAutoTaxComposite.Checked;
            cs.PurchaseDocRefNoFormat = txtPurchaseRefNoFormat.Text;
            cs.PurchaseEnablePartyAdjustment = chkPurchaseEnablePartyAdjustment.Checked;

            // Purchase Return
            cs.PurchaseReturnVoucherTemplateFile = txtPurchaseReturnVoucherTemplate.Text;
            cs.PurchaseReturnVoucherPrintCopy = Convert.ToInt32(numudPurchaseReturnVoucherPrintCopy.Value);
            cs.PurchaseReturnVoucherPromptPrintCopy = chkPurchaseReturnVoucherCopySelection.Checked;
            cs.PurchaseReturnDocLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbPurchaseReturnLedgerBalance);
            cs.PurchaseReturnDocAdditionalDataTemplateID = ((MyItem)cmbPurchaseReturnTemplate.SelectedItem).MyLong;
            cs.PurchaseReturnEnablePartyTag = chkEnablePartyTagPurchaseRtnDoc.Checked;
            cs.PurchaseReturnDocShowInfoPanel = chkPurchaseReturnShowInfoPanel.Checked;
            cs.PurchaseReturnDocShowQtyTotal = chkPurchaseReturnShowTotalQty.Checked;
            cs.PurchaseReturnDocShowProductBalance = chkPurchaseReturnShowProductBalance.Checked;
            cs.PurchaseReturnDocAuditEnabled = chkPurchaseReturnAuditEnabled.Checked;
            cs.PurchaseReturnBillAllowZeroOrNegativeValues = chkPurchaseReturnAllowZeroValues.Checked;
            cs.DocLevelPurchaseReturnLedger = chkDocLevelPurchaseReturnLedger.Checked;
            cs.DocLevelPurchaseReturnAgent = chkDocLevelPurchaseReturnAgent.Checked;
            cs.DocLevelPurchaseReturnLocation = chkDocLevelPurchaseRetunLocation.Checked;
            cs.PurchaseReturnDocRoundOffEnabled = chkPurchaseReturnEnableRoundOff.Checked;
            cs.PurchaseReturnDocRefNoFormat = txtPurchaseReturnRefNoFormat.Text;
            cs.PurchaseReturnEnablePartyAdjustment = chkPurchaseReturnEnablePartyAdjustment.Checked;

            // Sale Order
            cs.SaleOrderVoucherTemplateFile = txtSaleOrderVoucherTemplate.Text;
            cs.SaleOrderVoucherPrintCopy = Convert.ToInt32(numudSaleOrderVoucherPrintCopy.Value);
            cs.SaleOrderVoucherPromptPrintCopy = chkSaleOrderVoucherCopySelection.Checked;
            cs.SaleOrderDocLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbSaleOrderLedgerBalance);
            cs.SaleOrderDocAdditionalDataTemplateID = ((MyItem)cmbSaleOrderTemplate.SelectedItem).MyLong;
            cs.SaleOrderDocShowQtyTotal = chkSaleOrderShowTotalQty.Checked;
            cs.SaleOrderDocShowProductBalance = chkSaleOrderShowProductBalance.Checked;

            // Sale
            cs.SaleStockLevelAlertRowLevel = chkSaleStockLevelAlertRowLevel.Checked;
            cs.SaleShowTenderDialog = chkSaleEnableTender.Checked;
            cs.SaleShowSettlementDialog = chkSaleEnableSettlement.Checked;
            cs.SalePreventNegativeStockSave = chkSalePreventNegativeStockSave.Checked;
            cs.SaleDocProductRowLimit = Convert.ToInt32(numudSaleProductRowLimit.Value);
            cs.SaleDocCreditBillSource = GetSelectedDocumentType(cmbCreditSaleBillSource);
            cs.SaleDocAdditionalDataTemplateID = ((MyItem)cmbSaleTemplate.SelectedItem).MyLong;
            cs.SaleDocLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbSaleLedgerBalance);
            cs.LiquorLimitLitter = Convert.ToDouble(numudSaleLiquorLimitLitter.Value);
            cs.SaleNegativeStockAlertRowLevel = chkSaleNegativeStockAlertRowLevel.Checked;
            cs.SaleNegativeStockAlertDocLevel = chkSaleNegativeStockAlertDocLevel.Checked;
            cs.SaleEnablePartyTag = chkEnablePartyTagSaleDoc.Checked;
            cs.SaleBillRateMasterEnabled = chkMasterSaleRate.Checked;
            cs.SaleDocShowInfoPanel = chkSaleShowInfoPanel.Checked;
            cs.SaleDocShowQtyTotal = chkSaleShowTotalQty.Checked;
            cs.SaleDocShowProductBalance = chkSaleShowProductBalance.Checked;
            cs.SaleDocAuditEnabled = chkSaleAuditEnabled.Checked;
            cs.SaleListPositiveStockables = chkListPrositiveStockables.Checked;
            cs.SaleAdditionalPartyData = chkEnableAdditionalParyData.Checked;
            cs.SaleBillDiscountMasterEnabled = chkMasterSaleDiscount.Checked;
            cs.SaleBillAllowZeroOrNegativeValues = chkSaleAllowZeroValues.Checked;
            cs.SaleBillBarcodeEnabled = chkSaleBarcodeReadEnabled.Checked;
            cs.DocLevelSaleLedger = chkDocLevelSaleLedger.Checked;
            cs.DocLevelSaleAgent = chkDocLevelSaleAgent.Checked;
            cs.DocLevelSaleLocation = chkDocLevelSaleLocation.Checked;
            cs.SaleDocRoundOffEnabled = chkSaleEnableRoundOff.Checked;
            cs.SaleDocOverallCashDiscountEnabled = chkSaleEnableOverallCashDiscount.Checked;
            cs.SaleDocRefNoFormat = txtSaleRefNoFormat.Text;
            cs.SaleEnablePartyAdjustment = chkSaleEnablePartyAdjustment.Checked;

            // Sale Return
            cs.SaleReturnMemoTemplateFile = txtSaleReturnMemoTemplate.Text;
            cs.SaleReturnMemoPrintCopy = Convert.ToInt32(numudSaleReturnMemoPrintCopy.Value);
            cs.SaleReturnMemoPromptPrintCopy = chkSaleReturnMemoPromptCopySelection.Checked;
            cs.SaleReturnDocLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbSaleReturnLedgerBalance);
            cs.SaleReturnDocAdditionalDataTemplateID = ((MyItem)cmbSaleReturnTemplate.SelectedItem).MyLong;
            cs.SaleReturnEnablePartyTag = chkEnablePartyTagSaleRtnDoc.Checked;
            cs.SaleReturnDocShowInfoPanel = chkSaleReturnShowInfoPanel.Checked;
            cs.SaleReturnDocShowQtyTotal = chkSaleReturnShowTotalQty.Checked;
            cs.SaleReturnDocShowProductBalance = chkSaleReturnShowProductBalance.Checked;
            cs.SaleReturnDocAuditEnabled = chkSaleReturnAuditEnabled.Checked;
            cs.SaleReturnBillAllowZeroOrNegativeValues = chkSaleReturnAllowZeroValues.Checked;
            cs.DocLevelSaleReturnLedger = chkDocLevelSaleReturnLedger.Checked;
            cs.DocLevelSaleReturnAgent = chkDocLevelSaleReturnAgent.Checked;
            cs.DocLevelSaleReturnLocation = chkDocLevelSaleReturnLocation.Checked;
            cs.SaleReturnDocRoundOffEnabled = chkSaleReturnEnableRoundOff.Checked;
            cs.SaleReturnDocRefNoFormat = txtSaleReturnRefNoFormat.Text;
            cs.SaleReturnEnablePartyAdjustment = chkSaleReturnEnablePartyAdjustment.Checked;

            // Cash Book
            cs.CashBookLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbCashBookLedgerBalance);
            cs.CashBookPaymentTemplateFile = txtDebitVoucherTemplate.Text;
            cs.CashBookReceiptTemplateFile = txtCashMemoTemplate.Text;
            cs.CashBookMemoPrintCopy = Convert.ToInt32(numudCashMemoPrintCopy.Value);
            cs.CashBookMemoPromptPrintCopy = chkCashMemoCopySelection.Checked;
            cs.CashBookAuditEnabled = chkCashBookAuditEnabled.Checked;
            cs.CashBookAllowZeroOrNegativeValues = chkCashBookAllowZeroValues.Checked;
            cs.CashBookEnableAgent = chkCashBookEnableAgent.Checked;
            cs.CashBookEnablePartyAdjustment = chkCashBookEnablePartyAdjustment.Checked;

            // Journal
            cs.JournalVoucherTemplateFile = txtJournalVoucherTemplate.Text;
            cs.JournalVoucherPrintCopy = Convert.ToInt32(numudJournalVoucherPrintCopy.Value);
            cs.JournalVoucherPromptPrintCopy = chkJournalVoucherCopySelection.Checked;
            cs.JournalVoucherLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbJournalVoucherLedgerBalance);
            cs.JournalVoucherAuditEnabled = chkJournalVoucherAuditEnabled.Checked;
            cs.JournalVoucherAllowZeroOrNegativeValues = chkJournalVoucherAllowZeroValues.Checked;
            cs.JournalVoucherEnablePartyAdjustment = chkJournalVoucherEnablePartyAdjustment.Checked;

            // Debit Note
            cs.DebitNoteVoucherTemplateFile = txtDebitNoteTemplate.Text;
            cs.DebitNoteVoucherPrintCopy = Convert.ToInt32(numudDebitNotePrintCopy.Value);
            cs.DebitNoteVoucherPromptPrintCopy = chkDebitNoteCopySelection.Checked;
            cs.DebitNoteVoucherLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbDebitNoteLedgerBalance);
            cs.DebitNoteVoucherAllowZeroOrNegativeValues = chkDebitNoteAllowZeroValues.Checked;
            cs.DebitNoteVoucherAuditEnabled = chkDebitNoteAuditEnabled.Checked;
            cs.DebitNoteVoucherDocLevelAgent = chkDebitNoteDocAgent.Checked;
            cs.DebitNoteDocRefNoFormat = txtDebitNoteRefNoFormat.Text;
            cs.DebitNoteEnablePartyAdjustment = chkDebitNoteEnablePartyAdjustment.Checked;

            // Credit Note
            cs.CreditNoteVoucherTemplateFile = txtCreditNoteTemplate.Text;
            cs.CreditNoteVoucherPrintCopy = Convert.ToInt32(numudCreditNotePrintCopy.Value);
            cs.CreditNoteVoucherPromptPrintCopy = chkCreditNoteCopySelection.Checked;
            cs.CreditNoteVoucherLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbCreditNoteLedgerBalance);
            cs.CreditNoteVoucherAllowZeroOrNegativeValues = chkCreditNoteAllowZeroValues.Checked;
            cs.CreditNoteVoucherAuditEnabled = chkCreditNoteAuditEnabled.Checked;
            cs.CreditNoteVoucherDocLevelAgent = chkCreditNoteDocAgent.Checked;
            cs.CreditNoteDocRefNoFormat = txtCreditNoteRefNoFormat.Text;
            cs.CreditNoteEnablePartyAdjustment = chkCreditNoteEnablePartyAdjustment.Checked;

            // Job order receive / process
            cs.OrderReceiveDocAutoProcessWithoutFormula = chkAutoProcessOrderReciveWithoutFormula.Checked;
            cs.MaxDaysOfDelivery = Convert.ToInt32(numudMaxDayDelivery.Value);
            cs.OrderReceiptTemplateFile = txtOrderReceiptTemplate.Text;
            cs.OrderReceiptPrintCopy = Convert.ToInt32(numudOrderReceiptPrintCopy.Value);
            cs.OrderReceiptPromptPrintCopy = chkOrderReceiptCopySelection.Checked;
            cs.ProcessVoucherTemplateFile = txtOrderProcessTemplate.Text;
            cs.ProcessVoucherPrintCopy = Convert.ToInt32(numudOrderProcessPrintCopy.Value);
            cs.ProcessVoucherPromptPrintCopy = chkOrderProcessCopySelection.Checked;
            cs.OrderProcessDocShowProductBalance = chkOrderProcessShowProductBalance.Checked;
            cs.OrderReceiveDocShowProductBalance = chkOrderReceiveShowProductBalance.Checked;
            cs.IncreaseProductInOrderReceive = chkOrderReceiveIncreaseStock.Checked;

            // Issue
            cs.IssueVoucherTemplateFile = txtIssueVoucherTemplate.Text;
            cs.IssueVoucherPrintCopy = Convert.ToInt32(numudIssueVoucherPrintCopy.Value);
            cs.IssueVoucherPromptPrintCopy = chkIssueVoucherCopySelection.Checked;
            cs.IssueVoucherLedgerBalanceDisplayMode = GetSelectedLedgerDisplayMode(cmbIssueVoucherLedgerBalance);
            cs.IssueVoucherNegativeStockAlertRowLevel = chkIssueVoucherNegativeStockAlertRowLevel.Checked;
            cs.IssueVoucherNegativeStockAlertDocLevel = chkIssueVoucherNegativeStockAlertDocLevel.Checked;
            cs.IssueVoucherShowProductBalance = chkIssueVoucherShowProductBalance.Checked;
            cs.IssueVoucherAllowZeroOrNegativeValues = chkIssueVoucherAllowZeroValues.Checked;

            // Production / Consumption
            cs.ProdConsumVoucherTemplateFile = txtProdConTemplate.Text;
            cs.ProdConsumVoucherPrintCopy = Convert.ToInt32(numudProdConPrintCopy.Value);
            cs.ProdConsumVoucherPromptPrintCopy = chkProdConCopySelection.Checked;
            cs.ProductionConsumptionNegativeStockAlertRowLevel = chkProductionConsumptionNegativeStockAlertRowLevel.Checked;
            cs.ProductionConsumptionNegativeStockAlertDocLevel = chkProductionConsumptionNegativeStockAlertDocLevel.Checked;
            cs.ProductionConsumptionDocShowProductBalance = chkProductionConsumptionShowProductBalance.Checked;
            cs.ProductionConsumptionDocShowInfoPanel = chkProductionConsumptionShowInfoPanel.Checked;

            // Inter Stock Transfer
            cs.InterStockVoucherTemplateFile = txtInterStockVoucherTemplate.Text;
            cs.InterStockTransferDocSeries = txtInterStockDocSeries.Text;
            cs.InterStockVoucherPrintCopy = Convert.ToInt32(numudInterStockVoucherPrintCopy.Value);
            cs.InterStockVoucherPromptPrintCopy = chkInterStockVoucherCopySelection.Checked;
            cs.InterStockDocShowQtyTotal = chkInterStockShowTotalQty.Checked;
            cs.InterStockNegativeStockAlertRowLevel = chkInterStockNegativeStockAlertRowLevel.Checked;
            cs.InterStockNegativeStockAlertDocLevel = chkInterStockNegativeStockAlertDocLevel.Checked;
            cs.InterStockDocShowProductBalance = chkInsterStockShowProductBalance.Checked;
            cs.InterStockDocShowInfoPanel = chkInterStockShowInfoPanel.Checked;

            // E-mail / SMS
            cs.SaleDocSMSEnabled = chkSaleSMSEnabled.Checked;
            cs.SaleDocSMSMessage = txtSaleSMSMessage.Text;
            cs.SaleDocEmailEnabled = chkSaleEmailEnabled.Checked;
            cs.SaleDocEmailSubject = txtSaleEmailSubject.Text;
            cs.SMSBaseURL = txtSMSURL.Text;
            // Without a selection, the stored API type and custom file keep their previous values.
            if (cmbSMSAPIType.SelectedItem != null) cs.SMSAPIType = cmbSMSAPIType.Text;
            if (cmbCustomAssemblyList.SelectedItem != null) cs.CustomSMSAPIFile = ((FieldAlise)cmbCustomAssemblyList.SelectedItem).FieldValue;
            System.Collections.Generic.Dictionary<string, string> dicSMSParam = new System.Collections.Generic.Dictionary<string, string>();
            // A new dictionary is built from the grid. The new row and rows with an empty key are
            // skipped, and a repeated key keeps the lower row's value. An empty value cell becomes
            // an empty string through Convert.ToString.
            foreach (DataGridViewRow row in rdgvSMSParam.Rows)
            {
                string sKey = Convert.ToString(row.Cells[0].Value);
                if (!row.IsNewRow && sKey.Length > 0) dicSMSParam[sKey] = Convert.ToString(row.Cells[1].Value);
            }
            // The parameters are handed over and saved at once through _dbh, the handle opened in
            // Form_Load, before cmdOK_Click reaches cs.Save.
            SMSHelper.SetSMSParameters(dicSMSParam);
            SMSHelper.SaveSMSSetting(_dbh);

            // Product naming template and the labels and GST ledgers edited in their own dialogs
            cs.ProductNamingTemplateString = lblProductNamingTemplate.Text == "No Naming Template Defined" ? string.Empty : lblProductNamingTemplate.Text;
            cs.ProductNamingSeparator = lblProductNamingSeparator.Text;
            // An array in the link's Tag carries edited product labels; without one, the stored
            // labels stay. The order is fixed (name, alias, code, type, size, note), so at least
            // six entries are read.
            FormFieldTemplate[] arrProductLabels = lnkCustomizeProductFieldLabel.Tag as FormFieldTemplate[];
            if (arrProductLabels != null)
            {
                cs.ProductNameLabel = arrProductLabels[0].FieldDataDefaultValue;
                cs.ProductAliasLabel = arrProductLabels[1].FieldDataDefaultValue;
                cs.ProductCodeLabel = arrProductLabels[2].FieldDataDefaultValue;
                cs.ProductTypeLabel = arrProductLabels[3].FieldDataDefaultValue;
                cs.ProductSizeLabel = arrProductLabels[4].FieldDataDefaultValue;
                cs.ProductNoteLabel = arrProductLabels[5].FieldDataDefaultValue;
            }
            // Document labels follow the same rule, in the order agent, location, party tag.
            FormFieldTemplate[] arrDocLabels = lnkCustomizeDocumentFieldLabel.Tag as FormFieldTemplate[];
            if (arrDocLabels != null)
            {
                cs.DocFieldAgentLabel = arrDocLabels[0].FieldDataDefaultValue;
                cs.DocFieldLocationLabel = arrDocLabels[1].FieldDataDefaultValue;
                cs.DocFieldPartyTagLabel = arrDocLabels[2].FieldDataDefaultValue;
            }
            // GST ledger and type IDs are copied only when the setup link's Tag holds a GSTLedgers
            // object; otherwise all seventeen keep their stored values.
            GSTConfigDialog.GSTLedgers oGSTLedgers = lnkGSTLedgerSetup.Tag as GSTConfigDialog.GSTLedgers;
            if (oGSTLedgers != null)
            {
                cs.IGSTLedgerID = oGSTLedgers.IGSTLedgerID;
                cs.CGSTLedgerID = oGSTLedgers.CGSTLedgerID;
                cs.SGSTLedgerID = oGSTLedgers.SGSTLedgerID;
                cs.CessLedgerID = oGSTLedgers.CessLedgerID;
                cs.IGSTInputTypeID = oGSTLedgers.IGSTInputTypeID;
                cs.CGSTInputTypeID = oGSTLedgers.CGSTInputTypeID;
                cs.SGSTInputTypeID = oGSTLedgers.SGSTInputTypeID;
                cs.CessInputTypeID = oGSTLedgers.CessInputTypeID;
                cs.IGSTOutputTypeID = oGSTLedgers.IGSTOutputTypeID;
                cs.CGSTOutputTypeID = oGSTLedgers.CGSTOutputTypeID;
                cs.SGSTOutputTypeID = oGSTLedgers.SGSTOutputTypeID;
                cs.CessOutputTypeID = oGSTLedgers.CessOutputTypeID;
                cs.RCMPayableLedgerID = oGSTLedgers.RCMPayableLedgerID;
                cs.IGSTRCMLedgerID = oGSTLedgers.IGSTRCMLedgerID;
                cs.CGSTRCMLedgerID = oGSTLedgers.CGSTRCMLedgerID;
                cs.SGSTRCMLedgerID = oGSTLedgers.SGSTRCMLedgerID;
                cs.CessRCMLedgerID = oGSTLedgers.CessRCMLedgerID;
            }

            // Tax inclusion, final accounts
            cs.IsPurchaseVATInclusive = cmbPurchaseTax.SelectedIndex == 1;
            cs.IsSaleVATInclusive = cmbSaleTax.SelectedIndex == 1;
            cs.IsNonProfitOrganization = cmbFinalACType.SelectedIndex == 1;

            // Bill print mode, barcode layout, new product units
            cs.NewProductPurchaseUnitIndex = Math.Max(0, cmbNewProductPurchaseUnit.SelectedIndex);
            cs.NewProductSaleUnitIndex = Math.Max(0, cmbNewProductSaleUnit.SelectedIndex);
            cs.DraftModeBillPrint = cmbBillPrintMode.SelectedIndex == 1;
            cs.BarcodeLabelColumn = (BarcodeLabelColumn)Math.Max(0, cmbBarcodeLabelColumns.SelectedIndex);
            // The pattern type is stored only while an item is selected.
            if (cmbBarcodePatternType.SelectedItem != null) cs.BarcodePatternType = (BarcodePatternType)cmbBarcodePatternType.SelectedItem;
            cs.MinimumBarcodeLength = Convert.ToInt32(numudMinumumBarcodeLength.Value);

            // Misc
            cs.DocumentRecentRemarksCacheSize = Convert.ToInt32(numudDocRemarksCacheSize.Value);
            cs.RunningBalanceSyncDurationDay = Convert.ToInt32(numudRunningBalanceSyncDuration.Value);
            cs.BackupNotificationFrequenceyDay = Convert.ToInt32(numudBackupNotificatonFrequency.Value);
        }

        #endregion Load

        #region Save

        /// <summary>
        /// Validates the input, writes the controls back into the company settings and saves them.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Validation runs before anything is assigned, so a rejected form leaves the settings
            // object untouched and the dialog open.
            if (!ValidateForm())
                return;

            try
            {
                // The wait cursor is restored in the finally after both success and failure.
                Cursor.Current = Cursors.WaitCursor;
                CachedCompanySetting cs = CachedCompanySetting.Default;

                // General
                cs.CompanyName = txtCompanyName.Text;
                cs.CompanyAlias = txtCompanyAlias.Text;
                cs.CompanyID = txtCompanyID.Text;
                cs.AddressLine1 = txtAddress1.Text;
                cs.AddressLine2 = txtAddress2.Text;
                cs.PhoneNo = txtPhoneNo.Text;
                cs.FAXNo = txtFAXNumber.Text;
                cs.Email = txtEmail.Text;
                cs.WebSite = txtWeb.Text;
                cs.CompanyOtherInfo = txtOtherInfo.Text;
                cs.PIN = numPIN.Text;
                cs.VATNo = txtVATNo.Text;
                cs.CSTNo = txtCST.Text;
                cs.GSTNo = txtGSTNo.Text;
                cs.UINNo = txtUINNo.Text;
                cs.PAN = txtPAN.Text;
                cs.ServiceTaxNo = txtServiceTaxNumber.Text;
                cs.DrugLicense = txtDrugLicense.Text;
                cs.BabyFoodLicense = txtBabyFoodLicense.Text;
                // Both casts need a selected country and province item; the IDs are taken from
                // MyItem.MyLong.
                cs.CompanyCountryID = ((MyItem)cmbCountry.SelectedItem).MyLong;
                cs.CompanyProvinceID = ((MyItem)cmbProvince.SelectedItem).MyLong;
                // Index 2, no tax, leaves both GST and VAT off.
                cs.IsGSTEnabled = cmbTaxType.SelectedIndex == 0;
                cs.IsVATEnabled = cmbTaxType.SelectedIndex == 1;
                cs.IsTaxSchemeComposite = cmbTaxScheme.SelectedIndex == 1;

                // Bank
                cs.BankName1 = txtBankName1.Text;
                cs.BranchName1 = txtBranchName1.Text;
                cs.BankACNo1 = txtBankACNo1.Text;
                cs.IFSCCode1 = txtIFSCCode1.Text;
                cs.MICRCode1 = txtMICRCode1.Text;
                cs.BankName2 = txtBankName2.Text;
                cs.BranchName2 = txtBranchName2.Text;
                cs.BankACNo2 = txtBankACNo2.Text;
                cs.IFSCCode2 = txtIFSCCode2.Text;
                cs.MICRCode2 = txtMICRCode2.Text;

                // Transaction
                cs.IsTransactionPeriodLockEnabled = chkEnableTranPeriodLock.Checked;
                // No selection saves TranPeriodLockType member 0.
                cs.TransactionPeriodLockType = (TranPeriodLockType)Math.Max(0, cmbTranPeriodLockType.SelectedIndex);
                // Only the date part is stored, so a picker value carrying a time still saves
                // midnight.
                cs.TransactionPeriodLockDate = dteTranPeriodLockDate.Value.Date;
                cs.TransactionPeriodLockDays = Convert.ToInt32(numudTranPeriodLockDays.Value);
                cs.AutoRoundOffEnabled = chkEnableAutoRoundOff.Checked;
                cs.FeatureEnabledCostCenter = chkEnableCostCenter.Checked;
                cs.StockValuationMethod = cmbStockValuationMethod.Text;
                cs.AutoStockValuationEnabled = chkEnableAutoStockValuation.Checked;
                cs.StockValuationBeforeTax = chkCalcCostBeforeTax.Checked;
                cs.StockValuationIncludeReturns = chkIncludePurchaseReturns.Checked;
                cs.StockValuationIncludeProduction = chkIncludeProduction.Checked;

                // Bill print
                cs.TotalLinesPerBill = MyCore.GetInt(txtTotalLineInBill.Text);
                cs.UseTemplateInSaleBill = chkUseTemplete.Checked;
                cs.SaleBillTempleFile = txtSaleBillCrystalTempleFile.Text;
                cs.DraftPrintBatchFile = txtDraftPrintBatchFile.Text;
                cs.PromptTemplateSelection = chkPromptTempleteSelection.Checked;
                cs.SaleBillPromptPrintCopy = chkPromptNoOfCopyBillPrint.Checked;
                cs.SaleBillPrintCopy = Convert.ToInt32(numudBillPrintCopy.Value);
                // With no draft template selected, an empty file name is saved.
                cs.DraftBillTemplateFileName = cmbDraftBillDLLFormat.SelectedItem == null ? string.Empty : ((FieldAlise)cmbDraftBillDLLFormat.SelectedItem).FieldValue;

                // Product
                cs.IsProductPictureEnabled = chkEnableProductImage.Checked;
                cs.ProductPicturePath = txtProductImagePath.Text;
                cs.IsProductOptionalDataEnabled = chkEnableProductOptionalData.Checked;
                cs.IsProductAdditionalDataEnabled = chkEnableProductAdditionalData.Checked;
                cs.IsProductDoubleUnitEnabled = chkProductEnableDoubleUnit.Checked;
                cs.IsProductSizeDataTypeNumeric = chkNumericProductSize.Checked;
                cs.BoundRelationProductSizeWithCategory = chkBindRelationSizeWithCategory.Checked;
                cs.BoundRelationProductNoteWithCategory = chkBindRelationNoteWithCategory.Checked;
                cs.IsProductNamingTemplateEnabled = chkEnableProductNamingTemplate.Checked;
                cs.NewProductStockable = chkNewProductStockable.Checked;
                cs.NewProductBatchEnabled = chkNewProductBatchEnabled.Checked;
                cs.NewProductFormulaEnabled = chkNewProductFormulaEnabled.Checked;
                cs.ProductNameUpperCase = chkNewProductUpperCaseName.Checked;
                cs.NewProductPurchaseQty = MyCore.GetDouble(numNewProductPurchaseQty.Text);
                cs.NewProductSaleQty = MyCore.GetDouble(numNewProductSaleQty.Text);
                // These two run after all product flags above have been assigned into the
                // settings.
                UpdateProductShowHideInputField();
                UpdateProductFieldSkip();

                // Batch
                cs.ProductBatchEnabled = chkEnableProductBatch.Checked;
                // SaveBatchSetting runs after ProductBatchEnabled has been assigned.
                SaveBatchSetting();

                // Barcode
                cs.BarcodePrinterMode = (BarcodePrinterMode)cmbBarcodePrinterMode.SelectedItem;
                cs.ProductBarcodeTemplateFile = txtProdBarcodeTemplete.Text;
                cs.BarcodePrintBatchFile = txtProdBarcodeCommandFile.Text;
                cs.PrductBarCodeDataField1 = ((FieldAlise)cmbDataField1.SelectedItem).FieldValue;
                cs.PrductBarCodeDataField2 = ((FieldAlise)cmbDataField2.SelectedItem).FieldValue;
                cs.PrductBarCodeDataField3 = ((FieldAlise)cmbDataField3.SelectedItem).FieldValue;
                cs.PrductBarCodeDataField4 = ((FieldAlise)cmbDataField4.SelectedItem).FieldValue;
                cs.PrductBarCodeDataField5 = ((FieldAlise)cmbDataField5.SelectedItem).FieldValue;
                cs.PrductBarCodeDataField6 = ((FieldAlise)cmbDataField6.SelectedItem).FieldValue;

                // Modules
                cs.IsPOSModuleEnabled = chkModuleEnablePOS.Checked;
                cs.IsRestobarModuleEnabled = chkModuleEnableRestaurant.Checked;
                cs.IsFrontDeskModuleEnabled = chkModuleEnableFrontDesk.Checked;
                cs.JobOrderEnabled = chkModuleEnableJobProcess.Checked;
                // The front desk database is stored by name, whether it was typed or picked from
                // the list.
                cs.FrontDeskDatabaseName = vcmbFrontDeskDB.Text;
                // DB_VER is a bare major number ("3"); Version reads it only with a minor part.
                cs.FrontDeskDatabaseVersion = new Version(txtFrontDeskDBVersion.Text + (txtFrontDeskDBVersion.Text.Contains(".") ? "" : ".0"));

                // Misc
                cs.GridSearchResultSize = Convert.ToInt32(numudGridSearchCacheSize.Value);
                cs.RecentMenuCacheSize = Convert.ToInt32(numudRecentMenuCacheSize.Value);
                cs.EmailAttachmentServerPath = txtEmailAttachmentServerPath.Text;
                // Each default ledger ID is parsed from its picker's LabelText.
                cs.DefaultPurchaseLedgerID = MyCore.GetLong(vcmbDefaultPurcLedger.LabelText);
                cs.DefaultSaleLedgerID = MyCore.GetLong(vcmbDefaultSaleLedger.LabelText);
                cs.RoundOffLedgerID = MyCore.GetLong(vcmbRoundOffLedger.LabelText);

                // Documents, e-mail/SMS, barcode layout and misc
                SaveDocumentSetting(cs);

                // the big settings edited in their own dialogs
                if (Convert.ToBoolean(cmdSaleTermCondition.Tag)) UpdateSaleTermCondition();
                // Convert.ToBoolean of a null Tag is false, so each sub-dialog result is saved
                // only when its Tag was set to true.
                if (Convert.ToBoolean(cmdOrderTermCondition.Tag)) UpdateOrderTermCondition();
                if (Convert.ToBoolean(lnkManageSaleBillTemplateList.Tag)) UpdateSelectedTemplateList();
                if (Convert.ToBoolean(lnkManageAddOnReportList.Tag)) UpdateAddOnReportList();
                // An empty sale e-mail body is not saved, so the stored one stays.
                if (_sSaleEmailMessage.Length > 0) EmailHelper.SaveSaleEmailMessageBody(_dbh, _sSaleEmailMessage);

                // Save persists every value assigned above; the catalog refresh follows only when
                // the flag was set after loading.
                cs.Save();
                if (_bolCatalogUpgradeRequired) RefreshCatalogMasterForCurrentCompany();

                // The change flag is cleared before Close, so the dialog closes as unchanged.
                _bolSettingChanged = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Unlike a load failure, a save failure keeps OK enabled so the user can correct
                // the input and retry; the log gets the outer and inner messages.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without assigning anything into the settings object.
            Close();
        }

        #endregion Save
    }
}
