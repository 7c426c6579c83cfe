/*
 * Points the tables of a Crystal Reports document, and of its subreports, at the database named by
 * the application's setting connection string. SqlConnectionStringBuilder parses that string for
 * the server and catalog. Windows authentication is used unless the string turns it off, in which
 * case its user ID and password are copied across. One ConnectionInfo object is built once and
 * applied to the main report's tables and then to each subreport's tables.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public static class ReportCaller
    {
        public static void CrystalReportDBLoginSetting(ReportDocument crReportDocument)
        {
            Tables tables;
            TableLogOnInfo tableLogOnInfo;
            ConnectionInfo connectionInfo = new ConnectionInfo();
            SqlConnectionStringBuilder sqlcsb = new SqlConnectionStringBuilder(WELMERIO.Shared.SQLClient.DBH.GetSettingConnectionString());

            connectionInfo.ServerName = sqlcsb.DataSource;
            connectionInfo.DatabaseName = sqlcsb.InitialCatalog;
            connectionInfo.IntegratedSecurity = true;
            // Integrated security is the default, and only a connection string with Integrated
            // Security false switches to a SQL login.
            if (!sqlcsb.IntegratedSecurity)
            {
                connectionInfo.IntegratedSecurity = false;
                connectionInfo.UserID = sqlcsb.UserID;
                connectionInfo.Password = sqlcsb.Password;
            }

            // For Main Report Object
            tables = crReportDocument.Database.Tables;
            for (int i = 0; i < tables.Count; i++)
            {
                Table table = tables[i];
                tableLogOnInfo = table.LogOnInfo;
                tableLogOnInfo.ConnectionInfo = connectionInfo;
                table.ApplyLogOnInfo(tableLogOnInfo);
            }

            // For Sub Report Objects if Any
            for (int i = 0; i < crReportDocument.Subreports.Count; i++)
            {
                // Each subreport keeps its own table collection, so the same log-on info must be
                // applied to its tables separately.
                tables = crReportDocument.Subreports[i].Database.Tables;
                for (int j = 0; j < tables.Count; j++)
                {
                    Table table = tables[j];
                    tableLogOnInfo = table.LogOnInfo;
                    tableLogOnInfo.ConnectionInfo = connectionInfo;
                    table.ApplyLogOnInfo(tableLogOnInfo);
                }
            }
        }
    }//end of class
}
