/*
 * Turns bill line items into Crystal register rows keyed by customer account (vPartyLedger) and
 * product category (vSGroupName), at four levels: per day, per month, per document, or one row per
 * pair over the whole input. Each override casts its generic input to IEnumerable<BillItemDTO>,
 * groups it on a composite anonymous key and hands each group to toDTO. toDTO sums the item
 * amounts and signs each sum through FieldMultipliyers. If the input is not an
 * IEnumerable<BillItemDTO>, the as cast gives null and GroupBy throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.DBHelper.Classes;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// Builds register rows for each customer account (Group1) and product category (Group2) from
    /// bill line items, with signs set by FieldMultipliyers.
    /// </summary>
    internal class PartyProductCategory_Register : DayRegisterHandlerBase
    {
        public PartyProductCategory_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh) { }

        #region CrystalReport

        /// <summary>
        /// One row per calendar day, account and product category.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Grouping on Day, Month and Year instead of the whole DateTime drops the time of day,
            // so items at 10:00 and 15:00 on 5 March share one row; DOC is 0 because a row can
            // span several documents.
            return (dailyDto as IEnumerable<BillItemDTO>)
                   .GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vSGroupName })
                   .Select(it => toDTO(it, 0, new DateTime(it.Key.Year, it.Key.Month, it.Key.Day), it.Key.vPartyLedger, it.Key.vSGroupName, billtype, mulobj));
        }

        /// <summary>
        /// One row per account and product category across the whole input.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // new DateTime() is DateTime.MinValue (1 January 0001), so every row here carries that
            // same date and DOC 0.
            return (dailyDto as IEnumerable<BillItemDTO>)
                   .GroupBy(it => new { it.vPartyLedger, it.vSGroupName })
                   .Select(it => toDTO(it, 0, new DateTime(), it.Key.vPartyLedger, it.Key.vSGroupName, billtype, mulobj));
        }

        /// <summary>
        /// One row per month, account and product category; DocDate is the first of the month.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // Items of 3 and 28 March with the same account and category fold into one row dated 1
            // March.
            return (dtoObject as IEnumerable<BillItemDTO>)
                   .GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vSGroupName })
                   .Select(it => toDTO(it, 0, new DateTime(it.Key.Year, it.Key.Month, 1), it.Key.vPartyLedger, it.Key.vSGroupName, billtype, mulobj));
        }

        /// <summary>
        /// One row per document, account and product category, sorted by account, then by DOC.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // Adding iShowID to the day key splits rows per document, so one document with items
            // in two categories yields two rows; both sorts use the custom comparers, not default
            // string or number order.
            return (billDTO as IEnumerable<BillItemDTO>)
                  .GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vSGroupName, it.iShowID })
                  .Select(it => toDTO(it, it.Key.iShowID, new DateTime(it.Key.Year, it.Key.Month, it.Key.Day), it.Key.vPartyLedger, it.Key.vSGroupName, billtype, mulobj))
                  .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter())
                  .ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }

        #endregion

        /// <summary>
        /// Each output amount is a sum over the group multiplied by the factor FieldMultipliyers
        /// returns when given that same sum, so the factor may depend on the sum's sign or size.
        /// </summary>
        private CrystalRegisterBillDTO toDTO(IEnumerable<BillItemDTO> items, int doc, DateTime docDate, string group1, string group2, string billtype, FieldMultipliyers mulobj)
        {
            // IsReportInSecUnit picks dMainQtySU over dMainQtyPU for the Qty column only; Rate
            // below divides by dMainQty instead.
            double qty = IsReportInSecUnit ? items.Sum(ac => ac.dMainQtySU) : items.Sum(ac => ac.dMainQtyPU);
            double mainQty = items.Sum(ac => ac.dMainQty);
            double value = items.Sum(ac => ac.dProductValue);
            double discount = items.Sum(ac => ac.dDiscountTotal);
            double tax = items.Sum(ac => ac.dTaxTotal);
            double taxable = items.Sum(ac => ac.dTaxableValue);
            double net = items.Sum(ac => ac.dNetTotal);
            // Rate is the signed value per dMainQty unit, 0 when mainQty is 0 to avoid dividing by
            // zero: value 1000, mainQty 8 and multiplier 1 give 125; Term is discount plus tax
            // signed on that combined sum, and taxable is not part of it.
            return new CrystalRegisterBillDTO()
            {
                DOC = doc,
                DocDate = docDate,
                Group1 = group1,
                Group2 = group2,
                BillType = billtype,
                Qty = qty * mulobj.GetQtyMultipliyer(qty),
                Rate = mainQty == 0 ? 0 : value * mulobj.GetWelmerioMultipliyer(value) / mainQty,
                Welmerio = value * mulobj.GetWelmerioMultipliyer(value),
                Discount = discount * mulobj.GetDiscountMultipliyer(discount),
                Taxable = taxable * mulobj.GetTaxableMultipliyer(taxable),
                Tax = tax * mulobj.GetTaxMultipliyer(tax),
                Term = (discount + tax) * mulobj.GetTermMultipliyer(discount + tax),
                Net = net * mulobj.GetNetMultipliyer(net)
            };
        }
    }
}
