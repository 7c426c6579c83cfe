namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// One day of a product's stock ledger (opening, inward, outward, balance) as the daily
    /// balance report shows it, with the location and unit of the product.
    /// </summary>
    public class InventoryDailyBalance : NegativeBalanceAnalysis
    {
        public string Location { get; set; }
        public string Unit { get; set; }
    }
}
