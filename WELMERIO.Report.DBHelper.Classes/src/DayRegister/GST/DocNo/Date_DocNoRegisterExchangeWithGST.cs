/*
 * Builds GST register rows for exchange documents from the line-level rows that the stored
 * register base loads through the stored DBH. The rows are grouped at four levels: by day, by
 * month, by document, and by document and item. Each report method calls
 * GetGSTBillRegisteredDataWithItemDetails again, and it does so when the method runs. The grouping
 * and summing stay deferred until the caller enumerates the result. Every summed amount goes
 * through Math.Abs, so stored negative values come out as positive totals.
 */
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo
{
    public class Date_DocNoRegisterExchangeWithGST : IGSTReportRegister
    {
        /// <summary>
        /// Source of the row data. Every report method reads from it, and only through
        /// GetGSTBillRegisteredDataWithItemDetails.
        /// </summary>
        private GSTRegisterBase _bill;
        /// <summary>
        /// Handed unchanged to the register base on each call; this class never uses it directly.
        /// </summary>
        private WELMERIO.Shared.SQLClient.DBH _dbh;

        #region CONSTRUCTORS

        /// <summary>
        /// Stores both arguments without checking them. A null bill only fails when a report method
        /// runs, as a NullReferenceException.
        /// </summary>
        public Date_DocNoRegisterExchangeWithGST(GSTRegisterBase bill, WELMERIO.Shared.SQLClient.DBH dbh)
        {
            _bill = bill;
            _dbh = dbh;
        }
        #endregion

        #region INTERFACE IMPLEMENTATION
        /// <summary>
        /// One row per calendar date. Math.Abs applies to each group's sum, not to each row. For
        /// example, two rows on one date with Net 100 and -30 give Net 70, not 130. Two rows with
        /// Net -100 and -50 give 150.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary()
        {
            IEnumerable<CrystalRegisterBillWithGSTDTO> summary = from bill
                                                                     in _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh)
                                                                 group bill by new
                                                                 {
                                                                     // Grouping on the date parts drops the time of day,
                                                                     // so rows on the same date with different times fall
                                                                     // into one group.
                                                                     Day = bill.dteDocDate.Day,
                                                                     Month = bill.dteDocDate.Month,
                                                                     Year = bill.dteDocDate.Year,
                                                                 } into grp
                                                                 select new CrystalRegisterBillWithGSTDTO()
                                                                        {
                                                                     // Rebuilt from the key, so DocDate is always at
                                                                     // midnight. Group1 and BillType are left empty, and
                                                                     // Tax and Term are fixed at zero rather than summed.
                                                                     DocDate = new DateTime(grp.Key.Year, grp.Key.Month, grp.Key.Day),
                                                                     Group1 = "",
                                                                     BillType = "",
                                                                     Qty = Math.Abs(grp.Sum(ac => ac.dQty)),
                                                                     Welmerio = Math.Abs(grp.Sum(ac => ac.dProductValue)),
                                                                     Discount =Math.Abs( grp.Sum(ac => ac.dDiscountTotal)),
                                                                     Taxable = Math.Abs(grp.Sum(ac => ac.dTaxableValue)),
                                                                     Tax = 0,
                                                                     CGST = Math.Abs(grp.Sum(ac => ac.dCGSTAmount)),
                                                                     SGST = Math.Abs(grp.Sum(ac => ac.dSGSTAmount)),
                                                                     IGST = Math.Abs(grp.Sum(ac => ac.dIGSTAmount)),
                                                                     CESS = Math.Abs(grp.Sum(ac => ac.dCessAmount)),
                                                                     Term = 0,
                                                                     Net = Math.Abs(grp.Sum(ac => ac.dNetTotal)),
                                                                 };
            // The query is returned unevaluated. Enumerating it twice repeats the grouping over
            // the same source sequence.
            return summary;
        }

        /// <summary>
        /// One row per month and year. A March row from one year and a March row from another stay
        /// in separate groups because Year is part of the key.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary()
        {
            IEnumerable<CrystalRegisterBillWithGSTDTO> summary =
                 from bill
                 in _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh)
                 group bill by new
                     {
                     Month = bill.dteDocDate.Month,
                     Year = bill.dteDocDate.Year,
                 } into grp
                 select new CrystalRegisterBillWithGSTDTO()
                        {
                     // The day is fixed to 1, so each row's DocDate marks the first of its month.
                     DocDate = new DateTime(grp.Key.Year, grp.Key.Month, 1),
                     Group1 = "",
                     BillType = "",
                     Qty = Math.Abs(grp.Sum(ac => ac.dQty)),
                     Welmerio = Math.Abs(grp.Sum(ac => ac.dProductValue)),
                     Discount = Math.Abs(grp.Sum(ac => ac.dDiscountTotal)),
                     Taxable = Math.Abs(grp.Sum(ac => ac.dTaxableValue)),
                     Tax = 0,
                     CGST = Math.Abs(grp.Sum(ac => ac.dCGSTAmount)),
                     SGST = Math.Abs(grp.Sum(ac => ac.dSGSTAmount)),
                     IGST = Math.Abs(grp.Sum(ac => ac.dIGSTAmount)),
                        CESS =Math.Abs( grp.Sum(ac => ac.dCessAmount)),
                        Term = 0,
                        Net =Math.Abs( grp.Sum(ac => ac.dNetTotal)),
                    };
            return summary;
        }

        /// <summary>
        /// One row per document. The key also holds the bill totals, party name and reference
        /// number. If two rows of one document differed in any of these, they would come out as
        /// separate rows.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems()
        {
            IEnumerable<CrystalRegisterBillWithGSTDTO> summary =
                 from bill
                 in _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh)
                 group bill by new
                 {
                     Day = bill.dteDocDate.Day,
                     Month = bill.dteDocDate.Month,
                     Year = bill.dteDocDate.Year,
                     DOC = bill.iShowID,
                     BillNetTotal = bill.dBillNetTotal,
                     BillTermTotal = bill.dBillTermTotal,
                     PartyName = bill.vPartyName,
                     RefNo=bill.vRefNo
                 } into grp
                 select new CrystalRegisterBillWithGSTDTO()
                        {
                     // Party name goes into Group1. BillNetTotal and BillTermTotal only shape the
                     // grouping and are not copied to the output.
                     DocDate = new DateTime(grp.Key.Year, grp.Key.Month, grp.Key.Day),
                     Group1 = grp.Key.PartyName,
                     RefNo=grp.Key.RefNo,
                     DOC = grp.Key.DOC,
                     BillType = "",
                     Qty = Math.Abs(grp.Sum(ac => ac.dQty)),
                     Welmerio = Math.Abs(grp.Sum(ac => ac.dProductValue)),
                     Discount = Math.Abs(grp.Sum(ac => ac.dDiscountTotal)),
                     Taxable = Math.Abs(grp.Sum(ac => ac.dTaxableValue)),
                     Tax = 0,
                     CGST = Math.Abs(grp.Sum(ac => ac.dCGSTAmount)),
                     SGST = Math.Abs(grp.Sum(ac => ac.dSGSTAmount)),
                     IGST = Math.Abs(grp.Sum(ac => ac.dIGSTAmount)),
                        CESS = Math.Abs(grp.Sum(ac => ac.dCessAmount)),
                        Term = 0,
                        Net = Math.Abs(grp.Sum(ac => ac.dNetTotal)),
                    };
            // Each call rebuilds the query from a fresh call to the register base.
            return summary;
        }
      
        /// <summary>
        /// One row per item and unit within a document, so the same item in two units gives two
        /// rows. Tax is never assigned here. Rate is a plain mean of the rows' rates, with no
        /// Math.Abs and no weighting by quantity. For example, rates 10 and 20 with quantities 1
        /// and 3 give 15, not 17.5.
        /// </summary>
        public IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems()
        {
            IEnumerable<CrystalRegisterBillWithGSTDTO> summary =
                 from bill
                 in _bill.GetGSTBillRegisteredDataWithItemDetails(_dbh)
                 group bill by new
                 {
                     Day = bill.dteDocDate.Day,
                     Month = bill.dteDocDate.Month,
                     Year = bill.dteDocDate.Year,
                     DOC = bill.iShowID,
                     BillNetTotal = bill.dBillNetTotal,
                     BillTermTotal = bill.dBillTermTotal,
                     PartyName=bill.vPartyName,
                     RefNo=bill.vRefNo,
                     ItemName=bill.vItemFullName,
                     UnitName=bill.vUnitName
                 } into grp
                 select new CrystalRegisterBillWithGSTDTO()
                        {
                     // Date, party, reference, document, item and unit all come straight from the
                     // group key. Only the amounts, quantity and rate are computed from the
                     // grouped rows.
                     DocDate = new DateTime(grp.Key.Year, grp.Key.Month, grp.Key.Day),
                     Group1 = grp.Key.PartyName,
                     RefNo = grp.Key.RefNo,
                     DOC = grp.Key.DOC,
                     Item = grp.Key.ItemName,
                     BillType = "",
                     Welmerio = Math.Abs(grp.Sum(ac => ac.dProductValue)),
                     Discount = Math.Abs(grp.Sum(ac => ac.dDiscountTotal)),
                     Taxable = Math.Abs(grp.Sum(ac => ac.dTaxableValue)),
                     UnitName=grp.Key.UnitName,
                     Qty = Math.Abs(grp.Sum(ac => ac.dQty)),
                     Rate = grp.Average(ac => ac.dRate),
                     CGST = Math.Abs(grp.Sum(ac => ac.dCGSTAmount)),
                     SGST = Math.Abs(grp.Sum(ac => ac.dSGSTAmount)),
                     IGST = Math.Abs(grp.Sum(ac => ac.dIGSTAmount)),
                    CESS =Math.Abs( grp.Sum(ac => ac.dCessAmount)),
                    Term = 0,
                    Net = Math.Abs(grp.Sum(ac => ac.dNetTotal)),
                    };
            // As in the other methods, the sums run only when the result is enumerated.
            return summary;
        }
        #endregion
    }
}
