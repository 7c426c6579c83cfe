/*
 * Builds product-by-agent register rows from bill item lines at three levels of detail: per day,
 * per month and per document. Each override takes the lines as a generic T, casts them to
 * IEnumerable<BillItemDTO>, groups them and folds each group into one CrystalRegisterBillDTO, with
 * the item name as Group1 and the agent name as Group2. Every quantity and money field is the
 * group's sum scaled by a factor that mulobj returns for that same sum. The base class's
 * IsReportInSecUnit chooses between primary and secondary unit quantities. The results are
 * deferred LINQ queries, so nothing is summed until the caller enumerates them.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Product
{
    public class ProductAgent_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes true as the base constructor's fifth argument and hands the bill and return-bill
        /// registers straight to the base class.
        /// </summary>
        public ProductAgent_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh) : base(eMReportType, reportType, bill, returnBill, true, dbh) { }

        /// <summary>
        /// If dailyDto is not an IEnumerable&lt;BillItemDTO&gt;, the as cast yields null and
        /// GroupBy throws ArgumentNullException.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Grouping on Day, Month and Year ignores the time of day, so lines for one item and
            // agent at 09:00 and 17:00 on the same date merge into one row. Both unit names are in
            // the key, so lines that differ only in the unit not shown still give separate rows.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it=>new {it.dteBillDocDate.Day,it.dteBillDocDate.Month,it.dteBillDocDate.Year,it.vItemFullName,it.vAgentName,it.vSUnitName,it.vPUnitName })
                .Select(it => { var retVal = new CrystalRegisterBillDTO() { DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day), Group1 = it.Key.vItemFullName, Group2 = it.Key.vAgentName, BillType = billtype };
                    // Each sum is also passed to its multiplier getter, so the factor can depend
                    // on the total itself. IsReportInSecUnit is read when the query is enumerated,
                    // not when it is built. With PU quantities 4 and 6 and a factor of 1, Qty is
                    // 10.
                    retVal.Qty = (IsReportInSecUnit == false) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)):it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU));
                    retVal.UnitName = (IsReportInSecUnit == false) ? it.Key.vPUnitName:it.Key.vSUnitName;
                    // Because Rate uses the welmerio factor, it equals Welmerio divided by the
                    // summed dMainQty.
                    retVal.Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty));

                    retVal.Welmerio =it.Sum(ac => ac.dProductValue)*mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
                    retVal.Discount = it.Sum(ac=>ac.dDiscountTotal)*mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)); 
                    retVal.Taxable = it.Sum(ac => ac.dTaxableValue)*mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
                    retVal.Tax = it.Sum(ac=>ac.dTaxTotal)*mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
                    // Term adds the discount and tax totals before applying its own factor,
                    // independent of the Discount and Tax factors. For example, discount 30 plus
                    // tax 45 with a factor of 1 gives 75.
                    retVal.Term = (it.Sum(ac=>ac.dDiscountTotal)+it.Sum(ac => ac.dTaxTotal))*mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal)+it.Sum(ac => ac.dTaxTotal));
                    // Net comes from dNetTotal as stored on the lines and is not rebuilt from
                    // Taxable and Tax here.
                    retVal.Net = it.Sum(ac => ac.dNetTotal)*mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));                    
                    return retVal; 
                });
        }

        /// <summary>
        /// Uses the same aggregation as dailySummry, but the key drops the day, so a month's lines
        /// for one item, agent and unit pair collapse into a single row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vItemFullName, it.vAgentName, it.vPUnitName, it.vSUnitName })
               .Select(it => {
                   // DocDate is pinned to day 1, so lines from the 3rd and the 28th of a month
                   // both report under that month's first day.
                   var retVal = new CrystalRegisterBillDTO() { DocDate = new DateTime(it.Key.Year, it.Key.Month, 1), Group1 = it.Key.vItemFullName, Group2 = it.Key.vAgentName, BillType = billtype}; 
                   retVal.Qty = (IsReportInSecUnit == false) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU));
                   retVal.UnitName = (IsReportInSecUnit == false) ? it.Key.vPUnitName : it.Key.vSUnitName;
                   retVal.Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty));
                   retVal.Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
                   retVal.Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
                   retVal.Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
                   retVal.Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
                   retVal.Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
                   retVal.Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));
                   return retVal;
               });
        }

        /// <summary>
        /// Adds iShowID to the daily key, which gives one row per document, item and agent, with
        /// the show ID stored in DOC.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // The rows are ordered by Group1 using CrystalRegisterBillDTOGroupSorter and then by
            // DOC using CrystalRegisterBillDTO_DOCSorter, so the output order comes from those
            // comparers rather than from the input order.
            return (billDTO as IEnumerable<BillItemDTO>)
                .GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vItemFullName, it.vAgentName, it.iShowID, it.vSUnitName, it.vPUnitName })
                .Select(it =>
                {
                    var retVal = new CrystalRegisterBillDTO() { DOC = it.Key.iShowID, DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day), Group1 = it.Key.vItemFullName, Group2 = it.Key.vAgentName, BillType = billtype };

                    retVal.Qty = (IsReportInSecUnit == false) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU));
                    retVal.UnitName = (IsReportInSecUnit == false) ? it.Key.vPUnitName : it.Key.vSUnitName;

                    // Rate is welmerio value over the summed dMainQty, not over the shown PU or SU
                    // quantity, and a zero total quantity gives a rate of 0 rather than a division
                    // error. For example, a value of 500 over a quantity of 20 with a welmerio
                    // multiplier of 1 gives 25.
                    retVal.Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty));
                    retVal.Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
                    retVal.Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
                    retVal.Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
                    retVal.Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
                    retVal.Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
                    retVal.Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));
                    return retVal;
                }).OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
