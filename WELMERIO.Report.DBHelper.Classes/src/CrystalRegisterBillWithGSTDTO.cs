namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// A register row with its GST split: the CGST, SGST, IGST and cess amounts and rates, the
    /// item and, for the purchase and sale comparison, a second set of figures (the "2" columns).
    /// </summary>
    public class CrystalRegisterBillWithGSTDTO : CrystalRegisterBillDTO
    {
        public string Item { get; set; }
        public double GSTRate { get; set; }
        public double CGST { get; set; }
        public double SGST { get; set; }
        public double IGST { get; set; }
        public double CESS { get; set; }
        public double CGSTPercent { get; set; }
        public double SGSTPercent { get; set; }
        public double IGSTPercent { get; set; }
        public double CESSPercent { get; set; }
        public double BillNet { get; set; }
        public double TOTAL { get; set; }
        public double Qty2 { get; set; }
        public double Taxable2 { get; set; }
        public double CGST2 { get; set; }
        public double SGST2 { get; set; }
        public double IGST2 { get; set; }
        public double CESS2 { get; set; }
        public double TOTAL2 { get; set; }
    }
}
