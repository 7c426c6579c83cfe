/*
 * Turns bill rows into party-category register lines at four levels of detail: per day, per month,
 * one total per category, and per document. Each override casts its generic input to
 * IEnumerable<BillDTO>, groups by a key that always includes vPartyCategory, and builds one
 * CrystalRegisterBillDTO per group. The six amount fields are all filled the same way: sum the
 * group's column, then multiply by a factor that FieldMultipliyers returns for that same sum. The
 * billtype argument is copied unchanged into every row, so a caller can tell bill rows from return
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System.Data;
using WELMERIO.Report.Dapper;
using WELMERIO.Report.ReportingBase;
using WELMERIO.Report.CodeEngine;
namespace WELMERIO.Report.DBHelper.Classes.DayRegister.PartyCategory
{
    public class PartyCategoryDateWise_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// All arguments, including the bill and return-bill sources, go straight to the base
        /// class; this type adds only the grouping overrides.
        /// </summary>
        public PartyCategoryDateWise_Register(eMainReportType eMReportType,
            eReportType reportType,
            DayRegisterBase bill,
            DayRegisterBase returnBill,
            DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, dbh) { }
        /// <summary>
        /// Groups by calendar day rather than by dteDocDate, so bills from the same day with
        /// different times merge. DocDate is rebuilt at midnight of that day. Rows come out in the
        /// order each day and category key first appears.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // If dailyDto is not an IEnumerable<BillDTO>, the cast gives null and GroupBy throws
            // ArgumentNullException. The result is a deferred query, so the multiplier methods run
            // only when it is enumerated. Example: sums of 100 and 50 give 150 *
            // GetWelmerioMultipliyer(150).
            return (dailyDto as IEnumerable<BillDTO>).GroupBy(it => new {it.dteDocDate.Day,it.dteDocDate.Month,it.dteDocDate.Year,it.vPartyCategory }).
                Select(it=>new CrystalRegisterBillDTO { 
                    DocDate=new DateTime(it.Key.Year,it.Key.Month,it.Key.Day),
                    Group1=it.Key.vPartyCategory,
                    BillType=billtype,
                    Welmerio = it.Sum(ac=>ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount= it.Sum(ac=>ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable= it.Sum(ac=>ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax= it.Sum(ac=>ac.dTaxTotal)*mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term= it.Sum(ac=>ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac=>ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))});
        }
        /// <summary>
        /// Produces one row per party category across the whole input, with no date split.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            return (dailyDto as IEnumerable<BillDTO>).GroupBy(it => new {it.vPartyCategory }).
                Select(it=>new CrystalRegisterBillDTO {
                    DocDate = new DateTime(),
                    Group1 = it.Key.vPartyCategory,
                    BillType = billtype,
                    Welmerio = it.Sum(ac=>ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount= it.Sum(ac=>ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable= it.Sum(ac=>ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax= it.Sum(ac=>ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term= it.Sum(ac=>ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac=>ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))});
        }
        /// <summary>
        /// Groups by year and month. DocDate is fixed to the 1st of the month, so every row in a
        /// month shares one date.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return (dtoObject as IEnumerable<BillDTO>).GroupBy(it => new {it.dteDocDate.Month,it.dteDocDate.Year, it.vPartyCategory }).
                Select(it=>new CrystalRegisterBillDTO {
                    DocDate = new DateTime(it.Key.Year,it.Key.Month,1),
                    Group1 = it.Key.vPartyCategory,
                    BillType = billtype,
                    Welmerio = it.Sum(ac=>ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount= it.Sum(ac=>ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable= it.Sum(ac=>ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac=>ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term= it.Sum(ac=>ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac=>ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))});
        }
        /// <summary>
        /// Adds iShowID to the daily key, giving one row per document per day and category. Rows
        /// with the same iShowID, day and category are summed together.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype,FieldMultipliyers mulobj)
        {
            return (billDTO as IEnumerable<BillDTO>).GroupBy(it => new {it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyCategory ,it.iShowID}).
                Select(it=>new CrystalRegisterBillDTO {
                    DOC=it.Key.iShowID,
                    DocDate = new DateTime(it.Key.Year,it.Key.Month,it.Key.Day),
                    Group1 = it.Key.vPartyCategory,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount= it.Sum(ac=>ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable= it.Sum(ac=>ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac=>ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term= it.Sum(ac=>ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac=>ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance))}
                    ).OrderBy(it=>it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it=>it.DOC,new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
