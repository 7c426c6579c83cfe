/*
 * Turns bill item rows into report lines summed per product group, at four levels of detail: per
 * day, per month, over the whole input, and per document within a day. Each override casts its
 * input to IEnumerable<BillItemDTO>, groups it by a key, and builds one CrystalRegisterBillDTO per
 * group. Each summed figure is scaled by the factor that the FieldMultipliyers object returns for
 * that same sum. Only the per-document summary sorts its output; the others keep GroupBy's order,
 * in which each key first appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product_Group
{
    /// <summary>
    /// Set of days, summation on:
    /// Group by date and ProductGroup
    /// Group by ShowID and ProductGroup
    /// Group by ProductGroup only
    /// </summary>
    public class Day_ProductGroupRegister : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards every argument to the base constructor unchanged, adding a fixed true as its
        /// fifth argument; the class keeps no state of its own.
        /// </summary>
        public Day_ProductGroupRegister(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// One row per calendar day and product group. If dailyDto is not an
        /// IEnumerable&lt;BillItemDTO&gt;, the as cast yields null and GroupBy throws
        /// ArgumentNullException.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            return from it in (dailyDto as IEnumerable<BillItemDTO>)
                   group it by new
                   {
                       // Keying on day, month and year instead of the full DateTime drops the time
                       // of day, so items at 09:00 and 17:30 on the same date and group fall into
                       // one row.
                       it.dteBillDocDate.Day,
                       it.dteBillDocDate.Month,
                       it.dteBillDocDate.Year,
                       it.vPGroupName
                   } into it
                   select new CrystalRegisterBillDTO()
                   {
                       // Rebuilt from the key parts, so the row's date is always at midnight.
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1 = it.Key.vPGroupName,
                       BillType = billtype,

                       Qty = IsReportInSecUnit == false ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   };
        }

        /// <summary>
        /// One row per product group across the whole input, with no date split; the figures are
        /// built the same way as in the daily summary.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype,FieldMultipliyers mulobj)
        {
            return from it in (dailyDto as IEnumerable<BillItemDTO>)
                   group it by new
                   {
                       it.vPGroupName
                   } into it
                   select new CrystalRegisterBillDTO()
                   {
                       // A default DateTime, 1 January 0001, since these rows carry no real date.
                       DocDate = new DateTime(),
                       Group1 = it.Key.vPGroupName,
                       BillType = billtype,

                       Qty = IsReportInSecUnit == false ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer( it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal)* mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   };
        }

        /// <summary>
        /// One row per month and product group; time and day of month drop out of the key.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return from it in (dtoObject as IEnumerable<BillItemDTO>)
                   group it by new
                   {
                       it.dteBillDocDate.Month,
                       it.dteBillDocDate.Year,
                       it.vPGroupName
                   } into it
                   select new CrystalRegisterBillDTO()
                   {
                       // Rows are dated the first of their month, so items on 3 March and 28 March
                       // in one group give a single row dated 1 March.
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                       Group1 = it.Key.vPGroupName,
                       BillType = billtype,

                       Qty = IsReportInSecUnit == false ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   };
        }


        /// <summary>
        /// Like the daily summary, but iShowID is also in the key, so each document gets its own
        /// row per day and product group.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // Unlike the other summaries, the result is ordered by Group1 and then by DOC, using
            // the custom comparers CrystalRegisterBillDTOGroupSorter and
            // CrystalRegisterBillDTO_DOCSorter.
            return (from it in (billDTO as IEnumerable<BillItemDTO>)
                   group it by new
                   {
                       it.dteBillDocDate.Day,
                       it.dteBillDocDate.Month,
                       it.dteBillDocDate.Year,
                       it.vPGroupName,
                       it.iShowID
                   } into it
                   select new CrystalRegisterBillDTO()
                   {
                       // DOC carries the show ID from the group key, which is the value the
                       // secondary sort compares.
                       DOC = it.Key.iShowID,
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1 = it.Key.vPGroupName,
                       BillType = billtype,

                       Qty = IsReportInSecUnit == false ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   })
               .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                .ThenBy(c => c.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
