/*
 * Turns bill records into register rows at four levels of detail: per day, per month, per type
 * name, and per document. Each override casts its generic input to a sequence of BillDTO, groups
 * it, and builds one row per group. Each row sums six amount fields, and each sum is multiplied by
 * the factor the FieldMultipliyers object returns when given that same sum. The bill type string
 * is copied unchanged onto every row. The results are deferred LINQ queries, so grouping and
 * summing run only when the caller enumerates them.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.DocNo
{
    /// <summary>
    /// Supplies the grouping rules for a date and document-number register; everything else is
    /// inherited from DayRegisterHandlerBase.
    /// </summary>
    public class Date_DocNoRegister : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes all arguments straight to the base class and keeps no state of its own.
        /// </summary>
        public Date_DocNoRegister(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh) : base(eMReportType, reportType, bill, returnBill, dbh)
        {

        }

        /// <summary>
        /// Groups bills by calendar day, dropping the time of day. For example, two bills on the
        /// same day with net balances 100 and 50 give one row with Net = 150 × NetMultipliyer(150).
        /// If the input is not a sequence of BillDTO, the cast gives null and GroupBy throws when
        /// the query is built.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billType, FieldMultipliyers mulobj)
        => (dailyDto as IEnumerable<BillDTO>).GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year }).Select(it => new CrystalRegisterBillDTO() {
            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
            Group1 = "",
            BillType = billType,
            Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
            Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
            Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
            Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
            Term = it.Sum(ac => ac.dTermTotal) * mulobj.TermMultipliyer(it.Sum(ac => ac.dTermTotal)),
            Net = it.Sum(ac => ac.dNetBalance) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetBalance))
        });

        /// <summary>
        /// Groups bills by month and year, and dates each row on the first of its month. For
        /// example, bills on the 5th and the 20th of one month fall into a single row dated the
        /// 1st.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billType, FieldMultipliyers mulobj)
        => (dtoObject as IEnumerable<BillDTO>).GroupBy(it => new { it.dteDocDate.Month, it.dteDocDate.Year }).Select(it => new CrystalRegisterBillDTO() {
            DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
            Group1 = "",
            BillType = billType,
            Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
            Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
            Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
            Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
            Term = it.Sum(ac => ac.dTermTotal) * mulobj.TermMultipliyer(it.Sum(ac => ac.dTermTotal)),
            Net = it.Sum(ac => ac.dNetBalance) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetBalance))
        });

        /// <summary>
        /// Groups bills only by vPTypeName, so each row has the default DateTime and the type name
        /// in Group1. Unlike the other summaries, it uses the Get-prefixed multiplier methods for
        /// most fields.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        => (dailyDto as IEnumerable<BillDTO>).GroupBy(it => new { it.vPTypeName }).Select(it => new CrystalRegisterBillDTO() {
            DocDate = new DateTime(),
            Group1 = it.Key.vPTypeName,
            BillType = billtype,
            Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
            Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
            Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
            Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
            Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
            Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))
        });

        /// <summary>
        /// Builds one row per day, show ID, remarks and party ledger. Bills that differ in remarks
        /// or ledger stay in separate rows even when they share a show ID. A ledger starting with
        /// "cash" in any letter case is labelled "Cash Bill", and a null ledger or null remarks
        /// become empty strings. CalculatedNet scales the same net sum with its own multiplier.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        => (billDTO as IEnumerable<BillDTO>).GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.iShowID, it.vRemarks, it.vPartyLedger }).Select(it => new CrystalRegisterBillDTO() {
            DOC = it.Key.iShowID,
            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
            Group1 = it.Key.vPartyLedger != null ? (it.Key.vPartyLedger.ToLower().StartsWith("cash") ? "Cash Bill" : it.Key.vPartyLedger) : "",
            BillType = billtype,
            Remarks = it.Key.vRemarks == null ? "" : it.Key.vRemarks,
            Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
            Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
            Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
            Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
            Term = it.Sum(ac => ac.dTermTotal) * mulobj.TermMultipliyer(it.Sum(ac => ac.dTermTotal)),
            Net = it.Sum(ac => ac.dNetBalance) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetBalance)),
            CalculatedNet = it.Sum(ac => ac.dNetBalance) * mulobj.CalculatedNetMultipliyer(it.Sum(ac => ac.dNetBalance))
        });
    }
}
