/*
 * Builds rows for a GST bill register keyed by document date and party, from bill rows supplied by
 * the injected GSTRegisterBase through the injected DBH. Four views are offered: daily and monthly
 * totals per party, one row per document, and one row per document item. Each method fetches its
 * rows again through _bill, groups them with LINQ and sums the amount columns into
 * CrystalRegisterBillWithGSTDTO rows, leaving BillType blank. The grouping is deferred, so it runs
 * each time a returned sequence is enumerated.
 */
using WELMERIO.Report.ReportingBase;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_PartyRegisterWithGST : IGSTReportRegister
    {
        /// <summary>
        /// Source of the register rows. Every report method calls it with _dbh, so both must be set
        /// before any report is requested.
        /// </summary>
        private GSTRegisterBase _bill;
        private DBH _dbh;

        /// <summary>
        /// Only stores the two dependencies. No data is read until a report method is called.
        /// </summary>
        public Date_PartyRegisterWithGST(GSTRegisterBase bill, DBH dbh)
        {
            this._bill = bill;
            this._dbh = dbh;
        }

        /// <summary>
        /// The key uses the date parts rather than dteDocDate itself, so any time of day is
        /// dropped. Bills at 09:00 and 14:30 on the same date for the same party merge into one
        /// row, and DocDate is rebuilt at midnight.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            return _bill.GetGSTBillRegisteredData(_dbh)
                .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyName })
                .Select(it => new CrystalRegisterBillWithGSTDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyName, BillType = "",
                    Welmerio = it.Sum(ac => ac.dBillWelmerioTotal),
                    Discount = it.Sum(ac => ac.dBillDiscountTotal),
                    Taxable = it.Sum(ac => ac.dTaxableValue),
                    Tax = it.Sum(ac => ac.dBillTaxTotal),
                    CGST = it.Sum(ac => ac.dCGSTAmount),
                    SGST = it.Sum(ac => ac.dSGSTAmount),
                    IGST = it.Sum(ac => ac.dIGSTAmount),
                    CESS = it.Sum(ac => ac.dCessAmount),
                    Term = it.Sum(ac => ac.dBillTermTotal),
                    Net = it.Sum(ac => ac.dBillNetTotal)
                });
        }

        /// <summary>
        /// The day is left out of the key and DocDate is pinned to day 1. Bills for one party on 3
        /// March and 28 March give a single row dated 1 March of that year.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            return _bill.GetGSTBillRegisteredData(_dbh)
                .GroupBy(it => new { it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyName })
                .Select(it => new CrystalRegisterBillWithGSTDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month,1),
                    Group1 = it.Key.vPartyName,
                    BillType = "",
                    Welmerio = it.Sum(ac => ac.dBillWelmerioTotal),
                    Discount = it.Sum(ac => ac.dBillDiscountTotal),
                    Taxable = it.Sum(ac => ac.dTaxableValue),
                    Tax = it.Sum(ac => ac.dBillTaxTotal),
                    CGST = it.Sum(ac => ac.dCGSTAmount),
                    SGST = it.Sum(ac => ac.dSGSTAmount),
                    IGST = it.Sum(ac => ac.dIGSTAmount),
                    CESS = it.Sum(ac => ac.dCessAmount),
                    Term = it.Sum(ac => ac.dBillTermTotal),
                    Net = it.Sum(ac => ac.dBillNetTotal)
                });
        }

        /// <summary>
        /// Term and net totals are part of the key and are copied from it rather than summed. Rows
        /// of one document that share those totals collapse into a single row, while the tax and
        /// value columns are still added across those rows.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            return _bill.GetGSTBillRegisteredData(_dbh)
                .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID, it.dBillTermTotal, it.dBillNetTotal, it.vPartyName, it.vRefNo })
                .Select(it => new CrystalRegisterBillWithGSTDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyName, RefNo = it.Key.vRefNo, DOC = it.Key.iShowID, BillType = "",
                    Welmerio = it.Sum(ac => ac.dBillWelmerioTotal),
                    Discount = it.Sum(ac => ac.dBillDiscountTotal),
                    Taxable = it.Sum(ac => ac.dTaxableValue),
                    Tax = it.Sum(ac => ac.dBillTaxTotal),
                    CGST = it.Sum(ac => ac.dCGSTAmount),
                    SGST = it.Sum(ac => ac.dSGSTAmount),
                    IGST = it.Sum(ac => ac.dIGSTAmount),
                    CESS = it.Sum(ac => ac.dCessAmount),
                    Term = it.Key.dBillTermTotal,
                    Net = it.Key.dBillNetTotal
                });
        }

        /// <summary>
        /// One row per document, item and unit. Welmerio, discount and net come from item-level fields
        /// rather than bill totals. Term is a key, so the whole bill's term total repeats on every
        /// item row of that document.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Rate is a plain mean of the row rates, not weighted by quantity. Rows with rate 10
            // and quantity 1 and rate 20 and quantity 9 give a Rate of 15, even though value over
            // quantity would be 19. Net is the sum of item net totals.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh)
                .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID, it.dBillTermTotal, it.dBillNetTotal, it.vPartyName, it.vRefNo, it.vItemFullName, it.vUnitName })
                .Select(it => new CrystalRegisterBillWithGSTDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyName, RefNo = it.Key.vRefNo, DOC = it.Key.iShowID,Item=it.Key.vItemFullName, BillType = "",
                    Welmerio = it.Sum(ac => ac.dProductValue),
                    Discount = it.Sum(ac => ac.dDiscountTotal),
                    Taxable = it.Sum(ac => ac.dTaxableValue),
                    UnitName=it.Key.vUnitName,
                    Qty=it.Sum(ac=>ac.dQty),
                    Rate=it.Average(ac=>ac.dRate),
                    CGST = it.Sum(ac => ac.dCGSTAmount),
                    SGST = it.Sum(ac => ac.dSGSTAmount),
                    IGST = it.Sum(ac => ac.dIGSTAmount),
                    CESS = it.Sum(ac => ac.dCessAmount),
                    Term = it.Key.dBillTermTotal,
                    Net = it.Sum(ac => ac.dNetTotal)
                });
        }
    }
}
