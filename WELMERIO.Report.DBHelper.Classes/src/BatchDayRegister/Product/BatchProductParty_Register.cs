/*
 * Builds batch register rows grouped by item and then party ledger from bill item lines, summed
 * per day or per month. This is the same grouping as the party-first register with the two group
 * levels swapped. The class overrides the daily and monthly summary hooks of
 * DayRegisterHandlerBase and passes detailsWithoutItems to the base unchanged. IsReportInSecUnit
 * picks the primary or secondary quantity and unit. Rate is total amount over total quantity, and
 * amount is scaled by the multiplier that mulobj gives for the summed amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.DBHelper;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase;
using WELMERIO.Report.ReportingBase.Classes;
namespace WELMERIO.Report.DBHelper.Classes.BatchDayRegister.Product
{
    public class BatchProductParty_Register : DayRegisterHandlerBase
    {
        public BatchProductParty_Register(eMainReportType eMReportType, eReportType reportType, DayRegisterBase bill, DayRegisterBase returnBill,
                              DBH dbh)
            : base(eMReportType, reportType, bill, returnBill, true, dbh)
        {
        }

        /// <summary>
        /// The as cast only works on a sequence of BillItemDTO; any other argument leaves it null,
        /// and the grouping call throws.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // Because the batch name and both unit names are part of the key, one item sold to one
            // party on one day can still split into several rows.
            return (from it in (dailyDto as IEnumerable<BillItemDTO>)
                    group it by new { it.dteBillDocDate.Day, it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vPartyLedger, it.vItemFullName, it.vSUnitName, it.vPUnitName,it.vBatchName } into it
                    select new CrystalRegisterBillDTO()
                    {
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                        Group1 = it.Key.vItemFullName,
                        Group2 = it.Key.vPartyLedger,
                        BatchName = it.Key.vBatchName,
                        BillType = billtype,
                        UnitName = (IsReportInSecUnit == false) ? it.Key.vPUnitName : it.Key.vSUnitName,
                        Rate = (IsReportInSecUnit == false) ? (it.Sum(ac => ac.dBatchTotalQtyPU) == 0 ? 0 : it.Sum(ac => ac.dCalBatchAmount) / it.Sum(ac => ac.dBatchTotalQtyPU)) : (it.Sum(ac => ac.dBatchTotalQtySU) == 0 ? 0 : it.Sum(ac => ac.dCalBatchAmount) / it.Sum(ac => ac.dBatchTotalQtySU)),
                        BatchTotalQty = (IsReportInSecUnit == false) ? it.Sum(ac => ac.dBatchTotalQtyPU) : it.Sum(ac => ac.dBatchTotalQtySU),
                        BatchAmount = it.Sum(ac => ac.dCalBatchAmount) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dCalBatchAmount))
                    });
        }

        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billtype, FieldMultipliyers mulobj)
        {
            return (from it in (dtoObject as IEnumerable<BillItemDTO>)
                    group it by new { it.dteBillDocDate.Month, it.dteBillDocDate.Year, it.vItemFullName, it.vPartyLedger, it.vPUnitName, it.vSUnitName,it.vBatchName } into it
                    select new CrystalRegisterBillDTO()
                    {
                        // The monthly key has no day, so each row is dated the 1st of its month.
                        DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                        Group1 = it.Key.vItemFullName,
                        Group2 = it.Key.vPartyLedger,
                        BatchName = it.Key.vBatchName,
                        BillType = billtype,
                        UnitName = (IsReportInSecUnit == false) ? it.Key.vPUnitName : it.Key.vSUnitName,
                        Rate = (IsReportInSecUnit == false) ? (it.Sum(ac => ac.dBatchTotalQtyPU) == 0 ? 0 : it.Sum(ac => ac.dCalBatchAmount) / it.Sum(ac => ac.dBatchTotalQtyPU)) : (it.Sum(ac => ac.dBatchTotalQtySU) == 0 ? 0 : it.Sum(ac => ac.dCalBatchAmount) / it.Sum(ac => ac.dBatchTotalQtySU)),
                        BatchTotalQty = (IsReportInSecUnit == false) ? it.Sum(ac => ac.dBatchTotalQtyPU) : it.Sum(ac => ac.dBatchTotalQtySU),
                        BatchAmount = it.Sum(ac => ac.dCalBatchAmount) * mulobj.GetNetMultipliyer(it.Sum(ac => ac.dCalBatchAmount))
                    });
        }

        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            return base.detailsWithoutItems<T>(billDTO, billtype, mulobj);
        }

    }
}
