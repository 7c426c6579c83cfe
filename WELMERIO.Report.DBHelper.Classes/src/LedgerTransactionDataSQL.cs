using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.CodeEngine;
using WELMERIO.Report.CodeEngine.Enums;
using WELMERIO.Report.Dapper;

namespace WELMERIO.Report.DBHelper.Classes
{
    /// <summary>
    /// Class defines transaction data of a Ledger. Date filters can be used to generate data between date ranges.
    /// Date Filters are applicable depending upon usecase.
    /// In normal day book reports, From and To Date filters will produce results between the provided date range.
    /// In daily balance view, Data will be summarized from 1-Apr-Year.Year. OptionalFrom will define from which date
    /// the balance is to be calculated.
    /// SuppressZeroBalance will result the query to suppress and avoid generations of dates with 0 balance in daily
    /// balance view.
    /// </summary>
    public class LedgerTransactionDataSQL : GenericReportBase
    {

        /// <summary>
        /// -1 marks both ledger filters as unset. LedgerID must be given before any data is
        /// fetched.
        /// </summary>
        public LedgerTransactionDataSQL()
        {
            LedgerID = -1;
            OppLedgerID = -1;
            SuppressZeroBalance = false;
        }

        #region Properties       

        /// <summary>
        /// ID of the Ledger whose transaction data is required
        /// </summary>        
        public int LedgerID { get; set; }
        /// <summary>
        /// ID of the Ledger to filter transactions. Data will be generated only if this ledger was involved.
        /// </summary>
        public int OppLedgerID { get; set; }
        /// <summary>
        /// Suppress balance dates if balance is zero
        /// </summary>
        public bool SuppressZeroBalance { get; set; }

        #endregion

        protected WELMERIO.Report.Dapper.SqlBuilder.Template _sqlTemplate;

        protected SqlBuilder _builder = new SqlBuilder();


        #region methods
        /// <summary>
        /// Left empty and non-virtual, so subclasses cannot add setup here; they extend the virtual
        /// clause hooks instead.
        /// </summary>
        protected void initialize()
        {
        }

        /// <summary>
        /// Extension hook for subclasses. It does nothing by default.
        /// </summary>
        protected virtual void AddJoinClasues()
        {
        }

        protected virtual void AddWhereClasues()
        {
        }
        /// <summary>
        /// Neither fetch method calls this group hook, so overriding it has no effect on their
        /// queries.
        /// </summary>
        protected virtual void AddGroupClasues()
        {
        }
        protected virtual void AddOrderByClasues()
        {
        }

        /// <summary>
        /// Generate results with Credit and Debit values between from and to date ranges.
        /// LedgerID is a mandatory filter which has to be passed before calling
        /// </summary>
        /// <param name="dbh"></param>
        /// <returns></returns>
        public IEnumerable<LedgerTransactionDTO> GetTransactionData(DBH dbh)
        {
            // The hooks run before the template is added, so anything they put into _builder is
            // part of the SQL.
            initialize();
            AddJoinClasues();
            AddWhereClasues();
            AddOrderByClasues();

            string sqlQuery = QueryStrings.GetLedgertransactionDataSQL();

            // Adding a template returns a fresh template over the shared builder. The query text
            // comes from QueryStrings, not from the hooks.
            _sqlTemplate = _builder.AddTemplate(sqlQuery, null);

            return GetInitializedObject<LedgerTransactionDTO>(dbh.GetConnection(), _sqlTemplate.Parameters, _sqlTemplate.RawSql);
        }

        /// <summary>
        /// Generates transaction data summarized date wise. Only balances are displayed with dates. 
        /// OptionalFrom will sent which will be treated as the From Date. 
        /// Balance calculation will be for the year containing this optional date.
        /// </summary>
        /// <param name="dbh"></param>
        /// <returns></returns>
        public IEnumerable<LedgerTransactionDTO> GetDailyBalanceData(DBH dbh)
        {
            initialize();
            
            // Without OptionalFrom, balances are computed for the year containing today's date.
            string sqlQuery = QueryStrings.
                LedgerTransactionDailyBalances(OptionalFrom.HasValue ? OptionalFrom.Value : DateTime.Today);

            AddJoinClasues();
            AddWhereClasues();
            AddOrderByClasues();

            _sqlTemplate = _builder.AddTemplate(sqlQuery, null);

            return GetInitializedObject<LedgerTransactionDTO>(dbh.GetConnection(), _sqlTemplate.Parameters, _sqlTemplate.RawSql);
        }

        #endregion
    }

}
