/*
 * Keeps the signed-in user's permission table: one Privilege entry per PrivilegeEnum member that
 * ResetPrivilege adds, each with a display name, a level (PrivilegeGroup), a current allowed flag,
 * a default flag and a module-availability flag. The constructor calls ResetPrivilege, which
 * clears the identity fields and rebuilds every entry as not allowed, reading company settings to
 * decide which modules are available. InitUserPrivilege then loads the user's row from the Users
 * table. For an administrator it allows everything; otherwise it copies per-entry grants from the
 * UserPrivilege table and falls back to each entry's default. InitDefaultAdministratorPrivilege
 * allows everything without touching the database. Callers query one entry with GetPrivilege or
 * take an array of entries with GetPrivilegeList, and IsPrivilegeInitialized tells whether the
 * last load succeeded.
 */
namespace WELMERIO.Core.SettingProvider 
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using WELMERIO.Core.RUtil;
    using WELMERIO.Shared.SQLClient;
    using WELMERIO.Core.License;
    
    /// <summary>
    /// Constructing an instance reads CachedCompanySetting.Default through ResetPrivilege, so
    /// company settings must be readable at that point. The module-availability flags computed then
    /// stay fixed until ResetPrivilege is called again; neither Init method recomputes them.
    /// </summary>
    public class UserPrivilege
    {
        /// <summary>
        /// Level that ResetPrivilege gives each entry. Primary goes to the top-level areas
        /// (Masters, Transactions, FrontDesk, Restobars, Reports, POS). Secondary goes to entries
        /// such as Ledger Master or Sale Document. None goes to single actions such as add, edit,
        /// delete or date change, and to most report entries. Nothing in this class reads the
        /// level; it is only carried for callers through PrivilegeGrp, and entries hold no link to
        /// a parent entry.
        /// </summary>
        public enum PrivilegeGroup
        {
            Primary = 0, Secondary, None
        }

        /// <summary>
        /// Keys of the privilege table. InitUserPrivilege matches stored UserPrivilege rows against
        /// each member's name as given by ToString. Renaming a member therefore makes existing rows
        /// for it stop matching, and the entry silently falls back to its default.
        /// </summary>
        public enum PrivilegeEnum
        {
            /// <summary>
            /// Masters is pinned to 0 and the other members number on from it in declaration order,
            /// so inserting a member in the middle shifts the numeric value of every member after
            /// it.
            /// </summary>
            Masters = 0, Transactions, FrontDesk, Restobars, Reports,
            LedgerMaster, LedgerMasterEdit, LedgerMasterEditOpening, LedgerMasterDelete,     
                PartyMaster, PartyMasterEdit, PartyMasterEditOpening, PartyMasterDelete,
                PartyGroupMaster, PartyGroupMasterEdit, PartyGroupMasterDelete,
                PartyCategoryMaster, PartyCategoryMasterEdit, PartyCategoryMasterDelete,
                ProductMaster, ProductMasterEdit, ProductMasterEditOpening, ProductMasterDelete,
                ProductGroupMaster, ProductGroupMasterEdit, ProductGroupMasterDelete,
                ProductCategoryMaster, ProductCategoryMasterEdit, ProductCategoryMasterDelete,
                ProductionFormula, ProductionFormulaEdit, ProductionFormulaDelete,     
                CostCenterMaster, CostCenterMasterEdit, CostCenterMasterDelete,     
                UnitMaster, UnitMasterEdit, UnitMasterDelete,     
                RateDiscountTaxMaster, RateMaster, DiscountMaster, TaxMaster,
            CashBookDoc, CashBookDocDateChange, CashBookDocAdd, CashBookDocEdit, CashBookDocDelete,     
            PurchaseDoc, PurchaseDocAdd, PurchaseDocEdit, PurchaseDocDelete, PurchaseDocDateChange, PurchaseDocRateChange,
                PurchaseDocDiscountChange, PurchaseDocTaxChange, PurchaseDocTermChange,
            PurchaseReturnDoc, PurchaseReturnDocAdd, PurchaseReturnDocEdit, PurchaseReturnDocDelete, PurchaseReturnDocDateChange, PurchaseReturnDocRateChange,
                PurchaseReturnDocDiscountChange, PurchaseReturnDocTaxChange, PurchaseReturnDocTermChange,
            PurchaseChallanDoc, PurchaseChallanDocDateChange, PurchaseChallanDocAdd, PurchaseChallanDocEdit, PurchaseChallanDocDelete,     
            PurchaseOrderDoc, PurchaseOrderDocDateChange, PurchaseOrderDocAdd, PurchaseOrderDocEdit, PurchaseOrderDocDelete,     
            SaleDoc, SaleDocAdd, SaleDocEdit, SaleDocDelete, SaleDocNoChangeOnAdd, SaleDocNoChangeOnEdit, SaleDocDateChange, SaleDocRateChange,
                SaleDocDiscountChange, SaleDocTaxChange, SaleDocTermChange,
            SaleReturnDoc, SaleReturnDocAdd, SaleReturnDocEdit, SaleReturnDocDelete, SaleReturnDocDateChange, SaleReturnDocRateChange,
                SaleReturnDocDiscountChange, SaleReturnDocTaxChange, SaleReturnDocTermChange,
            SaleChallanDoc, SaleChallanDocDateChange, SaleChallanDocAdd, SaleChallanDocEdit, SaleChallanDocDelete,     
            SaleOrderDoc, SaleOrderDocDateChange, SaleOrderDocAdd, SaleOrderDocEdit, SaleOrderDocDelete,     
            JournalVoucherDoc, JournalVoucherDocDateChange, JournalVoucherDocAdd, JournalVoucherDocEdit, JournalVoucherDocDelete,     
            DebitNoteDoc, DebitNoteDocDateChange, DebitNoteDocAdd, DebitNoteDocEdit, DebitNoteDocDelete,     
            CreditNoteDoc, CreditNoteDocDateChange, CreditNoteDocAdd, CreditNoteDocEdit, CreditNoteDocDelete,
            InterStockTransferDoc, InterStockTransferDocDteChange, InterStockTransferDocAdd, InterStockTransferDocEdit, InterStockTransferDocDelete,
            ProductionConsumptionDoc, ProductionConsumptionDteChange, ProductionConsumptionDocAdd, ProductionConsumptionDocEdit, ProductionConsumptionDocDelete,
            IssueVoucherDoc, IssueVoucherDteChange, IssueVoucherDocAdd, IssueVoucherDocEdit, IssueVoucherDocDelete,
            OrderDoc, OrderDocDateChange, OrderDocAdd, OrderDocEdit, OrderDocDelete,
            OrderProcessDoc, OrderProcessDocDateChange, OrderProcessDocAdd, OrderProcessDocEdit, OrderProcessDocDelete,
            FrontDeskTransaction, FrontDeskTransactionDteChange, FrontDeskCountChange, FrontDeskRateChange, FrontDeskMasters, FrontDeskRegister,
            RestoBarTransaction, RestoBarTransactionDateChange, RestoBarTransactionCancelKBOT,
            RestaurantTransaction, RestaurantTransactionDteChange, RestaurantTransactionCancelKOT, BarTransaction, 
            BarTransactionDateChange, BarTransactionCancelBOT, RestobarMasters,
            SaleRegister, PurchaseRegister, InterStockTransferRegister, ProductionConsumptionRegister, DayBookRegister, JournalRegister, IssueRegister,
            MasterReport, LedgerReport, TaxReports, StockReport, AddOnReports, PartyQuery, TrialBalance, FinalAccount,
            OrderRegister, ProcessRegister, RestaurantRegister, BarRegister,
            POS
        }

        /// <summary>
        /// One entry of the table. Only IsAllowed can change after construction; name, default,
        /// group, key and module availability are fixed, so changing any of them means building a
        /// new entry, which is what ResetPrivilege does on every call.
        /// </summary>
        public class Privilege 
        {
            private string _sPrivilegeName;
            /// <summary>
            /// _bolAllowed is the current grant. _bolDefaultAllowed is what a non-admin user
            /// receives when the UserPrivilege table has no row for this key.
            /// </summary>
            private bool _bolAllowed;
            private bool _bolDefaultAllowed;
            /// <summary>
            /// False when a company setting or the database version marks the module as absent.
            /// GetPrivilegeList(true) drops such entries, but IsAllowed does not depend on this
            /// flag, and an administrator load still sets the entry to allowed.
            /// </summary>
            private bool _bolTargetModuleAvailable;
            private PrivilegeGroup _pgPrivilege;
            private PrivilegeEnum _pePrivilege;

            /// <summary>
            /// Every other overload chains here. Values are stored as given, with no checks, so a
            /// null name is accepted and later returned by PrivilegeName and ToString.
            /// </summary>
            public Privilege(string sPrivilegeName, bool bolAllowed, bool bolDefaultAllowed, PrivilegeGroup pgPrivilege,
                PrivilegeEnum pePrivilege, bool bolTargetModuleAvailable)
            {
                _sPrivilegeName = sPrivilegeName;
                _bolAllowed = bolAllowed;
                _bolDefaultAllowed = bolDefaultAllowed;
                _pgPrivilege = pgPrivilege;
                _pePrivilege = pePrivilege;
                _bolTargetModuleAvailable = bolTargetModuleAvailable;
            }

            /// <summary>
            /// This overload always sets the default to false. The bool in second place means the
            /// current allowed flag here but the default flag in the four-argument overload below.
            /// So a call written as (name, true, group, key) with no fifth argument builds a
            /// default-allowed entry that starts not allowed, not an entry that starts allowed.
            /// </summary>
            public Privilege(string sPrivilegeName, bool bolAllowed, PrivilegeGroup pgPrivilege,
                PrivilegeEnum pePrivilege, bool bolTargetModuleAvailable)
                : this(sPrivilegeName, bolAllowed, false, pgPrivilege,
                pePrivilege, bolTargetModuleAvailable)
            {
            }

            /// <summary>
            /// Plain entry: not allowed, no default grant, module always available. ResetPrivilege
            /// uses this form for entries that need neither a default nor a module flag.
            /// </summary>
            public Privilege(string sPrivilegeName, PrivilegeGroup pgPrivilege, PrivilegeEnum pePrivilege)
                : this(sPrivilegeName, false, false, pgPrivilege, pePrivilege, true)
            {
            }

            /// <summary>
            /// Entry that starts not allowed but carries the given default, with its module always
            /// available. ResetPrivilege passes true for change entries such as SaleDocRateChange.
            /// Passing false gives the same result as the three-argument form.
            /// </summary>
            public Privilege(string sPrivilegeName, bool bolDefaultAllowed, PrivilegeGroup pgPrivilege, PrivilegeEnum pePrivilege)
                : this(sPrivilegeName, false, bolDefaultAllowed, pgPrivilege, pePrivilege, true)
            {
            }

            /// <summary>
            /// Display text fixed at construction. It is not the name matched in the database: the
            /// entry shown as "Add Sale Document" is stored and looked up under SaleDocAdd.
            /// </summary>
            public string PrivilegeName
            {
                get { return _sPrivilegeName; }
            }

            /// <summary>
            /// The only mutable flag, written by InitUserPrivilege and
            /// InitDefaultAdministratorPrivilege. Privilege is a class, so a caller that sets this
            /// on an entry taken from GetPrivilegeList changes the entry held in the table as well.
            /// </summary>
            public bool IsAllowed
            {
                get { return _bolAllowed; }
                set { _bolAllowed = value; }
            }

            /// <summary>
            /// Read only by the non-admin branch of InitUserPrivilege, and only when no stored row
            /// names this entry; administrator loads ignore it.
            /// </summary>
            public bool IsDefaultAllowed
            {
                get { return _bolDefaultAllowed; }
            }

            public bool IsTargetModuleAvailable
            {
                get { return _bolTargetModuleAvailable; }
            }

            public PrivilegeGroup PrivilegeGrp
            {
                get { return _pgPrivilege; }
            }

            /// <summary>
            /// Lets a caller that holds only an entry from GetPrivilegeList map it back to its key,
            /// for example to pass to GetPrivilege.
            /// </summary>
            public PrivilegeEnum PrivilegeEnm
            {
                get { return _pePrivilege; }
            }

            /// <summary>
            /// Returns the display text, so anything that formats an entry with ToString shows the
            /// readable name, not the key name stored in the database.
            /// </summary>
            public override string ToString()
            {
                return _sPrivilegeName;
            }
        }

        /// <summary>
        /// "Unknown" after ResetPrivilege. Set to the requested ID only when InitUserPrivilege
        /// succeeds, or to "Administrator" by InitDefaultAdministratorPrivilege; a failed load
        /// leaves the previous value.
        /// </summary>
        private string _sUserID;
        /// <summary>
        /// Trimmed vUserName from the Users row, or "Administrator" on the default administrator
        /// path.
        /// </summary>
        private string _sUserName;
        /// <summary>
        /// Trimmed text of the Users columns vToolBarSelected and vToolBarUnselected. This class
        /// only stores these two strings; it never parses them or writes them back.
        /// </summary>
        private string _sSelectedToolbars;
        private string _sUnselectedToolbars;
        /// <summary>
        /// True only after an administrator load. ResetPrivilege and a successful non-admin load
        /// set it to false, while a failed load leaves it as it was.
        /// </summary>
        private bool _bolAdmin;
        /// <summary>
        /// Cleared by ResetPrivilege and at the start of InitUserPrivilege, and set only at the end
        /// of a successful load. A failed InitUserPrivilege therefore leaves it false even after an
        /// earlier load had succeeded.
        /// </summary>
        private bool _bolInitStateOK;
        /// <summary>
        /// Created once in the constructor and refilled in place by ResetPrivilege; the Privilege
        /// objects inside are replaced on every reset.
        /// </summary>
        private Dictionary<PrivilegeEnum, Privilege> _dicPrivileges;

        /// <summary>
        /// The dictionary must exist before ResetPrivilege runs, because ResetPrivilege starts by
        /// clearing it. A new instance is therefore uninitialized, with every entry not allowed,
        /// until one of the Init methods is called.
        /// </summary>
        public UserPrivilege()
        {
            _dicPrivileges = new Dictionary<PrivilegeEnum, Privilege>();
            this.ResetPrivilege();
        }

        /// <summary>
        /// Returns the instance to the logged-out state and rebuilds every entry from scratch,
        /// re-reading the company settings each time, so it is also the way to refresh module
        /// availability after those settings change. Privilege objects obtained before the call are
        /// the old objects and no longer reflect this table.
        /// </summary>
        public void ResetPrivilege()
        {
            _bolInitStateOK = false;
            _sUserID = "Unknown";
            _sUserName = "Unknown";
            _sSelectedToolbars = "";
            _sUnselectedToolbars = "";
            _bolAdmin = false;
            // Debit and credit note entries are available only when this version is at least 15. A
            // DBVersion of 14 gives false for all ten of them; 15 or higher gives true.
            Int32 iDBVersion = MyCore.GetInt(CachedCompanySetting.Default.DBVersion);
            // One availability flag shared by the ten purchase and sale challan entries.
            bool bolChallanAvailable = CachedCompanySetting.Default.ChallanFeatureAvailable;
            // Clear must come before the Adds because Dictionary.Add throws ArgumentException on a
            // key already present. For the same reason, each key may appear only once in the list
            // below.
            _dicPrivileges.Clear();

            // On each line the dictionary key and the PrivilegeEnum passed to the constructor are
            // the same member, so an entry found by key and one read through PrivilegeEnm agree.
            // Keep them paired when adding entries.
            _dicPrivileges.Add(PrivilegeEnum.Masters, new Privilege("Masters, e.g., Ledger, Product, Unit etc.", PrivilegeGroup.Primary, PrivilegeEnum.Masters));
            _dicPrivileges.Add(PrivilegeEnum.LedgerMaster, new Privilege("Ledger Master", PrivilegeGroup.Secondary, PrivilegeEnum.LedgerMaster));
            _dicPrivileges.Add(PrivilegeEnum.LedgerMasterEdit, new Privilege("Edit Ledger Master", PrivilegeGroup.None, PrivilegeEnum.LedgerMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.LedgerMasterEditOpening, new Privilege("Edit Ledger Master Opening Balance", PrivilegeGroup.None, PrivilegeEnum.LedgerMasterEditOpening));
            _dicPrivileges.Add(PrivilegeEnum.LedgerMasterDelete, new Privilege("Delete Ledger Master", PrivilegeGroup.None, PrivilegeEnum.LedgerMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.PartyMaster, new Privilege("Party Master", PrivilegeGroup.Secondary, PrivilegeEnum.PartyMaster));
            _dicPrivileges.Add(PrivilegeEnum.PartyMasterEdit, new Privilege("Edit Party Master", PrivilegeGroup.None, PrivilegeEnum.PartyMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.PartyMasterEditOpening, new Privilege("Edit Party Master Opening Balance", PrivilegeGroup.None, PrivilegeEnum.PartyMasterEditOpening));
            _dicPrivileges.Add(PrivilegeEnum.PartyMasterDelete, new Privilege("Delete Party Master", PrivilegeGroup.None, PrivilegeEnum.PartyMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.PartyGroupMaster, new Privilege("Party Group Master", PrivilegeGroup.Secondary, PrivilegeEnum.PartyGroupMaster));
            _dicPrivileges.Add(PrivilegeEnum.PartyGroupMasterEdit, new Privilege("Edit Party Group Master", PrivilegeGroup.None, PrivilegeEnum.PartyGroupMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.PartyGroupMasterDelete, new Privilege("Delete Party Group Master", PrivilegeGroup.None, PrivilegeEnum.PartyGroupMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.PartyCategoryMaster, new Privilege("Party Category Master", PrivilegeGroup.Secondary, PrivilegeEnum.PartyCategoryMaster));
            _dicPrivileges.Add(PrivilegeEnum.PartyCategoryMasterEdit, new Privilege("Edit Party Category Master", PrivilegeGroup.None, PrivilegeEnum.PartyCategoryMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.PartyCategoryMasterDelete, new Privilege("Delete Party Category Master", PrivilegeGroup.None, PrivilegeEnum.PartyCategoryMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.ProductMaster, new Privilege("Product Master", PrivilegeGroup.Secondary, PrivilegeEnum.ProductMaster));
            _dicPrivileges.Add(PrivilegeEnum.ProductMasterEdit, new Privilege("Edit Product Master", PrivilegeGroup.None, PrivilegeEnum.ProductMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.ProductMasterEditOpening, new Privilege("Edit Product Master Opening Balance", PrivilegeGroup.None, PrivilegeEnum.ProductMasterEditOpening));
            _dicPrivileges.Add(PrivilegeEnum.ProductMasterDelete, new Privilege("Delete Product Master", PrivilegeGroup.None, PrivilegeEnum.ProductMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.ProductGroupMaster, new Privilege("Product Group Master", PrivilegeGroup.Secondary, PrivilegeEnum.ProductGroupMaster));
            _dicPrivileges.Add(PrivilegeEnum.ProductGroupMasterEdit, new Privilege("Edit Product Group Master", PrivilegeGroup.None, PrivilegeEnum.ProductGroupMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.ProductGroupMasterDelete, new Privilege("Delete Product Group Master", PrivilegeGroup.None, PrivilegeEnum.ProductGroupMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.ProductCategoryMaster, new Privilege("Product Category Master", PrivilegeGroup.Secondary, PrivilegeEnum.ProductCategoryMaster));
            _dicPrivileges.Add(PrivilegeEnum.ProductCategoryMasterEdit, new Privilege("Edit Product Category Master", PrivilegeGroup.None, PrivilegeEnum.ProductCategoryMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.ProductCategoryMasterDelete, new Privilege("Delete Product Category Master", PrivilegeGroup.None, PrivilegeEnum.ProductCategoryMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.ProductionFormula, new Privilege("Production Formula", PrivilegeGroup.Secondary, PrivilegeEnum.ProductionFormula));
            _dicPrivileges.Add(PrivilegeEnum.ProductionFormulaEdit, new Privilege("Edit Production Formula", PrivilegeGroup.None, PrivilegeEnum.ProductionFormulaEdit));
            _dicPrivileges.Add(PrivilegeEnum.ProductionFormulaDelete, new Privilege("Delete Production Formula", PrivilegeGroup.None, PrivilegeEnum.ProductionFormulaDelete));
            _dicPrivileges.Add(PrivilegeEnum.CostCenterMaster, new Privilege("Cost Center Master", PrivilegeGroup.Secondary, PrivilegeEnum.CostCenterMaster));
            _dicPrivileges.Add(PrivilegeEnum.CostCenterMasterEdit, new Privilege("Edit Cost Center Master", PrivilegeGroup.None, PrivilegeEnum.CostCenterMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.CostCenterMasterDelete, new Privilege("Delete Cost Center Master", PrivilegeGroup.None, PrivilegeEnum.CostCenterMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.UnitMaster, new Privilege("Unit Master", PrivilegeGroup.Secondary, PrivilegeEnum.UnitMaster));
            _dicPrivileges.Add(PrivilegeEnum.UnitMasterEdit, new Privilege("Edit Unit Master", PrivilegeGroup.None, PrivilegeEnum.UnitMasterEdit));
            _dicPrivileges.Add(PrivilegeEnum.UnitMasterDelete, new Privilege("Delete Unit Master", PrivilegeGroup.None, PrivilegeEnum.UnitMasterDelete));
            _dicPrivileges.Add(PrivilegeEnum.RateDiscountTaxMaster, new Privilege("Rate, Discount and Tax Master Setup", PrivilegeGroup.Secondary, PrivilegeEnum.RateDiscountTaxMaster));
            _dicPrivileges.Add(PrivilegeEnum.RateMaster, new Privilege("Rate Master Setup", PrivilegeGroup.None, PrivilegeEnum.RateMaster));
            _dicPrivileges.Add(PrivilegeEnum.DiscountMaster, new Privilege("Discount Master Setup", PrivilegeGroup.None, PrivilegeEnum.DiscountMaster));
            _dicPrivileges.Add(PrivilegeEnum.TaxMaster, new Privilege("Tax Master Setup", PrivilegeGroup.None, PrivilegeEnum.TaxMaster));
            _dicPrivileges.Add(PrivilegeEnum.Transactions, new Privilege("Transaction Documents", PrivilegeGroup.Primary, PrivilegeEnum.Transactions));
            _dicPrivileges.Add(PrivilegeEnum.CashBookDoc, new Privilege("Cash Book Document", PrivilegeGroup.Secondary, PrivilegeEnum.CashBookDoc));
            _dicPrivileges.Add(PrivilegeEnum.CashBookDocAdd, new Privilege("Add Cash Book Document", PrivilegeGroup.None, PrivilegeEnum.CashBookDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.CashBookDocEdit, new Privilege("Edit Cash Book Document", PrivilegeGroup.None, PrivilegeEnum.CashBookDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.CashBookDocDelete, new Privilege("Delete Cash Book Document", PrivilegeGroup.None, PrivilegeEnum.CashBookDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.CashBookDocDateChange, new Privilege("Date Change in Cash Book Document", PrivilegeGroup.None, PrivilegeEnum.CashBookDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDoc, new Privilege("Purchase Document", PrivilegeGroup.Secondary, PrivilegeEnum.PurchaseDoc));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocAdd, new Privilege("Add Purchase Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocEdit, new Privilege("Edit Purchase Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocDelete, new Privilege("Delete Purchase Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocDateChange, new Privilege("Date Change in Purchase Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseDocDateChange));
            // A true second argument with no module flag selects the four-argument overload. This
            // entry therefore starts not allowed but is granted to a non-admin user who has no
            // stored row for it.
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocRateChange, new Privilege("Rate Change in Purchase Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseDocRateChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocDiscountChange, new Privilege("Discount Change in Purchase Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseDocDiscountChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocTaxChange, new Privilege("Tax Change in Purchase Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseDocTaxChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseDocTermChange, new Privilege("Term Change in Purchase Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseDocTermChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDoc, new Privilege("Purchase Return Document", PrivilegeGroup.Secondary, PrivilegeEnum.PurchaseReturnDoc));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocAdd, new Privilege("Add Purchase Return Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocEdit, new Privilege("Edit Purchase Return Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocDelete, new Privilege("Delete Purchase Return Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocDateChange, new Privilege("Date Change in Purchase Return Document", PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocRateChange, new Privilege("Rate Change in Purchase Return Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocRateChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocDiscountChange, new Privilege("Discount Change in Purchase Return Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocDiscountChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocTaxChange, new Privilege("Tax Change in Purchase Return Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocTaxChange));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseReturnDocTermChange, new Privilege("Term Change in Purchase Return Document", true, PrivilegeGroup.None, PrivilegeEnum.PurchaseReturnDocTermChange));
            // Five-argument form: not allowed, no default, and module availability taken from the
            // challan setting. With that feature off, GetPrivilegeList(true) leaves these entries
            // out.
            _dicPrivileges.Add(PrivilegeEnum.PurchaseChallanDoc, new Privilege("Purchase Challan Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.PurchaseChallanDoc, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseChallanDocAdd, new Privilege("Add Purchase Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseChallanDocAdd, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseChallanDocEdit, new Privilege("Edit Purchase Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseChallanDocEdit, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseChallanDocDelete, new Privilege("Delete Purchase Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseChallanDocDelete, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseChallanDocDateChange, new Privilege("Date Change in Purchase Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseChallanDocDateChange, bolChallanAvailable));
            // The four-argument overload with false behaves like the three-argument form: not
            // allowed, no default, module always available.
            _dicPrivileges.Add(PrivilegeEnum.PurchaseOrderDoc, new Privilege("Purchase Order Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.PurchaseOrderDoc));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseOrderDocAdd, new Privilege("Add Purchase Order Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseOrderDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseOrderDocEdit, new Privilege("Edit Purchase Order Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseOrderDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseOrderDocDelete, new Privilege("Delete Purchase Order Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseOrderDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseOrderDocDateChange, new Privilege("Date Change in Purchase Order Document", false, PrivilegeGroup.None, PrivilegeEnum.PurchaseOrderDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleDoc, new Privilege("Sale Document", PrivilegeGroup.Secondary, PrivilegeEnum.SaleDoc));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocAdd, new Privilege("Add Sale Document", PrivilegeGroup.None, PrivilegeEnum.SaleDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocEdit, new Privilege("Edit Sale Document", PrivilegeGroup.None, PrivilegeEnum.SaleDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocDelete, new Privilege("Delete Sale Document", PrivilegeGroup.None, PrivilegeEnum.SaleDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocNoChangeOnAdd, new Privilege("Allow manual Doc No. for new Sale Document", PrivilegeGroup.None, PrivilegeEnum.SaleDocNoChangeOnAdd));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocNoChangeOnEdit, new Privilege("Allow Doc No. edit for existing Sale Document", PrivilegeGroup.None, PrivilegeEnum.SaleDocNoChangeOnEdit));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocDateChange, new Privilege("Date Change in Sale Document", PrivilegeGroup.None, PrivilegeEnum.SaleDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocRateChange, new Privilege("Rate Change in Sale Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleDocRateChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocDiscountChange, new Privilege("Discount Change in Sale Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleDocDiscountChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocTaxChange, new Privilege("Tax Change in Sale Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleDocTaxChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleDocTermChange, new Privilege("Term Change in Sale Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleDocTermChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDoc, new Privilege("Sale Return Document", PrivilegeGroup.Secondary, PrivilegeEnum.SaleReturnDoc));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocAdd, new Privilege("Add Sale Return Document", PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocEdit, new Privilege("Edit Sale Return Document", PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocDelete, new Privilege("Delete Sale Return Document", PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocDateChange, new Privilege("Date Change in Sale Return Document", PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocRateChange, new Privilege("Rate Change in Sale Return Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocRateChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocDiscountChange, new Privilege("Discount Change in Sale Return Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocDiscountChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocTaxChange, new Privilege("Tax Change in Sale Return Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocTaxChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleReturnDocTermChange, new Privilege("Term Change in Sale Return Document", true, PrivilegeGroup.None, PrivilegeEnum.SaleReturnDocTermChange));
            _dicPrivileges.Add(PrivilegeEnum.SaleChallanDoc, new Privilege("Sale Challan Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.SaleChallanDoc, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.SaleChallanDocAdd, new Privilege("Add Sale Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleChallanDocAdd, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.SaleChallanDocEdit, new Privilege("Edit Sale Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleChallanDocEdit, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.SaleChallanDocDelete, new Privilege("Delete Sale Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleChallanDocDelete, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.SaleChallanDocDateChange, new Privilege("Date Change in Sale Challan Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleChallanDocDateChange, bolChallanAvailable));
            _dicPrivileges.Add(PrivilegeEnum.SaleOrderDoc, new Privilege("Sale Order Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.SaleOrderDoc));
            _dicPrivileges.Add(PrivilegeEnum.SaleOrderDocAdd, new Privilege("Add Sale Order Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleOrderDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.SaleOrderDocEdit, new Privilege("Edit Sale Order Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleOrderDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.SaleOrderDocDelete, new Privilege("Delete Sale Order Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleOrderDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.SaleOrderDocDateChange, new Privilege("Date Change in Sale Order Document", false, PrivilegeGroup.None, PrivilegeEnum.SaleOrderDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.JournalVoucherDoc, new Privilege("Journal Voucher Document", PrivilegeGroup.Secondary, PrivilegeEnum.JournalVoucherDoc));
            _dicPrivileges.Add(PrivilegeEnum.JournalVoucherDocAdd, new Privilege("Add Journal Voucher Document", PrivilegeGroup.None, PrivilegeEnum.JournalVoucherDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.JournalVoucherDocEdit, new Privilege("Edit Journal Voucher Document", PrivilegeGroup.None, PrivilegeEnum.JournalVoucherDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.JournalVoucherDocDelete, new Privilege("Delete Journal Voucher Document", PrivilegeGroup.None, PrivilegeEnum.JournalVoucherDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.JournalVoucherDocDateChange, new Privilege("Date Change in Journal Voucher Document", PrivilegeGroup.None, PrivilegeEnum.JournalVoucherDocDateChange));
            _dicPrivileges.Add(PrivilegeEnum.DebitNoteDoc, new Privilege("Debit Note Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.DebitNoteDoc, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.DebitNoteDocAdd, new Privilege("Add Debit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.DebitNoteDocAdd, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.DebitNoteDocEdit, new Privilege("Edit Debit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.DebitNoteDocEdit, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.DebitNoteDocDelete, new Privilege("Delete Debit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.DebitNoteDocDelete, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.DebitNoteDocDateChange, new Privilege("Date Change in Debit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.DebitNoteDocDateChange, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.CreditNoteDoc, new Privilege("Credit Note Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.CreditNoteDoc, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.CreditNoteDocAdd, new Privilege("Add Credit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.CreditNoteDocAdd, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.CreditNoteDocEdit, new Privilege("Edit Credit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.CreditNoteDocEdit, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.CreditNoteDocDelete, new Privilege("Delete Credit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.CreditNoteDocDelete, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.CreditNoteDocDateChange, new Privilege("Date Change in Credit Note Document", false, PrivilegeGroup.None, PrivilegeEnum.CreditNoteDocDateChange, (iDBVersion >= 15)));
            _dicPrivileges.Add(PrivilegeEnum.InterStockTransferDoc, new Privilege("Inter Stock Transfer Document", PrivilegeGroup.Secondary, PrivilegeEnum.InterStockTransferDoc));
            _dicPrivileges.Add(PrivilegeEnum.InterStockTransferDocAdd, new Privilege("Add Inter Stock Transfer Document", PrivilegeGroup.None, PrivilegeEnum.InterStockTransferDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.InterStockTransferDocEdit, new Privilege("Edit Inter Stock Transfer Document", PrivilegeGroup.None, PrivilegeEnum.InterStockTransferDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.InterStockTransferDocDelete, new Privilege("Delete Inter Stock Transfer Document", PrivilegeGroup.None, PrivilegeEnum.InterStockTransferDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.InterStockTransferDocDteChange, new Privilege("Date Change in Inter Stock Transfer Document", PrivilegeGroup.None, PrivilegeEnum.InterStockTransferDocDteChange));
            _dicPrivileges.Add(PrivilegeEnum.ProductionConsumptionDoc, new Privilege("Production-Consumption Document", PrivilegeGroup.Secondary, PrivilegeEnum.ProductionConsumptionDoc));
            _dicPrivileges.Add(PrivilegeEnum.ProductionConsumptionDocAdd, new Privilege("Add Production-Consumption Document", PrivilegeGroup.None, PrivilegeEnum.ProductionConsumptionDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.ProductionConsumptionDocEdit, new Privilege("Edit Production-Consumption Document", PrivilegeGroup.None, PrivilegeEnum.ProductionConsumptionDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.ProductionConsumptionDocDelete, new Privilege("Delete Production-Consumption Document", PrivilegeGroup.None, PrivilegeEnum.ProductionConsumptionDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.ProductionConsumptionDteChange, new Privilege("Date Change in Production-Consumption Document", PrivilegeGroup.None, PrivilegeEnum.ProductionConsumptionDteChange));
            _dicPrivileges.Add(PrivilegeEnum.IssueVoucherDoc, new Privilege("Issue Voucher Document", PrivilegeGroup.Secondary, PrivilegeEnum.IssueVoucherDoc));
            _dicPrivileges.Add(PrivilegeEnum.IssueVoucherDocAdd, new Privilege("Add Issue Voucher Document", PrivilegeGroup.None, PrivilegeEnum.IssueVoucherDocAdd));
            _dicPrivileges.Add(PrivilegeEnum.IssueVoucherDocEdit, new Privilege("Edit Issue Voucher Document", PrivilegeGroup.None, PrivilegeEnum.IssueVoucherDocEdit));
            _dicPrivileges.Add(PrivilegeEnum.IssueVoucherDocDelete, new Privilege("Delete Issue Voucher Document", PrivilegeGroup.None, PrivilegeEnum.IssueVoucherDocDelete));
            _dicPrivileges.Add(PrivilegeEnum.IssueVoucherDteChange, new Privilege("Date Change in Issue Voucher Document", PrivilegeGroup.None, PrivilegeEnum.IssueVoucherDteChange));
            // The job order setting controls the job receive and job process documents here and
            // the two job registers further down.
            bool bolIsJobOrderModuleEnabled = CachedCompanySetting.Default.JobOrderEnabled;
            _dicPrivileges.Add(PrivilegeEnum.OrderDoc, new Privilege("Job Receive Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.OrderDoc, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderDocAdd, new Privilege("Add Job Receive Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderDocAdd, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderDocEdit, new Privilege("Edit Job Receive Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderDocEdit, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderDocDelete, new Privilege("Delete Job Receive Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderDocDelete, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderDocDateChange, new Privilege("Date Change in Job Receive Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderDocDateChange, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderProcessDoc, new Privilege("Job Process Document", false, PrivilegeGroup.Secondary, PrivilegeEnum.OrderProcessDoc, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderProcessDocAdd, new Privilege("Add Job Process Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderProcessDocAdd, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderProcessDocEdit, new Privilege("Edit Job Process Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderProcessDocEdit, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderProcessDocDelete, new Privilege("Delete Job Process Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderProcessDocDelete, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.OrderProcessDocDateChange, new Privilege("Date Change in Job Process Document", false, PrivilegeGroup.None, PrivilegeEnum.OrderProcessDocDateChange, bolIsJobOrderModuleEnabled));

            // All seven front desk entries share this flag, including the Primary FrontDesk entry.
            // With the module off, that whole branch drops out of GetPrivilegeList(true), yet an
            // administrator load still marks each of them allowed.
            bool bolIsFrontDeskModuleEnabled = CachedCompanySetting.Default.IsFrontDeskModuleEnabled;
            _dicPrivileges.Add(PrivilegeEnum.FrontDesk, new Privilege("Front Desk Transactions", false, PrivilegeGroup.Primary, PrivilegeEnum.FrontDesk, bolIsFrontDeskModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.FrontDeskTransaction, new Privilege("Front Desk Transaction", false, PrivilegeGroup.Secondary, PrivilegeEnum.FrontDeskTransaction, bolIsFrontDeskModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.FrontDeskTransactionDteChange, new Privilege("Date Change in Front Desk Transaction", false, PrivilegeGroup.None, PrivilegeEnum.FrontDeskTransactionDteChange, bolIsFrontDeskModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.FrontDeskCountChange, new Privilege("Person Count Change in Front Desk Transaction", false, PrivilegeGroup.None, PrivilegeEnum.FrontDeskCountChange, bolIsFrontDeskModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.FrontDeskRateChange, new Privilege("Rate Change in Front Desk Transaction", false, PrivilegeGroup.None, PrivilegeEnum.FrontDeskRateChange, bolIsFrontDeskModuleEnabled));

            _dicPrivileges.Add(PrivilegeEnum.FrontDeskMasters, new Privilege("Front Desk Masters", false, PrivilegeGroup.Secondary, PrivilegeEnum.FrontDeskMasters, bolIsFrontDeskModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.FrontDeskRegister, new Privilege("Front Desk Registers", false, PrivilegeGroup.Secondary, PrivilegeEnum.FrontDeskRegister, bolIsFrontDeskModuleEnabled));

            // The same pattern applies to all ten restaurant and bar entries: the Primary
            // Restobars entry, the transactions, the masters and the registers.
            bool bolIsRestobarModuleEnabled = CachedCompanySetting.Default.IsRestobarModuleEnabled;
            _dicPrivileges.Add(PrivilegeEnum.Restobars, new Privilege("Restaurant and Bar Transactions", false, PrivilegeGroup.Primary, PrivilegeEnum.Restobars, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.RestaurantTransaction, new Privilege("Restaurant Transaction", false, PrivilegeGroup.Secondary, PrivilegeEnum.RestaurantTransaction, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.RestaurantTransactionDteChange, new Privilege("Date Change in Restaurant Transaction", false, PrivilegeGroup.None, PrivilegeEnum.RestaurantTransactionDteChange, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.RestaurantTransactionCancelKOT, new Privilege("Cancel or Edit KOT in Restaurant Transaction", false, PrivilegeGroup.None, PrivilegeEnum.RestaurantTransactionCancelKOT, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.BarTransaction, new Privilege("Bar Transaction", false, PrivilegeGroup.Secondary, PrivilegeEnum.BarTransaction, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.BarTransactionDateChange, new Privilege("Date Change in Bar Transaction", false, PrivilegeGroup.None, PrivilegeEnum.BarTransactionDateChange, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.BarTransactionCancelBOT, new Privilege("Cancel or Edit BOT in Bar Transaction", false, PrivilegeGroup.None, PrivilegeEnum.BarTransactionCancelBOT, bolIsRestobarModuleEnabled));

            _dicPrivileges.Add(PrivilegeEnum.RestobarMasters, new Privilege("Restobar Masters", false, PrivilegeGroup.Secondary, PrivilegeEnum.RestobarMasters, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.RestaurantRegister, new Privilege("Restaurant Register", false, PrivilegeGroup.Secondary, PrivilegeEnum.RestaurantRegister, bolIsRestobarModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.BarRegister, new Privilege("Bar Register", false, PrivilegeGroup.Secondary, PrivilegeEnum.BarRegister, bolIsRestobarModuleEnabled));

            // The report entries added here are group None and always available. The exceptions
            // are the two job registers below, which follow the job order setting.
            _dicPrivileges.Add(PrivilegeEnum.Reports, new Privilege("Registers, Reports and Queries", PrivilegeGroup.Primary, PrivilegeEnum.Reports));
            _dicPrivileges.Add(PrivilegeEnum.SaleRegister, new Privilege("Sale Register", PrivilegeGroup.None, PrivilegeEnum.SaleRegister));
            _dicPrivileges.Add(PrivilegeEnum.PurchaseRegister, new Privilege("Purchase Register", PrivilegeGroup.None, PrivilegeEnum.PurchaseRegister));
            _dicPrivileges.Add(PrivilegeEnum.InterStockTransferRegister, new Privilege("Inter Stock Transfer Register", PrivilegeGroup.None, PrivilegeEnum.InterStockTransferRegister));
            _dicPrivileges.Add(PrivilegeEnum.ProductionConsumptionRegister, new Privilege("Production-Consumption Register", PrivilegeGroup.None, PrivilegeEnum.ProductionConsumptionRegister));
            _dicPrivileges.Add(PrivilegeEnum.DayBookRegister, new Privilege("Day Book Register", PrivilegeGroup.None, PrivilegeEnum.DayBookRegister));
            _dicPrivileges.Add(PrivilegeEnum.JournalRegister, new Privilege("Journal Register", PrivilegeGroup.None, PrivilegeEnum.JournalRegister));
            _dicPrivileges.Add(PrivilegeEnum.IssueRegister, new Privilege("Issue Register", PrivilegeGroup.None, PrivilegeEnum.IssueRegister));
            _dicPrivileges.Add(PrivilegeEnum.MasterReport, new Privilege("Master Report", PrivilegeGroup.None, PrivilegeEnum.MasterReport));
            _dicPrivileges.Add(PrivilegeEnum.LedgerReport, new Privilege("Ledger Report", PrivilegeGroup.None, PrivilegeEnum.LedgerReport));
            _dicPrivileges.Add(PrivilegeEnum.TaxReports, new Privilege("Tax Reports", PrivilegeGroup.None, PrivilegeEnum.TaxReports));
            _dicPrivileges.Add(PrivilegeEnum.StockReport, new Privilege("Stock Report", PrivilegeGroup.None, PrivilegeEnum.StockReport));
            _dicPrivileges.Add(PrivilegeEnum.AddOnReports, new Privilege("Add-on Report", PrivilegeGroup.None, PrivilegeEnum.AddOnReports));
            _dicPrivileges.Add(PrivilegeEnum.PartyQuery, new Privilege("Party Query", PrivilegeGroup.None, PrivilegeEnum.PartyQuery));
            _dicPrivileges.Add(PrivilegeEnum.TrialBalance, new Privilege("Trial Balance", PrivilegeGroup.None, PrivilegeEnum.TrialBalance));
            _dicPrivileges.Add(PrivilegeEnum.FinalAccount, new Privilege("Final Account", PrivilegeGroup.None, PrivilegeEnum.FinalAccount));

            // The job order setting is read again here and applied to the two job registers.
            bolIsJobOrderModuleEnabled = CachedCompanySetting.Default.JobOrderEnabled;
            _dicPrivileges.Add(PrivilegeEnum.OrderRegister, new Privilege("Job Receive Register", false, PrivilegeGroup.None, PrivilegeEnum.OrderRegister, bolIsJobOrderModuleEnabled));
            _dicPrivileges.Add(PrivilegeEnum.ProcessRegister, new Privilege("Job Process Register", false, PrivilegeGroup.None, PrivilegeEnum.ProcessRegister, bolIsJobOrderModuleEnabled));

            // POS is added last as a Primary entry that is always available.
            _dicPrivileges.Add(PrivilegeEnum.POS, new Privilege("WELMERIO Point of Sale (POS)", PrivilegeGroup.Primary, PrivilegeEnum.POS));
        }

        /// <summary>
        /// Returns the current allowed flag without checking IsTargetModuleAvailable or
        /// IsPrivilegeInitialized, so right after construction or ResetPrivilege it returns false
        /// for every entry. A member that ResetPrivilege never added makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public bool GetPrivilege(PrivilegeEnum pvlg)
        {
            return _dicPrivileges[pvlg].IsAllowed;
        }

        /// <summary>
        /// Returns a new array on each call, but its elements are the same Privilege objects the
        /// table holds. With the filter on, entries whose module is unavailable are dropped; with
        /// the challan feature off and DBVersion 14, for example, the ten challan and ten debit or
        /// credit note entries are left out. The order follows the dictionary's value enumeration,
        /// which the documented Dictionary contract does not fix.
        /// </summary>
        public Privilege[] GetPrivilegeList(bool bolFilterAvailableModulesOnly)
        {
            Privilege[] pvlgArr;
            if (bolFilterAvailableModulesOnly)
            {
                // The capacity is the full count, which is an upper bound, so the list never has
                // to grow while it fills.
                List<Privilege> lstPvlg = new List<Privilege>(_dicPrivileges.Count);
                foreach (Privilege pvlg in _dicPrivileges.Values)
                {
                    if (pvlg.IsTargetModuleAvailable)
                    {
                        lstPvlg.Add(pvlg);
                    }
                }
                // Copies into an array of exactly the filtered size, so both branches return an
                // array with no empty slots.
                pvlgArr = new Privilege[lstPvlg.Count];
                lstPvlg.CopyTo(pvlgArr, 0);
            }
            else
            {
                pvlgArr = new Privilege[_dicPrivileges.Count];
                // Unfiltered: every entry, including those whose module is unavailable.
                _dicPrivileges.Values.CopyTo(pvlgArr, 0);
            }
            return pvlgArr;
        }

        /// <summary>
        /// Loads identity and grants for sUserID through dbh and returns true on success. It
        /// returns false when the Users query does not give exactly one row, or when a non-admin
        /// has no rows in UserPrivilege. On failure, identity fields and allowed flags keep their
        /// previous values, and only IsPrivilegeInitialized is cleared. It does not call
        /// ResetPrivilege, so module availability stays as the last reset computed it.
        /// </summary>
        public bool InitUserPrivilege(string sUserID, DBH dbh)
        {
            _bolInitStateOK = false;
            SqlCommand oCmd = new SqlCommand();
            // Declared as NVarChar of size 15, so SqlClient sends at most 15 characters of the ID.
            // This parameter stays attached to oCmd and also serves the second query below.
            oCmd.Parameters.Add("@UserID", SqlDbType.NVarChar, 15).Value = sUserID;

            oCmd.CommandText = "SELECT vUserName, bolAdmin, vToolBarSelected, vToolBarUnselected FROM Users " +
                                "WHERE (vUserID = @UserID);";
            DataTable dt = dbh.GetInitedDataTableObject(oCmd, true);
            // A null table, a table not marked initialized, no matching user, or more than one
            // match all count as failure. Duplicate Users rows for one ID are rejected rather than
            // resolved by picking one.
            if (dt == null || !dt.IsInitialized || dt.Rows.Count != 1)
            {
                return false;
            }

            DataTable dtPrivilege;

            // A NULL bolAdmin makes Convert.ToBoolean throw InvalidCastException rather than
            // return false. In the administrator branch every entry is allowed, including those
            // whose module is unavailable, and UserPrivilege rows are never read.
            if (Convert.ToBoolean(dt.Rows[0]["bolAdmin"]))
            {
                // Setting IsAllowed changes a property of a stored object, not the dictionary
                // itself, so doing it while enumerating Keys does not invalidate the enumeration.
                foreach (PrivilegeEnum pEnm in _dicPrivileges.Keys)
                {
                    _dicPrivileges[pEnm].IsAllowed = true;
                }
                _bolAdmin = true;
                // DBNull.ToString gives an empty string, so NULL toolbar or name columns end up as
                // empty strings here, not as null.
                _sSelectedToolbars = dt.Rows[0]["vToolBarSelected"].ToString().Trim();
                _sUnselectedToolbars = dt.Rows[0]["vToolBarUnselected"].ToString().Trim();
                _sUserName = dt.Rows[0]["vUserName"].ToString().Trim();
                _sUserID = sUserID;
                UserSetting.Login(_sUserID);
                _bolInitStateOK = true;
                return true;
            }
            else
            {
                // Reuses oCmd, whose @UserID parameter is still attached, to fetch this user's
                // stored grants. Any failure here returns before a single flag has changed.
                oCmd.CommandText = "SELECT vObjectName, bolPermission FROM UserPrivilege WHERE vUserID = @UserID";
                dtPrivilege = dbh.GetInitedDataTableObject(oCmd, true);
                // A non-admin with no stored rows at all counts as a failed load, not as a user
                // with only default grants.
                if (dtPrivilege == null || dtPrivilege.Rows.Count == 0)
                {
                    return false;
                }

                // For each key, the row whose vObjectName equals the member name decides. For
                // SaleDocAdd the filter is vObjectName='SaleDocAdd', and a row whose bolPermission
                // converts to true makes it allowed. With no matching row the entry takes its
                // default, so SaleDocRateChange would become allowed and SaleDocAdd would not.
                // Rows naming no key are ignored.
                foreach (PrivilegeEnum pEnm in _dicPrivileges.Keys)
                {
                    // Member names are plain identifiers with no quote characters, so they can go
                    // straight into the DataTable.Select filter text without escaping.
                    DataRow[] rows = dtPrivilege.Select(String.Format("vObjectName='{0}'", pEnm.ToString()));
                    Privilege pvlg = _dicPrivileges[pEnm];
                    if (rows.Length != 0)
                    {
                        // Column 1 is bolPermission because of the SELECT column order above. If
                        // several rows share a name, the first element Select returns decides.
                        pvlg.IsAllowed = Convert.ToBoolean(rows[0][1]);
                    }
                    else
                    {
                        pvlg.IsAllowed = pvlg.IsDefaultAllowed;
                    }
                }
                // Mirrors the identity assignments of the administrator branch except for
                // _bolAdmin; the success flag is set last in both branches, after
                // UserSetting.Login.
                _bolAdmin = false;
                _sSelectedToolbars = dt.Rows[0]["vToolBarSelected"].ToString().Trim();
                _sUnselectedToolbars = dt.Rows[0]["vToolBarUnselected"].ToString().Trim();
                _sUserName = dt.Rows[0]["vUserName"].ToString().Trim();
                _sUserID = sUserID;
                UserSetting.Login(_sUserID);
                _bolInitStateOK = true;
                return true;
            }
        }

        /// <summary>
        /// Allows every entry and marks the instance initialized without any database access.
        /// Unlike InitUserPrivilege it leaves the toolbar strings as they were, and unlike
        /// ResetPrivilege it does not rebuild entries, so module availability stays as last
        /// computed.
        /// </summary>
        public void InitDefaultAdministratorPrivilege()
        {
            _sUserID = "Administrator";
            _sUserName = "Administrator";
            _bolAdmin = true;
            UserSetting.Login(_sUserID);
            foreach (PrivilegeEnum pEnm in _dicPrivileges.Keys)
            {
                _dicPrivileges[pEnm].IsAllowed =true;
            }
            _bolInitStateOK = true;
        }

        public string UserID
        {
            get { return _sUserID; }
        }

        public string UserName
        {
            get { return _sUserName; }
        }

        /// <summary>
        /// True after the administrator branch of InitUserPrivilege or after
        /// InitDefaultAdministratorPrivilege. This is a stored flag, separate from the per-entry
        /// IsAllowed values.
        /// </summary>
        public bool IsAdminUser
        {
            get { return _bolAdmin; }
        }

        /// <summary>
        /// Setting this changes only the in-memory copy; nothing in this class writes it back to
        /// the Users table.
        /// </summary>
        public string SelectedToolbars
        {
            get { return _sSelectedToolbars; }
            set { _sSelectedToolbars = value; }
        }

        /// <summary>
        /// Same as SelectedToolbars: ResetPrivilege sets it to "" and a successful
        /// InitUserPrivilege overwrites it; the setter changes only this instance.
        /// </summary>
        public string UnselectedToolbars
        {
            get { return _sUnselectedToolbars; }
            set { _sUnselectedToolbars = value; }
        }

        /// <summary>
        /// Tells a loaded table apart from the all-false state after construction or reset, and
        /// from a failed InitUserPrivilege. A failed load may still leave the allowed flags from an
        /// earlier successful one in place.
        /// </summary>
        public bool IsPrivilegeInitialized
        {
            get { return _bolInitStateOK; }
        }
    }
}
