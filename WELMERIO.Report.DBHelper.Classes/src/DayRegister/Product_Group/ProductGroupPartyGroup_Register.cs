/*
 * Turns bill line items into register rows keyed by product group (Group1) and party group
 * (Group2), overriding the daily, monthly and per-document summaries of DayRegisterHandlerBase.
 * Each of the three methods casts its input to BillItemDTO items, groups them and emits one
 * CrystalRegisterBillDTO per group. The totals in each row are group sums scaled by factors taken
 * from the FieldMultipliyers object. Results are deferred LINQ queries, so the grouping runs again
 * on every enumeration.
 */
using System;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System.Collections.Generic;
namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Product_Group
{
    public class ProductGroupPartyGroup_Register: DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes its arguments through to the base along with a fixed true flag, and keeps no
        /// state of its own.
        /// </summary>
        public ProductGroupPartyGroup_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh) :base(eMReportType, reportType, bill, returnBill,true,dbh)  {
       
        }
        /// <summary>
        /// Produces one row per calendar day, product group and party group; the time of day on
        /// dteBillDocDate is dropped. If dailyDto is not an IEnumerable&lt;BillItemDTO&gt;, the
        /// `as` cast yields null and GroupBy throws ArgumentNullException once the query is built.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Each multiplier is looked up by passing in the very sum it scales, so a group's sign
            // or size can pick its factor. Qty sums dMainQtySU or dMainQtyPU depending on
            // IsReportInSecUnit, but Rate always divides by the dMainQty sum. For example, lines
            // with dProductValue 100 and 50 and a dMainQty total of 3 give Rate 150/3 = 50 if the
            // multiplier for 150 is 1. A dMainQty total of 0 gives Rate 0 instead of dividing by
            // zero. Term adds the discount and tax sums before scaling them by its own multiplier.
            // A null party group becomes "NOT APPLICABLE".
            return (dailyDto as IEnumerable<BillItemDTO>)
                          .GroupBy(it => new { Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year, GroupName = it.vPGroupName, Item_Group=it.vPartyGroup })
                          .Select(it =>
                          new CrystalRegisterBillDTO
                          {
                              DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                              Group1 = it.Key.GroupName,
                              Group2=it.Key.Item_Group==null?"NOT APPLICABLE":it.Key.Item_Group,
                              BillType = billtype,
                              Qty = IsReportInSecUnit ? (it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))) : (it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))),
                              Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
                              Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                              Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                              Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                              Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                              Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                              Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                          }
                          );
        }

        /// <summary>
        /// Uses the same columns and scaling as the daily summary, but groups by month and year
        /// only. This merges every day of a month into one row per product group and party group.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // DocDate is pinned to the 1st of the month because the day is not part of the key.
            // Like the daily summary, this query adds no ordering.
            return (dtoObject as IEnumerable<BillItemDTO>)
                              .GroupBy(it => new { Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year, GroupName = it.vPGroupName, Item_Group = it.vPartyGroup })
                              .Select(it => new CrystalRegisterBillDTO
                              {
                                  DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                                  Group1 = it.Key.GroupName,
                                  Group2 = it.Key.Item_Group == null ? "NOT APPLICABLE" : it.Key.Item_Group,
                                  BillType = billtype,
                                  Qty = IsReportInSecUnit ? (it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))) : (it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))),
                                  Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
                                  Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                  Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                  Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                  Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                  Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                  Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                              });
        }

        /// <summary>
        /// Adds iShowID to the daily key, giving one row per document per day, product group and
        /// party group. Unlike the two summaries, this output is sorted.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // The group variable reuses the range name `it`, so inside select `it` refers to the
            // grouping, not to a single line item.
            return (from it in billDTO as IEnumerable<BillItemDTO>
                    group it by new { Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year, GroupName = it.vPGroupName, Item_Group = it.vPartyGroup, SHowId = it.iShowID } into it
                    select new CrystalRegisterBillDTO
                    {
                        // DOC carries iShowID so the final ThenBy can order documents inside each
                        // Group1 with CrystalRegisterBillDTO_DOCSorter, after
                        // CrystalRegisterBillDTOGroupSorter has ordered the groups themselves.
                        DOC = it.Key.SHowId,
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.GroupName,
                        Group2 = it.Key.Item_Group == null ? "NOT APPLICABLE" : it.Key.Item_Group,
                        BillType = billtype,
                        Qty = IsReportInSecUnit ? (it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))) : (it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))),
                        Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty)),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                    }).OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());

        }

    }

}
