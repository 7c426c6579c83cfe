/*
 * Turns bill item lines into report rows at three levels of detail: per calendar day, per month,
 * and per document within a day, each split by party category and product group. The three
 * overrides of the base handler each take a line collection, a bill type label and a multiplier
 * object, and they sum the same value fields within each group. Each summed field is scaled by a
 * factor that the multiplier object returns after being passed that same sum. The flag
 * IsReportInSecUnit from the base class picks between secondary-unit and primary-unit quantity.
 * The class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.PartyCategory
{
    /// <summary>
    /// Builds register rows from BillItemDTO lines, keyed by party category (Group1) and product
    /// group (Group2). The constructor always passes true to the base.
    /// </summary>
    public class PartyCategoryProductGroup_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards all its arguments to DayRegisterHandlerBase and adds no fields, so any setup
        /// work happens in the base constructor.
        /// </summary>
        public PartyCategoryProductGroup_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// Groups by date, category and product group, and does not sort, so rows come out in the
        /// order each key is first met in the input. Rate is the scaled product value divided by
        /// the raw dMainQty sum, not by the Qty chosen above. For example, with values 100 and 50,
        /// quantities 3 and 2 and a factor of 1, Rate is 150 / 5 = 30. A zero quantity total gives
        /// a Rate of 0 instead of dividing. Term is discount plus tax, scaled once on their
        /// combined sum. The query is deferred, so the sums run when the caller enumerates it and
        /// again on every later enumeration.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj)
        {
            // The input is cast with "as", so if it is not an IEnumerable<BillItemDTO> the cast
            // yields null and the query throws when it is enumerated. The same holds for the
            // monthly and per-document summaries.
            return (from it in (dailyDto as IEnumerable<BillItemDTO>)
                    group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyCategory, it.vPGroupName } into it
                    select new CrystalRegisterBillDTO
                    {
                        // Grouping on day, month and year gives one row per calendar date. The
                        // time of day is dropped from the key and from DocDate.
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vPartyCategory,
                        Group2 = it.Key.vPGroupName,
                        BillType = billtype,

                        Qty = (this.IsReportInSecUnit) ?
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) :
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                        Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty))),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                    });
        }
        /// <summary>
        /// Uses the same sums and Rate rule as the daily summary, but the key leaves out the day.
        /// All lines of one category and product group in a month merge into one row. Lines from
        /// March and April of the same year stay separate because both Month and Year are in the
        /// key.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj)
        {
            // The cast and the field formulas match the daily and per-document versions, and only
            // the key differs. A change to any field formula has to be made in all three methods
            // to keep the levels consistent.
            return (from it in (dtoObject as IEnumerable<BillItemDTO>)
                    group it by new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyCategory, it.vPGroupName } into it
                    select new CrystalRegisterBillDTO
                    {
                        // Rows are dated to the first of the month, so every March entry shows as
                        // 1 March.
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                        Group1 = it.Key.vPartyCategory,
                        Group2 = it.Key.vPGroupName,
                        BillType = billtype,
                        Qty = (this.IsReportInSecUnit)?
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)):
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                        Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty))),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                    });
        }
        /// <summary>
        /// Adding iShowID to the key keeps each document apart. Unlike the other two levels, the
        /// result is sorted: first by Group1 using CrystalRegisterBillDTOGroupSorter, then by DOC
        /// using CrystalRegisterBillDTO_DOCSorter, so the order is whatever those comparers define.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj)
        {
            // A document whose lines span two product groups yields two rows with the same DOC,
            // one for each Group2. Lines with the same iShowID on different days also stay apart,
            // because the date is part of the key.
            return (from it in (billDTO as IEnumerable<BillItemDTO>)
                    group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyCategory, it.vPGroupName,it.iShowID } into it
                    select new CrystalRegisterBillDTO
                    {
                        // DOC comes from the key, so every row here has it set. The daily and
                        // monthly rows never assign it and keep its default value.
                        DOC = it.Key.iShowID,
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vPartyCategory,
                        Group2 = it.Key.vPGroupName,
                        BillType = billtype,

                        Qty = (this.IsReportInSecUnit) ?
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) :
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                        Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty))),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                    }).OrderBy(it=>it.Group1,new CrystalRegisterBillDTOGroupSorter()).ThenBy(it=>it.DOC,new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
