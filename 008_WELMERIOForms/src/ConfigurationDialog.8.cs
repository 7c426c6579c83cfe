using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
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
            try
            {
                _dbh = new DBH(true);

                if (!InitCountryList() || !InitStateList() || !InitDocumentTemplateList() || !InitProductBarCodeParam())
                {
                    cmdOK.Enabled = false;
                    return;
                }

                CachedCompanySetting cs = CachedCompanySetting.Default;

                // General
                txtCompanyName.Text = cs.CompanyName;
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
                cmbCountry.SelectedIndex = MyItem.GetIndexOf(cmbCountry, cs.CompanyCountryID);
                cmbProvince.SelectedIndex = MyItem.GetIndexOf(cmbProvince, cs.CompanyProvinceID);
                // index 0 is GST (see ValidateForm), 1 VAT, 2 none
                cmbTaxType.SelectedIndex = cs.IsGSTEnabled ? 0 : (cs.IsVATEnabled ? 1 : 2);
                cmbTaxScheme.SelectedIndex = cs.IsTaxSchemeComposite ? 1 : 0;
                lblCurrentFA.Text = cs.CurrentFinancialYear;

                // Bank
                txtBankName1.Text = cs.BankName1;
                txtBranchName1.Text = cs.BranchName1;
                txtBankACNo1.Text = cs.BankACNo1;
                txtIFSCCode1.Text = cs.IFSCCode1;
                txtMICRCode1.Text = cs.MICRCode1;
                txtBankName2.Text = cs.BankName2;
                txtBranchName2.Text = cs.BranchName2;
                txtBankACNo2.Text = cs.BankACNo2;
                txtIFSCCode2.Text = cs.IFSCCode2;
                txtMICRCode2.Text = cs.MICRCode2;

                // Transaction
                chkEnableTranPeriodLock.Checked = cs.IsTransactionPeriodLockEnabled;
                cmbTranPeriodLockType.SelectedIndex = (int)cs.TransactionPeriodLockType;
                dteTranPeriodLockDate.Value = cs.TransactionPeriodLockDate < dteTranPeriodLockDate.MinDate ? DateTime.Today : cs.TransactionPeriodLockDate;
                numudTranPeriodLockDays.Value = Math.Max(numudTranPeriodLockDays.Minimum, Math.Min(numudTranPeriodLockDays.Maximum, cs.TransactionPeriodLockDays));
                ShowHideDocLockControls(chkEnableTranPeriodLock.Checked);
                chkEnableAutoRoundOff.Checked = cs.AutoRoundOffEnabled;
                chkEnableCostCenter.Checked = cs.FeatureEnabledCostCenter;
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
                numudBillPrintCopy.Value = Math.Max(numudBillPrintCopy.Minimum, Math.Min(numudBillPrintCopy.Maximum, cs.SaleBillPrintCopy));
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
                cmbBatchInputDialog.SelectedIndex = cs.ProductBatchInputDialogID < cmbBatchInputDialog.Items.Count ? cs.ProductBatchInputDialogID : -1;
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
                lnkBatchShowAdditionalSetting.LinkColor = clrLink;
                lnkBatchShowAdditionalSetting.Tag = false;

                // Barcode
                cmbBarcodePrinterMode.SelectedItem = cs.BarcodePrinterMode;
                txtProdBarcodeTemplete.Text = cs.ProductBarcodeTemplateFile;
                txtProdBarcodeCommandFile.Text = cs.BarcodePrintBatchFile;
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
                txtFrontDeskDBVersion.Text = Convert.ToString(cs.FrontDeskDatabaseVersion);

                // Misc
                numudGridSearchCacheSize.Value = Math.Max(numudGridSearchCacheSize.Minimum, Math.Min(numudGridSearchCacheSize.Maximum, cs.GridSearchResultSize));
                numudRecentMenuCacheSize.Value = Math.Max(numudRecentMenuCacheSize.Minimum, Math.Min(numudRecentMenuCacheSize.Maximum, cs.RecentMenuCacheSize));
                txtEmailAttachmentServerPath.Text = cs.EmailAttachmentServerPath;

                InitSetDefaultLedgersFromDB();

                // nothing is changed yet: the loading above raised the change events
                _bolSettingChanged = false;
                _bolCatalogUpgradeRequired = false;
            }
            catch (Exception ex)
            {
                cmdOK.Enabled = false;
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>Selects the barcode data field item whose value is the saved one, else "Not in Use".</summary>
        private static void SelectDataField(ComboBox cmbDataField, string sFieldValue)
        {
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

        #endregion Load

        #region Save

        /// <summary>
        /// Validates the input, writes the controls back into the company settings and saves them.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!ValidateForm())
                return;

            try
            {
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
                cs.CompanyCountryID = ((MyItem)cmbCountry.SelectedItem).MyLong;
                cs.CompanyProvinceID = ((MyItem)cmbProvince.SelectedItem).MyLong;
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
                cs.TransactionPeriodLockType = (TranPeriodLockType)Math.Max(0, cmbTranPeriodLockType.SelectedIndex);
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
                UpdateProductShowHideInputField();
                UpdateProductFieldSkip();

                // Batch
                cs.ProductBatchEnabled = chkEnableProductBatch.Checked;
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
                cs.FrontDeskDatabaseName = vcmbFrontDeskDB.Text;

                // Misc
                cs.GridSearchResultSize = Convert.ToInt32(numudGridSearchCacheSize.Value);
                cs.RecentMenuCacheSize = Convert.ToInt32(numudRecentMenuCacheSize.Value);
                cs.EmailAttachmentServerPath = txtEmailAttachmentServerPath.Text;
                cs.DefaultPurchaseLedgerID = MyCore.GetLong(vcmbDefaultPurcLedger.LabelText);
                cs.DefaultSaleLedgerID = MyCore.GetLong(vcmbDefaultSaleLedger.LabelText);
                cs.RoundOffLedgerID = MyCore.GetLong(vcmbRoundOffLedger.LabelText);

                // the big settings edited in their own dialogs
                if (Convert.ToBoolean(cmdSaleTermCondition.Tag)) UpdateSaleTermCondition();
                if (Convert.ToBoolean(cmdOrderTermCondition.Tag)) UpdateOrderTermCondition();
                if (Convert.ToBoolean(lnkManageSaleBillTemplateList.Tag)) UpdateSelectedTemplateList();
                if (Convert.ToBoolean(lnkManageAddOnReportList.Tag)) UpdateAddOnReportList();
                if (_sSaleEmailMessage.Length > 0) EmailHelper.SaveSaleEmailMessageBody(_dbh, _sSaleEmailMessage);

                cs.Save();
                if (_bolCatalogUpgradeRequired) RefreshCatalogMasterForCurrentCompany();

                _bolSettingChanged = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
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
            Close();
        }

        #endregion Save
    }
}
