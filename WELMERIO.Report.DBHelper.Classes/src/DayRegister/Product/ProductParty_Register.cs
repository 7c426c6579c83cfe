/*
 * Turns bill-item rows into register rows keyed by item full name and party ledger, at three
 * levels of detail: per day, per month, and per day and document. Each override casts its generic
 * input to a sequence of BillItemDTO, groups it, and builds one CrystalRegisterBillDTO per group.
 * Each amount in that row is a group sum scaled by a multiplier taken from the FieldMultipliyers
 * argument. The queries are deferred, so grouping, the IsReportInSecUnit check and every
 * multiplier call run only when the caller enumerates the result.
 */
namespace WELMERIO.Report.DBHelper.Classes.DayRegister.Product
{
    using WELMERIO.Report.ReportingBase.Classes;
    using WELMERIO.Shared.SQLClient;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ProductParty_Register : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes every argument on to the base constructor unchanged, adding a fixed true as the
        /// fifth base argument. The class keeps no state of its own.
        /// </summary>
        public ProductParty_Register(eMainReportType eMReportType, WELMERIO.Report.ReportingBase.Classes.eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill, DBH dbh) : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// The key holds only Day, Month and Year of the date, so the time of day is dropped. It
        /// also holds both unit names, so rows for the same item, party and day whose unit names
        /// differ stay in separate output rows. If dailyDto is not an
        /// IEnumerable&lt;BillItemDTO&gt;, the as cast yields null and GroupBy throws
        /// ArgumentNullException.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj)
        {
            return from it in (dailyDto as IEnumerable<BillItemDTO>) group it by new { 
                Day = it.dteBillDocDate.Day,
                Month = it.dteBillDocDate.Month,
                Year = it.dteBillDocDate.Year,
                vItemFullName = it.vItemFullName,
                vPartyLedger = it.vPartyLedger,
                vPUnitName = it.vPUnitName,
                vSUnitName = it.vSUnitName
            } into it select new CrystalRegisterBillDTO { 
                // Rebuilds the grouped date at midnight.
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vItemFullName,
                Group2 = it.Key.vPartyLedger,
                BillType = billtype,
                Qty = !base.IsReportInSecUnit ? (it.Sum<BillItemDTO>(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum<BillItemDTO>(ac => ac.dMainQtyPU))) : (it.Sum<BillItemDTO>(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum<BillItemDTO>(ac => ac.dMainQtySU))),
                UnitName = !base.IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName,
                Rate = (it.Sum<BillItemDTO>(ac => ac.dMainQty) == 0.0) ? 0.0 : ((it.Sum<BillItemDTO>(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum<BillItemDTO>(ac => ac.dProductValue))) / it.Sum<BillItemDTO>(ac => ac.dMainQty)),
                Welmerio = it.Sum<BillItemDTO>(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum<BillItemDTO>(ac => ac.dProductValue)),
                Discount = it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum<BillItemDTO>(ac => ac.dDiscountTotal)),
                Taxable = it.Sum<BillItemDTO>(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum<BillItemDTO>(ac => ac.dTaxableValue)),
                Tax = it.Sum<BillItemDTO>(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum<BillItemDTO>(ac => ac.dTaxTotal)),
                Term = (it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) + it.Sum<BillItemDTO>(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) + it.Sum<BillItemDTO>(ac => ac.dTaxTotal)),
                Net = it.Sum<BillItemDTO>(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum<BillItemDTO>(ac => ac.dNetTotal))
            };
        }

        /// <summary>
        /// Uses the same projection as the daily summary but leaves Day out of the key. All days of
        /// a month for one item, party and unit pair therefore merge into one row.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj)
        {
            return from it in (dtoObject as IEnumerable<BillItemDTO>) group it by new { 
                Month = it.dteBillDocDate.Month,
                Year = it.dteBillDocDate.Year,
                vItemFullName = it.vItemFullName,
                vPartyLedger = it.vPartyLedger,
                vSUnitName = it.vSUnitName,
                vPUnitName = it.vPUnitName
            } into it select new CrystalRegisterBillDTO { 
                // Pins the date to the first of the month; rows dated the 5th and the 28th both
                // report the 1st.
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vItemFullName,
                Group2 = it.Key.vPartyLedger,
                BillType = billtype,
                Qty = !base.IsReportInSecUnit ? (it.Sum<BillItemDTO>(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum<BillItemDTO>(ac => ac.dMainQtyPU))) : (it.Sum<BillItemDTO>(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum<BillItemDTO>(ac => ac.dMainQtySU))),
                UnitName = !base.IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName,
                Rate = (it.Sum<BillItemDTO>(ac => ac.dMainQty) == 0.0) ? 0.0 : ((it.Sum<BillItemDTO>(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum<BillItemDTO>(ac => ac.dProductValue))) / it.Sum<BillItemDTO>(ac => ac.dMainQty)),
                Welmerio = it.Sum<BillItemDTO>(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum<BillItemDTO>(ac => ac.dProductValue)),
                Discount = it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum<BillItemDTO>(ac => ac.dDiscountTotal)),
                Taxable = it.Sum<BillItemDTO>(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum<BillItemDTO>(ac => ac.dTaxableValue)),
                Tax = it.Sum<BillItemDTO>(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum<BillItemDTO>(ac => ac.dTaxTotal)),
                Term = (it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) + it.Sum<BillItemDTO>(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) + it.Sum<BillItemDTO>(ac => ac.dTaxTotal)),
                Net = it.Sum<BillItemDTO>(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum<BillItemDTO>(ac => ac.dNetTotal))
            };
        }

        /// <summary>
        /// Adds iShowID to the daily key, so each document gets its own row for each item, party
        /// and unit pair.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, DayRegisterHandlerBase.FieldMultipliyers mulobj)
        {
            // The grouped rows are then sorted by Group1 with CrystalRegisterBillDTOGroupSorter
            // and, within equal Group1, by DOC with CrystalRegisterBillDTO_DOCSorter. Because
            // OrderBy is stable, rows tied on both keys keep their grouping order.
            return (from it in (billDTO as IEnumerable<BillItemDTO>) group it by new { 
                Day = it.dteBillDocDate.Day,
                Month = it.dteBillDocDate.Month,
                Year = it.dteBillDocDate.Year,
                vItemFullName = it.vItemFullName,
                vPartyLedger = it.vPartyLedger,
                iShowID = it.iShowID,
                vPUnitName = it.vPUnitName,
                vSUnitName = it.vSUnitName
            } into it select new CrystalRegisterBillDTO { 
                // Carries iShowID into the row so that it can serve as the secondary sort key.
                DOC = it.Key.iShowID,
                DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                Group1 = it.Key.vItemFullName,
                Group2 = it.Key.vPartyLedger,
                BillType = billtype,
                Qty = !base.IsReportInSecUnit ? (it.Sum<BillItemDTO>(ac => ac.dMainQtyPU) * mulobj.GetQtyMultipliyer(it.Sum<BillItemDTO>(ac => ac.dMainQtyPU))) : (it.Sum<BillItemDTO>(ac => ac.dMainQtySU) * mulobj.GetQtyMultipliyer(it.Sum<BillItemDTO>(ac => ac.dMainQtySU))),
                UnitName = !base.IsReportInSecUnit ? it.Key.vPUnitName : it.Key.vSUnitName,
                Rate = (it.Sum<BillItemDTO>(ac => ac.dMainQty) == 0.0) ? 0.0 : ((it.Sum<BillItemDTO>(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum<BillItemDTO>(ac => ac.dProductValue))) / it.Sum<BillItemDTO>(ac => ac.dMainQty)),
                Welmerio = it.Sum<BillItemDTO>(ac => ac.dProductValue) * mulobj.GetWelmerioMultipliyer(it.Sum<BillItemDTO>(ac => ac.dProductValue)),
                Discount = it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) * mulobj.GetDiscountMultipliyer(it.Sum<BillItemDTO>(ac => ac.dDiscountTotal)),
                Taxable = it.Sum<BillItemDTO>(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum<BillItemDTO>(ac => ac.dTaxableValue)),
                Tax = it.Sum<BillItemDTO>(ac => ac.dTaxTotal) * mulobj.GetTaxMultipliyer(it.Sum<BillItemDTO>(ac => ac.dTaxTotal)),
                Term = (it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) + it.Sum<BillItemDTO>(ac => ac.dTaxTotal)) * mulobj.GetTermMultipliyer(it.Sum<BillItemDTO>(ac => ac.dDiscountTotal) + it.Sum<BillItemDTO>(ac => ac.dTaxTotal)),
                Net = it.Sum<BillItemDTO>(ac => ac.dNetTotal) * mulobj.GetNetMultipliyer(it.Sum<BillItemDTO>(ac => ac.dNetTotal))
            }).OrderBy<CrystalRegisterBillDTO, string>(it => it.Group1, new CrystalRegisterBillDTOGroupSorter()).ThenBy<CrystalRegisterBillDTO, int>(it => it.DOC, new CrystalRegisterBillDTO_DOCSorter());
        }
    }
}
