/*
 * Builds daily, monthly, per-document and all-period report rows from bill records, each broken
 * down by party group. Each override casts its generic input to IEnumerable<BillDTO>, groups the
 * bills on a key, sums six money fields per group, and multiplies each sum by a factor that
 * FieldMultipliyers chooses from that same sum. The overrides differ only in the grouping key, the
 * DocDate given to each row and, for the per-document view, the sort order. Results are deferred
 * LINQ queries, so nothing is computed until a caller enumerates them.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.PartyGroup
{
    /// <summary>
    /// Holds no state of its own, so each override depends only on its arguments and mulobj.
    /// </summary>
    public class PartyGroupDate_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Forwards all five arguments unchanged to DayRegisterHandlerBase and adds no setup.
        /// </summary>
        public PartyGroupDate_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, dbh)
        {
        }
        /// <summary>
        /// Each total is summed per group first, and that group sum is passed to its multiplier. A
        /// factor can therefore depend on the sign or size of the whole group's total, not on each
        /// bill. For example, bills of 100 and 50 give 150; a factor of -1 would make Welmerio -150.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Keying on Day, Month and Year rather than on dteDocDate drops the time of day, so
            // bills at 09:00 and 17:30 on one day for one party group fall into a single row. If
            // dailyDto is not an IEnumerable<BillDTO>, the as cast yields null and GroupBy throws
            // ArgumentNullException. Groups come out in the order their first bill appears.
            return (dailyDto as IEnumerable<BillDTO>)
                .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyGroup })
                .Select(it => new CrystalRegisterBillDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                    Group1 = it.Key.vPartyGroup,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance)),

                });
        }
        /// <summary>
        /// Collapses every date into one row per party group, so the output has as many rows as
        /// there are distinct vPartyGroup values.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // new DateTime() is DateTime.MinValue, because these rows span all dates and have no
            // real document date. A report that shows DocDate will print that minimum value here.
            return (dailyDto as IEnumerable<BillDTO>)
                .GroupBy(it => new { it.vPartyGroup })
                .Select(it => new CrystalRegisterBillDTO()
                {
                    DocDate =  new DateTime(),
                    Group1 = it.Key.vPartyGroup,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance)),
                });
        }
        /// <summary>
        /// Gives one row per party group per calendar month.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // Each row's DocDate is day 1 of its month. For example, bills on the 3rd and the 20th
            // of one month fall into one row dated the 1st.
            return (dtoObject as IEnumerable<BillDTO>)
                .GroupBy(it => new { it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyGroup })
                .Select(it => new CrystalRegisterBillDTO()
                {
                    DocDate = new DateTime(it.Key.Year, it.Key.Month,1),
                    Group1 = it.Key.vPartyGroup,
                    BillType = billtype,
                    Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
                    Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                    Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
                    Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                    Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
                    Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance)),
                });
        }
        /// <summary>
        /// Gives one row per document number per day per party group, each with its own document
        /// totals.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // Because iShowID is in the key together with the day, bills sharing an iShowID on two
            // different days give two rows. Unlike the other views, rows are sorted by Group1 and
            // then by DOC using the two custom comparers.
            return (billDTO as IEnumerable<BillDTO>)
         .GroupBy(it => new { it.dteDocDate.Day, it.dteDocDate.Month, it.dteDocDate.Year, it.vPartyGroup,it.iShowID })
         .Select(it => new CrystalRegisterBillDTO()
         {
             DOC = it.Key.iShowID,
            

             DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
             Group1 = it.Key.vPartyGroup,
             BillType = billtype,
             Welmerio = it.Sum(ac => ac.dTotalProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dTotalProductValue)),
             Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
             Taxable = it.Sum(ac => ac.dTaxableTotal) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableTotal)),
             Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
             Term = it.Sum(ac => ac.dTermTotal) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dTermTotal)),
             Net = it.Sum(ac => ac.dNetBalance) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetBalance)),

         }).OrderBy(it=>it.Group1,new CrystalRegisterBillDTOGroupSorter()).ThenBy(it=>it.DOC,new CrystalRegisterBillDTO_DOCSorter());
        }
    }
    
 }
