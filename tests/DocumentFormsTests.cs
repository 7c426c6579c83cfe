/*
 * Opens the transaction windows inside a real MDI host and drives them the way a user's clicks and
 * picks reach their handlers. DocumentFormsFixture builds a company, loads the setting caches,
 * writes three private static fields of WELMERIO.Program by reflection so the windows find a log
 * handler, a signed-in user and a main form, and adds four parties and one product. Tests create
 * each window by type name through Open, reach its private fields and methods with Get and Call,
 * pump messages and wait on its background workers, while StartDialogWatch closes and records
 * message boxes. Assertions then check the window's controls and the rows saved in the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;
using Xunit;
using static WELMERIO.Tests.MainFormsTests;

namespace WELMERIO.Tests
{
    /// <summary>A company with two customers, two suppliers and a product, loaded and signed in as MainMDIForm leaves the program, and an MDI window for the documents.</summary>
    public sealed class DocumentFormsFixture : IDisposable
    {
        /// <summary>
        /// Database name shared by the fixture and its helpers.
        /// </summary>
        public const string DbName = "WELMERIO_docforms";
        /// <summary>
        /// Identity values of the two customers, two suppliers and the product, read back by name.
        /// </summary>
        public readonly long lPartyA, lPartyB, lSupplierC, lSupplierD, lItem;
        /// <summary>
        /// MDI container that every window opened by Open is parented to.
        /// </summary>
        public readonly Form frmHost;

        public DocumentFormsFixture()
        {
            SchemaTests.CreateCompany(DbName, CompanyTemplate.GetScript(CompanyTemplate.GetTemplateList(16)[0], 16));
            DBH.OverwrittenSettingDBName = DbName;
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            // The program type is found by name in the forms assembly and its static non-public
            // fields are written directly; a renamed field makes GetField return null and setField
            // throw.
            Type typeProgram = typeof(MainMDIForm).Assembly.GetType("WELMERIO.Program");
            Action<string, object> setField = (n, v) => typeProgram.GetField(n, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, v);
            setField("_logHandler", new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "DocumentFormsTests.rvs"), "WELMERIO", "1.0"));
            UserPrivilege up = new UserPrivilege();
            // Privileges are loaded for Administrator on a connection of their own before the user
            // is set on the program.
            using (DBH dbh = new DBH(true, DbName)) up.InitUserPrivilege("Administrator", dbh);
            setField("_upCurrentUser", up);
            setField("_mdiForm", new MainMDIForm());
            // Replacing '|' with "', " turns "Trader A|4" into N'Trader A', 4 inside VALUES.
            foreach (string sParty in new[] { "Trader A|4", "Trader B|4", "Supplier C|5", "Supplier D|5" })   // 4 Debtor, 5 Creditor
                Exec("INSERT INTO GLedger (vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (N'" + sParty.Replace("|", "', ") + ", 0, 0, 0, 0, 0)");
            Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary) VALUES (N'Widget', N'WID', 1, 1, 1, 1, 1, 1, 1, 1, 1)");
            // Each identity is read back by its unique name.
            lPartyA = Scalar("SELECT iLedgerID FROM GLedger WHERE vLedgerName = N'Trader A'");
            lPartyB = Scalar("SELECT iLedgerID FROM GLedger WHERE vLedgerName = N'Trader B'");
            lSupplierC = Scalar("SELECT iLedgerID FROM GLedger WHERE vLedgerName = N'Supplier C'");
            lSupplierD = Scalar("SELECT iLedgerID FROM GLedger WHERE vLedgerName = N'Supplier D'");
            lItem = Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'WID'");
            // One shown MDI host serves every test in the class; Dispose disposes it.
            frmHost = new Form { IsMdiContainer = true, Size = new System.Drawing.Size(1280, 900) };
            frmHost.Show();
        }

        internal static long Scalar(string sql) { using (DBH dbh = new DBH(true, DbName)) return Convert.ToInt64(dbh.ExecuteScalarObject(new SqlCommand(sql))); }
        internal static void Exec(string sql) { using (DBH dbh = new DBH(true, DbName)) dbh.ExecuteNonQuery(sql, true); }

        public void Dispose()
        {
            frmHost.Dispose();
            // Clears the static overrides so other classes don't reach this company.
            DBH.OverwrittenSettingDBName = null;
            RawCompanySetting.ClearSetting();
        }
    }

    /// <summary>The transaction document windows (WELMERIO Transaction) driven through their own handlers, as a user's picks call them.</summary>
    public class DocumentFormsTests : IClassFixture<DocumentFormsFixture>
    {
        readonly DocumentFormsFixture fx;
        /// <summary>
        /// xUnit makes a new instance per test, so each test collects only its own dialogs.
        /// </summary>
        readonly List<string> lstDialogs = new List<string>();
        public DocumentFormsTests(DocumentFormsFixture fx) { this.fx = fx; }

        static object Get(object o, string sName)
        {
            // Walks the base types because Type.GetField doesn't return private fields declared on
            // a base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null) return fi.GetValue(o);
            }
            // MissingFieldException names the field a window no longer has.
            throw new MissingFieldException(sName);
        }

        static object Call(object o, string sName, params object[] args)
        {
            // Matches by name and argument count only and takes the first match; private methods
            // of base classes aren't searched, and Invoke wraps an exception from the handler in
            // TargetInvocationException.
            foreach (MethodInfo mi in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (mi.Name == sName && mi.GetParameters().Length == args.Length) return mi.Invoke(o, args);
            throw new MissingMethodException(sName);
        }

        /// <summary>Closes and notes every message box that opens, also inside a handler's own modal loop, so no test waits on a dialog.</summary>
        Timer StartDialogWatch()
        {
            // A Windows Forms timer ticks on the UI thread, and message boxes run their own
            // message loop, so ticks still arrive while a handler waits inside a box.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // The open forms from OpenForms are copied first because closing one changes the
                // collection being walked.
                foreach (Form frm in new List<Form>(OpenForms()))
                {
                    // Only message-box forms and other modal windows are touched; ordinary windows
                    // such as the MDI host are skipped.
                    if (frm.GetType().Name != "MessageBoxForm" && !frm.Modal) continue;
                    FieldInfo fi = frm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    string sText = fi == null ? "" : Convert.ToString(fi.GetValue(frm));
                    // The delete confirmation is answered Yes and not recorded; setting
                    // DialogResult on a modal form closes it.
                    if (sText.StartsWith("Are you sure to delete")) { frm.DialogResult = DialogResult.Yes; continue; }   // the delete a test asks for
                    // Every other box is recorded as title and text, then closed, so
                    // Assert.Empty(lstDialogs) fails listing the messages.
                    lstDialogs.Add(frm.Text + ": " + sText);
                    frm.Close();
                }
            };
            timer.Start();
            // Callers dispose it with using, which stops the ticks.
            return timer;
        }


        void WaitIdle(Form frm, string sWorker)
        {
            BackgroundWorker bgw = (BackgroundWorker)Get(frm, sWorker);
            // Pumps in 50 ms steps for at least half a second, so a worker started by a queued
            // message has time to become busy, then until it is idle, giving up after 600 steps
            // (30 s); the last 200 ms lets its completion handlers run.
            for (int i = 0; i < 600 && (i < 10 || bgw.IsBusy); i++) Pump(50);
            Pump(200);
        }

        Form Open(string sDocType, params object[] args)
        {
            // Windows are made by name from WELMERIO.Forms.Transaction; args go to the matching
            // constructor, e.g. a document number to open that document for reading.
            Form frm = (Form)System.Activator.CreateInstance(typeof(MainMDIForm).Assembly.GetType("WELMERIO.Forms.Transaction." + sDocType), args);
            frm.MdiParent = fx.frmHost;
            frm.Show();
            // The window loads in bgwStartupInit, so nothing is clicked until that finishes.
            WaitIdle(frm, "bgwStartupInit");
            ((CheckBox)Get(frm, "chkConfirmation")).Checked = false;
            return frm;
        }

        /// <summary>The RComboBox's own selection, as its popup's Enter or double-click makes it: the row whose cell iCol reads sValue.</summary>
        void Pick(Form frm, string sCombo, int iCol, string sValue)
        {
            object rcmb = Get(frm, sCombo);
            // The combo's list is reached through its DataGridsObject property.
            DataGridView dgv = (DataGridView)rcmb.GetType().GetProperty("DataGridsObject").GetValue(rcmb);
            // Selection is cleared first so only rows reading sValue are selected; Assert.Single
            // fails when none or several rows match.
            dgv.ClearSelection();
            foreach (DataGridViewRow row in dgv.Rows)
                if (Convert.ToString(row.Cells[iCol].FormattedValue) == sValue) row.Selected = true;
            Assert.Single(dgv.SelectedRows);
            // The selection handler is called with the grid as sender, as the popup's Enter or
            // double-click calls it.
            Call(rcmb, "ListSelected_infc_Selection", dgv, EventArgs.Empty);
            Pump(200);
        }

        /// <summary>Sale's VComboBox: its popup loads the products and selects the product's row (the ID is the last column) as Enter does.</summary>
        void PickInPopup(object vcmb, long lItem)
        {
            // Opening the popup starts its load; the rows arrive while messages are pumped.
            Call(vcmb, "ShowSelectionPopup");
            object popup = Get(vcmb, "_frmPopup");
            DataGridView dgv = (DataGridView)Get(popup, "vdgvex");
            // Waits up to 10 s for at least two rows, since the first row can be a fixed entry
            // such as Not Applicable.
            for (int i = 0; i < 200 && dgv.RowCount < 2; i++) Pump(50);
            foreach (DataGridViewRow row in dgv.Rows)
                if (Convert.ToString(row.Cells[dgv.ColumnCount - 1].FormattedValue) == lItem.ToString()) dgv.CurrentCell = row.Cells[0];
            // OnRowSelected takes the current row as the pick, as Enter does.
            Call(popup, "OnRowSelected");
            Pump(200);
        }

        /// <summary>A product line typed into a new bill, order or return: the product picked on the grid's new row,
        /// the quantity typed into its editing control; saved, then reopened by its number.</summary>
        [Theory]
        [InlineData("SaleDoc", "SaleBill", "iDRLedgerID", "SaleItems")]
        [InlineData("SaleReturnDoc", "SaleReturnBill", "iCRLedgerID", "SaleReturnItems")]
        [InlineData("SaleOrderDoc", "SaleOrder", "iPartyID", "SaleOrderItems")]
        [InlineData("PurchaseDoc", "PurchaseBill", "iCRLedgerID", "PurchaseItems")]
        [InlineData("PurchaseReturnDoc", "PurchaseReturnBill", "iDRLedgerID", "PurchaseReturnItems")]
        [InlineData("PurchaseOrderDoc", "PurchaseOrder", "iPartyID", "PurchaseOrderItems")]
        public void ALineTypedIntoTheGridIsSavedAndReopened(string sDocType, string sBillTable, string sPartyColumn, string sItemTable)
        {
            // The return is made under GST, to Trader A in another state (Bihar) without a GSTIN, of Widget at 12%.
            bool bolGST = sDocType == "SaleReturnDoc";
            // The HSN rule is added only when missing because every row of the theory shares the
            // fixture's database; the province and the rate of 50 set here stay on the party and
            // the item for later tests.
            if (bolGST)
                DocumentFormsFixture.Exec("UPDATE GLedger SET iProvinceID = 10 WHERE iLedgerID = " + fx.lPartyA + "; IF NOT EXISTS (SELECT * FROM HSNMaster WHERE vHSNCode = N'8471') BEGIN"
                    + " INSERT INTO HSNMaster (vHSNCode) VALUES (N'8471'); INSERT INTO GSTTaxRule (vHSNCode, dTaxPercent, vBasedOn, dteRuleStart, dteRuleEnd, dRatePUStart, dRatePUEnd)"
                    + " VALUES (N'8471', 12, N'Taxable Value', '2017-07-01', '9999-12-31', -1, 999999999) END; UPDATE Items SET vHSNCode = N'8471', dItemRate = 50 WHERE iItemCode = " + fx.lItem);
            // IsGSTEnabled is set on the shared cache before InitSettings, and the finally turns
            // it off again whether or not the bill succeeds.
            CachedCompanySetting.Default.IsGSTEnabled = bolGST;
            CachedCompanySetting.Default.InitSettings();
            try
            {
                // Bill runs inside the dialog watch, so a box raised while saving is closed and
                // recorded and doesn't hold the test.
                using (StartDialogWatch()) Bill(sDocType, sBillTable, sPartyColumn, sItemTable);
            }
            finally
            {
                CachedCompanySetting.Default.IsGSTEnabled = false;
                CachedCompanySetting.Default.InitSettings();
            }
            Assert.Empty(lstDialogs);
        }

        void Bill(string sDocType, string sBillTable, string sPartyColumn, string sItemTable)
        {
            // A new document is started with Add; the party is picked by its ID in column 4, a
            // customer for the sale windows and a supplier for the purchase windows.
            Form frm = Open(sDocType);
            ((Button)Get(frm, "cmdAdd")).PerformClick();
            Pump(300);
            bool bolSale = sDocType.StartsWith("Sale");
            long lParty = bolSale ? fx.lPartyA : fx.lSupplierC;
            Pick(frm, "rcmbPartyLedger", 4, lParty.ToString());
            RDataGridView dgv = (RDataGridView)Get(frm, "dgvProducts");
            StructProviderIndex pdc = new StructProviderIndex(Get(frm, "PDC"));
            // CanFocus is false when the grid or a parent is disabled or hidden, which would also
            // stop a user's clicks and keys.
            Assert.True(dgv.CanFocus, "the product grid takes no click or key");

            // Sale and the returns save two documents, so that Go to First has an earlier one to go to.
            for (int i = 0; i < (sDocType == "SaleDoc" || sDocType.EndsWith("ReturnDoc") ? 2 : 1); i++)
            {
                // The second document picks the party again before its line.
                if (i > 0) Pick(frm, "rcmbPartyLedger", 4, lParty.ToString());
                // The product picked on the new row, as the picker opens on its cell.
                dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[pdc.Product];
                // The sale window picks products in a VComboBox popup whose last column holds the
                // ID; the others use an RComboBox with the ID in column 5.
                if (sDocType == "SaleDoc") PickInPopup(Get(frm, "vcmbProducts"), fx.lItem);
                else Pick(frm, "rcmbProducts", 5, fx.lItem.ToString());
                // Picking a product starts bgwLoadControlData, which has to finish before the
                // quantity is typed.
                WaitIdle(frm, "bgwLoadControlData");

                // The quantity typed into its cell.
                dgv.CurrentCell = dgv.Rows[0].Cells[pdc.Qty];
                // BeginEdit(true) opens the cell's editing control with its text selected, so
                // setting Text replaces it as typing would; EndEdit commits the value.
                Assert.True(dgv.BeginEdit(true));
                dgv.EditingControl.Text = "3";
                Assert.True(dgv.EndEdit());
                Pump(200);
                double dRate = Convert.ToDouble(dgv.Rows[0].Cells[pdc.Rate].FormattedValue);
                // The line's value is quantity times rate: at the rate of 50 the GST return's item
                // gets, 3 x 50 = 150.
                Assert.Equal(3 * dRate, Convert.ToDouble(dgv.Rows[0].Cells[pdc.ProductValue].FormattedValue));

                ((Button)Get(frm, "cmdSave")).PerformClick();
                // The save runs in bgwSaveNewDoc, then the window reloads in bgwLoadControlData.
                WaitIdle(frm, "bgwSaveNewDoc");
                WaitIdle(frm, "bgwLoadControlData");
            }
            // Navigation is checked only for these windows; purchase bills and purchase orders
            // stop after saving.
            if (sDocType == "SaleDoc" || sDocType == "SaleOrderDoc" || sDocType.EndsWith("ReturnDoc"))
            {
                // Cancel reads the last document; an order's or a return's edit, saved, reads again with its navigation.
                ((Button)Get(frm, "cmdCancel")).PerformClick();
                // Orders and returns go through Edit and Save once, which runs bgwUpdateDoc and
                // reads the document again.
                if (sDocType != "SaleDoc")
                {
                    ((Button)Get(frm, "cmdEdit")).PerformClick();
                    ((Button)Get(frm, "cmdSave")).PerformClick();
                    WaitIdle(frm, "bgwUpdateDoc");
                }
                Button cmdGoFirst = (Button)Get(frm, "cmdGoFirst");
                Assert.True(cmdGoFirst.Enabled, "no navigation in reading mode");
                cmdGoFirst.PerformClick();
                // Go to First shows the smallest iShowID in the whole table, rows of other tests
                // included.
                Assert.Equal(DocumentFormsFixture.Scalar("SELECT MIN(iShowID) FROM " + sBillTable), long.Parse(((TextBox)Get(frm, "txtDocNo")).Text));
                if (sDocType.EndsWith("ReturnDoc"))
                {
                    // The last return deleted: the one before it is shown, as no return follows.
                    ((Button)Get(frm, "cmdGoLast")).PerformClick();
                    ((Button)Get(frm, "cmdDelete")).PerformClick();
                    WaitIdle(frm, "bgwDeleteDoc");
                    // The watch answers Delete's confirmation Yes; with the last return gone the
                    // window shows the highest iShowID left.
                    Assert.Equal(DocumentFormsFixture.Scalar("SELECT MAX(iShowID) FROM " + sBillTable), long.Parse(((TextBox)Get(frm, "txtDocNo")).Text));
                }
            }
            frm.Close();
            // No box may have opened while the window was used.
            Assert.Empty(lstDialogs);

            // MAX(iDocNo) for the party finds the document under test; for the returns the last
            // one was deleted, so it finds the first return, which also holds 3.
            long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM " + sBillTable + " WHERE " + sPartyColumn + " = " + lParty);
            Assert.Equal(3, DocumentFormsFixture.Scalar("SELECT CAST(SUM(dMainQty) AS bigint) FROM " + sItemTable + " WHERE iItemCode = " + fx.lItem + " AND iDocNo = " + lDocNo));
            if (sDocType == "SaleReturnDoc")   // the inter-state party's tax is one IGST line at the full 12%, not CGST + SGST
                Assert.Equal(1, DocumentFormsFixture.Scalar("SELECT COUNT(*) FROM SaleReturnTaxes WHERE dPercent = 12 AND iLedgerID = " + CachedCompanySetting.Default.IGSTLedgerID + " AND iDocNo = " + lDocNo));

            // Reopened as the ledger and stock queries open a document: by its number, in read mode.
            Form frmRead = Open(sDocType, lDocNo);
            // Column positions come from the first window's PDC, a window of the same type.
            DataGridView dgvRead = (DataGridView)Get(frmRead, "dgvProducts");
            Assert.Equal("Widget", dgvRead.Rows[0].Cells[pdc.Product].FormattedValue);
            Assert.Equal(3.0, Convert.ToDouble(dgvRead.Rows[0].Cells[pdc.Qty].Value));
            frmRead.Close();
        }

        /// <summary>Two purchase bills typed in, the first dated inside a locked period: moving on from it to the second
        /// shows Edit again, as the user may edit that bill.</summary>
        [Fact]
        public void EditComesBackOnAPurchaseBillAfterALockedOne()
        {
            try
            {
                // The lock is set only after both bills exist, so both are saved as open
                // documents.
                using (StartDialogWatch())
                {
                    Form frm = Open("PurchaseDoc");
                    ((Button)Get(frm, "cmdAdd")).PerformClick();
                    Pump(300);
                    RDataGridView dgv = (RDataGridView)Get(frm, "dgvProducts");
                    StructProviderIndex pdc = new StructProviderIndex(Get(frm, "PDC"));
                    // Two bills of 1 unit each to the first supplier.
                    for (int i = 0; i < 2; i++)
                    {
                        Pick(frm, "rcmbPartyLedger", 4, fx.lSupplierC.ToString());
                        dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[pdc.Product];
                        Pick(frm, "rcmbProducts", 5, fx.lItem.ToString());
                        WaitIdle(frm, "bgwLoadControlData");
                        dgv.CurrentCell = dgv.Rows[0].Cells[pdc.Qty];
                        Assert.True(dgv.BeginEdit(true));
                        dgv.EditingControl.Text = "1";
                        Assert.True(dgv.EndEdit());
                        Pump(200);
                        ((Button)Get(frm, "cmdSave")).PerformClick();
                        WaitIdle(frm, "bgwSaveNewDoc");
                        WaitIdle(frm, "bgwLoadControlData");
                    }
                    // The period is locked up to the day before the second bill's date; the first bill is dated back into it.
                    long lLast = DocumentFormsFixture.Scalar("SELECT MAX(iShowID) FROM PurchaseBill");
                    // Days from 1 January 2000 to the last bill's date; AddDays(lDays - 1) below
                    // rebuilds the day before it, e.g. a bill of 5 June 2024 gives a lock date of
                    // 4 June 2024.
                    long lDays = DocumentFormsFixture.Scalar("SELECT DATEDIFF(day, '2000-01-01', dteDocDate) FROM PurchaseBill WHERE iShowID = " + lLast);
                    // The bill before is taken as iShowID lLast - 1 and moved back 30 days, into
                    // the locked period.
                    DocumentFormsFixture.Exec("UPDATE PurchaseBill SET dteDocDate = DATEADD(day, -30, dteDocDate) WHERE iShowID = " + (lLast - 1));
                    CachedCompanySetting.Default.TransactionPeriodLockType = WELMERIO.Data.Structure.TranPeriodLockType.Date;
                    CachedCompanySetting.Default.TransactionPeriodLockDate = new DateTime(2000, 1, 1).AddDays(lDays - 1);
                    CachedCompanySetting.Default.IsTransactionPeriodLockEnabled = true;
                    // The lock is set on the shared cache and InitSettings reruns; the finally
                    // turns it off again.
                    CachedCompanySetting.Default.InitSettings();
                    ((Button)Get(frm, "cmdCancel")).PerformClick();
                    Pump(300);
                    Button cmdEdit = (Button)Get(frm, "cmdEdit");
                    ((Button)Get(frm, "cmdGoPrev")).PerformClick();
                    Pump(300);
                    // The locked bill shows without Edit.
                    Assert.False(cmdEdit.Visible);
                    ((Button)Get(frm, "cmdGoNext")).PerformClick();
                    Pump(300);
                    // Next lands back on the last bill, which is open, so Edit must be both shown
                    // and enabled.
                    Assert.Equal(lLast, long.Parse(((TextBox)Get(frm, "txtDocNo")).Text));
                    Assert.True(cmdEdit.Visible && cmdEdit.Enabled, "Edit stays hidden");
                    frm.Close();
                }
            }
            finally
            {
                CachedCompanySetting.Default.IsTransactionPeriodLockEnabled = false;
                CachedCompanySetting.Default.InitSettings();
            }
            Assert.Empty(lstDialogs);
        }

        /// <summary>With the transaction period locked up to 30 June 2024, a return or order of April 2024 shows without Edit
        /// and Delete; moving on to one of March 2025 shows Edit again.</summary>
        [Theory]
        [InlineData("SaleReturnDoc", "SaleReturnBill", "iCRLedgerID")]
        [InlineData("SaleOrderDoc", "SaleOrder", "iPartyID")]
        public void EditShowsAgainOnADocumentAfterALockedOne(string sDocType, string sBillTable, string sPartyColumn)
        {
            // Two bare documents for the second customer, of 2 April 2024 inside the lock to 30
            // June 2024 and of 30 March 2025 after it; each string supplies iShowID, vDocNo and
            // date in one piece.
            foreach (string sShowIDDate in new[] { "9001, N'9001', '2024-04-02'", "9002, N'9002', '2025-03-30'" })
                DocumentFormsFixture.Exec("INSERT INTO " + sBillTable + " (iShowID, vDocNo, dteDocDate, " + sPartyColumn + ") VALUES (" + sShowIDDate + ", " + fx.lPartyB + ")");
            CachedCompanySetting.Default.IsTransactionPeriodLockEnabled = true;
            CachedCompanySetting.Default.TransactionPeriodLockType = WELMERIO.Data.Structure.TranPeriodLockType.Date;
            CachedCompanySetting.Default.TransactionPeriodLockDate = new DateTime(2024, 6, 30);
            CachedCompanySetting.Default.InitSettings();
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open(sDocType);
                    Button cmdEdit = (Button)Get(frm, "cmdEdit");
                    // The assertions take the window to open on the document after the lock, so
                    // Edit shows from the start and Previous reaches the locked one.
                    Assert.True(cmdEdit.Visible);
                    ((Button)Get(frm, "cmdGoPrev")).PerformClick();
                    Pump(300);
                    Assert.False(cmdEdit.Visible);
                    ((Button)Get(frm, "cmdGoNext")).PerformClick();
                    Pump(300);
                    Assert.True(cmdEdit.Visible && cmdEdit.Enabled, "no Edit on the open document");
                    frm.Close();
                }
                Assert.Empty(lstDialogs);
            }
            finally
            {
                CachedCompanySetting.Default.IsTransactionPeriodLockEnabled = false;
                CachedCompanySetting.Default.InitSettings();
                // The two documents are removed in the finally, so later tests on the same table
                // don't navigate onto them.
                DocumentFormsFixture.Exec("DELETE FROM " + sBillTable + " WHERE iShowID IN (9001, 9002)");
            }
        }

        /// <summary>Sale orders numbered 8001 and 8002 for the user (their IDs are lower): the window shows the number,
        /// and Previous goes from it to the order before.</summary>
        [Fact]
        public void SaleOrdersShowTheirNumberAndNavigateByIt()
        {
            // Show numbers 8001 and 8002 are set directly, while the orders' iDocNo values come
            // from the table.
            foreach (int iShowID in new[] { 8001, 8002 })
                DocumentFormsFixture.Exec("INSERT INTO SaleOrder (iShowID, vDocNo, dteDocDate, dteDelivery, iPartyID, bolDocClosed, dEstimate) VALUES ("
                    + iShowID + ", N'" + iShowID + "', '2025-03-30', '2025-03-31', " + fx.lPartyB + ", 0, 0)");
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open("SaleOrderDoc");
                    TextBox txtDocNo = (TextBox)Get(frm, "txtDocNo");
                    // The show number is padded to six digits: 8002 reads 008002.
                    Assert.Equal("008002", txtDocNo.Text);
                    ((Button)Get(frm, "cmdGoPrev")).PerformClick();
                    Pump(300);
                    // Previous follows the show numbers, reaching 008001.
                    Assert.Equal("008001", txtDocNo.Text);
                    frm.Close();
                }
                Assert.Empty(lstDialogs);
            }
            finally
            {
                // The two orders are removed so later sale order tests don't open on them.
                DocumentFormsFixture.Exec("DELETE FROM SaleOrder WHERE iShowID IN (8001, 8002)");
            }
        }

        /// <summary>
        /// Each row gives the window, the index chosen in the reference type box, the bill table,
        /// the party column that table keys on, and which pair of parties to use.
        /// </summary>
        [Theory]
        [InlineData("CreditNoteVoucher", 1, "SaleBill", "iDRLedgerID", false)]
        [InlineData("DebitNoteVoucher", 0, "PurchaseBill", "iCRLedgerID", true)]
        public void TheOriginalInvoicePopupListsOnlyTheChosenPartysBills(string sDocType, int iRefType, string sBillTable, string sPartyColumn, bool bolSuppliers)
        {
            // The notes' party lists open on their saved filter: Debtor for credit notes, Creditor for debit notes.
            long[] arrParties = bolSuppliers ? new[] { fx.lSupplierC, fx.lSupplierD } : new[] { fx.lPartyA, fx.lPartyB };
            using (StartDialogWatch()) InvoiceRef(sDocType, iRefType, sBillTable, sPartyColumn, arrParties);
            Assert.Empty(lstDialogs);
        }

        void InvoiceRef(string sDocType, int iRefType, string sBillTable, string sPartyColumn, long[] arrParties)
        {
            // Each party gets one bill whose iShowID is 90 followed by its ledger ID, e.g. ledger
            // 12 gives 9012, and whose number is INV-12.
            foreach (long lParty in arrParties)
                DocumentFormsFixture.Exec("INSERT INTO " + sBillTable + " (iShowID, vDocNo, vRefNo, dteDocDate, " + sPartyColumn + ") VALUES (90" + lParty + ", N'INV-" + lParty + "', N'INV-" + lParty + "', '2026-12-01', " + lParty + ")");
            Form frm = Open(sDocType);
            ((Button)Get(frm, "cmdAdd")).PerformClick();
            Pump(300);
            // The second party of the pair is picked, so the first party's bill must be left out
            // of the list.
            Pick(frm, "rcmbPartyLedger", 4, arrParties[1].ToString());
            ((ComboBox)Get(frm, "cmbInvoiceRefType")).DroppedDown = false;
            ((ComboBox)Get(frm, "cmbInvoiceRefType")).SelectedIndex = iRefType;
            // InvoiceRefControlQuery is called directly to set up the popup's query for the party
            // and reference type.
            Call(frm, "InvoiceRefControlQuery");

            // The popup's own query and parameters, run as its data retriever runs them.
            object popup = Get(Get(frm, "vcmbOriginalInvoiceRef"), "_frmPopup");
            SqlCommand cmd = new SqlCommand((string)Get(popup, "_sSelectSQL"));
            // Each parameter is copied because a SqlParameter already in one command's collection
            // can't be added to another.
            foreach (SqlParameter p in (SqlParameter[])Get(popup, "_sqlParameters"))
                cmd.Parameters.Add(new SqlParameter(p.ParameterName, p.SqlDbType) { Value = p.Value });
            List<string> lstInvoices = new List<string>();
            using (DBH dbh = new DBH(true, DocumentFormsFixture.DbName))
                foreach (DataRow row in dbh.GetInitedDataTableObject(cmd, true).Rows) lstInvoices.Add(row[0].ToString());
            frm.Close();
            Pump(200);
            // The list is the fixed NOT APPLICABLE row, leading space included, then the picked
            // party's one invoice.
            Assert.Equal(new[] { " NOT APPLICABLE", "INV-" + arrParties[1] }, lstInvoices.ToArray());
        }

        /// <summary>Credit notes with the period locked to the end of 2025: Next from a locked note to a later one opens its Edit again.</summary>
        [Fact]
        public void NextFromALockedCreditNoteToAnOpenOneEnablesEdit()
        {
            // Credit notes of 10 January 2025, inside the lock to 31 December 2025, and of 1
            // December 2026, after it.
            DocumentFormsFixture.Exec("INSERT INTO CreditNoteDoc (iShowID, vDocNo, dteDocDate, iPartyLedgerID) VALUES (9101, N'009101', '2025-01-10', " + fx.lPartyA + "), (9102, N'009102', '2026-12-01', " + fx.lPartyA + ")");
            CachedCompanySetting.Default.IsTransactionPeriodLockEnabled = true;
            CachedCompanySetting.Default.TransactionPeriodLockType = WELMERIO.Data.Structure.TranPeriodLockType.Date;
            CachedCompanySetting.Default.TransactionPeriodLockDate = new DateTime(2025, 12, 31);
            CachedCompanySetting.Default.InitSettings();
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open("CreditNoteVoucher");
                    TextBox txtDocNo = (TextBox)Get(frm, "txtDocNo");
                    Button cmdEdit = (Button)Get(frm, "cmdEdit");
                    ((Button)Get(frm, "cmdGoPrev")).PerformClick();
                    // No Pump follows these clicks, so the navigation and the Edit button's state
                    // have to change inside the click handlers themselves.
                    Assert.Equal("009101", txtDocNo.Text);
                    Assert.False(cmdEdit.Enabled, "a note in the locked period can be edited");
                    ((Button)Get(frm, "cmdGoNext")).PerformClick();
                    Assert.Equal("009102", txtDocNo.Text);
                    Assert.True(cmdEdit.Enabled, "a note after the locked period can't be edited");
                    frm.Close();
                }
            }
            finally
            {
                CachedCompanySetting.Default.IsTransactionPeriodLockEnabled = false;
                CachedCompanySetting.Default.InitSettings();
                // The two notes are removed so later credit note tests don't navigate onto them.
                DocumentFormsFixture.Exec("DELETE FROM CreditNoteDoc WHERE iShowID IN (9101, 9102)");
            }
            Assert.Empty(lstDialogs);
        }

        /// <summary>Production formula: Delete on a formula loaded through the product picker removes that product's formula, whatever row the list has selected.</summary>
        [Fact]
        public void DeleteRemovesTheFormulaLoadedThroughThePicker()
        {
            // Two products with formulas of their own, both made from the fixture's product.
            DocumentFormsFixture.Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary)"
                + " VALUES (N'Gizmo A', N'GZA', 9201, 1, 1, 1, 1, 1, 1, 1, 1), (N'Gizmo B', N'GZB', 9202, 1, 1, 1, 1, 1, 1, 1, 1)");
            long lA = DocumentFormsFixture.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'GZA'");
            long lB = DocumentFormsFixture.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'GZB'");
            DocumentFormsFixture.Exec("INSERT INTO ProductionFormula (iItemCode, iSL, iIngredientCode, dQtyInput, dPerUnitQty) VALUES (" + lA + ", 1, " + fx.lItem + ", 2, 2), (" + lB + ", 1, " + fx.lItem + ", 2, 2)");
            using (StartDialogWatch())
            using (ProductionFormula frm = new ProductionFormula())
            {
                frm.Show();
                Pump(500);
                // Gizmo B's row selected in the list, Gizmo A picked in the product picker.
                object searchView = Get(frm, "searchView");
                DataGridView dgvList = (DataGridView)searchView.GetType().GetProperty("DataGridViewControl").GetValue(searchView);
                dgvList.ClearSelection();
                // The list's last column holds the item code; only Gizmo B's row is selected, so
                // the list and the picker point at different products.
                foreach (DataGridViewRow row in dgvList.Rows) row.Selected = Convert.ToInt64(row.Cells[dgvList.ColumnCount - 1].Value) == lB;
                Assert.Single(dgvList.SelectedRows);
                // Gizmo A is picked in the formula product combo, which loads its formula.
                Pick(frm, "rcmbFormulaProduct", 5, lA.ToString());
                ((Button)Get(frm, "cmdDelete")).PerformClick();
                Pump(300);
            }
            // The watch answers the confirmation Yes; any other box has to be the success message.
            Assert.All(lstDialogs, s => Assert.EndsWith("deleted successfully", s));
            // Gizmo A's formula is gone and Gizmo B's kept, so Delete goes by the loaded product
            // and not by the list selection.
            Assert.Equal(0, DocumentFormsFixture.Scalar("SELECT COUNT(*) FROM ProductionFormula WHERE iItemCode = " + lA));
            Assert.Equal(1, DocumentFormsFixture.Scalar("SELECT COUNT(*) FROM ProductionFormula WHERE iItemCode = " + lB));
        }

        /// <summary>Job orders on, a new sale bill: Down in the order picker before any order is picked opens it; Trader A's
        /// job order picked brings its item into the grid, and the bill stays open for editing.</summary>
        [Fact]
        public void AJobOrderPickedOnASaleBringsItsItems()
        {
            // A job order for the first customer dated 1 December 2026 with one line of 4 at 10 =
            // 40, and a process row that refers to it.
            DocumentFormsFixture.Exec("INSERT INTO JobOrder (dteDocDate, iPartyID) VALUES ('2026-12-01', " + fx.lPartyA + ")");
            long lOrder = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM JobOrder");
            DocumentFormsFixture.Exec("INSERT INTO JobOrderItems (iDocNo, iSL, iItemCode, iUnitCode, dQty, dRate, dAmount) VALUES (" + lOrder + ", 1, " + fx.lItem + ", 1, 4, 10, 40);"
                + " INSERT INTO JobOrderProcess (dteDocDate, iJODocNo) VALUES ('2026-12-02', " + lOrder + ")");
            CachedCompanySetting.Default.JobOrderEnabled = true;
            CachedCompanySetting.Default.InitSettings();
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open("SaleDoc");
                    ((Button)Get(frm, "cmdAdd")).PerformClick();
                    Pump(300);
                    // Down is sent to the order picker before any party is picked; the watch must
                    // record nothing for it.
                    Call(frm, "rcmbOrderRef_KeyDown", Get(frm, "rcmbOrderRef"), new KeyEventArgs(Keys.Down));
                    Pick(frm, "rcmbPartyLedger", 4, fx.lPartyA.ToString());
                    // Orders are listed by number padded to five digits, e.g. 7 as 00007.
                    Pick(frm, "rcmbOrderRef", 0, lOrder.ToString("00000"));
                    // The window stays in AddRecord, so the bill remains editable after the
                    // order's lines come in.
                    Assert.Equal("AddRecord", Get(frm, "_fmCurrentFormMode").ToString());
                    DataGridView dgv = (DataGridView)Get(frm, "dgvProducts");
                    Assert.Equal("Widget", dgv.Rows[0].Cells[new StructProviderIndex(Get(frm, "PDC")).Product].FormattedValue);
                    frm.Close();
                }
            }
            finally
            {
                CachedCompanySetting.Default.JobOrderEnabled = false;
                CachedCompanySetting.Default.InitSettings();
                // Process and item rows are deleted before the order they refer to.
                DocumentFormsFixture.Exec("DELETE FROM JobOrderProcess WHERE iJODocNo = " + lOrder + "; DELETE FROM JobOrderItems WHERE iDocNo = " + lOrder + "; DELETE FROM JobOrder WHERE iDocNo = " + lOrder);
            }
            Assert.Empty(lstDialogs);
        }

        /// <summary>Batches on, Trader A's sale (Supplier C's purchase) of 2 of a batchable product in batch B1, its line at the default
        /// store or at a store since deleted from the location master: picked as a return's reference, the line comes with B1's 2,
        /// and the sale return is saved so; the sale taken into Edit comes with its batch too.</summary>
        [Theory]
        [InlineData("Sale", false)]
        [InlineData("Sale", true)]
        [InlineData("Purchase", true)]
        public void ABillPickedOnAReturnBringsItsBatches(string sRef, bool bolLocationDeleted)
        {
            bool bolSale = sRef == "Sale";
            // Each case has its own show number, 9301 or 9302 for sales and 9303 or 9304 for
            // purchases, so its item, bill and batch don't collide with the other cases'.
            int iShowID = (bolSale ? 9301 : 9303) + (bolLocationDeleted ? 1 : 0);
            DocumentFormsFixture.Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary, bolBatchEnabled)"
                + " VALUES (N'Batched " + iShowID + "', N'BT" + iShowID + "', " + iShowID + ", 1, 1, 1, 1, 1, 1, 1, 1, 1); INSERT INTO Location (vLocationName) VALUES (N'Godown 93')");
            long lItem = DocumentFormsFixture.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'BT" + iShowID + "'");
            // The line points at the new location only when it is to be deleted, otherwise its
            // iLocationID is NULL for the default store; the location row itself is deleted in
            // every case.
            string sLocation = bolLocationDeleted ? DocumentFormsFixture.Scalar("SELECT iLocationID FROM Location WHERE vLocationName = N'Godown 93'").ToString() : "NULL";
            // Batch B1 for the item, and a bill of 20 for the first customer on a sale or the
            // first supplier on a purchase.
            DocumentFormsFixture.Exec("DELETE FROM Location WHERE vLocationName = N'Godown 93'; INSERT INTO ItemsBatch (iItemCode, vBatchName, vBarcode) VALUES (" + lItem + ", N'B1', N'B1');"
                + " INSERT INTO " + sRef + "Bill (iShowID, vDocNo, dteDocDate, iDRLedgerID, iCRLedgerID, dTotalProductValue, dNetBalance) VALUES (" + iShowID + ", N'00" + iShowID + "', '2026-12-01', "
                + (bolSale ? fx.lPartyA + ", 5" : "4, " + fx.lSupplierC) + ", 20, 20)");
            long lDoc = DocumentFormsFixture.Scalar("SELECT iDocNo FROM " + sRef + "Bill WHERE iShowID = " + iShowID);
            long lBatch = DocumentFormsFixture.Scalar("SELECT iBatchID FROM ItemsBatch WHERE iItemCode = " + lItem);
            // One line of 2 at 10 = 20 and its batch movement: -2 for the sale, which takes stock
            // out, +2 for the purchase.
            DocumentFormsFixture.Exec("INSERT INTO " + sRef + "Items (iDocNo, iSL, iItemCode, dMainQty, dMainQtyPU, iUnitCode, iUnitCodeAdj, dRate, dProductValue, dTaxableValue, dNetTotal, "
                + (bolSale ? "iSaleCRLedgerID" : "iPurchaseDRLedgerID") + ", iLocationID) VALUES (" + lDoc + ", 1, " + lItem + ", 2, 2, 1, 1, 10, 20, 20, 20, " + (bolSale ? 5 : 4) + ", " + sLocation + ");"
                + " INSERT INTO ItemBatchTransaction (iSL, iBatchID, iDocRowSL, dMainQty, iMainUnitCode, iAdjUnitCode, dTotalQtyPU, dRatePU, dRateSU, dAmount, vDocType, iDocIDRef, iShowDocID, iLocationID)"
                + " VALUES (1, " + lBatch + ", 1, 2, 1, 1, " + (bolSale ? -2 : 2) + ", 10, 10, 20, N'" + sRef + "', " + lDoc + ", " + iShowID + ", " + sLocation + ")");
            // Batches are on only for this test and turned off again in the finally.
            CachedCompanySetting.Default.ProductBatchEnabled = true;
            CachedCompanySetting.Default.InitSettings();
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open(sRef + "ReturnDoc");
                    ((Button)Get(frm, "cmdAdd")).PerformClick();
                    Pump(300);
                    // The bill's row picked in the reference popup: its number shown, its iDocNo in column 7 (a purchase's in 6).
                    string[] sarrRow = { "00" + iShowID, "", "", "", "", "", "", "" };
                    sarrRow[bolSale ? 7 : 6] = lDoc.ToString();
                    // vcmbRefDoc_RowSelected is called as the popup's row selection calls it.
                    Call(frm, "vcmbRefDoc_RowSelected", Get(frm, "vcmbRefDoc"), new WELMERIO.Controls.Custom.VCBDGVRowSelectedEvent(sarrRow));
                    Pump(300);
                    DataGridView dgv = (DataGridView)Get(frm, "dgvProducts");
                    // The line's batches are kept in the Tag of its quantity cell.
                    WELMERIO.Core.DocTran.ProductBatchTransaction pbt = dgv.Rows[0].Cells[new StructProviderIndex(Get(frm, "PDC")).Qty].Tag as WELMERIO.Core.DocTran.ProductBatchTransaction;
                    Assert.NotNull(pbt);
                    // The return's line carries batch B1 with the bill's full 2.
                    Assert.Equal(new[] { "B1 2" }, pbt.BatchRows.ConvertAll(br => br.BatchName + " " + br.TranQuantityTotal).ToArray());
                    // Only the cases at the default store are saved; the others check the loaded
                    // batch alone.
                    if (!bolLocationDeleted)
                    {
                        ((Button)Get(frm, "cmdSave")).PerformClick();
                        WaitIdle(frm, "bgwSaveNewDoc");
                    }
                    frm.Close();
                    if (bolSale && bolLocationDeleted)   // the bill itself taken into Edit comes with its batches too
                    {
                        frm = Open("SaleDoc");
                        // LoadDocumentByDocumentID loads the sale directly; Edit then reloads its
                        // lines, which must keep their batches.
                        Call(frm, "LoadDocumentByDocumentID", lDoc, true);
                        Pump(300);
                        ((Button)Get(frm, "cmdEdit")).PerformClick();
                        Pump(500);
                        dgv = (DataGridView)Get(frm, "dgvProducts");
                        Assert.NotNull(dgv.Rows[0].Cells[new StructProviderIndex(Get(frm, "PDC")).Qty].Tag as WELMERIO.Core.DocTran.ProductBatchTransaction);
                        frm.Close();
                    }
                }
                Assert.Empty(lstDialogs);
                // The saved return's batch movement, linked through iSDocNo to the bill, sums to
                // +2: the stock comes back in.
                if (!bolLocationDeleted)
                    Assert.Equal(2, DocumentFormsFixture.Scalar("SELECT CAST(SUM(BT.dTotalQtyPU) AS bigint) FROM ItemBatchTransaction AS BT INNER JOIN SaleReturnBill AS SRB ON BT.iDocIDRef = SRB.iDocNo"
                        + " WHERE BT.vDocType = N'SaleReturn' AND BT.iBatchID = " + lBatch + " AND SRB.iSDocNo = " + lDoc));
            }
            finally
            {
                CachedCompanySetting.Default.ProductBatchEnabled = false;
                CachedCompanySetting.Default.InitSettings();
            }
        }

        /// <summary>Trader E's two sales (Supplier F's two purchases): a new return's Ref. Doc. popup lists them after Not Applicable;
        /// the second picked there brings its line into the grid, and the return saved refers to it when reopened.</summary>
        [Theory]
        [InlineData("Sale", "Trader E|4")]
        [InlineData("Purchase", "Supplier F|5")]
        public void AReturnsRefDocPopupListsTheBillsToPick(string sRef, string sParty)
        {
            bool bolSale = sRef == "Sale";
            // A fresh party for each case, a customer or a supplier.
            DocumentFormsFixture.Exec("INSERT INTO GLedger (vLedgerName, iLedgerTypeID, dOpening, dBalance, bolSuspend, bolIsAgent, bolCostCenterEnabled) VALUES (N'" + sParty.Replace("|", "', ") + ", 0, 0, 0, 0, 0)");
            long lParty = DocumentFormsFixture.Scalar("SELECT iLedgerID FROM GLedger WHERE vLedgerName = N'" + sParty.Split('|')[0] + "'");
            string sLedgers = bolSale ? lParty + ", 5" : "4, " + lParty;
            // Two bills of 20 dated 1 and 2 December 2026; only the second gets a line.
            DocumentFormsFixture.Exec("INSERT INTO " + sRef + "Bill (iShowID, vDocNo, dteDocDate, iDRLedgerID, iCRLedgerID, dTotalProductValue, dNetBalance) VALUES "
                + "(9401, N'009401', '2026-12-01', " + sLedgers + ", 20, 20), (9402, N'009402', '2026-12-02', " + sLedgers + ", 20, 20)");
            long lDoc = DocumentFormsFixture.Scalar("SELECT iDocNo FROM " + sRef + "Bill WHERE iShowID = 9402");
            DocumentFormsFixture.Exec("INSERT INTO " + sRef + "Items (iDocNo, iSL, iItemCode, dMainQty, dMainQtyPU, iUnitCode, iUnitCodeAdj, dRate, dProductValue, dTaxableValue, dNetTotal, "
                + (bolSale ? "iSaleCRLedgerID" : "iPurchaseDRLedgerID") + ") VALUES (" + lDoc + ", 1, " + fx.lItem + ", 2, 2, 1, 1, 10, 20, 20, 20, " + (bolSale ? 5 : 4) + ")");
            string sReturnTable = sRef + "ReturnBill";
            using (StartDialogWatch())
            {
                Form frm = Open(sRef + "ReturnDoc");
                ((Button)Get(frm, "cmdAdd")).PerformClick();
                Pump(300);
                Control vcmb = (Control)Get(frm, "vcmbRefDoc");
                Call(vcmb, "ShowSelectionPopup");
                DataGridView dgvPopup = (DataGridView)Get(Get(vcmb, "_frmPopup"), "vdgvex");
                // Waits up to 10 s for three rows: Not Applicable and at least the two bills.
                for (int i = 0; i < 200 && dgvPopup.RowCount < 3; i++) Pump(50);
                List<string> lstBills = new List<string>();
                foreach (DataGridViewRow row in dgvPopup.Rows) lstBills.Add(Convert.ToString(row.Cells[0].FormattedValue));
                Assert.Equal(" Not Applicable", lstBills[0]);
                // Assert.Subset takes the superset first: both bill numbers must appear in the
                // popup, which may list other bills too.
                Assert.Subset(new HashSet<string>(lstBills), new HashSet<string> { "009401", "009402" });
                // The second bill is picked by its iDocNo in the popup's last column.
                PickInPopup(vcmb, lDoc);
                Assert.Equal("009402", vcmb.Text);
                DataGridView dgv = (DataGridView)Get(frm, "dgvProducts");
                Assert.Equal("Widget", dgv.Rows[0].Cells[new StructProviderIndex(Get(frm, "PDC")).Product].FormattedValue);
                ((Button)Get(frm, "cmdSave")).PerformClick();
                WaitIdle(frm, "bgwSaveNewDoc");
                frm.Close();
                // The return saved for that bill is found by its iSDocNo or iPDocNo.
                long lReturn = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM " + sReturnTable + " WHERE " + (bolSale ? "iSDocNo" : "iPDocNo") + " = " + lDoc);
                Form frmRead = Open(sRef + "ReturnDoc", lReturn);
                // Reopened for reading, the return shows the bill it refers to.
                Assert.Equal("009402", ((Control)Get(frmRead, "vcmbRefDoc")).Text);
                frmRead.Close();
            }
            Assert.Empty(lstDialogs);
        }

        /// <summary>The column positions of a document's product grid (StructProvider.ProductDetailsGridColIndex).</summary>
        sealed class StructProviderIndex
        {
            /// <summary>
            /// Column indexes read from the window's PDC, so the tests follow the grid's layout and
            /// not fixed numbers.
            /// </summary>
            public readonly int Product, Qty, Rate, ProductValue;
            public StructProviderIndex(object pdc)
            {
                // Each named property must exist and hold an int, else the lookup or the cast
                // throws.
                Func<string, int> col = n => (int)pdc.GetType().GetProperty(n).GetValue(pdc);
                Product = col("Product"); Qty = col("QuantityValue"); Rate = col("Rate"); ProductValue = col("ProductValue");
            }
        }
    }
}
