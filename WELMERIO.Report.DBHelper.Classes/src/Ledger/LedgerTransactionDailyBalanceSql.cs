/*
 * Builds the filter clauses for a ledger transaction query and turns the rows it returns into
 * per-ledger running-balance report rows. LedgerTransactionDailyBalanceSQL adds each filter twice,
 * once to the "where1" clause and once to "where2", and then lets the base class add its own
 * conditions. LedgerWithDailyBalances fetches rows through GetDailyBalanceData and walks each
 * ledger's rows in the order returned. It chains each row's opening to the previous row's balance
 * and maps every row to a NegativeBalanceAnalysis. Group columns are filled only when
 * WithGroupOption is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WELMERIO.Report.ReportingBase;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.CodeEngine.Enums;

namespace WELMERIO.Report.DBHelper.Classes.Ledger
{
    public class LedgerTransactionDailyBalanceSQL : LedgerTransactionDataSQL 
    {
        /// <summary>
        /// Each filter goes to both named clauses under its own parameter name, for example
        /// iLedgerID1 and iLedgerID2. This lets both parameter objects bind to one command without
        /// a name clash. Values are bound as parameters and are not pasted into the SQL text.
        /// </summary>
        protected override void AddWhereClasues()
        {
            // -1 means no single ledger was chosen, so no ledger filter is added.
            if (LedgerID != -1)
            {
                _builder.Where("where1", " tr.iLedgerID=@iLedgerID1", new { iLedgerID1 = LedgerID });
                _builder.Where("where2", " tr.iLedgerID=@iLedgerID2", new { iLedgerID2 = LedgerID });
            }

            if (SelectedParty != null)
            {
                _builder.Where("where1","( tr.iLedgerID IN @iLedgerIDS3)", new { iLedgerIDS3 = SelectedParty });
                _builder.Where("where2", "( tr.iLedgerID IN @iLedgerIDS4)", new { iLedgerIDS4 = SelectedParty });
            }

            if (SelectedPartyGroup != null)
            {
                // -1 in the list stands for "Not Assigned". Rows with no party group (a NULL ID)
                // are kept along with the listed groups.
                if (SelectedPartyGroup.Contains(-1)) // Not Assigned
                {
                    _builder.Where("where1", "( PPG.iPartyPGroupID IS NULL OR PPG.iPartyPGroupID IN @iLedgerIDS5)", new { iLedgerIDS5 = SelectedPartyGroup });
                    _builder.Where("where2", "( PPG.iPartyPGroupID IS NULL OR PPG.iPartyPGroupID IN @iLedgerIDS6)", new { iLedgerIDS6 = SelectedPartyGroup });
                }
                else
                {
                    _builder.Where("where1", "( PPG.iPartyPGroupID IN @iLedgerIDS7)", new { iLedgerIDS7 = SelectedPartyGroup });
                    _builder.Where("where2", "( PPG.iPartyPGroupID IN @iLedgerIDS8)", new { iLedgerIDS8 = SelectedPartyGroup });
                }
            }

            if (SelectedPartyCategory != null)
            {
                // The same "Not Assigned" rule as for party groups, applied to the PSG ID.
                if (SelectedPartyCategory.Contains(-1)) // Not Assigned
                {

                    _builder.Where("where1", "( PSG.iPartySGroupID IS NULL OR PSG.iPartySGroupID IN @iLedgerIDS9)", new { iLedgerIDS9 = SelectedPartyCategory });
                    _builder.Where("where2", "( PSG.iPartySGroupID IS NULL OR PSG.iPartySGroupID IN @iLedgerIDS10)", new { iLedgerIDS10 = SelectedPartyCategory });
                }
                else
                {
                    _builder.Where("where1", "( PSG.iPartySGroupID IN @iLedgerIDS11)", new { iLedgerIDS11 = SelectedPartyCategory });
                    _builder.Where("where2", "( PSG.iPartySGroupID IN @iLedgerIDS12)", new { iLedgerIDS12 = SelectedPartyCategory });
                }
            }

            if (SelectedPartyTypeName != null)
            {
                _builder.Where("where1",  "( vTypeName IN @vTypeName1 )", new { vTypeName1 = SelectedPartyTypeName });
                _builder.Where("where2", "( vTypeName IN @vTypeName2 )", new { vTypeName2 = SelectedPartyTypeName });
            }
            // Excludes the listed type names. It can be combined with the inclusion filter above.
            if (SelectedPartyTypeNotIn != null)
            {
                _builder.Where("where1", "( vTypeName NOT IN @vTypeName3 )", new { vTypeName3 = SelectedPartyTypeNotIn });
                _builder.Where("where2", "( vTypeName NOT IN @vTypeName4 )", new { vTypeName4 = SelectedPartyTypeNotIn });
            }

            // With both dates set, where1 keeps rows dated before From plus any row whose vDocType
            // is "Master". where2 keeps rows dated From through Upto inclusive.
            if (OptionalFrom != null && OptionalUpto != null)
            {
                _builder.Where("where1", " ( vDocType = @vDocType OR  dteTranDate < @dteDocDate1 )", new { vDocType = "Master", dteDocDate1 = OptionalFrom.Value });
                _builder.Where("where2", " ( dteTranDate >=  @dteDocDate3  AND dteTranDate <= @dteDocDate4 ) ", new { dteDocDate3 = OptionalFrom.Value, dteDocDate4 = OptionalUpto.Value });
            }
            else if (OptionalFrom == null && OptionalUpto != null)
            {
                // With only Upto set, one unnamed clause keeps "Master" rows and rows up to and
                // including Upto. With only From set, no date filter is added here.
                _builder.Where(" ( vDocType = @vDocType2 OR dteTranDate <= @dteDocDate5 ) ", new { vDocType2 = "Master", dteDocDate5 = OptionalUpto.Value });
            }

            // Runs after the clauses above, so the base class's conditions are appended to them.
            base.AddWhereClasues();
         
        }
    }

    /// <summary>
    /// Turns the rows of a LedgerTransactionDailyBalanceSQL query into running-balance report rows,
    /// one per transaction row.
    /// </summary>
    public class LedgerWithDailyBalances
    {
        private LedgerTransactionDailyBalanceSQL _baseReportSql;
        private DBH _dbh;
        /// <summary>
        /// Supplies StartOfFinancialYear as the date for rows that carry no text date.
        /// </summary>
        private ICompanySettings _settings;

        /// <summary>
        /// When true, Group1 is filled. WithGroup then picks vPartyPGroupName (true) or
        /// vPartySGroupName (false). Both flags start false.
        /// </summary>
        public bool WithGroupOption { get; set; }
        public bool WithGroup { get; set; }

        public LedgerWithDailyBalances(LedgerTransactionDailyBalanceSQL sqlData, ICompanySettings settings, DBH dbh)
        {
            _baseReportSql = sqlData;
            _dbh = dbh;
            _settings = settings;

            WithGroupOption = false;
            WithGroup = false;
        }

        /// <summary>
        /// A ledger's first row keeps the Balance from the query, and each later row is recomputed
        /// from the one before it. Example: the first row has Balance 100. The next has Debit 30
        /// and Credit 10, giving Opening 100 and Balance 120. A third with Credit 50 gives Opening
        /// 120 and Balance 70.
        /// </summary>
        public IEnumerable<NegativeBalanceAnalysis> GetReportData()
        {
            List<LedgerTransactionDTO> objs = _baseReportSql.GetDailyBalanceData(_dbh).ToList();
            List<NegativeBalanceAnalysis> returnList = new List<NegativeBalanceAnalysis>();
            int incrementer = 0;
            bool isFirst = true;

            foreach (var item in objs.GroupBy((it => it.iLedgerID))) //grouping with ledger id
            {
                // Reselects the group's rows from the full list in their original order.
                // incrementer is the current row's index in this list.
                List<LedgerTransactionDTO> searchWithItemID = objs.Where(ac => ac.iLedgerID == item.First().iLedgerID)
                    .ToList();
                foreach (var searchedobj in searchWithItemID)
                {
                    if (!isFirst)
                    {
                        // The previous row's Balance was overwritten in place on the previous
                        // pass, so the chain carries through the whole ledger.
                        searchedobj.Opening = searchWithItemID[incrementer - 1].Balance;
                        searchedobj.Balance = searchedobj.Opening + searchedobj.Debit - searchedobj.Credit;
                        NegativeBalanceAnalysis dr1 = LedgerToCrystalObject(searchedobj, false);
                        returnList.Add(dr1);
                    }
                    else if (isFirst == true)
                    {
                        isFirst = false;
                        // A ledger's first row is passed with isBalanceisOpening true, so its
                        // Opening equals its Balance.
                        NegativeBalanceAnalysis dr = LedgerToCrystalObject(searchedobj, true);
                        returnList.Add(dr);
                    }
                    incrementer += 1;
                }
                // Reset so the next ledger starts its own chain at index 0.
                isFirst = true;
                incrementer = 0;
            }
            // An empty result still yields one blank row, so callers always receive at least one
            // row.
            if (returnList.Count < 1)
            {
                InventoryDailyBalance emptyRow = new InventoryDailyBalance();
                returnList.Add(emptyRow);
            }
            return returnList;
        }

        /// <summary>
        /// Copies one ledger row into a report row; isBalanceisOpening chooses whether Opening
        /// comes from Balance or from Opening.
        /// </summary>
        private NegativeBalanceAnalysis LedgerToCrystalObject(LedgerTransactionDTO obj, bool isBalanceisOpening)
        {
            NegativeBalanceAnalysis returnObj = new NegativeBalanceAnalysis();

            // A row with no text date gets the financial year start as its date. In both cases the
            // date is rendered as day/month/four-digit year in the invariant culture.
            if (!String.IsNullOrEmpty(obj.TextTranDate))
            {
                // dteTranDate is read with .Value, so a row that has a text date must also carry
                // dteTranDate.
                returnObj.Date = obj.dteTranDate.Value;
                returnObj.TextTranDate = returnObj.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                returnObj.Date = _settings.StartOfFinancialYear;
                returnObj.TextTranDate = returnObj.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            }

            if (isBalanceisOpening)
            {
                returnObj.Opening = obj.Balance;
            }
            else
            {
                returnObj.Opening = obj.Opening;
            }
            returnObj.Balance = obj.Balance;
            returnObj.Column1Text = obj.vLedgerName;
            returnObj.ColumnID = obj.iLedgerID;
            // Debit maps to PosTran and Credit to NegTran.
            returnObj.PosTran = obj.Debit;
            returnObj.NegTran = obj.Credit;
            returnObj.LedgerType = obj.vTypeDrCr;

            if (WithGroupOption)
            {
                if (WithGroup)
                {
                    returnObj.Group1 = obj.vPartyPGroupName;
                }
                else
                {
                    returnObj.Group1 = obj.vPartySGroupName;
                }
            }
            return returnObj;
        }

    }


}
