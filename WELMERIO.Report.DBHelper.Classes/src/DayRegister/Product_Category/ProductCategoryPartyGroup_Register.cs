/*
 * Turns bill-item rows into register rows keyed by vSGroupName and vPartyCategory, at three
 * levels: per day, per month, and per day and document. Each override casts its generic input to a
 * sequence of BillItemDTO and groups it with LINQ. It then builds one CrystalRegisterBillDTO per
 * group, whose amounts are group sums each scaled by the matching factor from the
 * FieldMultipliyers argument. IsReportInSecUnit, inherited from the base, picks which quantity
 * column is summed. Results are deferred queries, evaluated only when enumerated.
 */
using WELMERIO.Report.ReportingBase.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Product_Category
{
    /// <summary>
    /// Register handler whose rows carry the item's vSGroupName as Group1 and its vPartyCategory as
    /// Group2.
    /// </summary>
    public class ProductCategoryPartyGroup_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards every argument to DayRegisterHandlerBase, adding a fixed true for the base's
        /// extra flag; the class keeps no state of its own.
        /// </summary>
        public ProductCategoryPartyGroup_Register(eMainReportType eMReportType, eReportType reportType,
            DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh) : base(eMReportType, reportType, bill, returnBill,
                true, dbh)
        {
        }

        /// <summary>
        /// Daily summary: one row per calendar day, vSGroupName and vPartyCategory. The key uses
        /// Day, Month and Year rather than the whole DateTime, so time of day is dropped and items
        /// from the same date fall together.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T> (T dailyDto, string billtype,
            FieldMultipliyers mulobj)
        {
            // If dailyDto is not an IEnumerable<BillItemDTO>, the as cast yields null and GroupBy
            // throws ArgumentNullException. Grouping and all sums are redone on each enumeration,
            // and rows come out in the order each key first appears in the input.
            return
                (dailyDto as IEnumerable<BillItemDTO>).GroupBy(
                    it =>
                        new
                        {
                            it.dteBillDocDate.Day,
                            it.dteBillDocDate.Month,
                            it.dteBillDocDate.Year,
                            it.vSGroupName,
                            it.vPartyCategory
                        })
                    .Select(it =>
                    {
                        var crd = new CrystalRegisterBillDTO
                        {
                            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vSGroupName
                        };
                        // A null category forms its own group and is labelled NOT APPLICABLE in
                        // the output rather than left blank.
                        crd.Group2 = it.Key.vPartyCategory == null ? "NOT APPLICABLE" : it.Key.vPartyCategory;
                        crd.BillType = billtype;
                        // When IsReportInSecUnit is true the dMainQtySU sum is used, otherwise
                        // dMainQtyPU; the factor is given the same sum it scales, as with every
                        // factor below.
                        crd.Qty = !IsReportInSecUnit
                            ? it.Sum(ac => ac.dMainQtyPU)*
                              mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))
                            : it.Sum(ac => ac.dMainQtySU)*
                              mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU));
                        // A zero main quantity gives a rate of 0 instead of dividing by zero. Only
                        // the numerator carries the welmerio multiplier, so the rate takes its sign
                        // from it. For example, a value of 500 over a quantity of 4 with a factor
                        // of -1 gives -125.
                        crd.Rate = it.Sum(ac => ac.dMainQty) == 0
                            ? 0
                            : it.Sum(ac => ac.dProductValue)*
                              mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))/
                              it.Sum(ac => ac.dMainQty);
                        // Welmerio is the Rate numerator without the division, so Rate equals
                        // Welmerio divided by the dMainQty sum whenever that sum is non-zero.
                        crd.Welmerio = it.Sum(ac => ac.dProductValue)*
                                    mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
                        // Discount, Taxable and Tax each scale their own column sum by their own
                        // factor, so each column can be scaled independently of the others.
                        crd.Discount = it.Sum(ac => ac.dDiscountTotal)*
                                       mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
                        crd.Taxable = it.Sum(ac => ac.dTaxableValue)*
                                      mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
                        crd.Tax = it.Sum(ac => ac.dTaxTotal)*
                                  mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
                        // Term adds the discount and tax sums before scaling, and its factor sees
                        // that combined figure; for example discount 20 and tax 45 give 65 times
                        // GetTermMultipliyer(65), which need not equal Discount plus Tax when
                        // their factors differ.
                        crd.Term = (it.Sum(ac => ac.dDiscountTotal) +
                                   it.Sum(ac => ac.dTaxTotal))*
                                   mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
                        // Net comes from the summed dNetTotal column, not from Taxable plus Tax.
                        crd.Net = it.Sum(ac => ac.dNetTotal)*
                                  mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));
                        return crd;
                    });
        }

        /// <summary>
        /// Monthly summary: the same fields as the daily version, but the key drops Day, so all
        /// items of one month with the same group and category collapse into one row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T> (T dtoObject, string billtype,
            FieldMultipliyers mulobj)
        {
            return
                (dtoObject as IEnumerable<BillItemDTO>).GroupBy(
                    it =>
                        new
                        {
                            it.dteBillDocDate.Month,
                            it.dteBillDocDate.Year,
                            it.vSGroupName,
                            it.vPartyCategory
                        })
                    .Select(it =>
                    {
                        // The row is dated the first of its month; items on days 3 and 17 of one
                        // month both land in a single row dated day 1.
                        var crd = new CrystalRegisterBillDTO
                        {
                            DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                            Group1 = it.Key.vSGroupName
                        };
                        crd.Group2 = it.Key.vPartyCategory == null ? "NOT APPLICABLE" : it.Key.vPartyCategory;
                        crd.BillType = billtype;
                        crd.Qty = !IsReportInSecUnit
                            ? it.Sum(ac => ac.dMainQtyPU) *
                              mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))
                            : it.Sum(ac => ac.dMainQtySU) *
                              mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU));
                        // Rate is a weighted average over the whole month, not a mean of daily
                        // rates: values 300 over quantity 2 and 100 over quantity 8 give 400 / 10
                        // = 40 before scaling.
                        crd.Rate = it.Sum(ac => ac.dMainQty) == 0
                            ? 0
                            : it.Sum(ac => ac.dProductValue) *
                              mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) /
                              it.Sum(ac => ac.dMainQty);
                        crd.Welmerio = it.Sum(ac => ac.dProductValue) *
                                    mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
                        crd.Discount = it.Sum(ac => ac.dDiscountTotal) *
                                       mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
                        crd.Taxable = it.Sum(ac => ac.dTaxableValue) *
                                      mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
                        crd.Tax = it.Sum(ac => ac.dTaxTotal) *
                                  mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
                        crd.Term = (it.Sum(ac => ac.dDiscountTotal) +
                                   it.Sum(ac => ac.dTaxTotal))*
                                   mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
                        crd.Net = it.Sum(ac => ac.dNetTotal) *
                                  mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));
                        return crd;
                    });
        }


        /// <summary>
        /// Detailed listing: adds iShowID to the daily key, so each document gets its own row per
        /// day, group and category, with that document's items summed.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T> (T billDTO, string billtype,
            FieldMultipliyers mulobj)
        {
            return  (billDTO as IEnumerable<BillItemDTO>).GroupBy(
                    it =>
                        new
                        {
                            it.dteBillDocDate.Day,
                            it.dteBillDocDate.Month,
                            it.dteBillDocDate.Year,
                            it.vSGroupName,
                            it.vPartyCategory,
                            it.iShowID
                        })
                    .Select(it =>
                    {
                        // DOC carries the iShowID key so the later sort and the report can tell
                        // documents apart.
                        var crd = new CrystalRegisterBillDTO
                        {
                            DOC = it.Key.iShowID,
                            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vSGroupName
                        };
                        crd.Group2 = it.Key.vPartyCategory == null ? "NOT APPLICABLE" : it.Key.vPartyCategory;
                        crd.BillType = billtype;
                        crd.Qty = !IsReportInSecUnit
                            ? it.Sum(ac => ac.dMainQtyPU) *
                              mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU))
                            : it.Sum(ac => ac.dMainQtySU) *
                              mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU));
                        crd.Rate = it.Sum(ac => ac.dMainQty) == 0
                            ? 0
                            : it.Sum(ac => ac.dProductValue) *
                              mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) /
                              it.Sum(ac => ac.dMainQty);
                        crd.Welmerio = it.Sum(ac => ac.dProductValue) *
                                    mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue));
                        crd.Discount = it.Sum(ac => ac.dDiscountTotal) *
                                       mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal));
                        crd.Taxable = it.Sum(ac => ac.dTaxableValue) *
                                      mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue));
                        crd.Tax = it.Sum(ac => ac.dTaxTotal) *
                                  mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal));
                        crd.Term = (it.Sum(ac => ac.dDiscountTotal) +
                                   it.Sum(ac => ac.dTaxTotal))*
                                   mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal));
                        crd.Net = it.Sum(ac => ac.dNetTotal) *
                                  mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal));
                        // Unlike the two summaries, this result is sorted: by Group1 with
                        // CrystalRegisterBillDTOGroupSorter, then by DOC with
                        // CrystalRegisterBillDTO_DOCSorter. OrderBy is stable, so rows that tie on
                        // both keep their grouping order.
                        return crd;
                    }).OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(
                        it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
