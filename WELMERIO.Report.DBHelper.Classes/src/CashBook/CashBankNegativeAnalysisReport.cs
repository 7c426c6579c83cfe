/*
 * Finds the days on which a ledger's running balance is not positive and, for each, the next later
 * day on which it is positive again. Daily rows from LedgerTransactionDailyBalanceSQL are chained
 * so that each row's opening is the previous row's recomputed balance. The rows are then split
 * into a queue of positive days and a list of the others. A second pass walks that queue forward
 * to fill NextPositiveDate, and LedgerToCrystalObject copies each daily row into the report
 * object.
 */
namespace WELMERIO.Report.DBHelper.Classes.CashBook {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WELMERIO.Report.DBHelper.Classes.Ledger;
    using WELMERIO.Report.ReportingBase.Interfaces;

    public class CashBankNegativeAnalysisReport {
        private LedgerTransactionDailyBalanceSQL _baseReportSql;

        private WELMERIO.Shared.SQLClient.DBH _dbh;
        private ICompanySettings _settings;

        public CashBankNegativeAnalysisReport(LedgerTransactionDailyBalanceSQL sqlData, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh) {
            _baseReportSql = sqlData;
            _dbh = dbh;
            _settings = settings;
        }

        public IEnumerable<NegativeBalanceAnalysis> NegativeAnalysisReport() {
            var reportTransData = _baseReportSql.GetDailyBalanceData(_dbh).ToList();
            var positiveBalanceData = new Queue<NegativeBalanceAnalysis>();
            var negativeBalanceData = new List<NegativeBalanceAnalysis>();
            int rowID = 0;
            foreach (var dr in reportTransData) {
                if (rowID >= 1) {
                    // Rows are changed in place, so the previous row's Balance is already the
                    // recomputed value. For example, an opening of 1000 with a credit of 1500
                    // gives -500; a next-day debit of 800 then opens at -500 and closes at 300.
                    dr.Opening = reportTransData[rowID - 1].Balance;
                    dr.Balance = dr.Opening + dr.Debit - dr.Credit;
                    // After the first row, a zero balance counts as negative.
                    if (dr.Balance > 0) {
                        NegativeBalanceAnalysis nobj = LedgerToCrystalObject(dr);
                        positiveBalanceData.Enqueue(nobj);
                    }
                    else {
                        NegativeBalanceAnalysis nobj = LedgerToCrystalObject(dr);
                        negativeBalanceData.Add(nobj);
                    }
                }
                else {
                    // The first row keeps its own Opening. If its balance is exactly zero, it goes
                    // into neither collection.
                    dr.Balance = dr.Opening + dr.Debit - dr.Credit;
                    if (dr.Balance > 0) {
                        NegativeBalanceAnalysis nobj = LedgerToCrystalObject(dr);
                        positiveBalanceData.Enqueue(nobj);
                    }
                    else if (dr.Balance < 0) {
                        NegativeBalanceAnalysis nobj = LedgerToCrystalObject(dr);
                        negativeBalanceData.Add(nobj);
                    }
                }
                rowID++;
            }

            // Positive days dated on or before the negative day are dequeued for good, so later
            // negative days never see them; the first strictly later one supplies
            // NextPositiveDate. If the queue runs out, NextPositiveDate is left unset.
            foreach (var nd in negativeBalanceData) {
                if (positiveBalanceData.Count >= 1) {
                    bool loopOut = true;
                    do {
                        if (positiveBalanceData.Count < 1)
                            break;
                        var item = positiveBalanceData.Peek();
                        if (DateTime.Compare(item.Date, nd.Date) >= 1) {
                            nd.NextPositiveDate = item.TextTranDate;
                            loopOut = false;
                        }
                        else
                            positiveBalanceData.Dequeue();
                    } while (loopOut == true);
                }
            }

            // With no negative days, a single default object is returned instead of an empty list.
            if (negativeBalanceData == null || negativeBalanceData.Count() < 1) {
                NegativeBalanceAnalysis nobj = new NegativeBalanceAnalysis();
                return new List<NegativeBalanceAnalysis>() { nobj };
            }
            return negativeBalanceData;
        }

        /// <summary>
        /// A non-empty TextTranDate is taken to mean dteTranDate has a value; otherwise the start
        /// of the financial year is used. Debit maps to PosTran and Credit to NegTran.
        /// </summary>
        NegativeBalanceAnalysis LedgerToCrystalObject(LedgerTransactionDTO obj) {
            var crystalData = new NegativeBalanceAnalysis();
            if (!string.IsNullOrEmpty(obj.TextTranDate)) {
                crystalData.Date = obj.dteTranDate.Value;
                crystalData.TextTranDate = crystalData.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else {
                crystalData.Date = _settings.StartOfFinancialYear;
                crystalData.TextTranDate = crystalData.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            crystalData.Balance = obj.Balance;
            crystalData.Column1Text = obj.vLedgerName;
            crystalData.ColumnID = obj.iLedgerID;
            crystalData.PosTran = obj.Debit;
            crystalData.NegTran = obj.Credit;
            crystalData.Opening = obj.Opening;
            return crystalData;
        }
    }
}
