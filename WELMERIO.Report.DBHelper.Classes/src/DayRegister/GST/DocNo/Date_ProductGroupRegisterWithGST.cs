/*
 * Builds GST register report rows keyed on document date and product group, at four levels of
 * detail. Each method asks the GSTRegisterBase given at construction for item-level bill lines,
 * passing it the DBH helper. It then groups those lines with LINQ and sums the money and quantity
 * columns of each group into one CrystalRegisterBillWithGSTDTO. The methods share only the two
 * constructor arguments, so they can be called in any order, and each call asks the source for the
 * lines again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_ProductGroupRegisterWithGST : IGSTReportRegister
    {
        /// <summary>
        /// Supplies the item-level bill lines that every report method groups, and is handed _dbh
        /// on each call.
        /// </summary>
        private readonly GSTRegisterBase _bill;
        private readonly WELMERIO.Shared.SQLClient.DBH _dbh;

        /// <summary>
        /// Stores both arguments without checking them, so a null source fails only once a report
        /// method is called.
        /// </summary>
        public Date_ProductGroupRegisterWithGST(GSTRegisterBase bill, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        /// <summary>
        /// Grouping on the day, month and year parts drops the time of day, so a morning line and
        /// an evening line on one date fall into one row, and DocDate is rebuilt at midnight. Group
        /// names are compared case-sensitively, so names that differ only in case give separate
        /// rows.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            // Each group sums every money column and quantity across its lines, so two lines of 3
            // and 2 units with welmerio 300 and 200 give Qty 5 and Welmerio 500.
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPGroupName })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                Group1 = it.Key.vPGroupName,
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
        /// Lines on the 3rd and the 27th of one month in the same product group collapse into a
        /// single row whose DocDate is the 1st of that month.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            // GroupBy and Select are deferred, so the grouping and summing run only when the
            // caller enumerates the result, and run again on each further enumeration.
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Month, it.dteDocDate.Year, it.vPGroupName })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                                Group1 = it.Key.vPGroupName,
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
        /// Adds the document id, party and reference number to the key, giving one row per document
        /// and product group, so a bill whose lines span two product groups yields two rows with
        /// the same DOC.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID, it.vPGroupName,it.vPartyName,it.vRefNo })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                Group1 = it.Key.vPGroupName,
                                Group2 = it.Key.vPartyName,
                                DOC = it.Key.iShowID,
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
                                Net = it.Sum(ac => ac.dNetTotal)
                            });
        }

        /// <summary>
        /// Splits each document further by item and unit, so one item sold in two units on a bill
        /// gives two rows.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Rate is a plain mean of the line rates and is not weighted by quantity: a line of 1
            // unit at 10 and a line of 3 units at 20 give Rate 15, while Welmerio still sums
            // dProductValue.
            return _bill.GetGSTBillRegisteredDataWithItemDetails( _dbh)
                            .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID, it.vPGroupName, it.vPartyName, it.vRefNo, it.vItemFullName, it.vUnitName })
                            .Select(it => new CrystalRegisterBillWithGSTDTO
                            {
                                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                Group1 = it.Key.vPGroupName,
                                Group2 = it.Key.vPartyName,
                                RefNo = it.Key.vRefNo,
                                DOC = it.Key.iShowID,
                                Item = it.Key.vItemFullName,
                                BillType = "",
                                Welmerio = it.Sum(ac => ac.dProductValue),
                                Discount = it.Sum(ac => ac.dDiscountTotal),
                                Taxable = it.Sum(ac => ac.dTaxableValue),
                                UnitName = it.Key.vUnitName,
                                Qty = it.Sum(ac => ac.dQty), Rate = it.Average(ac => ac.dRate),
                                CGST = it.Sum(ac => ac.dCGSTAmount),
                                SGST = it.Sum(ac => ac.dSGSTAmount),
                                IGST = it.Sum(ac => ac.dIGSTAmount),
                                CESS = it.Sum(ac => ac.dCessAmount),
                                Net = it.Sum(ac => ac.dNetTotal)
                            });
        }
    }
}
