/*
 * Turns bill item rows into register rows that are grouped by product group and party category at
 * three levels: per day, per month, and per document within a day. Each override casts its generic
 * input to IEnumerable<BillItemDTO>, groups the items, and sums each money and quantity field. It
 * then scales each sum by the FieldMultipliyers it was given. The only inherited state the
 * grouping reads is IsReportInSecUnit, which picks whether Qty comes from the primary-unit or
 * secondary-unit quantity.
 */
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Product_Category
{
    /// <summary>
    /// Holds no fields of its own. It only supplies the three grouping queries, and everything else
    /// comes from DayRegisterHandlerBase.
    /// </summary>
    public class ProductCategoryPartyCategory_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes every argument straight to the base constructor, with the literal true inserted
        /// as the fifth argument between returnBill and dbh.
        /// </summary>
        public ProductCategoryPartyCategory_Register(eMainReportType eMReportType, eReportType reportType,
                                                   DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// Every multiplier is picked from the same summed value it scales, so a row's sign or
        /// scale can depend on that total. Term is discount plus tax, and one multiplier is applied
        /// to their combined sum. Rate divides the scaled welmerio by dMainQty, not by the shown main
        /// or secondary quantity, and a zero dMainQty gives a rate of 0 instead of a division
        /// error. For example, a scaled welmerio of 500 over dMainQty 20 gives a rate of 25.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // If the argument is not an IEnumerable<BillItemDTO>, the as cast yields null and
            // GroupBy throws ArgumentNullException. The key uses Day, Month and Year instead of
            // the full DateTime, so items from one date with different times fall into one row.
            // Items whose vPartyCategory is null form their own group.
            return from it in (dailyDto as IEnumerable<BillItemDTO>)
                   group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyCategory }
                       into it
                       select new CrystalRegisterBillDTO
                       {
                           // The time part is dropped, so DocDate is midnight of the grouped day.
                           // A null party category is only relabelled here, after grouping. A real
                           // category spelled "NOT APPLICABLE" would therefore give a second row
                           // with the same label.
                           DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day), Group1 = it.Key.vPGroupName,
                           Group2 = it.Key.vPartyCategory==null?"NOT APPLICABLE":it.Key.vPartyCategory,
                           BillType = billtype,
                           Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                      it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                           Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty),
                           Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                           Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                           Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                           Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                           Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                           Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                       };
        }

        /// <summary>
        /// Computes the same fields as the daily query, but the key has no Day, so every item in a
        /// calendar month merges per group and category. For example, items on the 3rd and the 28th
        /// of one month share a row. The result is a deferred query, so each enumeration regroups
        /// the input and repeats every Sum.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // As in the daily query, a failed cast gives null and GroupBy throws
            // ArgumentNullException.
            return from it in (dtoObject as IEnumerable<BillItemDTO>)
                  group it by new {it.dteBillDocDate.Month, it.dteBillDocDate.Year,it.vPGroupName,it.vPartyCategory } into it
                  select new CrystalRegisterBillDTO
                  {
                      // Day is fixed at 1 because the key holds no day. A row for a month
                      // therefore shows the first of that month whatever its items' dates were.
                      DocDate = new System.DateTime(it.Key.Year, it.Key.Month,1), Group1 = it.Key.vPGroupName,
                      Group2 = it.Key.vPartyCategory == null ? "NOT APPLICABLE" : it.Key.vPartyCategory,
                      BillType = billtype,
                      Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                 it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                      Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty),
                      Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                      Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                      Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                      Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                      Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                      Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                  };
        }

        /// <summary>
        /// Adds iShowID to the daily key, giving one row per document, day, product group and party
        /// category. A document whose items span two groups yields two rows with the same DOC.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // The rows are ordered by Group1 with CrystalRegisterBillDTOGroupSorter and then by
            // DOC with CrystalRegisterBillDTO_DOCSorter. Because OrderBy and ThenBy are stable,
            // rows that tie on both keys keep their grouping order.
            return (from it in (billDTO as IEnumerable<BillItemDTO>)
                   group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyCategory,it.iShowID }
                       into it
                       select new CrystalRegisterBillDTO
                       {
                           // DOC carries the grouped iShowID, and the ThenBy sort below orders
                           // rows within a group by it.
                           DOC = it.Key.iShowID,
                           DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                           Group1 = it.Key.vPGroupName,
                           Group2 = it.Key.vPartyCategory == null ? "NOT APPLICABLE" : it.Key.vPartyCategory,
                           BillType = billtype,
                           Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                      it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                           Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty),
                           Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                           Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                           Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                           Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                           Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                           Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                       })
                       .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                       .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
