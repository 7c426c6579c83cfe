/*
 * Keeps a local SQL Server Compact database file in the per-user local application data folder and
 * hands out one open connection to it, shared by every method. On first use the file is created
 * and two tables for held bills and their rows are built in one transaction. If that build fails,
 * the partial file is deleted so a later attempt starts over. Callers pass their commands to run
 * them in a transaction or to fill a DataTable. Closing the connection clears it, and the next
 * request reopens it.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace WELMERIO.Module.POS
{
    [System.Diagnostics.DebuggerNonUserCode]
    internal sealed class LDB : IDisposable
    {
        #region Variables
        /// <summary>
        /// Shared by every method. It is null only after CloseConnection, or after a failed
        /// first-time build, and GetConnection rebuilds it on demand.
        /// </summary>
        private SqlCeConnection _conObj = null;
        #endregion

        #region Constructors
        public LDB()
        {
            // The connection is opened right away, so a missing or unreadable database shows up as
            // an exception from the constructor.
            InitConnection();
        }
        ~LDB()
        {
            Dispose(false);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The only test is whether the file exists. An existing file is opened as is, and nothing
        /// checks that its tables are there.
        /// </summary>
        private void InitConnection()
        {
            string strFile = Path.Combine(Application.LocalUserAppDataPath, "GROSSPOS.sdf");
            string connStr = "Data Source=" + strFile + ";Password=YOUR_DB_PASSWORD;Persist Security Info=False;";
            if (File.Exists(strFile) == true)
            {
                _conObj = new SqlCeConnection(connStr);
                _conObj.Open();
            }
            else
            {
                // CreateDatabase writes an empty database file. A separate connection must then be
                // opened on the same string before any table can be created.
                SqlCeEngine dbEngine = new SqlCeEngine(connStr);
                dbEngine.CreateDatabase();

                _conObj = new SqlCeConnection(connStr);
                _conObj.Open();

                #region  Create Table & Data Type
                // The five commands must run in this order: HoldBill, its primary key,
                // HoldBillRows, its primary key, then the foreign key. The foreign key needs
                // HoldBill's primary key to exist already.
                SqlCeCommand[] sqlCmds = new SqlCeCommand[5];
                StringBuilder sbQry = new StringBuilder();

                #region Hold Bill

                sbQry.AppendLine("CREATE TABLE HoldBill (");
                sbQry.AppendLine(" vHoldID NVARCHAR(50) NOT NULL,");
                sbQry.AppendLine(" vUser NVARCHAR(50) NOT NULL,");
                sbQry.AppendLine(" dteHold DATETIME NOT NULL,");
                sbQry.AppendLine(" iPartyLedgerID BIGINT NOT NULL,");
                sbQry.AppendLine(" vGROSSDBName NVARCHAR(255) NOT NULL");
                sbQry.AppendLine(" )");

                string strQry = sbQry.ToString();
                sqlCmds[0] = new SqlCeCommand(strQry);

                strQry = "ALTER TABLE HoldBill ADD CONSTRAINT PK_HoldBill PRIMARY KEY (vHoldID)";
                sqlCmds[1] = new SqlCeCommand(strQry);

                #endregion

                #region Hold Bill Rows

                // Clears the builder so the HoldBillRows text does not follow the HoldBill text.
                sbQry.Length = 0;
                sbQry.AppendLine("CREATE TABLE HoldBillRows (");
                sbQry.AppendLine(" vHoldID NVARCHAR(50) NOT NULL,");
                sbQry.AppendLine(" iSL INT NOT NULL,");
                sbQry.AppendLine(" bolExchageRow BIT NOT NULL,");
                sbQry.AppendLine(" vBarcode NVARCHAR(30) NOT NULL,");
                sbQry.AppendLine(" iProductID BIGINT NOT NULL,");
                sbQry.AppendLine(" vProduct NVARCHAR(50) NOT NULL,");
                sbQry.AppendLine(" dQty FLOAT NOT NULL,");
                sbQry.AppendLine(" vUnit NVARCHAR(15) NOT NULL,");
                sbQry.AppendLine(" dRate FLOAT NOT NULL,");
                sbQry.AppendLine(" dAmount FLOAT NOT NULL,");
                sbQry.AppendLine(" iPrimaryUnit BIGINT NOT NULL,");
                sbQry.AppendLine(" vPrimartyUnit NVARCHAR(15) NOT NULL,");
                sbQry.AppendLine(" iSecondaryUnit BIGINT NOT NULL,");
                sbQry.AppendLine(" vSecondaryUnit NVARCHAR(15) NOT NULL,");
                sbQry.AppendLine(" iGroup BIGINT NOT NULL,");
                sbQry.AppendLine(" vGroup NVARCHAR(30) NOT NULL,");
                sbQry.AppendLine(" iCategory BIGINT NOT NULL,");
                sbQry.AppendLine(" vCategory NVARCHAR(30) NOT NULL,");
                sbQry.AppendLine(" iAgent BIGINT NOT NULL,");
                sbQry.AppendLine(" vAgent NVARCHAR(50) NOT NULL,");
                sbQry.AppendLine(" dMRP FLOAT NOT NULL,");
                sbQry.AppendLine(" dConvF FLOAT NOT NULL,");
                sbQry.AppendLine(" bolSaleUnitPrimary BIT NOT NULL,");
                sbQry.AppendLine(" bolStockable BIT NOT NULL,");
                sbQry.AppendLine(" vDescription NVARCHAR(255) NOT NULL,");
                sbQry.AppendLine(" iDocNo BIGINT NOT NULL,");
                sbQry.AppendLine(" iShowDocID BIGINT NOT NULL,");
                sbQry.AppendLine(" iItemSL INT NOT NULL,");
                sbQry.AppendLine(" dteDocDate DATETIME NOT NULL,");
                sbQry.AppendLine(" iPartyLedgerID BIGINT NOT NULL,");
                sbQry.AppendLine(" vPartyLedgerName NVARCHAR(50) NOT NULL,");
                sbQry.AppendLine(" bolInclusiveTax BIT NOT NULL");
                sbQry.AppendLine(" )");

                strQry = sbQry.ToString();
                sqlCmds[2] = new SqlCeCommand(strQry);

                // The key includes bolExchageRow, so one hold can use the same iSL twice: once as
                // an ordinary row and once as an exchange row.
                strQry = "ALTER TABLE HoldBillRows ADD CONSTRAINT PK_HoldBillRows PRIMARY KEY (vHoldID, iSL, bolExchageRow)";
                sqlCmds[3] = new SqlCeCommand(strQry);

                // A HoldBillRows insert fails unless the HoldBill row with that vHoldID already
                // exists, and a HoldBill row cannot be deleted while it still has rows.
                strQry = "ALTER TABLE HoldBillRows ADD CONSTRAINT FK_HoldBillRows_HoldBill FOREIGN KEY (vHoldID) REFERENCES HoldBill (vHoldID)";
                sqlCmds[4] = new SqlCeCommand(strQry);

                #endregion

                try
                {
                    // _conObj is already open here, so GetConnection inside the call returns it
                    // rather than recursing into InitConnection.
                    ExecuteNonQueriesInTransaction(sqlCmds);
                }
                catch (Exception ex)
                {
                    if (_conObj != null)
                    {
                        _conObj.Close();
                        _conObj = null;
                    }
                    // Removing the half-built file matters: otherwise the next InitConnection
                    // would find it and open it without creating the tables.
                    if (File.Exists(strFile) == true)
                    {
                        try
                        {
                            File.Delete(strFile);
                        }
                        catch { }
                    }
                    throw ex;
                }

                #endregion
            }
        }
        public override string ToString()
        {
            return "SQL CE DB Connection for WELMERIO POS";
        }
        public SqlCeConnection GetConnection()
        {
            // After CloseConnection this opens the file again, or creates it if it is missing.
            if (_conObj == null) { InitConnection(); }
            return _conObj;
        }
        /// <summary>
        /// Any error from Close is swallowed, and the field is cleared either way, so the next
        /// GetConnection always opens a new connection.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                if (_conObj != null)
                {
                    _conObj.Close();
                    _conObj = null;
                }
            }
            catch
            {
                _conObj = null;
            }
        }
        /// <summary>
        /// Runs the commands in array order in a single transaction. A failing command's exception
        /// still reaches the caller after the rollback in finally. An empty array just begins and
        /// commits a transaction, then returns true.
        /// </summary>
        public bool ExecuteNonQueriesInTransaction(SqlCeCommand[] sqlCmds)
        {
            SqlCeTransaction sqlTrans = null;
            SqlCeConnection connObj = GetConnection();

            bool bolCommitted = false;
            try
            {
                sqlTrans = connObj.BeginTransaction();
                for (int i = 0; i < sqlCmds.Length; i++)
                {
                    // Overwrites whatever connection and transaction the caller had set on each
                    // command.
                    sqlCmds[i].Connection = connObj;
                    sqlCmds[i].Transaction = sqlTrans;
                    sqlCmds[i].ExecuteNonQuery();
                }
                sqlTrans.Commit();
                // Clearing the transaction after Commit tells the finally block not to roll it
                // back.
                sqlTrans = null;
                bolCommitted = true;
            }
            finally
            {
                try
                {
                    // Errors from Rollback are swallowed, so the caller sees the exception from
                    // the command rather than one from the rollback.
                    if (sqlTrans != null) { sqlTrans.Rollback(); }
                }
                catch { }
            }
            return bolCommitted;
        }
        /// <summary>
        /// Returns a new DataTable filled with the command's result set. The command is bound to
        /// the shared connection but not to any transaction.
        /// </summary>
        public DataTable GetInitedDataTableObject(SqlCeCommand sqlCmd)
        {
            DataTable dtbl = null;
            SqlCeConnection connObj = GetConnection();
                
            dtbl = new DataTable();
            sqlCmd.Connection = connObj;
            SqlCeDataAdapter sqlAdapter = new SqlCeDataAdapter(sqlCmd);
            sqlAdapter.Fill(dtbl);
            
            return dtbl;
        }
        private void Dispose(bool disposing)
        {
            // Dispose and the finalizer both come here, and both close and clear the shared
            // connection.
            CloseConnection();
        }
        #endregion

        #region Interface Members
        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from closing the connection a second time once Dispose has run.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
