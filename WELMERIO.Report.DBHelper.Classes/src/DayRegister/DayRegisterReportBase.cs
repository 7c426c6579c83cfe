/*
 * Holds the filter settings for a day-register report and fixes the order in which filter
 * conditions are applied, while leaving every condition and query-building step as an empty
 * virtual method for derived classes to fill in. A caller sets the date range, flags and selection
 * arrays, and AddUserSelectedConditions then runs the condition methods in a set sequence. Derived
 * overrides can write into the shared _query and _subquery builders, which MainQuery and SubQuery
 * expose. StockStatusDTO is a separate flat row of item, group, location and two-unit quantity
 * values.
 */
using System;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.CodeEngine;

using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister
{
    /// <summary>
    /// Flat row holding one item's names, its location and a quantity in two units, each quantity
    /// paired with its unit name.
    /// </summary>
    public class StockStatusDTO
    {
        public int iItemCode
        {
            get;
            set;
        }       
        public string vItemFullName
        {
            get;
            set;
        }
        public string vPGroupName
        {
            get;
            set;
        }
        public string vSGroupName
        {
            get;
            set;
        }
        /// <summary>
        /// Typed as string, unlike the int iItemCode, so callers must supply the location
        /// identifier as text.
        /// </summary>
        public string iLocationID
        {
            get;
            set;
        }
        public string vLocationName
        {
            get;
            set;
        }
        /// <summary>
        /// dQtyPU goes with vPUnitName and dQtySU goes with vSUnitName.
        /// </summary>
        public double dQtyPU
        {
            get;
            set;
        }
        public double dQtySU
        {
            get;
            set;
        }
        public string vPUnitName
        {
            get;
            set;
        }
        public string vSUnitName
        {
            get;
            set;
        }
        
    }
    public class DayRegisterReportBase : FastQueryBase
    {
        #region Properties
        /// <summary>
        /// Nullable, so an unset value stays distinct from false or a default date. This class
        /// never reads these properties, so how null is treated is left to the overriding condition
        /// methods.
        /// </summary>
        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }
        public bool? AdjustBill { get; set; }
        public bool? ExcludeCashBankParty { get; set; }
        public bool? IsCashBillOnly { get; set; }

        /// <summary>
        /// The selection arrays default to null and are never checked here. The copy constructor
        /// shares these array instances, so changing an element through one object also changes it
        /// in the copy.
        /// </summary>
        public int[] SelectedItem { get; set; }
        public int[] SelectedProductGroup { get; set; }
        public int[] SelectedProductCategory { get; set; }
        public int[] SelectedItemLvlLedger { get; set; }
        public int[] SelectedItemLvlAgent { get; set; }
        public int[] SelectedItemLvlLocation { get; set; }
        public int[] SelectedTaxType { get; set; }
        public int[] SelectedParty { get; set; }
        public int[] SelectedPartyType { get; set; }
        public string[] SelectedUser { get; set; }
        public int[] SelectedPartyCategory { get; set; }
        public int[] SelectedPartyGroup { get; set; }
        public string[] SelectedProductBatch { get; set; }

        public bool IncludeItemExchange { get; set; }
        public bool OnlyExchangeItems { get; set; }

        /// <summary>
        /// Field initializers run for both constructors, so every instance, including a copy,
        /// starts with its own empty builders.
        /// </summary>
        protected SelectQueryBuilder _query = new SelectQueryBuilder();
        protected SelectQueryBuilder _subquery = new SelectQueryBuilder();

        protected eMainReportType _eMainReportType = eMainReportType.DayRegister;

        /// <summary>
        /// Getter-only, so callers can add to the builder but cannot replace it.
        /// </summary>
        public SelectQueryBuilder MainQuery
        {
            get
            {
                return this._query;
            }
        }

        public SelectQueryBuilder SubQuery
        {
            get
            {
                return this._subquery;
            }
        }

        public eMainReportType BillType
        {
            get
            {
                return this._eMainReportType;
            }
            set
            {
                this._eMainReportType = value;
            }
        }
        #endregion

        /// <summary>
        /// Copies only the filter settings. BillType, _forBatch and both builders are not copied
        /// and keep their initializer defaults. A null rhs throws NullReferenceException on the
        /// first read.
        /// </summary>
        public DayRegisterReportBase(DayRegisterReportBase rhs)
        {
            this.From = rhs.From;
            this.Upto = rhs.Upto;
            this.AdjustBill = rhs.AdjustBill;
            this.ExcludeCashBankParty = rhs.ExcludeCashBankParty;
            this.IsCashBillOnly = rhs.IsCashBillOnly;

            this.SelectedItem = rhs.SelectedItem;
            this.SelectedProductGroup = rhs.SelectedProductGroup;
            this.SelectedProductCategory = rhs.SelectedProductCategory;
            this.SelectedItemLvlLedger = rhs.SelectedItemLvlLedger;
            this.SelectedItemLvlAgent = rhs.SelectedItemLvlAgent;
            this.SelectedItemLvlLocation = rhs.SelectedItemLvlLocation;
            this.SelectedTaxType = rhs.SelectedTaxType;
            this.SelectedParty = rhs.SelectedParty;
            this.SelectedPartyType = rhs.SelectedPartyType;
            this.SelectedUser = rhs.SelectedUser;
            this.SelectedPartyCategory = rhs.SelectedPartyCategory;
            this.SelectedPartyGroup = rhs.SelectedPartyGroup;
            this.SelectedProductBatch = rhs.SelectedProductBatch;
            this.IncludeItemExchange = rhs.IncludeItemExchange;
            this.OnlyExchangeItems = rhs.OnlyExchangeItems;
        }

        /// <summary>
        /// By default exchange items are included but not required, so without other settings a
        /// report covers both normal and exchange rows.
        /// </summary>
        public DayRegisterReportBase()
        {
            this.IncludeItemExchange = true;
            this.OnlyExchangeItems = false;
        }

        /// <summary>
        /// This is the only switch for AddItemBatchCondition, and nothing in this class sets it to
        /// true.
        /// </summary>
        protected bool _forBatch = false;

        #region not to be modified after this point
        /// <summary>
        /// Not called by AddUserSelectedConditions, so a derived class must call it itself if it
        /// needs it.
        /// </summary>
        protected virtual void initialize()
        {
                    
        }
        protected virtual void AddDateFromUptoCondition()
        {

        }
        protected virtual void AddCashOrCreditBillOnly()
        {

        }
        protected virtual void AddExcludeCashBankCondition()
        {

        }
        protected virtual void AddProductCondition()
        {

        }
        protected virtual void AddProductGroupCondition()
        {
            
        }
        protected virtual void AddProductCategoryCondition()
        {

        }
        protected virtual void AddAgentCondition()
        {

        }
        protected virtual void AddLedgerCondition()
        {

        }
        protected virtual void AddPartySelectedCondition()
        {

        }
        protected virtual void AddPartyGroupSelectedCondition()
        {

        }
        protected virtual void AddPartyCategorySelectedCondition()
        {

        }
        public virtual void AddUserSelectedCondition()
        {

        }
        public virtual void AddLocationCondition()
        {

        }
        public virtual void AddTaxTypeCondition()
        {

        }
        public virtual void AddItemBatchCondition()
        {

        }

        /// <summary>
        /// Each Build method returns an empty string unless it is overridden.
        /// </summary>
        public virtual string BuildSelectQueryForDailySummary()
        {
            return string.Empty;
        }
        public virtual string BuildSelectQueryForMonthlySummary()
        {
            return string.Empty;
        }
        public virtual string BuildSelectQueryForDailySummary_Return()
        {
            return string.Empty;
        }
        public virtual string BuildSelectQueryForMonthlySummary_Return()
        {
            return string.Empty;
        }

        public virtual string BuildSelectQueryForDetalis()
        {
            return string.Empty;
        }
        public virtual string BuildSelectQueryForDetalis_Return()
        {
            return string.Empty;
        }

        /// <summary>
        /// Applies the date, cash/bank and cash/credit conditions first, then product, party, user,
        /// location, tax and other conditions, and the batch condition last. Overrides that depend
        /// on earlier conditions rely on this order. Do not confuse this with the singular
        /// AddUserSelectedCondition, which is only one step in the chain.
        /// </summary>
        protected void AddUserSelectedConditions()
        {
            this.AddDateFromUptoCondition();
            this.AddExcludeCashBankCondition();
            this.AddCashOrCreditBillOnly();

            this.AddProductCondition();
            this.AddProductGroupCondition();
            this.AddProductCategoryCondition();
            this.AddAgentCondition();
            this.AddLedgerCondition();
            this.AddPartySelectedCondition();
            this.AddPartyGroupSelectedCondition();
            this.AddPartyCategorySelectedCondition();
            this.AddUserSelectedCondition();
            this.AddLocationCondition();
            this.AddTaxTypeCondition();
            this.AddOtherCondition();

            if (this._forBatch == true)
            {
                this.AddItemBatchCondition();
            }
        }
        /// <summary>
        /// General extension point that runs after the tax-type condition and before the optional
        /// batch condition.
        /// </summary>
        public virtual void AddOtherCondition()
        {

        }
        #endregion
    }
}
