/*
 * Builds GST register rows broken down by HSN code from the item-level rows that the supplied
 * GSTRegisterBase returns for the given DBH. Each method fetches those rows afresh, groups them
 * with LINQ by date parts, HSN code and tax rates, and turns each group into one
 * CrystalRegisterBillWithGSTDTO. In that DTO, amount columns are sums over the group and key
 * values are copied across. The methods share only the two fields set by the constructor and can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.HSN
{
    public class Date_DocNoRegisterWithGSTHSN : IGSTReportRegister
    {
        /// <summary>
        /// Supplies the item-level register rows; each summary method queries it anew on every
        /// call.
        /// </summary>
        GSTRegisterBase _bill;
        /// <summary>
        /// Handed unchanged to the row query; this class does nothing else with it.
        /// </summary>
        private readonly WELMERIO.Shared.SQLClient.DBH _dbh;
        public Date_DocNoRegisterWithGSTHSN(GSTRegisterBase bill, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            // Grouping by Day, Month and Year instead of the whole DateTime drops the time of day.
            // Rows from one date therefore merge whenever HSN code and all five rates match, so
            // two such rows with taxable values 100 and 50 yield one row with Taxable 150.
            var data = _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh);

            var final = data.GroupBy(it => new
            {
                it.dteDocDate.Day,
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.vHSNCode,
                it.dCGSTPercent,
                it.dSGSTPercent,
                it.dCessPercent,
                it.dIGSTPercent,
                it.dGSTRate
            }).Select(it => new CrystalRegisterBillWithGSTDTO()
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vHSNCode,
                BillType = "",
                Welmerio = it.Sum(ac => ac.dProductValue),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                GSTRate = it.Key.dGSTRate,
                CGST = it.Sum(ac => ac.dCGSTAmount),
                SGST = it.Sum(ac => ac.dSGSTAmount),
                IGST = it.Sum(ac => ac.dIGSTAmount),
                CESS = it.Sum(ac => ac.dCessAmount),
                SGSTPercent = it.Key.dSGSTPercent,
                CGSTPercent = it.Key.dCGSTPercent,
                IGSTPercent = it.Key.dIGSTPercent,
                CESSPercent = it.Key.dCessPercent,
                Net = it.Sum(ac => ac.dNetTotal)
            });
            // The query is deferred, so grouping and summing run when the caller enumerates the
            // result.
            return final;
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            var data = _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh);

            // Same grouping as the daily summary minus the day, so rows from the 5th and the 20th
            // of one month with matching HSN code and rates collapse into one row, dated the first
            // day of that month.
            var final = data.GroupBy(it => new
            {
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.vHSNCode,
                it.dCGSTPercent,
                it.dSGSTPercent,
                it.dCessPercent,
                it.dIGSTPercent,
                it.dGSTRate
                
            }).Select(it => new CrystalRegisterBillWithGSTDTO()
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vHSNCode,
                BillType = "",
                Welmerio = it.Sum(ac => ac.dProductValue),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                GSTRate = it.Key.dGSTRate,
                CGST = it.Sum(ac => ac.dCGSTAmount),
                SGST = it.Sum(ac => ac.dSGSTAmount),
                IGST = it.Sum(ac => ac.dIGSTAmount),
                CESS = it.Sum(ac => ac.dCessAmount),
                SGSTPercent = it.Key.dSGSTPercent,
                CGSTPercent = it.Key.dCGSTPercent,
                IGSTPercent = it.Key.dIGSTPercent,
                CESSPercent = it.Key.dCessPercent,
                Net = it.Sum(ac => ac.dNetTotal)
            });
            return final;
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            var data = _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh);

            // Groups per document: date, show ID, party and reference number plus HSN code and
            // rates, so a bill covering two HSN codes yields two rows. Bill term and net totals
            // sit in the key and are copied into Term and BillNet, not summed, so a group of three
            // item rows still shows its bill net once, not tripled.
            var final = data.GroupBy(it => new
            {
                it.dteDocDate.Day,
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.iShowID,
                it.vPartyName,
                it.vRefNo,
                it.vHSNCode,
                it.dGSTRate,
                it.dCGSTPercent,
                it.dSGSTPercent,
                it.dCessPercent,
                it.dIGSTPercent,
                it.dBillTermTotal,
                it.dBillNetTotal
            }).Select(it => new CrystalRegisterBillWithGSTDTO()
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vPartyName,
                Group2 = it.Key.vHSNCode,
                RefNo = it.Key.vRefNo,
                DOC = it.Key.iShowID,
                GSTRate = it.Key.dGSTRate,
                BillType = "",
                Welmerio = it.Sum(ac => ac.dProductValue),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                CGST = it.Sum(ac => ac.dCGSTAmount),
                SGST = it.Sum(ac => ac.dSGSTAmount),
                IGST = it.Sum(ac => ac.dIGSTAmount),
                CESS = it.Sum(ac => ac.dCessAmount),
                SGSTPercent = it.Key.dSGSTPercent,
                CGSTPercent = it.Key.dCGSTPercent,
                IGSTPercent = it.Key.dIGSTPercent,
                CESSPercent = it.Key.dCessPercent,
                Net = it.Sum(ac => ac.dNetTotal),
                Term = it.Key.dBillTermTotal,
                BillNet = it.Key.dBillNetTotal
            });
            return final;
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            return null;
        }

    }
}
