/*
 * Turns the item-level rows from GSTRegisterBase.GetGSTBillRegisteredDataWithItemDetails into
 * CrystalRegisterBillWithGSTDTO report rows, with vSGroupName as the outer grouping in Group1.
 * Each of the four IGSTReportRegister methods fetches the rows again through the stored DBH. It
 * then groups them on a coarser or finer key and sums the quantity, value, discount, taxable, tax
 * and net columns for each group. Each total is made positive with Math.Abs after summing. The
 * instance holds only its two dependencies, so the methods can be called in any order.
 */
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_ProductCategoryExchangeRegisterWithGST:IGSTReportRegister
    {
        /// <summary>
        /// This is the source of the register rows. Each report method calls it again, so nothing
        /// is cached between calls.
        /// </summary>
        private GSTRegisterBase _bill;
        /// <summary>
        /// This is passed to the row source on every call and is not used directly here.
        /// </summary>
        private DBH _dbh;
        /// <summary>
        /// The constructor only stores the two references, with no null checks. No query runs until
        /// a report method is called.
        /// </summary>
        public Date_ProductCategoryExchangeRegisterWithGST(GSTRegisterBase bill, DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        /// <summary>
        /// Produces one row per calendar day and group. Grouping on day, month and year instead of
        /// the full DateTime drops the time of day, so rows at 09:00 and 17:30 on the same date
        /// merge. Math.Abs is applied to the group total, not to each row: quantities 4 and -1 give
        /// 3, while -2 and -3 give 5. The GroupBy is deferred and runs again on every enumeration
        /// of the result.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Day = it.dteDocDate.Day, Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, vSGroupName = it.vSGroupName }).Select(it => new CrystalRegisterBillWithGSTDTO
            {

                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vSGroupName,
                BillType = "",
                Qty = Math.Abs(it.Sum(ac => ac.dQty)),
                Welmerio = Math.Abs(it.Sum(ac => ac.dProductValue)),
                Discount = Math.Abs(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = Math.Abs(it.Sum(ac => ac.dTaxableValue)),
                CGST = Math.Abs(it.Sum(ac => ac.dCGSTAmount)),
                SGST = Math.Abs(it.Sum(ac => ac.dSGSTAmount)),
                IGST = Math.Abs(it.Sum(ac => ac.dIGSTAmount)),
                CESS = Math.Abs(it.Sum(ac => ac.dCessAmount)),
                Net = Math.Abs(it.Sum(ac => ac.dNetTotal))
            });
        }

        /// <summary>
        /// Computes the same sums as DailySummary, but per month and group. DocDate is always the
        /// first of the month, so rows from 17 March and 30 March both fall under 1 March.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, vSGroupName = it.vSGroupName }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vSGroupName,
                BillType = "",
                Qty = Math.Abs(it.Sum(ac => ac.dQty)),
                Welmerio = Math.Abs(it.Sum(ac => ac.dProductValue)),
                Discount = Math.Abs(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = Math.Abs(it.Sum(ac => ac.dTaxableValue)),
                CGST = Math.Abs(it.Sum(ac => ac.dCGSTAmount)),
                SGST = Math.Abs(it.Sum(ac => ac.dSGSTAmount)),
                IGST = Math.Abs(it.Sum(ac => ac.dIGSTAmount)),
                CESS = Math.Abs(it.Sum(ac => ac.dCessAmount)),
                Net = Math.Abs(it.Sum(ac => ac.dNetTotal))
            });
        }

        /// <summary>
        /// Produces one row per document within a day and group. The key also includes party,
        /// reference number, dBillNetTotal and dBillTermTotal. The two totals are not copied to the
        /// output, but rows of one document that differ in them still split into separate lines.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Day = it.dteDocDate.Day, Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, iShowID = it.iShowID, dBillNetTotal = it.dBillNetTotal, dBillTermTotal = it.dBillTermTotal, vSGroupName = it.vSGroupName, vPartyName = it.vPartyName, vRefNo = it.vRefNo }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vSGroupName,
                DOC = it.Key.iShowID,
                Group2 = it.Key.vPartyName,
                RefNo = it.Key.vRefNo,
                BillType = "",
                Qty = Math.Abs(it.Sum(ac => ac.dQty)),
                Welmerio = Math.Abs(it.Sum(ac => ac.dProductValue)),
                Discount = Math.Abs(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = Math.Abs(it.Sum(ac => ac.dTaxableValue)),
                CGST = Math.Abs(it.Sum(ac => ac.dCGSTAmount)),
                SGST = Math.Abs(it.Sum(ac => ac.dSGSTAmount)),
                IGST = Math.Abs(it.Sum(ac => ac.dIGSTAmount)),
                CESS = Math.Abs(it.Sum(ac => ac.dCessAmount)),
                Net = Math.Abs(it.Sum(ac => ac.dNetTotal))
            });
        }

        /// <summary>
        /// Adds item name and unit to the DetailsWithOutItems key, so each item of a document gets
        /// its own line. Lines of one document with the same item and unit are summed together.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Day = it.dteDocDate.Day, Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, iShowID = it.iShowID, dBillNetTotal = it.dBillNetTotal, dBillTermTotal = it.dBillTermTotal, vSGroupName = it.vSGroupName, vPartyName = it.vPartyName, vRefNo = it.vRefNo, vItemFullName = it.vItemFullName, vUnitName = it.vUnitName }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vSGroupName,
                Group2 = it.Key.vPartyName,
                RefNo = it.Key.vRefNo,
                DOC = it.Key.iShowID,
                Item = it.Key.vItemFullName,
                BillType = "",
                UnitName = it.Key.vUnitName,
                Qty = Math.Abs(it.Sum(ac => ac.dQty)),
                Welmerio = Math.Abs(it.Sum(ac => ac.dProductValue)),
                Discount = Math.Abs(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = Math.Abs(it.Sum(ac => ac.dTaxableValue)),
                CGST = Math.Abs(it.Sum(ac => ac.dCGSTAmount)),
                SGST = Math.Abs(it.Sum(ac => ac.dSGSTAmount)),
                IGST = Math.Abs(it.Sum(ac => ac.dIGSTAmount)),
                CESS = Math.Abs(it.Sum(ac => ac.dCessAmount)),
                Net = Math.Abs(it.Sum(ac => ac.dNetTotal))
            });
        }
    }
}
