/*
 * Tests point-of-sale storage and billing. Held bills are written to the terminal's local database
 * in one transaction, a full sale is saved into a newly created company database, and the
 * group-scheme pricing step runs alone on a MainForm that is never opened. Cmd, HoldHeader and
 * HoldRows build parameterised SqlCeCommands keyed by the hold ID and count rows through LDB. The
 * sale test points settings at its own company through the static DBH.OverwrittenSettingDBName and
 * clears that and the raw settings in finally.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Module.POS;
using WELMERIO.Module.POS.Controls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using Xunit;
using static WELMERIO.Tests.MainFormsTests;

namespace WELMERIO.Tests
{
    public class POSTests
    {
        static SqlCeCommand Cmd(string sql, string sHoldID)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql);
            cmd.Parameters.Add("@vHoldID", SqlDbType.NVarChar, 50).Value = sHoldID;
            return cmd;
        }

        static SqlCeCommand HoldHeader(string sHoldID)
        {
            // Only @vHoldID and @dteHold vary; the user, party ledger 1 and database name are
            // fixed. The test relies on a second header with the same ID failing.
            SqlCeCommand cmd = Cmd("INSERT INTO HoldBill (vHoldID, vUser, dteHold, iPartyLedgerID, vGROSSDBName) VALUES (@vHoldID, N'pos', @dteHold, 1, N'test')", sHoldID);
            cmd.Parameters.Add("@dteHold", SqlDbType.DateTime).Value = DateTime.Now;
            return cmd;
        }

        static int HoldRows(LDB ldb, string sTable, string sHoldID)
        {
            // The table name is joined into the SQL text while the hold ID goes as a parameter;
            // Rows.Count of the full result gives the number of matching rows.
            return ldb.GetInitedDataTableObject(Cmd("SELECT * FROM " + sTable + " WHERE vHoldID = @vHoldID", sHoldID)).Rows.Count;
        }

        // A held bill lives in the terminal's local database and is written in one transaction:
        // a bill whose second part fails leaves nothing behind, a whole bill is kept, and on
        // unhold its rows go before its header.
        [Fact]
        public void HeldBillIsStoredWholeOrNotAtAll()
        {
            // The ID is "T" followed by the first 20 hex digits of a new GUID, so each run works
            // on its own rows in the local database.
            string sHoldID = "T" + Guid.NewGuid().ToString("N").Substring(0, 20);
            using (LDB ldb = new LDB())
            {
                // Both headers carry the same ID in one transaction, so the second one fails and
                // the call throws; the count of 0 then shows that the first insert was rolled back
                // too.
                Assert.ThrowsAny<Exception>(() => ldb.ExecuteNonQueriesInTransaction(new[] { HoldHeader(sHoldID), HoldHeader(sHoldID) }));
                Assert.Equal(0, HoldRows(ldb, "HoldBill", sHoldID));

                Assert.True(ldb.ExecuteNonQueriesInTransaction(new[] { HoldHeader(sHoldID) }));
                Assert.Equal(1, HoldRows(ldb, "HoldBill", sHoldID));

                // Deleting rows for an ID that has none still lets the transaction report true, as
                // the assert expects.
                Assert.True(ldb.ExecuteNonQueriesInTransaction(new[] {
                    Cmd("DELETE FROM HoldBillRows WHERE vHoldID = @vHoldID", sHoldID),
                    Cmd("DELETE FROM HoldBill WHERE vHoldID = @vHoldID", sHoldID) }));
                Assert.Equal(0, HoldRows(ldb, "HoldBill", sHoldID));
            }
        }

        // A sale of two scanned products, generated (F9) and saved (F10) through MainForm's own save, is in the
        // company database, with POS Configuration's settings read back from the company.
        [Fact]
        public void ASaleOfTwoProductsIsSavedThroughMainFormsOwnSave()
        {
            const string sDB = "WELMERIO_pos";
            // The company is built from the first template of the list returned for 16; the same
            // 16 is passed to both calls.
            SchemaTests.CreateCompany(sDB, CompanyTemplate.GetScript(CompanyTemplate.GetTemplateList(16)[0], 16));
            DBH.OverwrittenSettingDBName = sDB;
            try
            {
                using (DBH dbh = new DBH(true, sDB))
                {
                    // POS takes bills only on a date inside the company's financial year (April to March).
                    int iYear = DateTime.Today.AddMonths(-3).Year;
                    dbh.ExecuteNonQuery("UPDATE Settings SET vValue = N'" + iYear + "-" + (iYear + 1) + "' WHERE vKey = N'CURRENT_FINANCIAL_YEAR'", true);
                    dbh.ExecuteNonQuery("INSERT INTO Location (vLocationName) VALUES (N'Counter')", true);
                    // Groups, units, conversion factor and default sale quantity are all 1, so the
                    // two scans should total 20 + 50 = 70, the sum checked at the end.
                    foreach (string sItem in new[] { "N'Tea', N'T01', 1, 20, N'TEA'", "N'Toast', N'S01', 2, 50, N'TOAST'" })
                        dbh.ExecuteNonQuery("INSERT INTO Items (vItemFullName, vBarcode, iItemUserGivenCode, dItemRate, vItemShortName, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, dDefaultSaleTranQty, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (" + sItem + ", 1, 1, 1, 1, 1, 1, 0, 1, 1)", true);
                }
                // Settings are reloaded after the direct SQL changes to the company, so the POS
                // window reads the new financial year.
                RawCompanySetting.Setting.InitSettings();
                CachedCompanySetting.Default.InitSettings();
                POSSetting.Default.SaleLedgerID = 5;   // Sale and Cash of the template
                POSSetting.Default.PartyLedgerID = 2;
                POSSetting.Default.LocationID = 1;
                POSSetting.Default.Save();
                UserPrivilege up = new UserPrivilege();
                // The Administrator's privileges are loaded from the new company and passed to
                // GROSSPOS.Execute.
                using (DBH dbh = new DBH(true, sDB)) up.InitUserPrivilege("Administrator", dbh);

                GROSSPOS.Execute(up);
                // GROSSPOS.Execute keeps its window in the private static field _frmMainForm,
                // which is read here by reflection with a null target.
                Form frm = (Form)typeof(GROSSPOS).GetField("_frmMainForm", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                Func<string, object> field = n => frm.GetType().GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    // Waits at least 10 ticks and then while bgwInit is busy, capped at 600 ticks
                    // of 50, so an init that never finishes ends the wait instead of hanging the
                    // test.
                    for (int i = 0; i < 600 && (i < 10 || ((System.ComponentModel.BackgroundWorker)field("bgwInit")).IsBusy); i++) Pump(50);
                    WELMERIO.Controls.Custom.RComboBox rcmbProducts = (WELMERIO.Controls.Custom.RComboBox)field("rcmbProducts");
                    foreach (string sBarcode in new[] { "T01", "S01" })
                    {
                        rcmbProducts.Text1 = sBarcode;
                        // Each barcode is put into Text1, and the private KeyDown handler is
                        // invoked with Return, as if Enter were pressed in the product box.
                        frm.GetType().GetMethod("rcmbProducts_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { rcmbProducts, new KeyEventArgs(Keys.Return) });
                    }
                    ((WELMERIO.Controls.Extended.LabelButton)field("lbGenBill")).PerformClick();
                    ((WELMERIO.Controls.Extended.LabelButton)field("lbSaveDoc")).PerformClick();
                    Pump(500);
                });
                frm.Close();
                using (DBH dbh = new DBH(true, sDB))
                {
                    // The sum and count cover the whole tables; the company is new and holds only
                    // this sale, so 70 is 20 + 50 and 2 is one SaleItems row per product.
                    Assert.Equal(70.0, Convert.ToDouble(dbh.ExecuteScalarObject(new System.Data.SqlClient.SqlCommand("SELECT SUM(dNetBalance) FROM SaleBill"))));
                    Assert.Equal(2, Convert.ToInt32(dbh.ExecuteScalarObject(new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM SaleItems"))));
                }
            }
            finally
            {
                // Restored even when an assert fails, so later tests read settings from their own
                // database again.
                DBH.OverwrittenSettingDBName = null;
                RawCompanySetting.ClearSetting();
            }
        }

        // A group scheme Buy 2 Get 1 on one pack of 3 pieces sold by the pack: one piece is free, the other two are
        // charged.
        [Fact]
        public void GroupSchemeMakesOnlyTheFreePiecesOfAPackFree()
        {
            GridDataDS.ItemGridDataTable dtItems = new GridDataDS.ItemGridDataTable();
            GridDataDS.ItemGridRow row = dtItems.NewItemGridRow();
            row["iGridRowIndex"] = 0;
            row["iProductID"] = 1L;
            row["iPGroupID"] = 1L;
            row["iSGroupID"] = 1L;
            row["dMainQuantityValue"] = 1.0;
            // One pack in the main unit holds 3 pieces through the conversion factor 3; the rate
            // of 30 applies to the row.
            row["dMainQuantityPU"] = 3.0;
            row["dItemUnitConvFactor"] = 3.0;
            row["dRate"] = 30.0;
            row["sSchemeDetails"] = "";
            row["bolPromotionApplied"] = false;
            dtItems.AddItemGridRow(row);
            DataTable dtScheme = new DataTable();
            foreach (string sCol in new[] { "iSchemeID", "iItemCode", "iPGroupCode", "iSGroupCode", "iQtyPUBuy", "iQtyPUFree" })
                dtScheme.Columns.Add(sCol, typeof(long));
            // The scheme matches by product group 1 only, with the item and sub-group left as
            // DBNull: buy 2, get 1 free, in pieces, which matches the row's iPGroupID of 1.
            dtScheme.Rows.Add(1L, DBNull.Value, 1L, DBNull.Value, 2L, 1L);

            // Only the scheme step is run, on a POS window that is not opened.
            object frm = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(frm);
            // The private method is invoked with both tables; it works on dtItems in place, and
            // the loop below reads the result from it.
            typeof(MainForm).GetMethod("ApplyPromotionSchemeGroupWise", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { dtItems, dtScheme });

            double dFreePU = 0, dChargedPU = 0;
            foreach (DataRow dr in dtItems.Rows)
            {
                // A row with rate 0 counts as free pieces, and any other row as charged pieces.
                // The pack must split into 1 free and 2 charged, not be wholly free or wholly
                // charged.
                if (Convert.ToDouble(dr["dRate"]) == 0) dFreePU += Convert.ToDouble(dr["dMainQuantityPU"]);
                else dChargedPU += Convert.ToDouble(dr["dMainQuantityPU"]);
            }
            Assert.Equal(1.0, dFreePU);
            Assert.Equal(2.0, dChargedPU);
        }
    }
}
