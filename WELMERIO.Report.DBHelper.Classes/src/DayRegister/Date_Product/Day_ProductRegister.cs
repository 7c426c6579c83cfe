/*
 * Builds product-by-date register rows. Each override takes a sequence of bill lines and groups
 * them by item name and unit pair, plus a day, month or document key. It then turns every group
 * into one CrystalRegisterBillDTO. Quantity, value, discount, taxable, tax, term and net are group
 * sums, each scaled by a FieldMultipliyers factor that is looked up from that same sum.
 * IsReportInSecUnit decides whether quantity and unit name come from the secondary or the primary
 * unit. All four methods return lazy LINQ queries, so the input sequence must stay unchanged until
 * the rows are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.CodeEngine;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product
{
    /// <summary>
    /// Supplies only the four grouping overrides; everything else this handler does comes from
    /// DayRegisterHandlerBase.
    /// </summary>
    public class Day_ProductRegister : DayRegisterHandlerBase 
    {
        #region Constructor
        /// <summary>
        /// Forwards all arguments to the base constructor unchanged, inserting the constant true
        /// before dbh; no state of its own is set here.
        /// </summary>
        public Day_ProductRegister(eMainReportType eMReportType,
            eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill,WELMERIO.Shared.SQLClient.DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }
        #endregion

        /// <summary>
        /// Produces one row per calendar day, item and unit pair. The key uses Day, Month and Year
        /// rather than the full DateTime, so lines from the same day with different times merge,
        /// and DocDate is rebuilt at midnight. Rate divides the scaled value by the dMainQty total,
        /// not by the unit-selected Qty. For example, values 100 and 50 with dMainQty 3 and 2 give
        /// 150 / 5 = 30 when the multiplier is 1. A zero quantity total goes through
        /// MyConvertation.ConvertZeroToOne rather than an explicit check.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // If the argument is not an IEnumerable<BillItemDTO>, the cast gives null and GroupBy
            // throws ArgumentNullException. Nothing runs until the caller enumerates the result,
            // and each enumeration recomputes every sum.
            var lst = (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year, vItemFullName = it.vItemFullName, vSUnitName = it.vSUnitName, vPUnitName = it.vPUnitName }).Select(it => new CrystalRegisterBillDTO
                                            {
                                                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                                Group1 = it.Key.vItemFullName,
                                                BillType = billtype,
                                                Qty = IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) : it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                                                UnitName = IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
                                                Rate = (it.Sum(ac=>ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac=>ac.dProductValue)))/MyConvertation.ConvertZeroToOne(it.Sum(ac=>ac.dMainQty)),
                                                Welmerio = it.Sum(ac=>ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac=>ac.dProductValue)),
                                                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                                Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                                Tax = it.Sum(ac => ac.dTaxTotal)  * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                                Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                                Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                            }).OrderBy(it => it.DocDate, new CrystalRegisterBillDateSorter()).ThenBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter());
            // Sorting happens on enumeration: rows are ordered by DocDate through
            // CrystalRegisterBillDateSorter, and rows on the same date by item name through
            // CrystalRegisterBillDTOGroupSorter.
            return lst;
        }

        /// <summary>
        /// Collapses the whole input into one row per item and unit pair. Both unit names are in
        /// the key although only one is shown. So an item recorded with two different secondary
        /// units but the same primary unit yields two rows with the same visible UnitName when the
        /// report is in primary units.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Lines are grouped by item and unit pair only, and every row gets DocDate = new DateTime(),
            // which is DateTime.MinValue. The same item on different days therefore yields one row.
            // Because the dates always tie, the ordering effectively falls
            // to Group1 alone.
            var lst = (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { vItemFullName = it.vItemFullName, vPUnitName = it.vPUnitName, vSUnitName = it.vSUnitName }).Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(),
                Group1 = it.Key.vItemFullName,
                BillType = billtype,
                Qty = IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) : it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                UnitName = IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
                Rate = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / MyConvertation.ConvertZeroToOne(it.Sum(ac => ac.dMainQty)),
                Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
            }).OrderBy(it => it.DocDate, new CrystalRegisterBillDateSorter()).ThenBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter());
            // Each Sum call scans the group again; for example, dProductValue is summed four times
            // per row, twice in Rate and twice in Welmerio. The whole query also reruns on every
            // enumeration.
            return lst;
        }

        /// <summary>
        /// Rate here is set to 0 explicitly when the group's dMainQty total is 0, instead of
        /// dividing through ConvertZeroToOne as the daily and minimum queries do. Each multiplier
        /// is chosen from the unscaled sum it applies to, so Term's factor is looked up from
        /// discount plus tax combined, not from either part alone.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // Grouping by month and year only, so DocDate is pinned to the 1st of the month. For
            // example, lines from the 3rd and the 28th of March share one row dated 1 March.
            var lst = (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it => new { Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year, vItemFullName = it.vItemFullName, vSUnitName = it.vSUnitName, vPUnitName = it.vPUnitName }).Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vItemFullName,
                BillType = billtype,
                Qty = IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) : it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                UnitName = IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
                Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))

            });
            // No OrderBy is applied, so rows come out in the order LINQ to Objects GroupBy yields
            // them: by the first appearance of each month, item and unit key in the input.
            return lst;
        }

        /// <summary>
        /// Gives per-document detail: one row per document ID, day, item and unit pair, with the
        /// same scaled sums and the same zero-guarded Rate as the monthly query.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // iShowID is part of the key, so each document yields its own row per item, per day
            // and per unit pair. DOC carries that iShowID.
            var lst = (billDTO as IEnumerable<BillItemDTO>).GroupBy(it => new
                    {
                        Day = it.dteBillDocDate.Day,
                        Month = it.dteBillDocDate.Month,
                        Year = it.dteBillDocDate.Year,
                        vItemFullName = it.vItemFullName,
                        iShowID = it.iShowID,
                        vPUnitName = it.vPUnitName,
                        vSUnitName = it.vSUnitName
                    }).Select(it => new CrystalRegisterBillDTO
                    {
                        DOC = it.Key.iShowID,
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vItemFullName,
                        BillType = billtype,
                        Qty = IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) : it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                        UnitName = IsReportInSecUnit ? it.Key.vSUnitName : it.Key.vPUnitName,
                        Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                    }).OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
            // Ordering is by item name first and document ID second, both through custom
            // comparers. DocDate takes no part, so rows of one item from different days follow DOC
            // order only.
            return lst;
        }

    }
}
