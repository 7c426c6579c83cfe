/*
 * Sets the Enabled and Visible state of the MDI form's menu items, toolbar labels, context-menu
 * entries and separators from three sources read at the start: the signed-in user's privileges,
 * the cached company settings and the license settings. The menu is handled section by section,
 * and flags are reused across sections. Separators such as tssPurchaseGroup are shown when any
 * item of their group is shown. The Master, Transaction, Reports and Query menus are each passed
 * to AdjustParentMenuAfterPrivilege once their items are set. The recent-companies list is updated
 * in the same pass so that the open company sits at the top, and HideInvalidMenuSeparator runs
 * last over the main strip and the context menu, after every state has been assigned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using CRDBProvider = WELMERIO.Shared.SQLClient.DBH;
using RDBProvider = WELMERIO.Shared.SQLClient.DBH;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.License;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class MainMDIForm : WELMERIO.Core.Util.Forms.FormExtended
    {
        /// <summary>
        /// Set Setting Preference And User Priviledge in Menu
        /// </summary>
        private void SetMenuPrivilege()
        {
            // The four flags and enable2 are reassigned in each section, so when a flag is read,
            // trace it back to its most recent assignment rather than its declaration; agent
            // ledgers and the GST reports both read values carried over from an earlier step.
            bool enable, visible, enable1, visible1;
            // The rights checks below use only IsAdminUser, GetPrivilege and a comparison of
            // UserID against the literal "Administrator".
            WELMERIO.Core.SettingProvider.UserPrivilege usr = Program.CurrentUser;
            // cset holds CachedCompanySetting.Default, but most later lines read Default directly;
            // both forms are used for company feature flags.
            CachedCompanySetting cset = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default;
            // lset is read only for the MultiUser flag in the Database section, while the edition
            // test reads LicenseSetting.Default directly.
            LicenseSetting lset = LicenseSetting.Default;

            bool budget = cset.CompanyType == "Liquor Merchant";

            // FILE-1, FILE-2, FILE-5
            mnuCreateCompany.Enabled = false;
            // Company creation and deletion are switched off and hidden for every user, while
            // Close Company is always shown and enabled.
            mnuCreateCompany.Visible = false;
            mnuDeleteCompany.Enabled = false;
            mnuDeleteCompany.Visible = false;
                        
            mnuCloseCompany.Visible = true;
            mnuCloseCompany.Enabled = true;
            tssCloseCompany.Visible = true;

            // User account administration is limited to admin users, and enable keeps this value
            // for the separator test a few lines down.
            enable = usr.IsAdminUser;
            mnuUserAccounts.Enabled = enable;
            mnuUserAccounts.Visible = enable;

            // Only the account whose ID is exactly "Administrator" loses Change Password and Sign
            // Out; the string comparison is ordinal and case-sensitive, so an ID of
            // "administrator" still gets both items.
            enable1 = (usr.UserID != "Administrator");
            mnuChangePassword.Enabled = enable1;
            mnuChangePassword.Visible = enable1;
            mnuSignout.Enabled = enable1;
            mnuSignout.Visible = enable1;

            // The user group separator stays visible when either the admin item or the
            // password/sign-out pair is shown; for a non-admin account with ID "Administrator"
            // both are false and the separator hides.
            tssUserGroup.Visible = (enable || enable1);

            // RECENT COMPANY
            if (mnuRecentCompanies.DropDownItems.Count == 0)
            {                
                // With an empty list, the menu is built as the current company's entry, then a
                // separator, then "Clear All", and the update branch below relies on this layout.
                ToolStripMenuItem tsmRecent;
                // Ampersands are doubled because ToolStrip text treats a single & as an access-key
                // marker; alias "R&S" with name "R&S Stores" and year value Y gives "R&&S [R&&S
                // Stores] [Y]", which displays as "R&S [R&S Stores] [Y]".
                tsmRecent = new ToolStripMenuItem(string.Format("{0} [{1}] [{2}]", CachedCompanySetting.Default.CompanyAlias.Replace("&", "&&"),
                    CachedCompanySetting.Default.CompanyName.Replace("&", "&&"), CachedCompanySetting.Default.CurrentFinancialYear));
                // The Tag holds the settings database name and is the only thing used to match an
                // entry to the open company when the list is updated later.
                tsmRecent.Tag = RDBProvider.OverwrittenSettingDBName;
                tsmRecent.Click += new EventHandler(mnuCompanyMRU_Click);
                mnuRecentCompanies.DropDownItems.Add(tsmRecent);
                // The separator and "Clear All" carry no Tag, and the search below stops at the
                // first item with a null Tag, so the untagged items mark the end of the company
                // entries.
                ToolStripSeparator tssRecent = new ToolStripSeparator();
                mnuRecentCompanies.DropDownItems.Add(tssRecent);
                tsmRecent = new ToolStripMenuItem("Clear All");
                tsmRecent.Click += new EventHandler(mnuCompanyMRUClearAll_Click);
                mnuRecentCompanies.DropDownItems.Add(tsmRecent);
            }
            else
            {
                // Nothing changes when the top entry already names the open company's database,
                // and the list is also left untouched when the top item has a null Tag.
                if (mnuRecentCompanies.DropDownItems[0].Tag != null && mnuRecentCompanies.DropDownItems[0].Tag.ToString() !=
                        RDBProvider.OverwrittenSettingDBName)
                {
                    // Scan from the top, stopping at the first untagged item, for a company entry
                    // whose Tag equals the current database name.
                    ToolStripItem tsMRU = null;
                    foreach (ToolStripItem tss in mnuRecentCompanies.DropDownItems)
                    {
                        if (tss.Tag == null)
                            break;
                        else if (tss.Tag.ToString() == RDBProvider.OverwrittenSettingDBName)
                        {
                            tsMRU = tss;
                            break;
                        }
                    }
                    // If a match is found, the same item object is removed and reinserted at index
                    // 0, so its click handler stays attached. Its text is then rebuilt, so any
                    // change in alias, name or financial year shows up.
                    if (tsMRU != null)
                    {
                        mnuRecentCompanies.DropDownItems.Remove(tsMRU);
                        mnuRecentCompanies.DropDownItems.Insert(0, tsMRU);
                        tsMRU.Text = string.Format("{0} [{1}] [{2}]", CachedCompanySetting.Default.CompanyAlias.Replace("&", "&&"),
                            CachedCompanySetting.Default.CompanyName.Replace("&", "&&"), CachedCompanySetting.Default.CurrentFinancialYear);
                    }
                    else
                    {
                        // If there is no match, a new entry goes in at index 0. With N company
                        // entries the count is N + 2, so index cnt - 3 is the last company entry.
                        // At cnt 7 (five companies) index 4 is removed before the insert, which
                        // keeps the list at five companies.
                        int cnt = mnuRecentCompanies.DropDownItems.Count;
                        if (cnt >= 7)
                            mnuRecentCompanies.DropDownItems.RemoveAt(cnt - 3);
                        ToolStripMenuItem tsmRecent;
                        tsmRecent = new ToolStripMenuItem(string.Format("{0} [{1}] [{2}]", CachedCompanySetting.Default.CompanyAlias.Replace("&", "&&"),
                            CachedCompanySetting.Default.CompanyName.Replace("&", "&&"), CachedCompanySetting.Default.CurrentFinancialYear));
                        tsmRecent.Tag = RDBProvider.OverwrittenSettingDBName;
                        tsmRecent.Click += new EventHandler(mnuCompanyMRU_Click);
                        mnuRecentCompanies.DropDownItems.Insert(0, tsmRecent);
                    }
                }
            }

            // Recent companies are shown and enabled whatever the user's privileges.
            mnuRecentCompanies.Enabled = true;

            mnuRecentCompanies.Visible = true;
            tssRecentCompany.Visible = true;

            // BACKUP-RESTORE feature removed
            enable = false; visible = false;
            // Backup/restore is hidden for everyone, and enable and visible are set false here
            // only to feed these items.
            mnuCompanyBackupRestore.Enabled = enable;
            mnuCompanyBackupRestore.Visible = visible;
            ttsBackupRestore.Visible = false;

            // VIEW-1 (Toolbar Rebar commands)

            mnuStatusBar.Enabled = true;
            // The View commands, status bar, toolbar and command-panel items are open to all
            // users.
            mnuToolbar.Enabled = true;
            mnuCtxCommandPanel.Enabled = true;
            mnuCtxCommandPanel.Visible = true;
            tssctxCommandPanel.Visible = true;

            ((ToolStripMenuItem)mnuView).Visible = true;

            // From here visible gathers whether any ledger, party or party-filter item is shown,
            // and it drives tssLedgerGroup.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMaster);
            mnuLedgerMaster.Enabled = enable;
            mnuLedgerMaster.Visible = enable;
            visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMaster);
            mnuPartyMaster.Enabled = enable;
            mnuPartyMaster.Visible = enable;
            // Because the flag uses |=, any one privilege is enough: with no LedgerMaster but
            // PartyMaster granted, visible becomes true.
            visible |= enable;

            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyGroupMaster);
            mnuPartyGroup.Enabled = enable1;
            mnuPartyGroup.Visible = enable1;
            bool enable2 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyCategoryMaster);
            mnuPartyCategory.Enabled = enable2;
            mnuPartyCategory.Visible = enable2;
            // The Party Filters parent shows when either child does; PartyGroupMaster false and
            // PartyCategoryMaster true gives enable1 true, so the parent appears with only
            // Category inside.
            enable1 |= enable2;
            mnuPartyFilters.Enabled = enable1;
            mnuPartyFilters.Visible = enable1;
            visible |= enable1;

            // enable still holds the PartyMaster privilege from above, so agent ledgers follow
            // party access.
            mnuAgentLedgerMaster.Enabled = enable;
            mnuAgentLedgerMaster.Visible = enable;
            // Cost centers need both the company feature and the privilege. This result is not
            // added into visible, so it plays no part in tssLedgerGroup.
            enable = cset.FeatureEnabledCostCenter && usr.GetPrivilege(UserPrivilege.PrivilegeEnum.CostCenterMaster);
            mnuCostCenterMaster.Enabled = enable;
            mnuCostCenterMaster.Visible = enable;

            tssLedgerGroup.Visible = visible;

            // visible restarts here for tssProductGroup, with store locations offered only to
            // admin users.
            enable = usr.IsAdminUser;
            mnuStoreLocationMaster.Enabled = enable;
            mnuStoreLocationMaster.Visible = enable;
            visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMaster);
            mnuProduct.Enabled = enable;
            mnuProduct.Visible = enable;
            // The bulk HSN setting, HSN rate update and HSN/SAC master need product access and GST
            // switched on for the company; with GST off they hide even for product masters.
            mnuBulkProductHSNSetting.Enabled = enable && CachedCompanySetting.Default.IsGSTEnabled;
            mnuBulkProductHSNSetting.Visible = enable && CachedCompanySetting.Default.IsGSTEnabled;
            mnuUpdateProductHSNWithTaxRate.Enabled = enable && CachedCompanySetting.Default.IsGSTEnabled;
            mnuUpdateProductHSNWithTaxRate.Visible= enable && CachedCompanySetting.Default.IsGSTEnabled;
            mnuHSNSACMaster.Enabled = enable && CachedCompanySetting.Default.IsGSTEnabled;
            mnuHSNSACMaster.Visible = enable && CachedCompanySetting.Default.IsGSTEnabled;
            visible |= enable;

            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductGroupMaster);
            mnuProductGroup.Enabled = enable1;
            mnuProductGroup.Visible = enable1;
            enable2 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductCategoryMaster);
            mnuProductCategory.Enabled = enable2;
            mnuProductCategory.Visible = enable2;
            enable1 |= enable2;
            // This separator is set before enable1 is widened by the edit privilege, so it depends
            // only on group or category master access.
            ttsChangeBulkProductsGroup.Visible = enable1;

            // ProductMasterEdit drives both bulk change items and also counts towards showing
            // Product Filters.
            enable2 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMasterEdit);
            mnuChangeProductsGroup.Enabled = enable2;
            mnuChangeProductsGroup.Visible = enable2;
            mnuChangeProductsCategory.Enabled = enable2;
            mnuChangeProductsCategory.Visible = enable2;
            enable1 |= enable2;
            mnuProductFilters.Enabled = enable1;
            mnuProductFilters.Visible = enable1;
            visible |= enable1;


            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionFormula);
            mnuProductionFormula.Enabled = enable1;
            mnuProductionFormula.Visible = enable1;
            visible |= enable1;

            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.UnitMaster);
            mnuUnit.Enabled = enable1;
            mnuUnit.Visible = enable1;
            visible |= enable1;

            // tssProductGroup shows if any of store location, product, filter, production formula
            // or unit items is shown.
            tssProductGroup.Visible = visible;

            // The Opening Balances parent shows when the product opening edit privilege is granted
            // or the user is an admin, matching its two children.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductMasterEditOpening);
            mnuProductOpeningBalance.Enabled = enable;
            mnuProductOpeningBalance.Visible = enable;

            enable1 = usr.IsAdminUser;
            mnuBalanceRefreshFromPreviousYear.Enabled = enable1;
            mnuBalanceRefreshFromPreviousYear.Visible = enable1;

            // visible is reset here and from now on gathers the opening balance, rate, discount
            // and tax items to decide tssConfigMasters.
            visible = enable || enable1;

            mnuOpeningBalances.Enabled = visible;
            mnuOpeningBalances.Visible = visible;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.RateMaster);
            mnuRateMaster.Enabled = enable;
            mnuRateMaster.Visible = enable;
            mnuPurchaseRate.Enabled = enable;
            mnuPurchaseRate.Visible = enable;
            mnuSaleRate.Enabled = enable;
            mnuSaleRate.Visible = enable;
            // Master price editing needs the valuation setting to equal exactly "Market Price";
            // any other text, including a change of case, hides it.
            enable1 = enable && (CachedCompanySetting.Default.StockValuationMethod == "Market Price");
            mnuProductMasterPrice.Enabled = enable1;
            mnuProductMasterPrice.Visible = enable1;
            // Batch rate update needs all three conditions: rate access, product batches enabled
            // and batch-level rates.
            enable1 = enable && CachedCompanySetting.Default.ProductBatchEnabled && CachedCompanySetting.Default.BatchLevelRate;
            mnuBatchRateUpdate.Enabled = enable1;
            mnuBatchRateUpdate.Visible = enable1;

            visible |= enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.DiscountMaster);
            mnuDiscountMaster.Enabled = enable;
            mnuDiscountMaster.Visible = enable;
            mnuPurchaseDiscount.Enabled = enable;
            mnuPurchaseDiscount.Visible = enable;
            mnuSaleDiscount.Enabled = enable;
            mnuSaleDiscount.Visible = enable;

            visible |= enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.TaxMaster);
            // The tax privilege is split by regime. GST shows the GST rule, VAT shows the purchase
            // and sale tax items, and the parent shows if either does; with the privilege granted,
            // GST on and VAT off, only the GST rule appears under a visible parent.
            enable1 = enable && CachedCompanySetting.Default.IsGSTEnabled;
            enable2 = enable && CachedCompanySetting.Default.IsVATEnabled;
            enable = enable1 || enable2;
            mnuGSTTaxRule.Enabled = enable1;
            mnuGSTTaxRule.Visible = enable1;
            mnuPurchaseTax.Enabled = enable2;
            mnuPurchaseTax.Visible = enable2;
            mnuSaleTax.Enabled = enable2;
            mnuSaleTax.Visible = enable2;            
            mnuTaxMaster.Enabled = enable;
            mnuTaxMaster.Visible = enable;

            visible |= enable;

            tssConfigMasters.Visible = visible;

            // The config, template, province and tax type masters are admin-only and share this
            // one flag, including their separators.
            enable = usr.IsAdminUser;
            mnuConfigMasters.Enabled = enable;
            mnuConfigMasters.Visible = enable;
            mnuTemplateMaster.Enabled = enable;
            mnuTemplateMaster.Visible = enable;
            mnuTemplateField.Enabled = enable;
            mnuTemplateField.Visible = enable;
            tssTemplateGroup.Visible = enable;

            mnuProvinceMaster.Enabled = enable;
            mnuProvinceMaster.Visible = enable;
            ttsProvinceGroup.Visible = enable;

            mnuTaxTypeMaster.Enabled = enable;
            mnuTaxTypeMaster.Visible = enable;
            mnuRegionalTaxType.Enabled = enable;
            mnuRegionalTaxType.Visible = enable;

            // This call runs only after every Master item above has its final state and receives
            // the top-level menu; the same call closes the Transaction, Reports and Query
            // sections.
            AdjustParentMenuAfterPrivilege(mnuMaster);

            // TRANSACTIONS _______________________________________________________________
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.CashBookDoc);
            // A single CashBookDoc privilege drives the cash book menu items, the toolbar label,
            // the context-menu entry and the separator together.
            mnuCashBookReceiptDoc.Enabled = enable;
            mnuCashBookReceiptDoc.Visible = enable;
            mnuCashBookPaymentDoc.Enabled = enable;
            mnuCashBookPaymentDoc.Visible = enable;
            mnuCashBookDoc.Enabled = enable;
            mnuCashBookDoc.Visible = enable;
            mnuMultiplePartyReceipts.Enabled = enable;
            mnuMultiplePartyReceipts.Visible = enable;
            mnuMultiplePartyPayments.Enabled = enable;
            mnuMultiplePartyPayments.Visible = enable;
            mnuCashBookTransaction.Enabled = enable;
            mnuCashBookTransaction.Visible = enable;
            tsllblCashBook.Enabled = enable;
            tsllblCashBook.Visible = enable;
            mnuCtxCashBook.Enabled = enable;
            mnuCtxCashBook.Visible = enable;

            tssCashGroup.Visible = enable;
            // -------------------------------------------------------------------------

            // Purchase Documents
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseOrderDoc);
            mnuPurchaseOrder.Enabled = enable;
            mnuPurchaseOrder.Visible = enable;
            // Challans need the company's challan feature as well as the privilege, so with the
            // feature off they stay hidden even for users who hold it.
            enable1 = CachedCompanySetting.Default.ChallanFeatureAvailable &&
                usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseChallanDoc);
            mnuPurchaseChallan.Enabled = enable1;
            mnuPurchaseChallan.Visible = enable1;
            // visible is borrowed here for the PurchaseDoc privilege, which also drives the
            // context-menu entry and toolbar label for purchase bills.
            visible = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseDoc);
            mnuPurchaseBill.Enabled = visible;
            mnuPurchaseBill.Visible = visible;
            mnuCtxPurchaseBill.Enabled = visible;
            mnuCtxPurchaseBill.Visible = visible;
            tsllblPurchase.Enabled = visible;
            tsllblPurchase.Visible = visible;

            enable2 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseReturnDoc);
            mnuPurchaseReturn.Enabled = enable2;
            mnuPurchaseReturn.Visible = enable2;

            // The purchase separator shows if any of the order, challan, bill or return items is
            // shown; the sale section below follows the same pattern.
            tssPurchaseGroup.Visible = enable || enable1 || visible || enable2;

            // Sale Documents
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleOrderDoc);
            mnuSaleOrder.Enabled = enable;
            mnuSaleOrder.Visible = enable;
            enable1 = CachedCompanySetting.Default.ChallanFeatureAvailable &&
                usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleChallanDoc);
            mnuSaleChallan.Enabled = enable1;
            mnuSaleChallan.Visible = enable1;
            visible = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDoc);
            mnuSaleBill.Enabled = visible;
            mnuSaleBill.Visible = visible;
            mnuCtxSalesEntry.Enabled = visible;
            mnuCtxSalesEntry.Visible = visible;
            tsllblSale.Enabled = visible;
            tsllblSale.Visible = visible;

            enable2 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleReturnDoc);
            mnuSaleReturnDoc.Enabled = enable2;
            mnuSaleReturnDoc.Visible = enable2;
            tssSaleGroup.Visible = enable || enable1 || visible || enable2;

            // Inventory Documents
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalVoucherDoc);
            mnuJournalVoucher.Enabled = enable;
            mnuJournalVoucher.Visible = enable;

            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.DebitNoteDoc);
            mnuDebitNote.Enabled = enable1;
            mnuDebitNote.Visible = enable1;

            enable2 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.CreditNoteDoc);
            mnuCreditNote.Enabled = enable2;
            mnuCreditNote.Visible = enable2;

            visible = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueVoucherDoc);
            mnuIssueVoucher.Enabled = visible;
            mnuIssueVoucher.Visible = visible;

            // The journal separator covers the journal, debit note, credit note and issue voucher
            // items.
            tssJournalGroup.Visible = enable || enable1 || enable2 || visible;

            //Stock Documents
            enable = usr.GetPrivilege((UserPrivilege.PrivilegeEnum.InterStockTransferDoc));
            mnuInterStockTransfer.Enabled = enable;
            mnuInterStockTransfer.Visible = enable;

            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionDoc);
            mnuProductionConsumptionDoc.Enabled = enable1;
            mnuProductionConsumptionDoc.Visible = enable1;
            mnuCtxStockAdjustment.Enabled = enable1;
            mnuCtxStockAdjustment.Visible = enable1;

            // For two bools the non-short-circuit | gives the same result as ||.
            tssStockGroup.Visible = enable | enable1;
            // -------------------------------------------------------------------------

            //Job Work
            visible = CachedCompanySetting.Default.JobOrderEnabled;

            enable = visible && usr.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDoc);
            mnuJobReceiveDocument.Enabled = enable;
            mnuJobReceiveDocument.Visible = enable;

            visible1 = visible && usr.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDoc);
            mnuJobProcessDocument.Enabled = visible1;
            mnuJobProcessDocument.Visible = visible1;

            tssJobGroup.Visible = enable || visible1;

            //Work Processing
            mnuWorkAssignDocument.Enabled = false;
            // Work assign and work receive are hidden for everyone, together with their separator.
            mnuWorkAssignDocument.Visible = false;

            mnuWorkReceiveDocument.Enabled = false;
            mnuWorkReceiveDocument.Visible = false;

            tssWorkGroup.Visible = false;

            // Party Adjustment
            enable = usr.IsAdminUser;
            // Party adjustment is offered only to admin users.
            mnuPartyAdjustment.Enabled = enable;
            mnuPartyAdjustment.Visible = enable;

            AdjustParentMenuAfterPrivilege(mnuTransaction);

            //FrontDesk, POS,  ____________________________________________________________________
            enable = LicenseSetting.Default.AppEdition != Edition.TradeEdition;
            enable1 = enable && CachedCompanySetting.Default.IsPOSModuleEnabled;
            visible = enable1 && File.Exists(Path.Combine(Program.Path, "WELMERIO.Module.POS.dll"));
            enable = visible && usr.GetPrivilege(UserPrivilege.PrivilegeEnum.POS);
            mnuPOS.Enabled = enable;
            mnuPOS.Visible = enable;

            // The front desk and restobar items are set by their own methods, after the POS item.
            InitFrontDeskMenuSetting();

            InitRestobarMenuSetting();

            // REPORTS
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleRegister);
            // visible starts as SaleRegister and is then combined by &= with PurchaseRegister, so
            // the combined sale-purchase submenu needs both; SaleRegister true with
            // PurchaseRegister false hides it while the sale items stay.
            visible = enable;
            mnuReportsSaleMain.Enabled = enable;
            mnuReportsSaleMain.Visible = enable;
            mnuReportsSaleReturn.Enabled = enable;
            mnuReportsSaleReturn.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseRegister);
            visible &= enable;
            mnuReportsPurchaseMain.Enabled = enable;
            mnuReportsPurchaseMain.Visible = enable;
            mnuReportsPurchaseReturn.Enabled = enable;
            mnuReportsPurchaseReturn.Visible = enable;
            mnuReportsSalePurchase.Enabled = visible;
            mnuReportsSalePurchase.Visible = visible;

            // The batch reports repeat the same sale and purchase pairing before the batch feature
            // is added in.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleRegister);
            visible = enable;
            mnuBatchSale.Enabled = enable;
            mnuBatchSale.Visible = enable;
            mnuBatchSaleReturn.Enabled = enable;
            mnuBatchSaleReturn.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseRegister);
            visible &= enable;
            mnuBatchPurchase.Enabled = enable;
            mnuBatchPurchase.Visible = enable;
            mnuBatchPurchaseReturn.Enabled = enable;
            mnuBatchPurchaseReturn.Visible = enable;

            // The combined batch submenu needs both registers and product batches enabled; the
            // single-side batch items above ignore the batch setting.
            visible &= CachedCompanySetting.Default.ProductBatchEnabled;
            mnuReportsSalePurchaseBatch.Enabled = visible;
            mnuReportsSalePurchaseBatch.Visible = visible;

            // DayBookRegister opens every cash/bank report and their parent menu as one block.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.DayBookRegister);
            mnuReportsCashBankRegister.Enabled = enable;
            mnuReportsCashBankRegister.Visible = enable;
            mnuReportsCashBankWithAgentRegister.Enabled = enable;
            mnuReportsCashBankWithAgentRegister.Visible = enable;
            mnuReportsCashBankDoubleColumn.Enabled = enable;
            mnuReportsCashBankDoubleColumn.Visible = enable;
            mnuReportsCashBankTrial.Enabled = enable;
            mnuReportsCashBankTrial.Visible = enable;
            mnuReportsCashBankNegativeAnalysis.Enabled = enable;
            mnuReportsCashBankNegativeAnalysis.Visible = enable;
            mnuReportsCashBank.Enabled = enable;
            mnuReportsCashBank.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.JournalRegister);
            mnuReportsJournalVoucher.Enabled = enable;
            mnuReportsJournalVoucher.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.InterStockTransferRegister);
            mnuReportsStockTransfer.Enabled = enable;
            mnuReportsStockTransfer.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.IssueRegister);
            mnuReportsStoreIssue.Enabled = enable;
            mnuReportsStoreIssue.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductionConsumptionRegister);
            mnuReportsProduction.Enabled = enable;
            mnuReportsProduction.Visible = enable;
            mnuReportsConsumption.Enabled = enable;
            mnuReportsConsumption.Visible = enable;

            // Job reports need the job order feature plus both the order and process register
            // privileges; losing any one hides the whole submenu.
            enable = CachedCompanySetting.Default.JobOrderEnabled;
            enable = enable && usr.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderRegister);
            enable = enable && usr.GetPrivilege(UserPrivilege.PrivilegeEnum.ProcessRegister);

            mnuReportsJobReports.Enabled = enable;
            mnuReportsJobReports.Visible = enable;

            // Tax registers need VAT or GST enabled plus the TaxReports privilege.
            visible = CachedCompanySetting.Default.IsVATEnabled || CachedCompanySetting.Default.IsGSTEnabled;
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.TaxReports);
            visible &= enable;
            mnuReportsSaleTaxRegister.Enabled = visible;
            mnuReportsSaleTaxRegister.Visible = visible;
            mnuReportsPurcTaxRegister.Enabled = visible;
            mnuReportsPurcTaxRegister.Visible = visible;
            mnuReportsTaxComputation.Enabled = visible;
            mnuReportsTaxComputation.Visible = visible;
            mnuReportsTaxReports.Enabled = visible;
            mnuReportsTaxReports.Visible = visible;

            // enable still holds TaxReports from above. GST reports need GST specifically, so a
            // VAT-only company sees the tax registers but no GST reports.
            visible = CachedCompanySetting.Default.IsGSTEnabled;
            visible &= enable;
            mnuGSTSaleRegister.Enabled = visible;
            mnuGSTSaleRegister.Visible = visible;
            mnuGSTSaleReturnRegister.Enabled = visible;
            mnuGSTSaleReturnRegister.Visible = visible;
            mnuGSTSaleExchangeRegister.Enabled = visible;
            mnuGSTSaleExchangeRegister.Visible = visible;
            mnuGSTPurchaseRegister.Enabled = visible;
            mnuGSTPurchaseRegister.Visible = visible;
            mnuGSTPurchaseReturnRegister.Enabled = visible;
            mnuGSTPurchaseReturnRegister.Visible = visible;
            mnuGSTReportsBillRegisters.Enabled = visible;
            mnuGSTReportsBillRegisters.Visible = visible;
            mnuGSTSaleComputation.Enabled = visible;
            mnuGSTSaleComputation.Visible = visible;
            mnuGSTPurchaseComtation.Enabled = visible;
            mnuGSTPurchaseComtation.Visible = visible;
            mnuGSTComputations.Enabled = visible;
            mnuGSTComputations.Visible = visible;
            mnuGSTReports.Enabled = visible;
            mnuGSTReports.Visible = visible;


            // MasterReport governs the cost center report here and the masters and HSN tax setup
            // items further down.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.MasterReport);
            mnuReportsCostCenter.Enabled = enable;
            mnuReportsCostCenter.Visible = enable;

            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerReport);
            mnuReportsGeneralLedger.Enabled = enable;
            mnuReportsGeneralLedger.Visible = enable;
            mnuReportsDebtorsCreditorsLedger.Enabled = enable;
            mnuReportsDebtorsCreditorsLedger.Visible = enable;
            mnuReportsDebtorsCreditorsOutstanding.Enabled = enable;
            mnuReportsDebtorsCreditorsOutstanding.Visible = enable;
            mnuReportsDebtorsCreditors.Enabled = enable;
            mnuReportsDebtorsCreditors.Visible = enable;
            mnuCollectionRegister.Enabled = enable;
            mnuCollectionRegister.Visible = enable;

            // StockReport also drives the batch inventory, valuation and expiry reports, which are
            // not tied to the product batch setting.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.StockReport);
            mnuReportsStockLedger.Enabled = enable;
            mnuReportsStockLedger.Visible = enable;
            mnuReportsStockValuation.Enabled = enable;
            mnuReportsStockValuation.Visible = enable;
            mnuReportsStockAverageRate.Enabled = enable;
            mnuReportsStockAverageRate.Visible = enable;
            mnuReportsItemWiseProfit.Enabled = enable;
            mnuReportsItemWiseProfit.Visible = enable;
            mnuReportsStockLevelStatus.Enabled = enable;
            mnuReportsStockLevelStatus.Visible = enable;
            mnuReportsNegativeAnalysis.Enabled = enable;
            mnuReportsNegativeAnalysis.Visible = enable;

            mnuReportsBatchInventory.Enabled = enable;
            mnuReportsBatchInventory.Visible = enable;
            mnuBatchValuation.Enabled = enable;
            mnuBatchValuation.Visible = enable;
            mnuBatchExpiry.Enabled = enable;
            mnuBatchExpiry.Visible = enable;

            mnuReportsInventory.Enabled = enable;
            mnuReportsInventory.Visible = enable;

            // The masters report and HSN tax setup follow the master report privilege, as the cost center report does.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.MasterReport);
            mnuReportsMasters.Enabled = enable;
            mnuReportsMasters.Visible = enable;
            mnuHSNTaxSetup.Enabled = enable;
            mnuHSNTaxSetup.Visible = enable;

            // The HSN compare item needs both registers. mnuHSNReport shows if MasterReport (still
            // in enable) is granted or the compare item is shown; MasterReport false with both
            // registers true still shows it.
            visible = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PurchaseRegister);
            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleRegister);
            visible &= enable1;
            mnuHSNPurcSaleCompare.Enabled = visible;
            mnuHSNPurcSaleCompare.Visible = visible;
            visible = enable || visible;
            mnuHSNReport.Enabled = visible;
            mnuHSNReport.Visible = visible;


            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.TaxReports);
            mnuReportsSaleTaxReconciliation.Enabled = enable;
            mnuReportsSaleTaxReconciliation.Visible = enable;
            mnuReportsPurchaseTaxReconciliation.Enabled = enable;
            mnuReportsPurchaseTaxReconciliation.Visible = enable;
            mnuReportsReconciliation.Enabled = enable;
            mnuReportsReconciliation.Visible = enable;

            // Other Reports needs an admin user and AdminReports.exe in the "Admin Reports" folder
            // under Program.Path, and the file is checked on every call.
            visible = File.Exists(Path.Combine(Program.Path, "Admin Reports\\AdminReports.exe"));
            mnuOtherReports.Enabled = usr.IsAdminUser && visible;
            mnuOtherReports.Visible = usr.IsAdminUser && visible;
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.AddOnReports);
            mnuAddOnReports.Enabled = enable;
            mnuAddOnReports.Visible = enable;
            AdjustParentMenuAfterPrivilege(mnuReports);

            // Enquiries, _______________________________________________________
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyQuery);
            // Ledger Query needs both PartyQuery and LedgerReport, while the debtor and creditor
            // ledgers need only PartyQuery. The separator shows if either privilege is held.
            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerReport);
            visible = enable && enable1;
            enable2 = enable || enable1;
            mnuLedgerQuery.Enabled = visible;
            mnuLedgerQuery.Visible = visible;
            mnuDebtorLedgers.Enabled = enable;
            mnuDebtorLedgers.Visible = enable;
            mnuCreditorLedgers.Enabled = enable;
            mnuCreditorLedgers.Visible = enable;
            tssLederQueryGroup.Visible = enable2;

            // StockReport drives all three stock queries, product history and their separator.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.StockReport);
            mnuStockQueryMultiViewDrillableFullVirtualized.Enabled = enable;
            mnuStockQueryMultiViewDrillableFullVirtualized.Visible = enable;
            mnuStockQueryMultiViewDrillableVirtualizedByLocation.Enabled = enable;
            mnuStockQueryMultiViewDrillableVirtualizedByLocation.Visible = enable;
            mnuStockQuerySizeByCategoryGroupMRP.Enabled = enable;
            mnuStockQuerySizeByCategoryGroupMRP.Visible = enable;

            mnuProductHistory.Enabled = enable;
            mnuProductHistory.Visible = enable;

            tssStockQueryGroup.Visible = enable;

            bool nonProfitOrgMode = cset.IsNonProfitOrganization;
            mnuFinalAccount.Text = nonProfitOrgMode ? "&Income && Expenditure Account" : "Trading and &Profit && Loss Account";
            
            // All three trial balance items share one privilege, and the trading, final account
            // and balance sheet items share another.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.TrialBalance);
            mnuTrialBalance.Enabled = enable;
            mnuTrialBalance.Visible = enable;
            mnuTrialBalanceBETA.Enabled = enable;
            mnuTrialBalanceBETA.Visible = enable;
            mnuTrialBalanceWithDateRange.Enabled = enable;
            mnuTrialBalanceWithDateRange.Visible = enable;
            
            enable1 = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.FinalAccount);
			mnuTradingAccount.Enabled = enable1;
			mnuTradingAccount.Visible = enable1;
            mnuFinalAccount.Enabled = enable1;
			mnuFinalAccount.Visible = enable1;
            mnuBalanceSheet.Enabled = enable1;
            mnuBalanceSheet.Visible = enable1;

            // The final-account separator shows if either the trial balance or the final account
            // privilege is held.
            tssFinalAccountGroup.Visible = enable || enable1;

            // GST queries, GSTR1, GSTR2 and their separator need TaxReports and GST together.
            enable = usr.GetPrivilege(UserPrivilege.PrivilegeEnum.TaxReports) && CachedCompanySetting.Default.IsGSTEnabled;
            mnuGSTQueries.Enabled = enable;
            mnuGSTQueries.Visible = enable;
            mnuGSTR1.Enabled = enable;
            mnuGSTR1.Visible = enable;
            mnuGSTR2.Enabled = enable;
            mnuGSTR2.Visible = enable;
            tssGSTQuery.Visible = enable;

            // The audit query is offered only to admin users.
            enable = usr.IsAdminUser;
            mnuAuditQuery.Enabled = enable;
            mnuAuditQuery.Visible = enable;

            AdjustParentMenuAfterPrivilege(mnuQuery);
            // _______________________________________________________________________

            // DATABASE
            mnuDBCommand.Enabled = true;            
            // DB command is always shown, while DB config is always hidden through enable set to
            // false.
            mnuDBCommand.Visible = true;
            enable = false;
            mnuDBConfig.Enabled = enable;
            mnuDBConfig.Visible = enable;
            // Node license management needs a valid license, a multi-user license and a local-file
            // database topology, all three.
            enable = Program.IsLicenseValid && lset.MultiUser && Program.DBHostTopology == Topology.LocalFile;
            mnuNodeLicenseManagement.Enabled = enable;
            mnuNodeLicenseManagement.Visible = enable;
            ttsDatabaseConfigGroup.Visible = true;

            // SETTING
            enable = usr.IsAdminUser;
            // App configuration, printer setting, reserialising and removing orphan products are
            // admin-only, while user preference stays open to everyone.
            mnuAppConfiguration.Enabled = enable;
            mnuAppConfiguration.Visible = enable;
            mnuUserPreference.Enabled = true;
            mnuUserPreference.Visible = true;
            mnuPrinterSetting.Enabled = enable;
            mnuPrinterSetting.Visible = enable;
            mnuReserialDocShowID.Enabled = enable;
            mnuReserialDocShowID.Visible = enable;
            mnuRemoveOrphanProducts.Enabled = enable;
            mnuRemoveOrphanProducts.Visible = enable;
            ttsSettingGroup.Visible = true;

            // TOOLS
            mnuToolsCustomize.Enabled = true;
            mnuToolsCustomize.Visible = true;
            mnuDebugLogWindow.Enabled = true;
            mnuDebugLogWindow.Visible = true;
            mnuOptions.Enabled = true;
            mnuOptions.Visible = true;

            ((ToolStripMenuItem)mnuTools).Enabled = true;
            ((ToolStripMenuItem)mnuTools).Visible = true;

            // Add-on tools hide when the submenu has no items at the moment this runs.
            enable = mnuAddOnTools.DropDownItems.Count > 0;
            ((ToolStripMenuItem)mnuAddOnTools).Enabled = enable;
            ((ToolStripMenuItem)mnuAddOnTools).Visible = enable;

            // Resetting control preferences is admin-only and brings its separator with it.
            enable = usr.IsAdminUser;
            mnuResetControlPreference.Enabled = enable;
            mnuResetControlPreference.Visible = enable;

            tssDefaultWindowActionsGroup.Visible = enable;

            // Context Menu
            mnuShowHideCommandPanel.Enabled = true;
            // The context menu's toolbar and display commands are open to every user.
            mnuShowHideCommandPanel.Visible = true;

            mnuCtxToolbarCustomize.Enabled = true;
            mnuCtxToolbarCustomize.Visible = true;
            ttsCtxToolbarCustomize.Visible = true;

            mnuCtxToolbarHide.Enabled = true;
            mnuCtxToolbarHide.Visible = true;
            ttsCtxToolbarHide.Visible = true;

            mnuCtxToolbarDockLocation.Enabled = true;
            mnuCtxToolbarDockLocation.Visible = true;
            mnuCtxToolbarIconStyle.Enabled = true;
            mnuCtxToolbarIconStyle.Visible = true;

            mnuCtxSepDocs.Visible = true;

            mnuCtxPreferenceSetting.Enabled = true;
            mnuCtxPreferenceSetting.Visible = true;
            mnuCtxRemoveBackground.Enabled = true;
            mnuCtxRemoveBackground.Visible = true;

            tssctxRefresh.Visible = true;

            // This runs after every state above is assigned; the as-cast skips top-level entries
            // that are not ToolStripMenuItem, such as separators.
            foreach (var item in menuStrip.Items)
            {
                ToolStripMenuItem mitem = item as ToolStripMenuItem;
                if (mitem != null)
                {
                    HideInvalidMenuSeparator(mitem);
                }
            }

            // The same pass is repeated for the top-level items of the mnuCtxMDI context menu.
            foreach (var item in mnuCtxMDI.Items)
            {
                ToolStripMenuItem mitem = item as ToolStripMenuItem;
                if (mitem != null)
                {
                    HideInvalidMenuSeparator(mitem);
                }
            }

            // The test version marker shows only for an odd build number: build 3 shows it and
            // build 4 hides it.
            mnuTestVersion.Visible = Program.Version.Build % 2 != 0;
        }
    }
}
