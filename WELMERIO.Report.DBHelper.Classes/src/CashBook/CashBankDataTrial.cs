/*
 * Builds a trial-style list that pairs each ledger with each opposite ledger. It sums the debit
 * and credit amounts of transactions read through a LedgerTransactionDataSQL, then numbers the
 * rows in list order. Each row then gets an opening balance from the earlier rows of its ledger
 * and a closing balance. When there are no rows, the result is a single default row instead of an
 * empty list.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.DBHelper.Classes.CashBook
{
    public class CashBankDataTrial
    {
        LedgerTransactionDataSQL _baseReportSql;
        DBH _dbh;
        public CashBankDataTrial(LedgerTransactionDataSQL sqlData, DBH dbh)
        {
            _baseReportSql = sqlData;
            _dbh = dbh;
        }

        /// <summary>
        /// The method reads transactions through the injected query object using the stored DBH, so
        /// the query object must be set up before the call.
        /// </summary>
        public virtual IEnumerable<DayBookCrystalData> GetCashBankTrialReportData()
        {
            // Each Ledger/OppLedger pair yields one row. Credit totals the transactions marked
            // "Dr", Debit totals those marked "Cr", and TranBalance is Debit minus Credit.
            List<DayBookCrystalData> DayRegisterLst = (from it in _baseReportSql.GetTransactionData(_dbh)
                                                       group it by new { it.vLedgerName, it.vOppLedgerName } into it
                                                       select new DayBookCrystalData()
                                                       {
                                                           // Rows carry the time of the run rather than a
                                                           // transaction date.
                                                           Date = DateTime.Now,
                                                           OppLedger = it.Key.vOppLedgerName,
                                                           Ledger = it.Key.vLedgerName,
                                                           Credit = it.Where(ac => ac.vDrCr == "Dr").Sum(t => t.dTranAmount),
                                                           Debit = it.Where(ac => ac.vDrCr == "Cr").Sum(t => t.dTranAmount),
                                                           TranBalance = (it.Where(ac => ac.vDrCr == "Cr").Sum(t => t.dTranAmount) - it.Where(ac => ac.vDrCr == "Dr").Sum(t => t.dTranAmount))
                                                       }).ToList();


            // These 1-based numbers set the order that the opening-balance pass uses to decide
            // which rows count as earlier.
            int index = 1;
            foreach (DayBookCrystalData aDayRow in DayRegisterLst)
            {
                aDayRow.RowNumber = index++;
            }


            foreach (DayBookCrystalData aDayRow in DayRegisterLst)
            {
                int rowIndex = aDayRow.RowNumber;

                // The opening balance is the sum of TranBalance over earlier rows with the same
                // Ledger. LedgerID is never set in the projection above, so rows are matched by
                // ledger name and the balance runs per ledger.
                var openingBalance = (from ac in DayRegisterLst
                                      where ac.RowNumber < rowIndex && ac.Ledger == aDayRow.Ledger
                                      group ac by ac.LedgerID into ac
                                      select new DayBookCrystalData()
                                      {
                                          TranBalance = ac.Sum(itt => itt.TranBalance)
                                      }
                                    ).ToList();
				// ToList never returns null, so the case that matters is an empty list, which is
				// what a ledger's first row gets.
				if(openingBalance != null && openingBalance.Count()>0)
				{
					aDayRow.Opening = openingBalance.First().TranBalance;
				}
				else
				{
					aDayRow.Opening = 0;
				}
               

                // Example for one ledger: row 1 with Debit 100 and Credit 30 has Opening 0 and
                // Balance 70. Row 2 with Debit 50 and Credit 0 has Opening 70 and Balance 120.
                aDayRow.Balance = aDayRow.Opening + aDayRow.Debit - aDayRow.Credit;
            }



            // ToList never gives null, so this branch only applies when the query found no rows.
            if (DayRegisterLst == null || DayRegisterLst.Count() < 1)
            {
                var emptyRow = new DayBookCrystalData();
                return new List<DayBookCrystalData>() { emptyRow };
            }
            return DayRegisterLst;
        }
    }
}
