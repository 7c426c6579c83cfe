/*
 * Turns bill item rows into register rows keyed by bill ledger, at four levels: per calendar day,
 * over the whole input, per month, and per document within a day. Each summary override casts its
 * generic input to a sequence of BillItemDTO, groups it, and sums product value, discount, taxable
 * value, tax and net. It then multiplies each sum by a factor that FieldMultipliyers returns for
 * that same sum. Term is discount plus tax and is scaled the same way. Only detailsWithoutItems
 * sorts its rows; the other methods keep GroupBy's order, which follows the first appearance of
 * each key.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;

using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Ledger
{

    /// <summary>
    /// This handler produces register rows grouped by bill ledger, with each amount already scaled
    /// by the sign multipliers.
    /// </summary>
    public class Day_BillLedgerRegister : DayRegisterHandlerBase
    {

        /// <summary>
        /// Forwards every argument to DayRegisterHandlerBase and inserts a literal true as the
        /// fifth argument; this class keeps no state of its own.
        /// </summary>
        public Day_BillLedgerRegister(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh) { }

        /// <summary>
        /// The query is deferred, so nothing runs until the result is enumerated. Each sum is
        /// recomputed wherever it appears in the projection.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // The `as` cast gives null for any other element type, and GroupBy then throws
            // ArgumentNullException. The `dailyDto` argument must therefore be a sequence of
            // BillItemDTO.
            return (dailyDto as IEnumerable<BillItemDTO>)
                 .GroupBy(it => new { vBillLedger = it.vBillLedger, Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year })
                 .Select(it => new CrystalRegisterBillDTO
                 {
                     DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                     Group1 = it.Key.vBillLedger,
                     Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))   ,
                     Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal))   ,
                     Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue))  ,
                     Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal))  ,
                     Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))   ,
                     Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))  ,
                     BillType = billtype
                 });

        }

        /// <summary>
        /// Yields one row per ledger across the whole input, whatever the dates, so DocDate is
        /// never assigned here. For example, one ledger with items in two different months still
        /// gives a single row that sums both.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Worked case for Term, which is the same in every method: if a group has discount 10
            // and tax 18, the sum 28 is passed to GetTermMultipliyer and the result multiplies 28.
            // The factor is chosen from the group total, not from each item.
            return (dailyDto as IEnumerable<BillItemDTO>)
                .GroupBy(it => new { vBillLedger = it.vBillLedger })
                .Select(it => new CrystalRegisterBillDTO
                {
                    Group1 = it.Key.vBillLedger,
                    Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))   ,
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal))   ,
                    Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue))  ,
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal))  ,
                    Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))   ,
                    Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))  ,
                    BillType = billtype
                });
        }

        /// <summary>
        /// Yields one row per ledger and calendar month, and the row's date is set to the 1st of
        /// that month. Items dated the 14th and the 27th of one month become one row dated the 1st.
        /// The key holds Year, so the same month in different years stays apart.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // Like the other methods, this needs dtoObject to be a sequence of BillItemDTO; any
            // other type makes the cast null and GroupBy throws.
            return (dtoObject as IEnumerable<BillItemDTO>)
                .GroupBy(it => new { vBillLedger = it.vBillLedger, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year })
                .Select(it => new CrystalRegisterBillDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                    Group1 = it.Key.vBillLedger,
                    Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))  ,
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal))  ,
                    Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue))  ,
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal))  ,
                    Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))  ,
                    Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))  ,
                    BillType = billtype
                });


        }

        /// <summary>
        /// Grouping matches dailySummry plus the document number, which fills DOC. Rows are sorted
        /// by Group1 using CrystalRegisterBillDTOGroupSorter, then by DOC using
        /// CrystalRegisterBillDTO_DOCSorter. The sort still runs only when the result is
        /// enumerated. It then buffers every grouped row before it yields the first one. OrderBy is
        /// stable, so rows those comparers rank equal keep their grouped order.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // The key adds iShowID to the ledger and calendar day, so each document yields one row
            // per ledger and day. The same iShowID on two dates gives two rows.
            return (billDTO as IEnumerable<BillItemDTO>)
                .GroupBy(it => new { vBillLedger = it.vBillLedger, Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year, iShowID = it.iShowID })
                 .Select(it => new CrystalRegisterBillDTO
                 {
                     DOC = it.Key.iShowID,
                     DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                     Group1 = it.Key.vBillLedger,
                     Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))   ,
                     Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal))   ,
                     Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue))   ,
                     Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal))   ,
                     Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal))   ,
                     Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))   ,
                     BillType = billtype
                 }).OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC,new CrystalRegisterBillDTO_DOCSorter());

        }

    }

}
