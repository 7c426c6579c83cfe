using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Forms;
using WELMERIO.Shared.SQLClient;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// The main program WELMERIO.exe: its start through Program.Main, and the main window's own menu rules.
    /// </summary>
    public class MainProgramTests : IDisposable
    {
        private static readonly Type typeProgram = typeof(MainMDIForm).Assembly.GetType("WELMERIO.Program");

        // The main window without a company points the setting database at the catalog for the whole process: none after each test.
        public void Dispose() { DBH.OverwrittenSettingDBName = null; }

        private static object GetProgramStatic(string sProperty)
        {
            return typeProgram.GetProperty(sProperty, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        private static T GetField<T>(MainMDIForm frm, string sName)
        {
            return (T)typeof(MainMDIForm).GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
        }

        [Fact]
        public void TheProgramStartsToItsMainWindowWithTheMenusBuilt()
        {
            // Main sets these for the whole process (registry root, connection name, this thread's culture, the program's
            // statics such as the licence state): put back after, for the other tests.
            FieldInfo[] fiStatics = typeProgram.GetFields(BindingFlags.Static | BindingFlags.NonPublic);
            object[] objStatics = fiStatics.Select(fi => fi.GetValue(null)).ToArray();
            string sRootKey = RegHandler.AppRootKey;
            string sAppName = DBH.ConnectionApplicationName;
            CultureInfo ciCulture = Thread.CurrentThread.CurrentCulture, ciUICulture = Thread.CurrentThread.CurrentUICulture;

            string sTitle = null, sCatalog = null, sSettingDB = null;
            Dictionary<string, int> menus = null;
            ToolStripItem mnuSelectCompany = null;
            bool bolSelectCompanyEnabled = false, bolDone = false;
            DateTime dteGiveUp = DateTime.Now.AddSeconds(90);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // only the program's own windows: other tests' forms live on other threads
                List<Form> frms = Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList();
                foreach (Form frm in frms.Where(f => !(f is MainMDIForm) && !(f is SplashScreenForm)))
                {
                    // The exit question is answered Yes; the licence dialog and its warning are closed, so the
                    // unactivated copy goes on in read-only mode.
                    FieldInfo fiText = frm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (bolDone && fiText != null && Convert.ToString(fiText.GetValue(frm)).StartsWith("Are you sure to exit"))
                        frm.DialogResult = DialogResult.Yes;
                    else
                        frm.Close();
                }
                MainMDIForm mdi = frms.OfType<MainMDIForm>().FirstOrDefault();
                // Form_Shown ends by titling the window
                if (!bolDone && frms.Count == 1 && mdi != null && mdi.Visible && mdi.Text == (string)GetProgramStatic("Title"))
                {
                    bolDone = true;
                    sTitle = mdi.Text;
                    sCatalog = (string)GetProgramStatic("CatalogDatabaseName");
                    sSettingDB = DBH.OverwrittenSettingDBName;
                    MenuStrip menuStrip = GetField<MenuStrip>(mdi, "menuStrip");
                    menus = menuStrip.Items.OfType<ToolStripMenuItem>().Where(i => i.Visible && !string.IsNullOrEmpty(i.Text))
                        .ToDictionary(i => i.Text.Replace("&", ""), i => i.DropDownItems.Count);
                    mnuSelectCompany = GetField<ToolStripItem>(mdi, "mnuSelectCompany");
                    bolSelectCompanyEnabled = mnuSelectCompany.Enabled;
                    // the user closes the window, which ends Main (after this tick: the timer does not tick inside its own handler)
                    mdi.BeginInvoke(new Action(mdi.Close));
                }
                else if (DateTime.Now > dteGiveUp)
                {
                    bolDone = true;
                    mdi?.Dispose();
                }
            };
            timer.Start();
            try
            {
                typeProgram.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                RegHandler.AppRootKey = sRootKey;
                DBH.ConnectionApplicationName = sAppName;
                Thread.CurrentThread.CurrentCulture = ciCulture;
                Thread.CurrentThread.CurrentUICulture = ciUICulture;
                for (int i = 0; i < fiStatics.Length; i++) fiStatics[i].SetValue(null, objStatics[i]);
            }

            Assert.NotNull(menus);
            // no licence: the program runs as an unregistered, read-only copy
            Assert.EndsWith(" (Unregistered Copy)", sTitle);
            // no company yet: the company, tools and help menus; the others wait for a company, and settings are the catalog's
            foreach (string sMenu in new[] { "Company", "Tools", "Help" })
            {
                Assert.True(menus.ContainsKey(sMenu), sMenu);
                Assert.True(menus[sMenu] > 0, sMenu);
            }
            foreach (string sMenu in new[] { "View", "Master", "Transaction", "Reports", "Query" })
                Assert.False(menus.ContainsKey(sMenu), sMenu);
            Assert.Equal("Master_WELMERIO", sSettingDB);
            Assert.Equal("&Select Company", mnuSelectCompany.Text);
            Assert.Equal("mnuCompany", mnuSelectCompany.OwnerItem.Name);
            Assert.True(bolSelectCompanyEnabled);
            Assert.Equal("Master_WELMERIO", sCatalog);
        }

        /// <summary>
        /// The main window's load, after Tools > Options asked for the debug log window on startup: the recent companies kept
        /// under the database server are listed (Form_Shown loads the first when Options says so), and the debug log window is open.
        /// </summary>
        [Fact]
        public void TheMainWindowListsTheRecentCompaniesOfItsServerAndOpensTheDebugLogWhenAsked()
        {
            FieldInfo[] fiStatics = typeProgram.GetFields(BindingFlags.Static | BindingFlags.NonPublic);
            object[] objStatics = fiStatics.Select(fi => fi.GetValue(null)).ToArray();
            typeProgram.GetField("_verAssemblyVersion", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, typeof(MainMDIForm).Assembly.GetName().Version);
            typeProgram.GetField("_logHandler", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new RLogHandler(Path.Combine(Path.GetTempPath(), "MainProgramTests.rvs"), "WELMERIO", "1.0"));
            // DBLibSettings names the server "127.0.0.1,port": its recent companies are kept under its host
            string sSection = @"MainMDIForm\CompanyMRU\127.0.0.1";
            object objDebugBefore = RegHandler.GetAppSetting("MiscSetting", "DebugWindowShowOnStartup", "False");
            RegHandler.SaveAppSetting(sSection, "Comp1", "Recent Traders|WELMERIO_RECENT");
            RegHandler.SaveAppSetting("MiscSetting", "DebugWindowShowOnStartup", true);
            try
            {
                using (MainMDIForm frm = new MainMDIForm())
                {
                    typeof(MainMDIForm).GetMethod("Form_Load", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, EventArgs.Empty });
                    ToolStripItem mnuRecent = GetField<ToolStripMenuItem>(frm, "mnuRecentCompanies").DropDownItems[0];
                    Assert.Equal("Recent Traders", mnuRecent.Text);
                    Assert.Equal("WELMERIO_RECENT", mnuRecent.Tag);
                    Assert.Single(Application.OpenForms.OfType<DebugLogForm>(), f => !f.InvokeRequired);
                }
            }
            finally
            {
                Application.OpenForms.OfType<DebugLogForm>().Where(f => !f.InvokeRequired).ToList().ForEach(f => f.Close());
                RegHandler.DelAppSetting(sSection);
                RegHandler.SaveAppSetting("MiscSetting", "DebugWindowShowOnStartup", objDebugBefore);
                for (int i = 0; i < fiStatics.Length; i++) fiStatics[i].SetValue(null, objStatics[i]);
            }
        }

        /// <summary>Company > Create Company: the confirmation page shows each line of the summary in a row of its own.</summary>
        [Fact]
        public void CreateCompanyConfirmationShowsEachLineOfTheSummaryInARow()
        {
            typeProgram.GetField("_sCatalogDatabaseName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DBH.InitialCatalogNoOverwrite);
            using (CreateCompanyDialog dlg = new CreateCompanyDialog())
            {
                dlg.Show();
                dlg.Controls.Find("txtCompanyName", true)[0].Text = "Summary Traders";
                dlg.Controls.Find("txtCompanyAlias", true)[0].Text = "SUM";
                ((Button)dlg.Controls.Find("cmdNext", true)[0]).PerformClick();
                List<string> lines = ((DataGridView)dlg.Controls.Find("dgvResult", true)[0]).Rows.Cast<DataGridViewRow>()
                    .Select(r => Convert.ToString(r.Cells[1].Value)).ToList();
                Assert.Equal("Company Name     : Summary Traders", lines[0]);
                Assert.Equal("Company Alias    : SUM", lines[1]);
                Assert.Equal("Database Version : 16", lines[6]);
            }
        }

        /// <summary>Tools > Customize...: "&lt;- Remove" moves each selected tool back to the available ones, every tool in turn.</summary>
        [Fact]
        public void CustomizeToolbarRemovesEveryToolBackToTheAvailableList()
        {
            FieldInfo fiUser = typeProgram.GetField("_upCurrentUser", BindingFlags.Static | BindingFlags.NonPublic);
            object upBefore = fiUser.GetValue(null);
            fiUser.SetValue(null, new WELMERIO.Core.SettingProvider.UserPrivilege());   // no stored lists: the default ones
            try
            {
                using (CustomizeToolsDialog dlg = new CustomizeToolsDialog())
                {
                    dlg.Show();
                    ListView lstSelected = (ListView)dlg.Controls.Find("lstViewSelCommands", true)[0];
                    ListView lstAvailable = (ListView)dlg.Controls.Find("lstViewCommands", true)[0];
                    Button cmdRemove = (Button)dlg.Controls.Find("cmdRemove", true)[0];
                    // a removed separator is dropped, every other tool goes back
                    int iTools = lstAvailable.Items.Count + lstSelected.Items.Cast<ListViewItem>().Count(i => !i.Tag.Equals(0));
                    while (lstSelected.Items.Count > 0)
                    {
                        lstSelected.Items[0].Selected = true;   // as a click on it does
                        cmdRemove.PerformClick();
                        Application.DoEvents();
                    }
                    Assert.Equal(iTools, lstAvailable.Items.Count);
                }
            }
            finally
            {
                fiUser.SetValue(null, upBefore);
            }
        }

        /// <summary>
        /// Company > Delete Company, which this edition hides (so its handler is run as the menu item would run it): both
        /// questions answered Yes and the company picked in the company list; its database and its catalog row are gone.
        /// </summary>
        [Fact]
        public void DeleteCompanyDropsTheCompanyDatabaseAndItsCatalogRow()
        {
            const string sDBName = "WELMERIO_DeleteTest";
            FieldInfo[] fiStatics = typeProgram.GetFields(BindingFlags.Static | BindingFlags.NonPublic);
            object[] objStatics = fiStatics.Select(fi => fi.GetValue(null)).ToArray();
            typeProgram.GetField("_sCatalogDatabaseName", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, DBH.InitialCatalogNoOverwrite);
            typeProgram.GetField("_logHandler", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null,
                new RLogHandler(Path.Combine(Path.GetTempPath(), "MainProgramTests.rvs"), "WELMERIO", "1.0"));
            // a company as Create Company makes it: its database and its catalog row
            SchemaTests.CreateCompany(sDBName, WELMERIO.SQL.Script.CompanyTemplate.GetEmptyDBScript(16));
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("DELETE FROM CatalogMaster WHERE vDatabaseName = @vDatabaseName; INSERT INTO CatalogMaster (vDatabaseName, vDBVer, vCompanyID, " +
                "vCompanyName, vCompanyAlias, vFinancialYear, bolEnableSelection, dteLastBackup) VALUES (@vDatabaseName, N'16', N'DT01', N'Delete Traders', N'DT', N'2024-2025', 1, GETDATE())");
            cmd.Parameters.AddWithValue("@vDatabaseName", sDBName);
            using (DBH dbh = new DBH("catalog", true)) dbh.ExecuteNonQuery(cmd, true);
            // the making's pooled connections are the test's, not the program's: the company is open nowhere
            System.Data.SqlClient.SqlConnection.ClearAllPools();

            List<string> messages = new List<string>();
            HashSet<Form> frmsBefore = new HashSet<Form>(Application.OpenForms.Cast<Form>());   // other tests' windows
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                foreach (Form frm in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && !frmsBefore.Contains(f)).ToList())
                {
                    FieldInfo fiText = frm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (frm is ChooseCompanyDialog)
                    {
                        // the company typed into the list's search, then picked
                        WELMERIO.Controls.Custom.VDataGridView vdgv = frm.Controls.Find("vdgvCompany", true).OfType<WELMERIO.Controls.Custom.VDataGridView>().First();
                        vdgv.Controls.OfType<TextBox>().First().Text = "Delete Traders";
                        if (vdgv.GetCurrentRowCellText(5) == sDBName) vdgv.PerformCellDoubleClick();
                    }
                    else if (!(frm is LoadingDialog))
                    {
                        messages.Add(fiText != null ? Convert.ToString(fiText.GetValue(frm)) : frm.Text);
                        if (messages.Last().Contains("Are you sure")) frm.DialogResult = DialogResult.Yes;
                        else frm.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                using (MainMDIForm frm = new MainMDIForm())
                    typeof(MainMDIForm).GetMethod("mnuDeleteCompany_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, EventArgs.Empty });
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                for (int i = 0; i < fiStatics.Length; i++) fiStatics[i].SetValue(null, objStatics[i]);
            }

            Assert.Equal("The database is deleted successfully", messages.Last());
            cmd.CommandText = "SELECT (SELECT COUNT(*) FROM CatalogMaster WHERE vDatabaseName = @vDatabaseName) + CASE WHEN DB_ID(@vDatabaseName) IS NULL THEN 0 ELSE 1 END";
            using (DBH dbh = new DBH("catalog", true))
                Assert.Equal(0, Convert.ToInt32(dbh.ExecuteScalarObject(cmd)));
        }

        [Fact]
        public void AddOnToolsMenuListsTheToolFilesBesideTheProgramAndShowsAdminToolsToAdminsOnly()
        {
            string sFolder = (string)GetProgramStatic("Path");
            string[] files = { "Tool.WELMERIO.Stock Audit.exe", "Tool.WELMERIO.NA.Notes.exe", "Tool.WELMERIO.NA.NM.Price & Label.exe" };
            foreach (string sFile in files)
                File.WriteAllBytes(Path.Combine(sFolder, sFile), new byte[0]);
            try
            {
                using (MainMDIForm frm = new MainMDIForm())
                {
                    MethodInfo miSetAddOnToolsMenu = typeof(MainMDIForm).GetMethod("SetAddOnToolsMenu", BindingFlags.Instance | BindingFlags.NonPublic);
                    ToolStripMenuItem mnuAddOnTools = GetField<ToolStripMenuItem>(frm, "mnuAddOnTools");

                    // a standard user gets only the tools marked .NA.
                    miSetAddOnToolsMenu.Invoke(frm, new object[] { false });
                    Assert.Equal(new[] { "Notes", "Price && Label" }, mnuAddOnTools.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).OrderBy(s => s, StringComparer.Ordinal));

                    miSetAddOnToolsMenu.Invoke(frm, new object[] { true });
                    Dictionary<string, string> items = mnuAddOnTools.DropDownItems.Cast<ToolStripItem>().ToDictionary(i => i.Text, i => (string)i.Tag);
                    Assert.Equal(new[] { "Notes", "Price && Label", "Stock Audit" }, items.Keys.OrderBy(s => s, StringComparer.Ordinal));
                    // the tool runs from its file; the main window waits for it ("#Modal") unless it is marked .NM.
                    Assert.Equal(Path.Combine(sFolder, files[0]) + "#Modal", items["Stock Audit"]);
                    Assert.Equal(Path.Combine(sFolder, files[1]) + "#Modal", items["Notes"]);
                    Assert.Equal(Path.Combine(sFolder, files[2]), items["Price && Label"]);
                }
            }
            finally
            {
                foreach (string sFile in files)
                    File.Delete(Path.Combine(sFolder, sFile));
            }
        }
    }
}
