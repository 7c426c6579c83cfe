/*
 * Builds four views of an exchange register with GST, each grouped by product group, from the rows
 * that `_bill.GetGSTBillRegisteredDataWithItemDetails(_dbh)` returns. The four views are daily,
 * monthly, per document, and per document item. Each method fetches those rows itself; nothing is
 * cached between calls. Every method groups the rows on its own key and sums the same nine amount
 * columns into a `CrystalRegisterBillWithGSTDTO`. Each sum is made positive with `Math.Abs`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_ProductGroupExchangeRegisterWithGST : IGSTReportRegister
    {
        /// <summary>
        /// Source of the item-level rows; every report method reads from it, and `_dbh` is only
        /// passed through to it.
        /// </summary>
        private readonly GSTRegisterBase _bill;
        private readonly DBH _dbh;

        /// <summary>
        /// Neither argument is checked here, so a null `bill` only fails once a report method runs.
        /// </summary>
        public Date_ProductGroupExchangeRegisterWithGST(GSTRegisterBase bill, DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }

        /// <summary>
        /// Produces one row per calendar day and product group, with `BillType` left empty.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            // The key takes day, month and year rather than the whole timestamp, so entries at
            // 10:30 and 16:00 on 5 March share a group, and `DocDate` is rebuilt at midnight.
            // `Math.Abs` runs after `Sum`, so within a group a quantity of -5 and one of +2 give
            // -3, shown as 3.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year,it.vPGroupName
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vPGroupName,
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
        /// Same sums as `DailySummary`, but one row per month and product group.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            // The day is left out of the key, so `DocDate` is set to the first of the month. A
            // March group dated 5th and 28th reports 1 March.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Month, it.dteDocDate.Year, it.vPGroupName
            }).Select(it => new CrystalRegisterBillWithGSTDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vPGroupName,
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
        /// One row per document, without item lines, keeping party, reference and document number
        /// as separate columns.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            // `iShowID` sits in the key with the date, group, party and reference. Rows of one
            // document that differ in any of these split into separate output rows.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID,it.vPGroupName,it.vPartyName, it.vRefNo
            })
                .Select(it => new CrystalRegisterBillWithGSTDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPGroupName,
                    Group2 = it.Key.vPartyName,
                    DOC = it.Key.iShowID,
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
        /// Like `DetailsWithOutItems`, but with one row per item and unit inside each document.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Adding `vItemFullName` and `vUnitName` to the key means the same item sold in two
            // units gives two rows. Repeated lines of one item and unit are summed together.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year,it.iShowID,it.vPGroupName, it.vPartyName, it.vRefNo, it.vItemFullName, it.vUnitName
            })
                .Select(it => new CrystalRegisterBillWithGSTDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPGroupName,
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
