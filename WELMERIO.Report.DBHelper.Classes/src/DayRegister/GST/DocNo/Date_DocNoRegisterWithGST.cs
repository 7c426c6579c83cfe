/*
 * Builds the rows of a GST bill register report at four levels of detail from bill data that the
 * injected GSTRegisterBase fetches through the DBH. Each method asks the source for its rows,
 * groups them in memory with LINQ and projects each group into one CrystalRegisterBillWithGSTDTO
 * with summed amounts. Daily and monthly summaries merge all bills of a date or month; the detail
 * methods keep one row per bill or per bill item. Grouping and projection are deferred until the
 * caller enumerates the result.
 */
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_DocNoRegisterWithGST : IGSTReportRegister
    {
        GSTRegisterBase _bill;
        DBH _dbh;
        /// <summary>
        /// Both fields are set only here, and every report method reads them.
        /// </summary>
        public Date_DocNoRegisterWithGST(GSTRegisterBase bill, DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {

            // Grouping on day, month and year instead of the DateTime drops the time of day, so
            // bills at 10:00 and 15:30 on one date fall into a single row dated at midnight.
            // Group1 and BillType stay blank because such a row spans many parties.
            return _bill.GetGSTBillRegisteredData(_dbh).GroupBy(it=>new {
                Day = it.dteDocDate.Day,
                Month = it.dteDocDate.Month,
                Year = it.dteDocDate.Year
            }).Select(it => {

                return new CrystalRegisterBillWithGSTDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = "",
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
                    Net = it.Sum(ac => ac.dBillNetTotal),
                };
            });
        }
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            // The year and month key merges every bill of a month; bills on days 3 and 28 give one
            // row dated day 1 of that month.
            return _bill.GetGSTBillRegisteredData(_dbh).GroupBy(it => new
            {
                Month = it.dteDocDate.Month,
                Year = it.dteDocDate.Year
            }).Select(it => {

                return new CrystalRegisterBillWithGSTDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                    Group1 = "",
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
                    Net = it.Sum(ac => ac.dBillNetTotal),
                };
            });
        }

        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            // Net and Term are key members copied once, not summed, so a bill that yields several
            // rows with equal header values keeps its own totals while the tax columns add up
            // across those rows. Rows of one bill that differ in Net or Term become separate
            // output rows.
            return _bill.GetGSTBillRegisteredData(_dbh).GroupBy(it => new {
                Day = it.dteDocDate.Day,
                Month = it.dteDocDate.Month,
                Year = it.dteDocDate.Year,
                iShowID = it.iShowID,
                Net = it.dBillNetTotal,
                Term = it.dBillTermTotal,
                vPartyName = it.vPartyName,
                vRefNo = it.vRefNo

            }).Select(it => {
                return new CrystalRegisterBillWithGSTDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyName,
                    RefNo = it.Key.vRefNo,
                    DOC = it.Key.iShowID,
                    BillType = "",
                    Welmerio = it.Sum(ac => ac.dBillWelmerioTotal),
                    Discount = it.Sum(ac => ac.dBillDiscountTotal),
                    Taxable = it.Sum(ac => ac.dTaxableValue),
                    Tax = it.Sum(ac => ac.dBillTaxTotal),
                    CGST = it.Sum(ac => ac.dCGSTAmount),
                    SGST = it.Sum(ac => ac.dSGSTAmount),
                    IGST = it.Sum(ac => ac.dIGSTAmount),
                    CESS = it.Sum(ac => ac.dCessAmount),
                    Term = it.Key.Term,
                    Net = it.Key.Net,
                };
            });
        }
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Adding unit and item name to the key merges repeated lines of the same item on one
            // bill, while different units of one item stay apart.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy(it => new
            {
                Day = it.dteDocDate.Day,
                Month = it.dteDocDate.Month,
                Year = it.dteDocDate.Year,
                iShowID = it.iShowID,
                Net = it.dBillNetTotal,
                Term = it.dBillTermTotal,
                vPartyName = it.vPartyName,
                vRefNo = it.vRefNo,
                vUnitName = it.vUnitName,
                vItemFullName = it.vItemFullName,

            }).Select(it => {
                return new CrystalRegisterBillWithGSTDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyName,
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
                    Term = it.Key.Term,
                    Net = it.Sum(ac => ac.dNetTotal),
                };
            });
        }
    }
}
