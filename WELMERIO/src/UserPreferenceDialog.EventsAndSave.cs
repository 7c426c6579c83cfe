using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class UserPreferenceDialog
    {
        #region " Change Tracking "

        /// <summary>
        /// Every tracked control change marks the dialog dirty. cmdOK_Click writes the general
        /// settings back only while this flag is set.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
        }

        #endregion " Change Tracking "

        #region " Navigation "

        /// <summary>
        /// The master tree node's Tag holds the index of its tab page (set in Form_Load).
        /// </summary>
        private void tvwMaster_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Nodes whose Tag is null or not an int leave the selected page as it is, so the cast
            // below cannot fail.
            if (e.Node != null && e.Node.Tag is int)
            {
                tabCtlMasterSetting.SelectedIndex = (int)e.Node.Tag;
            }
        }

        /// <summary>
        /// Each document node shows its own settings page; the page order differs from the node
        /// order, so the pages are looked up by node key.
        /// </summary>
        private void tvwDoc_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null) return;

            // Keys must match the tree nodes' Name exactly, since the default comparer is
            // case-sensitive. A new document node needs an entry here, or selecting it leaves the
            // current page showing.
            Dictionary<string, TabPage> dicDocPages = new Dictionary<string, TabPage>
            {
                { "ndDocCommonSetting", tbpDocSettingCommon },
                { "ndDocPurcOrder", tbpDocSettingPurchaseOrder },
                { "ndDocPurcChallan", tbpDocSettingPurchaseChallan },
                { "ndDocPurc", tbpDocSettingPurchase },
                { "ndDocPurcRtn", tbpDocSettingPurchaseReturn },
                { "ndDocSaleOrder", tbpDocSettingSaleOrder },
                { "ndDocSaleChallan", tbpDocSettingSaleChallan },
                { "ndDocSale", tbpDocSettingSale },
                { "ndDocSaleRtn", tbpDocSettingSaleReturn },
                { "ndDocCashBook", tbpDocSettingCashBook },
                { "ndDocJournal", tbpDocSettingJournal },
                { "ndDocDebitNote", tbpDocSettingDebitNote },
                { "ndDocCreditNote", tbpDocSettingCreditNote },
                { "ndDocJobReceive", tbpDocSettingJobReceive },
                { "ndDocJobProcess", tbpDocSettingJobProcess },
                { "ndDocStockTransfer", tbpDocSettingInterStock },
                { "ndDocProdCon", tbpDocSettingProdConsumption },
                { "ndDocStockIssue", tbpDocSettingIssue },
                { "ndDocRestaurant", tbpDocSettingRestaurant },
                { "ndDocBar", tbpDocSettingBar }
            };

            TabPage tbp;
            // An unknown node name leaves the current page showing.
            if (dicDocPages.TryGetValue(e.Node.Name, out tbp))
            {
                tabCtlDocumentSetting.SelectedTab = tbp;
            }
        }

        #endregion " Navigation "

        #region " Appearance Events "

        private void linkResetPrimaryScreenBackground_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ccmbPrimaryScreenBGColor1.SelectedColor = PreferenceSetting.PrimaryScreenBackgroundColor1_Default;
            ccmbPrimaryScreenBGColor2.SelectedColor = PreferenceSetting.PrimaryScreenBackgroundColor2_Default;
            txtPrimaryScreenBackImagePath.Text = PreferenceSetting.Default.PrimaryScreenBackgroundImagePath_Default;
            cmbImageLayout.SelectedItem = PreferenceSetting.Default.PrimaryScreenBackgroundImageLayout_Default;
            // The combo's item order must match the BackgroundMode values, because the index and
            // the enum are cast into each other here and in cmdOK_Click.
            cmbBackgroundMode.SelectedIndex = (int)BackgroundMode.GradientColor;
            // The flag is set directly so a reset is saved even if no change handler fires for
            // these controls.
            _bolSettingChanged = true;
        }

        private void linkResetFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtDGVFont.Text = PreferenceSetting.Default.DefaultFontTypeString_Default;
            // The preview is parsed from the same string that will be saved, so it shows what the
            // saved setting will give.
            tlpFontPreview.Font = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(txtDGVFont.Text);
            _bolSettingChanged = true;
        }

        private void linkResetDataGridView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ccmbDGVDefaultRowColor.SelectedColor = PreferenceSetting.Default.DGVDefaultRowColor_Default;
            ccmbDGVAltRowColor.SelectedColor = PreferenceSetting.Default.DGVAltRowColor_Default;
            ccmbDGVTotalRowColor.SelectedColor = PreferenceSetting.Default.DGVBalanceRowColor_Default;
            _bolSettingChanged = true;
        }

        private void cmdDGVFontBrowse_Click(object sender, EventArgs e)
        {
            TypeConverter tcFont = TypeDescriptor.GetConverter(typeof(Font));
            try
            {
                // The text may be empty or typed by hand and not parseable. The fallback lets the
                // dialog still open with a usable font.
                fontDialog.Font = (Font)tcFont.ConvertFromString(txtDGVFont.Text);
            }
            catch
            {
                fontDialog.Font = PreferenceSetting.Default.DefaultFont;
            }

            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The font is stored as the converter's string so it parses back through
                // ConvertFromString on the next browse.
                txtDGVFont.Text = tcFont.ConvertToString(fontDialog.Font);
                tlpFontPreview.Font = fontDialog.Font;
                // Only OK marks a change. Cancel leaves the text, the preview and the flag
                // untouched.
                _bolSettingChanged = true;
            }
        }

        #endregion " Appearance Events "

        #region " Custom Theme "

        /// <summary>
        /// Opens the customizer for the row's custom theme. The edited theme object is kept in the
        /// row's Tag and written to the user setting only when the dialog is closed with OK.
        /// </summary>
        private void dgvCustomTheme_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (RowIndex -1) and clicks in other columns are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != colCustomize.Index) return;

            DataGridViewRow row = dgvCustomTheme.Rows[e.RowIndex];
            string sThemeName = Convert.ToString(row.Cells[colCustomizableThemeName.Index].Value);

            // A theme edited earlier in this session sits in the Tag, so a second edit builds on
            // it instead of starting again from the theme class.
            CustomDocTheme cdt = row.Tag as CustomDocTheme;
            if (cdt == null)
            {
                ThemeClassInfo tci = DocumentThemes.GetThemeClassInfo(sThemeName);
                cdt = new CustomDocTheme((string)tci.ThemeClassPramValues[0]);
            }

            using (ThemeCustomizerDialog dlg = new ThemeCustomizerDialog(cdt, sThemeName))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    row.Tag = cdt;
                    // This per-row flag decides which rows cmdOK_Click writes back. The form-level
                    // flag below decides whether the rows are checked at all.
                    row.Cells[colCustomizeValueChanged.Index].Value = true;
                    _bolCustomThemeAttribChanged = true;
                }
            }
        }

        #endregion " Custom Theme "

        #region " Save "

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the cursor even when a write throws.
                Cursor.Current = Cursors.WaitCursor;

                // When nothing was flagged, the control values are not read at all, even if they
                // differ from the stored settings.
                if (_bolSettingChanged)
                {
                    // Primary screen
                    PreferenceSetting.Default.PrimaryScreenBackgroundMode = (BackgroundMode)cmbBackgroundMode.SelectedIndex;
                    // Values are assigned to PreferenceSetting.Default one by one. If one
                    // assignment throws, the earlier ones stay assigned and the catch below runs.
                    PreferenceSetting.Default.PrimaryScreenBackgroundColor = ccmbPrimaryScreenBGColor1.SelectedColor;
                    PreferenceSetting.Default.PrimaryScreenBackgroundSecondColor = ccmbPrimaryScreenBGColor2.SelectedColor;
                    PreferenceSetting.Default.PrimaryScreenBackgroundImagePath = txtPrimaryScreenBackImagePath.Text;
                    // A null selection keeps the previously stored layout.
                    if (cmbImageLayout.SelectedItem != null)
                        PreferenceSetting.Default.PrimaryScreenBackgroundImageLayout = (ImageLayout)cmbImageLayout.SelectedItem;

                    // Font and grid
                    PreferenceSetting.Default.DefaultFontTypeString = txtDGVFont.Text;
                    PreferenceSetting.Default.DGVDefaultRowColor = ccmbDGVDefaultRowColor.SelectedColor;
                    PreferenceSetting.Default.DGVAltRowColor = ccmbDGVAltRowColor.SelectedColor;
                    PreferenceSetting.Default.DGVTotalRowColor = ccmbDGVTotalRowColor.SelectedColor;

                    // Master
                    PreferenceSetting.Default.ProductMasterDefaultSaveActionIndex = cmbProductMasterDefautSaveAction.SelectedIndex;

                    // Purchase
                    PreferenceSetting.Default.PurchaseDefaultSaveActionIndex = cmbPurchaseDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.PurchaseDocThemeName = cmbPurchaseTheme.Text;
                    // Only a MyItem selection updates the stored location ID. No selection, or any
                    // other item, keeps the old ID.
                    if (cmbPurchaseDefaultStoreLocation.SelectedItem is MyItem)
                        PreferenceSetting.Default.PurchaseDocDefaultLocationID = ((MyItem)cmbPurchaseDefaultStoreLocation.SelectedItem).MyLong;
                    PreferenceSetting.Default.PurchaseOrderDefaultSaveActionIndex = cmbPurchaseOrderDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.PurchaseOrderDocThemeName = cmbPurchaseOrderTheme.Text;
                    PreferenceSetting.Default.PurchaseReturnDefaultSaveActionIndex = cmbPurchaseReturnDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.PurchaseReturnDocThemeName = cmbPurchaseReturnTheme.Text;

                    // Sale
                    PreferenceSetting.Default.SaleDefaultSaveActionIndex = cmbSaleDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.SaleDocThemeName = cmbSaleTheme.Text;
                    if (cmbSaleDefaultStoreLocation.SelectedItem is MyItem)
                        PreferenceSetting.Default.SaleDocDefaultLocationID = ((MyItem)cmbSaleDefaultStoreLocation.SelectedItem).MyLong;
                    PreferenceSetting.Default.SaleEnableDocNoChangeOnAdd = chkSaleEnableDocNoChangeOnAdd.Checked;
                    PreferenceSetting.Default.SaleEnableDocNoChangeOnEdit = chkSaleEnableDocNoChangeOnEdit.Checked;
                    PreferenceSetting.Default.SaleEnableDocDateChange = chkSaleEnableDocDateChange.Checked;
                    PreferenceSetting.Default.SaleSkipDocLevelControls = chkSaleSkipDocLevel.Checked;
                    PreferenceSetting.Default.SaleOrderDefaultSaveActionIndex = cmbSaleOrderDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.SaleOrderDocThemeName = cmbSaleOrderTheme.Text;
                    PreferenceSetting.Default.SaleReturnDefaultSaveActionIndex = cmbSaleReturnDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.SaleReturnDocThemeName = cmbSaleReturnTheme.Text;

                    // Accounts
                    PreferenceSetting.Default.CashBookDefaultSaveActionIndex = cmbCashBookDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.CashBookDocThemeName = cmbCashBookTheme.Text;
                    PreferenceSetting.Default.JournalVoucherDefaultSaveActionIndex = cmbJournalVoucherDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.JournalDocThemeName = cmbJournalTheme.Text;
                    PreferenceSetting.Default.DebitNoteVoucherDefaultSaveActionIndex = cmbDebitNoteVoucherDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.DebitNoteDocThemeName = cmbDebitNoteTheme.Text;
                    PreferenceSetting.Default.CreditNoteVoucherDefaultSaveActionIndex = cmbCreditNoteVoucherDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.CreditNoteDocThemeName = cmbCreditNoteTheme.Text;

                    // Order Receive & Order Process
                    PreferenceSetting.Default.OrderReceiveDefaultSaveActionIndex = cmbOrderReceiveDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.OrderReceiveDocThemeName = cmbOrderReceiveTheme.Text;
                    PreferenceSetting.Default.OrderProcessVoucherDefaultSaveActionIndex = cmbOrderProcessDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.OrderProcessDocThemeName = cmbOrderProcessTheme.Text;

                    // Inventory
                    PreferenceSetting.Default.InterStockVoucherDefaultSaveActionIndex = cmbInterStockVoucherDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.InterStockDocThemeName = cmbInterStockTheme.Text;
                    PreferenceSetting.Default.ProdConsumVoucherDefaultSaveActionIndex = cmbProductionConsumptionDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.ProdConsumtionDocThemeName = cmbProductionConsumptionTheme.Text;
                    PreferenceSetting.Default.IssueVoucherDefaultSaveActionIndex = cmbIssueVoucherDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.IssueVoucherDocThemeName = cmbIssueVoucherTheme.Text;

                    // Restobar
                    PreferenceSetting.Default.RestaurantKOTDefaultSaveActionIndex = cmbRestaurantKOTDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.RestaurantBillingDefaultSaveActionIndex = cmbRestaurantBillingDefautSaveAction.SelectedIndex;
                    // NumericUpDown.Value is a decimal, and the cast drops any fractional part.
                    PreferenceSetting.Default.RestaurantHighlightRunningTableAfter = (int)numudRestaurantHighlightRunningAfter.Value;
                    PreferenceSetting.Default.BarBOTDefaultSaveActionIndex = cmbBarBOTDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.BarBillingDefaultSaveActionIndex = cmbBarBillingDefautSaveAction.SelectedIndex;
                    PreferenceSetting.Default.BarHighlightRunningTableAfter = (int)numudBarHighlightRunningAfter.Value;
                }

                if (_bolCustomThemeAttribChanged)
                {
                    // Only rows that were customised and confirmed with OK are written.
                    foreach (DataGridViewRow row in dgvCustomTheme.Rows)
                    {
                        CustomDocTheme cdt = row.Tag as CustomDocTheme;
                        if (cdt != null && Convert.ToBoolean(row.Cells[colCustomizeValueChanged.Index].Value))
                            cdt.UpdateThemeCacheToUserSetting();
                    }
                }

                // Open windows repaint with the new colours, fonts and themes.
                if (_bolSettingChanged || _bolCustomThemeAttribChanged)
                    PreferenceSetting.Default.NotifyChangeEvent();

                // The flags are cleared and the dialog closes only after every write succeeded. On
                // an exception the dialog stays open with both flags still set, and no change
                // notification is raised.
                _bolSettingChanged = false;
                _bolCustomThemeAttribChanged = false;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // The error is logged with this method and class name and then shown to the user.
                // The dialog stays open so OK can be tried again.
                Program.LogEvent(ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion " Save "
    }
}
