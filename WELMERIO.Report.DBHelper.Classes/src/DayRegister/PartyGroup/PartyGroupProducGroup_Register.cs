/*
 * Turns bill line items into register rows keyed by party group, at three levels of detail: per
 * day, per month, and per document within a day. Each override casts its generic input to a
 * sequence of BillItemDTO and groups it by date parts plus vPartyGroup and vPGroupName. It then
 * builds one CrystalRegisterBillDTO per group from summed amounts, each scaled by a factor the
 * FieldMultipliyers object returns for that sum. The billtype argument is copied unchanged into
 * every row, and IsReportInSecUnit picks which quantity column feeds Qty. Results are lazy LINQ
 * queries, so the grouping runs again on every enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.PartyGroup
{
    /// <summary>
    /// Beyond the constructor, all behaviour of this handler lies in the three grouping overrides
    /// below.
    /// </summary>
    public class PartyGroupProducGroup_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes the report types and both bill sources straight to the base with the fifth base
        /// argument fixed to true; the class keeps no state of its own.
        /// </summary>
        public PartyGroupProducGroup_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        { }


        /// <summary>
        /// Daily totals: one row per calendar date and party group pair, with vPartyGroup in Group1
        /// and vPGroupName in Group2; output is left unsorted.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // The cast yields null when T is not a sequence of BillItemDTO, and GroupBy then
            // throws ArgumentNullException, so callers must pass that type. Keying on Day, Month
            // and Year instead of the full timestamp merges lines from the same date whatever
            // their time of day.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy
                (
                it =>
                new
                {
                    Day = it.dteBillDocDate.Day,
                    Month = it.dteBillDocDate.Month,
                    Year = it.dteBillDocDate.Year,
                    vPartyGroup = it.vPartyGroup,
                    vPGroupName = it.vPGroupName
                }

                )
                 .Select(it =>
                 {
                     // Every amount is a group sum times the multiplier picked for that same sum.
                     // Rate divides the scaled product value by the raw dMainQty sum, not by Qty,
                     // and is 0 when that sum is zero so no division by zero occurs; e.g. product
                     // values 300 and 200 with dMainQty 12 and 8 give 500 over 20, or 25 with a
                     // multiplier of 1. Term scales discount plus tax by one factor chosen for
                     // their combined sum, so sums of 10 and 18 use the factor for 28.
                     return new CrystalRegisterBillDTO()
                     {
                         DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                         Group1 = it.Key.vPartyGroup,
                         Group2 = it.Key.vPGroupName,
                         BillType = billtype,
                         Qty = (!IsReportInSecUnit) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                         Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty)),
                         Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                         Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                         Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                         Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                         Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                         Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                     };
                 });
        }

        /// <summary>
        /// Monthly totals: same row shape as the daily version, but the key drops the day so all
        /// lines of one month for a group fold into one row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // Same cast precondition as the daily method: a non-BillItemDTO sequence makes GroupBy
            // throw.
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy
                (
                 it =>
                 new
                 {
                     Month = it.dteBillDocDate.Month,
                     Year = it.dteBillDocDate.Year,
                     vPartyGroup = it.vPartyGroup,
                     vPGroupName = it.vPGroupName
                 }
                )
                .Select(it =>
                {
                    // DocDate is pinned to the first of the month to give each monthly row a
                    // single date. The field calculations match the daily version line for line,
                    // so a change to one belongs in all three methods.
                    return new CrystalRegisterBillDTO()
                    {
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                        Group1 = it.Key.vPartyGroup,
                        Group2 = it.Key.vPGroupName,
                        BillType = billtype,
                        Qty = (!IsReportInSecUnit) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                        Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty)),
                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                    };
                });
        }

        /// <summary>
        /// Per-document rows: the only one of the three methods that sorts its output.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // Adding iShowID to the key gives each shown document on each date its own row per
            // party group; the same iShowID on two dates still yields two rows.
            return (billDTO as IEnumerable<BillItemDTO>).GroupBy
                    (
                     it =>
                     new
                     {
                         Day = it.dteBillDocDate.Day,
                         Month = it.dteBillDocDate.Month,
                         Year = it.dteBillDocDate.Year,
                         vPartyGroup = it.vPartyGroup,
                         vPGroupName = it.vPGroupName,
                         iShowID = it.iShowID
                     }
                    )
                    .Select(it =>
                    {
                        // DOC carries the group's iShowID. Ordering runs after projection, so it
                        // sorts finished rows by Group1 and then by DOC, each through its own
                        // custom comparer.
                        return new CrystalRegisterBillDTO()
                        {
                            DOC = it.Key.iShowID,
                            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vPartyGroup,
                            Group2 = it.Key.vPGroupName,
                            BillType = billtype,
                            Qty = (!IsReportInSecUnit) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                            Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty)),
                            Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                            Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                            Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                            Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                            Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                            Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                        };
                    })
                     .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                     .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }

        

    }

    
}
