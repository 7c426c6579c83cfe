/*
 * Turns bill lines into agent-and-item register rows for a report, at four levels of detail. Each
 * override casts its generic input to BillItemDTO lines, groups them by a key, and projects every
 * group into a CrystalRegisterBillDTO. The projection is the same in all four overrides. Each
 * amount is a group sum scaled by the matching FieldMultipliyers getter. IsReportInSecUnit, read
 * from the base class, picks the quantity field and the unit name. The overrides differ only in
 * their grouping key, in how DocDate and DOC are set, and in whether the rows are sorted. Every
 * result is a deferred LINQ query, so mulobj and IsReportInSecUnit are read when the caller
 * enumerates the rows, not when the method returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.Dapper;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.CodeEngine;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Agent
{
    /// <summary>
    /// Builds agent-and-item register rows from bill lines at four levels: day, month, whole period
    /// and document.
    /// </summary>
    public class AgentProduct_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Keeps no state of its own. It passes the report types, the bill and return-bill sources
        /// and the DBH straight to DayRegisterHandlerBase, with the fifth base argument always set
        /// to true.
        /// </summary>
        public AgentProduct_Register(
            eMainReportType eMReportType,
            eReportType reportType,
            DayRegisterBase bill,
            DayRegisterBase returnBill,
            DBH dbh) : base(eMReportType, reportType, bill, returnBill, true, dbh) { }


        /// <summary>
        /// Each multiplier getter receives the group's summed value, not a per-line value. The sign
        /// it applies can therefore depend on the group total. The same pattern repeats in every
        /// summary below.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // dailyDto must be an IEnumerable<BillItemDTO>. Otherwise the 'as' cast yields null
            // and GroupBy throws ArgumentNullException. Both unit names are in the key, so lines
            // sharing a day, agent and item but differing in either unit fall into separate rows.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it =>
                new
                {
                    it.dteBillDocDate.Day,
                    it.dteBillDocDate.Month,
                    it.dteBillDocDate.Year,
                    it.vItemFullName,
                    it.vAgentName,
                    it.vSUnitName,
                    it.vPUnitName
                })
            .Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vAgentName,
                Group2 = it.Key.vItemFullName,
                BillType = billtype,
                Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                UnitName = (!IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName),
                Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))
                       / (it.Sum(ac => ac.dMainQty)))),
                Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
            });

        }

        /// <summary>
        /// Whole-period summary: one row per agent, item and unit pair, with no date in the key.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Takes the same cast and the same projection as the daily summary, but DocDate is new
            // DateTime(), which is DateTime.MinValue, because no date is left in the key. Rate is
            // the scaled product-value sum divided by the dMainQty sum, and it falls back to 0
            // when that quantity sum is 0. For example, with value sums 100 and 50 and dMainQty
            // values 3 and 2, a Welmerio multiplier of 1 gives 150 / 5 = 30, and a multiplier of
            // -1 gives -30. Rate divides by dMainQty, whichever unit Qty reports in. Term uses its
            // own multiplier on the sum of discount and tax, so it equals Discount + Tax only when
            // the Term, Discount and Tax getters return matching factors.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it =>
                new
                {
                    it.vItemFullName,
                    it.vAgentName,
                    it.vPUnitName,
                    it.vSUnitName
                })
            .Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(),
                Group1 = it.Key.vAgentName,
                Group2 = it.Key.vItemFullName,
                BillType = billtype,
                Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                UnitName = (!IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName),
                Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))
                       / (it.Sum(ac => ac.dMainQty)))),
                Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
            });

        }

        /// <summary>
        /// Month summary: lines from any day of a month share one row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // Year is part of the key as well as Month, so the same month in two different years
            // gives two rows. DocDate is pinned to day 1 of the month. For example, lines dated
            // the 5th and the 28th of one month for the same agent, item and unit pair become a
            // single row dated the 1st. All amounts and the zero-quantity Rate guard behave as in
            // the other summaries.
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it =>
                 new
                 {
                     it.dteBillDocDate.Month,
                     it.dteBillDocDate.Year,
                     it.vAgentName,
                     it.vItemFullName,
                     it.vSUnitName,
                     it.vPUnitName
                 })
            .Select(it => new CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vAgentName,
                Group2 = it.Key.vItemFullName,
                BillType = billtype,
                Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                UnitName = (!IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName),
                Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))
                       / (it.Sum(ac => ac.dMainQty)))),
                Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
            });

        }

        /// <summary>
        /// Document-level rows group by day, agent, item, unit pair and iShowID. A document holding
        /// one item across several lines gives one row, and two items on one document give two
        /// rows. Only these rows are sorted, by agent (Group1) and then document number (DOC),
        /// using the custom comparers. The other summaries keep whatever order GroupBy produces.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // The day, month and year stay in the key next to iShowID, so one iShowID on two
            // different dates gives two rows. The iShowID is copied into DOC so the sort below can
            // use it. OrderBy and ThenBy are stable. Rows that tie on both agent and DOC, such as
            // two items on one document, therefore keep the order GroupBy yields, which is the
            // order their first lines appear in the input. The sort runs only when the result is
            // enumerated, and it buffers the whole grouped sequence first.
            return (billDTO as IEnumerable<BillItemDTO>).GroupBy(it =>
               new
               {
                   it.dteBillDocDate.Day,
                   it.dteBillDocDate.Month,
                   it.dteBillDocDate.Year,
                   it.vAgentName,
                   it.vItemFullName,
                   it.iShowID,
                   it.vPUnitName,
                   it.vSUnitName
               })
            .Select(it => new CrystalRegisterBillDTO
            {
                DOC = it.Key.iShowID,
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vAgentName,
                Group2 = it.Key.vItemFullName,
                BillType = billtype,
                Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                UnitName = (!IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName),
                Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       (it.Sum(ac => ac.dMainQty) == 0 ? 0 :
                       it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))
                       / (it.Sum(ac => ac.dMainQty)))),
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
