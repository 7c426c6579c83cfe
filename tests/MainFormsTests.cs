/*
 * Drives the program's WinForms forms against a company database that MainFormsFixture builds once
 * per test class. The fixture also puts a log handler and the signed-in Administrator into
 * Program's private statics. Each test opens a form, works its private controls and handlers
 * through reflection (mostly with the helper F), and wraps the interaction in WithDialogsClosed,
 * whose timer closes and records any window that appears; an empty record means no message box
 * came up. Pump gives the forms time to load by processing messages, and it is also what lets that
 * timer tick. Results are checked on the form, or read back from the database or the reloaded
 * company settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>A company loaded and the Administrator signed in, as MainMDIForm.LoadCompany and SigninDialog leave the program.</summary>
    public sealed class MainFormsFixture : IDisposable
    {
        /// <summary>
        /// The company database that every form and helper here connects to; FrontDeskTests uses it
        /// too.
        /// </summary>
        public const string DbName = "WELMERIO_forms";

        public MainFormsFixture()
        {
            // The company is created from the first template listed for 16 and made the database
            // DBH reads settings from, so the raw and cached company settings load from it.
            SchemaTests.CreateCompany(DbName, CompanyTemplate.GetScript(CompanyTemplate.GetTemplateList(16)[0], 16));
            DBH.OverwrittenSettingDBName = DbName;
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            // Program is not public, so its type is looked up in the assembly that holds
            // ProductMasterForm. Its private static fields then receive a log handler writing to
            // the temp folder and the Administrator's privileges, as sign-in would leave them.
            Type typeProgram = typeof(ProductMasterForm).Assembly.GetType("WELMERIO.Program");
            typeProgram.GetField("_logHandler", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MainFormsTests.rvs"), "WELMERIO", "1.0"));
            UserPrivilege up = new UserPrivilege();
            using (DBH dbh = new DBH(true, DbName)) up.InitUserPrivilege("Administrator", dbh);
            typeProgram.GetField("_upCurrentUser", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, up);
        }

        public void Dispose()
        {
            // Removing the override and clearing the raw setting leaves no company selected for
            // code that runs after this class.
            DBH.OverwrittenSettingDBName = null;
            RawCompanySetting.ClearSetting();
        }
    }

    public class MainFormsTests : IClassFixture<MainFormsFixture>
    {
        /// <summary>
        /// Taking the fixture ties the class to it; the instance is not kept because everything it
        /// sets is static.
        /// </summary>
        public MainFormsTests(MainFormsFixture fx) { }

        /// <summary>Closes every other window (message boxes) that opens while the form is up, and returns their texts.</summary>
        internal static List<string> WithDialogsClosed(Form frmKeep, Action act)
        {
            // A WinForms timer ticks only while this thread processes messages. So windows are
            // closed only while act pumps, through Pump, DoEvents or a modal loop such as a
            // message box or ShowDialog.
            List<string> seen = new List<string>();
            HashSet<Form> frmsBefore = new HashSet<Form>(OpenForms());   // other tests' windows
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // The list is copied first because closing changes Application.OpenForms. The kept
                // form, forms open before the call, forms owned by another thread and disposed
                // ones are left alone.
                foreach (Form frm in new List<Form>(OpenForms()))
                {
                    if (frm == frmKeep || frmsBefore.Contains(frm) || frm.InvokeRequired || frm.IsDisposed) continue;
                    // Each closed window is recorded as its type name and title, plus the message
                    // text for boxes that keep it in a private msgbox_text field, so a failing
                    // Assert.Empty shows what appeared.
                    string s = frm.GetType().Name + ": " + frm.Text;
                    FieldInfo fi = frm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (fi != null) s += " | " + fi.GetValue(frm);
                    seen.Add(s);
                    frm.Close();
                }
            };
            timer.Start();
            // The timer is stopped and disposed even when act throws, so it cannot close windows
            // during a later test.
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            // An empty list means nothing else opened while act ran.
            return seen;
        }

        /// <summary>
        /// Yields Application.OpenForms lazily; callers that close forms copy it to a list first.
        /// </summary>
        internal static IEnumerable<Form> OpenForms() { foreach (Form f in Application.OpenForms) yield return f; }

        internal static void Pump(int ms)
        {
            // Runs DoEvents with 20 ms sleeps until ms milliseconds have passed, letting pending
            // loads, events and timers run.
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        internal static T F<T>(object o, string sName)
        {
            // GetField with these flags finds only fields that are not private to a base class. A
            // missing name leaves a null FieldInfo, so GetValue throws NullReferenceException, and
            // a wrong T throws InvalidCastException.
            return (T)o.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        internal static object Scalar(string sql)
        {
            // Opens its own connection to the company database for the one query.
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) return dbh.ExecuteScalarObject(new System.Data.SqlClient.SqlCommand(sql));
        }

        // Product master: a new product typed in and saved is in Items, and editing it from the list loads it back.
        [Fact]
        public void ProductMasterSavesANewProductAndLoadsItBack()
        {
            using (ProductMasterForm frm = new ProductMasterForm())
            {
                List<string> seen = WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(500);
                    // The name, HSN code, and group and category filters are filled, the filters
                    // through Text2 with 1, before Save.
                    F<TextBox>(frm, "txtProduct").Text = "Forms Widget";
                    F<Control>(frm, "vcmbHSNCode").Text = "8471";
                    F<WELMERIO.Controls.Custom.RComboBox>(frm, "rcmbProductGroupFilter").Text2 = "1";
                    F<WELMERIO.Controls.Custom.RComboBox>(frm, "rcmbProductCategoryFilter").Text2 = "1";
                    F<Button>(frm, "cmdSave").PerformClick();
                    Pump(500);
                });
                Assert.Empty(seen);
                // The saved product's code is read from Items by name, then matched in the list
                // grid against its sixth cell (index 5).
                long lItem = Convert.ToInt64(Scalar("SELECT iItemCode FROM Items WHERE vItemFullName = N'Forms Widget'"));

                DataGridView dgv = F<WELMERIO.Controls.Custom.SearchGridView>(frm, "sgvProducts").DataGridViewControl;
                DataGridViewRow row = null;
                foreach (DataGridViewRow r in dgv.Rows) if (Convert.ToInt64(r.Cells[5].Value) == lItem) row = r;
                Assert.NotNull(row);
                // Only that row is selected before the private LoadUpdateData(true) loads it back
                // into the fields.
                dgv.ClearSelection();
                row.Selected = true;
                frm.GetType().GetMethod("LoadUpdateData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { true });
                Assert.Equal("Forms Widget", F<TextBox>(frm, "txtProduct").Text);
                Assert.Equal("8471", F<Control>(frm, "vcmbHSNCode").Text);
            }
        }

        // Configuration: the company's settings come into the dialog, and an edited one is saved back to the company.
        [Fact]
        public void ConfigurationDialogLoadsTheCompanySettingsAndSavesThemBack()
        {
            // The loaded name is captured inside the block and checked after the dialog is
            // disposed.
            string sLoadedName = null;
            using (ConfigurationDialog dlg = new ConfigurationDialog())
            {
                List<string> seen = WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(500);
                    sLoadedName = F<TextBox>(dlg, "txtCompanyName").Text;
                    F<TextBox>(dlg, "txtAddress1").Text = "7 Config Street";
                    F<Button>(dlg, "cmdOK").PerformClick();
                    Pump(300);
                });
                Assert.Empty(seen);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
            // The template company's name must have been loaded into the dialog.
            Assert.Equal("Schema Traders", sLoadedName);
            // The settings are reloaded from the database, so the assert reads what OK saved
            // rather than a value still cached.
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            Assert.Equal("7 Config Street", CachedCompanySetting.Default.AddressLine1);
        }

        // Configuration, Documents tab: a document's stored setting shows in its panel, an edited one is saved back,
        // and controls that follow a checkbox open in its state.
        [Fact]
        public void ConfigurationDialogLoadsAndSavesTheDocumentSettings()
        {
            // A stored purchase setting is written and reloaded first, so the dialog has a known
            // value to show.
            CachedCompanySetting.Default.PurchaseDocLedgerBalanceDisplayMode = WELMERIO.Data.Structure.LedgerBalanceDisplayMode.ExceptCashBank;
            CachedCompanySetting.Default.Save();
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            bool bolInfoPanel = CachedCompanySetting.Default.SaleDocShowInfoPanel, bolPicture = CachedCompanySetting.Default.IsProductPictureEnabled;
            string sLedgerBalance = null;
            // Starts opposite to the expected value, so the assert fails if the dialog's field is
            // never read.
            bool bolImagePathEnabled = !bolPicture;
            using (ConfigurationDialog dlg = new ConfigurationDialog())
            {
                List<string> seen = WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(500);
                    sLedgerBalance = F<ComboBox>(dlg, "cmbPurchaseLedgerBalance").Text;
                    bolImagePathEnabled = F<TextBox>(dlg, "txtProductImagePath").Enabled;
                    // The sale info panel box is flipped; after OK and a reload, the setting must
                    // hold the flipped value.
                    F<CheckBox>(dlg, "chkSaleShowInfoPanel").Checked = !bolInfoPanel;
                    F<Button>(dlg, "cmdOK").PerformClick();
                    Pump(300);
                });
                Assert.Empty(seen);
            }
            Assert.Equal("Except Cash / Bank", sLedgerBalance);
            // The image path box must be enabled exactly when product pictures are enabled.
            Assert.Equal(bolPicture, bolImagePathEnabled);
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            Assert.Equal(!bolInfoPanel, CachedCompanySetting.Default.SaleDocShowInfoPanel);
        }

        // Stock query: the product view lists the company's products with their stock columns.
        [Fact]
        public void StockQueryListsTheCompanysProducts()
        {
            // A stockable product is inserted first so the list has a known row to find.
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName))
                dbh.ExecuteNonQuery("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Stock Widget', N'SWG', 901, 1, 1, 1, 1, 1, 1, 1, 1)", true);
            using (StockQueryVirtualization frm = new StockQueryVirtualization())
            {
                List<string> rows = new List<string>();
                List<string> seen = WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(500);
                    foreach (DataGridViewRow r in F<WELMERIO.Controls.Custom.SearchGridView>(frm, "sgvProduct").DataGridViewControl.Rows)
                    {
                        string sRow = "";
                        // Each row's cell values are joined with '|' so the check can find the
                        // name in any column.
                        foreach (DataGridViewCell c in r.Cells) sRow += Convert.ToString(c.Value) + "|";
                        rows.Add(sRow);
                    }
                });
                Assert.Empty(seen);
                Assert.Contains(rows, r => r.Contains("Stock Widget"));
            }
        }

        // Tools > Customize as the Administrator: the toolbar chosen is the one the next sign-in reads.
        [Fact]
        public void CustomizeToolbarKeepsTheAdministratorsChoiceForTheNextSignIn()
        {
            string sSelected = "";
            using (CustomizeToolsDialog dlg = new CustomizeToolsDialog())
            {
                List<string> seen = WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(300);
                    ListView lstSelected = F<ListView>(dlg, "lstViewSelCommands");
                    // The first selected command is removed, and the remaining tags are joined
                    // with a backtick in list order. The next sign-in must read back exactly that
                    // string as SelectedToolbars.
                    lstSelected.Items[0].Selected = true;
                    F<Button>(dlg, "cmdRemove").PerformClick();
                    foreach (ListViewItem lvi in lstSelected.Items) sSelected += (sSelected.Length > 0 ? "`" : "") + lvi.Tag;
                    F<Button>(dlg, "cmdOK").PerformClick();
                });
                Assert.Empty(seen);
            }
            UserPrivilege up = new UserPrivilege();
            // Signing in again reads the toolbar choice from the database.
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) Assert.True(up.InitUserPrivilege("Administrator", dbh));
            Assert.Equal(sSelected, up.SelectedToolbars);
        }

        // Restobar > KOT Register with Query, Show Report [F3]: the register's report, its KOT label set, opens in the viewer.
        [Fact]
        public void KOTRegisterShowReportOpensTheRegisterInTheViewer()
        {
            RestobarSetting.Default.InitSettings();   // as the company's loading does with the Restobar module on
            // The dialog gets the same log handler and user the fixture put in Program, read back
            // through its private static properties.
            Type typeProgram = typeof(ProductMasterForm).Assembly.GetType("WELMERIO.Program");
            using (KBOTRegisterWithQueryDialog dlg = new KBOTRegisterWithQueryDialog(WELMERIO.Data.Structure.RestobarMode.Restaurant,
                (RLogHandler)typeProgram.GetProperty("Logger", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null),
                (UserPrivilege)typeProgram.GetProperty("CurrentUser", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)))
            {
                List<string> seen = WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(300);
                    // seen must stay empty, so the viewer this opens is not closed by the timer;
                    // it is looked up among the open forms after the dialog is disposed.
                    F<Button>(dlg, "cmdShowCrystalReport").PerformClick();
                });
                Assert.Empty(seen);
            }
            WELMERIO.Core.Util.Forms.CrystalReportViewerForm frmViewer = null;
            // The first open form of the viewer type is kept.
            foreach (Form frm in OpenForms()) frmViewer = frmViewer ?? frm as WELMERIO.Core.Util.Forms.CrystalReportViewerForm;
            Assert.NotNull(frmViewer);
            WELMERIO.Report.Crystal.Restobar.KBOTRegister rpt = (WELMERIO.Report.Crystal.Restobar.KBOTRegister)frmViewer.CrptViewer.ReportSource;
            // The viewer is closed before the label is checked, so a failing assert does not leave
            // it open.
            frmViewer.Close();
            // The report's KotIDLabelName text object must read KOT.
            Assert.Equal("KOT", ((CrystalDecisions.CrystalReports.Engine.TextObject)rpt.ReportDefinition.ReportObjects["KotIDLabelName"]).Text);
        }

        /// <summary>The main window open as in the program, without its start-up (the splash screen, the company closed).</summary>
        private class ShownMainWindow : MainMDIForm
        {
            /// <summary>
            /// Empty overrides skip the base start-up, and with it the Load and Shown events the
            /// base methods raise.
            /// </summary>
            protected override void OnLoad(EventArgs e) { }
            protected override void OnShown(EventArgs e) { }
        }

        // Reports > Reconciliation > Sale Tax: the tax ledger list opened in the report window goes with the window, so Close Company can close.
        [Fact]
        public void ReportWindowClosedWithItsSelectionListOpenLetsTheCompanyClose()
        {
            // as at the program's start, its main window comes first: other tests' windows left open (pop-ups) go
            foreach (Form frm in OpenForms().ToList()) frm.Dispose();
            // The main window is shown so the report can open modally over it and
            // CloseAllOpenForms can run on it afterwards.
            using (MainMDIForm mdi = new ShownMainWindow())
            using (DBH dbh = new DBH())
            {
                mdi.Show();
                // as ShowReport builds and shows the window (its version line needs the entry assembly, which the test host has not)
                var service = new WELMERIO.Report.Reconciliation.Service.RenbeVoSaleTaxReconciliationReports();
                Type typeService = typeof(WELMERIO.Report.ReportCtrls.Classes.ReportingServiceBase);
                // The service's private company information and parameters are set by reflection
                // before its viewer window is taken from the private RptViewerWindow property.
                typeService.GetField("_CompanyInformation", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(service, new WELMERIO.Report.ReportCtrls.Forms.CompanyInformation(dbh));
                typeService.GetMethod("Setparametters", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { dbh });
                Form frmReport = (Form)typeService.GetProperty("RptViewerWindow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
                bool bolListOpened = false;
                // The steps run once the modal window is shown, since ShowDialog blocks. The
                // finally closes the window, which ends ShowDialog even if a step throws.
                frmReport.Shown += delegate
                {
                    try
                    {
                        // all is declared first so the lambda can call itself; it lists every
                        // control nested under the given one, each parent before its children.
                        Func<Control, IEnumerable<Control>> all = null;
                        all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
                        all(frmReport).OfType<CheckBox>().First(b => b.Text == "Tax Ledger And Rate").CheckState = CheckState.Checked;
                        WELMERIO.Report.ReportCtrls.ExCheckBox chk = all(frmReport).OfType<WELMERIO.Report.ReportCtrls.ExCheckBox>().First(c => c.LabelText == "Tax ledger");
                        // Setting Checked and then UnChecked on the Tax ledger box must leave its
                        // selection list visible, which bolListOpened records.
                        chk.SelectedValue = "Checked";
                        chk.SelectedValue = "UnChecked";
                        bolListOpened = chk.SelectionGui.Visible;
                        chk.SelectionGui.FindForm().Close();   // the list's close box hides it
                    }
                    finally { frmReport.Close(); }
                };
                frmReport.ShowDialog(mdi);
                Assert.True(bolListOpened);
                // CloseAllOpenForms must return true once the report window and its list have
                // gone.
                Assert.True((bool)typeof(MainMDIForm).GetMethod("CloseAllOpenForms", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mdi, null));
            }
        }

        // Query > GST Queries > GSTR 1: a bill saved with its time on the To day is in the period.
        [Fact]
        public void Gstr1QueryTakesTheBillsOfTheWholeToDay()
        {
            // The bill is dated 30 June at 15:30, after midnight of the To date picked below; 600
            // plus 108 tax makes the 708 net.
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName))
                dbh.ExecuteNonQuery("INSERT INTO SaleBill (dteDocDate, vGSTPoS, bolRegisteredParty, dTotalProductValue, dDiscountTotal, dTaxTotal, dNetBalance) VALUES ('2024-06-30 15:30', N'Intra-State', 0, 600, 0, 108, 708)", true);
            using (GSTR1Query frm = new GSTR1Query())
            {
                // The controls are private fields of GSTRQueryBase, so they are looked up on that
                // type; F searches the runtime type GSTR1Query and would not find them.
                Func<string, object> field = n => typeof(GSTRQueryBase).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                DataGridView dgv = (DataGridView)field("dgvData");
                List<string> seen = WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(300);
                    ((DateTimePicker)field("dtpFrom")).Value = new DateTime(2024, 6, 1);
                    ((DateTimePicker)field("dtpTo")).Value = new DateTime(2024, 6, 30);
                    ((ComboBox)field("cmbSection")).SelectedItem = "B2C Supplies";
                    ((Button)((Control)field("dtpTo")).Parent.Controls[5]).PerformClick();
                    Pump(300);
                });
                Assert.Empty(seen);
                // One row must come back, showing the bill's place of supply, a count of 1, 600
                // and 708 in cells 0, 1, 2 and 4.
                Assert.Equal(1, dgv.Rows.Count);
                Assert.Equal("Intra-State 1 600 708", string.Join(" ", dgv.Rows[0].Cells[0].Value, dgv.Rows[0].Cells[1].Value, dgv.Rows[0].Cells[2].Value, dgv.Rows[0].Cells[4].Value));
            }
        }

        // Reports > Balance Sheet, every view: entries dated the day after the picked date (a balance sheet ledger and a
        // profit and loss one) are left out of that date's balances, and counted from the day after on.
        [Fact]
        public void BalanceSheetLeavesOutTheNextDaysEntries()
        {
            // The tenth day of the financial year is the picked date, and the entries go on the
            // eleventh.
            DateTime dteDate = CachedCompanySetting.Default.GetFirstDateOfFinancialYear().AddDays(9);
            // {0} takes the cFinalAccountID, 'B' and then 'P'. Each insert puts a 4321 debit dated
            // the next day on the lowest-ID ledger of that kind, tagged NEXT DAY TEST for cleanup.
            string sInsert = "INSERT INTO LedgerTransaction (dteTranDate, dTranAmount, iLedgerID, vDrCr, vDocType, vTranDescription) " +
                "SELECT TOP 1 '" + dteDate.AddDays(1).ToString("yyyy-MM-dd") + "', 4321, G.iLedgerID, N'Dr', N'Journal', N'NEXT DAY TEST' FROM GLedger AS G " +
                "INNER JOIN LedgerType AS T ON G.iLedgerTypeID = T.iLedgerTypeID WHERE T.cFinalAccountID = '{0}' ORDER BY G.iLedgerID";
            using (BalanceSheet frm = new BalanceSheet())
            {
                // show picks the date, refreshes, and flattens every cell of the result grid into
                // one '|'-separated string, so two runs can be compared whole.
                Func<DateTime, string> show = d =>
                {
                    F<WELMERIO.Controls.Custom.DateTimeWriterPicker>(frm, "dtpDate").Value = d;
                    F<Button>(frm, "cmdRefresh").PerformClick();
                    return string.Join("|", F<DataGridView>(frm, "dgvResult").Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.Value)));
                };
                List<string> before = new List<string>(), after = new List<string>();
                string sNextDay = null;
                List<string> seen = WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(300);
                    ComboBox cmbView = F<ComboBox>(frm, "cmbBSView");
                    // Every view is read for the picked date before the entries exist.
                    for (int i = 0; i < cmbView.Items.Count; i++) { cmbView.SelectedIndex = i; before.Add(show(dteDate)); }
                    using (DBH dbh = new DBH(true, MainFormsFixture.DbName))
                        dbh.ExecuteNonQuery(string.Format(sInsert, "B") + "; " + string.Format(sInsert, "P"), true);
                    try
                    {
                        // Read again after the insert, every view must match; view 0 on the next
                        // day must differ because it now takes in the 4321 entries.
                        for (int i = 0; i < cmbView.Items.Count; i++) { cmbView.SelectedIndex = i; after.Add(show(dteDate)); }
                        cmbView.SelectedIndex = 0;
                        sNextDay = show(dteDate.AddDays(1));
                    }
                    finally
                    {
                        // Cleanup runs in finally so a failure does not leave the entries in the
                        // shared company.
                        using (DBH dbh = new DBH(true, MainFormsFixture.DbName))
                            dbh.ExecuteNonQuery("DELETE FROM LedgerTransaction WHERE vTranDescription = N'NEXT DAY TEST'", true);
                    }
                });
                Assert.Empty(seen);
                Assert.Equal(before, after);
                Assert.NotEqual(after[0], sNextDay);
            }
        }

        // Theme customizer: a colour changed in the property grid is applied to the preview, and OK reports the theme changed.
        [Fact]
        public void ThemeCustomizerAppliesAChangedColourAndAcceptsIt()
        {
            WELMERIO.CustomDocTheme cdt = new WELMERIO.CustomDocTheme("FORMS_TEST_THEME_");
            using (ThemeCustomizerDialog dlg = new ThemeCustomizerDialog(cdt, "Purchase Doc Custom Theme"))
            {
                List<string> seen = WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(300);
                    // The colour is set on the theme object, and the grid's private change handler
                    // is invoked with null event args, as the grid would call it after an edit.
                    // The top button panel must then show that colour.
                    cdt.NavPanBack = System.Drawing.Color.Firebrick;
                    dlg.GetType().GetMethod("progGridTheme_PropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(dlg, new object[] { F<PropertyGrid>(dlg, "progGridTheme"), null });
                    Assert.Equal(System.Drawing.Color.Firebrick, F<Control>(dlg, "tlpTopButtons").BackColor);
                    // OK on the preview must leave the dialog with DialogResult.OK.
                    F<Button>(dlg, "cmdPreviewOK").PerformClick();
                    Pump(200);
                });
                Assert.Empty(seen);
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
            }
        }

        // Product master: the same unit on both sides and a factor of 1.5, Enter on the second unit goes to the factor.
        [Fact]
        public void ProductMasterTakesAFractionalFactorOnTheSecondUnitsEnter()
        {
            // The second unit is shown when the company has double units on.
            CachedCompanySetting.Default.IsProductDoubleUnitEnabled = true;
            CachedCompanySetting.Default.InitSettings();
            try
            {
                using (ProductMasterForm frm = new ProductMasterForm())
                {
                    List<string> seen = WithDialogsClosed(frm, () =>
                    {
                        frm.Show();
                        Pump(500);
                        ComboBox cmbPrimary = F<ComboBox>(frm, "cmbPrimaryUnit"), cmbSecondary = F<ComboBox>(frm, "cmbSecondaryUnit");
                        // The first unit is chosen on both sides; the NotNull check confirms the
                        // secondary list holds that unit.
                        cmbPrimary.SelectedIndex = 0;
                        cmbSecondary.SelectedItem = cmbPrimary.SelectedItem;
                        Assert.NotNull(cmbSecondary.SelectedItem);
                        F<Control>(frm, "numUnitConvFactor").Text = "1.5";
                        // Enter is sent by invoking the private KeyDown handler with the Return
                        // key; the factor text must still read 1.5 afterwards.
                        frm.GetType().GetMethod("cmbSecondaryUnit_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { cmbSecondary, new KeyEventArgs(Keys.Return) });
                    });
                    Assert.Empty(seen);
                    Assert.Equal("1.5", F<Control>(frm, "numUnitConvFactor").Text);
                }
            }
            finally
            {
                // Double units are turned off again even if the test fails, since the fixture's
                // settings are shared by the tests that follow.
                CachedCompanySetting.Default.IsProductDoubleUnitEnabled = false;
                CachedCompanySetting.Default.InitSettings();
            }
        }

        // Product master with the size and note fields shown: a new entry starts with both empty.
        [Fact]
        public void ProductMasterClearsSizeAndNoteForANewEntry()
        {
            // Both fields are shown so that their reset can be checked.
            CachedCompanySetting.Default.ProductShowSizeField = true;
            CachedCompanySetting.Default.ProductShowNoteField = true;
            CachedCompanySetting.Default.InitSettings();
            try
            {
                using (ProductMasterForm frm = new ProductMasterForm())
                {
                    List<string> seen = WithDialogsClosed(frm, () =>
                    {
                        frm.Show();
                        Pump(500);
                        F<ComboBox>(frm, "cmbProductSize").Text = "XL";
                        F<ComboBox>(frm, "cmbProductNote").Text = "Boxed";
                        // The private ResetFormToAddNew readies the form for a new entry; both
                        // boxes must come back empty.
                        frm.GetType().GetMethod("ResetFormToAddNew", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, null);
                    });
                    Assert.Empty(seen);
                    Assert.Equal("", F<ComboBox>(frm, "cmbProductSize").Text);
                    Assert.Equal("", F<ComboBox>(frm, "cmbProductNote").Text);
                }
            }
            finally
            {
                // The fields are hidden again even if the test fails.
                CachedCompanySetting.Default.ProductShowSizeField = false;
                CachedCompanySetting.Default.ProductShowNoteField = false;
                CachedCompanySetting.Default.InitSettings();
            }
        }
    }
}
