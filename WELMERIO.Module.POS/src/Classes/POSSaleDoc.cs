using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS.Classes
{
    /// <summary>
    /// Sale document lookups and printing shared by the POS screens.
    /// </summary>
    internal static class POSSaleDoc
    {
        /// <summary>
        /// Terms and conditions printed on the sale bill.
        /// </summary>
        public static string SaleDocTermConditon
        {
            get { return DataPrinting.SaleDocTermConditon; }
            set { DataPrinting.SaleDocTermConditon = value; }
        }

        /// <summary>
        /// One row with the ledger's name first, then its nature, contact, credit and GST details.
        /// </summary>
        public static DataTable GetSelectedPartyLedgerDT(DBH dbh, long iLedgerID)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName,");
            sb.AppendLine("       GL.iLedgerID,");
            sb.AppendLine("       LT.vLedgerNature,");
            sb.AppendLine("       GL.vSalutation,");
            sb.AppendLine("       GL.vContactName,");
            sb.AppendLine("       GL.vPhone,");
            sb.AppendLine("       GL.vEmail,");
            sb.AppendLine("       GL.vCity,");
            sb.AppendLine("       GL.iCreditLimitDay,");
            sb.AppendLine("       GL.dCreditLimitAmount,");
            sb.AppendLine("       GL.dBalance,");
            sb.AppendLine("       GL.iProvinceID,");
            sb.AppendLine("       PV.iCountryID,");
            sb.AppendLine("       GL.vGSTNo");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("LEFT OUTER JOIN Province AS PV ON GL.iProvinceID = PV.iProvinceID");
            sb.AppendLine("WHERE GL.iLedgerID = @iLedgerID");

            SqlCommand cmd = new SqlCommand(sb.ToString());
            cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = iLedgerID;
            return dbh.GetInitedDataTableObject(cmd, true);
        }

        /// <summary>
        /// The sale ledger chosen in the POS setting: its name first, then its ID.
        /// </summary>
        public static DataTable GetSettingSaleLedgerDT(DBH dbh)
        {
            SqlCommand cmd = new SqlCommand("SELECT vLedgerName, iLedgerID FROM GLedger WHERE iLedgerID = @iLedgerID");
            cmd.Parameters.Add("@iLedgerID", SqlDbType.BigInt).Value = POSSetting.Default.SaleLedgerID;
            return dbh.GetInitedDataTableObject(cmd, true);
        }

        /// <summary>
        /// The store location chosen in the POS setting: its name first, then its ID.
        /// </summary>
        public static DataTable GetSettingStoreLocationDT(DBH dbh)
        {
            SqlCommand cmd = new SqlCommand("SELECT vLocationName, iLocationID FROM Location WHERE iLocationID = @iLocationID");
            cmd.Parameters.Add("@iLocationID", SqlDbType.BigInt).Value = POSSetting.Default.LocationID;
            return dbh.GetInitedDataTableObject(cmd, true);
        }

        /// <summary>
        /// Rate from the sale rate master in force on the document date: the party's own plan
        /// first (only for a debtor or creditor), then the product's plan. The plan's amount is
        /// converted when it was set on the other unit. Returns 0 when no plan applies.
        /// </summary>
        public static double GetSaleMasterRate(long iProductID, bool bolTargetRatePrimaryUnit, double dConvF,
            long iPartyLedgerID, bool bolPerson, DateTime dteDocDate, DBH dbh)
        {
            DataTable dTable = null;
            if (bolPerson)
            {
                dTable = GetSaleRateMasterPlan(dbh, iProductID, iPartyLedgerID, dteDocDate);
            }
            if (dTable == null || dTable.Rows.Count == 0)
            {
                dTable = GetSaleRateMasterPlan(dbh, iProductID, 0, dteDocDate);
            }
            if (dTable.Rows.Count == 0)
            {
                return 0;
            }

            double dAmount = Convert.ToDouble(dTable.Rows[0]["dAmount"]);
            if (bolTargetRatePrimaryUnit == Convert.ToBoolean(dTable.Rows[0]["bolRateOnFirstUnit"]))
                return dAmount;

            return bolTargetRatePrimaryUnit ? Math.Round(dAmount / dConvF, 2) : Math.Round(dAmount * dConvF, 2);
        }

        // Party ledger 0 asks for the product's own plan (no party, group or service place).
        private static DataTable GetSaleRateMasterPlan(DBH dbh, long iProductID, long iPartyLedgerID, DateTime dteDocDate)
        {
            string sParty = iPartyLedgerID > 0 ? "iPartyLedgerID = @iPartyLedgerID" : "iPartyLedgerID IS NULL";

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT dAmount,");
            sb.AppendLine("       bolRateOnFirstUnit");
            sb.AppendLine("FROM SaleRateMaster");
            sb.AppendLine("WHERE iItemCode = @iItemCode");
            sb.AppendLine("   AND " + sParty);
            sb.AppendLine("   AND iPartyPGroupID IS NULL");
            sb.AppendLine("   AND iPartySGroupID IS NULL");
            sb.AppendLine("   AND iServicePlaceID IS NULL");
            sb.AppendLine("   AND dteStartDate = (");
            sb.AppendLine("      SELECT TOP 1 dteStartDate");
            sb.AppendLine("      FROM SaleRateMaster");
            sb.AppendLine("      WHERE iItemCode = @iItemCode");
            sb.AppendLine("         AND " + sParty);
            sb.AppendLine("         AND iPartyPGroupID IS NULL");
            sb.AppendLine("         AND iPartySGroupID IS NULL");
            sb.AppendLine("         AND iServicePlaceID IS NULL");
            sb.AppendLine("         AND dteStartDate <= @dteStartDate");
            sb.AppendLine("      ORDER BY dteStartDate DESC");
            sb.AppendLine("      )");

            SqlCommand cmd = new SqlCommand(sb.ToString());
            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iProductID;
            cmd.Parameters.Add("@iPartyLedgerID", SqlDbType.BigInt).Value = iPartyLedgerID;
            cmd.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = dteDocDate;
            return dbh.GetInitedDataTableObject(cmd, true);
        }

        /// <summary>
        /// Prints the saved bill through the POS bill template on the POS printer, or shows it
        /// when Shift+Ctrl are held.
        /// </summary>
        public static void PrintOrDisplayBill(long iActualDoc, int iNoOfCopy)
        {
            try
            {
                string sTemplate = POSRegSetting.Default.POSBillTemplate;
                if (sTemplate.Length == 0 || !File.Exists(sTemplate))
                {
                    Msg.ShowError("The POS bill template either not defined or not accessable");
                    return;
                }
                string sIdentity = Application.ProductName + " v" + Application.ProductVersion;
                if (Control.ModifierKeys == (Keys.Shift | Keys.Control))
                {
                    DataPrinting.PrintDisplayCrystalVoucher(iActualDoc, sTemplate, true, iNoOfCopy, POSRegSetting.Default.POSPrinter, sIdentity);
                }
                else
                {
                    // Printing runs on its own thread so the POS screen stays responsive.
                    Thread threadPrint = new Thread(() => { DataPrinting.PrintDisplayCrystalVoucher(iActualDoc, sTemplate, false, iNoOfCopy, POSRegSetting.Default.POSPrinter, sIdentity); });
                    threadPrint.Name = "Print POS Bill ID = " + iActualDoc.ToString();
                    threadPrint.Start();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                Program.Logger.LogException(ex);
            }
        }
    }
}
