/*
 * Builds register summary rows for a report that is grouped by user, from bill records and the
 * types these four summary overrides are given. Each override casts its generic input to a
 * sequence of BillDTO and groups it by user, together with day, month or document keys as it
 * needs. For each group it sums six amount fields and scales each sum by a factor that the
 * FieldMultipliyers object computes from that same sum. The rows are built lazily, so the grouping
 * and summing run only when the caller enumerates the result.
 */
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Date_User {
    /// <summary>
    /// Keeps no state of its own; the base class holds the report types, both register sources and
    /// the DBH handle, and calls these overrides.
    /// </summary>
    public class Date_UserRegister : DayRegisterHandlerBase {
        /// <summary>
        /// Passes every argument to the base unchanged.
        /// </summary>
        public Date_UserRegister(eMainReportType eMReportType, eReportType reportType,
            DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, dbh) { }

        /// <summary>
        /// Makes one row per user per calendar day; BillType is the caller's label, copied onto
        /// every row.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<CrystalRegisterBillDTO>
            dailySummry<T>(T dailyDto, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj) {
            // If T is not a sequence of BillDTO, the as cast gives null and GroupBy throws
            // ArgumentNullException. Example: one user has bills on 5 March for 100 and 50, giving
            // one row dated 5 March with Welmerio equal to 150 times GetWelmerioMultipliyer(150).
            return (dailyDto as System.Collections.Generic.IEnumerable<BillDTO>)
                .GroupBy(it =>
                    new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vUserID }
                ).Select(it =>
                    new CrystalRegisterBillDTO {
                        DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vUserID,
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
        /// Makes one row per user across the whole input, with no date grouping.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<CrystalRegisterBillDTO>
            minimumSummry<T>(T dailyDto, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj) {
            // DocDate is not assigned here, so it keeps the default of CrystalRegisterBillDTO.
            // Each field's sum is evaluated twice, once for the value and once as the multiplier's
            // argument.
            return (dailyDto as System.Collections.Generic.IEnumerable<BillDTO>)
                .GroupBy(it =>
                    new { it.vUserID }
                ).Select(it =>
                    new CrystalRegisterBillDTO {
                        Group1 = it.Key.vUserID,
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
        /// Makes one row per user per calendar month.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<CrystalRegisterBillDTO>
            monthlySummry<T>(T dtoObject, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj) {
            // Bills from the 3rd and the 20th of March for the same user fall into one group. The
            // DocDate is rebuilt on day 1, so that row shows 1 March.
            return (dtoObject as System.Collections.Generic.IEnumerable<BillDTO>)
                .GroupBy(it =>
                    new { it.dteDocDate.Month, it.dteDocDate.Year, it.vUserID }
                ).Select(it =>
                    new CrystalRegisterBillDTO {
                        DocDate = new System.DateTime(it.Key.Year, it.Key.Month, 1),
                        Group1 = it.Key.vUserID,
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
        /// Makes one row per distinct day, user, iShowID and vPartyLedger. The key is normally one
        /// document, but bills that share all these values are merged into one row.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<CrystalRegisterBillDTO>
            detailsWithoutItems<T>(T billDTO, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj) {
            // Unlike the other overrides, this result is ordered. It sorts by user through
            // CrystalRegisterBillDTOGroupSorter, then by DOC through
            // CrystalRegisterBillDTO_DOCSorter. OrderBy buffers every row on first enumeration
            // before yielding any.
            return (billDTO as System.Collections.Generic.IEnumerable<BillDTO>)
                .GroupBy(it =>
                    new {
                        it.dteDocDate.Day,
                        it.dteDocDate.Month,
                        it.dteDocDate.Year,
                        it.vUserID,
                        it.iShowID,
                        it.vPartyLedger
                    }
                )
                .Select(it => new CrystalRegisterBillDTO {
                    DOC = it.Key.iShowID,
                    DocDate = new System.DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vUserID,
                    Group2 = it.Key.vPartyLedger,
                    BillType = billtype,
                    Welmerio =
                    it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount =
                    it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable =
                    it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetBalance))
                })
                .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
