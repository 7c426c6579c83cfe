/*
 * Checks calculations and helpers that need no company database, with the company setting objects
 * as the state the settings, SMS and licence tests share. The discount and tax tests wrap rows
 * with Lines, pass them to the DocDBOperation update methods with a product value and quantity,
 * and compare each row's Amount and the collection's TotalAmount with figures worked by hand. The
 * formula tests order and evaluate batch formulas. The settings tests reload
 * CachedCompanySetting.Default through LoadSettings before each check, so each check sees only the
 * keys it sets. The SMS theory catches the gateway request on a local HttpListener and reads what
 * was sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Data.Structure;
using Xunit;

namespace WELMERIO.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Builds a collection over the given rows with its three trailing numeric arguments at
        /// zero; the update methods under test take the product value and quantity as their own
        /// arguments and fill each row's Amount and the collection's TotalAmount.
        /// </summary>
        static LIDataCollection Lines(params LIDataRow[] rows)
        {
            return new LIDataCollection(new List<LIDataRow>(rows), 0, 0, 0);
        }

        // ---- DocTran: discounts and taxes as the document grids work them out ----

        [Fact]
        public void DiscountsChainOnProductValueDiscountedValueAndLastDiscount()
        {
            // The bases are taken by position, so the test holds only while GetBases lists Product
            // Value, Discounted Value, Last Discount and Per Qty Discount in that order, as the
            // row comments name them.
            string[] bases = DiscountCalculationBases.GetBases;
            LIDataCollection disc = Lines(
                new LIDataRow(1, 10, 0, 7, bases[0]),   // Product Value: 10% of 1000 = 100
                new LIDataRow(2, 5, 0, 7, bases[1]),    // Discounted Value: 5% of 900 = 45
                new LIDataRow(3, 20, 0, 7, bases[2]),   // Last Discount: 20% of 45 = 9
                new LIDataRow(4, 0.5, 0, 7, bases[3])); // Per Qty Discount: 0.5 x 40 = 20
            // Rows are worked in order: Discounted Value uses 1000 less the 100 already taken, and
            // Last Discount reads the amount of the row just before it, so its base depends on row
            // order.
            DocDBOperation.UpdateLIDiscountData(disc, 1000, 40);

            Assert.Equal(new[] { 100.0, 45.0, 9.0, 20.0 }, disc.LIDataList.ConvertAll(r => r.Amount));
            // The total is the plain sum of the four row amounts: 100 + 45 + 9 + 20 = 174.
            Assert.Equal(174.0, disc.TotalAmount);
        }

        [Fact]
        public void DiscountedValueAfterAnEmptyFirstRowIsAShareOfTheProductValue()
        {
            // An empty cash discount row comes first, as UpdateCashDiscountToCollectionAndRefresh inserts it.
            LIDataCollection disc = Lines(
                new LIDataRow(1, 0, 0, 0, "Discounted Value"),
                new LIDataRow(2, 10, 0, 7, "Discounted Value"));
            // With nothing taken by the first row, the 10% Discounted Value row works on the whole
            // value: 10% of (1000 - 0) = 100.
            DocDBOperation.UpdateLIDiscountData(disc, 1000, 1);

            Assert.Equal(new[] { 0.0, 100.0 }, disc.LIDataList.ConvertAll(r => r.Amount));
            Assert.Equal(100.0, disc.TotalAmount);
        }

        [Fact]
        public void DiscountWithZeroProductValueIsCleared()
        {
            // Percent 0 with a fixed amount of 50 on the Product Value base.
            LIDataCollection disc = Lines(new LIDataRow(1, 0, 50, 7, "Product Value"));
            // A zero product value drops the fixed 50 as well, so both the row and the total come
            // out 0.
            DocDBOperation.UpdateLIDiscountData(disc, 0, 3);
            Assert.Equal(0.0, disc.LIDataList[0].Amount);
            Assert.Equal(0.0, disc.TotalAmount);
        }

        [Fact]
        public void CashDiscountGoesFirstAndCountsInTheTotal()
        {
            LIDataCollection disc = Lines(new LIDataRow(1, 10, 0, 7, "Discounted Value"));
            // Adds a 2% cash discount on a product value of 500 and a quantity of 1 ahead of the
            // existing row, then works every row again.
            DocDBOperation.UpdateCashDiscountToCollectionAndRefresh(disc, 2, 0, 500, 1);

            Assert.Equal(2, disc.LIDataList.Count);
            // The inserted cash row has ledger ID 0, and the row that was serial 1 is renumbered
            // to 2.
            Assert.Equal(0, disc.LIDataList[0].LedgerID);
            Assert.Equal(new[] { 1, 2 }, disc.LIDataList.ConvertAll(r => r.SL));
            Assert.Equal(10.0, disc.LIDataList[0].Amount);   // 2% of 500
            Assert.Equal(49.0, disc.LIDataList[1].Amount);   // 10% of 490
            // 10 + 49 = 59: the cash row counts in TotalAmount and also lowers the base of the
            // Discounted Value row after it, from 500 to 490.
            Assert.Equal(59.0, disc.TotalAmount);
        }

        [Fact]
        public void GstTaxesAndCessOnTaxableValue()
        {
            // GetBases(true) gives the GST list; bases[0] is used for the two 9% rows and bases[2]
            // for the 10% row.
            string[] bases = TaxCalculationBases.GetBases(true);
            LIDataCollection tax = Lines(
                new LIDataRow(1, 9, 0, 1005, 20, bases[0]),
                new LIDataRow(2, 9, 0, 1006, 21, bases[0]),
                new LIDataRow(3, 10, 0, 1007, 22, bases[2]));
            // With 1000 as the taxable value each 9% row gives 90; the third row's 18 is 10% of
            // the 180 raised by the two rows before it, and none of the three is a share of the
            // 1100 argument.
            DocDBOperation.UpdateLITaxData(tax, 1100, 1000, 0, 0, false);

            Assert.Equal(new[] { 90.0, 90.0, 18.0 }, tax.LIDataList.ConvertAll(r => r.Amount));
            Assert.Equal(198.0, tax.TotalAmount);
        }

        [Fact]
        public void InclusiveTaxIsTakenOutOfTheValue()
        {
            LIDataCollection tax = Lines(
                new LIDataRow(1, 9, 0, 1005, 20, TaxBases.TAXABLE_VALUE),
                new LIDataRow(2, 9, 0, 1006, 21, TaxBases.TAXABLE_VALUE));
            // With the inclusive flag set, 1180 holds the value plus 18% of tax, so the taxable
            // value is 1180 / 1.18 = 1000 and each 9% row is 90.
            DocDBOperation.UpdateLITaxData(tax, 1180, 1180, 0, 0, true);

            Assert.Equal(new[] { 90.0, 90.0 }, tax.LIDataList.ConvertAll(r => r.Amount));
            Assert.Equal(180.0, tax.TotalAmount);
        }

        [Fact]
        public void VatBasesTaxedValueAndFixedAmountRow()
        {
            string[] bases = TaxCalculationBases.GetBases(false);
            LIDataCollection tax = Lines(
                new LIDataRow(1, 10, 0, 1, 20, bases[0]),   // Taxable Value: 10% of 1000 = 100
                new LIDataRow(2, 5, 0, 2, 21, bases[3]),    // Taxed Value: 5% of 1100 = 55
                new LIDataRow(3, 0, 50, 3, 22, bases[2]));  // MRP Value with a fixed amount of 50
            // Taxable value 1000, MRP total 2000: the Taxed Value row adds the first row's 100 to
            // the 1000 before taking its 5%.
            DocDBOperation.UpdateLITaxData(tax, 1000, 1000, 2000, 0, false);

            Assert.Equal(100.0, tax.LIDataList[0].Amount);
            Assert.Equal(55.0, tax.LIDataList[1].Amount);
            // A fixed amount is turned back into a percent of its base, 50 / 2000 x 100 = 2.5, and
            // the total is 100 + 55 + 50 = 205.
            Assert.Equal(2.5, tax.LIDataList[2].Percent);   // 50 of an MRP total of 2000
            Assert.Equal(205.0, tax.TotalAmount);
        }

        // ---- DocTran: batch formulas ----

        [Fact]
        public void FormulasAreOrderedByDependencyAndEvaluated()
        {
            // Each node is listed before a node it needs: @T1 needs @QU, and @QU needs @T2.
            // Symbols no node defines (@RS, @QA, @CF, @M1) are read from the batch row.
            var nodes = new List<FormulaTreeNode>
            {
                new FormulaTreeNode("@T1", "@QU*@RS", "Value"),
                new FormulaTreeNode("@QU", "@QA*@CF+@T2", "Quantity"),
                new FormulaTreeNode("@T2", "@M1/2", "Extra"),
            };
            List<FormulaTreeNode> order = FormulaParser.GetNodeFormulaEvaluationSequence(nodes);
            // Every node comes after the nodes whose names appear in its formula.
            Assert.Equal(new[] { "@T2", "@QU", "@T1" }, order.ConvertAll(n => n.Name));

            // From this batch row @M1 is 4, the first array's value, @RS is 12.5, and @QA x @CF
            // comes to 30 from its 3 and 10.
            var batch = new BatchRow(0, 3, 0, 0, 12.5, 0, new double[] { 4 }, new double[0], 10, 1);
            Dictionary<string, double> result = FormulaParser.ExecuteFormula(order, batch);

            // Worked in sequence: @T2 = 4 / 2 = 2, then @QU = 30 + 2 = 32, then @T1 = 32 x 12.5 =
            // 400.
            Assert.Equal(2.0, result["@T2"]);
            Assert.Equal(32.0, result["@QU"]);
            Assert.Equal(400.0, result["@T1"]);
        }

        [Fact]
        public void FormulasTakeNegativeAndFractionalValuesInAnyCulture()
        {
            // A negative transaction value after a minus sign.
            var minus = new List<FormulaTreeNode> { new FormulaTreeNode("@T2", "@M1-@T1", "Net") };
            // The second array feeds @T1, here -2, so the formula reads 4 - -2 and has to give 6.
            var batch = new BatchRow(0, 3, 0, 0, 0, 0, new double[] { 4 }, new double[] { -2 }, 1, 1);
            Assert.Equal(6.0, FormulaParser.ExecuteFormula(minus, batch)["@T2"]);

            // A fractional value on a machine whose culture writes a decimal comma.
            var times = new List<FormulaTreeNode> { new FormulaTreeNode("@T2", "@T1*3", "Total") };
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the value 2.5 in the culture's own format reads "2,5", so the evaluator
            // has to write and read values independently of culture for 2.5 x 3 to give 7.5.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                batch = new BatchRow(0, 3, 0, 0, 0, 0, new double[0], new double[] { 2.5 }, 1, 1);
                Assert.Equal(7.5, FormulaParser.ExecuteFormula(times, batch)["@T2"]);
            }
            finally
            {
                // Culture belongs to the thread and other tests may run on it later, so it is put
                // back even when the assertion fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void FormulaErrorsAreReported()
        {
            // An unknown symbol and @T12 are both refused with a FormatException.
            Assert.Throws<FormatException>(() => FormulaParser.ParseSymbols("@XX+1"));
            Assert.Throws<FormatException>(() => FormulaParser.ParseSymbols("@T12"));
            // Symbols come back once each, in order of first appearance.
            Assert.Equal(new[] { "@QU", "@RS" }, FormulaParser.ParseSymbols("@QU*@RS+@QU"));

            var cycle = new List<FormulaTreeNode>
            {
                new FormulaTreeNode("@T1", "@T2+1", "A"),
                new FormulaTreeNode("@T2", "@T1+1", "B"),
            };
            // Assert.Throws matches the exact type, so the cycle has to raise Exception itself and
            // not a subclass of it.
            Exception ex = Assert.Throws<Exception>(() => FormulaParser.GetNodeFormulaEvaluationSequence(cycle));
            Assert.StartsWith("Circular reference", ex.Message);
        }

        // ---- Company settings: financial year and lock period from the raw setting ----

        static CachedCompanySetting LoadSettings(params string[] keyValues)
        {
            // RawCompanySetting and CachedCompanySetting.Default are shared by every test in the
            // process, so the raw store is cleared and the cache rebuilt on each call.
            RawCompanySetting.ClearSetting();
            // Arguments come as key, value pairs; an odd count runs past the end of the array.
            for (int i = 0; i < keyValues.Length; i += 2)
                RawCompanySetting.Setting.SetSetting(keyValues[i], keyValues[i + 1]);
            CachedCompanySetting.Default.InitSettings();
            return CachedCompanySetting.Default;
        }

        [Fact]
        public void FinancialYearBoundsFollowTheYearType()
        {
            // An April to March year: 2023-2024 runs from 1 April 2023 to 23:59:59 on 31 March
            // 2024.
            CachedCompanySetting cs = LoadSettings("CURRENT_FINANCIAL_YEAR", "2023-2024");
            Assert.Equal(new DateTime(2023, 4, 1), cs.GetFirstDateOfFinancialYear());
            Assert.Equal(new DateTime(2024, 3, 31, 23, 59, 59), cs.GetLastDateOfFinancialYear());
            // GetFinancialYear is static and takes the year type as an argument: 15 February 2024
            // still falls in 2023-2024, while 10 June 2024 falls in 2024-2025.
            Assert.Equal("2023-2024", CachedCompanySetting.GetFinancialYear(new DateTime(2024, 2, 15), false));
            Assert.Equal("2024-2025", CachedCompanySetting.GetFinancialYear(new DateTime(2024, 6, 10), false));

            // With IS_JAN_DEC_FINANCIAL_YEAR the year is one number and runs from 1 January to
            // 23:59:59 on 31 December.
            cs = LoadSettings("CURRENT_FINANCIAL_YEAR", "2024", "IS_JAN_DEC_FINANCIAL_YEAR", "True");
            Assert.Equal(new DateTime(2024, 1, 1), cs.GetFirstDateOfFinancialYear());
            Assert.Equal(new DateTime(2024, 12, 31, 23, 59, 59), cs.GetLastDateOfFinancialYear());
            Assert.Equal("2024", CachedCompanySetting.GetFinancialYear(new DateTime(2024, 2, 15), true));
        }

        [Fact]
        public void AnEmptyAprilToMarchYearEndsOnTheMarchAfterItsStart()
        {
            DateTime dteFirst = SettingUtility.GetFirstDateOfFinancialYear("", false);
            // Whatever first date an empty year string yields, the last date is that day a year
            // later less one second.
            Assert.Equal(dteFirst.AddYears(1).AddSeconds(-1), SettingUtility.GetLastDateOfFinancialYear("", false));
        }

        [Fact]
        public void FixedLockDateLocksTheWholeDay()
        {
            CachedCompanySetting cs = LoadSettings(
                "CURRENT_FINANCIAL_YEAR", "2023-2024",
                "TRANSACTION_PERIOD_LOCK_TYPE", ((int)TranPeriodLockType.Date).ToString(),
                "TRANSACTION_PERIOD_LOCK_DATE", new DateTime(2023, 6, 30).ToString());
            // The lock date is compared by day, so 2 p.m. on 30 June is locked and the next
            // midnight is not.
            Assert.True(cs.IsDocDateInLockPeriod(new DateTime(2023, 6, 30, 14, 0, 0)));
            Assert.False(cs.IsDocDateInLockPeriod(new DateTime(2023, 7, 1)));

            // An unreadable lock date falls back to the start of the financial year.
            cs = LoadSettings(
                "CURRENT_FINANCIAL_YEAR", "2023-2024",
                "TRANSACTION_PERIOD_LOCK_DATE", "not a date");
            // The fallback is the first day of the current financial year, 1 April 2023, and it
            // too locks that whole day.
            Assert.Equal(new DateTime(2023, 4, 1), cs.TransactionPeriodLockDate);
            Assert.True(cs.IsDocDateInLockPeriod(new DateTime(2023, 4, 1, 9, 0, 0)));
            Assert.False(cs.IsDocDateInLockPeriod(new DateTime(2023, 4, 2)));
        }

        [Fact]
        public void RollingLockMovesWithToday()
        {
            CachedCompanySetting cs = LoadSettings(
                "TRANSACTION_PERIOD_LOCK_TYPE", ((int)TranPeriodLockType.Day).ToString(),
                "TRANSACTION_PERIOD_LOCK_DAYS", "5");
            Assert.Equal(5, cs.TransactionPeriodLockDays);
            // With a five-day rolling lock the boundary is the end of the day five days before
            // today: 23:00 on that day is locked, the start of the day after is open.
            Assert.True(cs.IsDocDateInLockPeriod(DateTime.Today.AddDays(-5).AddHours(23)));
            Assert.False(cs.IsDocDateInLockPeriod(DateTime.Today.AddDays(-4)));
        }

        // ---- Sale SMS: what the gateway receives ----

        [Theory]
        [InlineData("HTTP GET")]
        [InlineData("HTTP POST")]
        public void SaleSmsReachesTheGatewayByItsMethodWithAReadableMessage(string sApiType)
        {
            // A gateway on loopback stands in for the configured SMS server.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port; the probe is stopped at once so
            // HttpListener can take the same port, and its prefix must end in a slash.
            probe.Start();
            string sURL = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/sms/";
            probe.Stop();
            var gateway = new HttpListener();
            gateway.Prefixes.Add(sURL);
            gateway.Start();
            try
            {
                // The template's @BILLNO and @AMOUNT are filled from the bill number and amount
                // passed to SendSMSOnSale; the date argument has no placeholder in this template.
                LoadSettings("SALE_DOC_SEND_SMS_ADD_BILL", "True", "SMS_BASE_URL", sURL, "SMS_API_TYPE", sApiType,
                    "SALE_DOC_SMS_MESSAGE", "Bill @BILLNO of Rs. @AMOUNT, thanks!");
                // The parameter map names the gateway's fields; @PHONE and @MESSAGE are replaced
                // by the phone number and the filled message.
                SMSHelper.SetSMSParameters(new Dictionary<string, string> { { "to", "@PHONE" }, { "msg", "@MESSAGE" } });
                // The accept is started before the send so the request is taken whenever it
                // arrives; WaitOne gives it ten seconds.
                IAsyncResult ar = gateway.BeginGetContext(null, null);
                SMSHelper.SendSMSOnSale(new RLogHandler(Path.Combine(Path.GetTempPath(), "CoreTests.rvs"), "WELMERIO", "1.0"), "000017", "05/06/2024", "250.00", "9876543210");
                Assert.True(ar.AsyncWaitHandle.WaitOne(10000));
                HttpListenerContext ctx = gateway.EndGetContext(ar);
                // GET carries the fields in the query string, POST in the request body.
                string sSent = sApiType == "HTTP GET" ? ctx.Request.Url.Query.TrimStart('?') : new StreamReader(ctx.Request.InputStream).ReadToEnd();
                ctx.Response.Close();

                // Substring(5) takes GET or POST out of the setting value, e.g. "HTTP POST" gives
                // "POST".
                Assert.Equal(sApiType.Substring(5), ctx.Request.HttpMethod);
                // Form encoding writes spaces as '+', so they are turned back before unescaping;
                // the rest must match exactly, field order included.
                Assert.Equal("to=9876543210&msg=Bill 000017 of Rs. 250.00, thanks!", Uri.UnescapeDataString(sSent.Replace('+', ' ')));
            }
            finally
            {
                gateway.Close();
                // The SMS parameters are static, so they are emptied for later tests.
                SMSHelper.SetSMSParameters(new Dictionary<string, string>());
            }
        }

        // ---- Licence: nothing passes ----

        [Fact]
        public void MadeUpLicenceKeyAndActivationCodeAreRefused()
        {
            bool bMultiUser; int iNodes, iDays, iSeq; DateTime dteKey; Edition ed;
            // A refused key still sets every out value; the defaults asserted are single user and
            // one node.
            Assert.False(RLicense.ParseLicenseKey("ABCD-1234-EFGH-5678", out bMultiUser, out iNodes, out iDays, out iSeq, out dteKey, out ed));
            Assert.False(bMultiUser);
            Assert.Equal(1, iNodes);

            Assert.False(RLicense.ValidateActivationCode("123456-789012", "240101-ABCDEF-123456"));
            Assert.False(RLicense.ValidateResponseCode("123456-789012", "ABCDEF"));

            // A made-up demo key in the company settings leaves the copy unregistered.
            CachedCompanySetting cs = LoadSettings("WELMERIO_DEMO_LICENSE_KEY", "DEMO-9999-0000-1111");
            Assert.False(cs.IsDemoLicenseValid);
        }
    }
}
