using System;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// A GST register row as the GST bill queries return it: the bill (or one rate line of an item
    /// of it, with the item details) with its taxable value, tax split and bill totals.
    /// </summary>
    public class GSTBillRegisterDTO
    {
        public int iDocNo { get; set; }
        public int iShowID { get; set; }
        public string vRefNo { get; set; }
        public string vPartyName { get; set; }
        public DateTime dteDocDate { get; set; }
        public string vItemFullName { get; set; }
        public string vHSNCode { get; set; }
        public string vPGroupName { get; set; }
        public string vSGroupName { get; set; }
        public string vUnitName { get; set; }
        public double dGSTRate { get; set; }
        public double dQty { get; set; }
        public double dRate { get; set; }
        public double dProductValue { get; set; }
        public double dDiscountTotal { get; set; }
        public double dTaxableValue { get; set; }
        public double dCGSTAmount { get; set; }
        public double dSGSTAmount { get; set; }
        public double dIGSTAmount { get; set; }
        public double dCessAmount { get; set; }
        public double dCGSTPercent { get; set; }
        public double dSGSTPercent { get; set; }
        public double dIGSTPercent { get; set; }
        public double dCessPercent { get; set; }
        public double dNetTotal { get; set; }
        public double dBillWelmerioTotal { get; set; }
        public double dBillDiscountTotal { get; set; }
        public double dBillTaxTotal { get; set; }
        public double dBillTermTotal { get; set; }
        public double dBillNetTotal { get; set; }
    }
}
