/*
 * Turns bill line items into register rows per product category, at four levels of detail: per
 * day, per month, per document within a day, and one overall row per category. Each of the four
 * overrides casts its input to a sequence of BillItemDTO, groups it by a date-and-category key,
 * and sums quantity, value, discount, taxable, tax and net for each group. Each sum is multiplied
 * by the factor that the passed FieldMultipliyers returns for that same sum. Each query runs
 * lazily, so both the multipliers and IsReportInSecUnit are read when the caller enumerates the
 * result.
 */
using System;
using System.Linq;

using System.Collections.Generic;


namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product_Category
{
    public class Day_ProductCategoryRegister : DayRegisterHandlerBase
    {
        /// <summary>
        /// Hands the bill and return-bill registers and the database helper straight to the base
        /// class, which keeps them along with a fixed true flag; this class adds no state of its
        /// own.
        /// </summary>
        public Day_ProductCategoryRegister(WELMERIO.Report.ReportingBase.Classes.eMainReportType eMReportType, WELMERIO.Report.ReportingBase.Classes.eReportType reportType,
            DayRegisterBase bill, DayRegisterBase returnBill, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        { }

        #region Calculations
        /// <summary>
        /// Builds one row for each calendar day and category.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // If T is not a sequence of BillItemDTO, the as cast yields null and GroupBy throws
            // ArgumentNullException. Rows come out in the order each key is first met in the
            // input, because this query applies no sort.
            return (from it in dailyDto as IEnumerable<BillItemDTO>
                    group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vSGroupName } into it
                    select new CrystalRegisterBillDTO
                    {
                        // The key uses only the day, month and year, so items from different times
                        // on the same day fall into one row, and DocDate is rebuilt at midnight of
                        // that day. Rate divides the multiplied product value by the summed
                        // dMainQty after ConvertZeroToOne, not by the PU or SU sum shown in Qty.
                        // For example, values summing to 500 with a multiplier of 1 and dMainQty
                        // summing to 20 give a Rate of 25. Term adds the discount and tax sums
                        // first, then applies one term multiplier to that combined total.
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vSGroupName,
                        BillType = billtype,
                        Qty = !IsReportInSecUnit ?
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),

                        Rate = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = (it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)))
                    }) as IEnumerable<CrystalRegisterBillDTO>;
        }


        /// <summary>
        /// Builds a single row for each category over the whole input, with no date split. The
        /// field sums match those in the daily method.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // The key is an anonymous type holding only vSGroupName. Items whose name is null
            // still form their own group, because anonymous-type equality compares member values
            // and accepts null.
            return (from it in dailyDto as IEnumerable<BillItemDTO>
                    group it by new { it.vSGroupName } into it
                    select new CrystalRegisterBillDTO
                    {
                        // The category is grouped across all days, so each category gives one
                        // row with the default date.
                        DocDate = new DateTime(),
                        Group1 = it.Key.vSGroupName,
                        BillType = billtype,

                        Qty = !IsReportInSecUnit ?
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),

                        Rate = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = (it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)))
                    }) as IEnumerable<CrystalRegisterBillDTO>;
        }

        /// <summary>
        /// Builds one row for each month and category. Its field sums match those in the daily
        /// method.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // The key omits the day, so every item from the same month and year, whatever its day,
            // goes into one row.
            return (from it in dtoObject as IEnumerable<BillItemDTO>
                    group it by new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vSGroupName } into it
                    select new CrystalRegisterBillDTO
                    {
                        // Sets DocDate to day 1 of the grouped month, so the report can sort or
                        // show the row by its month.
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                        Group1 = it.Key.vSGroupName,
                        BillType = billtype,
                        Qty = !IsReportInSecUnit ?
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),

                        Rate = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = (it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)))
                    }) as IEnumerable<CrystalRegisterBillDTO>;
        }

        /// <summary>
        /// Builds one row for each document number, day and category, so a document whose items
        /// span several categories yields one row per category. This is the only method of the four
        /// that sorts its output.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // iShowID is part of the key, so items from different documents on the same day and in
            // the same category stay in separate rows.
            return (from it in billDTO as IEnumerable<BillItemDTO>
                    group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vSGroupName, it.iShowID } into it
                    select new CrystalRegisterBillDTO
                    {
                        // DOC carries the document number from the key, and the final ordering
                        // uses it. Rows are sorted first by Group1 with
                        // CrystalRegisterBillDTOGroupSorter, then by DOC with
                        // CrystalRegisterBillDTO_DOCSorter. Rows with equal keys keep their input
                        // order, because OrderBy and ThenBy are stable sorts.
                        DOC = it.Key.iShowID,
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vSGroupName,
                        BillType = billtype,

                        Qty = !IsReportInSecUnit ?
                        it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                        it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),

                        Rate = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = (it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)))
                    })
                   .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                   .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
        #endregion
    }
}
