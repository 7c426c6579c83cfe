/*
 * Builds GST register report rows keyed on document date and item name, with vItemFullName carried
 * in Group1 where the product-group register puts the group name. Each method asks the
 * GSTRegisterBase from the constructor for item-level bill lines through the DBH helper. It then
 * groups them with deferred LINQ and sums quantity, value, discount, taxable, tax and net amounts
 * per group into CrystalRegisterBillWithGSTDTO rows.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_ProductRegisterWithGST : IGSTReportRegister
    {
        /// <summary>
        /// Source of the bill lines, which each report method calls with _dbh.
        /// </summary>
        private readonly GSTRegisterBase _bill;
        private readonly WELMERIO.Shared.SQLClient.DBH _dbh;

        /// <summary>
        /// Both arguments are stored as given, and nothing is requested from the source until a
        /// report method runs.
        /// </summary>
        public Date_ProductRegisterWithGST(GSTRegisterBase bill, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        /// <summary>
        /// Keys on calendar date and item name, so two bills for the same item on one day merge: 4
        /// and 6 units valued 40 and 60 give Qty 10 and Welmerio 100. Item names match
        /// case-sensitively, and the time of day is dropped.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vItemFullName })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day), 
                                Group1 = it.Key.vItemFullName,
                                BillType = "",
                                Welmerio = it.Sum(ac => ac.dProductValue),
                                Discount = it.Sum(ac => ac.dDiscountTotal),
                                Taxable = it.Sum(ac => ac.dTaxableValue),
                                Qty = it.Sum(ac => ac.dQty), 
                                CGST = it.Sum(ac => ac.dCGSTAmount),
                                SGST = it.Sum(ac => ac.dSGSTAmount),
                                IGST = it.Sum(ac => ac.dIGSTAmount),
                                CESS = it.Sum(ac => ac.dCessAmount),
                                Net = it.Sum(ac => ac.dNetTotal)
                            });
        }

        /// <summary>
        /// Collapses every line of an item within a calendar month into one row dated the 1st of
        /// that month, whatever day each bill was made.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Month, it.dteDocDate.Year, it.vItemFullName })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new System.DateTime(it.Key.Year, it.Key.Month, 1),
                                Group1 = it.Key.vItemFullName,
                                BillType = "",
                                Welmerio = it.Sum(ac => ac.dProductValue),
                                Qty = it.Sum(ac => ac.dQty),
                                Discount = it.Sum(ac => ac.dDiscountTotal),
                                Taxable = it.Sum(ac => ac.dTaxableValue),
                                CGST = it.Sum(ac => ac.dCGSTAmount),
                                SGST = it.Sum(ac => ac.dSGSTAmount),
                                IGST = it.Sum(ac => ac.dIGSTAmount),
                                CESS = it.Sum(ac => ac.dCessAmount),
                                Net = it.Sum(ac => ac.dNetTotal)
                            });
        }

        /// <summary>
        /// Keys on date, document id and item, giving one row per item on each document; unlike the
        /// product-group version, party and reference number are neither grouped on nor filled in.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID, it.vItemFullName })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                Group1 = it.Key.vItemFullName,
                                DOC = it.Key.iShowID,
                                BillType = "",
                                Welmerio = it.Sum(ac => ac.dProductValue),
                                Qty = it.Sum(ac => ac.dQty),
                                Discount = it.Sum(ac => ac.dDiscountTotal),
                                Taxable = it.Sum(ac => ac.dTaxableValue),
                                CGST = it.Sum(ac => ac.dCGSTAmount),
                                SGST = it.Sum(ac => ac.dSGSTAmount),
                                IGST = it.Sum(ac => ac.dIGSTAmount),
                                CESS = it.Sum(ac => ac.dCessAmount),
                                Net = it.Sum(ac => ac.dNetTotal)
                            });
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            return null;
        }
    }
}
