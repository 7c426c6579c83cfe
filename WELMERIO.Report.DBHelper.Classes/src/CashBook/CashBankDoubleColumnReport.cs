/*
 * Builds the rows of a double-column cash and bank book. Cash-ledger and bank-ledger transactions
 * are loaded through the two LedgerTransactionDataSQL objects, summed per document and side, and
 * merged. They are then laid out so each output row can carry one debit entry and one credit entry
 * of the same date, each in a cash or a bank column. TransFormData writes one summed entry into a
 * row, choosing the column and the side. After all entries are placed, AddDailyBalances adds one
 * balance row per date, and the rows are ordered by date, rank and row number.
 */
namespace WELMERIO.Report.DBHelper.Classes.CashBook {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WELMERIO.Report.ReportingBase.Interfaces;

    public class CashBankDoubleColumnReport {
        private LedgerTransactionDataSQL _cashReportSql;
        private LedgerTransactionDataSQL _bankReportSql;
        private WELMERIO.Shared.SQLClient.DBH _dbh;
        private ICompanySettings _settings;

        /// <summary>
        /// Set to true by the constructor and set to false only by DoubleColumnCashBankData when
        /// its result has no rows, so it is only meaningful after that method has run.
        /// </summary>
        public bool IsReportDataAvailable { get; set; }

        public CashBankDoubleColumnReport(
            LedgerTransactionDataSQL sqlCashData,
            LedgerTransactionDataSQL sqlBankData,
            ICompanySettings settings,
            WELMERIO.Shared.SQLClient.DBH dbh) {
                _cashReportSql = sqlCashData;
                _bankReportSql = sqlBankData;
                _dbh = dbh;
                _settings = settings;
                IsReportDataAvailable = true;
        }

        /// <summary>
        /// Each call runs both queries again and rebuilds every row from scratch. The result holds
        /// the transaction rows plus one balance row per date.
        /// </summary>
        public IEnumerable<CrystalDoubleColumnCashBank> DoubleColumnCashBankData() {
            var cashData = _cashReportSql.GetTransactionData(_dbh);
            var bankData = _bankReportSql.GetTransactionData(_dbh);
            // Because vDrCr is part of the key, every group holds only Dr or only Cr lines, so one
            // of Debit and Credit is zero and TranBalance is the other with its sign. For example,
            // two Dr lines of 300 and 200 under one document give Debit 500, Credit 0 and
            // TranBalance 500. A missing date falls back to the start of the financial year, with
            // an empty date text.
            var cashList = cashData.GroupBy(it => new { it.vOppLedgerName, it.dteTranDate, it.iLedgerID, it.iShowDocID, it.vDrCr, it.vDocType, it.vLedgerNature })
                .Select(it => new DayBookCrystalData {
                    RowNumber = 1,
                    Date = it.Key.dteTranDate ?? _settings.StartOfFinancialYear,
                    DocID = it.Key.iShowDocID,
                    TypeDrCr = it.Key.vDrCr,
                    DocType = it.Key.vDocType,
                    TextTranDate = it.Key.dteTranDate != null ? it.Key.dteTranDate.Value.ToString("dd/MM/yyyy") : "",
                    Ledger = it.Key.vOppLedgerName,
                    LedgerID = it.Key.iLedgerID,
                    Credit = it.Where(ac => ac.vDrCr == "Cr").Sum(t => t.dTranAmount),
                    Debit = it.Where(ac => ac.vDrCr == "Dr").Sum(t => t.dTranAmount),
                    TranBalance = it.Where(ac => ac.vDrCr == "Dr").Sum(t => t.dTranAmount) - it.Where(ac => ac.vDrCr == "Cr").Sum(t => t.dTranAmount),
                    LedgerNature = it.Key.vLedgerNature
                }).ToList();

            // Bank lines are summed the same way. Each entry keeps its LedgerNature, and that
            // alone later decides whether it goes to the cash or the bank column.
            var bankList = bankData.GroupBy(it => new { it.vOppLedgerName, it.dteTranDate, it.iLedgerID, it.iShowDocID, it.vDrCr, it.vDocType, it.vLedgerNature })
                .Select(it => new DayBookCrystalData {
                    RowNumber = 1,
                    Date = it.Key.dteTranDate ?? _settings.StartOfFinancialYear,
                    DocID = it.Key.iShowDocID,
                    TypeDrCr = it.Key.vDrCr,
                    DocType = it.Key.vDocType,
                    TextTranDate = it.Key.dteTranDate != null ? it.Key.dteTranDate.Value.ToString("dd/MM/yyyy") : "",
                    Ledger = it.Key.vOppLedgerName,
                    LedgerID = it.Key.iLedgerID,
                    Credit = it.Where(ac => ac.vDrCr == "Cr").Sum(t => t.dTranAmount),
                    Debit = it.Where(ac => ac.vDrCr == "Dr").Sum(t => t.dTranAmount),
                    TranBalance = it.Where(ac => ac.vDrCr == "Dr").Sum(t => t.dTranAmount) - it.Where(ac => ac.vDrCr == "Cr").Sum(t => t.dTranAmount),
                    LedgerNature = it.Key.vLedgerNature
                }).ToList();
            var doubleColumnCashData = new List<CrystalDoubleColumnCashBank>();
            // After both sorts the entries are processed in DocID order, and that order decides
            // which row of a date each entry lands in.
            cashList.AddRange(bankList);
            cashList.Sort((x, y) => x.DocType.CompareTo(y.DocType));
            cashList.Sort((x, y) => x.DocID.CompareTo(y.DocID));
            // RowID numbers new rows in creation order. It is the last sort key of the result, so
            // it keeps rows of one date and rank in the order they were opened.
            int RowID = 1;
            // Entries whose LedgerNature is neither "Cash in Hand" nor "Cash at Bank" are skipped.
            // An entry goes into the first row of its date whose target side is empty in both the
            // cash and bank columns; otherwise a new row is opened. For example, a cash receipt
            // and a bank payment on the same day share one row, debit in cash and credit in bank,
            // while a second cash payment that day opens a second row.
            foreach (DayBookCrystalData data in cashList) {
                if (data.LedgerNature == "Cash in Hand") {
                    if (data.TypeDrCr == "Cr") {
                        // tt is a deferred query over doubleColumnCashData, so each Count and
                        // First call sees the rows added so far.
                        IEnumerable<CrystalDoubleColumnCashBank> tt = doubleColumnCashData.Where(it => DateTime.Compare(it.TranDate, data.Date) == 0);
                        if (tt == null || tt.Count() < 1) {
                            CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                            // With cashColumn true and isDr false, TransFormData writes Credit
                            // into CashCredit.
                            TransFormData(doubleCol, data, true, false);
                            doubleCol.RowNumber = RowID++;
                            doubleColumnCashData.Add(doubleCol);
                            continue;
                        } else {
                            // A row is free for a credit only when both CashCredit and BankCredit
                            // are zero; among free rows the lowest RowNumber wins.
                            var add1 = tt.Where(it => it.CashCredit == 0 && it.BankCredit == 0).OrderBy(it => it.RowNumber);
                            if (add1 == null || add1.Count() < 1) {
                                CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                                TransFormData(doubleCol, data, true, false);
                                doubleCol.RowNumber = RowID++;
                                doubleColumnCashData.Add(doubleCol);
                                continue;
                            } else {
                                CrystalDoubleColumnCashBank doubleCol = add1.First();
                                TransFormData(doubleCol, data, true, false);
                                continue;
                            }
                        }
                    } else {
                        IEnumerable<CrystalDoubleColumnCashBank> tt = doubleColumnCashData.Where(it => DateTime.Compare(it.TranDate, data.Date) == 0);
                        if (tt == null || tt.Count() < 1) {
                            CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                            // With isDr true, a positive Debit goes to CashDebit and a negative
                            // Debit is written as its absolute value into CashCredit. Otherwise
                            // Credit goes to CashCredit.
                            TransFormData(doubleCol, data, true, true);
                            doubleCol.RowNumber = RowID++;
                            doubleColumnCashData.Add(doubleCol);
                            continue;
                        } else {
                            // Same pairing on the debit side: the first row of the date whose
                            // slot on the side this entry is written to is free receives it.
                            var add1 = tt.Where(it => data.Debit > 0 ? (it.CashDebit == 0 && it.BankDebit == 0) : (it.CashCredit == 0 && it.BankCredit == 0)).OrderBy(it => it.RowNumber);
                            if (add1 == null || add1.Count() < 1) {
                                CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                                TransFormData(doubleCol, data, true, true);
                                doubleCol.RowNumber = RowID++;
                                doubleColumnCashData.Add(doubleCol);
                                continue;
                            } else {
                                CrystalDoubleColumnCashBank doubleCol = add1.First();
                                TransFormData(doubleCol, data, true, true);
                                continue;
                            }
                        }
                    }
                } else if (data.LedgerNature == "Cash at Bank") {
                    if (data.TypeDrCr == "Cr") {
                        IEnumerable<CrystalDoubleColumnCashBank> tt = doubleColumnCashData.Where(it => DateTime.Compare(it.TranDate, data.Date) == 0);
                        if (tt == null || tt.Count() < 1) {
                            CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                            TransFormData(doubleCol, data, false, false);
                            doubleCol.RowNumber = RowID++;
                            doubleColumnCashData.Add(doubleCol);
                            continue;
                        } else {
                            // Unlike the cash branch there is no OrderBy here, so First takes the
                            // earliest matching row in list order.
                            var add1 = tt.Where(it => it.BankCredit == 0 && it.CashCredit == 0);
                            if (add1 == null || add1.Count() < 1) {
                                CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                                TransFormData(doubleCol, data, false, false);
                                doubleCol.RowNumber = RowID++;
                                doubleColumnCashData.Add(doubleCol);
                                continue;
                            } else {
                                CrystalDoubleColumnCashBank doubleCol = add1.First();
                                TransFormData(doubleCol, data, false, false);
                                continue;
                            }
                        }
                    } else {
                        IEnumerable<CrystalDoubleColumnCashBank> tt = doubleColumnCashData.Where(it => DateTime.Compare(it.TranDate, data.Date) == 0);
                        if (tt == null || tt.Count() < 1) {
                            CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                            TransFormData(doubleCol, data, false, true);
                            doubleColumnCashData.Add(doubleCol);
                            continue;
                        } else {
                            // The side checked follows the sign of Debit, matching the side
                            // TransFormData will write the entry to.
                            var add1 = tt.Where(it => data.Debit > 0 ? (it.BankDebit == 0 && it.CashDebit == 0) : (it.BankCredit == 0 && it.CashCredit == 0));
                            if (add1 == null || add1.Count() < 1) {
                                CrystalDoubleColumnCashBank doubleCol = new CrystalDoubleColumnCashBank();
                                TransFormData(doubleCol, data, false, true);
                                doubleColumnCashData.Add(doubleCol);
                                continue;
                            } else {
                                CrystalDoubleColumnCashBank doubleCol = add1.First();
                                TransFormData(doubleCol, data, false, true);
                                continue;
                            }
                        }
                    }
                }
            }
            var dailySumList = new List<CrystalDoubleColumnCashBank>();
            // Rows are grouped by date. A date whose only row is a Master entry gets no balance
            // row.
            var distinctDateCashOpening = doubleColumnCashData.GroupBy(it => it.TranDate);
            foreach (var item in distinctDateCashOpening) {
                if (item.Count() == 1 && item.First().DocType == "Master") {
                    continue;
                }
                var dailySumRow = new CrystalDoubleColumnCashBank();
                // The balance is cumulative: cash debits minus cash credits over every row dated
                // on or before this date (CompareTo < 1). Balance rows stay in dailySumList until
                // later, so they never count in these sums. For example, a 500 debit and a 200
                // credit on the first day, then a 400 credit on the second, give 300 and then
                // -100, shown as a credit of 100.
                double CashBalance = doubleColumnCashData.Where(it => it.TranDate.CompareTo(item.Key) < 1).Sum(it => it.CashDebit) - doubleColumnCashData.Where(it => it.TranDate.CompareTo(item.Key) < 1).Sum(it => it.CashCredit);
                // Cash and bank balances go into the same row, each on its debit or credit side
                // according to its sign. The date text comes from the first row of the date.
                AddDailyBalances(dailySumRow, CashBalance, item.First().DrTextTranDate, item.First().TranDate, true);
                double BankBalance = doubleColumnCashData.Where(it => it.TranDate.CompareTo(item.Key) < 1).Sum(it => it.BankDebit) - doubleColumnCashData.Where(it => it.TranDate.CompareTo(item.Key) < 1).Sum(it => it.BankCredit);
                AddDailyBalances(dailySumRow, BankBalance, item.First().DrTextTranDate, item.First().TranDate, false);

                dailySumList.Add(dailySumRow);
            }

            doubleColumnCashData.AddRange(dailySumList);
            // Within one date, OrderRank puts Master rows (0) first, then transaction rows (1),
            // then the balance row (2). A shared row's DocType, and so its rank, comes from the
            // last entry written into it.
            var result = doubleColumnCashData.OrderBy(it => it.TranDate).ThenBy(it => it.OrderRank).ThenBy(it => it.RowNumber);

            // Count enumerates the ordered query once here, and the caller enumerates it again.
            if (result == null || result.Count() < 1)
                IsReportDataAvailable = false;
            return result;
        }

        /// <summary>
        /// Writes one summed entry into a row. Date, date texts and DocType are overwritten on
        /// every call, so a shared row takes them from its latest entry. Amount fields on the side
        /// not chosen are left as they are.
        /// </summary>
        void TransFormData(CrystalDoubleColumnCashBank doubleColData, DayBookCrystalData dr, bool cashColumn, bool isDr) {
            doubleColData.DrTextTranDate = dr.TextTranDate;
            doubleColData.CrTextTranDate = dr.TextTranDate;
            doubleColData.TranDate = dr.Date;
            doubleColData.DocType = dr.DocType;
            if (cashColumn) {
                // A Debit of exactly zero falls through to the last branch, which writes Credit;
                // for a Dr group that value is zero.
                if (isDr && dr.Debit > 0) {
                    doubleColData.CashDebit = dr.Debit;
                    doubleColData.DrLedger = dr.Ledger;
                    doubleColData.DrDocID = dr.DocID;
                    doubleColData.DrTranType = BillType(dr.DocType);
                }
                else if (isDr && dr.Debit < 0) {
                    doubleColData.CashCredit = Math.Abs(dr.Debit);
                    doubleColData.CrLedger = dr.Ledger;
                    doubleColData.CrDocID = dr.DocID;
                    doubleColData.CrTranType = BillType(dr.DocType);
                }
                else {
                    doubleColData.CashCredit = dr.Credit;
                    doubleColData.CrLedger = dr.Ledger;
                    doubleColData.CrDocID = dr.DocID;
                    doubleColData.CrTranType = BillType(dr.DocType);
                }
            }
            else {
                if (isDr && dr.Debit > 0) {
                    doubleColData.DrLedger = dr.Ledger;
                    doubleColData.DrDocID = dr.DocID;
                    doubleColData.DrTranType = BillType(dr.DocType);
                    doubleColData.BankDebit = dr.Debit;
                }
                else if (isDr && dr.Debit < 0) {
                    doubleColData.BankCredit = Math.Abs(dr.Debit);
                    doubleColData.CrLedger = dr.Ledger;
                    doubleColData.CrDocID = dr.DocID;
                    doubleColData.CrTranType = BillType(dr.DocType);
                }
                else {
                    doubleColData.BankCredit = dr.Credit;
                    doubleColData.CrLedger = dr.Ledger;
                    doubleColData.CrDocID = dr.DocID;
                    doubleColData.CrTranType = BillType(dr.DocType);
                }
            }
            if (doubleColData.DocType == "Master")
                doubleColData.OrderRank = 0;
            else
                doubleColData.OrderRank = 1;
        }

        /// <summary>
        /// Marks the row as BAL with rank 2. A zero or positive amount is shown on the debit side
        /// as "Balance B/D", and a negative one as its absolute value on the credit side, in the
        /// cash or bank column chosen by cashSide. The two calls per row fill both columns.
        /// </summary>
        void AddDailyBalances(CrystalDoubleColumnCashBank dailySumRow, double Amount, string date, DateTime trandate, bool cashSide) {
            dailySumRow.DocType = "BAL";
            dailySumRow.TranDate = trandate;
            if (Amount >= 0 & cashSide) {
                dailySumRow.DrLedger = "Balance B/D";
                dailySumRow.CashDebit = Math.Abs(Amount);
                dailySumRow.DrTextTranDate = date;
            }
            else if (Amount < 0 & cashSide) {
                dailySumRow.CrLedger = "Balance B/D";
                dailySumRow.CashCredit = Math.Abs(Amount);
                dailySumRow.CrTextTranDate = date;
            }
            else if (Amount >= 0 && !cashSide) {
                dailySumRow.DrLedger = "Balance B/D";
                dailySumRow.BankDebit = Math.Abs(Amount);
                dailySumRow.DrTextTranDate = date;
            }
            else if (Amount < 0 && !cashSide) {
                dailySumRow.CrLedger = "Balance B/D";
                dailySumRow.BankCredit = Math.Abs(Amount);
                dailySumRow.CrTextTranDate = date;
            }
            dailySumRow.OrderRank = 2;
        }

        /// <summary>
        /// Maps a document type to its short code. Any other value, including "Master", gives an
        /// empty string.
        /// </summary>
        string BillType(string vBillType) {
            switch (vBillType) {
                case "Sale":
                    return "SB";
                case "Purchase":
                    return "PB";
                case "SaleReturn":
                    return "SRB";
                case "PurchaseReturn":
                    return "PRB";
                case "CashBook":
                    return "CB";
            }
            return "";
        }
    }
}
