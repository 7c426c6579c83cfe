/*
 * Turns flat bill-item rows into register rows grouped by agent and then by party ledger, at four
 * levels of detail: per day, per month, one total per agent and party, and per document. Each
 * override casts its generic input to a sequence of BillItemDTO, groups it with LINQ, and builds
 * one CrystalRegisterBillDTO per group. In each row, Group1 holds the agent name and Group2 the
 * party ledger. Every amount is a group sum multiplied by the factor that the FieldMultipliyers
 * object returns for that same sum, and the bill type string is copied onto every row. The results
 * are deferred LINQ queries, so grouping and summing run only when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Agent
{
    /// <summary>
    /// Supplies the grouping and summing overrides declared by DayRegisterHandlerBase and keeps no
    /// fields of its own; IsReportInSecUnit is inherited from the base hierarchy.
    /// </summary>
    public class AgentParty_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards the report types, the bill and return-bill register objects and the database
        /// helper to the base constructor unchanged, adding a fixed true argument whose meaning is
        /// defined by the base class.
        /// </summary>
        public AgentParty_Register(
            eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// Daily rows group on the day, month and year parts rather than the full DateTime, which
        /// drops the time of day, so bills for the same agent and party at 09:00 and 17:00 of one
        /// day fold into a single row. If dailyDto is not a sequence of BillItemDTO, the as cast
        /// yields null and GroupBy throws ArgumentNullException.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Qty sums the primary-unit quantity, or the secondary-unit quantity when
            // IsReportInSecUnit is set. Rate divides the multiplied product value by the plain
            // dMainQty sum and is 0 when that sum is 0, so it never divides by zero; a product
            // value of 500 with factor 1 over a quantity of 20 gives 25. Term adds the discount
            // and tax sums before applying its own factor, so discount 10 and tax 18 give 28 times
            // the term factor.
            return from it in (dailyDto as IEnumerable<BillItemDTO>).GroupBy(
                                                              it => new
                                                              {
                                                                  it.dteBillDocDate.Day,
                                                                  it.dteBillDocDate.Month,
                                                                  it.dteBillDocDate.Year,
                                                                  it.vPartyLedger,
                                                                  it.vAgentName
                                                              })
                   select new CrystalRegisterBillDTO
                   {
                       // The date is rebuilt from the key parts, so it always carries midnight of
                       // the bill date.
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1 = it.Key.vAgentName,
                       Group2 = it.Key.vPartyLedger,
                       BillType = billtype,

                       Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                 it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),

                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   };
        }

        /// <summary>
        /// Gives one row per agent and party across the whole input, with no date in the key. Rows
        /// come out in the order each key first appears, since GroupBy keeps that order and this
        /// method does not sort.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            return from it in (dailyDto as IEnumerable<BillItemDTO>).GroupBy(
                                                              it => new
                                                              {                                                                  
                                                                  it.vPartyLedger,
                                                                  it.vAgentName
                                                              })
                   select new CrystalRegisterBillDTO
                   {
                       // A row here spans every date in the input, so it carries DateTime.MinValue
                       // instead of a real bill date.
                       DocDate = new DateTime(),
                       Group1 = it.Key.vAgentName,
                       Group2 = it.Key.vPartyLedger,
                       BillType = billtype,
                       Qty = !IsReportInSecUnit ?  it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                 it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   };
        }

        /// <summary>
        /// Monthly rows are keyed on month, year, agent and party. A bill on day 3 and another on
        /// day 28 of the same month for the same pair become one row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return from it in (dtoObject as IEnumerable<BillItemDTO>).GroupBy(
                                                              it => new
                                                              {
                                                                  it.dteBillDocDate.Month,
                                                                  it.dteBillDocDate.Year,
                                                                  it.vAgentName,
                                                                  it.vPartyLedger
                                                              })
                   select new CrystalRegisterBillDTO
                   {
                       // Day is fixed at 1, so every monthly row is dated to the first of its
                       // month, whichever days its bills fall on.
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                       Group1 = it.Key.vAgentName,
                       Group2 = it.Key.vPartyLedger,
                       BillType = billtype,
                       Qty = !IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                 it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   };
        }

        /// <summary>
        /// Per-document rows add iShowID to the key, so each document gives its own row for each
        /// day, agent and party it appears under. Unlike the other three methods, this one sorts
        /// its output.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // Sorting runs after projection. Rows are ordered by agent name through
            // CrystalRegisterBillDTOGroupSorter, and rows with an equal agent are ordered by DOC
            // through CrystalRegisterBillDTO_DOCSorter. Party ledger is not a sort key, so
            // different parties under one agent interleave by document, and ties keep input order
            // because OrderBy is stable.
            return (from it in (billDTO as IEnumerable<BillItemDTO>).GroupBy(
                                                              it => new
                                                              {
                                                                  it.dteBillDocDate.Day,
                                                                  it.dteBillDocDate.Month,
                                                                  it.dteBillDocDate.Year,
                                                                  it.vAgentName,
                                                                  it.vPartyLedger,
                                                                  it.iShowID,
                                                              })
                   select new CrystalRegisterBillDTO
                   {
                       // DOC takes the grouped iShowID directly; the other three methods leave DOC
                       // unset.
                       DOC = it.Key.iShowID,
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1 = it.Key.vAgentName,
                       Group2 = it.Key.vPartyLedger,
                       BillType = billtype,
                       Qty = !IsReportInSecUnit ?  it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) :
                                                 it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal)),
                   })
                   .OrderBy(_sortableResult => _sortableResult.Group1, new CrystalRegisterBillDTOGroupSorter())
                   .ThenBy(_sortableResult => _sortableResult.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
