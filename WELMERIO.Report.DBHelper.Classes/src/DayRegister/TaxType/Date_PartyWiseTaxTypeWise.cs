/*
 * Rolls bill item rows up into register rows keyed by party ledger and the three tax type fields,
 * at four levels of detail: per day, per month, one row per party and tax combination, or per
 * document. Each override casts its generic input to IEnumerable<BillItemDTO>, groups it with LINQ
 * and projects each group into a CrystalRegisterBillDTO that carries the given bill type. Every
 * amount is the group's sum times a multiplier that the FieldMultipliyers object returns for that
 * same sum. Results are deferred LINQ queries, so grouping and summing run only when the caller
 * enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
namespace WELMERIO.Report.DBHelper.Classes.DayRegister.TaxType
{
    public class Date_PartyWiseTaxTypeWise : DayRegisterHandlerBase
    {

        /// <summary>
        /// Passes every argument straight to the base constructor, adding a fixed true flag; no
        /// state is kept in this class.
        /// </summary>
        public Date_PartyWiseTaxTypeWise(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh) { }

        /// <summary>
        /// Yields one row per calendar day, party ledger and tax type triple.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // The input must be an IEnumerable<BillItemDTO>; any other T makes the as cast yield
            // null and GroupBy then throws. Grouping on Day, Month and Year and then rebuilding
            // DocDate from them drops the time of day, so items at 10:30 and 17:00 on 15 March
            // fall into one group dated 15 March at midnight. Each amount's multiplier is looked
            // up from that amount's own group total: discounts of 5 and 10 give 15 times
            // GetDiscountMultipliyer(15), and Term adds discount and tax first, so 15 plus a tax
            // of 36 gives 51 times GetTermMultipliyer(51).
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vTaxType1, it.vTaxType2, it.vTaxType3 })
                .Select(it => new CrystalRegisterBillDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyLedger,
                    TaxType1 = it.Key.vTaxType1,
                    TaxType2 = it.Key.vTaxType2,
                    TaxType3 = it.Key.vTaxType3,
                    BillType = billtype,
                    Welmerio = it.Sum(i => i.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(i => i.dProductValue)),
                    Discount = it.Sum(i => i.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(i => i.dDiscountTotal)),
                    Taxable = it.Sum(i => i.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(i => i.dTaxableValue)),
                    Tax = it.Sum(i => i.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(i => i.dTaxTotal)),
                    Term = (it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)),
                    Net = it.Sum(i => i.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(i => i.dNetTotal)),
                });
        }

        /// <summary>
        /// Same totals as the daily version, one row per month, party ledger and tax type triple.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Day is left out of the key, so all days of a month merge, and DocDate is set to the
            // first of that month, e.g. any March items become 1 March of their year.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vTaxType1, it.vTaxType2, it.vTaxType3 })
                .Select(it => new CrystalRegisterBillDTO
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                    Group1 = it.Key.vPartyLedger,
                    TaxType1 = it.Key.vTaxType1,
                    TaxType2 = it.Key.vTaxType2,
                    TaxType3 = it.Key.vTaxType3,
                    BillType = billtype,
                    Welmerio = it.Sum(i => i.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(i => i.dProductValue)),
                    Discount = it.Sum(i => i.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(i => i.dDiscountTotal)),
                    Taxable = it.Sum(i => i.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(i => i.dTaxableValue)),
                    Tax = it.Sum(i => i.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(i => i.dTaxTotal)),
                    Term = (it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)),
                    Net = it.Sum(i => i.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(i => i.dNetTotal)),
                });
        }

        /// <summary>
        /// Collapses the whole input to one row per party ledger and tax type triple, ignoring
        /// dates.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // The key renames vPartyLedger to Group1. With no date in the key, DocDate is set to
            // default DateTime, the first of January of year 1.
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it => new { it.vTaxType1, it.vTaxType2, it.vTaxType3, Group1 = it.vPartyLedger })
                .Select(it => new CrystalRegisterBillDTO
                {
                    DocDate = new DateTime(),
                    Group1 = it.Key.Group1,
                    TaxType1 = it.Key.vTaxType1,
                    TaxType2 = it.Key.vTaxType2,
                    TaxType3 = it.Key.vTaxType3,
                    BillType = billtype,
                    Welmerio = it.Sum(i => i.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(i => i.dProductValue)),
                    Discount = it.Sum(i => i.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(i => i.dDiscountTotal)),
                    Taxable = it.Sum(i => i.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(i => i.dTaxableValue)),
                    Tax = it.Sum(i => i.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(i => i.dTaxTotal)),
                    Term = (it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)),
                    Net = it.Sum(i => i.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(i => i.dNetTotal)),
                });
        }

        /// <summary>
        /// Gives one row per document rather than per period, and is the only variant that sorts
        /// its output.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // Adding iShowID and vRefNo to the key splits groups per document, so items sharing a
            // date, party and tax types but belonging to different documents stay on separate
            // rows. Rows are then ordered by Group1 using the group sorter and, within equal
            // groups, by DOC using the DOC sorter.
            return (billDTO as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vTaxType1, it.vTaxType2, it.vTaxType3, it.iShowID, it.vRefNo })
                .Select(it => new CrystalRegisterBillDTO
                {
                    DOC = it.Key.iShowID,
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyLedger,
                    TaxType1 = it.Key.vTaxType1,
                    TaxType2 = it.Key.vTaxType2,
                    TaxType3 = it.Key.vTaxType3,
                    BillType = billtype,
                    RefNo = it.Key.vRefNo,
                    Welmerio = it.Sum(i => i.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(i => i.dProductValue)),
                    Discount = it.Sum(i => i.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(i => i.dDiscountTotal)),
                    Taxable = it.Sum(i => i.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(i => i.dTaxableValue)),
                    Tax = it.Sum(i => i.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(i => i.dTaxTotal)),
                    Term = (it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(i => i.dDiscountTotal) + it.Sum(i => i.dTaxTotal)),
                    Net = it.Sum(i => i.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(i => i.dNetTotal)),
                })
            .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }       

    }
}
