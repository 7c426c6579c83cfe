/*
 * Builds register rows from bill item rows, grouped by party category and product group, at three
 * levels: per day, per month, and per document within a day. Each override casts its input to a
 * sequence of BillItemDTO, groups it, and sums quantity, value, discount, taxable, tax and net per
 * group. Each sum is scaled by the matching multiplier on mulobj, and the term column is discount
 * plus tax. Only the document-level rows are sorted; the other two keep the order in which GroupBy
 * first meets each key.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.DBHelper.Classes.DayRegister.PartyCategory
{
    public class PartyCategoryProductCategory_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes its arguments on unchanged with a fixed true flag, whose meaning is set by
        /// DayRegisterHandlerBase.
        /// </summary>
        public PartyCategoryProductCategory_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }


        #region Abstract Implementation
        /// <summary>
        /// T must be a sequence of BillItemDTO. Any other type makes the cast yield null, and
        /// GroupBy then throws an ArgumentNullException.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Keying on the date parts rather than the DateTime drops the time of day. Items from
            // the same day, category and product group therefore collapse into one row.
            return from it in dailyDto as IEnumerable<BillItemDTO>
                   group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month,
                       it.dteBillDocDate.Year, it.vPartyCategory, it.vSGroupName } into it
                   select new CrystalRegisterBillDTO
                   {
                       // Rebuilt from the key, so every daily row is dated at midnight.
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                       Group1 = it.Key.vPartyCategory,
                       Group2 = it.Key.vSGroupName,
                       BillType = billtype,
                       Qty = (!IsReportInSecUnit) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))


                   };
        }

        /// <summary>
        /// Same sums as the daily version, with the day left out of the key. Items dated 3 and 28
        /// March in one category and group become one row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return from it in dtoObject as IEnumerable<BillItemDTO>
                   group it by new { it.dteBillDocDate.Month,
                       it.dteBillDocDate.Year, it.vPartyCategory, it.vSGroupName } into it
                   select new CrystalRegisterBillDTO
                   {
                       // The day is fixed at 1, so each monthly row is dated on the first of its
                       // month.
                       DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                       Group1 = it.Key.vPartyCategory,
                       Group2 = it.Key.vSGroupName,
                       BillType = billtype,
                       Qty = (!IsReportInSecUnit) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                       Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))


                   };
        }

        /// <summary>
        /// Adds iShowID to the daily key, giving one row per document per day for each category and
        /// product group. A document whose items span two product groups yields two rows with the
        /// same DOC.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            var data = (from it in billDTO as IEnumerable<BillItemDTO>
                        group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyCategory, it.vSGroupName, it.iShowID } into it
                        select new CrystalRegisterBillDTO
                        {
                            DOC = it.Key.iShowID,
                            DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                            Group1 = it.Key.vPartyCategory,
                            Group2 = it.Key.vSGroupName,
                            BillType = billtype,
                            Qty = (!IsReportInSecUnit) ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU)),
                            Rate = it.Sum(ac => ac.dMainQty) == 0 ? 0 : it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)) / it.Sum(ac => ac.dMainQty),
                            Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                            Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                            Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                            Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                            Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                            Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                        }); 
            // Orders by Group1 and then DOC using the two custom comparers, so the row order
            // depends on how those comparers rank their values.
            return data.OrderBy(it => it.Group1,new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
        #endregion
    }
}
