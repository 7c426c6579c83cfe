/*
 * Runs the separate utility programs in this process by loading each assembly and calling its
 * Program.Main, or a private form handler, through reflection. Each run gets argument arrays
 * shaped like the main program's command lines. RunProgram is the shared driver: a timer on the
 * calling thread watches the windows Main opens, records the first one a predicate accepts (the
 * predicate may also click its buttons), then closes the program's windows so Main returns. Some
 * tests need the SQL Server named by DBH's setting file and create, drop or back up databases on
 * it. Environment variables and the setting-file path they change are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// The utility programs the main program starts by file name, each run here through its own Main with the
    /// arguments the main program builds for it.
    /// </summary>
    public class UtilityProgramTests
    {
        /// <summary>
        /// Runs the program's Main on this thread; the first window it shows that satisfies bolReady is recorded
        /// (its type and title), and its windows are closed, which ends the program.
        /// </summary>
        internal static object RunProgram(string sAssembly, string[] args, Func<Form, bool> bolReady, out string sShown)
        {
            // The program class is looked up as "<assembly>.Program"; a missing type gives null
            // here and fails on the GetMethod call below.
            Type typeProgram = Assembly.Load(sAssembly).GetType(sAssembly + ".Program");
            Form frmSeen = null;
            string sSeen = null;
            HashSet<Form> frmsBefore = new HashSet<Form>(Application.OpenForms.Cast<Form>());   // other tests' windows
            // After 60 seconds the windows are closed even if none was accepted, so a program
            // stuck on an unexpected window still ends; sShown is then null.
            DateTime dteGiveUp = DateTime.Now.AddSeconds(60);
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                List<Form> frms = new List<Form>();
                foreach (Form frm in Application.OpenForms)
                {
                    // only the program's own windows: other tests' forms live on other threads
                    if (!frm.InvokeRequired && !frmsBefore.Contains(frm)) frms.Add(frm);
                }
                foreach (Form frm in frms)
                {
                    // Once a window is accepted, frmSeen is set and bolReady is not called again;
                    // until then it is called for every new window on every tick, so a predicate
                    // must return false quietly for windows it does not want.
                    if (frmSeen == null && bolReady(frm))
                    {
                        frmSeen = frm;
                        sSeen = frm.GetType().Name + ": " + frm.Text;
                    }
                }
                if (frmSeen != null || DateTime.Now > dteGiveUp)
                {
                    // OpenForms lists windows in the order they opened, so reversing it closes the
                    // newest first, such as a message box above the main window. Windows already
                    // disposed by an earlier close in the same pass are skipped; the closing
                    // repeats on each tick until Main returns.
                    frms.Reverse();
                    frms.ForEach(frm => { if (!frm.IsDisposed) frm.Close(); });
                }
            };
            timer.Start();
            try
            {
                // Main gets the whole string array as its single argument. Its return value comes
                // back boxed, for example the int exit code the DBConfig tests compare.
                return typeProgram.GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, new object[] { args });
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
                // sShown is set in finally so the out value is filled on both paths, when Main
                // returns and when it throws.
                sShown = sSeen;
            }
        }

        private static object GetStatic(string sAssembly, string sProperty)
        {
            // Reads a static property of the program class after Main has returned, to see what
            // the program parsed from its arguments.
            return Assembly.Load(sAssembly).GetType(sAssembly + ".Program").GetProperty(sProperty, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        [Fact]
        public void DBCommandParsesTheLineTheMainProgramBuilds()
        {
            // -Host="{0}" -Database="{1}" -UserID="{2}" -Password="{3}" as the started program receives it
            DBCommand.Arguments args = new DBCommand.Arguments(new[] { @"-Host=localhost\SQLEXPRESS", "-Database=Company 2026", "-UserID=sa", "-Password=p=w:d" });
            // The key is looked up as "host" while the argument says "-Host", so the lookup must
            // ignore case.
            Assert.Equal(@"localhost\SQLEXPRESS", args["host"]);
            Assert.Equal("Company 2026", args["Database"]);
            Assert.Equal("sa", args["UserID"]);
            // Only the first '=' splits key from value; later '=' and ':' stay in the value.
            Assert.Equal("p=w:d", args["Password"]);
            Assert.Equal(4, args.Count);

            // Windows authentication: no user and no password are passed.
            DBCommand.Arguments argsWindows = new DBCommand.Arguments(new[] { "-Host=srv", "-Database=Master_WELMERIO" });
            // A key that was not passed reads as null instead of throwing.
            Assert.Null(argsWindows["UserID"]);
            Assert.Equal(2, argsWindows.Count);
        }

        [Fact]
        public void DBCommandTakesASeparateValueThatHoldsAColon()
        {
            // Here each value follows its key as the next element; the colon in the drive path
            // must not be taken as a separator.
            DBCommand.Arguments args = new DBCommand.Arguments(new[] { "-Host", "srv", "-Database", @"D:\Data\Company.mdf", "-UserID", "sa" });
            Assert.Equal("srv", args["Host"]);
            Assert.Equal(@"D:\Data\Company.mdf", args["Database"]);
            Assert.Equal("sa", args["UserID"]);
            Assert.Equal(3, args.Count);
        }

        [Fact]
        public void DBCommandOpensItsWindowOnTheConnectionItIsGiven()
        {
            SqlConnectionStringBuilder csb = DBH.GetSettingConStringBuilder();
            // As the main program starts it: the password in the environment, not on the command line.
            string[] args = { "-Host=" + csb.DataSource, "-Database=master", "-UserID=" + csb.UserID };
            string sShown, sHost = null, sUser = null;
            // The password travels only in the environment. It is cleared in finally so later
            // tests in this process do not see it.
            Environment.SetEnvironmentVariable("DBCOMMAND_PASSWORD", csb.Password);
            try
            {
                RunProgram("DBCommand", args, f =>
                {
                    // Only a CommandWindow whose title contains " ~ " is accepted, which in the
                    // expected title below is the title once a database is named; earlier titles
                    // are rejected. The labels are read here because the window is closed right
                    // after acceptance.
                    if (f.GetType().Name != "CommandWindow" || !f.Text.Contains(" ~ ")) return false;
                    sHost = f.Controls.Find("lblHostName", true)[0].Text;
                    sUser = f.Controls.Find("lblUserName", true)[0].Text;
                    return true;
                }, out sShown);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DBCOMMAND_PASSWORD", null);
            }

            Assert.Equal("CommandWindow: WELMERIO DB Command ~ master", sShown);
            Assert.Equal(csb.DataSource, sHost);
            Assert.Equal(csb.UserID, sUser);
        }

        [Fact]
        public void DBConfigAcceptsOnlyTheMainProgramsCall()
        {
            string sShown;
            // The main program's line: support address, supported database version, short name, setting file.
            object objRv = RunProgram("DBConfig", new[] { "support@vendor.example", "16", "WELMERIO", "/nonexistent/DBLibSettings.xml" }, f => true, out sShown);
            Assert.StartsWith("DatabaseConfiguration:", sShown);
            Assert.Equal(1, objRv); // closed without saving: no change

            // A different first argument is refused: the first window seen is the warning box
            // titled DBConfig, so no configuration window came before it.
            objRv = RunProgram("DBConfig", new[] { "caller@mail.example", "16", "WELMERIO" }, f => true, out sShown);
            Assert.Equal(1, objRv);
            Assert.Equal("MessageBoxForm: DBConfig", sShown); // the warning, and no configuration window

            // A database version that is not a number is refused in the same way.
            objRv = RunProgram("DBConfig", new[] { "support@vendor.example", "sixteen", "WELMERIO" }, f => true, out sShown);
            Assert.Equal(1, objRv);
            Assert.Equal("MessageBoxForm: DBConfig", sShown); // the warning, and no configuration window
        }

        [Fact]
        public void DBConfigSavesTheConnectionWithItsPasswordEncryptedAndEndsWithZero()
        {
            SqlConnectionStringBuilder csb = DBH.GetSettingConStringBuilder();
            // The current setting-file path is kept and restored in finally because, after this
            // run, DBH reads the temporary file, as the assertions below rely on.
            string sSettingFile = DBH.OverwrittenSettingFilePath;
            string sFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DBConfigTests_DBLibSettings.xml");
            // A catalog name the server lacks: Save makes that catalog database.
            const string sCatalog = "Master_WELMERIO_DBConfigTests";
            // The copy differs from the real settings only in its catalog name.
            System.IO.File.WriteAllText(sFile, System.IO.File.ReadAllText(sSettingFile).Replace("Initial Catalog=" + csb.InitialCatalog, "Initial Catalog=" + sCatalog));
            csb.InitialCatalog = "master";
            using (DBH dbh = new DBH("setup", csb, true))
            {
                // Dropping a leftover catalog first makes Save create it anew, so CatalogMaster is
                // expected to be empty afterwards.
                dbh.ExecuteNonQuery("IF DB_ID('" + sCatalog + "') IS NOT NULL DROP DATABASE " + sCatalog, true);
            }
            try
            {
                string sShown;
                object objRv = RunProgram("DBConfig", new[] { "support@vendor.example", "16", "WELMERIO", sFile }, f =>
                {
                    // Only direct child buttons are searched, and First throws if no "&Save"
                    // button is there. PerformClick runs the save before the predicate returns
                    // true and the window is closed.
                    f.Controls.OfType<Button>().First(c => c.Text == "&Save").PerformClick();
                    return true;
                }, out sShown);

                Assert.Equal(0, objRv); // saved: the main program exits to restart on it
                string sXml = System.IO.File.ReadAllText(sFile);
                Assert.Contains("<EncryptedPassword>True</EncryptedPassword>", sXml);
                // The plain password must not appear in the file, yet DBH reading that file must
                // get it back unchanged.
                Assert.DoesNotContain(csb.Password, sXml);
                Assert.Equal(csb.Password, DBH.GetSettingConStringBuilder().Password);
                Assert.Equal(csb.DataSource, DBH.GetSettingConStringBuilder().DataSource);
                // This connection follows the settings just saved, so the count queries the newly
                // made catalog.
                using (DBH dbh = new DBH("catalog", true))
                {
                    Assert.Equal(0, Convert.ToInt32(dbh.ExecuteScalarObject(new SqlCommand("SELECT COUNT(*) FROM CatalogMaster"))));
                }
            }
            finally
            {
                DBH.OverwrittenSettingFilePath = sSettingFile;
                System.IO.File.Delete(sFile);
            }
        }

        [Theory]
        [InlineData("WELMERIO_CO_2026", "0", "", 0)]
        [InlineData("WELMERIO_NEW_2026", "1", "/tmp/company.bak", 1)]
        public void DBBackupTakesTheDatabaseOperationAndFileTheMainProgramPasses(string sDatabase, string sOperation, string sFile, int iOperation)
        {
            string sShown;
            RunProgram("DBBackup", new[] { sDatabase, sOperation, sFile, "/nonexistent/DBLibSettings.xml" }, f => true, out sShown);

            Assert.StartsWith("DatabaseBackupRestore:", sShown);
            // The values are read from the program's statics after Main has returned.
            Assert.Equal(sDatabase, GetStatic("DBBackup", "ParamDatabaseName"));
            Assert.Equal(iOperation, GetStatic("DBBackup", "ParamOperationIndex"));
            Assert.Equal(sFile, GetStatic("DBBackup", "ParamBackupRestorePath"));
        }

        [Fact]
        public void DBBackupBacksUpTheDatabaseIntoTheFile()
        {
            const string sDatabase = "WELMERIO_BackupTests";
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            using (DBH dbh = new DBH("setup", sqlcsb, true))
            {
                // The database is dropped and made again so that the backup runs on an empty
                // database.
                dbh.ExecuteNonQuery("IF DB_ID('" + sDatabase + "') IS NOT NULL DROP DATABASE " + sDatabase, true);
                dbh.ExecuteNonQuery("CREATE DATABASE " + sDatabase, true);
            }
            string sFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), sDatabase + ".bak");
            // Deleting any older file first makes the Exists check below prove this run wrote it;
            // File.Delete does not throw when the file is missing.
            System.IO.File.Delete(sFile);

            string sShown, sStatus = null;
            RunProgram("DBBackup", new[] { sDatabase, "0", sFile }, f =>
            {
                f.Controls.OfType<Button>().First(c => c.Text == "&Start").PerformClick();
                // The status label is read right after the click; the assertion below expects it
                // to already report completion.
                sStatus = f.Controls.Cast<Control>().First(c => c is Label && c.Text.StartsWith("Backup")).Text;
                return true;
            }, out sShown);

            Assert.Equal("Backup of " + sDatabase + " completed", sStatus);
            Assert.True(System.IO.File.Exists(sFile));
            System.IO.File.Delete(sFile);
        }

        [Fact]
        public void TheActivatorCountsTheLocalServerWithItsPortAsLocalhost()
        {
            // DBLibSettings names the stand-in as "127.0.0.1,port": only a local server lets the key be typed
            Type typeForm = Assembly.Load("Activator").GetType("Activator.ActivatorForm");
            // System.Activator is named in full because "Activator" here is also the name of the
            // assembly being tested.
            using (Form frm = (Form)System.Activator.CreateInstance(typeForm))
            {
                // The worker's DoWork runs directly on this thread with no sender, so the field
                // can be read as soon as it returns.
                typeForm.GetMethod("bgwConnectionInit_DoWork", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(frm, new object[] { null, new System.ComponentModel.DoWorkEventArgs(null) });
                // The field name is read as the class spells it.
                Assert.Equal(WELMERIO.Core.License.Topology.Localhost, typeForm.GetField("_dbHostToplogy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm));
            }
        }

        [Fact]
        public void TheActivatorRefusesAMadeUpActivationCode()
        {
            Type typeForm = Assembly.Load("Activator").GetType("Activator.ActivatorForm");
            // The data type is private and nested in the form, so it is made through reflection
            // with its twelve constructor arguments.
            Type typeData = typeForm.GetNestedType("LicenseData", BindingFlags.NonPublic);
            // offline activation: licence key, product ID and an activation code nobody issued
            object licData = System.Activator.CreateInstance(typeData, "Tester", "Test Traders", "Kolkata", "West Bengal", "India",
                "tester@example.com", "9876543210", "ABCDE-FGHIJ-KLMNO-PQRST", "123456-789012", "806523-ABCDEF", "", false);

            using (Form frm = (Form)System.Activator.CreateInstance(typeForm))
            {
                // An exception thrown inside DoWork reaches the test wrapped by MethodInfo.Invoke,
                // so its message is read from InnerException.
                TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() =>
                    typeForm.GetMethod("bgwActivate_DoWork", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(frm, new object[] { null, new System.ComponentModel.DoWorkEventArgs(licData) }));
                Assert.Equal("Invalid activation code", ex.InnerException.Message);
            }
        }
    }
}
