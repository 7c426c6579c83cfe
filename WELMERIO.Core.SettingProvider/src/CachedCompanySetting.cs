/*
 * Keeps company-wide settings in private static fields with fixed starting values, and hands out
 * one shared CachedCompanySetting object through the lazily built Default property. Because nearly
 * every field is static, all instances read and write the same values, and only the two barcode
 * label fields belong to each object. UnloadSetting clears only the cached object reference, so
 * the next read of Default builds a fresh object while the static values keep whatever they last
 * held. IsDefaultSettingInitialized reports whether Default has built an object since start or
 * since the last UnloadSetting.
 */
using System;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;

namespace WELMERIO.Core.SettingProvider
{
    public partial class CachedCompanySetting
    {
        /// <summary>
        /// The single object behind Default. Null means either no object has been built yet or
        /// UnloadSetting has dropped it, and IsDefaultSettingInitialized is nothing more than a
        /// test of this field against null.
        /// </summary>
        private static CachedCompanySetting _compSettingObj = null; 
        #region Data Members
        /// <summary>
        /// From here to the end of the region, every field except the two barcode label fields is
        /// static. Each one is set once when the type is first initialized and is shared by every
        /// instance. Neither UnloadSetting nor a new object from Default puts it back to its
        /// starting value. Strings start as null, not empty, so readers get null until something
        /// assigns a value.
        /// </summary>
        private static string _sDefaultStoreLocationName = null;
        private static bool _bolIsJanuaryDecemberFinancialYear = false;
        private static bool _bolIsNonProfitOrganization = false;
        private static bool _bolIncreaseProductInOrderReceive = false;
        /// <summary>
        /// The maximum delivery days starts at 0, so a reader sees a zero limit until a value is
        /// assigned.
        /// </summary>
        private static int _iMaxDaysOfDelivery = 0;
        
        private static bool _bolIsVATEnabled = false;
        private static bool _bolIsGSTEnabled = false;
        private static string _sTaxScheme = null;
        private static bool _bolPurchaseVATInclusive = false;
        private static bool _bolSaleVATInclusive = false;
        /// <summary>
        /// The company country and province IDs have no initializer, so they start at 0L. The
        /// template ID fields further down start at BusinessConstants.UNKNOWN_ID instead, so a test
        /// for an unset ID has to use the starting value of the field it checks.
        /// </summary>
        private static long _iCompanyCountryID;
        private static long _iCompanyProvinceID;

        /// <summary>
        /// These are the company identity and address strings, and all of them start as null. Note
        /// that _sCompanyID is a string, while the country and province IDs above are long.
        /// </summary>
        private static string _sCurrentFinancialYear = null;
        private static string _sAddressLine1 = null;
        private static string _sAddressLine2 = null;
        private static string _sPhoneNo = null;
        private static string _sWebSite = null;
        private static string _sVATNo = null;
        private static string _sGSTNo = null;
        private static string _sUINNo = null;
        private static string _sCSTNo = null;
        private static string _sPAN = null;
        private static string _sDrugLicense = null;
        private static string _sBabyFoodLicense = null;
        private static string _sServiceTaxNo = null;
        private static string _sCompanyOtherInfo = null;
        private static string _sCompanyName = null;
        private static string _sCompanyAlias = null;
        private static string _sCompanyID = null;
        private static string _sCompanyType = null;
        private static string _sPIN = null;
        private static string _sFAXNo = null;
        private static string _sEmail = null;

        /// <summary>
        /// The first of two bank account slots, each made of five strings: bank, branch, account
        /// number, IFSC and MICR. The slots are separate numbered fields, not a collection, so
        /// supporting a third account means adding five more fields.
        /// </summary>
        private static string _sBankName1 = null;
        private static string _sBranchName1 = null;
        private static string _sBankACNo1 = null;
        private static string _sIFSCCode1 = null;
        private static string _sMICRCode1 = null;

        /// <summary>
        /// The second bank account slot, with the same five strings as slot 1, also starting as
        /// null.
        /// </summary>
        private static string _sBankName2 = null;
        private static string _sBranchName2 = null;
        private static string _sBankACNo2 = null;
        private static string _sIFSCCode2 = null;
        private static string _sMICRCode2 = null;

        /// <summary>
        /// Module and product feature switches. Every one of them starts false.
        /// </summary>
        private static bool _bolIsFrontDeskModuleEnabled = false;
        private static bool _bolIsRestobarModuleEnabled = false;
        private static bool _bolIsPOSModuleEnabled = false;
        private static bool _bolJobOrderEnabled = false;
        private static bool _bolIsProductPictureEnabled = false;
        private static bool _bolIsProductOptionalDataEnabled = false;
        private static bool _bolIsProductAdditionalDataEnabled = false;
        private static bool _bolIsProductDoubleUnitEnabled = false;
        private static bool _bolIsProductNamingTemplateEnabled = false;
        /// <summary>
        /// The naming template string and its separator both start as null. Code that builds a
        /// product name from them should expect null while the template switch above is still
        /// false.
        /// </summary>
        private static string _sProductNamingTemplateString = null;
        private static string _sProductNamingSeparator = null;
        /// <summary>
        /// The unit indexes, the row limit and the print copy count all start at 0. A 0 row limit
        /// or a 0 copy count is the starting value, not one that was assigned.
        /// </summary>
        private static int _iNewProductPurchaseUnitIndex = 0;
        private static int _iNewProductSaleUnitIndex = 0;
        private static int _iSaleDocProductRowLimit = 0;
        private static int _iSaleBillPrintCopy = 0;
        private static bool _bolSaleBillPromptPrintCopy = false;

        /// <summary>
        /// These two are the only double fields in the class that start at 1. The other double,
        /// _dLiquorLimitLitter, has no initializer and starts at 0.0.
        /// </summary>
        private static double _dblNewProductSaleQty = 1;
        private static double _dblNewProductPurchaseQty = 1;
        private static bool _bolNewProductStockable = false;
        private static bool _bolProductNameUpperCase = false;
        private static bool _bolNewProductFormulaEnabled = false;
        private static bool _bolNewProductBatchEnabled = false;
        private static string _sProductPicturePath = null;
        private static string _sDraftPrintBatchFile = null;
        private static bool _bolDraftModeBillPrint = false;
        private static string _sDraftBillTemplateFileName = null;

        /// <summary>
        /// Purchase document settings. Every flag in this group starts false, and each document
        /// kind below repeats much the same set: ledger, location and agent at document level,
        /// party tag, zero or negative values, quantity total, product balance, info panel and
        /// round-off.
        /// </summary>
        private static bool _bolDocLevelPurchaseLedger = false;
        private static bool _bolDocLevelPurchaseLocation = false;
        private static bool _bolDocLevelPurchaseAgent = false;
        private static bool _bolPurchaseEnablePartyTag = false;
        private static bool _bolPurchaseBillBarcodePrintEnabled = false;
        private static bool _bolPurchaseBillAllowZeroOrNegativeValues = false;
        private static bool _bolPurchaseBillRateMasterEnabled = false;
        private static bool _bolPurchaseBillDiscountMasterEnabled = false;
        private static bool _bolPurchaseDocShowQtyTotal = false;
        private static bool _bolPurchaseDocShowProductBalance = false;
        private static bool _bolPurchaseDocShowInfoPanel = false;
        private static bool _bolPurchaseDocRoundOffEnabled = false;
        private static bool _bolPurchaseDocAutoTaxComposite = false;
        private static bool _bolPurchaseDocUpdateRateOnAddDoc = false;
        private static bool _bolPurchaseDocUpdateRateOnEditDoc = false;
        private static LedgerBalanceDisplayMode _lbdmPurchaseDocLedgerDisplayMode = LedgerBalanceDisplayMode.Display;
        /// <summary>
        /// Each printable document kind keeps three settings: a template file name (starts null), a
        /// print copy count (starts 0) and a flag for prompting the copy count (starts false). The
        /// purchase voucher trio starts here.
        /// </summary>
        private static string _sPurchaseVoucherTemplateFile = null;
        private static int _iPurchaseVoucherPrintCopy = 0;
        private static bool _bolPurchaseVoucherPromptPrintCopy = false;
        /// <summary>
        /// Purchase credit bills take PurchaseOrder as their default source, and sale credit bills
        /// further down take SaleOrder. Each side points to its own order type.
        /// </summary>
        private static DocumentType _doctypePurchaseDocCreditBillSource = DocumentType.PurchaseOrder;
        /// <summary>
        /// Purchase return settings. They follow the purchase group but have no barcode, rate
        /// master, discount master, auto tax or rate update flags.
        /// </summary>
        private static bool _bolDocLevelPurchaseReturnLedger = false;
        private static bool _bolDocLevelPurchaseReturnLocation = false;
        private static bool _bolDocLevelPurchaseReturnAgent = false;
        private static bool _bolPurchaseReturnEnablePartyTag = false;
        private static bool _bolPurchaseReturnBillAllowZeroOrNegativeValues = false;
        private static bool _bolPurchaseReturnDocShowQtyTotal = false;
        private static bool _bolPurchaseReturnDocShowProductBalance = false;
        private static bool _bolPurchaseReturnDocShowInfoPanel = false;
        private static bool _bolPurchaseReturnDocRoundOffEnabled = false;
        private static string _sPurchaseReturnVoucherTemplateFile = null;
        private static int _iPurchaseReturnVoucherPrintCopy = 0;
        private static bool _bolPurchaseReturnVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmPurchaseReturnDocLedgerDisplayMode = LedgerBalanceDisplayMode.Display;
        /// <summary>
        /// Purchase order settings. This is a smaller group, with quantity total, product balance,
        /// an additional data template ID and the print trio.
        /// </summary>
        private static bool _bolPurchaseOrderDocShowQtyTotal = false;
        private static bool _bolPurchaseOrderDocShowProductBalance = false;
        /// <summary>
        /// Starts at BusinessConstants.UNKNOWN_ID, not at 0, as do the other additional data
        /// template ID fields.
        /// </summary>
        private static long _iPurchaseOrderDocAdditionalDataTemplateID = BusinessConstants.UNKNOWN_ID;
        private static string _sPurchaseOrderVoucherTemplateFile = null;
        private static int _iPurchaseOrderVoucherPrintCopy = 0;
        private static bool _bolPurchaseOrderVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmPurchaseOrderDocLedgerDisplayMode = LedgerBalanceDisplayMode.Display;

        /// <summary>
        /// Sale order settings. They match the purchase order group field for field.
        /// </summary>
        private static bool _bolSaleOrderDocShowQtyTotal = false;
        private static bool _bolSaleOrderDocShowProductBalance = false;
        private static long _iSaleOrderDocAdditionalDataTemplateID = BusinessConstants.UNKNOWN_ID;
        private static string _sSaleOrderVoucherTemplateFile = null;
        private static int _iSaleOrderVoucherPrintCopy = 0;
        private static bool _bolSaleOrderVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmSaleOrderDocLedgerDisplayMode = LedgerBalanceDisplayMode.Display;

        /// <summary>
        /// Sale document settings. Besides the flags shared with purchase, they add additional
        /// party data, tender and settlement dialogs, listing of positive stockables, and an
        /// overall cash discount flag.
        /// </summary>
        private static bool _bolDocLevelSaleLedger = false;
        private static bool _bolDocLevelSaleLocation = false;
        private static bool _bolDocLevelSaleAgent = false;
        private static bool _bolSaleEnablePartyTag = false;
        private static bool _bolSaleBillBarcodeEnabled = false;
        private static bool _bolSaleBillAllowZeroOrNegativeValues = false;
        private static bool _bolSaleBillRateMasterEnabled = false;
        private static bool _bolSaleBillDiscountMasterEnabled = false;
        private static bool _bolSaleAdditionalPartyData = false;
        private static bool _bolSaleShowTenderDialog = false;
        private static bool _bolSaleShowSettlementDialog = false;
        private static bool _bolSaleListPositiveStockables = false;
        private static DocumentType _doctypeSaleDocCreditBillSource = DocumentType.SaleOrder;
        private static bool _bolSaleDocShowQtyTotal = false;
        private static bool _bolSaleDocShowProductBalance = false;
        private static bool _bolSaleDocShowInfoPanel = false;
        private static bool _bolSaleDocRoundOffEnabled = false;
        private static bool _bolSaleDocOverallCashDiscountEnabled = false;
        private static LedgerBalanceDisplayMode _lbdmSaleDocLedgerDisplayMode = LedgerBalanceDisplayMode.Display;

        /// <summary>
        /// Sale return settings. Its print trio uses "Memo" in its names
        /// (_sSaleReturnMemoTemplateFile and the fields next to it) rather than "Voucher".
        /// </summary>
        private static bool _bolDocLevelSaleReturnLedger = false;
        private static bool _bolDocLevelSaleReturnLocation = false;
        private static bool _bolDocLevelSaleReturnAgent = false;
        private static bool _bolSaleReturnEnablePartyTag = false;
        private static bool _bolSaleReturnBillAllowZeroOrNegativeValues = false;
        private static bool _bolSaleReturnDocShowQtyTotal = false;
        private static bool _bolSaleReturnDocShowProductBalance = false;
        private static bool _bolSaleReturnDocShowInfoPanel = false;
        private static bool _bolSaleReturnDocRoundOffEnabled = false;
        private static LedgerBalanceDisplayMode _lbdmSaleReturnDocLedgerDisplayMode = LedgerBalanceDisplayMode.Display;
        private static string _sSaleReturnMemoTemplateFile = null;
        private static int _iSaleReturnMemoPrintCopy = 0;
        private static bool _bolSaleReturnMemoPromptPrintCopy = false;

        /// <summary>
        /// Cash book settings. It has two template files, one for receipts and one for payments.
        /// They share one copy count and one prompt flag, and that flag is named
        /// _bolCashMemoPromptPrintCopy, not after the cash book.
        /// </summary>
        private static bool _bolCashBookAllowZeroOrNegativeValues = false;
        private static bool _bolCashBookEnableAgent = false;
        /// <summary>
        /// The cash book's ledger display starts at Display, like every other document here.
        /// </summary>
        private static LedgerBalanceDisplayMode _lbdmCashBookLedgerDisplayMode = LedgerBalanceDisplayMode.Display;
        private static string _sCashBookReceiptTemplateFile = null;
        private static string _sCashBookPaymentTemplateFile = null;
        private static int _iCashBookMemoPrintCopy = 0;
        private static bool _bolCashMemoPromptPrintCopy = false;

        /// <summary>
        /// Journal voucher settings: zero or negative values, the print trio and a ledger display
        /// mode.
        /// </summary>
        private static bool _bolJournalVoucherAllowZeroOrNegativeValues = false;
        private static string _sJournalVoucherTemplateFile = null;
        private static int _iJournalVoucherPrintCopy = 0;
        private static bool _bolJournalVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmJournalVoucherLedgerDisplayMode = LedgerBalanceDisplayMode.Display;

        /// <summary>
        /// Debit note settings. Together with the credit note group below, these are the only
        /// vouchers with a document level agent flag.
        /// </summary>
        private static bool _bolDebitNoteVoucherAllowZeroOrNegativeValues = false;
        private static bool _bolDebitNoteVoucherDocLevelAgent = false;
        private static string _sDebitNoteVoucherTemplateFile = null;
        private static int _iDebitNoteVoucherPrintCopy = 0;
        private static bool _bolDebitNoteVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmDebitNoteVoucherLedgerDisplayMode = LedgerBalanceDisplayMode.Display;

        private static bool _bolCreditNoteVoucherAllowZeroOrNegativeValues = false;
        private static bool _bolCreditNoteVoucherDocLevelAgent = false;
        private static string _sCreditNoteVoucherTemplateFile = null;
        private static int _iCreditNoteVoucherPrintCopy = 0;
        private static bool _bolCreditNoteVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmCreditNoteVoucherLedgerDisplayMode = LedgerBalanceDisplayMode.Display;

        /// <summary>
        /// Issue voucher settings. Its display mode field is named
        /// _lbdmIssueVoucherLedgerBalanceDisplayMode, not LedgerDisplayMode like the others.
        /// </summary>
        private static bool _bolIssueVoucherAllowZeroOrNegativeValues = false;
        private static string _sIssueVoucherTemplateFile = null;
        private static int _iIssueVoucherPrintCopy = 0;
        private static bool _bolIssueVoucherPromptPrintCopy = false;
        private static LedgerBalanceDisplayMode _lbdmIssueVoucherLedgerBalanceDisplayMode = LedgerBalanceDisplayMode.Display;

        /// <summary>
        /// Audit switches for cash book, journal, debit note, credit note, purchase, purchase
        /// return, sale and sale return. No audit switch exists here for orders, issue vouchers or
        /// stock transfers. All of them start false.
        /// </summary>
        private static bool _bolCashBookAuditEnabled = false;
        private static bool _bolJournalVoucherAuditEnabled = false;
        private static bool _bolDebitNoteVoucherAuditEnabled = false;
        private static bool _bolCreditNoteVoucherAuditEnabled = false;
        private static bool _bolPurchaseDocAuditEnabled = false;
        private static bool _bolPurchaseReturnAuditEnabled = false;
        private static bool _bolSaleDocAuditEnabled = false;
        private static bool _bolSaleReturnDocAuditEnabled = false;

        /// <summary>
        /// Additional data template IDs for purchase, purchase return, sale and sale return. Like
        /// the order ones, they start at BusinessConstants.UNKNOWN_ID.
        /// </summary>
        private static long _iPurchaseDocAdditionalDataTemplateID = BusinessConstants.UNKNOWN_ID;
        private static long _iPurchaseReturnDocAdditionalDataTemplateID = BusinessConstants.UNKNOWN_ID;
        private static long _iSaleDocAdditionalDataTemplateID = BusinessConstants.UNKNOWN_ID;
        private static long _iSaleReturnDocAdditionalDataTemplateID = BusinessConstants.UNKNOWN_ID;
        /// <summary>
        /// Starts at BusinessConstants.DEFAULT_DOCUMENT_RECENT_REMARKS_CACHE_SIZE, not at 0, so the
        /// cache has a usable size before any value is assigned.
        /// </summary>
        private static int _iDocumentRecentRemarksCacheSize = BusinessConstants.DEFAULT_DOCUMENT_RECENT_REMARKS_CACHE_SIZE;


        /// <summary>
        /// Only sale has a flag that blocks saving on negative stock. Alerts come as document level
        /// and row level flag pairs for sale, issue voucher, production consumption and inter
        /// stock. Sale also has a row level stock level alert. All of these start false.
        /// </summary>
        private static bool _bolSalePreventNegativeStockSave = false;
        private static bool _bolSaleNegativeStockAlertDocLevel = false;
        private static bool _bolIssueVoucherNegativeStockAlertDocLevel = false;
        private static bool _bolProductionConsumptionNegativeStockAlertDocLevel = false;
        private static bool _bolInterStockNegativeStockAlertDocLevel = false;
        private static bool _bolSaleNegativeStockAlertRowLevel = false;
        private static bool _bolSaleStockLevelAlertRowLevel = false;
        private static bool _bolIssueVoucherNegativeStockAlertRowLevel = false;
        private static bool _bolProductionConsumptionNegativeStockAlertRowLevel = false;
        private static bool _bolInterStockNegativeStockAlertRowLevel = false;


        /// <summary>
        /// Sale bill layout settings: lines per bill starts at 0, and the template file starts null
        /// with its use flag false.
        /// </summary>
        private static int _iTotalLinesPerBill = 0;
        private static string _sSaleBillTempleFile = null;
        private static bool _bolUseTemplateInSaleBill = false;
        private static bool _bolSaleVoucherPromptTemplateSelection = false;
        /// <summary>
        /// The field name is spelled "Templete", and the sale bill field above is spelled "Temple".
        /// Search for these spellings when tracing where the product barcode template is read.
        /// </summary>
        private static string _sProductBarcodeTempleteFile = null;
        /// <summary>
        /// Barcode printing starts in SUPPORTED_PRINTERS_DRAFT_MODE and the minimum barcode length starts at 0.
        /// </summary>
        private static BarcodePrinterMode _bpmBarcodePrinterMode = BarcodePrinterMode.SUPPORTED_PRINTERS_DRAFT_MODE;
        private static int _iMinimumBarcodeLength = 0;
        private static string _sBarcodePrintBatchFile = null;
        /// <summary>
        /// The database version is kept as a string, while the front desk database version further
        /// down is a System.Version object.
        /// </summary>
        private static string _sDBVersion = null;
 
        /// <summary>
        /// This field and the next one are instance fields, unlike the static ones around them.
        /// Each new object from Default starts again at BarcodeLabelColumn.Col1 and
        /// BarcodePatternType.SequencialNumber, so after UnloadSetting these two go back to their defaults
        /// while the static fields do not.
        /// </summary>
        private BarcodeLabelColumn _blblColBarcodeLabelColumn = BarcodeLabelColumn.Col1;
        private BarcodePatternType _bptBarcodePatternType = BarcodePatternType.SequencialNumber;
        /// <summary>
        /// The six barcode data field slots start as "NAME", "RATE_2" and then four empty strings.
        /// Slots 3 to 6 are empty, not null, so a null test treats them as filled; an unused slot
        /// has to be detected with a test for an empty string.
        /// </summary>
        private static string _sPrductBarCodeDataField1 = "NAME";
        private static string _sPrductBarCodeDataField2 = "RATE_2";
        private static string _sPrductBarCodeDataField3 = "";
        private static string _sPrductBarCodeDataField4 = "";
        private static string _sPrductBarCodeDataField5 = "";
        private static string _sPrductBarCodeDataField6 = "";

        /// <summary>
        /// Stock valuation starts at WelmerioValuationMethod.FROM_LEDGER_DATA.
        /// </summary>
        private static string _sStockValuationMethod = WelmerioValuationMethod.FROM_LEDGER_DATA;
        /// <summary>
        /// Round-off and stock valuation switches. _bolStockValuationIncludeProduction is the only
        /// bool field in the class that starts true; every other flag starts false.
        /// </summary>
        private static bool _bolAutoRoundOffEnabled = false;
        private static bool _bolAutoStockValuationEnabled = false;
        private static bool _bolStockValuationBeforeTax = false;
        private static bool _bolStockValuationIncludeReturns = false;
        private static bool _bolStockValuationIncludeProduction = true;
        /// <summary>
        /// The round-off, default purchase, default sale and RCM payable ledger IDs have no
        /// initializer, so they start at 0L, not at BusinessConstants.UNKNOWN_ID.
        /// </summary>
        private static long _iRoundOffLedgerID;
        private static long _iDefaultPurchaseLedgerID;
        private static long _iDefaultSaleLedgerID;
        private static long _iRCMPayableLedgerID;

        /// <summary>
        /// The transaction period lock type starts at Day. The lock days field starts from a
        /// BusinessConstants default, and the enable flag starts false.
        /// </summary>
        private static TranPeriodLockType _tpltTranPeriodLockType = TranPeriodLockType.Day;
        /// <summary>
        /// A DateTime field with no initializer holds DateTime.MinValue. With the default Day
        /// type, the day count below is the value set at start, not this date.
        /// </summary>
        private static DateTime _dteTranPeriodLockDate;
        private static int _iTranPeriodLockDays = BusinessConstants.DEFAULT_TRANSACTION_PERIOD_LOCK_DAYS;
        /// <summary>
        /// Starts false, so the transaction period lock begins switched off until a value is
        /// assigned.
        /// </summary>
        private static bool _bolIsTranPeriodLockEnable = false;

        /// <summary>
        /// Batch settings. The input dialog ID starts at
        /// BusinessConstants.DEFAULT_BATCH_NEW_ROW_INPUT_DIALOG_ID, and the four additional batch
        /// master and transaction field counts start at 0.
        /// </summary>
        private static bool _bolProductBatchEnabled = false;
        private static int _iProductBatchInputDialogID = BusinessConstants.DEFAULT_BATCH_NEW_ROW_INPUT_DIALOG_ID;
        private static int _iAdditionalBatchMasterTextFieldCount = 0;
        private static int _iAdditionalBatchMasterNumberFieldCount = 0;
        private static int _iAdditionalBatchTranTextFieldCount = 0;
        private static int _iAdditionalBatchTranNumberFieldCount = 0;

        /// <summary>
        /// Show-ID flags for six kinds: purchase, purchase return, sale, sale return, stock
        /// adjustment and stock transfer. The purchase flag alone is named ShowBID, while the
        /// others are named ShowID.
        /// </summary>
        private static bool _bolPurchaseBatchShowBID = false;
        private static bool _bolPurchaseReturnBatchShowID = false;
        private static bool _bolSaleBatchShowID = false;
        private static bool _bolSaleReturnBatchShowID = false;
        private static bool _bolStockAdjustmentBatchShowID = false;
        private static bool _bolStockTransferBatchShowID = false;

        /// <summary>
        /// Show-TID flags for the same six document kinds as the show-ID flags above, all starting
        /// false.
        /// </summary>
        private static bool _bolPurchaseBatchShowTID = false;
        private static bool _bolPurchaseReturnBatchShowTID = false;
        private static bool _bolSaleBatchShowTID = false;
        private static bool _bolSaleReturnBatchShowTID = false;
        private static bool _bolStockAdjustmentBatchShowTID = false;
        private static bool _bolStockTransferBatchShowTID = false;

        /// <summary>
        /// Column captions for the batch name, batch date and third quantity. They start as null
        /// until a label is assigned.
        /// </summary>
        private static string _sBatchNameColLabel = null;
        private static string _sBatchDateColLabel = null;
        private static string _sBatchThirdQtyColLabel = null;

        /// <summary>
        /// Captions for the product name, alias, code, type, size and note fields, all starting as
        /// null. Below them are flags for numeric size data and for binding size or note to
        /// category.
        /// </summary>
        private static string _sProductNameLabel = null;
        private static string _sProductAliasLabel = null;
        private static string _sProductCodeLabel = null;
        private static string _sProductTypeLabel = null;
        private static string _sProductSizeLabel = null;
        private static string _sProductNoteLabel = null;
        private static bool _bolIsProductSizeDataTypeNumeric = false;
        private static bool _bolBoundRelationProductSizeWithCategory = false;
        private static bool _bolBoundRelationProductNoteWithCategory = false;

        private static string _sDocFieldAgentLabel = null;
        private static string _sDocFieldLocationLabel = null;
        private static string _sDocFieldPartyTagLabel = null;
        /// <summary>
        /// Product form flags come in two sets. The Show flags cover optional fields. The Skip
        /// flags also cover fields that have no Show flag, such as name, group, category, the two
        /// units and the purchase and sale units. All start false.
        /// </summary>
        private static bool _bolProductShowAliasField = false;
        private static bool _bolProductShowCodeField = false;
        private static bool _bolProductShowTypeField = false;
        private static bool _bolProductShowSizeField = false;
        private static bool _bolProductShowBarcodeField = false;
        private static bool _bolProductShowNoteField = false;
        private static bool _bolProductShowPurcRateField = false;
        private static bool _bolProductShowPurcQtyField = false;
        private static bool _bolProductShowPurcCashDiscField = false;
        private static bool _bolProductShowSaleRateField = false;
        private static bool _bolProductShowMRPField = false;
        private static bool _bolProductShowSaleQtyField = false;
        private static bool _bolProductShowSaleCashDiscField = false;
        private static bool _bolProductShowTaxMasterField = false;
        private static bool _bolProductSkipNameField = false;
        private static bool _bolProductSkipAliasField = false;
        private static bool _bolProductSkipCodeField = false;
        private static bool _bolProductSkipGroupField = false;
        private static bool _bolProductSkipCategoryField = false;
        private static bool _bolProductSkipTypeField = false;
        private static bool _bolProductSkipUnit1Field = false;
        private static bool _bolProductSkipUnit2Field = false;
        private static bool _bolProductSkipSizeField = false;
        private static bool _bolProductSkipBarcodeField = false;
        private static bool _bolProductSkipNoteField = false;
        private static bool _bolProductSkipPurcRateField = false;
        private static bool _bolProductSkipPurcUnitField = false;
        private static bool _bolProductSkipPurcQtyField = false;
        private static bool _bolProductSkipPurcCashDiscField = false;
        private static bool _bolProductSkipSaleRateField = false;
        private static bool _bolProductSkipMRPField = false;
        private static bool _bolProductSkipSaleUnitField = false;
        private static bool _bolProductSkipSaleQtyField = false;
        private static bool _bolProductSkipSaleCashDiscField = false;

        /// <summary>
        /// Batch entry options: date input, batch level rate and MRP, MMYY date format, and double
        /// or third quantity input. All start false.
        /// </summary>
        private static bool _bolBatchInputDate = false;
        private static bool _bolBatchLevelRate = false;
        private static bool _bolBatchLevelMRP = false;
        private static bool _bolBatchDateFormatMMYY = false;
        private static bool _bolBatchInputDoubleQty = false;
        private static bool _bolBatchInputThirdQty = false;

        /// <summary>
        /// Barcode column flags for the same six document kinds as the batch ID flags, all starting
        /// false.
        /// </summary>
        private static bool _bolPurchaseBatchShowBarcode = false;
        private static bool _bolPurchaseReturnBatchShowBarcode = false;
        private static bool _bolSaleBatchShowBarcode = false;
        private static bool _bolSaleReturnBatchShowBarcode = false;
        private static bool _bolStockAdjustmentBatchShowBarcode = false;
        private static bool _bolStockTransferBatchShowBarcode = false;

        /// <summary>
        /// Single batch mode flags, again for those six document kinds, all starting false.
        /// </summary>
        private static bool _bolPurchaseBatchModeSingle = false;
        private static bool _bolPurchaseReturnBatchModeSingle = false;
        private static bool _bolSaleBatchModeSingle = false; 
        private static bool _bolSaleReturnBatchModeSingle = false; 
        private static bool _bolStockAdjustmentBatchModeSingle = false; 
        private static bool _bolStockTransferBatchModeSingle = false;

        /// <summary>
        /// This field has no initializer, so the liquor limit starts at 0.0.
        /// </summary>
        private static double _dLiquorLimitLitter;

        private static bool _bolInterStockDocShowProductBalance = false;
        private static bool _bolInterStockDocShowInfoPanel = false;
        private static bool _bolInterStockDocShowQtyTotal = false;
        /// <summary>
        /// The inter stock transfer series starts at
        /// BusinessConstants.INTER_STOCK_DOC_SERIES_TEXT_ONLY, not at null like most string
        /// settings here.
        /// </summary>
        private static string _sInterStockTransferDocSeries = BusinessConstants.INTER_STOCK_DOC_SERIES_TEXT_ONLY;
        private static string _sInterStockVoucherTemplateFile = null;
        private static int _iInterStockVoucherPrintCopy = 0;
        private static bool _bolInterStockVoucherPromptPrintCopy = false;

        /// <summary>
        /// Production consumption has only a product balance flag here. Its info panel flag is
        /// named _bolStockAdjDocShowInfoPanel, and its print trio uses the ProdConsum prefix.
        /// </summary>
        private static bool _bolProductionConsumptionDocShowProductBalance = false;

        private static bool _bolStockAdjDocShowInfoPanel = false;
        private static string _sProdConsumVoucherTemplateFile = null;
        private static int _iProdConsumVoucherPrintCopy = 0;
        private static bool _bolProdConsumVoucherPromptPrintCopy = false;

        /// <summary>
        /// Order receive settings: a product balance flag plus a print trio named Receipt, not
        /// Voucher.
        /// </summary>
        private static bool _bolOrderReceiveDocShowProductBalance = false;
        private static string _sOrderReceiptTemplateFile = null;
        private static int _iOrderReceiptPrintCopy = 0;
        private static bool _bolOrderReceiptPromptPrintCopy = false;

        /// <summary>
        /// Order process settings. _bolOrderReceiveDocAutoProcessWithoutFormula sits in this group
        /// despite its OrderReceive prefix.
        /// </summary>
        private static bool _bolOrderProcessDocShowProductBalance = false;
        private static bool _bolOrderReceiveDocAutoProcessWithoutFormula = false;
        private static string _sProcessVoucherTemplateFile = null;
        private static int _iProcessVoucherPrintCopy = 0;
        private static bool _bolProcessVoucherPromptPrintCopy = false;

        private static bool _bolIssueVoucherShowProductBalance = false;

        /// <summary>
        /// All four cache and duration sizes start at BusinessConstants defaults, not at 0. The
        /// backup field name is spelled "Frequencey".
        /// </summary>
        private static int _iRecentMenuCacheSize = BusinessConstants.DEFAULT_RECENT_MENU_CACHE_SIZE;
        private static int _iGridSearchCacheSize = BusinessConstants.DEFAULT_GRID_SEARCH_CACHE_SIZE;
        private static int _iRunningBalanceSyncDurationDay = BusinessConstants.DEFAULT_RUNNING_BALANCE_SYNC_DURATION_DAY;
        private static int _iBackupNotificationFrequenceyDay = BusinessConstants.DEFAULT_BACKUP_NOTIFICATION_FREQUENCEY_DAY;

        /// <summary>
        /// SMS and email settings for sale documents. The enable flags start false, and the
        /// message, subject, API type, custom file, base URL and attachment path strings start as
        /// null.
        /// </summary>
        private static bool _bolSaleDocSMSEnabled = false;
        private static string _sSaleDocSMSMessage = null;
        private static bool _bolSaleDocEmailEnabled = false;
        private static string _sSaleDocEmailSubject = null;
        private static string _sSMSAPIType = null;
        private static string _sCustomSMSAPIFile = null;
        private static string _sSMSBaseURL = null;
        private static string _sEmailAttachmentServerPath = null;

        /// <summary>
        /// The front desk database name starts as null, like the database version that follows it.
        /// </summary>
        private static string _sFrontDeskDatabaseName = null;
        /// <summary>
        /// This is a Version object, not a string. It stays null until a
        /// version is assigned, so it must be checked before comparing.
        /// </summary>
        private static Version _verFrontDeskDatabaseVersion = null;
        /// <summary>
        /// The demo license key starts as null and its validity flag starts false.
        /// </summary>
        private static string _sWELMERIODemoLicenseKey = null;
        private static bool _bolDemoLicenseValid = false;

        /// <summary>
        /// The debit and credit note series start from BusinessConstants defaults.
        /// </summary>
        private static string _sDebitNoteDocSeries = BusinessConstants.DEFAULT_DEBIT_NOTE_DOC_SERIES;
        private static string _sCreditNoteDocSeries = BusinessConstants.DEFAULT_CREDIT_NOTE_DOC_SERIES;
        /// <summary>
        /// For each of IGST, CGST, SGST and Cess there are four long IDs: a ledger, an RCM ledger,
        /// an input type and an output type. None has an initializer, so all start at 0L.
        /// </summary>
        private static long _iIGSTLedgerID;
        private static long _iCGSTLedgerID;
        private static long _iSGSTLedgerID;
        private static long _iCessLedgerID;
        private static long _iIGSTRCMLedgerID;
        private static long _iCGSTRCMLedgerID;
        private static long _iSGSTRCMLedgerID;
        private static long _iCessRCMLedgerID;
        private static long _iIGSTInputTypeID;
        private static long _iCGSTInputTypeID;
        private static long _iSGSTInputTypeID;
        private static long _iCessInputTypeID;
        private static long _iIGSTOutputTypeID;
        private static long _iCGSTOutputTypeID;
        private static long _iSGSTOutputTypeID;
        private static long _iCessOutputTypeID;
        /// <summary>
        /// The GST rate-after-discount rule and the cost center feature both start false.
        /// </summary>
        private static bool _bolGSTRuleRateAfterDiscount = false;
        private static bool _bolFeatureEnabledCostCenter = false;

        /// <summary>
        /// Reference number formats for purchase, purchase return, sale, sale return, debit note
        /// and credit note. Each starts from its own BusinessConstants default value.
        /// </summary>
        private static string _sPurchaseDocRefNoFormat = BusinessConstants.DEFAULT_PURCHASE_DOC_REF_NO_FORMAT_VALUE;
        private static string _sPurchaseReturnDocRefNoFormat = BusinessConstants.DEFAULT_PURCHASE_RETURN_DOC_REF_NO_FORMAT_VALUE;
        private static string _sSaleDocRefNoFormat = BusinessConstants.DEFAULT_SALE_DOC_REF_NO_FORMAT_VALUE;
        private static string _sSaleReturnDocRefNoFormat = BusinessConstants.DEFAULT_SALE_RETURN_DOC_REF_NO_FORMAT_VALUE;
        private static string _sDebitNoteDocRefNoFormat = BusinessConstants.DEFAULT_DEBIT_NOTE_DOC_REF_NO_FORMAT_VALUE;
        private static string _sCreditNoteDocRefNoFormat = BusinessConstants.DEFAULT_CREDIT_NOTE_DOC_REF_NO_FORMAT_VALUE;

        /// <summary>
        /// Party adjustment switches for eight voucher kinds. Order, stock and issue documents have
        /// none here. All start false.
        /// </summary>
        private static bool _bolPurchaseEnablePartyAdjustment = false;
        private static bool _bolPurchaseReturnEnablePartyAdjustment = false;
        private static bool _bolSaleEnablePartyAdjustment = false;
        private static bool _bolSaleReturnEnablePartyAdjustment = false;
        private static bool _bolCashBookEnablePartyAdjustment = false;
        private static bool _bolJournalVoucherEnablePartyAdjustment = false;
        private static bool _bolDebitNoteEnablePartyAdjustment = false;
        private static bool _bolCreditNoteEnablePartyAdjustment = false;


        /// <summary>
        /// Series switches for thirteen document kinds, from cash book through issue voucher. All
        /// start false.
        /// </summary>
        private static bool _bolCashBookEnableSeries = false;
        private static bool _bolJournalVoucherEnableSeries = false;
        private static bool _bolDebitNoteEnableSeries = false;
        private static bool _bolCreditNoteEnableSeries = false;
        private static bool _bolPurchaseOrderEnableSeries = false;
        private static bool _bolPurchaseEnableSeries = false;
        private static bool _bolPurchaseReturnEnableSeries = false;
        private static bool _bolSaleOrderEnableSeries = false;
        private static bool _bolSaleEnableSeries = false;
        private static bool _bolSaleReturnEnableSeries = false;
        private static bool _bolInterStockTransferEnableSeries = false;
        private static bool _bolStockAdjustmentEnableSeries = false;
        private static bool _bolIssueVoucherEnableSeries = false;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the default cached setting instance, creating it on first use.
        /// </summary>
        public static CachedCompanySetting Default
        {
            // The first read finds _compSettingObj null, builds one object and stores it, and
            // every later read returns that same object. After UnloadSetting the next read builds
            // a new one. For example, the sequence Default, UnloadSetting, Default gives two
            // different objects; the second has fresh barcode label fields but sees every static
            // value the first one left behind.
            get
            {
                if (_compSettingObj == null)
                {
                    _compSettingObj = new CachedCompanySetting();
                }
                return _compSettingObj;
            }
        }

        /// <summary>
        /// Drops the cached default setting instance.
        /// </summary>
        public static void UnloadSetting()
        {
            // Only the cached reference is cleared. Static setting values stay as they are. An
            // object a caller took from Default earlier is still usable, but it is no longer the
            // one Default returns.
            _compSettingObj = null;
        }
        /// <summary>
        /// Gets a flag indicating whether the Default Setting has been created.
        /// </summary>
        public static bool IsDefaultSettingInitialized
        {
            get
            {
                // True after the first read of Default, and false at start and after each
                // UnloadSetting until Default is read again.
                return _compSettingObj != null;
            }
        }
        #endregion
    }
}
