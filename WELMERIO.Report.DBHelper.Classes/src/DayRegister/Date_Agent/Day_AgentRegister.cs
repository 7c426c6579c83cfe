/*
 * Turns a flat sequence of BillItemDTO rows into CrystalRegisterBillDTO register rows, one per
 * agent within a chosen period or per bill. The four overrides differ only in their grouping key
 * and in how DocDate is set. Each one sums product value, discount, taxable value, tax and net
 * over its group, then scales each sum by the factor FieldMultipliyers returns for that sum. Term
 * is discount plus tax, scaled the same way. Results are lazy LINQ queries, so nothing is summed
 * until the base class enumerates them.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Agent
{
    /// <summary>
    /// Agent-keyed variant of DayRegisterHandlerBase: vAgentName always becomes Group1, so every
    /// row it emits belongs to a single agent.
    /// </summary>
    public class Day_AgentRegister : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes all arguments straight to the base, adding a literal true as the fifth argument;
        /// the class keeps no state of its own.
        /// </summary>
        public Day_AgentRegister(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// Groups on the calendar day plus agent, so time of day is dropped. For example, agent A's
        /// items at 10:00 and 15:00 on 5 March form one row dated 5 March at midnight. Each field
        /// is the group sum times mulobj's factor for that sum. With discounts 3 and tax 10 + 5,
        /// Term is 18 times GetTermMultipliyer(18), so 18 if that returns 1.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // The as cast yields null for any input that is not an IEnumerable<BillItemDTO>, and
            // GroupBy then throws ArgumentNullException. Callers must therefore pass item rows.
            // Every Sum is written twice, once for the value and once for the multiplier argument,
            // so each group is walked several times per row.
            return
                    (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vAgentName })
                        .Select(it => new CrystalRegisterBillDTO()
                        {
                            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vAgentName,
                            BillType = billtype,

                            Welmerio = (it.Sum(ac => ac.dProductValue)) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                            Discount = (it.Sum(ac => ac.dDiscountTotal)) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                            Taxable = (it.Sum(ac => ac.dTaxableValue)) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                            Tax = (it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                            Term = ((it.Sum(ac => ac.dDiscountTotal)) + (it.Sum(ac => ac.dTaxTotal))) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                            Net = (it.Sum(ac => ac.dNetTotal)) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                        });
        }

        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Uses a month-and-agent key and the same sums as dailySummry, so each row covers one
            // month per agent, dated on the first day of that month.
            return
                (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vAgentName })
                    .Select(it => new CrystalRegisterBillDTO()
                    {
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                        Group1 = it.Key.vAgentName,
                        BillType = billtype,

                        Welmerio = (it.Sum(ac => ac.dProductValue)) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                        Discount = (it.Sum(ac => ac.dDiscountTotal)) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                        Taxable = (it.Sum(ac => ac.dTaxableValue)) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                        Tax = (it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                        Term = ((it.Sum(ac => ac.dDiscountTotal)) + (it.Sum(ac => ac.dTaxTotal))) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                        Net = (it.Sum(ac => ac.dNetTotal)) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                    });
        }

        /// <summary>
        /// Collapses the whole input to one row per agent, with no date split. DocDate is left as
        /// default(DateTime), 1 January of year 1, because no single date applies to the group.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it => new { it.vAgentName })
                                    .Select(it => new CrystalRegisterBillDTO()
                                    {
                                        DocDate = new DateTime(),
                                        Group1 = it.Key.vAgentName,
                                        BillType = billtype,

                                        Welmerio = (it.Sum(ac => ac.dProductValue)) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                        Discount = (it.Sum(ac => ac.dDiscountTotal)) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                        Taxable = (it.Sum(ac => ac.dTaxableValue)) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                        Tax = (it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                        Term = ((it.Sum(ac => ac.dDiscountTotal)) + (it.Sum(ac => ac.dTaxTotal))) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                        Net = (it.Sum(ac => ac.dNetTotal)) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                    });
        }

        /// <summary>
        /// Adds iShowID to the day-and-agent key, so each row is one document for one agent on one
        /// day and carries that id in DOC. If the same id appears on two days, it yields two rows.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // After summing, rows are ordered by agent with CrystalRegisterBillDTOGroupSorter,
            // then by DOC with CrystalRegisterBillDTO_DOCSorter. Only this method sorts; the other
            // three return groups in first-seen order.
            return (billDTO as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vAgentName, it.iShowID })
                                    .Select(it => new CrystalRegisterBillDTO()
                                    {
                                        DOC = it.Key.iShowID,
                                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                        Group1 = it.Key.vAgentName,
                                        BillType = billtype,

                                        Welmerio = (it.Sum(ac => ac.dProductValue)) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                        Discount = (it.Sum(ac => ac.dDiscountTotal)) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                        Taxable = (it.Sum(ac => ac.dTaxableValue)) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                        Tax = (it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                        Term =((it.Sum(ac => ac.dDiscountTotal)) + (it.Sum(ac => ac.dTaxTotal))) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                        Net = (it.Sum(ac => ac.dNetTotal)) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                    })
                                    .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                                    .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
