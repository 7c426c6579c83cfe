/*
 * Drives master windows and dialogs of the desktop application through their real controls inside
 * xUnit tests that share MainFormsFixture's company database. Each test builds a window, shows it,
 * and clicks or types through its controls, often inside MainFormsTests.WithDialogsClosed. It then
 * checks control state, or rows read back from the database with Scalar. Some tests first insert
 * their own rows with Execute so the window has data to list; each test uses its own names, and
 * the shown code never deletes these rows. Private controls are reached by name, and FindButton
 * searches nested containers for a button by its exact caption.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Forms;
using WELMERIO.Shared.SQLClient;
using Xunit;
using static WELMERIO.Tests.MainFormsTests;

namespace WELMERIO.Tests
{
    /// <summary>
    /// IClassFixture makes xUnit create one MainFormsFixture and share it across these tests; the
    /// constructor ignores the instance because the tests reach the database only through the
    /// static MainFormsFixture.DbName.
    /// </summary>
    public class MasterFormsTests : IClassFixture<MainFormsFixture>
    {
        public MasterFormsTests(MainFormsFixture fx) { }


        /// <summary>
        /// Opens a connection to the fixture's company database for a single statement and disposes
        /// it when the statement is done; tests use it to seed rows that a window must find when it
        /// loads.
        /// </summary>
        static void Execute(string sql)
        {
            using (DBH dbh = new DBH(true, MainFormsFixture.DbName)) dbh.ExecuteNonQuery(sql, true);
        }

        /// <summary>
        /// Depth-first search: each direct child is checked, then searched recursively before the
        /// next sibling, and the first match or null is returned. The caption must match exactly,
        /// including the ampersand mnemonic marker, e.g. "&amp;Close" and not "Close".
        /// </summary>
        private static Button FindButton(Control parent, string sText)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Text == sText) return b;
                Button found = FindButton(c, sText);
                if (found != null) return found;
            }
            return null;
        }

        // The POS negative-stock question lets the bill be saved only on an explicit Yes.
        [Fact]
        public void DataDialogBoxYesNoAnswersYesOnlyOnYes()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Product");
            dt.Columns.Add("Balance");
            dt.Rows.Add("Widget", "-2");
            // Each answer runs on a fresh dialog, so a dialog that returns Yes for any button
            // fails on the No pass.
            foreach (var answer in new[] { new { Text = "&Yes", Result = DialogResult.Yes }, new { Text = "&No", Result = DialogResult.No } })
            {
                // DataFillColumnIndex 1 is the Balance column of dt; with ButtonType.Yes_No the
                // dialog must build no OK button, which the first assert checks.
                using (DataDialogBox dlg = new DataDialogBox("The operation causing NEGATIVE STOCK!", dt,
                    DataDialogBox.MessageType.Warning, DataDialogBox.ButtonType.Yes_No, false, false) { DataFillColumnIndex = 1 })
                {
                    dlg.Show();
                    Assert.Null(FindButton(dlg, "&OK"));
                    // If the caption is missing, FindButton returns null and the test fails with a
                    // NullReferenceException rather than an assertion message.
                    FindButton(dlg, answer.Text).PerformClick();
                    Assert.Equal(answer.Result, dlg.DialogResult);
                }
            }
        }

        // A name master opened in the main window, as its menu opens it: its Close button closes it.
        [Fact]
        public void NameMasterCloseButtonClosesTheWindow()
        {
            using (Form frmMain = new Form() { IsMdiContainer = true })
            {
                frmMain.Show();
                // Setting MdiParent before Show makes the form a child of the container; a form
                // shown non-modally is disposed when it closes, so IsDisposed tells whether Close
                // really ran.
                UnitMasterForm frm = new UnitMasterForm() { MdiParent = frmMain };
                frm.Show();
                Pump(300);
                FindButton(frm, "&Close").PerformClick();
                Pump(300);
                Assert.True(frm.IsDisposed);
            }
        }

        // HSN / SAC Master in a new company: the chapter list is there, so the entry form can be used.
        [Fact]
        public void HSNSACMasterHasTheChapterListInANewCompany()
        {
            using (HSNSACMaster frm = new HSNSACMaster())
            {
                List<string> seen = MainFormsTests.WithDialogsClosed(frm, () => { frm.Show(); Pump(500); });
                Assert.Empty(seen);
                // Only the presence of items is checked, so any non-empty chapter list passes; no
                // item has to be selected.
                Assert.NotEmpty(F<ComboBox>(frm, "cmbHSNChapter").Items);
                Assert.True(F<Control>(frm, "cmdSave").Enabled);
            }
        }

        // GST Tax Rule Master, a new HSN code: the HSN / SAC Master opens with the code typed there.
        [Fact]
        public void HSNSACMasterOpensWithTheCodeItIsGiven()
        {
            // The check runs after Show and the load that follows it, so a load that clears or
            // overwrites txtHSNCode fails the test; the bool argument's effect is not checked
            // here.
            using (HSNSACMaster frm = new HSNSACMaster(true, "8471"))
            {
                List<string> seen = MainFormsTests.WithDialogsClosed(frm, () => { frm.Show(); Pump(500); });
                Assert.Empty(seen);
                Assert.Equal("8471", F<TextBox>(frm, "txtHSNCode").Text);
            }
        }

        // Product master: the group picked in the group picker's list becomes the product's group.
        [Fact]
        public void ProductMasterTakesTheGroupPickedFromItsList()
        {
            // The new group's iPGroupCode is not given here; the final assert reads it back from
            // the database instead of assuming a value.
            Execute("INSERT INTO PGroup (vPGroupName, bolPurchase, bolSale, bolFormula) VALUES (N'Picked Group', 1, 1, 0)");
            using (ProductMasterForm frm = new ProductMasterForm())
            {
                RComboBox rcmb = F<RComboBox>(frm, "rcmbProductGroupFilter");
                List<string> seen = MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(500);
                    // The dropdown is never opened: the test marks the wanted row in the picker's
                    // own grid and calls ListSelected_infc_Selection directly with that grid.
                    DataGridView dgvList = rcmb.DataGridsObject;
                    // Every other row is explicitly deselected, so a row already selected by the
                    // load cannot be the one taken; only the first cell is compared with the name.
                    foreach (DataGridViewRow row in dgvList.Rows) row.Selected = Convert.ToString(row.Cells[0].Value) == "Picked Group";
                    rcmb.ListSelected_infc_Selection(dgvList, EventArgs.Empty);
                });
                Assert.Empty(seen);
                Assert.Equal("Picked Group", rcmb.Text1);
                // Text2 must hold the group code as text, e.g. a code of 7 must give "7".
                Assert.Equal(Convert.ToString(Scalar("SELECT iPGroupCode FROM PGroup WHERE vPGroupName = N'Picked Group'")), rcmb.Text2);
            }
        }

        // Template Field: a field typed into the grid's new row is saved with the template.
        [Fact]
        public void TemplateFieldSavesAFieldTypedIntoTheGrid()
        {
            Execute("INSERT INTO TempleteMap (vTempleteName) VALUES (N'Typed Template')");
            using (TemplateFieldMasterForm frm = new TemplateFieldMasterForm())
            {
                MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(500);
                    ComboBox cmbTemplate = F<ComboBox>(frm, "cmbTemplate");
                    // FindStringExact returns -1 when the name is missing, which leaves no
                    // template selected; the final count is then 0 and the test fails.
                    cmbTemplate.SelectedIndex = cmbTemplate.FindStringExact("Typed Template");
                    DataGridView dgv = F<DataGridView>(frm, "dgvFields");
                    dgv.Focus();
                    // The cell is taken at NewRowIndex and written through the editing control as
                    // typing would write it; EndEdit commits the text, so the grid holds a real
                    // row before Save is clicked.
                    dgv.CurrentCell = dgv[0, dgv.NewRowIndex];
                    dgv.BeginEdit(true);
                    dgv.EditingControl.Text = "Colour";
                    dgv.EndEdit();
                    FindButton(frm, "&Save").PerformClick();
                    Pump(300);
                });
            }
            // Checked in the database after the form is disposed: exactly one matching field row
            // must exist, so a save that writes the field twice also fails.
            Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM TempleteField AS F INNER JOIN TempleteMap AS M ON F.iTempleteID = M.iTempleteID "
                + "WHERE F.vFieldLableText = N'Colour' AND M.vTempleteName = N'Typed Template'")));
        }

        // Regional Tax: Load lists the province's tax types (its query converts the tax type IDs to bits).
        [Fact]
        public void RegionalTaxLoadListsTheProvincesTaxTypes()
        {
            using (RegionalTaxType frm = new RegionalTaxType())
            {
                List<string> seen = MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(500);
                    F<Button>(frm, "cmdLoad").PerformClick();
                    Pump(500);
                });
                Assert.Empty(seen);
                // The new-row placeholder is excluded, so only rows filled by Load are counted.
                Assert.Equal(8, F<DataGridView>(frm, "dgvTaxType").Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
            }
        }

        // Discount Setup: a date typed into the grid's new row ends (Tab) with the focus kept in the grid;
        // the product group picker above it is not entered (Mono took the editing control out while it was active).
        [Fact]
        public void DiscountMasterKeepsTheFocusInTheGridWhenATypedCellEnds()
        {
            using (DiscountMaster frm = new DiscountMaster(DiscountMaster.Mode.ProductGroup, DiscountMaster.Operation.Sale))
            {
                RComboBox rcmb = F<RComboBox>(frm, "rcmbProductGroup");
                bool bolPickerEntered = false;
                MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.Show();
                    Pump(500);
                    while (F<System.ComponentModel.BackgroundWorker>(frm, "bgwStartupInit").IsBusy) Pump(50);
                    DataGridView dgvList = rcmb.DataGridsObject;
                    foreach (DataGridViewRow row in dgvList.Rows) row.Selected = Convert.ToString(row.Cells[0].Value) == "General";
                    rcmb.ListSelected_infc_Selection(dgvList, EventArgs.Empty);
                    Pump(300);
                    // The Enter handler is attached only after the group is picked, so only an
                    // entry during the later grid edit sets the flag.
                    rcmb.Enter += delegate { bolPickerEntered = true; };
                    DataGridView dgv = F<DataGridView>(frm, "dgvGrid");
                    dgv.Focus();
                    // The start date column is found through its column object's Index rather than
                    // a fixed number, so reordering the columns does not move the edit.
                    dgv.CurrentCell = dgv[F<DataGridViewColumn>(frm, "colStartDate").Index, dgv.NewRowIndex];
                    dgv.BeginEdit(true);
                    dgv.EditingControl.Text = "01/05/2026";
                    dgv.EndEdit();
                    Pump(300);
                });
                Assert.False(bolPickerEntered);
            }
        }

        // Party Master: the party list's columns fill the list (Mono shared the width with the hidden columns).
        [Fact]
        public void PartyMasterListColumnsFillTheList()
        {
            using (PartyMasterForm frm = new PartyMasterForm())
            {
                MainFormsTests.WithDialogsClosed(frm, () => { frm.Show(); Pump(500); });
                // dgvLedgers is a private field declared on LedgerMasterBase, so it is looked up
                // on that type: GetField with NonPublic does not return private fields of base
                // classes.
                DataGridView dgv = (DataGridView)typeof(LedgerMasterBase).GetField("dgvLedgers", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                int iWidth = dgv.Columns.Cast<DataGridViewColumn>().Where(col => col.Visible).Sum(col => col.Width);
                // Visible column widths must cover at least nine tenths of the client width in
                // integer math, e.g. a client width of 805 needs at least 724. On failure the
                // message shows both widths.
                Assert.True(iWidth >= dgv.ClientSize.Width * 9 / 10, iWidth + " of " + dgv.ClientSize.Width);
            }
        }

        // Application Configuration: each Tran Period Lock caption shows with its input, none without one.
        [Fact]
        public void ConfigurationDialogShowsTranPeriodLockCaptionsWithTheirInputs()
        {
            using (ConfigurationDialog dlg = new ConfigurationDialog())
            {
                MainFormsTests.WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(500);
                    TabPage tp = F<TabPage>(dlg, "tpTransaction");
                    ((TabControl)tp.Parent).SelectedTab = tp;
                    Dictionary<string, Control> inputs = new Dictionary<string, Control>
                    {
                        { "Tran Period Lock Type", F<Control>(dlg, "cmbTranPeriodLockType") },
                        { "Tran Period Lock Date", F<Control>(dlg, "dteTranPeriodLockDate") },
                        { "Tran Period Lock Days", F<Control>(dlg, "numudTranPeriodLockDays") }
                    };
                    // Captions are found by their text among the labels of the tab's first child
                    // container only; the count check proves all three were found there.
                    List<Label> captions = tp.Controls[0].Controls.OfType<Label>().Where(lbl => inputs.ContainsKey(lbl.Text)).ToList();
                    Assert.Equal(3, captions.Count);
                    // Both lock states are tried, and in each one every caption must match its own
                    // input's visibility, so the test does not fix which inputs a lock type shows.
                    foreach (bool bolLock in new[] { false, true })
                    {
                        F<CheckBox>(dlg, "chkEnableTranPeriodLock").Checked = bolLock;
                        foreach (Label lbl in captions) Assert.Equal(inputs[lbl.Text].Visible, lbl.Visible);
                    }
                });
            }
        }

        // Application Configuration: Market Price can be chosen as the stock valuation (the Market Price master needs it).
        [Fact]
        public void ConfigurationDialogSavesMarketPriceValuation()
        {
            using (ConfigurationDialog dlg = new ConfigurationDialog())
            {
                List<string> seen = MainFormsTests.WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(500);
                    ComboBox cmb = F<ComboBox>(dlg, "cmbStockValuationMethod");
                    // If Market Price is not in the list, SelectedIndex becomes -1 and the setting
                    // read at the end differs.
                    cmb.SelectedIndex = cmb.FindStringExact("Market Price");
                    F<Button>(dlg, "cmdOK").PerformClick();
                    Pump(300);
                });
                Assert.Empty(seen);
            }
            // Both setting layers are reloaded from the database after the dialog is disposed, raw
            // first and then cached, so the value compared is the saved one.
            RawCompanySetting.Setting.InitSettings();
            CachedCompanySetting.Default.InitSettings();
            Assert.Equal("Market Price", CachedCompanySetting.Default.StockValuationMethod);
        }

        // The column choice of a grid: a tick still being edited in the list counts when OK is clicked.
        [Fact]
        public void FieldSelectionDialogKeepsATickStillBeingEdited()
        {
            // A single field, Rate, starts unticked; the dialog edits fdData, which is read back
            // after OK.
            FieldSelectionDialog.FieldData fdData = new FieldSelectionDialog.FieldData();
            fdData.Add("Rate", false);
            using (FieldSelectionDialog dlg = new FieldSelectionDialog("Configure visibility of grid columns", "Columns", "Visible", fdData))
            {
                dlg.Show();
                DataGridView dgv = F<DataGridView>(dlg, "dgvData");
                dgv.CurrentCell = dgv[F<DataGridViewColumn>(dlg, "colCheck1").Index, 0];
                // BeginEdit and EditingCellFormattedValue leave the tick pending, and
                // NotifyCurrentCellDirty only marks the cell dirty. OK is clicked without EndEdit,
                // so the tick reaches fdData only if the OK handler commits the pending edit.
                dgv.BeginEdit(false);
                ((DataGridViewCheckBoxCell)dgv.CurrentCell).EditingCellFormattedValue = true;
                dgv.NotifyCurrentCellDirty(true);
                F<Button>(dlg, "cmdOK").PerformClick();
                Assert.Equal(DialogResult.OK, dlg.DialogResult);
                Assert.True(fdData.GetCheck1ValueByRowIndex(0));
            }
        }

        // The tender dialog of a bill: a zero bill is refused where the company doesn't allow one, and the cash
        // received typed by the cashier is still there.
        [Fact]
        public void TenderDialogRefusesAZeroBillAndKeepsTheCashReceived()
        {
            // The ledger table has its columns but no rows.
            DataTable dtLedgers = new DataTable();
            dtLedgers.Columns.Add("Ledger");
            dtLedgers.Columns.Add("Type");
            dtLedgers.Columns.Add("ID", typeof(long));
            using (TenderDialog dlg = new TenderDialog())
            {
                dlg.SetDialogData(dtLedgers, "Cash", "Cash", 2, 0, "Save", Keys.F11, null, false);
                List<string> seen = WithDialogsClosed(dlg, () =>
                {
                    dlg.Show();
                    Pump(200);
                    F<Control>(dlg, "numAmountReceived").Text = "50.00";
                    F<Button>(dlg, "cmdSavePrint").PerformClick();
                    Pump(500);
                });
                // Exactly one dialog must appear for the refusal. A DialogResult other than OK
                // means the tender did not complete. The received amount must still read 50.00 as
                // typed, not be reset by the refusal.
                Assert.Single(seen);
                Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
                Assert.Equal("50.00", F<Control>(dlg, "numAmountReceived").Text);
            }
        }
    }
}
