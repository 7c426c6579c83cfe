/*
 * Builds four GST register reports from one source: the item-level rows that the stored
 * GSTRegisterBase returns through the stored DBH. Each report method fetches that row set again on
 * its own call, groups it with LINQ, and turns each group into one CrystalRegisterBillWithGSTDTO
 * holding summed amounts. The reports differ only in the grouping key: day, month, bill, or bill
 * plus item and unit. The constructor must supply both dependencies before any report is
 * requested, because every method reads them.
 */
using System;
using System.Collections.Generic;
using WELMERIO.Shared.SQLClient;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_ProductCategoryRegisterWithGST : IGSTReportRegister
    {
        /// <summary>
        /// Supplies the item-level register rows; every report method calls it with _dbh as the
        /// argument.
        /// </summary>
        private readonly GSTRegisterBase _bill;
        private readonly DBH _dbh;

        /// <summary>
        /// Stores both dependencies without checking them, so a null shows up only when a report
        /// method runs.
        /// </summary>
        public Date_ProductCategoryRegisterWithGST(GSTRegisterBase bill, DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            // The key uses the day, month and year parts, so rows from the same calendar day merge
            // whatever their time of day. The grouping and summing are deferred and run only when
            // the result is enumerated, and they run again on every enumeration.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Day,
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.vSGroupName,
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vSGroupName,
                BillType = "",
                Welmerio = it.Sum(ac => ac.dProductValue),
                Qty = it.Sum(ac=>ac.dQty),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                CGST = it.Sum(ac => ac.dCGSTAmount),
                SGST = it.Sum(ac => ac.dSGSTAmount),
                IGST = it.Sum(ac => ac.dIGSTAmount),
                CESS = it.Sum(ac => ac.dCessAmount),
                Net = it.Sum(ac => ac.dNetTotal)
            });
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            // Only the month and year are taken from the date, so all days of a month collapse
            // into one row per group name. For example, rows on the 3rd and the 28th of one month
            // produce a single row dated the 1st of that month, with both rows' amounts added
            // together.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.vSGroupName,
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vSGroupName,
                BillType = "",
                Welmerio = it.Sum(ac => ac.dProductValue),
                Qty = it.Sum(ac=>ac.dQty),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                CGST = it.Sum(ac => ac.dCGSTAmount),
                SGST = it.Sum(ac => ac.dSGSTAmount),
                IGST = it.Sum(ac => ac.dIGSTAmount),
                CESS = it.Sum(ac => ac.dCessAmount),
                Net = it.Sum(ac => ac.dNetTotal)
            });
        }


        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            // The bill-level totals sit in the key, so they are carried once per bill rather than
            // summed over the bill's item rows. For example, a bill with three item rows and a
            // term total of 30 shows Term 30, not 90. Net, however, adds up each row's dNetTotal.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Day,
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.iShowID,
                it.dBillNetTotal,
                it.dBillTermTotal,
                it.vSGroupName,
                it.vPartyName,
                it.vRefNo
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vSGroupName,
                DOC = it.Key.iShowID,
                Group2 = it.Key.vPartyName,
                RefNo = it.Key.vRefNo,
                BillType = "",
                Qty = it.Sum(ac => ac.dQty),
                Welmerio = it.Sum(ac => ac.dProductValue),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                CGST = it.Sum(ac => ac.dCGSTAmount),
                SGST = it.Sum(ac => ac.dSGSTAmount),
                IGST = it.Sum(ac => ac.dIGSTAmount),
                CESS = it.Sum(ac => ac.dCessAmount),
                Term = it.Key.dBillTermTotal,
                Net = it.Sum(ac => ac.dNetTotal)
            });
        }

        /// <summary>
        /// Groups rows by bill and also by item name and unit, so the same item on one bill in two
        /// units gives two rows. Rate is averaged: an item that appears in two lines at rate 50
        /// shows Rate 50.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Rate is a plain mean over the grouped rows and is not weighted by quantity. For
            // example, a row at rate 40 with quantity 1 and a row at rate 60 with quantity 3 give
            // Rate 50, not 55. Qty and the amount fields are still summed.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Day,
                it.dteDocDate.Month,
                it.dteDocDate.Year,
                it.iShowID,
                it.dBillNetTotal,
                it.dBillTermTotal,
                it.vSGroupName,
                it.vPartyName,
                it.vRefNo,
                it.vItemFullName,
                it.vUnitName
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vSGroupName,
                Group2 = it.Key.vPartyName,
                RefNo = it.Key.vRefNo,
                DOC = it.Key.iShowID,
                Item = it.Key.vItemFullName,
                BillType = "",
                Welmerio = it.Sum(ac => ac.dProductValue),
                Discount = it.Sum(ac => ac.dDiscountTotal),
                Taxable = it.Sum(ac => ac.dTaxableValue),
                UnitName = it.Key.vUnitName,
                Qty = it.Sum(ac => ac.dQty),
                Rate = it.Average(ac => ac.dRate),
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
