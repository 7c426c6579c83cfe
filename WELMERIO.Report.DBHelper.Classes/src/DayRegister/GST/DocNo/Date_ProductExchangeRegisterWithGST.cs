/*
 * Builds the same CrystalRegisterBillWithGSTDTO report rows as the category register, but with
 * vItemFullName in Group1, so totals are per item rather than per vSGroupName. Each method fetches
 * rows again through GSTRegisterBase with the stored DBH, groups them, and sums the amount
 * columns, taking Math.Abs of each total. DetailsWithItems returns null instead of rows.
 */
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_ProductExchangeRegisterWithGST:IGSTReportRegister
    {
        /// <summary>
        /// This is the row source, queried again by every report method.
        /// </summary>
        private GSTRegisterBase _bill;
        private DBH _dbh;
        /// <summary>
        /// The constructor stores both references without checks. The class keeps no other state.
        /// </summary>
        public Date_ProductExchangeRegisterWithGST(GSTRegisterBase bill, DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        /// <summary>
        /// Produces one row per day and item. The date is rebuilt from its day, month and year, so
        /// the time of day is dropped. Because Math.Abs is applied to the sum, rows of +4 and -1
        /// report 3, not 5.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Day = it.dteDocDate.Day, Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, vItemFullName = it.vItemFullName }).Select(it => new CrystalRegisterBillWithGSTDTO
            {

                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vItemFullName,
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
        /// Produces one row per month and item, dated on the first of the month: a row from 17
        /// March is reported under 1 March.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, vItemFullName = it.vItemFullName }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vItemFullName,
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

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            // Splits each day's item totals by the document number iShowID. It keys on nothing
            // else, so party and reference number are not carried into the output.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new { Day = it.dteDocDate.Day, Month = it.dteDocDate.Month, Year = it.dteDocDate.Year, iShowID = it.iShowID, vItemFullName = it.vItemFullName }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vItemFullName,
                DOC = it.Key.iShowID,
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
        /// Rows are already one per item, so there is no separate item listing, as in the product register.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Callers get null, not an empty sequence, and must check for it before enumerating.
            return null;
        }
    }
}
