/*
 * Builds four register views of party exchange rows with GST: daily and monthly totals per party,
 * one total per document, and a per-document breakdown by item. Every method asks the stored
 * GSTRegisterBase for its rows, passing the stored DBH. It then groups those rows with LINQ and
 * sums the amount columns into CrystalRegisterBillWithGSTDTO rows. Both objects come in through
 * the constructor, and nothing else is shared or kept between calls. BillType, Tax and Term are
 * always set to fixed values rather than taken from the rows.
 */
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_PartyExchangeRegisterWithGST : IGSTReportRegister
    {
        /// <summary>
        /// _bill supplies the row set and _dbh is handed to it on every fetch; neither is
        /// reassigned after construction.
        /// </summary>
        GSTRegisterBase _bill; DBH _dbh;
        /// <summary>
        /// Neither argument is checked, so a null only shows up as a NullReferenceException when a
        /// report method calls into _bill.
        /// </summary>
        public Date_PartyExchangeRegisterWithGST(GSTRegisterBase bill, DBH dbh) { _bill = bill; _dbh = dbh; }
        /// <summary>
        /// The row fetch runs when this method is called, but grouping and summing are deferred
        /// until the returned sequence is enumerated.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            // Grouping on the day, month and year parts instead of the whole DateTime drops the
            // time of day. For example, rows for one party at 10:00 and 15:30 on 5 March fall into
            // one group, and that group's DocDate is rebuilt as 5 March at midnight.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy
                        (it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyName })
                        .Select(it => new CrystalRegisterBillWithGSTDTO
                        {
                            DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vPartyName,
                            BillType = "",
                            Welmerio = it.Sum(ac => ac.dProductValue),
                            Discount = it.Sum(ac => ac.dDiscountTotal),
                            Taxable = it.Sum(ac => ac.dTaxableValue),
                            Tax = 0,
                            CGST = it.Sum(ac => ac.dCGSTAmount),
                            SGST = it.Sum(ac => ac.dSGSTAmount),
                            IGST = it.Sum(ac => ac.dIGSTAmount),
                            CESS = it.Sum(ac => ac.dCessAmount),
                            Term = 0,
                            Net = it.Sum(ac => ac.dNetTotal)


                        });
        }
        /// <summary>
        /// Gives the same totals as DailySummary, but as one row per party per calendar month.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy
                        (it => new { it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyName })
                        .Select(it => new CrystalRegisterBillWithGSTDTO
                        {
                            DocDate = new System.DateTime(it.Key.Year, it.Key.Month, 1),
                            Group1 = it.Key.vPartyName,
                            BillType = "",
                            Welmerio = it.Sum(ac => ac.dProductValue),
                            Discount = it.Sum(ac => ac.dDiscountTotal),
                            Taxable = it.Sum(ac => ac.dTaxableValue),
                            Tax = 0,
                            CGST = it.Sum(ac => ac.dCGSTAmount),
                            SGST = it.Sum(ac => ac.dSGSTAmount),
                            IGST = it.Sum(ac => ac.dIGSTAmount),
                            CESS = it.Sum(ac => ac.dCessAmount),
                            Term = 0,
                            Net = it.Sum(ac => ac.dNetTotal)

                        });
        }
        /// <summary>
        /// Gives one row per document, with no item lines.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            // iShowID and vRefNo identify the document. The bill-level dBillTermTotal and
            // dBillNetTotal are also in the key, so lines join one group only when those values
            // match as well. Neither value is copied to the output: Term stays 0 and Net is the
            // sum of the line dNetTotal values.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy
                        (it => new
                        {
                            it.dteDocDate.Day,
                            it.dteDocDate.Month,
                            it.dteDocDate.Year,
                            it.iShowID,
                            it.dBillTermTotal,
                            it.dBillNetTotal,
                            it.vPartyName,
                            it.vRefNo
                        })
                        .Select(it => new CrystalRegisterBillWithGSTDTO
                        {
                            DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vPartyName,
                            RefNo = it.Key.vRefNo,
                            DOC = it.Key.iShowID,
                            BillType = "",
                            Welmerio = it.Sum(ac => ac.dProductValue),
                            Discount = it.Sum(ac => ac.dDiscountTotal),
                            Taxable = it.Sum(ac => ac.dTaxableValue),
                            Tax = 0,
                            CGST = it.Sum(ac => ac.dCGSTAmount),
                            SGST = it.Sum(ac => ac.dSGSTAmount),
                            IGST = it.Sum(ac => ac.dIGSTAmount),
                            CESS = it.Sum(ac => ac.dCessAmount),
                            Term = 0,
                            Net = it.Sum(ac => ac.dNetTotal)


                        });
        }
        /// <summary>
        /// Averaging dRate within a group takes the mean rate of every line that shares the same document,
        /// item and unit, so two lines of one item on a bill print a single rate (two lines at 50
        /// and 60 show 55), while Qty is summed.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            // Adding vItemFullName and vUnitName to the document key splits each document into one
            // row per item and unit. The same item billed in two units therefore gives two rows,
            // each with its own summed Qty.
            return _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh).GroupBy
                        (it => new
                        {
                            it.dteDocDate.Day,
                            it.dteDocDate.Month,
                            it.dteDocDate.Year,
                            it.iShowID,
                            it.dBillTermTotal,
                            it.dBillNetTotal,
                            it.vPartyName,
                            it.vRefNo,
                            it.vItemFullName,
                            it.vUnitName
                        })
                        .Select(it => new CrystalRegisterBillWithGSTDTO
                        {
                            DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vPartyName,
                            RefNo = it.Key.vRefNo,
                            DOC = it.Key.iShowID,
                            Item = it.Key.vItemFullName,
                            BillType = "",
                            UnitName = it.Key.vUnitName,
                            Qty = it.Sum(ac => ac.dQty),
                            Rate = it.Average(ac => ac.dRate),
                            Welmerio = it.Sum(ac => ac.dProductValue),
                            Discount = it.Sum(ac => ac.dDiscountTotal),
                            Taxable = it.Sum(ac => ac.dTaxableValue),
                            Tax = 0,
                            CGST = it.Sum(ac => ac.dCGSTAmount),
                            SGST = it.Sum(ac => ac.dSGSTAmount),
                            IGST = it.Sum(ac => ac.dIGSTAmount),
                            CESS = it.Sum(ac => ac.dCessAmount),
                            Term = 0,
                            Net = it.Sum(ac => ac.dNetTotal)


                        });
        }
    }
}
