using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Core.Util.PrintSupport
{
    /// <summary>
    /// Points a Crystal report and its subreports at the server of the application's settings
    /// connection, with the same credentials.
    /// </summary>
    public static class ReportCaller
    {
        /// <summary>
        /// Uses the database of the settings connection.
        /// </summary>
        public static void CrystalReportDBLoginSetting(ReportDocument crReportDocument)
        {
            CrystalReportDBLoginSetting(new SqlConnectionStringBuilder(DBH.GetSettingConnectionString()).InitialCatalog, crReportDocument);
        }

        /// <summary>
        /// Uses the named database on the same server, e.g. the front desk database.
        /// </summary>
        public static void CrystalReportDBLoginSetting(string sDatabaseName, ReportDocument crReportDocument)
        {
            SqlConnectionStringBuilder sqlcsb = new SqlConnectionStringBuilder(DBH.GetSettingConnectionString());
            ConnectionInfo connectionInfo = new ConnectionInfo();
            connectionInfo.ServerName = sqlcsb.DataSource;
            connectionInfo.DatabaseName = sDatabaseName;
            connectionInfo.IntegratedSecurity = sqlcsb.IntegratedSecurity;
            if (!sqlcsb.IntegratedSecurity)
            {
                connectionInfo.UserID = sqlcsb.UserID;
                connectionInfo.Password = sqlcsb.Password;
            }

            ApplyLogOn(crReportDocument.Database.Tables, connectionInfo);
            for (int i = 0; i < crReportDocument.Subreports.Count; i++)
            {
                ApplyLogOn(crReportDocument.Subreports[i].Database.Tables, connectionInfo);
            }
        }

        static void ApplyLogOn(Tables tables, ConnectionInfo connectionInfo)
        {
            for (int i = 0; i < tables.Count; i++)
            {
                TableLogOnInfo tableLogOnInfo = tables[i].LogOnInfo;
                tableLogOnInfo.ConnectionInfo = connectionInfo;
                tables[i].ApplyLogOnInfo(tableLogOnInfo);
            }
        }
    }
}
