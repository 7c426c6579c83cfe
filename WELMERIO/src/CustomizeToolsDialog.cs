/*
 * Lets the user choose and order the tools shown on the toolbar by moving entries between an
 * available list and a selected list, then stores both choices as backtick-joined tag strings. The
 * constructor fills a hidden master list with every tool and its numeric tag. Loading and reset
 * both go through InitToolItems, which merges the stored user lists with the program defaults and
 * clones master entries into the two visible lists. Add, Remove and the move buttons edit only the
 * visible lists and raise the changed flag. OK reads both lists back in display order, updates the
 * current user in memory and writes the result to the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms
{
    public partial class CustomizeToolsDialog : FormExtended
    {
        /// <summary>
        /// Raised by every edit and by reset. While it stays false, OK closes without touching the
        /// current user or the database.
        /// </summary>
        bool bolDataChanged;

        public CustomizeToolsDialog()
        {
            InitializeComponent();

            // Images are registered under keys here so that the master items below, which name
            // their icon by key, find it in the image list shared by all three list views.
            imgLstSmall.Images.Add("CashBook16", Properties.Resources.CashBook16);
            imgLstSmall.Images.Add("Purchase16", Properties.Resources.Purchase16);
            imgLstSmall.Images.Add("PurchaseReturn16", Properties.Resources.PurchaseReturn16);
            imgLstSmall.Images.Add("Sale16", Properties.Resources.Sale16);
            imgLstSmall.Images.Add("SaleReturn16", Properties.Resources.SaleReturn16);
            imgLstSmall.Images.Add("Journal16", Properties.Resources.Journal16);
            imgLstSmall.Images.Add("StockIssue16", Properties.Resources.StockIssue16);
            imgLstSmall.Images.Add("StockTransfer16", Properties.Resources.StockTransfer16);
            imgLstSmall.Images.Add("ProdCon16", Properties.Resources.ProdCon16);
            imgLstSmall.Images.Add("JobReceive16", Properties.Resources.JobReceive16);
            imgLstSmall.Images.Add("JobProcess16", Properties.Resources.JobProcess16);
            imgLstSmall.Images.Add("Ledger16", Properties.Resources.Ledger16);
            imgLstSmall.Images.Add("Party16", Properties.Resources.Party16);
            imgLstSmall.Images.Add("Agent16", Properties.Resources.Agent16);
            imgLstSmall.Images.Add("CostCenter16", Properties.Resources.CostCenter16);
            imgLstSmall.Images.Add("Product16", Properties.Resources.Product16);
            imgLstSmall.Images.Add("ProductGroup16", Properties.Resources.ProductGroup16);
            imgLstSmall.Images.Add("ProductCategory16", Properties.Resources.ProductCategory16);
            imgLstSmall.Images.Add("Formula16", Properties.Resources.Formula16);
            imgLstSmall.Images.Add("Unit16", Properties.Resources.Unit16);
            imgLstSmall.Images.Add("ListBlue16", Properties.Resources.ListBlue16);
            imgLstSmall.Images.Add("Report16", Properties.Resources.Report16);
            imgLstSmall.Images.Add("Debtor16", Properties.Resources.Debtor16);
            imgLstSmall.Images.Add("Creditor16", Properties.Resources.Creditor16);
            imgLstSmall.Images.Add("ProductQuery16", Properties.Resources.ProductQuery16);
            imgLstSmall.Images.Add("Trial16", Properties.Resources.Trial16);
            imgLstSmall.Images.Add("FrontDesk16", Properties.Resources.FrontDesk16);
            imgLstSmall.Images.Add("Restaurant16", Properties.Resources.Restaurant16);
            imgLstSmall.Images.Add("Bar16", Properties.Resources.Bar16);
            imgLstSmall.Images.Add("POS16", Properties.Resources.POS16);

            // Separator entry with tag 0. Add and Remove treat tag 0 specially: it can be placed
            // in the selected list any number of times, and it is discarded rather than returned
            // when removed.
            ListViewItem lviSep = new ListViewItem("––––––––––––––––––––––––");
            lviSep.ForeColor = System.Drawing.Color.SteelBlue;
            lviSep.Tag = 0;
            lstViewAll.Items.Add(lviSep);

            // Tags 1 to 33 are the identifiers held in the saved strings. The order of this list
            // does not decide display order, which comes from the stored strings. Several tools
            // share an icon, for example the reports all use Report16.
            lstViewAll.Items.Add("Purchase", "Purchase16").Tag = 1;
            lstViewAll.Items.Add("Prod.-Consumption", "ProdCon16").Tag = 2;
            lstViewAll.Items.Add("Unit of Measurement", "Unit16").Tag = 3;
            lstViewAll.Items.Add("Product Group", "ProductGroup16").Tag = 4;
            lstViewAll.Items.Add("Product Category", "ProductCategory16").Tag = 5;
            lstViewAll.Items.Add("Product Master", "Product16").Tag = 6;
            lstViewAll.Items.Add("Cash / Bank Report", "Report16").Tag = 7;
            lstViewAll.Items.Add("Debtors / Creditors", "Party16").Tag = 8;
            lstViewAll.Items.Add("Sale", "Sale16").Tag = 9;
            lstViewAll.Items.Add("Sale Report", "Report16").Tag = 10;
            lstViewAll.Items.Add("Purchase Report", "Report16").Tag = 11;
            lstViewAll.Items.Add("Debtors / Creditors Report", "Report16").Tag = 12;
            lstViewAll.Items.Add("Job Receive", "JobReceive16").Tag = 13;
            lstViewAll.Items.Add("Job Process", "JobProcess16").Tag = 14;
            lstViewAll.Items.Add("Production Formula", "Formula16").Tag = 15;
            lstViewAll.Items.Add("General Ledger", "Ledger16").Tag = 16;
            lstViewAll.Items.Add("Product Opening", "ListBlue16").Tag = 17;
            lstViewAll.Items.Add("Sale Return", "SaleReturn16").Tag = 18;
            lstViewAll.Items.Add("Cash Book", "CashBook16").Tag = 19;
            lstViewAll.Items.Add("Debtors Query", "Debtor16").Tag = 20;
            lstViewAll.Items.Add("Creditors Query", "Creditor16").Tag = 21;
            lstViewAll.Items.Add("Purchase Return", "PurchaseReturn16").Tag = 22;
            lstViewAll.Items.Add("Journal", "Journal16").Tag = 23;
            lstViewAll.Items.Add("Stock Transfer", "StockTransfer16").Tag = 24;
            lstViewAll.Items.Add("Trial Balance", "Trial16").Tag = 25;
            lstViewAll.Items.Add("Stock Query", "ProductQuery16").Tag = 26;
            lstViewAll.Items.Add("FrontDesk Transaction", "FrontDesk16").Tag = 27;
            lstViewAll.Items.Add("Restaurant Transaction", "Restaurant16").Tag = 28;
            lstViewAll.Items.Add("Bar Transaction", "Bar16").Tag = 29;
            lstViewAll.Items.Add("Stock Issue", "StockIssue16").Tag = 30;
            lstViewAll.Items.Add("Agent Ledger", "Agent16").Tag = 31;
            lstViewAll.Items.Add("Cost Center", "CostCenter16").Tag = 32;
            lstViewAll.Items.Add("Point of Sale", "POS16").Tag = 33;
        }

        /// <summary>
        /// InitToolItems logs its own exceptions without showing them, so this handler only reports
        /// errors raised while the two arguments are read from the current user. The wait cursor is
        /// restored in finally whatever happens.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                InitToolItems(Program.CurrentUser.SelectedToolbars, Program.CurrentUser.UnselectedToolbars);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Searches the hidden master list in order, comparing each tag's text, so "7" finds Cash /
        /// Bank Report while "07" finds nothing. A clone is returned because a ListViewItem can
        /// belong to only one ListView. Null means the tag is unknown, and callers skip it.
        /// </summary>
        private ListViewItem GetNewLVIByTag(string sTag)
        {
            foreach (ListViewItem lviCurrent in lstViewAll.Items)
            {
                if (lviCurrent.Tag.ToString() == sTag)
                    return (ListViewItem)lviCurrent.Clone();
            }
            return null;
        }

        /// <summary>
        /// A copy of the item for the other list, not selected there. Mono's Clone copies the
        /// selection, and its ListView throws when a selected item is added beyond the rows it
        /// has laid out.
        /// </summary>
        private static ListViewItem CloneUnselected(ListViewItem lvi)
        {
            ListViewItem lviClone = (ListViewItem)lvi.Clone();
            lviClone.Selected = false;
            return lviClone;
        }

        /// <summary>
        /// Rebuilds both visible lists from two backtick-joined tag strings, topped up with the
        /// program defaults. Example: selected "9`1", unselected "3", default selected "9`6" and
        /// default unselected "3`5`6" give selected 9, 1, 6 and available 3, 5. Tag 6 is not added
        /// twice because the second loop also checks the selected list.
        /// </summary>
        private void InitToolItems(string sSelectedTools, string sUnSelectedTools)
        {
            try
            {
                char[] aSeparator = new char[] { '`' };
                string[] aTools;
                List<string> lstSelectedTools = new List<string>();
                List<string> lstUnSelectedTools = new List<string>();
                // Both lists are emptied first, so reset replaces their contents rather than
                // appending. If a split below throws, for instance on a null string, the lists
                // stay empty and the error is only logged.
                lstViewCommands.Items.Clear();
                lstViewSelCommands.Items.Clear();

                // RemoveEmptyEntries drops the empty parts left by doubled or trailing backticks.
                aTools = sSelectedTools.Split(aSeparator, StringSplitOptions.RemoveEmptyEntries);
                lstSelectedTools.AddRange(aTools);

                aTools = sUnSelectedTools.Split(aSeparator, StringSplitOptions.RemoveEmptyEntries);
                lstUnSelectedTools.AddRange(aTools);

                // A default tool missing from both stored strings is appended after the user's own
                // order, so it still appears without disturbing that order.
                aTools = Program.DefaultSelectedToolBarItemList.Split(aSeparator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < aTools.Length; i++)
                {
                    if (!lstSelectedTools.Contains(aTools[i]) && !lstUnSelectedTools.Contains(aTools[i]))
                        lstSelectedTools.Add(aTools[i]);
                }

                aTools = Program.DefaultUnSelectedToolBarItemList.Split(aSeparator, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < aTools.Length; i++)
                {
                    if (!lstUnSelectedTools.Contains(aTools[i]) && !lstSelectedTools.Contains(aTools[i]))
                        lstUnSelectedTools.Add(aTools[i]);
                }

                // Duplicates are kept. Each occurrence of "0" yields its own separator, and any
                // other repeated tag also yields repeated rows.
                for (int i = 0; i < lstSelectedTools.Count; i++)
                {
                    ListViewItem lvi = GetNewLVIByTag(lstSelectedTools[i]);
                    if (lvi != null)
                    {
                        lvi.BackColor = System.Drawing.SystemColors.Control;
                        lstViewSelCommands.Items.Add(lvi);
                    }
                }

                for (int i = 0; i < lstUnSelectedTools.Count; i++)
                {
                    ListViewItem lvi = GetNewLVIByTag(lstUnSelectedTools[i]);
                    if (lvi != null)
                    {
                        lvi.BackColor = System.Drawing.SystemColors.Control;
                        lstViewCommands.Items.Add(lvi);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbMessage.AppendLine();
                    sbMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Moves the single selected available tool to the end of the selected list. A separator is
        /// copied and left in place, so the available list keeps offering it.
        /// </summary>
        private void cmdAdd_Click(object sender, EventArgs e)
        {
            if (lstViewCommands.SelectedItems.Count == 1)
            {
                // Equals(0) compares against a boxed int, so it matches the integer tag set in the
                // constructor but would not match a string "0".
                if (lstViewCommands.SelectedItems[0].Tag.Equals(0))
                    lstViewSelCommands.Items.Add(CloneUnselected(lstViewCommands.SelectedItems[0]));
                else
                {
                    lstViewSelCommands.Items.Add(CloneUnselected(lstViewCommands.SelectedItems[0]));
                    lstViewCommands.SelectedItems[0].Remove();
                }
                bolDataChanged = true;
            }
        }

        /// <summary>
        /// The reverse of Add: an ordinary tool goes back to the end of the available list, while a
        /// separator is simply deleted and not copied back.
        /// </summary>
        private void cmdRemove_Click(object sender, EventArgs e)
        {
            if (lstViewSelCommands.SelectedItems.Count == 1)
            {
                if (lstViewSelCommands.SelectedItems[0].Tag.Equals(0))
                    lstViewSelCommands.SelectedItems[0].Remove();
                else
                {
                    lstViewCommands.Items.Add(CloneUnselected(lstViewSelCommands.SelectedItems[0]));
                    lstViewSelCommands.SelectedItems[0].Remove();
                }
                bolDataChanged = true;
            }
        }

        /// <summary>
        /// Swaps the selected entry with the one above by exchanging their image key, text, colour
        /// and tag rather than moving the items. Example: with selected tags 9, 0, 1 and index 2
        /// selected, index 2 takes the separator and index 1 takes Purchase, giving 9, 1, 0. Index
        /// 1 is then selected, so the selection follows the moved tool. The index check stops the
        /// top row from moving.
        /// </summary>
        private void cmdMoveUp_Click(object sender, EventArgs e)
        {
            if (lstViewSelCommands.SelectedItems.Count == 1 && lstViewSelCommands.SelectedItems[0].Index != 0)
            {
                lstViewSelCommands.BeginUpdate();
                ListViewItem lviSelected = lstViewSelCommands.SelectedItems[0];
                // The clone keeps the selected entry's values before the neighbour's values
                // overwrite them.
                ListViewItem lviTemp = (ListViewItem)lviSelected.Clone();
                ListViewItem lviNext = lstViewSelCommands.Items[lviSelected.Index - 1];
                lviSelected.ImageKey = lviNext.ImageKey;
                lviSelected.Text = lviNext.Text;
                lviSelected.ForeColor = lviNext.ForeColor;
                lviSelected.Tag = lviNext.Tag;
                lviNext.ImageKey = lviTemp.ImageKey;
                lviNext.Text = lviTemp.Text;
                lviNext.ForeColor = lviTemp.ForeColor;
                lviNext.Tag = lviTemp.Tag;
                lstViewSelCommands.EndUpdate();
                lviNext.Selected = true;
                bolDataChanged = true;
            }
        }

        /// <summary>
        /// Mirror of cmdMoveUp using the row below. The check against Count - 1 stops the last row,
        /// and an empty list fails the Count == 1 test first.
        /// </summary>
        private void cmdMoveDown_Click(object sender, EventArgs e)
        {
            if (lstViewSelCommands.SelectedItems.Count == 1 && lstViewSelCommands.SelectedItems[0].Index < (lstViewSelCommands.Items.Count - 1))
            {
                lstViewSelCommands.BeginUpdate();
                ListViewItem lviSelected = lstViewSelCommands.SelectedItems[0];
                ListViewItem lviTemp = (ListViewItem)lviSelected.Clone();
                ListViewItem lviNext = lstViewSelCommands.Items[lviSelected.Index + 1];
                lviSelected.ImageKey = lviNext.ImageKey;
                lviSelected.Text = lviNext.Text;
                lviSelected.ForeColor = lviNext.ForeColor;
                lviSelected.Tag = lviNext.Tag;
                lviNext.ImageKey = lviTemp.ImageKey;
                lviNext.Text = lviTemp.Text;
                lviNext.ForeColor = lviTemp.ForeColor;
                lviNext.Tag = lviTemp.Tag;
                lstViewSelCommands.EndUpdate();
                lviNext.Selected = true;
                bolDataChanged = true;
            }
        }

        /// <summary>
        /// After confirmation, rebuilds both lists from the defaults alone. Nothing is saved until
        /// OK, so Cancel discards the reset.
        /// </summary>
        private void cmdReset_Click(object sender, EventArgs e)
        {
            if (Msg.AskQuestion("Are you sure to reset Tool Bar setting?") == DialogResult.Yes)
            {
                InitToolItems(Program.DefaultSelectedToolBarItemList, Program.DefaultUnSelectedToolBarItemList);
                bolDataChanged = true;
            }
        }

        /// <summary>
        /// Without any edit, the dialog closes without setting DialogResult and saves nothing.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!bolDataChanged)
            {
                Close();
                return;
            }
            // Tags of the available list are joined in display order. For example, tags 3 and 5
            // give "3`5" once the trailing backtick is cut. An empty list falls back to the
            // default string. The result is stored as UnselectedToolbars.
            string sSelected = "";
            for (int i = 0; i < lstViewCommands.Items.Count; i++)
                sSelected += lstViewCommands.Items[i].Tag.ToString() + "`";
            if (sSelected.Length > 0)
                sSelected = sSelected.Substring(0, sSelected.Length - 1);
            else
                sSelected = Program.DefaultUnSelectedToolBarItemList;
            Program.CurrentUser.UnselectedToolbars = sSelected;

            // Same join for the selected list, stored as SelectedToolbars. Both values are set on
            // the current user before the database write, so they remain there even if that write
            // fails.
            string sUnSelected = "";
            for (int i = 0; i < lstViewSelCommands.Items.Count; i++)
                sUnSelected += lstViewSelCommands.Items[i].Tag.ToString() + "`";
            if (sUnSelected.Length > 0)
                sUnSelected = sUnSelected.Substring(0, sUnSelected.Length - 1);
            else
                sUnSelected = Program.DefaultSelectedToolBarItemList;
            Program.CurrentUser.SelectedToolbars = sUnSelected;

            // Saving problems are reported or logged but never stop the dialog. Both the
            // connection-failure branch and the catch fall through to setting DialogResult to OK.
            using (DBH dbh = new DBH("Toolbar persistence Connection"))
            {
                try
                {
                    Exception excOpenConnection = null;
                    // A null connection means it could not be opened. The ref argument then
                    // carries the exception whose messages are logged.
                    if (dbh.GetConnection(ref excOpenConnection) == null)
                    {
                        MessageBox.Show("Toolbar setting persistence failed due to database error", Program.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(excOpenConnection.Message);
                        if (excOpenConnection.InnerException != null)
                        {
                            sbMessage.AppendLine();
                            sbMessage.AppendLine(excOpenConnection.InnerException.Message);
                        }
                        Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    }
                    else
                    {
                        // The administrator's choice is also stored as the default setup with an
                        // empty user ID. Every user's choice goes to that user's row, which sign-in
                        // reads.
                        if (Program.CurrentUser.UserID.Equals("Administrator"))
                        {
                            // The same command object runs twice, changing only the key and the
                            // value, so the stored procedure receives both lists under separate
                            // keys.
                            SqlCommand sqlCommand = new SqlCommand("SaveSetting");
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.Parameters.Add("@i_vSettingKey", System.Data.SqlDbType.VarChar, 100).Value = "ADMIN_TOOLBAR_SELECTED";
                            sqlCommand.Parameters.Add("@i_vSettingValue", System.Data.SqlDbType.VarChar, 255).Value = sUnSelected;
                            sqlCommand.Parameters.Add("@i_vUserID", System.Data.SqlDbType.VarChar, 15).Value = "";
                            dbh.ExecuteNonQuery(sqlCommand, true);
                            sqlCommand.Parameters["@i_vSettingKey"].Value = "ADMIN_TOOLBAR_UNSELECTED";
                            sqlCommand.Parameters["@i_vSettingValue"].Value = sSelected;
                            dbh.ExecuteNonQuery(sqlCommand, true);
                        }
                        // Both user columns are written in one statement, with the selected list
                        // going to vToolBarSelected and the available list going to
                        // vToolBarUnselected.
                        SqlCommand sqlUpdate = new SqlCommand("UPDATE Users SET vToolBarSelected = @vToolBarSelected, vToolBarUnselected = @vToolBarUnselected WHERE UPPER(vUserID)=@vUserID;");
                        sqlUpdate.Parameters.Add("@vToolBarSelected", System.Data.SqlDbType.NVarChar).Value = sUnSelected;
                        sqlUpdate.Parameters.Add("@vToolBarUnselected", System.Data.SqlDbType.NVarChar).Value = sSelected;
                        sqlUpdate.Parameters.Add("@vUserID", System.Data.SqlDbType.NVarChar).Value = Program.CurrentUser.UserID;
                        dbh.ExecuteNonQuery(sqlUpdate, true);
                    }
                }
                catch (Exception excDB)
                {
                    // Errors while saving are only logged; the user sees no message from this
                    // handler.
                    System.Text.StringBuilder sbMessage = new System.Text.StringBuilder(excDB.Message);
                    if (excDB.InnerException != null)
                    {
                        sbMessage.AppendLine();
                        sbMessage.AppendLine(excDB.InnerException.Message);
                    }
                    Program.LogEvent(sbMessage.ToString(), WELMERIO.Core.RUtil.REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
            }

            // OK is reported even when saving failed, since the in-memory settings on the current
            // user were already updated.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving, so list edits and any reset are dropped along with the form.
            Close();
        }
    }
}
