using System;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Forms;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Shared.SQLClient;
using System.Data.SqlClient;
using Xunit;

namespace WELMERIO.Tests
{
    public class FrontDeskTests : IClassFixture<MainFormsFixture>
    {
        // ---- FrontDesk: the day by day room rent a bill line is made of (GST off) ----

        [Fact]
        public void RoomRentIsSpreadOverTheStayWithExtraPersonsOnTheirDaysOnlyAndDiscountPerDay()
        {
            var rent = new DailyRoomRentDetails();
            // 3 days at 1000, one extra adult at 300 for the first 2 days, 100 discount.
            rent.PopulateData(new DateTime(2026, 5, 1, 14, 0, 0), 1000M, 3, 1, 2, 300M, 0, 0, 0M, 100M, DateTime.Today, null);

            Assert.Equal(3, rent.RowCount);
            Assert.Equal(new DateTime(2026, 5, 3, 14, 0, 0), rent.GetDateValue(2));
            Assert.Equal(new[] { 300.0, 300.0, 0.0 }, new[] { rent.GetExtraPersonTariff(0), rent.GetExtraPersonTariff(1), rent.GetExtraPersonTariff(2) });
            Assert.Equal(33.33, rent.GetDiscountValue(0));
            Assert.Equal(966.67, rent.GetNetValue(2));
            // The discount is rounded per day, so the stay comes to 3500.01, not 3000 + 600 - 100.
            Assert.Equal(3500.01M, rent.GetDailyTotal());
        }

        [Fact]
        public void NoDaysGiveAnEmptyBreakupAndZeroTotal()
        {
            var rent = new DailyRoomRentDetails();
            rent.PopulateData(DateTime.Today, 1000M, 0, 0, 0, 0M, 0, 0, 0M, 0M, DateTime.Today, null);
            Assert.Equal(0, rent.RowCount);
            Assert.Equal(0M, rent.GetDailyTotal());
        }

        // ---- FrontDesk Transaction opens on a FrontDesk database made by Create Company's template and linked in
        // Application Configuration (its DB_VER 3 kept as the linked version) ----

        [Fact]
        public void FrontDeskTransactionOpensOnTheLinkedFrontDeskDatabase()
        {
            // Made as the README says: the script beside the program run whole in DB Command.
            const string sFrontDeskDB = "WELMERIO_FrontDesk";
            SqlConnectionStringBuilder csb = DBH.GetSettingConStringBuilder();
            using (DBH dbh = new DBH(true, "master"))
                dbh.ExecuteNonQuery("IF DB_ID('" + sFrontDeskDB + "') IS NOT NULL DROP DATABASE [" + sFrontDeskDB + "]", true);
            string sScript = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "FrontDeskDBVer3.sql"));
            string sShown;
            UtilityProgramTests.RunProgram("DBCommand", new[] { "-Host=" + csb.DataSource, "-Database=master", "-UserID=" + csb.UserID, "-Password=" + csb.Password }, f =>
            {
                if (f.GetType().Name != "CommandWindow" || !f.Text.Contains(" ~ ")) return false;
                f.Controls.Find("txtInput", true)[0].Text = sScript;
                ((Button)f.Controls.Find("cmdExecute", true)[0]).PerformClick();
                return true;
            }, out sShown);
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName))
            {
                dbh.ExecuteNonQuery("INSERT INTO PartyPGroup (vPartyPGroupName) VALUES (N'Guests')", true);
                dbh.ExecuteNonQuery("INSERT INTO PartySGroup (vPartySGroupName) VALUES (N'Walk In')", true);
                dbh.ExecuteNonQuery("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Room Rent', N'RENT', 1, 1, 1, 1, 1, 1, 0, 1, 1)", true);
            }
            FrontDeskSettingsRaw.Setting.InitSettings();
            FrontDeskSettings.Default.DefaultCashBookLedgerID = 2;   // Cash and Sale of the template
            FrontDeskSettings.Default.DefaultSaleLedgerID = 5;
            FrontDeskSettings.Default.DefaultStoreLocationID = 0;
            FrontDeskSettings.Default.MappedPartyGroupID = 1;
            FrontDeskSettings.Default.MappedPartyCategoryID = 1;
            FrontDeskSettings.Default.MappedRoomRentToProductID = 1;
            FrontDeskSettings.Default.Save();

            using (ConfigurationDialog dlg = new ConfigurationDialog())
            {
                MainFormsTests.WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Application.DoEvents();
                    Func<string, object> field = n => dlg.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                    ((CheckBox)field("chkModuleEnableFrontDesk")).Checked = true;
                    dlg.GetType().GetMethod("vcmbFrontDeskDB_RowSelected", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(dlg, new object[] { field("vcmbFrontDeskDB"), new WELMERIO.Controls.Custom.VCBDGVRowSelectedEvent(new[] { sFrontDeskDB }) });
                    ((Button)field("cmdOK")).PerformClick();
                });
            }
            Assert.Equal(sFrontDeskDB, CachedCompanySetting.Default.FrontDeskDatabaseName);

            UserPrivilege up = new UserPrivilege();
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) up.InitUserPrivilege("Administrator", dbh);
            using (FrontDeskTransaction frm = new FrontDeskTransaction(new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FrontDeskTests.rvs"), "WELMERIO", "1.0"), up, false, false, false))
            {
                MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                });
                Assert.False(frm.IsDisposed);
                Assert.Equal("Cash", ((Label)typeof(FrontDeskTransaction).GetField("lblCashBookLedgerValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Text);
            }
        }
    }
}
