/*
 * Loads the saved user preferences into the dialog's controls and switches the background controls
 * on or off to match the chosen mode. Form_Load opens one DBH for the whole load, fills combos,
 * grids and trees from PreferenceSetting.Default, and prunes document-tree nodes based on
 * CachedCompanySetting flags. InitStoreLocations borrows that same DBH to list locations, and the
 * handle is disposed in Form_Load's finally block. SetBackgroundSettingMode is shared by the load
 * and the background-mode change handler. Both change flags are cleared only at the end of a
 * successful load, so filling the controls is not taken as a user edit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using System.IO;

namespace WELMERIO.Forms
{
    public partial class UserPreferenceDialog : FormExtended
    {
        #region " Form Events "

        /// <summary>
        /// All work sits in one try block, so a failure at any step leaves the controls filled so
        /// far with their loaded values and skips the change-flag reset at the end. The finally
        /// block always disposes the handle and restores the cursor.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            // Declared outside the try so finally can dispose it; the null check covers the
            // constructor itself throwing.
            DBH dbh = null;
            try
            {
                // Restored to Cursors.Default in finally, whether or not loading succeeds.
                Cursor.Current = Cursors.WaitCursor;
                dbh = new DBH("User Preference", true);

                bool canDo;
                int RowIndex;
                // Fetched once and reused for every theme combo and for the custom-theme grid
                // further down.
                string[] themes = DocumentThemes.GetAvailableThemeKeys();

                // default appreance
                //  Primary screen settings
                ccmbPrimaryScreenBGColor1.SelectedColor = PreferenceSetting.Default.PrimaryScreenBackgroundColor;
                // Loaded in every mode, although SetBackgroundSettingMode only enables this picker
                // in gradient mode.
                ccmbPrimaryScreenBGColor2.SelectedColor = PreferenceSetting.Default.PrimaryScreenBackgroundSecondColor;

                txtPrimaryScreenBackImagePath.Text = PreferenceSetting.Default.PrimaryScreenBackgroundImagePath;

                // DataSource is set before SelectedItem so the enum value is already in the list
                // when it is selected.
                cmbImageLayout.DataSource = Enum.GetValues(typeof(ImageLayout));
                cmbImageLayout.SelectedItem = PreferenceSetting.Default.PrimaryScreenBackgroundImageLayout;

                // The cast assumes the combo's item order matches the mode enum, the same
                // assumption SetBackgroundSettingMode makes. Changing SelectedIndex can fire
                // cmbBackgroundMode_SelectedIndexChanged, which sets _bolSettingChanged. The
                // explicit call below still applies the mode when assigning an index raises no
                // change event.
                cmbBackgroundMode.SelectedIndex = (int)PreferenceSetting.Default.PrimaryScreenBackgroundMode;
                SetBackgroundSettingMode();

                // Font Setting
                txtDGVFont.Text = PreferenceSetting.Default.DefaultFontTypeString;
                cmbFontPreview.SelectedIndex = 0;

                // The DataGridView indexer is [column, row], so each of the two new rows gets
                // sample text in column 0 and "0.00" in column 1.
                dgvFontPreview.Rows.Add(2);
                dgvFontPreview[0, 0].Value = "Sample Text 1";
                dgvFontPreview[1, 0].Value = "0.00";
                dgvFontPreview[0, 1].Value = "Sample Text 2";
                dgvFontPreview[1, 1].Value = "0.00";
                // The font goes on the preview panel, so child controls that inherit their ambient
                // font show the preview in it.
                tlpFontPreview.Font = PreferenceSetting.Default.DefaultFont;

                ccmbDGVDefaultRowColor.SelectedColor = PreferenceSetting.Default.DGVDefaultRowColor;
                ccmbDGVAltRowColor.SelectedColor = PreferenceSetting.Default.DGVAltRowColor;
                ccmbDGVTotalRowColor.SelectedColor = PreferenceSetting.Default.DGVTotalRowColor;

                // Master Preference
                tvwMaster.Nodes[0].Nodes["ndMasterProduct"].Tag = tabCtlMasterSetting.TabPages.IndexOf(tbpMasterProduct);

                // Hiding the plus/minus glyphs and root lines, then expanding everything, shows
                // the tree as a flat list that is always open. Selecting the root's first child
                // makes a section active when the dialog opens.
                tvwMaster.ShowPlusMinus = false;
                tvwMaster.ShowRootLines = false;
                tvwMaster.ExpandAll();
                tvwMaster.SelectedNode = tvwMaster.Nodes[0].Nodes[0];

                cmbProductMasterDefautSaveAction.SelectedIndex = PreferenceSetting.Default.ProductMasterDefaultSaveActionIndex;

                // This machine's transaction preferences
                if (!CachedCompanySetting.Default.JobOrderEnabled)
                {
                    // Removed before the first child is selected below, so that selection picks
                    // from the nodes that remain.
                    tvwDoc.Nodes[0].Nodes["ndDocJobReceive"].Remove();
                    tvwDoc.Nodes[0].Nodes["ndDocJobProcess"].Remove();
                }

                if (!CachedCompanySetting.Default.IsRestobarModuleEnabled)
                {
                    tvwDoc.Nodes[0].Nodes["ndDocRestaurant"].Remove();
                    tvwDoc.Nodes[0].Nodes["ndDocBar"].Remove();
                }

                // Uses the same flat, always-expanded layout as the master tree.
                tvwDoc.ShowPlusMinus = false;
                tvwDoc.ShowRootLines = false;
                tvwDoc.ExpandAll();
                tvwDoc.SelectedNode = tvwDoc.Nodes[0].Nodes[0];

                // This machine's  transaction preferences
                InitStoreLocations(dbh);

                // Purchase
                cmbPurchaseTheme.Items.AddRange(themes);
                // Each theme combo receives the keys in the same order. The combos must be filled
                // before SelectComboBoxItem runs, because it returns early on an empty list.
                cmbPurchaseOrderTheme.Items.AddRange(themes);
                cmbPurchaseReturnTheme.Items.AddRange(themes);
                // Sale
                cmbSaleTheme.Items.AddRange(themes);
                cmbSaleOrderTheme.Items.AddRange(themes);
                cmbSaleReturnTheme.Items.AddRange(themes);
                // Miscellaneous
                cmbCashBookTheme.Items.AddRange(themes);
                cmbJournalTheme.Items.AddRange(themes);
                cmbDebitNoteTheme.Items.AddRange(themes);
                cmbCreditNoteTheme.Items.AddRange(themes);
                // Job Work
                cmbOrderReceiveTheme.Items.AddRange(themes);
                cmbOrderProcessTheme.Items.AddRange(themes);
                // Iventory
                cmbInterStockTheme.Items.AddRange(themes);
                cmbProductionConsumptionTheme.Items.AddRange(themes);
                cmbIssueVoucherTheme.Items.AddRange(themes);

                // Purchase
                cmbPurchaseDefautSaveAction.SelectedIndex = PreferenceSetting.Default.PurchaseDefaultSaveActionIndex;
                SelectComboBoxItem(cmbPurchaseTheme, PreferenceSetting.Default.PurchaseDocThemeName);
                // The location combos were filled by InitStoreLocations above. A stored ID of 0
                // refers to the company default entry, which is always added first.
                cmbPurchaseDefaultStoreLocation.SelectedIndex = MyItem.GetIndexOf(cmbPurchaseDefaultStoreLocation, PreferenceSetting.Default.PurchaseDocDefaultLocationID);

                cmbPurchaseOrderDefautSaveAction.SelectedIndex = PreferenceSetting.Default.PurchaseOrderDefaultSaveActionIndex;
                SelectComboBoxItem(cmbPurchaseOrderTheme, PreferenceSetting.Default.PurchaseOrderDocThemeName);

                cmbPurchaseReturnDefautSaveAction.SelectedIndex = PreferenceSetting.Default.PurchaseReturnDefaultSaveActionIndex;
                SelectComboBoxItem(cmbPurchaseReturnTheme, PreferenceSetting.Default.PurchaseReturnDocThemeName);

                // Sale
                cmbSaleDefautSaveAction.SelectedIndex = PreferenceSetting.Default.SaleDefaultSaveActionIndex;
                SelectComboBoxItem(cmbSaleTheme, PreferenceSetting.Default.SaleDocThemeName);
                cmbSaleDefaultStoreLocation.SelectedIndex = MyItem.GetIndexOf(cmbSaleDefaultStoreLocation, PreferenceSetting.Default.SaleDocDefaultLocationID);

                // Sale control
                canDo = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocNoChangeOnAdd);
                // In each privilege-gated pair, Enabled follows the privilege and Checked is the
                // stored value ANDed with it. For example, stored true with privilege false gives
                // true & false = false, so the box shows unchecked and cannot be changed.
                chkSaleEnableDocNoChangeOnAdd.Enabled = canDo;
                chkSaleEnableDocNoChangeOnAdd.Checked = PreferenceSetting.Default.SaleEnableDocNoChangeOnAdd & canDo;

                canDo = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocNoChangeOnEdit);
                chkSaleEnableDocNoChangeOnEdit.Enabled = canDo;
                chkSaleEnableDocNoChangeOnEdit.Checked = PreferenceSetting.Default.SaleEnableDocNoChangeOnEdit & canDo;

                canDo = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.SaleDocDateChange);
                // The document date option is gated by the sale document date change privilege.
                chkSaleEnableDocDateChange.Enabled = canDo;
                chkSaleEnableDocDateChange.Checked = PreferenceSetting.Default.SaleEnableDocDateChange & canDo;

                // This option has no privilege check, so the stored value is shown as is.
                chkSaleSkipDocLevel.Checked = PreferenceSetting.Default.SaleSkipDocLevelControls;

                cmbSaleOrderDefautSaveAction.SelectedIndex = PreferenceSetting.Default.SaleOrderDefaultSaveActionIndex;
                SelectComboBoxItem(cmbSaleOrderTheme, PreferenceSetting.Default.SaleOrderDocThemeName);

                cmbSaleReturnDefautSaveAction.SelectedIndex = PreferenceSetting.Default.SaleReturnDefaultSaveActionIndex;
                SelectComboBoxItem(cmbSaleReturnTheme, PreferenceSetting.Default.SaleReturnDocThemeName);

                cmbCashBookDefautSaveAction.SelectedIndex = PreferenceSetting.Default.CashBookDefaultSaveActionIndex;
                SelectComboBoxItem(cmbCashBookTheme, PreferenceSetting.Default.CashBookDocThemeName);

                cmbJournalVoucherDefautSaveAction.SelectedIndex = PreferenceSetting.Default.JournalVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbJournalTheme, PreferenceSetting.Default.JournalDocThemeName);

                cmbDebitNoteVoucherDefautSaveAction.SelectedIndex = PreferenceSetting.Default.DebitNoteVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbDebitNoteTheme, PreferenceSetting.Default.DebitNoteDocThemeName);

                cmbCreditNoteVoucherDefautSaveAction.SelectedIndex = PreferenceSetting.Default.CreditNoteVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbCreditNoteTheme, PreferenceSetting.Default.CreditNoteDocThemeName);

                // Order Receive & Order Process
                cmbOrderReceiveDefautSaveAction.SelectedIndex = PreferenceSetting.Default.OrderReceiveDefaultSaveActionIndex;
                SelectComboBoxItem(cmbOrderReceiveTheme, PreferenceSetting.Default.OrderReceiveDocThemeName);

                cmbOrderProcessDefautSaveAction.SelectedIndex = PreferenceSetting.Default.OrderProcessVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbOrderProcessTheme, PreferenceSetting.Default.OrderProcessDocThemeName);

                // Inventory
                cmbInterStockVoucherDefautSaveAction.SelectedIndex = PreferenceSetting.Default.InterStockVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbInterStockTheme, PreferenceSetting.Default.InterStockDocThemeName);

                cmbProductionConsumptionDefautSaveAction.SelectedIndex = PreferenceSetting.Default.ProdConsumVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbProductionConsumptionTheme, PreferenceSetting.Default.ProdConsumtionDocThemeName);

                cmbIssueVoucherDefautSaveAction.SelectedIndex = PreferenceSetting.Default.IssueVoucherDefaultSaveActionIndex;
                SelectComboBoxItem(cmbIssueVoucherTheme, PreferenceSetting.Default.IssueVoucherDocThemeName);

                // Restobar Preferences
                cmbRestaurantKOTDefautSaveAction.SelectedIndex = PreferenceSetting.Default.RestaurantKOTDefaultSaveActionIndex;
                cmbRestaurantBillingDefautSaveAction.SelectedIndex = PreferenceSetting.Default.RestaurantBillingDefaultSaveActionIndex;
                // NumericUpDown.Value throws ArgumentOutOfRangeException when the value is outside
                // Minimum..Maximum. Such a value would end up in the catch below.
                numudRestaurantHighlightRunningAfter.Value = (decimal)PreferenceSetting.Default.RestaurantHighlightRunningTableAfter;

                cmbBarBOTDefautSaveAction.SelectedIndex = PreferenceSetting.Default.BarBOTDefaultSaveActionIndex;
                cmbBarBillingDefautSaveAction.SelectedIndex = PreferenceSetting.Default.BarBillingDefaultSaveActionIndex;
                numudBarHighlightRunningAfter.Value = (decimal)PreferenceSetting.Default.BarHighlightRunningTableAfter;

                // Theme
                dgvCustomTheme.Rows.Clear();
                // Only themes whose key contains "Custom" (a case-sensitive match) get a row. For
                // example, given the keys ["Default", "Custom1"], a single row for "Custom1" is
                // added.
                for (int i = 0; i < themes.Length; i++)
                {
                    if (themes[i].Contains("Custom"))
                    {
                        RowIndex = dgvCustomTheme.Rows.Add();
                        dgvCustomTheme[colCustomizableThemeName.Index, RowIndex].Value = themes[i];
                        dgvCustomTheme[colCustomize.Index, RowIndex].Value = "Customize";
                        // Each row starts as unmodified; this per-row flag records whether that
                        // theme's customisation values were edited.
                        dgvCustomTheme[colCustomizeValueChanged.Index, RowIndex].Value = false;
                    }
                }

                // Cleared last because the SelectedIndex and Value assignments above can fire
                // change handlers that set these flags. Without this reset, freshly loaded values
                // would look like user edits.
                _bolSettingChanged = false;
                _bolCustomThemeAttribChanged = false;
            }
            catch (Exception ex)
            {
                // The log entry combines the outer and inner messages, but the user is shown only
                // the outer message.
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError
                    , MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
            finally
            {
                if (dbh != null)
                {
                    dbh.Dispose();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after Form_Load, so these nodes are pruned after tvwDoc's first child has already
        /// been selected. RemoveByKey does nothing when no node has the given key.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // remove submenu from transaction menu, if challan module not enabled
            if (!CachedCompanySetting.Default.ChallanFeatureAvailable)
            {
                tvwDoc.Nodes[0].Nodes.RemoveByKey("ndDocPurcChallan");
                tvwDoc.Nodes[0].Nodes.RemoveByKey("ndDocSaleChallan");
                tvwDoc.Nodes[0].Nodes.RemoveByKey("ndDocPurcOrder");
                tvwDoc.Nodes[0].Nodes.RemoveByKey("ndDocSaleOrder");
            }
        }

        /// <summary>
        /// Clears both location combos and adds a company-default entry with ID 0, followed by one
        /// entry per Location row sorted by name. The same MyItem instance goes into both combos.
        /// The caller owns the DBH and is responsible for disposing it.
        /// </summary>
        private void InitStoreLocations(DBH dbh)
        {
            cmbPurchaseDefaultStoreLocation.Items.Clear();
            cmbSaleDefaultStoreLocation.Items.Clear();

            // ID 0 stands for the company default location and is always placed at index 0 in both
            // combos.
            MyItem mi = new MyItem(CachedCompanySetting.Default.DefaultStoreLocationName, 0);
            cmbPurchaseDefaultStoreLocation.Items.Add(mi);
            cmbSaleDefaultStoreLocation.Items.Add(mi);

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT vLocationName,");
            sb.AppendLine("       iLocationID");
            sb.AppendLine("FROM Location");
            sb.AppendLine("ORDER BY vLocationName;");

            string strsql = sb.ToString();
            foreach (DataRow row in dbh.GetInitedDataTableObject(strsql, true).Rows)
            {
                // ToString on a DBNull name gives an empty string, whereas Convert.ToInt64 throws
                // on a DBNull ID.
                mi = new MyItem(row["vLocationName"].ToString(), Convert.ToInt64(row["iLocationID"]));
                cmbPurchaseDefaultStoreLocation.Items.Add(mi);
                cmbSaleDefaultStoreLocation.Items.Add(mi);
            }
        }

        #endregion " Form Events "

        #region " Appearance Events "

        /// <summary>
        /// Handles three cases. Gradient mode enables the second colour and disables the image
        /// controls, and image mode does the reverse. Any other index, including plain mode or -1
        /// with nothing selected, disables all of them.
        /// </summary>
        private void SetBackgroundSettingMode()
        {
            if (cmbBackgroundMode.SelectedIndex == (int)WELMERIO.Data.Structure.BackgroundMode.GradientColor)
            {
                // gradient mode
                ccmbPrimaryScreenBGColor2.Enabled = true;

                txtPrimaryScreenBackImagePath.Enabled = false;
                cmdPrimaryScreenBrowseBackImage.Enabled = false;
                cmbImageLayout.Enabled = false;
            }
            else if (cmbBackgroundMode.SelectedIndex == (int)WELMERIO.Data.Structure.BackgroundMode.Image)
            {
                // image mode
                ccmbPrimaryScreenBGColor2.Enabled = false;
                txtPrimaryScreenBackImagePath.Enabled = true;
                cmdPrimaryScreenBrowseBackImage.Enabled = true;
                cmbImageLayout.Enabled = true;
            }
            else
            {
                // plane mode
                ccmbPrimaryScreenBGColor2.Enabled = false;

                txtPrimaryScreenBackImagePath.Enabled = false;
                cmdPrimaryScreenBrowseBackImage.Enabled = false;
                cmbImageLayout.Enabled = false;
            }
        }

        #endregion " Appearance Events "

        #region " Others "

        /// <summary>
        /// The empty-list check makes sure the fallback SelectedIndex = 0 in the catch has an item
        /// to select. Assigning Text tries to select the item with the matching name; if that
        /// assignment throws, the first theme is chosen instead.
        /// </summary>
        private void SelectComboBoxItem(ComboBox cmb, string sValue)
        {
            if (cmb.Items.Count == 0)
            {
                return;
            }
            try
            {
                cmb.Text = sValue;
            }
            catch
            {
                cmb.SelectedIndex = 0;
            }
        }

        #endregion " Others "

        /// <summary>
        /// Fires both for user changes and for the SelectedIndex assignment in Form_Load, which is
        /// why Form_Load clears _bolSettingChanged at its end.
        /// </summary>
        private void cmbBackgroundMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            SetBackgroundSettingMode();
        }

        private void cmdPrimaryScreenBrowseBackImage_Click(object sender, EventArgs e)
        {
            // An empty path skips the lookup, and the dialog opens with whatever directory and
            // file name it last had.
            if (txtPrimaryScreenBackImagePath.Text.Length > 0)
            {
                try
                {
                    // FileInfo resolves a relative path against the current directory, so this
                    // makes a relative stored path resolve under Program.Path. The current
                    // directory stays changed for the rest of the process.
                    Directory.SetCurrentDirectory(Program.Path);
                    FileInfo fi = new FileInfo(txtPrimaryScreenBackImagePath.Text);
                    // Only an existing file moves the dialog to its folder and pre-selects its
                    // name. Any exception while resolving the path is swallowed, and the dialog
                    // opens unchanged.
                    if (fi.Exists)
                    {
                        openImageFileDlg.InitialDirectory = fi.DirectoryName;
                        openImageFileDlg.FileName = fi.Name;
                    }
                }
                catch
                {
                }
            }
            if (openImageFileDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The path stored is whatever OSUtil.GetProgramRelativePath returns. If that value
                // is relative, the SetCurrentDirectory call above lets the next browse find the
                // file again.
                txtPrimaryScreenBackImagePath.Text = OSUtil.GetProgramRelativePath(openImageFileDlg.FileName);
            }
        }

    }
}
