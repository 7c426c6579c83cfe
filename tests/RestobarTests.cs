/*
 * Tests two restobar windows by running their private handlers through reflection rather than
 * through clicks. ClickOKCountingMessages runs the table transfer dialog's OK handler while a
 * timer counts and closes each window that opens meanwhile. The service place test sends F3
 * through MainFormsTests.WithDialogsClosed, whose returned list is read as the dialogs seen. Both
 * tests check what the window showed and what state it is left in, not the database.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Data.Structure;
using WELMERIO.Module.Restobar;
using Xunit;

namespace WELMERIO.Tests
{
    public class RestobarTests
    {
        /// <summary>
        /// Runs the dialog's OK handler; every message box it raises is counted and closed.
        /// </summary>
        private static int ClickOKCountingMessages(Form dlg)
        {
            int iMessages = 0;
            // Windows already open before the call are remembered so they are neither counted nor
            // closed.
            HashSet<Form> frmsBefore = new HashSet<Form>();   // other tests' windows
            foreach (Form frm in Application.OpenForms) frmsBefore.Add(frm);
            // A WinForms timer ticks on this thread, so its Tick can only run while a message loop
            // is pumping, such as the modal loop of a box the handler shows; each box is then
            // counted and closed, which lets the handler go on.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // New windows are gathered first and closed afterwards, because closing a form
                // while enumerating Application.OpenForms would change the collection under the
                // loop.
                List<Form> frms = new List<Form>();
                foreach (Form frm in Application.OpenForms)
                {
                    if (frm != dlg && !frmsBefore.Contains(frm)) frms.Add(frm);
                }
                foreach (Form frm in frms)
                {
                    iMessages++;
                    frm.Close();
                }
            };
            timer.Start();
            try
            {
                // The handler is found by name; if no such method exists, GetMethod returns null
                // and the call throws. Any exception from the handler arrives wrapped in a
                // TargetInvocationException.
                dlg.GetType().GetMethod("cmdOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { dlg, EventArgs.Empty });
            }
            finally
            {
                // The timer is stopped in finally so it cannot close windows of a later test, even
                // when the handler throws.
                timer.Stop();
                timer.Dispose();
            }
            return iMessages;
        }

        [Fact]
        public void TableTransferIsRefusedOntoTheSameTableOrATableOfAnotherServicePlace()
        {
            // T1 and T3 carry 1 and T2 carries 2, the same number as the source's 1 given below,
            // so T2 is the table of another service place.
            using (TableTransferDialog dlg = new TableTransferDialog(new object[] { new MyItem("T1", 1), new MyItem("T2", 2), new MyItem("T3", 1) }, RestobarMode.Restaurant))
            {
                dlg.SetTableTransferMergeData("T1", "Hall", 1, true);
                ComboBox cmbTableRef = (ComboBox)dlg.Controls.Find("cmbTableRef", true)[0];

                // The source table itself, typed in another case, is refused before any database work.
                cmbTableRef.Text = " t1 ";
                Assert.Equal(1, ClickOKCountingMessages(dlg));

                // A table of another service place is refused as well.
                cmbTableRef.SelectedIndex = 1;
                Assert.Equal(1, ClickOKCountingMessages(dlg));

                // None means neither refusal closed the dialog with a result.
                Assert.Equal(DialogResult.None, dlg.DialogResult);
            }
        }

        [Fact]
        public void ServicePlaceMasterDeletesNothingForAUserWhoIsNotAnAdministrator()
        {
            // The log writes to a file in the temp folder, and the privilege object is made with
            // its parameterless constructor, which this test relies on as a user without
            // administrator rights.
            using (ServicePlaceMaster frm = new ServicePlaceMaster(new RLogHandler(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "RestobarTests.rvs"), "WELMERIO", "1.0"), new WELMERIO.Core.SettingProvider.UserPrivilege()))
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                // The columns copy the grid's source, so that a selected row exists for F3 to act
                // on.
                foreach (string sCol in new[] { "Place", "Charge", "Ledger", "LID", "SID" }) dt.Columns.Add(sCol);
                dt.Rows.Add("Hall", "0.00", "Service Charge", "1", "1");
                Button cmdDelete = (Button)frm.GetType().GetField("cmdDelete", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                List<string> seen = MainFormsTests.WithDialogsClosed(frm, () =>
                {
                    frm.CreateControl();
                    DataGridView grid = ((WELMERIO.Controls.Custom.SearchGridView)frm.GetType().GetField("searchView", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm)).DataGridViewControl;
                    // Without a BindingContext, an unshown DataGridView makes no rows from its
                    // DataSource, and Rows[0] would not exist.
                    grid.BindingContext = new BindingContext();
                    grid.DataSource = dt;
                    grid.Rows[0].Selected = true;
                    // F3 on the selected row
                    frm.GetType().GetMethod("Form_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, new KeyEventArgs(Keys.F3) });
                });
                // No "Are you sure to delete" question: the delete never starts, and the Delete button that F2 shows is off.
                Assert.Empty(seen);
                // Disabled means F2's Delete button cannot start the delete either.
                Assert.False(cmdDelete.Enabled);
            }
        }
    }
}
