/*
 * Builds company databases on the configured SQL Server and checks them against the object list in
 * OBJECTS.md. CreateCompany makes a database from master, runs a template script batch by batch
 * and writes the first settings rows. ListedObjects reads one section of OBJECTS.md, and
 * AssertObjectsExist looks up each listed object in a database. The tests apply these checks to
 * the dialog's own output, to the empty script together with the catalog, and to a template
 * company whose settings are saved and read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// The company schema (WELMERIO.SQL.Script's scripts) on the SQL Server named in DBLibSettings.xml (the stand-in that .ci/run starts),
    /// made the way CreateCompanyDialog makes a company.
    /// </summary>
    public class SchemaTests
    {
        /// <summary>CreateCompanyDialog.bgwCreateDBWithTemplate_DoWork: the database, the script split on GO lines, the dialog's own settings.</summary>
        internal static void CreateCompany(string sDBName, string sScript)
        {
            // The connection starts on master because the company database does not exist yet;
            // ChangeDatabase later moves this same connection into it.
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            using (DBH dbh = new DBH("create company", sqlcsb, true))
            {
                dbh.ExecuteNonQuery("IF DB_ID('" + sDBName + "') IS NOT NULL DROP DATABASE [" + sDBName + "]", true);
                SqlCommand cmdToExecute = new SqlCommand("CREATE DATABASE [" + sDBName + "] COLLATE SQL_Latin1_General_CP1_CI_AS");
                dbh.ExecuteNonQuery(cmdToExecute, true);
                cmdToExecute.CommandText = "ALTER DATABASE [" + sDBName + "] SET RECOVERY SIMPLE ";
                dbh.ExecuteNonQuery(cmdToExecute, true);
                dbh.GetConnection().ChangeDatabase(sDBName);
                // This marker table is dropped only as the very last step, so if any batch or
                // settings insert throws, it stays behind and shows the creation did not finish.
                cmdToExecute.CommandText = "CREATE TABLE Wizard_Temp_Table(the_Database_is_incomplete_and_require_recreation int NULL)";
                dbh.ExecuteNonQuery(cmdToExecute, true);

                // With Multiline, ^ matches at every line start, so a line whose first non-blank
                // text is GO, together with the rest of that line, separates two batches;
                // IgnoreCase also accepts go or Go.
                Regex regSplitter = new Regex(@"^(\s|\t)*GO(\s\t)?.*", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                foreach (string sBatch in regSplitter.Split(sScript))
                {
                    // Split returns blank entries, from adjacent GO lines, from the script's ends
                    // and from text the pattern's groups capture, which Regex.Split adds to its
                    // result; these are skipped rather than sent.
                    if (sBatch.Trim().Length == 0) continue;
                    cmdToExecute.CommandText = sBatch.Trim();
                    dbh.ExecuteNonQuery(cmdToExecute, true);
                }

                // The parameter is added once and only its Value changes per row; the key goes
                // into the SQL as a literal, while the value travels as an nvarchar(255)
                // parameter.
                cmdToExecute.Parameters.Add("@SettingValue", SqlDbType.NVarChar, 255);
                string[,] settings = { { "IS_JAN_DEC_FINANCIAL_YEAR", "False" }, { "CURRENT_FINANCIAL_YEAR", "2024-2025" },
                                       { "COMPANY_NAME", "Schema Traders" }, { "COMPANY_ALIAS", "ST" }, { "COMPANY_ID", "ST01" }, { "WELMERIO_EDITION", "Basic" } };
                for (int i = 0; i < settings.GetLength(0); i++)
                {
                    cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'" + settings[i, 0] + "', N'', @SettingValue)";
                    cmdToExecute.Parameters["@SettingValue"].Value = settings[i, 1];
                    dbh.ExecuteNonQuery(cmdToExecute, true);
                }
                cmdToExecute.CommandText = "INSERT [dbo].[Settings] ([vKey], [vUserID], [vValue]) VALUES (N'CREATE_DATE', N'', (SELECT CONVERT(NVARCHAR, GETDATE())))";
                dbh.ExecuteNonQuery(cmdToExecute, true);
                cmdToExecute.Parameters.Clear();
                cmdToExecute.CommandText = "DROP TABLE Wizard_Temp_Table";
                dbh.ExecuteNonQuery(cmdToExecute, true);
            }
        }

        /// <summary>OBJECTS.md's lines "- kind Name: ..." of one section (catalog or company).</summary>
        static List<KeyValuePair<string, DBH.DatabaseObjectType>> ListedObjects(string sSection, [CallerFilePath] string sThisFile = "")
        {
            // CallerFilePath fills sThisFile at compile time with this source file's path, so
            // OBJECTS.md is found from the source tree, not the output folder; callers leave the
            // argument out.
            string sPath = Path.Combine(Path.GetDirectoryName(sThisFile), "..", "WELMERIO.SQL.Script", "src", "Scripts", "OBJECTS.md");
            // Only these five kind words are known; a matching line with any other kind makes the
            // indexer below throw KeyNotFoundException.
            var kinds = new Dictionary<string, DBH.DatabaseObjectType> {
                { "table", DBH.DatabaseObjectType.U }, { "view", DBH.DatabaseObjectType.V }, { "procedure", DBH.DatabaseObjectType.P },
                { "function", DBH.DatabaseObjectType.FN }, { "trigger", DBH.DatabaseObjectType.TR } };
            var list = new List<KeyValuePair<string, DBH.DatabaseObjectType>>();
            bool bolIn = false;
            foreach (string sLine in File.ReadAllLines(sPath))
            {
                // Every level-two heading resets the flag, so lines are collected only under a
                // heading starting with the requested section name, up to the next heading; being
                // a prefix match, longer headings starting with that name count too.
                if (sLine.StartsWith("## ")) bolIn = sLine.StartsWith("## " + sSection);
                // A line "- view SalesView: ..." under the chosen heading gives the pair
                // (SalesView, V); a name with characters outside \w has no colon right after it,
                // does not match and is skipped.
                Match m = Regex.Match(sLine, @"^- (\w+) (\w+):");
                if (bolIn && m.Success) list.Add(new KeyValuePair<string, DBH.DatabaseObjectType>(m.Groups[2].Value, kinds[m.Groups[1].Value]));
            }
            return list;
        }

        static void AssertObjectsExist(string sDBName, string sSection)
        {
            var listed = ListedObjects(sSection);
            // An empty list would let the check pass with nothing tested, for instance when the
            // heading is absent, so it is asserted first.
            Assert.NotEmpty(listed);
            using (DBH dbh = new DBH(true, sDBName))
            {
                List<string> missing = new List<string>();
                foreach (var kv in listed)
                    if (!dbh.IsDatabaseObjectExist(kv.Key, kv.Value)) missing.Add(kv.Value + " " + kv.Key);
                Assert.Empty(missing);
            }
        }

        /// <summary>Company > Create Company: the dialog makes a company from each template it lists and enters it in the catalog.</summary>
        [Fact]
        public void CreateCompanyDialogMakesACompanyFromEachTemplate()
        {
            // Program's _sCatalogDatabaseName is non-public and static, so it is set through
            // reflection with a null target, to DBH.InitialCatalogNoOverwrite, before any dialog
            // is made.
            typeof(WELMERIO.Forms.CreateCompanyDialog).Assembly.GetType("WELMERIO.Program").GetField("_sCatalogDatabaseName", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, DBH.InitialCatalogNoOverwrite);
            // The loop has no condition and ends only at the break, making one company per
            // template entry; with three entries, indexes 0 and 1 are built and the loop stops at
            // 2.
            for (int i = 0; ; i++)
            {
                using (WELMERIO.Forms.CreateCompanyDialog dlg = new WELMERIO.Forms.CreateCompanyDialog())
                {
                    dlg.Show();
                    System.Windows.Forms.ComboBox cmbTemplate = (System.Windows.Forms.ComboBox)dlg.Controls.Find("cmbTemplate", true)[0];
                    if (i == cmbTemplate.Items.Count - 1) break;   // the last entry is the copy from a company
                    cmbTemplate.SelectedIndex = i;
                    dlg.Controls.Find("txtCompanyName", true)[0].Text = "Dialog Traders " + i;
                    dlg.Controls.Find("txtCompanyAlias", true)[0].Text = "DT" + i;
                    System.Windows.Forms.Button cmdNext = (System.Windows.Forms.Button)dlg.Controls.Find("cmdNext", true)[0];
                    cmdNext.PerformClick();   // to the confirmation
                    cmdNext.PerformClick();   // create
                    // The second click starts the creation while this thread polls; the cancel
                    // button's caption turning to Done marks the end, and after two minutes the
                    // loop gives up so the assertions fail rather than hang.
                    DateTime dteGiveUp = DateTime.Now.AddMinutes(2);
                    while (dlg.Controls.Find("cmdCancel", true)[0].Text != "Done" && DateTime.Now < dteGiveUp)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                    Assert.NotEmpty(dlg.NewDBNameCreated);
                    AssertObjectsExist(dlg.NewDBNameCreated, "Company");
                    // The catalog row is looked up by database name and must carry the typed
                    // company name; the row and the database are then removed so the next template
                    // starts clean, but only once every assertion before has passed.
                    using (DBH dbh = new DBH("catalog", true))
                    {
                        SqlCommand cmd = new SqlCommand("SELECT vCompanyName FROM CatalogMaster WHERE vDatabaseName = @vDatabaseName");
                        cmd.Parameters.AddWithValue("@vDatabaseName", dlg.NewDBNameCreated);
                        Assert.Equal("Dialog Traders " + i, Convert.ToString(dbh.ExecuteScalarObject(cmd)));
                        cmd.CommandText = "DELETE FROM CatalogMaster WHERE vDatabaseName = @vDatabaseName";
                        dbh.ExecuteNonQuery(cmd, true);
                        dbh.ExecuteNonQuery("DROP DATABASE [" + dlg.NewDBNameCreated + "]", true);
                    }
                }
            }
        }

        /// <summary>The empty script (the copy from a company starts from it) and the catalog hold every listed object.</summary>
        [Fact]
        public void TheEmptyScriptAndTheCatalogHoldEveryListedObject()
        {
            CreateCompany("WELMERIO_SchemaEmpty", CompanyTemplate.GetEmptyDBScript(16));
            AssertObjectsExist("WELMERIO_SchemaEmpty", "Company");
            AssertObjectsExist(DBH.InitialCatalogNoOverwrite, "Catalog");
        }

        [Fact]
        public void SavedSettingsAreReadBackThroughRawAndCachedCompanySetting()
        {
            CreateCompany("WELMERIO_SchemaSettings", CompanyTemplate.GetScript(CompanyTemplate.GetTemplateList(16)[0], 16));
            // While OverwrittenSettingDBName is set, both setting readers are pointed at this
            // database; the finally block resets it and clears the loaded settings so later tests
            // do not read them.
            DBH.OverwrittenSettingDBName = "WELMERIO_SchemaSettings";
            try
            {
                RawCompanySetting.Setting.InitSettings();
                CachedCompanySetting.Default.InitSettings();
                Assert.Equal("Schema Traders", CachedCompanySetting.Default.CompanyName);
                // DB_VER is not among the rows CreateCompany inserts, so the expected 16 must come
                // from the template script, which is built here with version 16.
                Assert.Equal("16", RawCompanySetting.Setting.GetSetting("DB_VER"));

                CachedCompanySetting.Default.CompanyName = "Schema Traders Ltd";   // an existing row: SaveSetting updates it
                CachedCompanySetting.Default.AddressLine1 = "1 Market Road";       // a new row: SaveSetting inserts it
                CachedCompanySetting.Default.Save();
                Assert.False(RawCompanySetting.Setting.IsSettingChanged);

                // Clearing and initialising both readers again forces a fresh read, so the asserts
                // below check the stored rows rather than the values just assigned in memory.
                RawCompanySetting.ClearSetting();
                RawCompanySetting.Setting.InitSettings();
                CachedCompanySetting.Default.InitSettings();
                Assert.Equal("Schema Traders Ltd", CachedCompanySetting.Default.CompanyName);
                Assert.Equal("1 Market Road", CachedCompanySetting.Default.AddressLine1);
            }
            finally
            {
                DBH.OverwrittenSettingDBName = null;
                RawCompanySetting.ClearSetting();
            }
        }
    }
}
