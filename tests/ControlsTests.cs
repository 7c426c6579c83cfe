/*
 * Exercises the custom WinForms controls without a user. Subclasses and reflection call the
 * protected and private handlers that keyboard, focus and menu input would reach, and the tests
 * then read back text, values, current cells and listed rows. A class fixture builds a database
 * with a four-row ledger table, and the query-backed controls read it through the connection
 * string it exposes. Popups fill their rows while the test thread pumps messages, so each search
 * is followed by WaitFor before the asserts. Tests that switch the thread culture restore it in a
 * finally block, so later tests see the settings they started with.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Shared.SQLClient;
using Xunit;

namespace WELMERIO.Tests
{
    /// <summary>
    /// A small ledger table on the SQL Server named in DBLibSettings.xml (the stand-in that .ci/run starts), for the
    /// controls that list the rows of a query.
    /// </summary>
    public sealed class ControlsDatabaseFixture
    {
        /// <summary>
        /// If a database of this name is already there, the fixture drops it and makes it again, so
        /// rows left by an earlier run can't change the counts the tests expect.
        /// </summary>
        public const string DbName = "WELMERIO_CtlTests";
        /// <summary>
        /// Built from the settings-file builder once its catalog is switched to DbName, so the
        /// server and credentials stay those of the settings.
        /// </summary>
        public readonly string ConnectionString;

        public ControlsDatabaseFixture()
        {
            SqlConnectionStringBuilder sqlcsb = DBH.GetSettingConStringBuilder();
            // The setup connects to master: SQL Server won't drop a database that the connection
            // is using.
            sqlcsb.InitialCatalog = "master";
            using (DBH dbh = new DBH("setup", sqlcsb, true))
            {
                dbh.ExecuteNonQuery("IF DB_ID('" + DbName + "') IS NOT NULL DROP DATABASE " + DbName, true);
                // The collation is case-insensitive, so comparisons on vLedgerName ignore case, as
                // the lower-case searches such as gre expect against Green Traders.
                dbh.ExecuteNonQuery("CREATE DATABASE " + DbName + " COLLATE SQL_Latin1_General_CP1_CI_AS", true);
            }
            using (DBH dbh = new DBH(true, DbName))
            {
                dbh.ExecuteNonQuery("CREATE TABLE GLedger (iLedgerID int NOT NULL PRIMARY KEY, vLedgerName nvarchar(100) NOT NULL, dOpening float NOT NULL)", true);
                // The tests lean on these four rows. By name they sort Bank, Cash, Green Traders,
                // Grey Stores; by opening they sort Cash (10), Green Traders (20), Grey Stores
                // (30), Bank (40).
                dbh.ExecuteNonQuery("INSERT INTO GLedger VALUES (1, N'Cash', 10), (2, N'Green Traders', 20), (3, N'Grey Stores', 30), (4, N'Bank', 40)", true);
            }
            sqlcsb.InitialCatalog = DbName;
            ConnectionString = sqlcsb.ConnectionString;
        }
    }

    /// <summary>
    /// xUnit builds the fixture once and hands the same instance to every test in this class, so
    /// the tests must only read GLedger.
    /// </summary>
    public class ControlsTests : IClassFixture<ControlsDatabaseFixture>
    {
        /// <summary>
        /// ID is the last column, and it is the key column named to InitVirtualDataQuery.
        /// GetLastCellTextCurrentRow reads this column, so for Green Traders it gives "2".
        /// </summary>
        private const string LedgerQuery = "SELECT vLedgerName AS Ledger, dOpening AS Opening, iLedgerID AS ID FROM GLedger";
        private readonly ControlsDatabaseFixture _db;

        public ControlsTests(ControlsDatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>Gives a test the key and focus events a user's typing raises.</summary>
        private sealed class TypedNumberBox : NumberBox
        {
            /// <summary>
            /// Each character goes through OnKeyPress first. Only a character the box left
            /// unhandled is inserted at the caret through SelectedText, so rejected keys never
            /// reach the text, as with real typing.
            /// </summary>
            public void Type(string s)
            {
                foreach (char c in s)
                {
                    KeyPressEventArgs e = new KeyPressEventArgs(c);
                    OnKeyPress(e);
                    if (!e.Handled)
                    {
                        SelectedText = c.ToString();
                    }
                }
            }

            /// <summary>
            /// Raises Leave directly, so formatting done on leave runs without the box ever holding
            /// real focus.
            /// </summary>
            public void LeaveBox()
            {
                OnLeave(EventArgs.Empty);
            }
        }

        private sealed class TypedGrid : RDataGridView
        {
            /// <summary>
            /// Only KeyPress is raised, not KeyDown.
            /// </summary>
            public void Type(char c)
            {
                OnKeyPress(new KeyPressEventArgs(c));
            }
        }

        /// <summary>
        /// Polls for up to 20 seconds and calls Application.DoEvents between checks, so work queued
        /// on this thread can run. On timeout it returns quietly and the assert that follows
        /// reports the failure.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime dtUntil = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < dtUntil)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Opens vcmb's popup on sQuery (four rows, ID last) and waits until the rows are listed.</summary>
        private Form ShowPopup(Form frm, VComboBox vcmb, string sQuery, string sColumnToSortBy, int iRowPerPage)
        {
            frm.Controls.Add(vcmb);
            frm.Show();
            vcmb.InitVirtualDataQuery(_db.ConnectionString, sQuery, sColumnToSortBy, "ID", iRowPerPage);
            vcmb.ShowSelectionPopup();
            // The popup is found as the one open form owned by frm. Single throws if there is none
            // or more than one, so each test hosts its popup on its own form.
            Form frmPopup = Application.OpenForms.Cast<Form>().Single(f => f.Owner == frm);
            DataGridView dgvPopup = frmPopup.Controls.OfType<DataGridView>().Single();
            WaitFor(() => dgvPopup.ColumnCount == 3 && dgvPopup.RowCount == 4);
            return frmPopup;
        }

        /// <summary>Clicks the item of the popup's search mode menu that the user reads as sText.</summary>
        private static void PickSearchMode(Form frmPopup, string sText)
        {
            System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // The private click handler is called first to open the menu. The menu field and
            // handler are looked up by name, so renaming them breaks these tests only at run time.
            frmPopup.GetType().GetMethod("cmdSearchMode_Click", bf).Invoke(frmPopup, new object[] { frmPopup, EventArgs.Empty });
            ContextMenuStrip mnuModes = (ContextMenuStrip)frmPopup.GetType().GetField("mnuCtxSearchMode", bf).GetValue(frmPopup);
            mnuModes.Items.Cast<ToolStripItem>().Single(i => i.Text == sText).PerformClick();
            mnuModes.Close();
        }

        [Fact]
        public void NumberBoxTakesOnlyANumberAndFormatsItOnLeave()
        {
            using (TypedNumberBox nb = new TypedNumberBox())
            {
                nb.DefaultDecimalPlace = 2;
                // Negatives aren't allowed yet, so the minus, the letter and the second point are
                // each refused, and "-12a.5.3" leaves 12.53.
                nb.Type("-12a.5.3");
                Assert.Equal("12.53", nb.Text);
                Assert.Equal(12.53, nb.Value);
                nb.LeaveBox();
                Assert.Equal("12.53", nb.Text);

                nb.Text = "";
                nb.AllowNegativeValue = true;
                nb.Type("-7.5");
                Assert.Equal(-7.5, nb.Value);
                nb.LeaveBox();
                // On leave, -7.5 is padded to DefaultDecimalPlace, two places, giving -7.50.
                Assert.Equal("-7.50", nb.Text);

                nb.DecimalNumber = false;
                nb.DefaultValueOnLeaveEmpty = "0.00";
                nb.Text = "";
                // With DecimalNumber off, the point is refused, so "3." stays 3.
                nb.Type("3.");
                Assert.Equal("3", nb.Text);
                nb.Text = "";
                nb.LeaveBox();
                // Leaving an empty box writes DefaultValueOnLeaveEmpty into it, and Value reads 0.
                Assert.Equal("0.00", nb.Text);
                Assert.Equal(0, nb.Value);
            }
        }

        [Fact]
        public void DateTimeWriterPickerKeepsAYearFirstDateAsTyped()
        {
            using (DateTimeWriterPicker dtwp = new DateTimeWriterPicker())
            {
                // The inner text box is found by name, searching child controls too.
                Control txtDate = dtwp.Controls.Find("txtDate", true)[0];
                txtDate.Text = "2024-04-03";
                // the user leaves the date box
                typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(txtDate, new object[] { EventArgs.Empty });
                // "2024-04-03" must be read year, month, day: 3 April, not 4 March.
                Assert.Equal(new DateTime(2024, 4, 3), dtwp.Value.Date);

                // Month-first settings: a day-first date with a day above 12 keeps its typed year.
                System.Globalization.CultureInfo ciBefore = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                try
                {
                    // 25 can't be a month, so month-first settings can't read this date as
                    // written.
                    txtDate.Text = "25/03/2020";
                    typeof(Control).GetMethod("OnLeave", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(txtDate, new object[] { EventArgs.Empty });
                    Assert.Equal(new DateTime(2020, 3, 25), dtwp.Value.Date);
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = ciBefore; }
            }
        }

        [Fact]
        public void RDataGridViewTypingMovesToTheRowThatStartsWithTheTypedText()
        {
            using (Form frm = new Form())
            using (TypedGrid dgv = new TypedGrid())
            {
                frm.Controls.Add(dgv);
                dgv.ReadOnly = true;
                // With no new-row line, the grid holds just the three rows, indexes 0 to 2.
                dgv.AllowUserToAddRows = false;
                dgv.Columns.Add("Name", "Name");
                dgv.Columns.Add("Amount", "Amount");
                dgv.Rows.Add("Cash", "10");
                dgv.Rows.Add("Green Traders", "2.5");
                dgv.Rows.Add("Grey Stores", "7");
                dgv.CurrentCell = dgv[0, 0];

                // g moves to Green Traders, row 1, the first row whose name starts with g.
                dgv.Type('g');
                Assert.Equal(1, dgv.CurrentCell.RowIndex);
                dgv.Type('r');
                dgv.Type('e');
                dgv.Type('y');
                Assert.Equal(2, dgv.CurrentCell.RowIndex);
                dgv.Type('\b');
                dgv.Type('e');
                // Backspace cuts "grey" to "gre", and the added e makes "gree", which only Green
                // Traders starts with.
                Assert.Equal(1, dgv.CurrentCell.RowIndex);
                // No row starts with "greex": the search starts over with "x" and, finding nothing, stays put.
                dgv.Type('x');
                Assert.Equal(1, dgv.CurrentCell.RowIndex);
                dgv.Type('c');
                Assert.Equal(0, dgv.CurrentCell.RowIndex);

                dgv.SearchEnabled = false;
                dgv.Type('g');
                // With search off, typing no longer moves the current cell.
                Assert.Equal(0, dgv.CurrentCell.RowIndex);

                // The text cells of column 1 are summed as numbers: 10 + 2.5 + 7 = 19.5.
                Assert.Equal(19.5, dgv.GetDGVColumnSum(1));
            }
        }

        [Fact]
        public void RDataGridViewMovesFocusToTheNextVisibleEditableCell()
        {
            using (Form frm = new Form())
            using (RDataGridView dgv = new RDataGridView())
            {
                frm.Controls.Add(dgv);
                dgv.AllowUserToAddRows = false;
                dgv.Columns.Add("SL", "SL");
                dgv.Columns.Add("Product", "Product");
                dgv.Columns.Add("Hidden", "Hidden");
                dgv.Columns.Add("Rate", "Rate");
                dgv.Columns.Add("Amount", "Amount");
                dgv.Rows.Add("", "", "", "", "");
                dgv.Rows.Add("", "", "", "", "");
                // Columns 0 and 4 are read-only and column 2 is hidden, so only columns 1 and 3
                // can take focus.
                dgv.Columns[0].ReadOnly = true;
                dgv.Columns[2].Visible = false;
                dgv.Columns[4].ReadOnly = true;

                Assert.True(dgv.MoveFocusNextValidCell(0, 1));
                Assert.Equal(1, dgv.CurrentCell.ColumnIndex);
                // From column 1 of row 1, hidden column 2 is skipped and focus lands on Rate,
                // column 3, in the same row.
                Assert.True(dgv.MoveFocusNextValidCell(1, 1));
                Assert.Equal(3, dgv.CurrentCell.ColumnIndex);
                Assert.Equal(1, dgv.CurrentCell.RowIndex);
                // Past column 3 there is only read-only column 4, and row 1 is the last row, so
                // the call returns false and focus stays on column 3.
                Assert.False(dgv.MoveFocusNextValidCell(3, 1));
                Assert.Equal(3, dgv.CurrentCell.ColumnIndex);

                dgv.ResetSLNoColumeValue(0);
                // Column 0 is numbered from 1 down the rows, and the values are stored as ints,
                // not strings.
                Assert.Equal(new object[] { 1, 2 }, dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray());
            }
        }

        [Fact]
        public void LabelButtonPerformClickClicksOnlyWhenEnabled()
        {
            using (Form frm = new Form())
            using (LabelButton lb = new LabelButton())
            {
                frm.Controls.Add(lb);
                frm.Show();
                int iClicks = 0;
                lb.Click += delegate { iClicks++; };
                // Only this first call, made while enabled, raises Click, so the count is 1.
                lb.PerformClick();
                lb.Enabled = false;
                lb.PerformClick();
                Assert.Equal(1, iClicks);
            }
        }

        [Fact]
        public void VComboBoxSearchesItsQueryForTheTypedTextAndGivesTheChosenRow()
        {
            using (Form frm = new Form())
            using (VComboBox vcmb = new VComboBox())
            {
                frm.Controls.Add(vcmb);
                frm.Show();
                vcmb.InitVirtualDataQuery(_db.ConnectionString, LedgerQuery, "Ledger", "ID", 50);
                vcmb.ShowSelectionPopup();
                Form frmPopup = Application.OpenForms.Cast<Form>().Single(f => f.Owner == frm);
                DataGridView dgvPopup = frmPopup.Controls.OfType<DataGridView>().Single();
                WaitFor(() => dgvPopup.ColumnCount == 3 && dgvPopup.RowCount == 4);
                Assert.Equal(4, dgvPopup.RowCount);

                // Typed text is searched once typing pauses.
                vcmb.ShowSelectionPopup("gre", true);
                Assert.Equal("gre", vcmb.SearchText);
                WaitFor(() => dgvPopup.RowCount == 2);
                Assert.Equal(2, dgvPopup.RowCount);
                // The filtered list is sorted by Ledger, so the first row is Green Traders and its
                // ID is 2.
                vcmb.FocusFirstRow();
                Assert.Equal("2", vcmb.GetLastCellTextCurrentRow());

                string[] sarrChosen = null;
                object objSender = null;
                vcmb.RowSelected += delegate (object sender, VCBDGVRowSelectedEvent e) { objSender = sender; sarrChosen = e.SelectedRowData; };
                bool bolClosed = false;
                vcmb.PopupClosed += delegate { bolClosed = true; };
                // Row 1 of the filtered list is Grey Stores. Pressing Return on it must raise
                // RowSelected with every cell as text and close the popup.
                dgvPopup.CurrentCell = dgvPopup[0, 1];
                // OnKeyDown is protected, so it is called through reflection on the popup form.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(frmPopup, new object[] { new KeyEventArgs(Keys.Return) });

                Assert.Same(vcmb, objSender);
                Assert.Equal(new[] { "Grey Stores", "30", "3" }, sarrChosen);
                Assert.True(bolClosed);
                Assert.False(frmPopup.Visible);
            }
        }

        [Fact]
        public void VComboBoxPagesFollowTheSearchColumnPickedWithAnEmptySearchBox()
        {
            using (Form frm = new Form())
            using (VComboBox vcmb = new VComboBox())
            {
                frm.Controls.Add(vcmb);
                frm.Show();
                // One row a page: two pages are cached, the other rows are read as they are shown.
                vcmb.InitVirtualDataQuery(_db.ConnectionString, LedgerQuery, "Ledger", "ID", 1);
                vcmb.ShowSelectionPopup();
                Form frmPopup = Application.OpenForms.Cast<Form>().Single(f => f.Owner == frm);
                DataGridView dgvPopup = frmPopup.Controls.OfType<DataGridView>().Single();
                WaitFor(() => dgvPopup.ColumnCount == 3 && dgvPopup.RowCount == 4);
                // Reads the Ledger column of each listed row in grid order.
                Func<string[]> names = () => dgvPopup.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();
                Assert.Equal(new[] { "Bank", "Cash", "Green Traders", "Grey Stores" }, names());
                // Back at the top: the two top rows are the cached pages.
                Assert.Equal(new object[] { "Bank", "Cash" }, new[] { dgvPopup[0, 0].Value, dgvPopup[0, 1].Value });

                // The user picks Opening as the search column from its menu, the search box empty.
                System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                frmPopup.GetType().GetMethod("cmdSearchColumn_Click", bf).Invoke(frmPopup, new object[] { frmPopup, EventArgs.Empty });
                ContextMenuStrip mnuColumns = (ContextMenuStrip)frmPopup.GetType().GetField("mnuCtxSearchColumn", bf).GetValue(frmPopup);
                mnuColumns.Items.Cast<ToolStripItem>().Single(i => i.Text == "Opening").PerformClick();
                mnuColumns.Close();

                // Picking Opening with nothing typed re-sorts the list by opening: 10, 20, 30 and
                // 40 give this order.
                Assert.Equal(new[] { "Cash", "Green Traders", "Grey Stores", "Bank" }, names());
                frmPopup.Hide();
            }
        }

        [Fact]
        public void VComboBoxSearchesAFractionalNumberTypedWithADecimalComma()
        {
            System.Globalization.CultureInfo ciBefore = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (Form frm = new Form())
            using (VComboBox vcmb = new VComboBox())
            {
                // Opening is the first column here and is also the column to sort and search by.
                Form frmPopup = ShowPopup(frm, vcmb, "SELECT dOpening AS Opening, vLedgerName AS Ledger, iLedgerID AS ID FROM GLedger", "Opening", 50);
                DataGridView dgvPopup = frmPopup.Controls.OfType<DataGridView>().Single();
                frmPopup.GetType().GetField("_bolShowErrorDialog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(frmPopup, false);
                PickSearchMode(frmPopup, "Greater than [ > ]");
                // German settings: the user types 19,5 for nineteen and a half.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    // Under de-DE, "19,5" is 19.5. Openings greater than that are 20, 30 and 40,
                    // which is three rows.
                    vcmb.ShowSelectionPopup("19,5", true);
                    WaitFor(() => dgvPopup.RowCount == 3);
                    Assert.Equal(3, dgvPopup.RowCount);
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = ciBefore; }
                frmPopup.Hide();
            }
        }

        [Fact]
        public void VComboBoxSearchesADateTypedYearFirst()
        {
            System.Globalization.CultureInfo ciBefore = System.Threading.Thread.CurrentThread.CurrentCulture;
            using (Form frm = new Form())
            using (VComboBox vcmb = new VComboBox())
            {
                // Cash is dated 4 March 2024, Green Traders 5 March, Grey Stores 6 March, Bank 7 March.
                Form frmPopup = ShowPopup(frm, vcmb, "SELECT DATEADD(day, iLedgerID, CONVERT(date, '2024-03-03')) AS Dated, vLedgerName AS Ledger, iLedgerID AS ID FROM GLedger", "Dated", 50);
                DataGridView dgvPopup = frmPopup.Controls.OfType<DataGridView>().Single();
                // Read year first, this is 5 March, the date of ID 2, Green Traders.
                vcmb.ShowSelectionPopup("2024/03/05", true);
                WaitFor(() => dgvPopup.RowCount == 1);
                Assert.Equal(1, dgvPopup.RowCount);
                Assert.Equal("Green Traders", dgvPopup[1, 0].Value);

                try
                {
                    // Month-first settings read 06/03/2024 as 3 June; the box takes it day-first.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    // Clearing the search first brings back all four rows, so the next wait on one
                    // row can't pass on the earlier result.
                    vcmb.ShowSelectionPopup("", true);
                    WaitFor(() => dgvPopup.RowCount == 4);
                    // Read day first, this is 6 March, the date of ID 3, Grey Stores.
                    vcmb.ShowSelectionPopup("06/03/2024", true);
                    WaitFor(() => dgvPopup.RowCount == 1);
                    Assert.Equal(1, dgvPopup.RowCount);
                    Assert.Equal("Grey Stores", dgvPopup[1, 0].Value);

                    // Thai settings count years from 543 BC: 07/03/2567 is 7 March 2024.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
                    vcmb.ShowSelectionPopup("", true);
                    WaitFor(() => dgvPopup.RowCount == 4);
                    // 2567 - 543 = 2024, so this is 7 March 2024, the date of ID 4, Bank.
                    vcmb.ShowSelectionPopup("07/03/2567", true);
                    WaitFor(() => dgvPopup.RowCount == 1);
                    Assert.Equal(1, dgvPopup.RowCount);
                    Assert.Equal("Bank", dgvPopup[1, 0].Value);
                }
                finally { System.Threading.Thread.CurrentThread.CurrentCulture = ciBefore; }
                frmPopup.Hide();
            }
        }

        [Fact]
        public void VComboBoxPopupsKeepTheirOwnRowsPerPage()
        {
            using (Form frm1 = new Form())
            using (Form frm2 = new Form())
            using (VComboBox vcmb1 = new VComboBox())
            using (VComboBox vcmb2 = new VComboBox())
            {
                Form frmPopup1 = ShowPopup(frm1, vcmb1, LedgerQuery, "Ledger", 50);
                // A picker opened later, after the cache size setting changed.
                Form frmPopup2 = ShowPopup(frm2, vcmb2, LedgerQuery, "Ledger", 1);
                DataGridView dgvPopup1 = frmPopup1.Controls.OfType<DataGridView>().Single();
                // The first popup still lists all four rows in name order after a second popup was
                // opened with one row a page, so the page size isn't shared between popups.
                Assert.Equal(new[] { "Bank", "Cash", "Green Traders", "Grey Stores" },
                    dgvPopup1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray());
                frmPopup1.Hide();
                frmPopup2.Hide();
            }
        }

        [Fact]
        public void VComboBoxGoesBackToTheCheckedSearchModeAfterAnF9PatternSearch()
        {
            using (Form frm = new Form())
            using (VComboBox vcmb = new VComboBox())
            {
                Form frmPopup = ShowPopup(frm, vcmb, LedgerQuery, "Ledger", 50);
                DataGridView dgvPopup = frmPopup.Controls.OfType<DataGridView>().Single();
                PickSearchMode(frmPopup, "Ends With");
                vcmb.ShowSelectionPopup("s", true);
                // Only Green Traders and Grey Stores end with s; Cash and Bank don't.
                WaitFor(() => dgvPopup.RowCount == 2);
                Assert.Equal(2, dgvPopup.RowCount);

                // F9 searches "s" anywhere in the name once: Cash joins Green Traders and Grey Stores.
                System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                // The private key handler is called with the search box as sender, as a real F9 in
                // that box would.
                frmPopup.GetType().GetMethod("txtSearch_KeyDown", bf).Invoke(frmPopup, new object[] { frmPopup.GetType().GetField("txtSearch", bf).GetValue(frmPopup), new KeyEventArgs(Keys.F9) });
                WaitFor(() => dgvPopup.RowCount == 3);
                Assert.Equal(3, dgvPopup.RowCount);

                // The next search ends with the text again.
                vcmb.ShowSelectionPopup("rs", true);
                WaitFor(() => dgvPopup.RowCount == 1);
                Assert.Equal(1, dgvPopup.RowCount);
                Assert.Equal("Green Traders", dgvPopup[0, 0].Value);
                frmPopup.Hide();
            }
        }

        [Fact]
        public void VDataGridViewListsTheQueryHidesColumnsAndFiltersOnTheSortColumn()
        {
            using (Form frm = new Form())
            using (VDataGridView vdgv = new VDataGridView())
            {
                frm.Controls.Add(vdgv);
                frm.Show();
                // The query's trailing semicolon is kept, and column 2, ID, is among those hidden.
                vdgv.InitVirtualData(_db.ConnectionString, LedgerQuery + ";", "Ledger", "ID", 50, new int[] { 2 }, new int[] { 0 });
                vdgv.AddColumnFormat(1, "0.00");
                DataGridView dgv = vdgv.Controls.OfType<DataGridView>().Single();

                Assert.Equal(3, vdgv.ColumnCount);
                Assert.False(dgv.Columns[2].Visible);
                Assert.Equal(new[] { "Bank", "Cash", "Green Traders", "Grey Stores" },
                    dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue.ToString()).ToArray());

                vdgv.Controls.OfType<TextBox>().Single().Text = "gr";
                // Setting the filter box's text filters on the sort column at once, with no wait:
                // gr matches Green Traders and Grey Stores.
                Assert.Equal(2, dgv.RowCount);
                Assert.Equal("Green Traders", vdgv.GetCurrentRowCellText(0));
                // Column 1 is formatted with 0.00, so opening 20 reads as 20.00.
                Assert.Equal("20.00", vdgv.GetCurrentRowCellText(1));
                Assert.Equal("2", vdgv.GetCurrentRowCellText(2));

                DataGridViewCellEventArgs evDouble = null;
                vdgv.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e) { evDouble = e; };
                dgv.CurrentCell = dgv[0, 1];
                vdgv.PerformCellDoubleClick();
                // The double-click event carries the current cell's row, row 1.
                Assert.Equal(1, evDouble.RowIndex);

                vdgv.Controls.OfType<TextBox>().Single().Text = "zz";
                Assert.Equal(0, dgv.RowCount);
                // With no rows listed, asking for a cell of the current row gives an empty string.
                Assert.Equal("", vdgv.GetCurrentRowCellText(0));
            }
        }
    }
}
