using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// The choices a report's data is built from: the date range (and the optional range of the
    /// ledger daily balances), the locations, products, groups, categories, batches and parties
    /// chosen (null means all) and which documents count (returns, production, opening only).
    /// </summary>
    public class GenericReportBase : FastQueryBase
    {
        /// <summary>
        /// Whether stock is valued on amounts before tax (the company setting).
        /// </summary>
        protected bool _stockValuationBeforeTax;

        public DateTime? From { get; set; }
        public DateTime? Upto { get; set; }
        public DateTime? OptionalFrom { get; set; }
        public DateTime? OptionalUpto { get; set; }

        public int[] LocationSel { get; set; }
        public int[] ItemsSelected { get; set; }
        public int[] ProductGroupSel { get; set; }
        public int[] ProductCategorySel { get; set; }
        public string[] ItemsBatchSelected { get; set; }

        public int[] SelectedParty { get; set; }
        public int[] SelectedPartyGroup { get; set; }
        public int[] SelectedPartyCategory { get; set; }
        public string[] SelectedPartyTypeName { get; set; }
        public string[] SelectedPartyTypeNotIn { get; set; }

        public bool IncludePurchaseReturn { get; set; }
        public bool IncludeSaleReturn { get; set; }
        public bool IncludeProduction { get; set; }
        public bool OnlyOpeningBalance { get; set; }

        public bool StockvaluationBeforeTax
        {
            get { return _stockValuationBeforeTax; }
            set { _stockValuationBeforeTax = value; }
        }

        /// <summary>
        /// Takes over every choice of another report, so a report built from it reads the same
        /// selection.
        /// </summary>
        public void Clone(GenericReportBase source)
        {
            _stockValuationBeforeTax = source._stockValuationBeforeTax;
            From = source.From;
            Upto = source.Upto;
            OptionalFrom = source.OptionalFrom;
            OptionalUpto = source.OptionalUpto;
            LocationSel = source.LocationSel;
            ItemsSelected = source.ItemsSelected;
            ProductGroupSel = source.ProductGroupSel;
            ProductCategorySel = source.ProductCategorySel;
            ItemsBatchSelected = source.ItemsBatchSelected;
            SelectedParty = source.SelectedParty;
            SelectedPartyGroup = source.SelectedPartyGroup;
            SelectedPartyCategory = source.SelectedPartyCategory;
            SelectedPartyTypeName = source.SelectedPartyTypeName;
            SelectedPartyTypeNotIn = source.SelectedPartyTypeNotIn;
            IncludePurchaseReturn = source.IncludePurchaseReturn;
            IncludeSaleReturn = source.IncludeSaleReturn;
            IncludeProduction = source.IncludeProduction;
            OnlyOpeningBalance = source.OnlyOpeningBalance;
        }
    }
}
