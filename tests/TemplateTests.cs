/*
 * Checks the draft-bill plug-ins against one known sale bill. DraftBillFixture builds a fresh
 * database with only the tables the plug-ins read and a single two-item sale. Through
 * IClassFixture, xUnit makes one fixture instance for TemplateTests and passes it to the
 * constructor, so every test reads the same DocNo. Each test loads a plug-in assembly from the
 * DraftBillFormat folder and has it write the bill to a text file, using the fixed values of
 * CompanyBillSetting. It then reads the file, deletes it and asserts on the text. The preview test
 * goes through DataPrinting instead and finds the process it started by scanning /proc.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Template.DraftBill;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// A database holding one sale bill of two items, in the tables and columns the draft-bill plug-ins read,
    /// on the SQL Server named in DBLibSettings.xml (the stand-in that .ci/run starts).
    /// </summary>
    public sealed class DraftBillFixture
    {
        /// <summary>
        /// The name is written into the SQL without brackets, so it must stay a plain identifier.
        /// </summary>
        public const string DbName = "WELMERIO_TemplateTests";
        /// <summary>
        /// Set once in the constructor to the identity value the server gave the sale bill; every
        /// child row and every test uses it.
        /// </summary>
        public readonly long DocNo;

        public DraftBillFixture()
        {
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            sqlcsb.InitialCatalog = "master";
            using (DBH dbh = new DBH("setup", sqlcsb, true))
            {
                dbh.ExecuteNonQuery("IF DB_ID('" + DbName + "') IS NOT NULL DROP DATABASE " + DbName, true);
                dbh.ExecuteNonQuery("CREATE DATABASE " + DbName + " COLLATE SQL_Latin1_General_CP1_CI_AS", true);
            }
            // Each INSERT without a column list fills columns in CREATE TABLE order, so the two
            // must change together. The bill agrees with the item rows: product values 50 + 100 =
            // 150, taxes 2.5 + 5 = 7.5, and 150 + 7.5 - 0.5 gives the net balance 157 the tests
            // expect.
            string[] sSQLs =
            {
                "CREATE TABLE GLedger (iLedgerID bigint NOT NULL PRIMARY KEY, vContactName nvarchar(255) NULL, vAddress nvarchar(255) NULL, vPhone nvarchar(255) NULL, " +
                    "vTIN nvarchar(255) NULL, vCST nvarchar(255) NULL, vPAN nvarchar(255) NULL, vDLC nvarchar(255) NULL, vBLC nvarchar(255) NULL)",
                "CREATE TABLE PGroup (iPGroupCode bigint NOT NULL PRIMARY KEY, vPGroupName nvarchar(255) NULL)",
                "CREATE TABLE SGroup (iSGroupCode bigint NOT NULL PRIMARY KEY, vSGroupName nvarchar(255) NULL)",
                "CREATE TABLE Units (iUnitCode bigint NOT NULL PRIMARY KEY, vUnitName nvarchar(50) NULL)",
                "CREATE TABLE Items (iItemCode bigint NOT NULL PRIMARY KEY, vItemFullName nvarchar(255) NULL, vNote nvarchar(255) NULL, dUnitConvFactor float NULL, " +
                    "iPGroupCode bigint NULL, iSGroupCode bigint NULL, iPUnitCode bigint NULL, iSUnitCode bigint NULL)",
                "CREATE TABLE ItemsBatch (iBatchID bigint NOT NULL PRIMARY KEY, iItemCode bigint NULL, vBatchName nvarchar(255) NULL, dteDate datetime NULL, dSalRateSU float NULL)",
                "CREATE TABLE SaleBill (iDocNo bigint IDENTITY(1,1) NOT NULL PRIMARY KEY, iShowID bigint NULL, dteDocDate datetime NULL, dTotalProductValue float NULL, " +
                    "dDiscountTotal float NULL, dTaxTotal float NULL, dTermTotal float NULL, dNetBalance float NULL, iDRLedgerID bigint NULL, iAgentID bigint NULL, vRemarks nvarchar(255) NULL)",
                "CREATE TABLE SaleItems (iDocNo bigint NULL, iSL int NULL, iItemCode bigint NULL, dMainQty float NULL, dAdjQty float NULL, dDutyTotal float NULL, dMRP float NULL, " +
                    "dRate float NULL, dProductValue float NULL, dTaxTotal float NULL, dNetTotal float NULL)",
                "CREATE TABLE ItemBatchTransaction (iDocIDRef bigint NULL, iDocRowSL bigint NULL, iBatchID bigint NULL, iShowDocID bigint NULL, vDocType nvarchar(50) NULL, " +
                    "dMainQty float NULL, dTotalQtyPU float NULL, dAmount float NULL)",
                "CREATE TABLE SaleDiscounts (iDocNo bigint NULL, iSL int NULL, iItemSL int NULL, dPercent float NULL, dAmount float NULL)",
                "CREATE TABLE SaleTaxes (iDocNo bigint NULL, iSL int NULL, iItemSL int NULL, dPercent float NULL, dAmount float NULL)",
                "INSERT INTO GLedger VALUES (1, 'Arogya Stores', 'Station Road', '2345', 'TIN1', 'CST1', 'PAN1', 'DL-77', 'BL-1')",
                "INSERT INTO PGroup VALUES (1, 'Cipla')",
                "INSERT INTO SGroup VALUES (1, 'Tablets')",
                "INSERT INTO Units VALUES (1, 'Strip')",
                "INSERT INTO Units VALUES (2, 'Tab')",
                "INSERT INTO Items VALUES (1, 'Paracetamol', 'Paracetamol', 10, 1, 1, 1, 2)",
                "INSERT INTO Items VALUES (2, 'Cough Syrup', 'Cough Syrup', 1, 1, 1, 1, 1)",
                "INSERT INTO ItemsBatch VALUES (1, 1, 'B123', '2027-06-01', 2.5)",
                "INSERT INTO ItemsBatch VALUES (2, 2, 'S77', '2027-09-01', 50)",
                "INSERT INTO SaleBill (iShowID, dteDocDate, dTotalProductValue, dDiscountTotal, dTaxTotal, dTermTotal, dNetBalance, iDRLedgerID, iAgentID, vRemarks) " +
                    "VALUES (7, '2026-12-01', 150, 0, 7.5, -0.5, 157, 1, NULL, '')",
            };
            using (DBH dbh = new DBH(true, DbName))
            {
                foreach (string sSQL in sSQLs)
                {
                    dbh.ExecuteNonQuery(sSQL, true);
                }
                // The fresh database holds only this one bill, so MAX over the identity column
                // returns its number.
                DocNo = dbh.ExecuteScalarLong(new SqlCommand("SELECT MAX(iDocNo) FROM SaleBill"));
                // Item 1 is 20 at 2.5, product value 50, 5 percent tax 2.5, total 52.5; item 2 is
                // 2 at 50, product value 100, tax 5, total 105. The batch rows repeat the show ID
                // 7, and no discount rows are written, matching a discount total of 0.
                string[] sRows =
                {
                    "INSERT INTO SaleItems VALUES (@iDocNo, 1, 1, 20, 0, 0, 3, 2.5, 50, 2.5, 52.5)",
                    "INSERT INTO SaleItems VALUES (@iDocNo, 2, 2, 2, 0, 0, 55, 50, 100, 5, 105)",
                    "INSERT INTO ItemBatchTransaction VALUES (@iDocNo, 1, 1, 7, N'Sale', 20, 20, 50)",
                    "INSERT INTO ItemBatchTransaction VALUES (@iDocNo, 2, 2, 7, N'Sale', 2, 2, 100)",
                    "INSERT INTO SaleTaxes VALUES (@iDocNo, 1, 1, 5, 2.5)",
                    "INSERT INTO SaleTaxes VALUES (@iDocNo, 2, 2, 5, 5)",
                };
                foreach (string sSQL in sRows)
                {
                    SqlCommand cmd = new SqlCommand(sSQL);
                    // Passing the number as a parameter ties these rows to whatever number the
                    // server assigned the bill.
                    cmd.Parameters.AddWithValue("@iDocNo", DocNo);
                    dbh.ExecuteNonQuery(cmd, true);
                }
            }
        }
    }

    public class TemplateTests : IClassFixture<DraftBillFixture>
    {
        private readonly DraftBillFixture _fixture;

        public TemplateTests(DraftBillFixture fixture)
        {
            _fixture = fixture;
        }

        /// <summary>
        /// The company settings the program hands to a plug-in.
        /// </summary>
        private sealed class CompanyBillSetting : BillSetting
        {
            public string ApplicationTitle => "WELMERIO";
            public string CompanyName => "Sunrise Pharma";
            public CBAlign CompanyNameAlign => CBAlign.Left;
            public string CompanyAddressLine1 => "12 Market Street";
            public CBAlign CompanyAddressLine1Align => CBAlign.Left;
            public string CompanyAddressLine2 => "Kolkata";
            public CBAlign CompanyAddressLine2Align => CBAlign.Left;
            public string CompanyPhone => "033 1234";
            public CBAlign CompanyPhoneAlign => CBAlign.Left;
            public string CompanyFax => "";
            public CBAlign CompanyFaxAlign => CBAlign.Left;
            public string CompanyEmail => "";
            public CBAlign CompanyEmailAlign => CBAlign.Left;
            public string CompanyWebsite => "";
            public CBAlign CompanyWebsiteAlign => CBAlign.Left;
            public string CompanyVAT => "VAT-9";
            public CBAlign CompanyVATAlign => CBAlign.Left;
            public string CompanyCST => "";
            public string CompanyPAN => "";
            public string CompanyServiceTaxNo => "";
            public string CompanyDrugLicenseNo => "DL-1";
            public string CompanyBabyFoodLicenseNo => "";
            /// <summary>
            /// The one settable member, so a test can set the page length; the other values are
            /// fixed, and some, like the company name, are looked for in the output.
            /// </summary>
            public int TotalNumberOfLinesInBill { get; set; }
            public string BillTermCondition => "Goods once sold are not taken back";
            public bool PrintCustomerInfo => true;
        }

        /// <summary>
        /// The plug-in, loaded as the program loads it: by file name from DraftBillFormat beside the program.
        /// </summary>
        private static AvailableBill LoadPlugin(string sFileName)
        {
            // The folder is found from the test's base directory, not the working directory,
            // through a sibling bin folder; GetFullPath resolves the ".." before loading.
            string sPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "bin", "DraftBillFormat", sFileName);
            // CreateInstanceFromAndUnwrap loads the assembly from that file into the current
            // application domain and creates the type Loader.LoadPlugin; "as" yields null when
            // that object is not an AvailableBill.
            return AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(Path.GetFullPath(sPath), "Loader.LoadPlugin") as AvailableBill;
        }

        /// <summary>
        /// The second-line amount differs by plug-in: 100.00 is item 2's product value and 105.00
        /// its total with tax. Every plug-in must print the net 157.00 and that amount in words.
        /// </summary>
        [Theory]
        [InlineData("MedicineDraftBill.dll", "100.00")]
        [InlineData("MedicineRetailDraft.dll", "100.00")]
        [InlineData("Shoe3InchDraftBill.dll", "105.00")]
        public void APluginWritesTheDraftBillWithItsItemsAndTotals(string sFileName, string sSecondLineAmount)
        {
            AvailableBill plugin = LoadPlugin(sFileName);
            Assert.NotNull(plugin);

            string sText;
            using (DBH dbh = new DBH(true, DraftBillFixture.DbName))
            {
                // GetCustomBillObj only prepares the generator, and the file is written when its
                // path is asked for; the file is read and then deleted so runs leave no bills
                // behind.
                string sFile = plugin.GetCustomBillObj(new CompanyBillSetting(), dbh, _fixture.DocNo).GetProcessedBillFilePath(1);
                sText = File.ReadAllText(sFile);
                File.Delete(sFile);
            }

            Assert.Contains("Sunrise Pharma", sText);
            Assert.Contains("Paracetamol", sText);
            Assert.Contains("Cough Syrup", sText);
            Assert.Contains(sSecondLineAmount, sText);
            Assert.Contains("157.00", sText);
            Assert.Contains("One Hundred Fifty Seven Only", sText);
        }

        /// <summary>
        /// The sale window's preview: the program's DataPrinting call writes the plug-in's bill and starts Notepad.exe
        /// beside the program with that file.
        /// </summary>
        [Fact]
        public void ThePreviewStartsNotepadWithThePluginsBill()
        {
            // The working directory is process-wide, so it is saved here and put back after the
            // call.
            string sCurrentDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetTempPath();   // started from another folder than the program's, as the README starts it
            // An error box (Notepad.exe not started) is closed, so that the test fails rather than waits.
            System.Windows.Forms.Timer tmrClose = new System.Windows.Forms.Timer { Interval = 500, Enabled = true };
            tmrClose.Tick += delegate { System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault()?.Close(); };
            using (DBH dbh = new DBH(true, DraftBillFixture.DbName))
            {
                // The full plug-in path is passed, so finding the plug-in does not depend on the
                // temporary working directory.
                DataPrinting.ExecuteBillFile(_fixture.DocNo, dbh, 1, Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "bin", "DraftBillFormat", "MedicineDraftBill.dll")));
            }
            tmrClose.Dispose();
            Environment.CurrentDirectory = sCurrentDirectory;
            // The bill file that the Notepad.exe beside the program was started with, from the started process's command line.
            string sNotepad = Path.Combine(Path.GetDirectoryName(typeof(DataPrinting).Assembly.Location), "Notepad.exe");
            string sPid = null, sFile = null;
            // Polls up to 600 times, sleeping 50 ms after each pass, about 30 seconds in all,
            // until a matching process is found.
            for (int i = 0; i < 600 && sPid == null; i++, System.Threading.Thread.Sleep(50))
            {
                // On Linux each process has a /proc directory named by its numeric ID, and its
                // cmdline file holds the arguments separated by NUL characters.
                foreach (string sDir in Directory.GetDirectories("/proc").Where(s => char.IsDigit(Path.GetFileName(s)[0])))
                {
                    string[] sArgs;
                    // A process may exit between listing and reading, so a failed read skips that
                    // directory.
                    try { sArgs = File.ReadAllText(sDir + "/cmdline").Split('\0'); } catch (IOException) { continue; }
                    int iAt = Array.IndexOf(sArgs, sNotepad);
                    // The argument after the viewer's path is the bill file it was given; finding
                    // it ends the outer loop once this pass is done.
                    if (iAt >= 0) { sPid = Path.GetFileName(sDir); sFile = sArgs[iAt + 1]; }
                }
            }
            Assert.NotNull(sPid);
            System.Diagnostics.Process.GetProcessById(int.Parse(sPid)).Kill();
            string sText = File.ReadAllText(sFile);
            File.Delete(sFile);
            Assert.Contains("Paracetamol", sText);
            Assert.Contains("157.00", sText);
        }

        /// <summary>
        /// A 12-line page holds the items but not the bill footer: the last item page closes with its page total and a
        /// form feed, and the footer goes on the next sheet under the company header.
        /// </summary>
        [Theory]
        [InlineData("MedicineDraftBill.dll")]
        [InlineData("MedicineRetailDraft.dll")]
        public void AFooterThatDoesNotFitTheLastPageGoesOnTheNextSheet(string sFileName)
        {
            string sText;
            using (DBH dbh = new DBH(true, DraftBillFixture.DbName))
            {
                string sFile = LoadPlugin(sFileName).GetCustomBillObj(new CompanyBillSetting { TotalNumberOfLinesInBill = 12 }, dbh, _fixture.DocNo).GetProcessedBillFilePath(1);
                sText = File.ReadAllText(sFile);
                File.Delete(sFile);
            }

            // The pattern needs the item-page total 150.00 (50 + 100), then a form feed, then the
            // company name and the net 157.00 with no further form feed between, so header and
            // footer must share the sheet after the items.
            Assert.Matches(@"Total :150\.00\r?\n\f[^\f]*Sunrise Pharma[^\f]*157\.00", sText);
        }

        [Fact]
        public void APluginRefusesADocumentThatIsNoSale()
        {
            using (DBH dbh = new DBH(true, DraftBillFixture.DbName))
            {
                // The fixture writes only one bill, so no SaleBill row has DocNo + 1000. Building
                // the generator does not fail; the error comes when the file is asked for.
                BillGenarationProcess generator = LoadPlugin("MedicineDraftBill.dll").GetCustomBillObj(new CompanyBillSetting(), dbh, _fixture.DocNo + 1000);
                // Assert.Throws demands exactly System.Exception, so a derived exception type
                // fails the test just as a different message does.
                Exception ex = Assert.Throws<Exception>(() => generator.GetProcessedBillFilePath(1));
                Assert.Equal("No Sale data found based on the parameter supplied", ex.Message);
            }
        }
    }
}
