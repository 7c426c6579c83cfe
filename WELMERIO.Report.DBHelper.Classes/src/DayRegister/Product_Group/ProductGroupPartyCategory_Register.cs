/*
 * Builds day-register rows from bill item lists by grouping them on product group and party
 * category at three levels: per day, per month, or per document. Each override casts its generic
 * input to a BillItemDTO sequence, groups it, and for each group sums the quantity, value,
 * discount, taxable, tax and net columns. Each total is multiplied by the factor that the
 * FieldMultipliyers object returns when given that same total. The base class's IsReportInSecUnit
 * flag decides whether Qty sums the primary-unit or the secondary-unit quantity. Term adds the
 * discount and tax totals before its multiplier is applied. Only the per-document variant sorts
 * its rows; the daily and monthly rows come out in the order in which LINQ GroupBy first meets
 * each key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using Dapper;
using System.Data.SqlClient;
namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Product_Group
{
    /// <summary>
    /// Register of bills and return bills split by product group (Group1) and party category
    /// (Group2).
    /// </summary>
    public class ProductGroupPartyCategory_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Both bill and return-bill sources go to the base handler, which supplies the multipliers
        /// used for each bill type.
        /// </summary>
        public ProductGroupPartyCategory_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill,  DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }
        /// <summary>
        /// The `as` cast yields null when T is not IEnumerable&lt;BillItemDTO&gt;, and GroupBy then
        /// throws ArgumentNullException. Callers must pass bill item lists.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Rate divides the signed welmerio by the raw dMainQty total, not by the primary- or
            // secondary-unit quantity shown in Qty. So it stays in main units whichever unit the
            // report uses. For example, product value 100 with welmerio multiplier -1 over dMainQty 4
            // gives a Rate of -25. A zero quantity gives 0 instead of throwing
            // DivideByZeroException.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyCategory })
                                                      .Select(it => new CrystalRegisterBillDTO
                                                      {
                                                          DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                                          Group1 = it.Key.vPGroupName,
                                                          Group2 = it.Key.vPartyCategory == "" ? "NOT APPLICABLE" : it.Key.vPartyCategory,
                                                          BillType = billtype,
                                                          Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                                                          Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty))),
                                                          Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                                          Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                                          Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                                          Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                                          Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                                          Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                                      });
        }
        /// <summary>
        /// The Year is part of the key, so March of two different years gives two rows. Within one
        /// month, Rate uses the month's totals. For example, two lines in the same month, group and
        /// category with dMainQty 2 and 3, product value 40 and 60, and a welmerio multiplier of 1
        /// give one row with Welmerio 100 and Rate 100 / 5 = 20. Only an empty party category is
        /// replaced by "NOT APPLICABLE"; a null category stays null in Group2. As with the daily
        /// summary, the input must be a bill item list.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            // This is the daily grouping without the day. Every row is dated the first of its
            // month.
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyCategory })
                                                   .Select(it => new CrystalRegisterBillDTO
                                                   {
                                                       DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                                                       Group1 = it.Key.vPGroupName,
                                                       Group2 = it.Key.vPartyCategory == "" ? "NOT APPLICABLE" : it.Key.vPartyCategory,
                                                       BillType = billtype,
                                                       Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                                                       Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty))),
                                                       Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                                       Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                                       Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                                       Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                                       Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                                       Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                                   });
        }
        /// <summary>
        /// A document whose lines span several product groups or party categories yields one row
        /// per combination, each with the same DOC.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // iShowID is keyed together with the date, so the same number on two dates gives
            // separate rows.
            return (billDTO as IEnumerable<BillItemDTO>).GroupBy(it => new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPGroupName, it.vPartyCategory, it.iShowID })
                                                    .Select(it => new CrystalRegisterBillDTO
                                                    {
                                                        DOC = it.Key.iShowID,
                                                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                                        Group1 = it.Key.vPGroupName,
                                                        Group2 = it.Key.vPartyCategory == "" ? "NOT APPLICABLE" : it.Key.vPartyCategory,
                                                        BillType = billtype,
                                                        Qty = (!IsReportInSecUnit ? it.Sum(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtyPU)) : it.Sum(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum(ac => ac.dMainQtySU))),
                                                        Rate = (it.Sum(ac => ac.dMainQty) == 0 ? 0 : ((it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue))) / it.Sum(ac => ac.dMainQty))),
                                                        Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                                        Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                                        Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                                        Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                                        Term = (it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum(ac => ac.dDiscountTotal) + it.Sum(ac => ac.dTaxTotal)),
                                                        Net = it.Sum(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                                    })
                                                    .OrderBy(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
