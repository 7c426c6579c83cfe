/*
 * Handles the configuration dialog's events for product input field choices, batch field counts,
 * tree-view tab navigation, report template browsing, tax and ledger setup, SMS and email options,
 * sale tender or settlement choice, and linking a FrontDesk database. Most handlers set the shared
 * _bolSettingChanged dirty flag. Several link labels keep their edited data in their Tag and turn
 * red once an edit is accepted. The product field lists are built from CachedCompanySetting on the
 * first click of their link and then reused, and the static index providers record the position of
 * each field in those lists. Because of this, the index provider values are only meaningful after
 * the matching link has been clicked once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using ClosedXML.Excel;

using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Module.FrontDesk;
using WELMERIO.Module.Restobar;
using WELMERIO.Forms;

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        /// <summary>
        /// The four batch field count handlers set this link's Tag to true and turn it red, which
        /// marks it as changed.
        /// </summary>
        private LinkLabelExtended lnkBatchShowAdditionalSetting;

        // classes used for skip-able and show-hideable field choosing
        internal class ProductShowFieldIndexProvider
        {
            // 0
            public static int ProductShowAliasField { get; set; }
            // 1
            public static int ProductShowCodeField { get; set; }
            // 2
            public static int ProductShowTypeField { get; set; }
            // 3
            public static int ProductShowSizeField { get; set; }
            // 4
            public static int ProductShowBarcodeField { get; set; }
            // 5
            public static int ProductShowNoteField { get; set; }
            // 6
            public static int ProductShowPurcRateField { get; set; }
            // 7
            public static int ProductShowPurcQtyField { get; set; }
            // 8
            public static int ProductShowPurcCashDiscField { get; set; }
            // 9
            public static int ProductShowSaleRateField { get; set; }
            // 10
            public static int ProductShowMRPField { get; set; }
            // 11
            public static int ProductShowSaleQtyField { get; set; }
            // 12
            public static int ProductShowSaleCashDiscField { get; set; }
            // 13
            public static int ProductShowTaxMasterField { get; set; }
        }
        /// <summary>
        /// Each static property holds the index that FieldData.Add returned for one field in the
        /// skip list, and the numbered comments give the order of the Add calls. The properties are
        /// static, so every dialog instance shares them and they keep the last values assigned.
        /// Until lnkSetSkipInputField is first clicked, all of them are 0, which is the language
        /// default for int.
        /// </summary>
        internal class ProductSkipFieldIndexProvider
        {
            // 0
            public static int ProductSkipNameField { get; set; }
            // 1
            public static int ProductSkipAliasField { get; set; }
            // 2
            public static int ProductSkipCodeField { get; set; }
            // 3
            public static int ProductSkipGroupField { get; set; }
            // 4
            public static int ProductSkipCategoryField { get; set; }
            // 5
            public static int ProductSkipTypeField { get; set; }
            // 6
            public static int ProductSkipUnit1Field { get; set; }
            // 7
            public static int ProductSkipUnit2Field { get; set; }
            // 8
            public static int ProductSkipSizeField { get; set; }
            // 9
            public static int ProductSkipBarcodeField { get; set; }
            // 10
            public static int ProductSkipNoteField { get; set; }
            // 11
            public static int ProductSkipPurcRateField { get; set; }
            // 12
            public static int ProductSkipPurcUnitField { get; set; }
            // 13
            public static int ProductSkipPurcQtyField { get; set; }
            // 14
            public static int ProductSkipPurcCashDiscField { get; set; }
            // 15
            public static int ProductSkipSaleRateField { get; set; }
            // 16
            public static int ProductSkipMRPField { get; set; }
            // 17
            public static int ProductSkipSaleUnitField { get; set; }
            // 18
            public static int ProductSkipSaleQtyField { get; set; }
            // 19
            public static int ProductSkipSaleCashDiscField { get; set; }
        }

        // event selectors for show-hidable fields
        private void lnkShowHideInputFields_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's Tag caches the field list between clicks. The "as" cast yields null when
            // Tag is unset or holds another type, and that triggers a rebuild.
            FieldSelectionDialog.FieldData oFieldData = lnkShowHideInputFields.Tag as FieldSelectionDialog.FieldData;
            if (oFieldData == null)
            {
                // The list is built only once, from the cached company settings, and the initial
                // state of each entry comes from the matching ProductShow setting.
                oFieldData = new FieldSelectionDialog.FieldData();
                // Add returns the entry's position, and the provider keeps it, so the call order
                // fixes the indices 0 to 13 listed above. The configured label is followed by a
                // fixed bracketed name, so a field whose label is set to "Nick" appears as "Nick
                // [Alias]".
                ProductShowFieldIndexProvider.ProductShowAliasField = oFieldData.Add(CachedCompanySetting.Default.ProductAliasLabel + " [Alias]", CachedCompanySetting.Default.ProductShowAliasField);
                ProductShowFieldIndexProvider.ProductShowCodeField = oFieldData.Add(CachedCompanySetting.Default.ProductCodeLabel + " [Code]", CachedCompanySetting.Default.ProductShowCodeField);
                ProductShowFieldIndexProvider.ProductShowTypeField = oFieldData.Add(CachedCompanySetting.Default.ProductTypeLabel + " [Type]", CachedCompanySetting.Default.ProductShowTypeField);
                ProductShowFieldIndexProvider.ProductShowSizeField = oFieldData.Add(CachedCompanySetting.Default.ProductSizeLabel + " [Size]", CachedCompanySetting.Default.ProductShowSizeField);
                // From here on, most entries use fixed captions rather than company-configured
                // labels.
                ProductShowFieldIndexProvider.ProductShowBarcodeField = oFieldData.Add("Barcode", CachedCompanySetting.Default.ProductShowBarcodeField);
                ProductShowFieldIndexProvider.ProductShowNoteField = oFieldData.Add(CachedCompanySetting.Default.ProductNoteLabel + " [Note]", CachedCompanySetting.Default.ProductShowNoteField);
                ProductShowFieldIndexProvider.ProductShowPurcRateField = oFieldData.Add("Purchase Rate", CachedCompanySetting.Default.ProductShowPurcRateField);
                ProductShowFieldIndexProvider.ProductShowPurcQtyField = oFieldData.Add("Purchase Quantity", CachedCompanySetting.Default.ProductShowPurcQtyField);
                ProductShowFieldIndexProvider.ProductShowPurcCashDiscField = oFieldData.Add("Purchase Cash Discount %", CachedCompanySetting.Default.ProductShowPurcCashDiscField);
                ProductShowFieldIndexProvider.ProductShowSaleRateField = oFieldData.Add("Sale Rate", CachedCompanySetting.Default.ProductShowSaleRateField);
                ProductShowFieldIndexProvider.ProductShowMRPField = oFieldData.Add("MRP", CachedCompanySetting.Default.ProductShowMRPField);
                ProductShowFieldIndexProvider.ProductShowSaleQtyField = oFieldData.Add("Sale Quantity", CachedCompanySetting.Default.ProductShowSaleQtyField);
                ProductShowFieldIndexProvider.ProductShowSaleCashDiscField = oFieldData.Add("Sale Cash Discount %", CachedCompanySetting.Default.ProductShowSaleCashDiscField);
                ProductShowFieldIndexProvider.ProductShowTaxMasterField = oFieldData.Add("Product Level Tax %", CachedCompanySetting.Default.ProductShowTaxMasterField);

                // Later clicks pass this same object to the dialog, so whatever state the dialog
                // leaves in it carries over, and the indices are not recomputed.
                lnkShowHideInputFields.Tag = oFieldData;
            }

            // Only the prompt, title and third text argument differ from the skip-field handler;
            // both pass the cached FieldData.
            FieldSelectionDialog dlgSF = new FieldSelectionDialog("Choose the fields that are to be shown in addition to default", "Show-Hideable Fields", "Visible", oFieldData);
            // On cancel, the cached FieldData stays in Tag, but the link colour and dirty flag are
            // left as they were.
            if (dlgSF.ShowDialog() != DialogResult.OK)
                return;

            // changes have been made, mark link red
            lnkShowHideInputFields.LinkColor = Color.Red;
            // The dirty flag is raised only after the dialog returns OK.
            _bolSettingChanged = true;
        }
        
        // same for skip-able
        private void lnkSetSkipInputField_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The same Tag caching as the show-field handler, but on lnkSetSkipInputField and with
            // its own FieldData.
            FieldSelectionDialog.FieldData oFieldData = lnkSetSkipInputField.Tag as FieldSelectionDialog.FieldData;
            if (oFieldData == null)
            {
                // The skip list has 20 entries, indices 0 to 19. Unlike the show list, it includes
                // name, group, category and unit fields.
                oFieldData = new FieldSelectionDialog.FieldData();

                // Each returned index goes into ProductSkipFieldIndexProvider in the order shown
                // by that class's numbered comments, starting with name at 0.
                ProductSkipFieldIndexProvider.ProductSkipNameField = oFieldData.Add(CachedCompanySetting.Default.ProductNameLabel + " [Product]", CachedCompanySetting.Default.ProductSkipNameField);
                ProductSkipFieldIndexProvider.ProductSkipAliasField = oFieldData.Add(CachedCompanySetting.Default.ProductAliasLabel + " [Alias]", CachedCompanySetting.Default.ProductSkipAliasField);
                ProductSkipFieldIndexProvider.ProductSkipCodeField = oFieldData.Add(CachedCompanySetting.Default.ProductCodeLabel + " [Code]", CachedCompanySetting.Default.ProductSkipCodeField);
                ProductSkipFieldIndexProvider.ProductSkipGroupField = oFieldData.Add("Group", CachedCompanySetting.Default.ProductSkipGroupField);
                ProductSkipFieldIndexProvider.ProductSkipCategoryField = oFieldData.Add("Category", CachedCompanySetting.Default.ProductSkipCategoryField);
                ProductSkipFieldIndexProvider.ProductSkipTypeField = oFieldData.Add(CachedCompanySetting.Default.ProductTypeLabel + " [Type]", CachedCompanySetting.Default.ProductSkipTypeField);
                ProductSkipFieldIndexProvider.ProductSkipUnit1Field = oFieldData.Add("Unit-1", CachedCompanySetting.Default.ProductSkipUnit1Field);
                ProductSkipFieldIndexProvider.ProductSkipUnit2Field = oFieldData.Add("Unit-2", CachedCompanySetting.Default.ProductSkipUnit2Field);
                ProductSkipFieldIndexProvider.ProductSkipSizeField = oFieldData.Add(CachedCompanySetting.Default.ProductSizeLabel + " [Size]", CachedCompanySetting.Default.ProductSkipSizeField);
                ProductSkipFieldIndexProvider.ProductSkipBarcodeField = oFieldData.Add("Barcode", CachedCompanySetting.Default.ProductSkipBarcodeField);
                ProductSkipFieldIndexProvider.ProductSkipNoteField = oFieldData.Add(CachedCompanySetting.Default.ProductNoteLabel + " [Note]", CachedCompanySetting.Default.ProductSkipNoteField);
                ProductSkipFieldIndexProvider.ProductSkipPurcRateField = oFieldData.Add("Purchase Rate", CachedCompanySetting.Default.ProductSkipPurcRateField);
                ProductSkipFieldIndexProvider.ProductSkipPurcUnitField = oFieldData.Add("Purchase Unit", CachedCompanySetting.Default.ProductSkipPurcUnitField);
                ProductSkipFieldIndexProvider.ProductSkipPurcQtyField = oFieldData.Add("Purchase Quantity", CachedCompanySetting.Default.ProductSkipPurcQtyField);
                ProductSkipFieldIndexProvider.ProductSkipPurcCashDiscField = oFieldData.Add("Purchase Cash Discount %", CachedCompanySetting.Default.ProductSkipPurcCashDiscField);
                ProductSkipFieldIndexProvider.ProductSkipSaleRateField = oFieldData.Add("Sale Rate", CachedCompanySetting.Default.ProductSkipSaleRateField);
                ProductSkipFieldIndexProvider.ProductSkipMRPField = oFieldData.Add("MRP", CachedCompanySetting.Default.ProductSkipMRPField);
                ProductSkipFieldIndexProvider.ProductSkipSaleUnitField = oFieldData.Add("Sale Unit", CachedCompanySetting.Default.ProductSkipSaleUnitField);
                ProductSkipFieldIndexProvider.ProductSkipSaleQtyField = oFieldData.Add("Sale Quantity", CachedCompanySetting.Default.ProductSkipSaleQtyField);
                ProductSkipFieldIndexProvider.ProductSkipSaleCashDiscField = oFieldData.Add("Sale Cash Discount %", CachedCompanySetting.Default.ProductSkipSaleCashDiscField);

                // The list is cached before the dialog opens, so a cancelled first dialog still
                // leaves it in place for the next click.
                lnkSetSkipInputField.Tag = oFieldData;
            }

            // The prompt text describes these entries as fields skipped during Enter-key
            // navigation.
            FieldSelectionDialog dlgSF = new FieldSelectionDialog("Choose the fields that are to be skipped if field navigation is performed using the Enter key", "Skip-able Fields", "Skip", oFieldData);
            if (dlgSF.ShowDialog() != DialogResult.OK)
                return;

            // changes have been made, mark link red
            lnkSetSkipInputField.LinkColor = Color.Red;
            // The dirty flag is set only on OK, after the link is marked red.
            _bolSettingChanged = true;
        }

        // event selectors for batch config
        private void numudAdditionalBatchMasterTextFieldCount_ValueChanged(object sender, EventArgs e)
        {
            // enable or disable batch text master field config button based on the field count
            lnkAdditionalBatchMasterTextFieldConfig.Visible = (numudAdditionalBatchMasterTextFieldCount.Value > 0);
            // Any change to a batch field count marks the shared batch link red. A count of 0
            // hides the matching config link, and 1 or more shows it.
            lnkBatchShowAdditionalSetting.LinkColor = Color.Red;
            // Tag is set to a boolean true here, so the batch link's Tag never holds a data
            // object.
            lnkBatchShowAdditionalSetting.Tag = true;
            // The form is marked dirty on every count change, including a change back to the same
            // value as before.
            _bolSettingChanged = true;
        }
        /// <summary>
        /// Same pattern as the text master count handler, for number master fields.
        /// </summary>
        private void numudAdditionalBatchMasterNumberFieldCount_ValueChanged(object sender, EventArgs e)
        {
            // enable or disable batch number master field config button based on the field count
            lnkAdditionalBatchMasterNumberFieldConfig.Visible = (numudAdditionalBatchMasterNumberFieldCount.Value > 0);
            lnkBatchShowAdditionalSetting.LinkColor = Color.Red;
            lnkBatchShowAdditionalSetting.Tag = true;
            _bolSettingChanged = true;
        }
        /// <summary>
        /// Same pattern, for transaction text fields.
        /// </summary>
        private void numudAdditionalBatchTranTextFieldCount_ValueChanged(object sender, EventArgs e)
        {
            // enable or disable batch text transaction field config button based on the field count
            lnkAdditionalBatchTranTextFieldConfig.Visible = (numudAdditionalBatchTranTextFieldCount.Value > 0);
            lnkBatchShowAdditionalSetting.LinkColor = Color.Red;
            lnkBatchShowAdditionalSetting.Tag = true;
            _bolSettingChanged = true;
        }
        /// <summary>
        /// Same pattern, for transaction number fields.
        /// </summary>
        private void numudAdditionalBatchTranNumberFieldCount_ValueChanged(object sender, EventArgs e)
        {
            // enable or disable batch number transaction field config button based on the field count
            lnkAdditionalBatchTranNumberFieldConfig.Visible = (numudAdditionalBatchTranNumberFieldCount.Value > 0);
            lnkBatchShowAdditionalSetting.LinkColor = Color.Red;
            lnkBatchShowAdditionalSetting.Tag = true;
            _bolSettingChanged = true;
        }

        // events for document tree-view
        private void tvwDoc_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A node with no Tag does not switch tabs.
            if (e.Node.Tag == null)
                return;

            // Convert.ToInt32 throws a FormatException if the Tag is a string that is not numeric.
            int iTabIndex = Convert.ToInt32(e.Node.Tag);
            // Out-of-range indices are ignored. With 5 tabs, a Tag of 5 or -1 does nothing, and 4
            // selects the last tab.
            if (iTabIndex < 0 || iTabIndex >= tabCtlDocumentSetting.TabCount)
                return;

            tabCtlDocumentSetting.SelectedIndex = iTabIndex;
            // Focus is returned to the tree view after the tab page changes.
            tvwDoc.Select();
        }

        // events for batch properties tree-view
        private void tvwBatchDoc_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Same tag-to-tab mapping as tvwDoc, applied to the batch tab control.
            if (e.Node.Tag == null)
                return;

            int iTabIndex = Convert.ToInt32(e.Node.Tag);
            // The index is checked against tabCtlBatch's own tab count, not the document tab
            // count.
            if (iTabIndex < 0 || iTabIndex >= tabCtlBatch.TabCount)
                return;

            tabCtlBatch.SelectedIndex = iTabIndex;
            // Focus is returned to the batch tree view.
            tvwBatchDoc.Select();
        }

        // event selectors for batch barcode config
        private void cmbBarcodeLabelColumns_SelectedValueChanged(object sender, EventArgs e)
        {
            // configure misc settings tab control appropriately
            UpdateBarcodeTabControlVisibility();
        }
        /// <summary>
        /// Both barcode selectors recompute the tab visibility through the same method, so either
        /// change refreshes it.
        /// </summary>
        private void cmbBarcodePrinterMode_SelectedValueChanged(object sender, EventArgs e)
        {
            // configure misc settings tab control appropriately
            UpdateBarcodeTabControlVisibility();
        }

        // events for order process configuration
        private void chkModuleEnableJobProcess_CheckedChanged(object sender, EventArgs e)
        {
            // indicate the form is dirty on change
            _bolSettingChanged = true;

            // configure controls based on checkbox status
            gbDocOrderReceive.Enabled = chkModuleEnableJobProcess.Checked;
            // Both the receive and process groups follow the checkbox together.
            gbDocOrderProcess.Enabled = chkModuleEnableJobProcess.Checked;
        }

        // events to check if there is change in SMS config
        private void SMSSettingChanged(object sender, EventArgs e)
        {
            // A generic EventHandler, so it can be attached to any SMS control event with that
            // signature, just to mark the form dirty.
            _bolSettingChanged = true;
        }
        private void rdgvSMSParam_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Adding rows to the SMS parameter grid counts as a change.
            _bolSettingChanged = true;
        }
        private void rdgvSMSParam_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Removing rows counts as a change too.
            _bolSettingChanged = true;
        }
        private void rdgvSMSParam_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // The form is marked dirty on every cell edit end, even when the value did not change.
            _bolSettingChanged = true;
            // The displayed value is trimmed and written back, so "  abc " is stored as "abc". The
            // cell then always holds a string.
            string strValue = rdgvSMSParam[e.ColumnIndex, e.RowIndex].FormattedValue.ToString().Trim();
            // Writing back to the cell replaces whatever value the editor committed.
            rdgvSMSParam[e.ColumnIndex, e.RowIndex].Value = strValue;
        }

        // events for template browser buttons
        private void cmdPurchaseVoucherTemplate_Click(object sender, EventArgs e)
        {
            // Each template button passes its text box and a starting folder under
            // Program.Path\CReports to the shared browse helper.
            BrowseTemplateFile(txtPurchaseVoucherTemplate, Program.Path + @"\CReports\Purchase Voucher Formats");
        }
        private void cmdPurchaseOrderVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtPurchaseOrderVoucherTemplate, Program.Path + @"\CReports\Purchase Order Voucher Formats");
        }
        private void cmdPurchaseReturnVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtPurchaseReturnVoucherTemplate, Program.Path + @"\CReports\Purchase Return Voucher Formats");
        }
        private void cmdSaleOrderVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtSaleOrderVoucherTemplate, Program.Path + @"\CReports\Sale Order Voucher Formats");
        }
        private void cmdSaleReturnMemoTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtSaleReturnMemoTemplate, Program.Path + @"\CReports\Return Memos");
        }
        private void cmdCashMemoTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtCashMemoTemplate, Program.Path + @"\CReports\Cash Memo Formats");
        }
        private void cmdDebitVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtDebitVoucherTemplate, Program.Path + @"\CReports\Cash Memo Formats");
        }
        private void cmdJournalVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtJournalVoucherTemplate, Program.Path + @"\CReports\Journal Voucher Formats");
        }
        private void cmdDebitNoteTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtDebitNoteTemplate, Program.Path + @"\CReports\Debit Note Voucher Formats");
        }
        private void cmdCreditNoteTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtCreditNoteTemplate, Program.Path + @"\CReports\Credit Note Voucher Formats");
        }
        private void cmdOrderReceiptTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtOrderReceiptTemplate, Program.Path + @"\CReports\Order Receipt Formats");
        }
        private void cmdOrderProcessTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtOrderProcessTemplate, Program.Path + @"\CReports\Order Process Formats");
        }
        private void cmdIssueVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtIssueVoucherTemplate, Program.Path + @"\CReports\Issue Voucher Formats");
        }
        private void cmdProdConTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtProdConTemplate, Program.Path + @"\CReports\Production-Consumption Voucher Formats");
        }
        private void cmdInterStockVoucherTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtInterStockVoucherTemplate, Program.Path + @"\CReports\Inter-Stock Voucher Formats");
        }

        // event for cmbSMSAPIType selection changed event
        private void cmbSMSAPIType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // indicate app setting changed
            _bolSettingChanged = true;

            // set cmbCustomAssemblyList enabled property according to the current choice
            cmbCustomAssemblyList.Enabled = (cmbSMSAPIType.Text == "CUSTOM ASSEMBLY");
        }

        // events for sale tender/settlement mode selection
        private void chkSaleEnableTender_CheckedChanged(object sender, EventArgs e)
        {
            //indicate change of configuration
            _bolSettingChanged = true;

            // unreflect tender change in settlement
            if (chkSaleEnableTender.Checked)
            {
                // Tender and settlement are kept mutually exclusive. Unchecking settlement first
                // raises its own CheckedChanged, which takes its else branch, and the checkbox is
                // then disabled.
                chkSaleEnableSettlement.Checked = false;
                // Disabling settlement after clearing it keeps the user from re-enabling it while
                // tender is on.
                chkSaleEnableSettlement.Enabled = false;
            }
            else
            {
                // Unchecking tender re-enables settlement but leaves it unchecked.
                chkSaleEnableSettlement.Enabled = true;
            }
        }
        private void chkSaleEnableSettlement_CheckedChanged(object sender, EventArgs e)
        {
            //indicate change of configuration
            _bolSettingChanged = true;

            // unreflect settlement change in tender
            if (chkSaleEnableSettlement.Checked)
            {
                // The mirror of the tender handler: tender is cleared first, which raises its
                // handler, and is then disabled.
                chkSaleEnableTender.Checked = false;
                chkSaleEnableTender.Enabled = false;
            }
            else
            {
                // Tender becomes selectable again but stays unchecked.
                chkSaleEnableTender.Enabled = true;
            }
        }

        // event selector for country type change
        private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selected item is a MyItem with MyLong equal to 1, the province is kept.
            MyItem oItem = cmbCountry.SelectedItem as MyItem;
            // Any other case resets the province, including no selection or an item that is not a
            // MyItem.
            if (oItem != null && oItem.MyLong == 1)
                return;

            // reset province
            cmbProvince.SelectedIndex = MyItem.GetIndexOf(cmbProvince, 0L);
        }
                
        // event for configuring ledger references
        private void vcmbLedgers_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            // get sender as combobox
            VComboBox oVCmb = sender as VComboBox;
            // The handler is shared by several VComboBox controls, so it works on the sender
            // rather than on a named field.
            if (oVCmb == null)
                return;

            // exit if nothing is selected
            if (e.SelectedRowData == null || e.SelectedRowData.Length <= 0)
                return;

            // validate if row selected is different from the previous selection
            if (oVCmb.LabelText == e.SelectedRowData[2])
                return;

            // update text box
            oVCmb.Text = e.SelectedRowData[0];

            // update link label
            oVCmb.LabelText = e.SelectedRowData[2];

            // set change
            _bolSettingChanged = true;
        }

        // event for gst ledger setup config
        private void lnkGSTLedgerSetup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The GST ledger data is cached in the link's Tag, like the field lists.
            GSTConfigDialog.GSTLedgers oLedgers = lnkGSTLedgerSetup.Tag as GSTConfigDialog.GSTLedgers;
            if (oLedgers == null)
            {
                // The new empty instance is stored before the dialog opens, so it stays cached
                // even if the dialog is cancelled.
                oLedgers = new GSTConfigDialog.GSTLedgers();
                lnkGSTLedgerSetup.Tag = oLedgers;
            }

            // The dialog receives the cached ledgers object, and the using block disposes the
            // dialog on both the OK and cancel paths.
            using (GSTConfigDialog dlgGSTConfig = new GSTConfigDialog(oLedgers))
            {
                // The dialog is owned by this form. Cancelling returns before the link colour or
                // dirty flag change.
                if (dlgGSTConfig.ShowDialog(this) != DialogResult.OK)
                    return;

                lnkGSTLedgerSetup.LinkColor = Color.Red;

                // The dirty flag is set only on OK.
                _bolSettingChanged = true;
            }
        }

        // event for tax type selection change
        private void cmbTaxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The GST ledger link is enabled only when the first tax type is selected.
            lnkGSTLedgerSetup.Enabled = (cmbTaxType.SelectedIndex == 0);   // GST

            // Any tax type change marks the form dirty.
            _bolSettingChanged = true;
        }

        // events for hotel module link
        private void chkModuleEnableHotel_CheckedChanged(object sender, EventArgs e)
        {
            // set change flag
            _bolSettingChanged = true;

            // show hide frontdesk link config group based on the checkbox state
            gbFrontDeskLink.Visible = chkModuleEnableFrontDesk.Checked;
        }
        /// <summary>
        /// The first column of the selected row is taken as the database name.
        /// </summary>
        private void vcmbFrontDeskDB_RowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            string strDBExisting = vcmbFrontDeskDB.Text;
            // Picking the database already shown does nothing.
            string strDBSelected = e.SelectedRowData[0];
            if (strDBExisting == strDBSelected)
                return;

            // Any exception from opening or querying the database is shown as an error, and the
            // combo text and version box are left unchanged.
            try
            {
                // open a db handle for the selected database
                using (DBH dbh = new DBH(true, strDBSelected))
                {
                    // check if the selected database object is a frontdesk database by checkin the existance of one if its user tables                    
                    if (!dbh.IsDatabaseObjectExist("BookCheckInOut", DBH.DatabaseObjectType.U))
                    {
                        // The presence of the BookCheckInOut user table is the only check used to
                        // accept the database.
                        Msg.ShowWarning("The selected database is not a FrontDesk database");
                        // Returning inside the using block still disposes the handle, and the
                        // combo text reverts to nothing new.
                        return;
                    }

                    // get database version info from db
                    string strDBVersion = dbh.ExecuteScalarString(new System.Data.SqlClient.SqlCommand("SELECT vValue FROM Settings WHERE vKey = N'DB_VER';"));

                    // update database and version name
                    vcmbFrontDeskDB.Text = strDBSelected;
                    // The version text comes from the Settings row whose vKey is DB_VER.
                    txtFrontDeskDBVersion.Text = strDBVersion;

                    // set change flag
                    _bolSettingChanged = true;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown. Nothing is logged here, unlike the email
                // editor handler.
                Msg.ShowError(ex.Message);
            }
        }

        // event for tview parents
        private void tabCtrl_Selected(object sender, TabControlEventArgs e)
        {
            // Visibility is recomputed each time the document settings tab is selected, so a tax
            // scheme change takes effect on the next visit. The checkbox shows only for scheme
            // index 1.
            if (e.TabPage == tpDocSetting)
            {
                // show and hide autotax composite based on tax calculation scheme
                chkPurchaseAutoTaxComposite.Visible = (cmbTaxScheme.SelectedIndex == 1);
            }
        }

        // event selector for email attachment browse
        private void cmdBrowseEmailAttachment_Click(object sender, EventArgs e)
        {
            // The same browse helper as the report templates, starting from a fixed folder path.
            BrowseTemplateFile(txtEmailAttachmentServerPath, @"C:\Attachments");
        }

        // event selector for SMS enabled checkbox
        private void chkSaleSMSEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // set change flag
            _bolSettingChanged = true;

            // configure UI
            lblSaleSMSHint.Visible = chkSaleSMSEnabled.Checked;
            // The hint and message box are shown only while SMS is enabled. Their contents are not
            // cleared when they are hidden.
            txtSaleSMSMessage.Visible = chkSaleSMSEnabled.Checked;
        }

        // event selector for Email enabled checkbox
        private void chkSaleEmailEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // set change flag
            _bolSettingChanged = true;

            // configure UI
            lblSaleEmailHint.Visible = chkSaleEmailEnabled.Checked;
            // The subject heading, subject box and message link follow the checkbox together.
            lblSaleEmailSubjectHeading.Visible = chkSaleEmailEnabled.Checked;
            txtSaleEmailSubject.Visible = chkSaleEmailEnabled.Checked;
            // Hiding the message link leaves any edited message and its red colour as they are.
            lnkSaleEmailMessage.Visible = chkSaleEmailEnabled.Checked;
        }

        // event selector for email message editor controller
        private void lnkSaleEmailMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Failures while reading the body or showing the editor are both shown to the user and
            // logged.
            try
            {
                // get the current message body
                string strSaleEmail = EmailHelper.GetCurrentSaleEmailMessageBody();

                // raise an editor dialog                    
                WELMERIO.Core.Util.Forms.TextEditorDialog dlgEditor = new TextEditorDialog("Sale Email Message Editor", strSaleEmail);
                // On cancel, _sSaleEmailMessage keeps its previous value.
                if (dlgEditor.ShowDialog() != DialogResult.OK)
                    return;

                // set back configured message
                _sSaleEmailMessage = dlgEditor.DocumentText.Trim();

                // indicate link label changes
                lnkSaleEmailMessage.LinkColor = Color.Red;

                // indicate setting change
                _bolSettingChanged = true;
            }
            catch (Exception ex)
            {
                // The message is shown first, and the log entry then adds the inner exception
                // message on its own line when one exists.
                Msg.ShowError(ex.Message);
                StringBuilder sbError = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbError.AppendLine();
                    sbError.AppendLine(ex.InnerException.Message);
                }
                // The method and class names are read by reflection, here
                // lnkSaleEmailMessage_LinkClicked and ConfigurationDialog, and the entry is logged
                // as an error event.
                Program.LogEvent(sbError.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

    }
}
