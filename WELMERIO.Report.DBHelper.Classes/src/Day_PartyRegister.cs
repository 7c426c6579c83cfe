/*
 * Builds party-wise register rows from bill records: each override casts its input to a sequence
 * of BillDTO, groups the bills by party ledger plus a date or document key, and sums six money
 * fields per group into one CrystalRegisterBillDTO. Each sum is multiplied by a factor that the
 * FieldMultipliyers object returns when given that same sum. The four overrides differ in grouping
 * key: per day, over the whole input, per month, or per document. Only the per-document one sorts
 * its output.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Holds no fields of its own; all configuration and the two DayRegisterBase inputs live in
    /// DayRegisterHandlerBase.
    /// </summary>
    public class Day_PartyRegister : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards every argument unchanged to the base constructor and does nothing else.
        /// </summary>
        public Day_PartyRegister(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh):
            base(eMReportType, reportType, bill, returnBill, dbh)
        {

        }
        /// <summary>
        /// The argument must be an IEnumerable&lt;BillDTO&gt;; otherwise the as cast yields null
        /// and GroupBy throws ArgumentNullException. The query is deferred, so it runs again each
        /// time the result is enumerated.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Keying on Day, Month and Year rather than the full DateTime means bills for the same
            // party at different times on one day share a row. Each field's sum is computed twice,
            // once for the value and once as the multiplier argument; for two bills of
            // dTotalProductValue 100 and 50, Welmerio is 150 * GetWelmerioMultipliyer(150).
            return (dailyDto as IEnumerable<BillDTO>).GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyLedger })
                .Select(it => new CrystalRegisterBillDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyLedger,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))
                });
        }

        /// <summary>
        /// Produces one row per party over the whole input, whatever the dates. Rows come out in
        /// the order each party is first met.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            return (dailyDto as IEnumerable<BillDTO>).GroupBy(it=> new { it.vPartyLedger})
                .Select(it => new CrystalRegisterBillDTO()
                {
                    DocDate = new DateTime(),
                    Group1   = it.Key.vPartyLedger,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac=>ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))
                });
        }

        /// <summary>
        /// Bills on day 3 and day 20 of the same month and year for one party merge into a single
        /// row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return (dtoObject as IEnumerable<BillDTO>).GroupBy(it => new {it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyLedger })
            .Select(it => new CrystalRegisterBillDTO()
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month,1),
                Group1 = it.Key.vPartyLedger,
                BillType = billtype,
                Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))
            });
        }

        /// <summary>
        /// The key adds iShowID and vRefNo, so each document for a party on a day becomes its own
        /// row. Several BillDTO lines of that document are summed together.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            return (billDTO as IEnumerable<BillDTO>).GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year,it.vPartyLedger,it.iShowID, it.vRefNo })
                .Select(it => new CrystalRegisterBillDTO()
                {
                    DOC = it.Key.iShowID,
                    RefNo = it.Key.vRefNo,
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyLedger,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetBalance))
                })
                .OrderBy(it=>it.Group1,new CrystalRegisterBillDTOGroupSorter()).ThenBy(it=>it.DOC,new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
