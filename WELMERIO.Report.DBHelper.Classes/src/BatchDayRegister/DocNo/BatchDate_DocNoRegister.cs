/*
 * Turns item-level bill rows into register lines grouped by item and batch at four levels of
 * detail: per day, per month, across the whole input, and per document. Each override casts its
 * generic input to IEnumerable<BillItemDTO>, groups it with LINQ, and projects one
 * CrystalRegisterBillDTO per group. Each summed amount is multiplied by a factor that the
 * FieldMultipliyers object derives from that same sum. The results are deferred queries, so the
 * input rows are read only when the caller enumerates them, and every Sum in a projection walks
 * its group again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.Dapper;

namespace WELMERIO.Report.DBHelper.Classes.BatchDayRegister.DocNo
{
    /// <summary>
    /// Derives from DayRegisterHandlerBase and supplies only the grouping overrides; the bill and
    /// return-bill sources and the DBH handle are handed through to the base.
    /// </summary>
    public class BatchDate_DocNoRegister : DayRegisterHandlerBase
    {
        /// <summary>
        /// Passes every argument unchanged to the base constructor.
        /// </summary>
        public BatchDate_DocNoRegister(WELMERIO.Report.ReportingBase.Classes.eMainReportType eMReportType, WELMERIO.Report.ReportingBase.Classes.eReportType reportType, DayRegisterBase bill,
            DayRegisterBase returnBill, DBH dbh) : base(eMReportType, reportType, bill, returnBill, dbh)
        {
            // Sets the inherited _isItemLVL flag to true for every instance of this class.
            _isItemLVL = true;
        }

        /// <summary>
        /// Builds one line per calendar day, item and batch, and copies billType onto every line.
        /// Rate is the plain ratio of summed product value to summed batch quantity and gets no
        /// multiplier: rows with quantities 4 and 6 and values 200 and 300 give Rate 500 / 10 = 50,
        /// while a group whose quantity sums to zero gets Rate 1 instead of a division by zero.
        /// BatchTotalQty is scaled with WelmerioMultipliyer, the same method used for the product
        /// value.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> dailySummry<T>(T dailyDto, string billType, FieldMultipliyers mulobj)
        {
            // Keying on Day, Month and Year rather than the full DateTime drops the time of day,
            // so rows at 09:00 and 17:30 on one date share a group and DocDate is rebuilt at
            // midnight. If dailyDto is not an IEnumerable<BillItemDTO>, the as-cast yields null
            // and GroupBy throws ArgumentNullException.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new
            {
                it.dteBillDocDate.Day,
                it.dteBillDocDate.Month,
                it.dteBillDocDate.Year,
                it.vItemFullName,
                it.vBatchName,
            })
                                  .Select(it => new

                                  CrystalRegisterBillDTO
                                  {
                                      DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                      Group1 = it.Key.vItemFullName,
                                      BatchName = it.Key.vBatchName,
                                      BillType = billType,
                                      BatchTotalQty = it.Sum(ac => ac.dBatchMainQty) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dBatchMainQty)),
                                      Rate = (it.Sum(ac => ac.dBatchMainQty) == 0 ? 1 : it.Sum(ac => ac.dProductValue) / it.Sum(ac => ac.dBatchMainQty)),
                                      Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                      Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                      Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                      Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                      Net = it.Sum(ac => ac.dNetTotal) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                  }
                                  );
        }
        /// <summary>
        /// Uses the same projection as the daily summary, but rows from every day of a month fall
        /// into one group per item and batch.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> monthlySummry<T>(T dtoObject, string billType, FieldMultipliyers mulobj)
        {
            // DocDate is fixed to day 1 of the month, so a row dated the 17th is reported under
            // the 1st of that month.
            return (dtoObject as IEnumerable<BillItemDTO>).GroupBy(it => new
            {
                it.dteBillDocDate.Month,
                it.dteBillDocDate.Year,
                it.vItemFullName,
                it.vBatchName
            })
            .Select(it => new
            CrystalRegisterBillDTO
            {
                DocDate = new DateTime(it.Key.Year, it.Key.Month, 1),
                Group1 = it.Key.vItemFullName,
                BillType = billType,
                BatchName = it.Key.vBatchName,
            BatchTotalQty = it.Sum(ac => ac.dBatchMainQty) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dBatchMainQty)),
                                      Rate = (it.Sum(ac => ac.dBatchMainQty) == 0 ? 1 : it.Sum(ac => ac.dProductValue) / it.Sum(ac => ac.dBatchMainQty)),
                                      Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                      Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                      Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                      Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                      Net = it.Sum(ac => ac.dNetTotal) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                  }
                                  );
        }
        /// <summary>
        /// Collapses the whole input to one line per batch and item, with no split by date.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> minimumSummry<T>(T dailyDto, string billtype, FieldMultipliyers mulobj)
        {
            // DocDate is new DateTime(), which equals DateTime.MinValue, because the grouping
            // keeps no date to report.
            return (dailyDto as IEnumerable<BillItemDTO>).GroupBy(it => new
            {
                it.vBatchName,
                it.vItemFullName
            })
                                                       .Select(it => new
                                                       CrystalRegisterBillDTO 
                                                       {
                                                           DocDate = new DateTime(),
                                                           Group1 = it.Key.vItemFullName,
                                                           BatchName = it.Key.vBatchName,
                                                           BatchTotalQty = it.Sum(ac => ac.dBatchMainQty) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dBatchMainQty)),
                                                           BillType = billtype ,
                                                           Rate = (it.Sum(ac => ac.dBatchMainQty) == 0 ? 1 : it.Sum(ac => ac.dProductValue) / it.Sum(ac => ac.dBatchMainQty)),
                                                           Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                                           Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                                           Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                                           Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                                           Net = it.Sum(ac => ac.dNetTotal) * mulobj.NetMultipliyer(it.Sum(ac => ac.dNetTotal))
                                                       });
        }

        /// <summary>
        /// Builds one line per document, party ledger, item and batch on a given day, with the
        /// party ledger in Group1 and the item in Group2. Quantity, value, discount, taxable and
        /// tax are summed and scaled as in the other summaries.
        /// </summary>
        protected override IEnumerable<CrystalRegisterBillDTO> detailsWithoutItems<T>(T billDTO, string billtype, FieldMultipliyers mulobj)
        {
            // dBillTermTotal and dBillNetBalance are part of the key, so Term and Net are read
            // from the key without summing or scaling. For example, a document whose item rows all
            // carry net balance 1180 reports Net 1180 once per group rather than the sum of its
            // rows. Rows of one document that differ in either value land in separate groups.
            return (billDTO as IEnumerable<BillItemDTO>).GroupBy(it => new
            {
                it.dteBillDocDate.Day,
                it.dteBillDocDate.Month,
                it.dteBillDocDate.Year,
                it.iShowID,
                it.vPartyLedger,
                it.vItemFullName,
                it.vBatchName,
                it.dBillTermTotal,
                it.dBillNetBalance
            })
                                                          .Select(it => new
                                                          CrystalRegisterBillDTO
                                                          {
                                                              DOC = it.Key.iShowID,
                                                              DocDate = new DateTime(it.Key.Year, it.Key.Month, it.Key.Day),
                                                              BillType = billtype,
                                                              Group1 = it.Key.vPartyLedger,
                                                              Group2 = it.Key.vItemFullName,
                                                              BatchName = it.Key.vBatchName,
                                                              BatchTotalQty = it.Sum(ac => ac.dBatchMainQty) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dBatchMainQty)),
                                                              Rate = (it.Sum(ac => ac.dBatchMainQty) == 0 ? 1 : it.Sum(ac => ac.dProductValue) / it.Sum(ac => ac.dBatchMainQty)),
                                                              Welmerio = it.Sum(ac => ac.dProductValue) * mulobj.WelmerioMultipliyer(it.Sum(ac => ac.dProductValue)),
                                                              Discount = it.Sum(ac => ac.dDiscountTotal) * mulobj.DiscountMultipliyer(it.Sum(ac => ac.dDiscountTotal)),
                                                              Taxable = it.Sum(ac => ac.dTaxableValue) * mulobj.GetTaxableMultipliyer(it.Sum(ac => ac.dTaxableValue)),
                                                              Tax = it.Sum(ac => ac.dTaxTotal) * mulobj.TaxMultipliyer(it.Sum(ac => ac.dTaxTotal)),
                                                              Term = it.Key.dBillTermTotal,
                                                              Net = it.Key.dBillNetBalance
                                                          });
        }
       
    }
}
