/*
 * Builds party-and-agent register rows by grouping bill item rows by party ledger and agent name,
 * at four levels of detail: per day, per month, per document, or once for the whole input. Each
 * override casts its generic input to a sequence of BillItemDTO and sums quantity and amount
 * fields per group. Each sum is scaled by a factor from the FieldMultipliyers object, looked up
 * with that same sum. Whether quantity comes from the SU or PU column is decided by
 * IsReportInSecUnit from the base class. The queries are deferred, so summing and multiplier
 * lookups happen only when the caller enumerates the result.
 */
using WELMERIO.Report.ReportingBase.Classes;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System;
using WELMERIO.Shared.SQLClient;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Party
{
   /// <summary>
   /// Supplies only the grouping overrides. In every override Group1 holds the party ledger and
   /// Group2 the agent name, so the report nests agents under parties.
   /// </summary>
   public  class PartyAgent_Register : DayRegisterHandlerBase
    {
       /// <summary>
       /// All arguments go unchanged to the base class, with the fixed value true in the fifth
       /// position. The class keeps no state of its own.
       /// </summary>
       public PartyAgent_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType,reportType,bill, returnBill, true, dbh) { }

       /// <summary>
       /// Returns one row per calendar day, party ledger and agent. BillType is copied from
       /// billtype so that callers can tell rows built from different sources apart.
       /// </summary>
       protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
       {
           // The key uses the date's year, month and day, so rows at different times of the same
           // day merge, and DocDate is rebuilt at midnight. For example, two items for one party
           // and agent on the same day with dNetTotal 100 and 50 give one row with Net equal to
           // 150 times GetNetMultipliyer(150). If dailyDto is not a sequence of BillItemDTO, the
           // cast yields null and GroupBy throws ArgumentNullException.
           return (from it in (dailyDto) as IEnumerable<BillItemDTO>
                   group it by new { Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year,it.vPartyLedger,it.vAgentName } into it
                   select (new CrystalRegisterBillDTO()
                   {
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1=it.Key.vPartyLedger,
                       Group2=it.Key.vAgentName,
                       BillType = (billtype),
                       Qty = IsReportInSecUnit ?
                                                it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) :
                                                it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                       Rate = it.Sum(ac => ac.dMainQty)==0D?0d:(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / (it.Sum(ac => ac.dMainQty)),
                       Welmerio = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal)* mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   }));
       }

       /// <summary>
       /// Collapses the whole input into one row per party ledger and agent, ignoring dates.
       /// DocDate is therefore left as the default DateTime value rather than a real bill date.
       /// </summary>
       protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
       {
           // Rate is the multiplied welmerio divided by the raw dMainQty sum, not by the SU or PU
           // quantity shown in Qty. It is 0 when the quantity sum is 0, which avoids a division by
           // zero. For example, a product value of 1000 with a welmerio multiplier of 1 and a
           // dMainQty of 40 gives a Rate of 25. Term is discount plus tax, summed first and then
           // given its own multiplier.
           return (from it in (dailyDto) as IEnumerable<BillItemDTO>
                   group it by new { it.vPartyLedger,it.vAgentName } into it
                   select (new CrystalRegisterBillDTO()
                   {
                       DocDate = new DateTime(),
                       Group1=it.Key.vPartyLedger,
                       Group2=it.Key.vAgentName,
                       BillType = (billtype),
                       Qty = IsReportInSecUnit ? it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) : it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                       Rate = it.Sum(ac => ac.dMainQty)==0D?0d:(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / (it.Sum(ac => ac.dMainQty)),
                       Welmerio = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal)* mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   }));
       }

       /// <summary>
       /// Returns one row per month, party ledger and agent. Key members are listed agent first
       /// here, but that order does not change which rows fall together.
       /// </summary>
       protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
       {
           // Only the year and month form the date part of the key, and DocDate is pinned to the
           // first of that month. For example, items dated the 3rd and the 20th of the same month
           // for one party and agent become a single row dated the 1st.
           return (from it in (dtoObject) as IEnumerable<BillItemDTO>
                   group it by new { Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year,it.vAgentName,it.vPartyLedger } into it
                   select (new CrystalRegisterBillDTO()
                   {
                       DocDate =new DateTime( it.Key.Year, it.Key.Month,1),
                       Group1=it.Key.vPartyLedger,
                       Group2=it.Key.vAgentName,
                       BillType = (billtype),
                       Qty = IsReportInSecUnit ?
                                                         it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) :
                                                         it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                       Rate = it.Sum(ac => ac.dMainQty)==0D?0d:(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / (it.Sum(ac => ac.dMainQty)),
                       Welmerio = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal)* mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   }));

       }

       /// <summary>
       /// Returns one row per document (iShowID) within each day, party ledger and agent, and fills
       /// DOC with that identifier. Unlike the other overrides, it sorts its result.
       /// </summary>
       protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
       {
           // Adding iShowID to the key splits a day's rows by document, so each bill's lines add
           // up to one row instead of one per day. The result is ordered by Group1 and then by DOC
           // through the two sorter classes, so their comparison rules decide the final order.
           return (from it in (billDTO) as IEnumerable<BillItemDTO>
                   group it by new { Day = it.dteBillDocDate.Day, Month = it.dteBillDocDate.Month, Year = it.dteBillDocDate.Year,it.vAgentName,it.vPartyLedger,it.iShowID } into it
                   select (new CrystalRegisterBillDTO()
                   {
                       DOC = it.Key.iShowID,
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1=it.Key.vPartyLedger,
                       Group2=it.Key.vAgentName,
                       BillType = (billtype),
                       Qty = IsReportInSecUnit ?
                                                         it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)) :
                                                         it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)),
                       Rate = it.Sum(ac => ac.dMainQty)==0D?0d:(it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / (it.Sum(ac => ac.dMainQty)),
                       Welmerio = (it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal)* mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                   })).OrderBy(it=>it.Group1,new CrystalRegisterBillDTOGroupSorter()).ThenBy(it=>it.DOC,new CrystalRegisterBillDTO_DOCSorter());
       }
   }
}
