/*
 * Turns bill item rows into register rows for a report, grouped by party ledger and product group
 * at one of four levels of detail: per day, per month, one total row for the whole range, or per
 * document. Each override casts its generic input to IEnumerable<BillItemDTO> and sums the same
 * money and quantity fields per group. Each sum is scaled by the matching FieldMultipliyers
 * factor, which is chosen from that same sum. The queries are deferred, so the rows are only built
 * when the caller enumerates the result.
 */
using WELMERIO.Report.ReportingBase.Classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Party
{
    /// <summary>
    /// The four overrides build their output rows the same way: Group1 holds the party ledger,
    /// Group2 holds the product group, and BillType is copied unchanged from the caller. Term is
    /// the scaled sum of discount plus tax, and Rate divides the scaled product value by the summed
    /// dMainQty. Rate does not use the primary or secondary unit quantity shown in Qty.
    /// </summary>
    public class PartyProductGroup_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards every argument to the base class unchanged, and adds a fixed true for the base
        /// constructor's fifth parameter.
        /// </summary>
        public PartyProductGroup_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, Shared.SQLClient.DBH dbh) : base(eMReportType, reportType, bill, returnBill, true, dbh) { }

        #region CrystalReport

        /// <summary>
        /// Builds one row for each calendar day, party and product group. The time of day is
        /// dropped because only Day, Month and Year are used in the key. With LINQ to Objects,
        /// groups come out in the order their keys first appear in the input, and no sort is
        /// applied afterwards.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // If dailyDto is not an IEnumerable<BillItemDTO>, the as cast gives null and GroupBy
            // throws ArgumentNullException. Qty sums dMainQtySU when IsReportInSecUnit is set, and
            // dMainQtyPU otherwise. Rate example: two items with values 100 and 50 and dMainQty of
            // 3 and 2, with a value multiplier of 1, give 150 / 5 = 30. If the dMainQty total is
            // zero, Rate is 0 instead of dividing by zero.
            return (dailyDto as IEnumerable<BillItemDTO>)
                   .GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vPGroupName })
                   .Select(it => new CrystalRegisterBillDTO()
                   {
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1 = it.Key.vPartyLedger,
                       Group2 = it.Key.vPGroupName,
                       BillType = billtype,
                       Qty =  IsReportInSecUnit? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer( it.Sum(ac => ac.dMainQtySU)) : it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   });
        }

        /// <summary>
        /// Collapses every date into one row per party and product group. DocDate is new
        /// DateTime(), which is DateTime.MinValue, because no date is part of the key.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Each Sum call walks the group again, so a group's items are scanned several times
            // per row. Qty here tests !IsReportInSecUnit, which picks the same field as the daily
            // version written the other way round.
            return (dailyDto as IEnumerable<BillItemDTO>)
                   .GroupBy(it => new { it.vPartyLedger, it.vPGroupName })
                   .Select(it => new CrystalRegisterBillDTO()
                   {
                       DocDate = new DateTime(),
                       Group1 = it.Key.vPartyLedger,
                       Group2 = it.Key.vPGroupName,
                       BillType = billtype,
                       Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   });
        }

        /// <summary>
        /// Builds one row per month, product group and party. DocDate is set to the first day of
        /// that month, so a bill on the 17th of a month is dated the 1st.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // The key lists the group name before the ledger. That changes no totals, because
            // grouping depends only on key equality, not on the order of the fields.
            return (dtoObject as IEnumerable<BillItemDTO>)
                   .GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyLedger })
                   .Select(it => new CrystalRegisterBillDTO()
                   {
                       DocDate = new DateTime(it.Key.Year, it.Key.Month,1),
                       Group1 = it.Key.vPartyLedger,
                       Group2 = it.Key.vPGroupName,
                       BillType = billtype,
                       Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   });
        }

        /// <summary>
        /// Builds one row per document, identified by iShowID together with its day, party and
        /// product group. This is the only override that sorts its result, first by Group1 and then
        /// by DOC, each with its own custom comparer.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // If one iShowID has items on different days or for different parties or product
            // groups, it produces several rows. The sort keys read Group1 and DOC from each
            // finished row, so they sort after all the sums have been built.
            return (billDTO as IEnumerable<BillItemDTO>)
                  .GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyLedger, it.iShowID })
                  .Select(it => new CrystalRegisterBillDTO()
                  {
                      DOC = it.Key.iShowID,
                      DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                      Group1 = it.Key.vPartyLedger,
                      Group2 = it.Key.vPGroupName,
                      BillType = billtype,
                      Qty =  !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                      Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                      Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                      Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                      Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                      Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                      Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                      Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                  })
                  .OrderBy(it => it.Group1,new CrystalRegisterBillDTOGroupSorter())
                  .ThenBy(it => it.DOC,new CrystalRegisterBillDTO_DOCSorter());
        }

        #endregion
    }
}
