/*
 * Drives the voucher, cash book, stock and job windows as a user would, each opened as an MDI
 * child of the fixture's host window. Private fields supply the controls, columns and background
 * workers the test needs. Open shows a window and waits for its startup worker; Pick repeats the
 * RComboBox popup's selection; Type goes through the cell's editing control; StartDialogWatch
 * closes and records every message box, so a test can require none or exactly the expected ones.
 * After a save, the written rows are checked with DocumentFormsFixture queries, and the document
 * is reopened by its number. Tests that change CachedCompanySetting restore it in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Forms;
using WELMERIO.Forms.Transaction;
using Xunit;
using static WELMERIO.Tests.MainFormsTests;

namespace WELMERIO.Tests
{
    /// <summary>
    /// The voucher, cash book, stock and job windows (WELMERIO) take a line as it is typed: the picker's own selection on
    /// the grid's new row, the amount or quantity typed into the cell's editing control; saved, and reopened by its number.
    /// </summary>
    public class VoucherFormsTests : IClassFixture<DocumentFormsFixture>
    {
        /// <summary>
        /// Shared by all tests of the class: the host window and the ids of parties, supplier and
        /// item the tests pick.
        /// </summary>
        readonly DocumentFormsFixture fx;
        /// <summary>
        /// xUnit makes a new instance for each test, so this list starts empty for every test.
        /// </summary>
        readonly List<string> lstDialogs = new List<string>();
        public VoucherFormsTests(DocumentFormsFixture fx) { this.fx = fx; }

        /// <summary>
        /// Base classes are walked because GetField with NonPublic does not return private fields
        /// declared in a base type. A name found nowhere throws MissingFieldException carrying that
        /// name.
        /// </summary>
        static object Get(object o, string sName)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null) return fi.GetValue(o);
            }
            throw new MissingFieldException(sName);
        }

        /// <summary>
        /// A column field is turned into its position in the grid, for use with Cells[].
        /// </summary>
        static int Col(Form frm, string sColumn) { return ((DataGridViewColumn)Get(frm, sColumn)).Index; }

        /// <summary>Closes and notes every message box or modal dialog, so no test waits on one.</summary>
        Timer StartDialogWatch()
        {
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // The open windows are copied before any is closed, so closing does not change the
                // list being walked.
                foreach (Form frm in new List<Form>(OpenForms()))
                {
                    // Document windows are neither message boxes nor modal, so the watch leaves
                    // them alone.
                    if (frm.GetType().Name != "MessageBoxForm" && !frm.Modal) continue;
                    FieldInfo fi = frm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Windows without a msgbox_text field, such as other modal dialogs, are
                    // recorded with empty text.
                    string sText = fi == null ? "" : Convert.ToString(fi.GetValue(frm));
                    // Setting DialogResult closes a modal form with Yes. This answer is not
                    // recorded, so an asked-for delete does not count as an unexpected dialog.
                    if (sText.StartsWith("Are you sure to delete")) { frm.DialogResult = DialogResult.Yes; continue; }   // the delete a test asks for
                    // Recorded as "title: text", the form that EndsWith checks later match on.
                    lstDialogs.Add(frm.Text + ": " + sText);
                    frm.Close();
                }
            };
            timer.Start();
            return timer;
        }


        static void WaitIdle(Form frm, string sWorker)
        {
            BackgroundWorker bgw = (BackgroundWorker)Get(frm, sWorker);
            // At least ten pumps run, so a worker started a little after this call is seen as
            // busy. The wait stops once the worker is idle, after at most 600 calls of Pump(50),
            // about 30 seconds if each lasts its argument. The last Pump gives completion handlers
            // time to run.
            for (int i = 0; i < 600 && (i < 10 || bgw.IsBusy); i++) Pump(50);
            Pump(200);
        }

        Form Show(Form frm)
        {
            frm.MdiParent = fx.frmHost;
            frm.Show();
            Pump(300);
            return frm;
        }

        Form Open(Type typeForm, params object[] args)
        {
            // The constructor is chosen by the arguments given: none for a new document, a mode,
            // or a document number to open in read mode.
            Form frm = (Form)System.Activator.CreateInstance(typeForm, args);
            // The ledger and cost center lists are filled on the window's own thread: a worker that fills one races its painting.
            bool bolOtherThread = false;
            System.Threading.Thread thread = System.Threading.Thread.CurrentThread;
            foreach (string sCombo in new[] { "rcmbLedger", "rcmbCostCenter" })
            {
                FieldInfo fi = typeForm.GetField(sCombo, BindingFlags.Instance | BindingFlags.NonPublic);
                // |= keeps the flag true once any fill has come from another thread.
                if (fi != null) ((WELMERIO.Controls.Custom.RComboBox)fi.GetValue(frm)).DataGridsObject.DataSourceChanged += delegate { bolOtherThread |= System.Threading.Thread.CurrentThread != thread; };
            }
            Show(frm);
            WaitIdle(frm, "bgwStartupInit");
            Assert.False(bolOtherThread);
            ((CheckBox)Get(frm, "chkConfirmation")).Checked = false;
            return frm;
        }

        /// <summary>The RComboBox's own selection, as its popup's Enter or double-click makes it: the row whose cell iCol reads sValue.</summary>
        static void Pick(Form frm, string sCombo, int iCol, string sValue)
        {
            object rcmb = Get(frm, sCombo);
            DataGridView dgv = (DataGridView)rcmb.GetType().GetProperty("DataGridsObject").GetValue(rcmb);
            // Every row whose trimmed text in column iCol equals sValue is selected; Single makes
            // an ambiguous or missing name fail here instead of picking a wrong row.
            dgv.ClearSelection();
            foreach (DataGridViewRow row in dgv.Rows)
                if (Convert.ToString(row.Cells[iCol].FormattedValue).Trim() == sValue) row.Selected = true;
            Assert.Single(dgv.SelectedRows);
            // The selection handler is called with the list grid as sender, as its popup would
            // call it.
            rcmb.GetType().GetMethod("ListSelected_infc_Selection").Invoke(rcmb, new object[] { dgv, EventArgs.Empty });
            Pump(200);
        }

        /// <summary>Types sText into a cell: it is made current, its edit begun, the editing control's text set, the edit ended.</summary>
        static void Type(DataGridView dgv, int iRow, int iCol, string sText)
        {
            dgv.CurrentCell = dgv.Rows[iRow].Cells[iCol];
            // BeginEdit returning false, for example on a read-only cell, fails the test here.
            Assert.True(dgv.BeginEdit(true));
            Assert.NotNull(dgv.EditingControl);
            dgv.EditingControl.Text = sText;
            // EndEdit commits the text through the grid's own parsing and validation, as leaving
            // the cell would.
            Assert.True(dgv.EndEdit());
            Pump(200);
        }

        /// <summary>The lowest document rewritten, as saving its edit rewrites it, so that the database keeps it after the
        /// others; then Cancel (the last document) and First: First loads the lowest number of the window's document table
        /// ("table.number") again.</summary>
        static void FirstAfterAnEdit(Form frm, string sDocument)
        {
            // For example "JournalVoucherDoc.iShowID" gives the table JournalVoucherDoc and the
            // number column iShowID.
            string[] arrDocument = sDocument.Split('.');
            long lFirst = DocumentFormsFixture.Scalar("SELECT MIN(" + arrDocument[1] + ") FROM " + arrDocument[0]);
            // Setting the date to itself changes no value but still rewrites the row.
            DocumentFormsFixture.Exec("UPDATE " + arrDocument[0] + " SET dteDocDate = dteDocDate WHERE " + arrDocument[1] + " = " + lFirst);
            foreach (string sButton in new[] { "cmdCancel", "cmdGoFirst" })
            {
                ((Button)Get(frm, sButton)).PerformClick();
                Pump(500);
            }
            // The shown number may begin with P or J, so those letters are stripped before it is
            // compared with the lowest number.
            Assert.Equal(lFirst, long.Parse(((TextBox)Get(frm, "txtDocNo")).Text.TrimStart('P', 'J')));
        }

        /// <summary>A ledger line: the ledger picked on the new row, its amount typed; a journal's second line takes the balance.</summary>
        [Theory]
        [InlineData("CashBookDocument", CashBookDocument.DocumentMode.ReceiptOnly, "CashBookRows", "Receive")]
        [InlineData("CashBookDocument", CashBookDocument.DocumentMode.PaymentOnly, "CashBookRows", "Payment")]
        [InlineData("CashBookDocument", CashBookDocument.DocumentMode.Mixed, "CashBookRows", "Receive")]
        [InlineData("JournalVoucher", null, "JournalVoucherRows", "Dr")]
        [InlineData("CreditNoteVoucher", null, "CreditNoteRows", null)]
        [InlineData("DebitNoteVoucher", null, "DebitNoteRows", null)]
        public void ALedgerLineTypedIntoTheGridIsSavedAndReopened(string sDocType, object oMode, string sRowTable, string sFlow)
        {
            // Disposing the watch's timer ends it before lstDialogs is checked.
            using (StartDialogWatch()) LedgerLine(typeof(MainMDIForm).Assembly.GetType("WELMERIO.Forms.Transaction." + sDocType), oMode, sRowTable, sFlow);
            Assert.Empty(lstDialogs);
        }

        void LedgerLine(Type typeForm, object oMode, string sRowTable, string sFlow)
        {
            bool bolNote = typeForm.Name.EndsWith("NoteVoucher");
            // Only a debit note uses the supplier; every other type uses party A, and sParty names
            // whichever was chosen.
            long lParty = typeForm == typeof(DebitNoteVoucher) ? fx.lSupplierC : fx.lPartyA;
            string sParty = lParty == fx.lPartyA ? "Trader A" : "Supplier C";
            Form frm = oMode == null ? Open(typeForm) : Open(typeForm, oMode);
            ((Button)Get(frm, "cmdAdd")).PerformClick();
            Pump(300);
            DataGridView dgv = (DataGridView)Get(frm, "dgvTransaction");
            int iLedger = Col(frm, "colLedger"), iAmount = Col(frm, "colAmount");
            // A journal saves two vouchers, so that First has a lower one to go to after the first is edited.
            for (int i = 0; i < (typeForm == typeof(JournalVoucher) ? 2 : 1); i++)
            {
                // Notes take their party in the header combo, and the cash book takes its cash
                // ledger there; a journal has neither.
                if (bolNote) Pick(frm, "rcmbPartyLedger", 0, sParty);
                else if (typeForm == typeof(CashBookDocument)) Pick(frm, "rcmbCashBookLedger", 0, "Cash");
                // Making a cell of the new row current lets Pick fill the ledger of a new line.
                dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[iLedger];
                // On notes the line ledger is Purchase for a debit note and Sale for a credit
                // note; other types put the party on the line.
                Pick(frm, "rcmbLedger", 0, bolNote ? (typeForm == typeof(DebitNoteVoucher) ? "Purchase" : "Sale") : sParty);
                // Row 0 is the line that Pick just began.
                Type(dgv, 0, iAmount, "250");
                if (typeForm == typeof(JournalVoucher))
                {
                    // The journal's second line gets only its ledger; the window fills the
                    // balancing amount.
                    dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[iLedger];
                    Pick(frm, "rcmbLedger", 0, "Capital Account");
                }
                ((Button)Get(frm, "cmdSave")).PerformClick();
                Pump(500);
            }
            if (typeForm == typeof(JournalVoucher)) FirstAfterAnEdit(frm, "JournalVoucherDoc.iShowID");
            frm.Close();
            Assert.Empty(lstDialogs);

            long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM " + sRowTable);
            // Every check on the saved document reads its first line, iSL = 1, of the highest
            // document number.
            string sLine = " FROM " + sRowTable + " WHERE iDocNo = " + lDocNo + " AND iSL = 1";
            Assert.Equal(250, DocumentFormsFixture.Scalar("SELECT CAST(dAmount AS bigint)" + sLine));
            if (!bolNote) Assert.Equal(lParty, DocumentFormsFixture.Scalar("SELECT iLedgerID" + sLine));
            if (sFlow != null)
                Assert.Equal(1, DocumentFormsFixture.Scalar("SELECT COUNT(*)" + sLine + " AND " + (sFlow.Length == 2 ? "vDrCr" : "vFlow") + " = N'" + sFlow + "'"));

            // Reopened as the ledger queries open a document: by its number, in read mode.
            Form frmRead = Open(typeForm, lDocNo);
            DataGridView dgvRead = (DataGridView)Get(frmRead, "dgvTransaction");
            Assert.Equal(bolNote ? (typeForm == typeof(DebitNoteVoucher) ? "Purchase" : "Sale") : sParty, Convert.ToString(dgvRead.Rows[0].Cells[iLedger].FormattedValue));
            Assert.Equal(250.0, Convert.ToDouble(dgvRead.Rows[0].Cells[iAmount].Value));
            frmRead.Close();
        }

        /// <summary>A debit note saved with its reference left blank takes a reference made from the company's format; its ledger entries carry that reference too.</summary>
        [Fact]
        public void ADebitNoteWithABlankReferenceGivesItsLedgerEntriesTheMadeReference()
        {
            using (StartDialogWatch()) LedgerLine(typeof(DebitNoteVoucher), null, "DebitNoteRows", null);
            Assert.Empty(lstDialogs);
            long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM DebitNoteDoc");
            // Ledger entries are joined to the note through iDocIDRef, and only entries of type
            // DebitNote are counted.
            string sEntries = " FROM LedgerTransaction L INNER JOIN DebitNoteDoc D ON D.iDocNo = L.iDocIDRef WHERE L.vDocType = N'DebitNote' AND D.iDocNo = " + lDocNo;
            long lEntries = DocumentFormsFixture.Scalar("SELECT COUNT(*)" + sEntries);
            // At least two entries are expected, so the check below cannot pass on a single entry.
            Assert.True(lEntries >= 2);
            // Equal counts mean that every entry of the note has the note's non-empty reference.
            Assert.Equal(lEntries, DocumentFormsFixture.Scalar("SELECT COUNT(*)" + sEntries + " AND D.vRefNo <> N'' AND L.vRefNo = D.vRefNo"));
        }

        /// <summary>A product line: the product picked on the new row, its quantity typed (stock issue also picks its ledger).</summary>
        [Theory]
        [InlineData("StockIssueVoucher", "dgvProducts", "colProduct", "colQty", "bgwLoadSelectedProduct", "IssueVoucherRows", "IssueVoucherDoc.iShowID")]
        [InlineData("StockTransferDoc", "dgvProducts", "colProduct", "colQty", "bgwLoadControlData", "InterStockTransferItems", null)]
        [InlineData("ProductionConsumptionDoc", "dgvProduction", "colProductionProduct", "colProductionQty", "bgwLoadControlData", "StockAdjustmentItems", "StockAdjustmentDoc.iDocNo")]
        [InlineData("JobReceiveDoc", "dgvProducts", "colProduct", "colQty", "bgwLoadSelectedProduct", "JobOrderItems", "JobOrder.iDocNo")]
        [InlineData("JobProcessDoc", "dgvProducts", "colProduct", "colQty", "bgwLoadSelectedProduct", "JobOrderProcessItems", "JobOrderProcess.iDocNo")]
        public void AProductLineTypedIntoTheGridIsSavedAndReopened(string sDocType, string sGrid, string sProductCol, string sQtyCol, string sWorker, string sItemTable, string sDocumentTable)
        {
            using (StartDialogWatch()) ProductLine(typeof(MainMDIForm).Assembly.GetTypes(), sDocType, sGrid, sProductCol, sQtyCol, sWorker, sItemTable, sDocumentTable);
            Assert.Empty(lstDialogs);
        }

        void ProductLine(Type[] arrTypes, string sDocType, string sGrid, string sProductCol, string sQtyCol, string sWorker, string sItemTable, string sDocumentTable)
        {
            // The window types sit in different namespaces, so the type is found by class name
            // among the assembly's forms.
            Type typeForm = Array.Find(arrTypes, t => t.Name == sDocType && typeof(Form).IsAssignableFrom(t));
            // Stock in hand at the default location (stored as no location), so no line goes negative, and a rate.
            DocumentFormsFixture.Exec("UPDATE Items SET dPurchaseRate = 10 WHERE iItemCode = " + fx.lItem + "; DELETE FROM ItemOpening WHERE iItemCode = " + fx.lItem + "; INSERT INTO ItemOpening (iItemCode, iLocationID, dQtyPU) VALUES (" + fx.lItem + ", NULL, 100)");
            if (sDocType == "StockTransferDoc")
                DocumentFormsFixture.Exec("IF NOT EXISTS (SELECT * FROM Location) INSERT INTO Location (vLocationName) VALUES (N'Godown')");
            long lOrder = 0, lPart = 0;
            if (sDocType == "ProductionConsumptionDoc")
            {
                // Widget's production formula: 3 Parts a Widget, Part bought at 4 and in stock.
                DocumentFormsFixture.Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary, dPurchaseRate) VALUES (N'Part', N'PRT', 2, 1, 1, 1, 1, 1, 1, 1, 1, 4)");
                lPart = DocumentFormsFixture.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'PRT'");
                DocumentFormsFixture.Exec("INSERT INTO ItemOpening (iItemCode, iLocationID, dQtyPU) VALUES (" + lPart + ", NULL, 100); UPDATE Items SET bolFormulaEnabled = 1 WHERE iItemCode = " + fx.lItem
                    + "; INSERT INTO ProductionFormula (iItemCode, iSL, iIngredientCode, dQtyInput, dPerUnitQty) VALUES (" + fx.lItem + ", 1, " + lPart + ", 3, 3)");
            }
            if (sDocType == "JobProcessDoc")
            {
                // A job order with one Widget line, for the job process to pick by its number.
                DocumentFormsFixture.Exec("INSERT INTO JobOrder (dteDocDate, dteDeliveryDate, iPartyID, dAmount) VALUES (GETDATE(), GETDATE(), " + fx.lPartyA + ", 10)");
                lOrder = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM JobOrder");
                DocumentFormsFixture.Exec("INSERT INTO JobOrderItems (iDocNo, iSL, iItemCode, dQty, iUnitCode, dRate, dAmount, dNetQtyPU) VALUES (" + lOrder + ", 1, " + fx.lItem + ", 1, 1, 10, 10, 1)");
            }

            Form frm = Open(typeForm);
            ((Button)Get(frm, "cmdAdd")).PerformClick();
            Pump(300);
            DataGridView dgv = (DataGridView)Get(frm, sGrid);
            int iProduct = Col(frm, sProductCol), iQty = Col(frm, sQtyCol);
            // Two documents, so that First has a lower one to go to after the first is edited.
            for (int i = 0; i < (sDocumentTable == null ? 1 : 2); i++)
            {
                if (sDocType == "JobReceiveDoc") Pick(frm, "rcmbParty", 0, "Trader A");
                // The order number is shown as J and five digits, for example order 12 as
                // "J00012".
                if (sDocType == "JobProcessDoc") Pick(frm, "rcmbOrderNo", 0, string.Format("{0:'J'00000}", lOrder));
                if (sDocType == "StockTransferDoc") ((ComboBox)Get(frm, "cmbDestinationLocation")).SelectedIndex = 1;
                dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[iProduct];
                Pick(frm, "rcmbProducts", 0, "Widget");
                // The worker fills the line from the picked product, so the quantity is typed only
                // after it is idle.
                WaitIdle(frm, sWorker);
                Type(dgv, 0, iQty, "2");
                if (sDocType == "StockIssueVoucher")
                {
                    // The stock issue line also needs a ledger, picked in the same way on row 0.
                    dgv.CurrentCell = dgv.Rows[0].Cells[Col(frm, "colLedger")];
                    Pick(frm, "rcmbLedger", 0, "Round Off");
                }
                Assert.Equal("Widget", Convert.ToString(dgv.Rows[0].Cells[iProduct].FormattedValue));
                if (lPart > 0)   // the formula button clicked: its Parts go to the consumption side
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dgv, new object[] { new DataGridViewCellEventArgs(Col(frm, "colProductionFormula"), 0) });
                ((Button)Get(frm, "cmdSave")).PerformClick();
                Pump(500);
            }
            if (sDocumentTable != null) FirstAfterAnEdit(frm, sDocumentTable);
            frm.Close();
            Assert.Empty(lstDialogs);

            long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM " + sItemTable);
            // The item's quantities on the document must add up to the 2 typed.
            Assert.Equal(2, DocumentFormsFixture.Scalar("SELECT CAST(SUM(dQty) AS bigint) FROM " + sItemTable + " WHERE iItemCode = " + fx.lItem + " AND iDocNo = " + lDocNo));
            // 2 Widgets need 2 × 3 = 6 Parts, and 6 at a rate of 4 gives 24.
            if (lPart > 0)   // 6 Parts at 4, saved with the rate and amount the formula rows got
                Assert.Equal(24, DocumentFormsFixture.Scalar("SELECT CAST(SUM(dAmount) AS bigint) FROM " + sItemTable + " WHERE iItemCode = " + lPart + " AND iDocNo = " + lDocNo));

            // Reopened by its number, in read mode.
            Form frmRead = Open(typeForm, lDocNo);
            DataGridView dgvRead = (DataGridView)Get(frmRead, sGrid);
            Assert.Equal("Widget", Convert.ToString(dgvRead.Rows[0].Cells[iProduct].FormattedValue));
            Assert.Equal(2.0, Convert.ToDouble(dgvRead.Rows[0].Cells[iQty].Value));
            frmRead.Close();
        }

        /// <summary>Batches on, a transfer of 3 of a batchable product saved, then edited: the batch dialog's B1 3 on its line
        /// is saved as 3 out of the default store and 3 into the destination, both on the line's SL, and stays so when edited again.</summary>
        [Fact]
        public void ABatchSplitOfAStockTransferIsSavedOutOfTheSourceAndIntoTheDestination()
        {
            DocumentFormsFixture.Exec("INSERT INTO Items (vItemFullName, vItemShortName, iItemUserGivenCode, iPGroupCode, iSGroupCode, iPUnitCode, iSUnitCode, dUnitConvFactor, bolStockable, bolPurDefaultUnitPrimary, bolSaleDefaultUnitPrimary, bolBatchEnabled)"
                + " VALUES (N'Batched Transfer', N'BTR', 9401, 1, 1, 1, 1, 1, 1, 1, 1, 1); IF NOT EXISTS (SELECT * FROM Location) INSERT INTO Location (vLocationName) VALUES (N'Godown')");
            long lItem = DocumentFormsFixture.Scalar("SELECT iItemCode FROM Items WHERE vItemShortName = N'BTR'");
            // The batched item gets 10 in stock at the default store and one batch B1.
            DocumentFormsFixture.Exec("INSERT INTO ItemOpening (iItemCode, iLocationID, dQtyPU) VALUES (" + lItem + ", NULL, 10); INSERT INTO ItemsBatch (iItemCode, vBatchName, vBarcode) VALUES (" + lItem + ", N'B1', N'BTR1')");
            long lBatch = DocumentFormsFixture.Scalar("SELECT iBatchID FROM ItemsBatch WHERE iItemCode = " + lItem);
            DocumentFormsFixture.Exec("INSERT INTO ItemBatchTransaction (iSL, iBatchID, iDocRowSL, dMainQty, iMainUnitCode, iAdjUnitCode, dTotalQtyPU, dRatePU, dRateSU, dAmount, vDocType, iDocIDRef, iShowDocID)"
                + " VALUES (1, " + lBatch + ", 1, 10, 1, 1, 10, 5, 5, 50, N'ProductBatchOpen', 0, 0)");   // B1's opening 10 at the default store
            WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductBatchEnabled = true;
            // InitSettings is called after the change so the settings are applied; the finally
            // block turns batches off the same way.
            WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.InitSettings();
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open(typeof(StockTransferDoc));
                    ((Button)Get(frm, "cmdAdd")).PerformClick();
                    Pump(300);
                    DataGridView dgv = (DataGridView)Get(frm, "dgvProducts");
                    int iQty = Col(frm, "colQty");
                    ((ComboBox)Get(frm, "cmbDestinationLocation")).SelectedIndex = 1;
                    dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[Col(frm, "colProduct")];
                    Pick(frm, "rcmbProducts", 0, "Batched Transfer");
                    WaitIdle(frm, "bgwLoadControlData");
                    Type(dgv, 0, iQty, "3");
                    ((Button)Get(frm, "cmdSave")).PerformClick();
                    Pump(500);
                    frm.Close();

                    // Reopened on the last transfer and edited: the line's quantity cell holds its (empty) batch split, which the
                    // batch dialog's OK fills.
                    frm = Open(typeof(StockTransferDoc));
                    ((Button)Get(frm, "cmdEdit")).PerformClick();
                    Pump(300);
                    dgv = (DataGridView)Get(frm, "dgvProducts");
                    // The as-cast gives null if the Tag holds anything else, and NotNull fails on
                    // that.
                    WELMERIO.Core.DocTran.ProductBatchTransaction pbt = dgv.Rows[0].Cells[iQty].Tag as WELMERIO.Core.DocTran.ProductBatchTransaction;
                    Assert.NotNull(pbt);
                    // A B1 row of 3 is added to the line's split, as the batch dialog's OK would
                    // add it.
                    pbt.BatchRows.Add(new WELMERIO.Data.Structure.BatchRow(0, lBatch, 1, "B1", "BTR1", "", 3, 0, 0, 5, 0, 15, 0, new string[0], new double[0], new string[0], new double[0]));
                    ((Button)Get(frm, "cmdSave")).PerformClick();
                    Pump(500);
                    frm.Close();

                    // Edited and saved once more as it is: the line is read back with its source's batch rows only.
                    frm = Open(typeof(StockTransferDoc));
                    ((Button)Get(frm, "cmdEdit")).PerformClick();
                    Pump(300);
                    ((Button)Get(frm, "cmdSave")).PerformClick();
                    Pump(500);
                    frm.Close();
                }
                Assert.Empty(lstDialogs);
                long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM InterStockTransferItems WHERE iItemCode = " + lItem);
                string sRows = "SELECT CAST(SUM(dTotalQtyPU) AS bigint) FROM ItemBatchTransaction WHERE vDocType = N'InterStockTransfer' AND iDocIDRef = " + lDocNo + " AND iDocRowSL = 1 AND iBatchID = " + lBatch;
                Assert.Equal(-3, DocumentFormsFixture.Scalar(sRows + " AND iLocationID IS NULL"));
                Assert.Equal(3, DocumentFormsFixture.Scalar(sRows + " AND iLocationID = (SELECT iDestinationLocationID FROM InterStockTransferDoc WHERE iDocNo = " + lDocNo + ")"));
            }
            finally
            {
                WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductBatchEnabled = false;
                WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.InitSettings();
            }
        }

        /// <summary>With the transaction period locked up to 30 June 2024, a document of April 2024 shows without Edit and Delete;
        /// moving on to one of March 2025 shows Edit again.</summary>
        [Theory]
        [InlineData("StockIssueVoucher", "IssueVoucherDoc", "iShowID, ")]
        [InlineData("StockTransferDoc", "InterStockTransferDoc", "")]
        public void EditShowsAgainOnADocumentAfterALockedOne(string sDocType, string sDocTable, string sShowID)
        {
            // IssueVoucherDoc needs an iShowID and gets 9001 and 9002; InterStockTransferDoc gets
            // none. April 2024 is before the lock date and March 2025 after it.
            DocumentFormsFixture.Exec("INSERT INTO " + sDocTable + " (" + sShowID + "vDocNo, dteDocDate) VALUES (" + (sShowID == "" ? "" : "9001, ") + "N'LOCK-1', '2024-04-02')");
            DocumentFormsFixture.Exec("INSERT INTO " + sDocTable + " (" + sShowID + "vDocNo, dteDocDate) VALUES (" + (sShowID == "" ? "" : "9002, ") + "N'LOCK-2', '2025-03-30')");
            WELMERIO.Core.SettingProvider.CachedCompanySetting cs = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default;
            cs.IsTransactionPeriodLockEnabled = true;
            cs.TransactionPeriodLockType = WELMERIO.Data.Structure.TranPeriodLockType.Date;
            cs.TransactionPeriodLockDate = new DateTime(2024, 6, 30);
            cs.InitSettings();
            try
            {
                using (StartDialogWatch())
                {
                    Form frm = Open(Array.Find(typeof(MainMDIForm).Assembly.GetTypes(), t => t.Name == sDocType && typeof(Form).IsAssignableFrom(t)));
                    Button cmdEdit = (Button)Get(frm, "cmdEdit");
                    // The window opens on the March 2025 document, which lies after the lock date,
                    // so Edit shows.
                    Assert.True(cmdEdit.Visible);
                    ((Button)Get(frm, "cmdGoPrev")).PerformClick();
                    Pump(300);
                    // The April 2024 document falls inside the locked period, so Edit is hidden.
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
                cs.IsTransactionPeriodLockEnabled = false;
                cs.InitSettings();
                // Both documents are found again by their LOCK- numbers and removed.
                DocumentFormsFixture.Exec("DELETE FROM " + sDocTable + " WHERE vDocNo LIKE N'LOCK-%'");
            }
        }

        /// <summary>A job process line begun on the new row and left with its quantity cleared and no product is dropped on save.</summary>
        [Fact]
        public void AJobProcessLineLeftWithItsQuantityClearedIsDroppedOnSave()
        {
            DocumentFormsFixture.Exec("INSERT INTO JobOrder (dteDocDate, dteDeliveryDate, iPartyID, dAmount) VALUES (GETDATE(), GETDATE(), " + fx.lPartyA + ", 10)");
            long lOrder = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM JobOrder");
            DocumentFormsFixture.Exec("INSERT INTO JobOrderItems (iDocNo, iSL, iItemCode, dQty, iUnitCode, dRate, dAmount, dNetQtyPU) VALUES (" + lOrder + ", 1, " + fx.lItem + ", 1, 1, 10, 10, 1)");
            using (StartDialogWatch())
            {
                Form frm = Open(typeof(JobProcessDoc));
                ((Button)Get(frm, "cmdAdd")).PerformClick();
                Pump(300);
                DataGridView dgv = (DataGridView)Get(frm, "dgvProducts");
                int iQty = Col(frm, "colQty");
                Pick(frm, "rcmbOrderNo", 0, string.Format("{0:'J'00000}", lOrder));
                dgv.CurrentCell = dgv.Rows[dgv.NewRowIndex].Cells[Col(frm, "colProduct")];
                Pick(frm, "rcmbProducts", 0, "Widget");
                WaitIdle(frm, "bgwLoadSelectedProduct");
                Type(dgv, 0, iQty, "2");
                // Typing an empty quantity on the new row begins a second line that has no
                // product.
                Type(dgv, dgv.NewRowIndex, iQty, "");
                // 3 rows: the Widget line, the empty line and the grid's new row.
                Assert.Equal(3, dgv.RowCount);
                ((Button)Get(frm, "cmdSave")).PerformClick();
                Pump(500);
                frm.Close();
            }
            Assert.Empty(lstDialogs);
            long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM JobOrderProcess WHERE iJODocNo = " + lOrder);
            // Only the Widget line is saved; the empty line is dropped.
            Assert.Equal(1, DocumentFormsFixture.Scalar("SELECT COUNT(*) FROM JobOrderProcessItems WHERE iDocNo = " + lDocNo));
        }

        /// <summary>Delete pressed on a voucher another user has removed meanwhile only warns that it does not exist; the window
        /// then goes on to the one before and deletes that.</summary>
        [Theory]
        [InlineData("StockIssueVoucher", "IssueVoucherDoc", "iShowID")]
        [InlineData("JobProcessDoc", "JobOrderProcess", "iDocNo")]
        public void ADeleteOfAVoucherRemovedMeanwhileLeavesTheWindowWorking(string sDocType, string sDocTable, string sOrder)
        {
            DocumentFormsFixture.Exec("INSERT INTO JobOrder (dteDocDate, dteDeliveryDate, iPartyID, dAmount) VALUES (GETDATE(), GETDATE(), " + fx.lPartyA + ", 10)");
            long lOrder = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM JobOrder");
            // The job order above is needed only for the job process rows; stock issues get their
            // own show numbers 9101 and 9102.
            for (int i = 1; i <= 2; i++)
                DocumentFormsFixture.Exec(sDocType == "StockIssueVoucher"
                    ? "INSERT INTO IssueVoucherDoc (iShowID, vDocNo, dteDocDate) VALUES (" + (9100 + i) + ", N'GONE-" + i + "', GETDATE())"
                    : "INSERT INTO JobOrderProcess (dteDocDate, iJODocNo) VALUES (GETDATE(), " + lOrder + ")");
            long lLast = DocumentFormsFixture.Scalar("SELECT MAX(" + sOrder + ") FROM " + sDocTable);
            // lBefore is the document just below the last one in the window's order column.
            long lBefore = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM " + sDocTable + " WHERE " + sOrder + " < " + lLast);
            using (StartDialogWatch())
            {
                Form frm = Open(Array.Find(typeof(MainMDIForm).Assembly.GetTypes(), t => t.Name == sDocType && typeof(Form).IsAssignableFrom(t)));
                // The open document is deleted behind the window, as another user would delete it.
                DocumentFormsFixture.Exec("DELETE FROM " + sDocTable + " WHERE " + sOrder + " = " + lLast);
                ((Button)Get(frm, "cmdDelete")).PerformClick();
                Pump(500);
                // Exactly one dialog must be recorded, the warning; the delete confirmation is
                // answered but not recorded.
                Assert.EndsWith(" does not exist", Assert.Single(lstDialogs));
                ((Button)Get(frm, "cmdGoPrev")).PerformClick();
                Pump(500);
                // The document's iDocNo is read from the number box's Tag.
                Assert.Equal(lBefore, Convert.ToInt64(((TextBox)Get(frm, "txtDocNo")).Tag));
                ((Button)Get(frm, "cmdDelete")).PerformClick();
                Pump(500);
                frm.Close();
            }
            // Still one dialog, so the second delete succeeded with no warning.
            Assert.Single(lstDialogs);
            Assert.Equal(0, DocumentFormsFixture.Scalar("SELECT COUNT(*) FROM " + sDocTable + " WHERE iDocNo = " + lBefore));
        }

        /// <summary>Multiple Party Receipts: an amount typed on the new row and the party chosen in its own combo make one cash book voucher.</summary>
        [Fact]
        public void AMultiplePartyReceiptTypedIntoTheGridIsSavedAsAVoucher()
        {
            using (StartDialogWatch())
            {
                // The window is shown directly, with no startup worker to wait for.
                Form frm = Show(new CashBookMultiParty(CashBookMultiParty.DocumentMode.MultiReceipt));
                DataGridView dgv = (DataGridView)Get(frm, "dgvParties");
                // Column 1 takes the amount; typing on the new row begins the line.
                Type(dgv, dgv.NewRowIndex, 1, "150");
                dgv.CurrentCell = dgv.Rows[0].Cells[0];
                Assert.True(dgv.BeginEdit(true));
                // The party column edits through a ComboBox, and the party is chosen by its item's
                // index.
                ComboBox cmbParty = (ComboBox)dgv.EditingControl;
                cmbParty.SelectedIndex = cmbParty.Items.IndexOf("Trader B");
                Assert.True(dgv.EndEdit());
                // The Save button sits inside a container, so the search goes one level down.
                foreach (Control c in frm.Controls)
                    foreach (Control b in c.Controls)
                        if (b.Text == "&Save") ((Button)b).PerformClick();
                Pump(500);
                frm.Close();
            }
            // The only dialog must report one voucher saved.
            Assert.EndsWith(": 1 voucher(s) saved", Assert.Single(lstDialogs));
            long lDocNo = DocumentFormsFixture.Scalar("SELECT MAX(iDocNo) FROM CashBookRows WHERE iLedgerID = " + fx.lPartyB);
            // The whole 150 must appear as the voucher's receive total.
            Assert.Equal(150, DocumentFormsFixture.Scalar("SELECT CAST(dReceiveTotal AS bigint) FROM CashBookDoc WHERE iDocNo = " + lDocNo));

            // The voucher reopens in the cash book window.
            lstDialogs.Clear();
            Form frmRead = Open(typeof(CashBookDocument), lDocNo);
            DataGridView dgvRead = (DataGridView)Get(frmRead, "dgvTransaction");
            Assert.Equal("Trader B", Convert.ToString(dgvRead.Rows[0].Cells[Col(frmRead, "colLedger")].FormattedValue));
            Assert.Equal(150.0, Convert.ToDouble(dgvRead.Rows[0].Cells[Col(frmRead, "colAmount")].Value));
            frmRead.Close();
        }
    }
}
