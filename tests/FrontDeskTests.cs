/*
 * Exercises the FrontDesk module against the company that MainFormsFixture sets up. The day-by-day
 * rent breakdown is checked directly. The rent master, transaction and reservation tests drive
 * private form members by reflection inside MainFormsTests.WithDialogsClosed, which closes any
 * window that pops up. The three transaction tests first call MakeAndLinkFrontDeskDatabase, which
 * builds the FrontDesk database through the DBCommand program, seeds the company with a product
 * and party groups, and links the database through the configuration dialog; a static flag limits
 * this to one build per process. The billing test then adds its own rooms and booking straight
 * into the FrontDesk database and reads back the saved bill number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
    /// <summary>
    /// xUnit builds the shared MainFormsFixture before the first test even though no constructor
    /// takes it, so the forms here find the fixture's company and signed-in Administrator in the
    /// program's static state.
    /// </summary>
    public class FrontDeskTests : IClassFixture<MainFormsFixture>
    {
        // ---- FrontDesk: the day by day room rent a bill line is made of (GST off) ----

        [Fact]
        public void RoomRentIsSpreadOverTheStayWithExtraPersonsOnTheirDaysOnlyAndDiscountPerDay()
        {
            // Each row is one day of the stay. With a 100 discount over 3 days, every day takes
            // 100/3 rounded to 33.33, so days 1 and 2 come to 1000 + 300 - 33.33 = 1266.67 and day
            // 3 to 1000 - 33.33 = 966.67.
            var rent = new DailyRoomRentDetails();
            // 3 days at 1000, one extra adult at 300 for the first 2 days, 100 discount.
            rent.PopulateData(new DateTime(2026, 5, 1, 14, 0, 0), 1000M, 3, 1, 2, 300M, 0, 0, 0M, 100M, DateTime.Today, null);

            Assert.Equal(3, rent.RowCount);
            // Rows are indexed from 0, and row 2 falls two days after the 14:00 check-in on 1 May,
            // keeping the time of day.
            Assert.Equal(new DateTime(2026, 5, 3, 14, 0, 0), rent.GetDateValue(2));
            // The extra adult is charged on rows 0 and 1 only, and the last day shows 0.
            Assert.Equal(new[] { 300.0, 300.0, 0.0 }, new[] { rent.GetExtraPersonTariff(0), rent.GetExtraPersonTariff(1), rent.GetExtraPersonTariff(2) });
            Assert.Equal(33.33, rent.GetDiscountValue(0));
            // Summing the rows gives 1266.67 + 1266.67 + 966.67, the figure asserted below.
            Assert.Equal(966.67, rent.GetNetValue(2));
            // The discount is rounded per day, so the stay comes to 3500.01, not 3000 + 600 - 100.
            Assert.Equal(3500.01M, rent.GetDailyTotal());
        }

        [Fact]
        public void NoDaysCountAsOneDayOfRent()
        {
            // Every count and tariff but the rent is zero here, so the single assumed row carries
            // just the 1000 rent and the total equals it.
            var rent = new DailyRoomRentDetails();
            // 0 days means the date range is unknown, and one day is assumed.
            rent.PopulateData(DateTime.Today, 1000M, 0, 0, 0, 0M, 0, 0, 0M, 0M, DateTime.Today, null);
            Assert.Equal(1, rent.RowCount);
            Assert.Equal(1000M, rent.GetDailyTotal());
        }

        // ---- Room Rent Master: a plan's start date is kept as day/month/year ----

        [Fact]
        public void RentPlanDateWrittenDayFirstIsValid()
        {
            // The form is built with a log file in the temp folder and an empty UserPrivilege, and
            // it is never shown; CreateControl below gives it handles for its grids.
            using (FrontDeskRoomRentMaster frm = new FrontDeskRoomRentMaster(new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FrontDeskTests.rvs"), "WELMERIO", "1.0"), new UserPrivilege()))
            {
                // A one-row category table bound to the category grid gives the validation a
                // selected category with ID 1.
                DataTable dtCategories = new DataTable();
                dtCategories.Columns.Add("Category");
                dtCategories.Columns.Add("ID", typeof(long));
                dtCategories.Rows.Add("Deluxe", 1L);
                bool bolValid = false;
                List<string> seen = MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.CreateControl();
                    DataGridView dgvCategories = MainFormsTests.F<DataGridView>(frm, "rdgvRoomCategoryListing");
                    dgvCategories.DataSource = dtCategories;
                    dgvCategories.Rows[0].Selected = true;
                    // 25 December, as the grid writes every date it takes.
                    MainFormsTests.F<DataGridView>(frm, "dgvInputGrid").Rows.Add("25/12/2026", "1000.00", "0.00", "0.00", true);
                    // The private ValidateFormInput is called by reflection with 0L. The test
                    // needs it to return true and no window to have opened, since any message box
                    // would be caught in seen.
                    bolValid = (bool)typeof(FrontDeskRoomRentMaster).GetMethod("ValidateFormInput", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { 0L });
                });
                Assert.Empty(seen);
                Assert.True(bolValid);
            }
        }

        // ---- FrontDesk Transaction opens on a FrontDesk database made by DB Command from the script beside the program and
        // linked in Application Configuration (its DB_VER 3 kept as the linked version) ----

        const string FrontDeskDB = "WELMERIO_FrontDesk";
        /// <summary>
        /// The flag is static, so it outlives the new class instance xUnit makes for every test. It
        /// is set only at the end of a successful setup, so a failed setup is tried again by the
        /// next test that calls it.
        /// </summary>
        static bool _bolFrontDeskLinked;

        /// <summary>Makes the FrontDesk database as the README says and links it in the company, once for the class.</summary>
        static void MakeAndLinkFrontDeskDatabase()
        {
            if (_bolFrontDeskLinked) return;
            // Made as the README says: the script beside the program run whole in DB Command.
            SqlConnectionStringBuilder csb = DBH.GetSettingConStringBuilder();
            // Any FrontDesk database left by an earlier run is dropped through a connection to
            // master, so the script creates it from nothing.
            using (DBH dbh = new DBH(true, "master"))
                dbh.ExecuteNonQuery("IF DB_ID('" + FrontDeskDB + "') IS NOT NULL DROP DATABASE [" + FrontDeskDB + "]", true);
            // The script is read from the Scripts folder under the test host's base directory.
            string sScript = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "FrontDeskDBVer3.sql"));
            string sShown;
            // DBCommand is started with the server and credentials of the setting connection. The
            // callback ignores windows until a CommandWindow whose title contains ' ~ ' appears.
            // It then pastes the whole script into txtInput, clicks Execute and returns true to
            // say it has acted.
            UtilityProgramTests.RunProgram("DBCommand", new[] { "-Host=" + csb.DataSource, "-Database=master", "-UserID=" + csb.UserID, "-Password=" + csb.Password }, f =>
            {
                if (f.GetType().Name != "CommandWindow" || !f.Text.Contains(" ~ ")) return false;
                f.Controls.Find("txtInput", true)[0].Text = sScript;
                ((Button)f.Controls.Find("cmdExecute", true)[0]).PerformClick();
                return true;
            }, out sShown);
            // The company database gets a party group, a sub group and a non-stockable Room Rent
            // product, rows of the kinds the FrontDesk settings below point at by ID.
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

            // The link is made as a user would make it: the module checkbox is ticked, the private
            // row-selected handler of the database combo is invoked with the database name as the
            // picked row, and OK saves the configuration.
            using (ConfigurationDialog dlg = new ConfigurationDialog())
            {
                MainFormsTests.WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Application.DoEvents();
                    // Reads a private instance field of the dialog by name.
                    Func<string, object> field = n => dlg.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                    ((CheckBox)field("chkModuleEnableFrontDesk")).Checked = true;
                    dlg.GetType().GetMethod("vcmbFrontDeskDB_RowSelected", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(dlg, new object[] { field("vcmbFrontDeskDB"), new WELMERIO.Controls.Custom.VCBDGVRowSelectedEvent(new[] { FrontDeskDB }) });
                    ((Button)field("cmdOK")).PerformClick();
                });
            }
            // The cached company setting must now name the FrontDesk database, which shows the
            // dialog saved the link.
            Assert.Equal(FrontDeskDB, CachedCompanySetting.Default.FrontDeskDatabaseName);

            // Reached only when the assert above passes.
            _bolFrontDeskLinked = true;
        }

        [Fact]
        public void FrontDeskTransactionOpensOnTheLinkedFrontDeskDatabase()
        {
            MakeAndLinkFrontDeskDatabase();
            UserPrivilege up = new UserPrivilege();
            // The Administrator's privileges are read from the company database, as at sign-in.
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) up.InitUserPrivilege("Administrator", dbh);
            using (FrontDeskTransaction frm = new FrontDeskTransaction(new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FrontDeskTests.rvs"), "WELMERIO", "1.0"), up, false, false, false))
            {
                MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    // Twenty rounds of DoEvents with 50 ms sleeps give the form about a second to
                    // finish loading.
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                });
                // The form must still be open after loading, and the cash book label must show the
                // ledger name for ID 2 from the settings.
                Assert.False(frm.IsDisposed);
                Assert.Equal("Cash", ((Label)typeof(FrontDeskTransaction).GetField("lblCashBookLedgerValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).Text);
            }
        }

        // ---- Reservation: guest documents deleted in the dialog go at once only for a new reservation guest ----

        [Fact]
        public void ReservationGuestDocsMarkedDeletedFollowTheReservationGuestNotTheCheckInGuest()
        {
            MakeAndLinkFrontDeskDatabase();
            UserPrivilege up = new UserPrivilege();
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) up.InitUserPrivilege("Administrator", dbh);
            using (FrontDeskTransaction frm = new FrontDeskTransaction(new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FrontDeskTests.rvs"), "WELMERIO", "1.0"), up, false, false, false))
            {
                MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    // The test works on the form's private set of reservation documents and the
                    // two guest ID controls.
                    GuestDocDetails docs = MainFormsTests.F<GuestDocDetails>(frm, "_docDetailsResvLoaded");
                    Label lblResvGuestID = MainFormsTests.F<Label>(frm, "lblResvGuestID");
                    TextBox txtCKInGuestID = MainFormsTests.F<TextBox>(frm, "txtCKInGuestID");
                    MethodInfo miLinkClicked = typeof(FrontDeskTransaction).GetMethod("lnkResvGuestDoc_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                    // editDocs rebuilds the same state each time: one Available document D1 marked
                    // deleted, then the given reservation and check-in guest IDs. It then invokes
                    // the link handler with the form as sender and null event args.
                    Action<string, string> editDocs = (sResvGuest, sCKInGuest) =>
                    {
                        docs.ClearLoadedDocument();
                        docs.AddDocument("D1", "P123", "Passport", DateTime.Today, DateTime.Now, RecordState.Available);
                        docs.MarkDeleteRecord("D1");
                        lblResvGuestID.Text = sResvGuest;
                        txtCKInGuestID.Text = sCKInGuest;
                        // the documents dialog, opened from the link, is closed
                        miLinkClicked.Invoke(frm, new object[] { frm, null });
                    };

                    // A new reservation guest: the deleted document has no saved guest and goes at once.
                    editDocs("", "7");
                    // With no reservation guest ID, the deleted row is removed even though a
                    // check-in guest ID of 7 is set.
                    Assert.Equal(0, docs.Details.Rows.Count);
                    // A saved reservation guest: it is kept, so that saving deletes it from the guest.
                    editDocs("3", "");
                    // With reservation guest 3, the row stays, and the empty check-in guest ID
                    // makes no difference.
                    Assert.Equal(1, docs.Details.Rows.Count);
                });
            }
        }

        // ---- Billing: a room of an AC category is billed in the AC series of bill numbers (GetNextBillNumber(1)) ----

        [Fact]
        public void RoomBillOfAnACRoomTakesTheACSeriesBillNumber()
        {
            MakeAndLinkFrontDeskDatabase();
            const string sResvNo = "RACBILL1";
            // All rows go straight into the FrontDesk database: an AC category, room 101 in it, a
            // rent plan of 2000 from 2000-01-01, a guest, and a reservation tied to the latest
            // guest.
            using (DBH dbh = new DBH(true, FrontDeskDB))
            {
                dbh.ExecuteNonQuery("INSERT INTO RoomCategory (vRoomCategory, iAdultCapacity, iChildCapacity, bolACRoom) VALUES (N'Deluxe AC', 2, 0, 1)", true);
                // The category's identity is read back by name so that the room, rent plan and
                // booking can refer to it.
                long iCategory = Convert.ToInt64(dbh.ExecuteScalarObject(new SqlCommand("SELECT iRoomCategoryID FROM RoomCategory WHERE vRoomCategory = N'Deluxe AC'")));
                dbh.ExecuteNonQuery("INSERT INTO RoomMaster (iRoomNo, vRoomName, iFloorNo, iRoomCategoryID) VALUES (101, N'Room 101', 1, " + iCategory + ")", true);
                dbh.ExecuteNonQuery("INSERT INTO RoomRentMaster (bolEnabled, dteStartsFrom, iRoomCategoryID, mRoomRent) VALUES (1, '2000-01-01', " + iCategory + ", 2000)", true);
                dbh.ExecuteNonQuery("INSERT INTO GuestMaster (vFirstName, vLastName, vAddress) VALUES (N'Ravi', N'Kumar', N'Beach Road')", true);
                dbh.ExecuteNonQuery("INSERT INTO Reservation (vReservationNo, iGuestID, dteTranDate) VALUES (N'" + sResvNo + "', (SELECT MAX(iGuestID) FROM GuestMaster), GETDATE())", true);
                // The booking runs from 14:00 yesterday to 10:00 today, with the same values used
                // for check-in and check-out, and two adults.
                SqlCommand cmd = new SqlCommand("INSERT INTO BookCheckInOut (vReservationNo, iRoomNo, iRoomCategoryID, dteBookFrom, dteBookUpto, dteCheckIn, dteCheckOut, iHeadCountAdult, iHeadCountChild) " +
                    "VALUES (N'" + sResvNo + "', 101, " + iCategory + ", @dteFrom, @dteUpto, @dteFrom, @dteUpto, 2, 0)");
                cmd.Parameters.AddWithValue("@dteFrom", DateTime.Today.AddDays(-1).AddHours(14));
                cmd.Parameters.AddWithValue("@dteUpto", DateTime.Today.AddHours(10));
                dbh.ExecuteNonQuery(cmd, true);
            }

            UserPrivilege up = new UserPrivilege();
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) up.InitUserPrivilege("Administrator", dbh);
            using (FrontDeskTransaction frm = new FrontDeskTransaction(new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "FrontDeskTests.rvs"), "WELMERIO", "1.0"), up, false, false, false))
            {
                frm.Show();
                Func<string, object> field = n => typeof(FrontDeskTransaction).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                ((TabControl)field("tabControl")).SelectedTab = (TabPage)field("tbpBilling");
                Application.DoEvents();
                // the reservation picked in the Billing tab's search list, then Save, its question answered Yes
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += delegate
                {
                    // The open forms are copied to a list because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                        if (f != frm && !f.InvokeRequired && f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic) != null)
                        {
                            if (Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f)).StartsWith("Are you sure")) f.DialogResult = DialogResult.Yes;
                            else f.Close();
                        }
                };
                timer.Start();
                try
                {
                    // The private LoadReservationToBilling is invoked with the reservation number
                    // in place of picking it in the billing search list.
                    typeof(FrontDeskTransaction).GetMethod("LoadReservationToBilling", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { sResvNo });
                    Application.DoEvents();
                    ((Button)field("cmdBSSave")).PerformClick();
                }
                finally { timer.Stop(); timer.Dispose(); }
            }

            using (DBH dbh = new DBH(true, FrontDeskDB))
            {
                // The saved booking row must be flagged as an AC room and carry 1, the first
                // number of the AC bill series.
                DataTable dt = dbh.GetInitedDataTableObject(new SqlCommand("SELECT bolACRoom, iACNonACBillNo FROM BookCheckInOut WHERE vReservationNo = N'" + sResvNo + "'"), true);
                Assert.Equal(true, dt.Rows[0]["bolACRoom"]);
                Assert.Equal(1L, Convert.ToInt64(dt.Rows[0]["iACNonACBillNo"]));
            }
        }
    }
}
