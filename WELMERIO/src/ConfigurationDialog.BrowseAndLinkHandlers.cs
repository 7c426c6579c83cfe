/*
 * Handles the configuration dialog's browse buttons, link labels and checkboxes: it picks
 * template, command and image paths, opens sub-editors for report lists, terms text, batch
 * quantity formulas, naming templates and field labels, and keeps dependent controls enabled or
 * disabled to match. Handlers that record a change set the shared _bolSettingChanged flag, and
 * several also mark the control they came from by turning it red and setting its Tag to true.
 * Edited values are kept in memory, in fields such as _sBillTemplateParagraphs or in control Tag
 * properties, and are loaded lazily on first use so that reopening an editor continues from the
 * unsaved copy. Picked paths pass through OSUtil.GetProgramRelativePath before being written into
 * their text boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        #region File Browse Helpers
        /// <summary>
        /// Prepares openTemplateFileDialog from the path already in the text box, then shows it. An
        /// existing file opens in its own folder with its name preselected. Otherwise the dialog
        /// starts in sDefaultPath, its parent or its grandparent, whichever exists first. If the
        /// text box is empty, the dialog opens wherever it was last left.
        /// </summary>
        private void BrowseTemplateFile(TextBox txtTemplateFile, string sDefaultPath)
        {
            if (txtTemplateFile.Text.Length > 0)
            {
                try
                {
                    // Changes the process-wide current directory so that a relative path such as
                    // "CReports\x.rpt" in the text box resolves against Program.Path when FileInfo
                    // and DirectoryInfo build full paths.
                    System.IO.Directory.SetCurrentDirectory(Program.Path);
                    System.IO.FileInfo oldFile = new System.IO.FileInfo(txtTemplateFile.Text);
                    if (oldFile.Exists)
                    {
                        openTemplateFileDialog.InitialDirectory = oldFile.DirectoryName;
                        openTemplateFileDialog.FileName = oldFile.Name;
                    }
                    else
                    {
                        // Fallback chain, for example with sDefaultPath = Program.Path +
                        // "\CReports\Sale Bill Formats": if that folder is missing but CReports
                        // exists, the dialog opens in CReports.
                        System.IO.DirectoryInfo defaultDir = new System.IO.DirectoryInfo(sDefaultPath);
                        if (defaultDir.Exists)
                        {
                            openTemplateFileDialog.InitialDirectory = defaultDir.FullName;
                        }
                        else if ((defaultDir.Parent != null) && defaultDir.Parent.Exists)
                        {
                            openTemplateFileDialog.InitialDirectory = defaultDir.Parent.FullName;
                        }
                        else if ((defaultDir.Parent.Parent != null) && defaultDir.Parent.Parent.Exists)
                        {
                            openTemplateFileDialog.InitialDirectory = defaultDir.Parent.Parent.FullName;
                        }
                    }
                }
                catch { }
            }

            // Only OK replaces the text box, and Cancel leaves the old path untouched.
            if (openTemplateFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtTemplateFile.Text = OSUtil.GetProgramRelativePath(openTemplateFileDialog.FileName);
            }
        }

        /// <summary>
        /// Same procedure as BrowseTemplateFile, but for openPrintCommandFileDialog. Relative paths
        /// in the text box are resolved against Application.StartupPath instead of Program.Path.
        /// </summary>
        private void BrowsePrintCmdFile(TextBox txtCmdFile, string sDefaultPath)
        {
            if (txtCmdFile.Text.Length > 0)
            {
                try
                {
                    System.IO.Directory.SetCurrentDirectory(Application.StartupPath);
                    System.IO.FileInfo oldFile = new System.IO.FileInfo(txtCmdFile.Text);
                    if (oldFile.Exists)
                    {
                        openPrintCommandFileDialog.InitialDirectory = oldFile.DirectoryName;
                        openPrintCommandFileDialog.FileName = oldFile.Name;
                    }
                    else
                    {
                        System.IO.DirectoryInfo defaultDir = new System.IO.DirectoryInfo(sDefaultPath);
                        if (defaultDir.Exists)
                        {
                            openPrintCommandFileDialog.InitialDirectory = defaultDir.FullName;
                        }
                        else if ((defaultDir.Parent != null) && defaultDir.Parent.Exists)
                        {
                            openPrintCommandFileDialog.InitialDirectory = defaultDir.Parent.FullName;
                        }
                        else if ((defaultDir.Parent.Parent != null) && defaultDir.Parent.Parent.Exists)
                        {
                            openPrintCommandFileDialog.InitialDirectory = defaultDir.Parent.Parent.FullName;
                        }
                    }
                }
                catch { }
            }

            if (openPrintCommandFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtCmdFile.Text = OSUtil.GetProgramRelativePath(openPrintCommandFileDialog.FileName);
            }
        }

        #endregion

        #region Event Handler - Catalog Printing Tab
        /// <summary>
        /// Opens the list editor for sale bill templates, which works on the in-memory paragraphs
        /// and the Sale Bill Formats folder. On OK it stores the result, turns the link red with
        /// Tag true and sets the settings-changed flag.
        /// </summary>
        private void lnkManageSaleBillTemplateList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A null value means the list has not been loaded yet. After the first load the same
            // in-memory list is edited again, so earlier unsaved edits carry over between
            // openings.
            if (_sBillTemplateParagraphs == null) LoadSelectedTemplateList();
            string sTemplatePath = Program.Path + "\\CReports\\Sale Bill Formats";

            CrystalReportListGenerationDialog dialog = new CrystalReportListGenerationDialog("Bill Template Management", "Click on the link above to select bill format file, give a user friendly title and then Add it", "Select Bill Template File", _sBillTemplateParagraphs, sTemplatePath);
            // Cancel leaves the list, the link colour and the flags exactly as they were.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _sBillTemplateParagraphs = dialog.Result;
                lnkManageSaleBillTemplateList.LinkColor = Color.Red;
                lnkManageSaleBillTemplateList.Tag = true;
                _bolSettingChanged = true;
            }
        }

        /// <summary>
        /// Same flow as the bill template link, applied to the add-on report list and the Addon
        /// Reports folder.
        /// </summary>
        private void lnkManageAddOnReportList_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (_sAddOnReportParagraphs == null) LoadAddOnReportList();
            string sTemplatePath = Program.Path + "\\CReports\\Addon Reports";

            CrystalReportListGenerationDialog dialog = new CrystalReportListGenerationDialog("Add-on Report Management", "Click on the link above to select Add-on Report file, give a user friendly title and then Add it", "Select Addon File", _sAddOnReportParagraphs, sTemplatePath);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _sAddOnReportParagraphs = dialog.Result;
                lnkManageAddOnReportList.LinkColor = Color.Red;
                lnkManageAddOnReportList.Tag = true;
                _bolSettingChanged = true;
            }
        }

        /// <summary>
        /// Draft-mode print command file. The browse starts from the Command folder when the
        /// current entry does not exist.
        /// </summary>
        private void cmdBrowseBatchFile_Click(object sender, EventArgs e)
        {
            BrowsePrintCmdFile(txtDraftPrintBatchFile, Program.Path + "\\Command");
        }

        private void cmdBrowseCrystalSaleBillTempleteFile_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(txtSaleBillCrystalTempleFile, Program.Path + "\\CReports\\Sale Bill Formats");
        }

        #endregion

        #region Event Handler - Barcode Printing Tab
        /// <summary>
        /// Lets the user pick the product image folder. It preselects the current folder when that
        /// folder exists and stores the choice relative to the program path. Unlike the file-browse
        /// helpers, errors here are reported to the user through Msg.ShowError.
        /// </summary>
        private void cmdProductImagePath_Click(object sender, EventArgs e)
        {
            try
            {
                System.IO.Directory.SetCurrentDirectory(Program.Path);
                string sCurPath = txtProductImagePath.Text;
                // With the current directory set to Program.Path, a relative entry is checked
                // against the program folder. DirectoryInfo.FullName then turns it into the
                // absolute path the folder browser needs.
                if ((sCurPath.Length > 0) && System.IO.Directory.Exists(sCurPath))
                {
                    System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(sCurPath);
                    pathBrowserDialog.SelectedPath = dirInfo.FullName;
                }
                if (pathBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    txtProductImagePath.Text = OSUtil.GetProgramRelativePath(pathBrowserDialog.SelectedPath);
                }
            }
            catch (Exception err)
            {
                Msg.ShowError(err.Message);
            }
        }

        /// <summary>
        /// Barcode print command file, using the same helper and Command folder as the draft bill
        /// batch file.
        /// </summary>
        private void cmdBrowseBarcodeCommand_Click(object sender, EventArgs e)
        {
            BrowsePrintCmdFile(txtProdBarcodeCommandFile, Program.Path + "\\Command");
        }

        /// <summary>
        /// Browses for the barcode template and then derives the printer mode from the chosen
        /// file's extension. A missing current file makes the dialog start in Program.Path, with no
        /// walk up through parent folders.
        /// </summary>
        private void cmdBrowseBarcodeTemplete_Click(object sender, EventArgs e)
        {
            if (txtProdBarcodeTemplete.Text.Length > 0)
            {
                try
                {
                    System.IO.Directory.SetCurrentDirectory(Program.Path);
                    System.IO.FileInfo oldFile = new System.IO.FileInfo(txtProdBarcodeTemplete.Text);
                    if (oldFile.Exists)
                    {
                        openBarcodeTemplateFile.InitialDirectory = oldFile.DirectoryName;
                        openBarcodeTemplateFile.FileName = oldFile.Name;
                    }
                    else
                    {
                        openBarcodeTemplateFile.InitialDirectory = Program.Path;
                    }
                }
                catch { }
            }

            if (openBarcodeTemplateFile.ShowDialog(this) == DialogResult.OK)
            {
                txtProdBarcodeTemplete.Text = OSUtil.GetProgramRelativePath(openBarcodeTemplateFile.FileName);
                // Extension match ignores case, so "Labels\Tag.RPT" selects
                // CRYSTAL_TEMPLATE_WINDOW_MODE and "x.gba" selects CUSTOM_ASSEMBLY_MODE. Any other
                // extension leaves the current mode selection unchanged.
                if (txtProdBarcodeTemplete.Text.EndsWith(".rpt", StringComparison.CurrentCultureIgnoreCase))
                {
                    cmbBarcodePrinterMode.SelectedItem = WELMERIO.Data.Structure.BarcodePrinterMode.CRYSTAL_TEMPLATE_WINDOW_MODE;
                }
                else if (txtProdBarcodeTemplete.Text.EndsWith(".gba", StringComparison.CurrentCultureIgnoreCase))
                {
                    cmbBarcodePrinterMode.SelectedItem = WELMERIO.Data.Structure.BarcodePrinterMode.CUSTOM_ASSEMBLY_MODE;
                }
            }
        }

        #endregion

        #region Event Handler - Document Printing Tab
        /// <summary>
        /// Edits the sale terms text. The stored value from DataPrinting is used only when no
        /// edited copy exists yet. OK keeps the new text, turns the button red with Tag true and
        /// sets the change flag.
        /// </summary>
        private void cmdSaleTermCondition_Click(object sender, EventArgs e)
        {
            if (_sSaleTermCondition == null) _sSaleTermCondition = DataPrinting.SaleDocTermConditon;
            TextEditorDialog dialog = new TextEditorDialog("Sale Terms & Conditions Editor", _sSaleTermCondition);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _sSaleTermCondition = dialog.DocumentText;
                cmdSaleTermCondition.ForeColor = Color.Red;
                cmdSaleTermCondition.Tag = true;
                _bolSettingChanged = true;
            }
        }

        /// <summary>
        /// Same flow as the sale terms button, but for the order document terms.
        /// </summary>
        private void cmdOrderTermCondition_Click(object sender, EventArgs e)
        {
            if (_sOrderTermCondition == null) _sOrderTermCondition = DataPrinting.OrderDocTermCondition;
            TextEditorDialog dialog = new TextEditorDialog("Order Terms & Conditions Editor", _sOrderTermCondition);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _sOrderTermCondition = dialog.DocumentText;
                cmdOrderTermCondition.ForeColor = Color.Red;
                cmdOrderTermCondition.Tag = true;
                _bolSettingChanged = true;
            }
        }

        private void cmbBillPrintMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Index 1 is treated as draft mode. Every other index, including -1 when nothing is
            // selected, enables the graphic-mode group and disables the draft group.
            bool bolDraftMode = (cmbBillPrintMode.SelectedIndex == 1);
            gbBillPrintDraftModeSettings.Enabled = bolDraftMode;
            gbBillPrintGraphicModeSettings.Enabled = !bolDraftMode;
        }

        #endregion

        /// <summary>
        /// Refreshes the document-lock controls from the enable checkbox each time the lock type
        /// changes, besides recording the change.
        /// </summary>
        private void cmbTranPeriodLockType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            ShowHideDocLockControls(chkEnableTranPeriodLock.Checked);
        }

        /// <summary>
        /// Shared handler for controls whose change needs nothing beyond raising the
        /// settings-changed flag.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
        }

        /// <summary>
        /// Shared handler for controls whose change also sets _bolCatalogUpgradeRequired in
        /// addition to the general change flag.
        /// </summary>
        private void SettingChangedCatalogUpgradeRequired(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            _bolCatalogUpgradeRequired = true;
        }

        /// <summary>
        /// This handler and chkEnableAutoStockValuation_CheckedChanged feed each other through
        /// Checked and Text. Both keep the same rule, "checked exactly when the method is not Stock
        /// Ledger", so the exchange settles. The average-cost parameter group is enabled only for
        /// "Average Cost".
        /// </summary>
        private void cmbStockValuationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            chkEnableAutoStockValuation.Checked = cmbStockValuationMethod.Text != "Stock Ledger";
            gbAverageMethodStockValuationParam.Enabled = (cmbStockValuationMethod.Text == "Average Cost");
        }

        private void chkEnableAutoStockValuation_CheckedChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            if (chkEnableAutoStockValuation.Checked)
            {
                cmbStockValuationMethod.Enabled = true;
                // Auto valuation cannot stay on with "Stock Ledger", so switching it on moves the
                // method to "Average Cost". Any other method already chosen is kept.
                if (cmbStockValuationMethod.Text == "Stock Ledger")
                {
                    cmbStockValuationMethod.Text = "Average Cost";
                }
            }
            else
            {
                // Switching auto valuation off forces "Stock Ledger" and locks the combo, so the
                // method cannot be changed while valuation is off.
                cmbStockValuationMethod.Enabled = false;
                cmbStockValuationMethod.Text = "Stock Ledger";
            }
            // Evaluated after the text may have changed above, so the group always matches the
            // final method.
            gbAverageMethodStockValuationParam.Enabled = (cmbStockValuationMethod.Text == "Average Cost");
        }

        private void chkEnableTranPeriodLock_CheckedChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            ShowHideDocLockControls(chkEnableTranPeriodLock.Checked);
        }

        /// <summary>
        /// Warns before batches are turned off, but only when the saved company setting currently
        /// has them enabled. Unchecking a box that was never saved as enabled skips the prompt.
        /// </summary>
        private void chkEnableProductBatch_CheckedChanged(object sender, EventArgs e)
        {
            if ((chkEnableProductBatch.Checked == false) && (CachedCompanySetting.Default.ProductBatchEnabled))
            {
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.AppendLine("You are attempting to disable Product Batch which ");
                sbMsg.AppendLine("will cause deletion of all existing batches!");
                sbMsg.AppendLine("");
                sbMsg.AppendLine("Are you sure to disable Product Batch?");
                // No and Cancel both count as refusal. Re-checking the box raises this handler
                // again with Checked true, which skips the prompt and runs the enable path below,
                // so the change flag ends up set even on refusal.
                if (Msg.AskQuestion(sbMsg.ToString(), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    chkEnableProductBatch.Checked = true;
                    return;
                }
            }

            _bolSettingChanged = true;
            // The batch document tree and the common batch setting panel follow the checkbox in
            // both directions.
            tvwBatchDoc.Enabled = chkEnableProductBatch.Checked;
            tlpCommonBatchSetting.Enabled = chkEnableProductBatch.Checked;
        }

        private void chkEnableProductImage_CheckedChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            txtProductImagePath.Enabled = chkEnableProductImage.Checked;
            cmdProductImagePath.Enabled = chkEnableProductImage.Checked;
        }

        /// <summary>
        /// Product images depend on optional product data. Turning optional data off unchecks and
        /// locks the image option and its path controls. Turning it on unlocks the option and
        /// restores the path controls from its current state.
        /// </summary>
        private void chkEnableProductOptionalData_CheckedChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
            if (chkEnableProductOptionalData.Checked == false)
            {
                // When the image box was checked, this raises
                // chkEnableProductImage_CheckedChanged, which disables the path controls. The two
                // lines that follow also cover the case where it was already unchecked.
                chkEnableProductImage.Checked = false;
                chkEnableProductImage.Enabled = false;
                txtProductImagePath.Enabled = false;
                cmdProductImagePath.Enabled = false;
            }
            else
            {
                chkEnableProductImage.Enabled = true;
                txtProductImagePath.Enabled = chkEnableProductImage.Checked;
                cmdProductImagePath.Enabled = chkEnableProductImage.Checked;
            }
        }

        #region Event Handler - Batch Collection
        private void lnkSetQtyFieldsFormula_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<FormFieldTemplate> fieldTemplateList = txtBatchThirdQtyLabel.Tag as List<FormFieldTemplate>;
            int iIncludeThirdQtyField = chkBatchIncludeThirdQty.Checked ? 1 : 0;
            int iAdditionalTranNumberFieldCount = Convert.ToInt32(numudAdditionalBatchTranNumberFieldCount.Value);
            // Example: third quantity checked and 2 additional fields gives 1 + 1 + 2 = 4 fields,
            // namely @QU, @QT, @T1 and @T2.
            int iTotalQtyField = 1 + iIncludeThirdQtyField + iAdditionalTranNumberFieldCount;

            if ((fieldTemplateList == null) || (fieldTemplateList.Count == 0))
            {
                fieldTemplateList = null;
                fieldTemplateList = new List<FormFieldTemplate>(iTotalQtyField);
                // The list is stored in Tag before it is filled, so every later click and
                // lnkAdditionalBatchTranNumberFieldConfig_LinkClicked operate on this same
                // instance.
                txtBatchThirdQtyLabel.Tag = fieldTemplateList;
                //Quantity
                FormFieldTemplate oQtyFieldTemplate = new FormFieldTemplate();
                oQtyFieldTemplate.DataType = FormFieldTemplate.FieldDataType.Text;
                oQtyFieldTemplate.FieldLabelTagObject = "@QU";
                oQtyFieldTemplate.FieldLabelText = "Quantity @QU = ";
                oQtyFieldTemplate.FieldDataDefaultValue = BatchRawSetting.GetTranQtyFieldFormula();
                oQtyFieldTemplate.FieldDataLength = 250;
                fieldTemplateList.Add(oQtyFieldTemplate);
                if (iIncludeThirdQtyField == 1)
                {
                    //Third Qty
                    FormFieldTemplate oThirdQtyFieldTemplate = new FormFieldTemplate();
                    oThirdQtyFieldTemplate.DataType = FormFieldTemplate.FieldDataType.Text;
                    oThirdQtyFieldTemplate.FieldLabelTagObject = "@QT";
                    // The label comes from the text box when it is non-empty and otherwise from
                    // the saved company setting.
                    oThirdQtyFieldTemplate.FieldLabelText = (txtBatchThirdQtyLabel.Text.Length > 0 ? txtBatchThirdQtyLabel.Text : CachedCompanySetting.Default.BatchThirdQtyColumnLabel) + " @QT = ";
                    oThirdQtyFieldTemplate.FieldDataDefaultValue = BatchRawSetting.GetThirdQtyFieldFormula();
                    oThirdQtyFieldTemplate.FieldDataLength = 250;
                    fieldTemplateList.Add(oThirdQtyFieldTemplate);
                }
                for (int i = 1; i <= iAdditionalTranNumberFieldCount; i++)
                {
                    FormFieldTemplate oAdditionalTranFieldTemplate = new FormFieldTemplate();
                    oAdditionalTranFieldTemplate.DataType = FormFieldTemplate.FieldDataType.Text;
                    oAdditionalTranFieldTemplate.FieldLabelTagObject = "@T" + i.ToString();
                    oAdditionalTranFieldTemplate.FieldLabelText = GetAdditionalTranNumFormulaFieldLabel(i);
                    oAdditionalTranFieldTemplate.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(i);
                    oAdditionalTranFieldTemplate.FieldDataLength = 250;
                    fieldTemplateList.Add(oAdditionalTranFieldTemplate);
                }
            }
            else
            {
                // The existing list is adjusted in place rather than rebuilt, so custom formulas
                // on fields that remain are not reset to defaults.
                int iCurrentTotalQtyField = fieldTemplateList.Count;

                // Create/Remove Third Qty
                if (iCurrentTotalQtyField >= 1)
                {
                    if (iIncludeThirdQtyField == 1)
                    {
                        // Slot 1 is the only place "@QT" can be. A new one is inserted there only
                        // when it is absent, which shifts any @T fields one position right.
                        if ((fieldTemplateList.Count < 2) || (fieldTemplateList[1].FieldLabelTagObject.ToString() != "@QT"))
                        {
                            FormFieldTemplate oThirdQtyFieldTemplate = new FormFieldTemplate();
                            oThirdQtyFieldTemplate.DataType = FormFieldTemplate.FieldDataType.Text;
                            oThirdQtyFieldTemplate.FieldLabelTagObject = "@QT";
                            oThirdQtyFieldTemplate.FieldLabelText = (txtBatchThirdQtyLabel.Text.Length > 0 ? txtBatchThirdQtyLabel.Text : CachedCompanySetting.Default.BatchThirdQtyColumnLabel) + " @QT = ";
                            oThirdQtyFieldTemplate.FieldDataDefaultValue = BatchRawSetting.GetThirdQtyFieldFormula();
                            oThirdQtyFieldTemplate.FieldDataLength = 250;
                            fieldTemplateList.Insert(1, oThirdQtyFieldTemplate);
                        }
                    }
                    else
                    {
                        if ((fieldTemplateList.Count >= 2) && (fieldTemplateList[1].FieldLabelTagObject.ToString() == "@QT"))
                        {
                            fieldTemplateList.RemoveAt(1);
                        }
                    }
                }

                // Recounted because the insert or removal above changes the size used to work out
                // how many @T fields to add or trim.
                iCurrentTotalQtyField = fieldTemplateList.Count;
                if (iCurrentTotalQtyField < iTotalQtyField)
                {
                    int index = iCurrentTotalQtyField;
                    // Next @T number is the count minus the non-@T fields except @QU. Example:
                    // [@QU, @QT, @T1] with 4 wanted gives 3 - 1 = 2, so @T2 is added. [@QU, @T1]
                    // with 3 wanted gives 2 - 0 = 2 as well.
                    int iTranIndex = iCurrentTotalQtyField - iIncludeThirdQtyField;
                    while (index < iTotalQtyField)
                    {
                        FormFieldTemplate oAdditionalTranFieldTemplate = new FormFieldTemplate();
                        oAdditionalTranFieldTemplate.DataType = FormFieldTemplate.FieldDataType.Text;
                        oAdditionalTranFieldTemplate.FieldLabelTagObject = "@T" + iTranIndex.ToString();
                        oAdditionalTranFieldTemplate.FieldLabelText = GetAdditionalTranNumFormulaFieldLabel(iTranIndex);
                        oAdditionalTranFieldTemplate.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchTranNumberFieldFormula(iTranIndex);
                        oAdditionalTranFieldTemplate.FieldDataLength = 250;
                        fieldTemplateList.Add(oAdditionalTranFieldTemplate);
                        index++;
                        iTranIndex++;
                    }
                }
                else if (iCurrentTotalQtyField > iTotalQtyField)
                {
                    // Trims surplus fields from the end. Example: 5 present and 3 wanted removes
                    // the 2 items starting at index 3, which are always the highest-numbered @T
                    // fields.
                    fieldTemplateList.RemoveRange(iTotalQtyField, iCurrentTotalQtyField - iTotalQtyField);
                }
            }

            // The dialog receives the current list items as an array and is sized like this
            // configuration form.
            Form cfgDialog = new FieldFormulaSettingDialog(fieldTemplateList.ToArray());
            cfgDialog.Size = this.Size;
            // Only OK marks the link and the change flag. Reshaping done above stays in Tag even
            // when the dialog is cancelled.
            if (cfgDialog.ShowDialog() == DialogResult.OK)
            {
                lnkSetQtyFieldsFormula.LinkColor = Color.Red;
                lnkSetQtyFieldsFormula.Tag = true;
                _bolSettingChanged = true;
            }
        }

        /// <summary>
        /// One-way reveal: it shows both additional-field groups and hides this link, and nothing
        /// in these handlers hides them again.
        /// </summary>
        private void lnkBatchShowAdditionalSetting_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            gbBatchAdditionalMasterFieldSetting.Visible = true;
            gbBatchAdditionalNumberFieldSetting.Visible = true;
            lnkBatchShowAdditionalSetting.Visible = false;
        }

        /// <summary>
        /// Each of the additional-field links passes its count control and itself to the shared
        /// label setting dialog.
        /// </summary>
        private void lnkAdditionalBatchMasterTextFieldConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowBatchAdditionalLabelSettingDialog(numudAdditionalBatchMasterTextFieldCount, lnkAdditionalBatchMasterTextFieldConfig);
        }

        private void lnkAdditionalBatchMasterNumberFieldConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowBatchAdditionalLabelSettingDialog(numudAdditionalBatchMasterNumberFieldCount, lnkAdditionalBatchMasterNumberFieldConfig);
        }

        private void lnkAdditionalBatchTranTextFieldConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowBatchAdditionalLabelSettingDialog(numudAdditionalBatchTranTextFieldCount, lnkAdditionalBatchTranTextFieldConfig);
        }

        private void lnkAdditionalBatchTranNumberFieldConfig_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!ShowBatchAdditionalLabelSettingDialog(numudAdditionalBatchTranNumberFieldCount, lnkAdditionalBatchTranNumberFieldConfig)) return;

            List<FormFieldTemplate> fieldTemplateList = txtBatchThirdQtyLabel.Tag as List<FormFieldTemplate>;
            List<FormFieldTemplate> additionalTranNumFieldTemplateList = numudAdditionalBatchTranNumberFieldCount.Tag as List<FormFieldTemplate>;

            // Leaves early when the formula list is missing, has only the @QU entry, does not
            // start with "@QU", or when the count control's Tag holds no label templates.
            if ((fieldTemplateList == null) || (fieldTemplateList.Count < 2) || (fieldTemplateList[0].FieldLabelTagObject.ToString() != "@QU") || (additionalTranNumFieldTemplateList == null) || (additionalTranNumFieldTemplateList.Count == 0)) return;

            // @T fields start at index 2 when "@QT" occupies slot 1, otherwise at index 1.
            int iFirstTranFieldIndex = (fieldTemplateList[1].FieldLabelTagObject.ToString() == "@QT" ? 2 : 1);

            // j is the @T number. The loop stops at the end of either list, so surplus entries on
            // either side keep their old labels. Example: [@QU, @QT, @T1, @T2] with 3 label
            // templates updates indexes 2 and 3 for j = 1 and 2.
            for (int i = iFirstTranFieldIndex, j = 1; (i < fieldTemplateList.Count) && (j <= additionalTranNumFieldTemplateList.Count); i++, j++)
            {
                fieldTemplateList[i].FieldLabelText = GetAdditionalTranNumFormulaFieldLabel(j);
            }
        }
        #endregion

        #region Event Handler - Custom Label Collection
        /// <summary>
        /// Opens the naming template editor and converts between label text and dialog values in
        /// both directions. The placeholder text stands for an empty template, and "?" displays a
        /// space separator.
        /// </summary>
        private void lnkDefineProductNameTemplate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sTemplate;
            if (lblProductNamingTemplate.Text == "No Naming Template Defined") sTemplate = "";
            else sTemplate = lblProductNamingTemplate.Text;

            string sSeparatorChar = lblProductNamingSeparator.Text;
            // A "?" or an empty label is passed to the dialog as a single space.
            if ((sSeparatorChar == "?") || (sSeparatorChar.Length == 0)) sSeparatorChar = " ";

            ProductNamingTemplateDialog dlgNamingTemplate = new ProductNamingTemplateDialog(sTemplate, sSeparatorChar);
            if (dlgNamingTemplate.ShowDialog() != DialogResult.OK) return;

            sTemplate = dlgNamingTemplate.ResultTemplateString;
            if (sTemplate.Length > 0) lblProductNamingTemplate.Text = sTemplate;
            else lblProductNamingTemplate.Text = "No Naming Template Defined";

            sSeparatorChar = dlgNamingTemplate.ResultSeparatorChar;
            if (sSeparatorChar == " ") sSeparatorChar = "?";
            lblProductNamingSeparator.Text = sSeparatorChar;

            // Colour is compared against the saved company settings, using the displayed "?" form
            // of the separator. Editing back to the saved values therefore restores blue.
            lnkDefineProductNameTemplate.LinkColor = ((CachedCompanySetting.Default.ProductNamingTemplateString != sTemplate) || (CachedCompanySetting.Default.ProductNamingSeparator != sSeparatorChar)) ? Color.Red : Color.Blue;
        }

        /// <summary>
        /// Builds the six product field label templates once from the saved company labels and
        /// keeps the array in the link's Tag, so later openings reuse it. On OK the link turns red
        /// and the change flag is set. Cancel changes neither.
        /// </summary>
        private void lnkCustomizeProductFieldLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormFieldTemplate[] FieldList = lnkCustomizeProductFieldLabel.Tag as FormFieldTemplate[];
            if (FieldList == null)
            {
                // Slots 0 to 5 hold Product, Alias, Code, Type, Size and Note, each named by its
                // CustomizableProductFieldLabel value and defaulting to the matching saved label.
                FieldList = new FormFieldTemplate[6];
                int iIndex = 0;

                FieldList[iIndex] = new FormFieldTemplate(CustomizableProductFieldLabel.Product.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.ProductNameLabel;

                iIndex = 1;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableProductFieldLabel.Alias.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.ProductAliasLabel;

                iIndex = 2;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableProductFieldLabel.Code.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.ProductCodeLabel;

                iIndex = 3;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableProductFieldLabel.Type.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.ProductTypeLabel;

                iIndex = 4;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableProductFieldLabel.Size.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.ProductSizeLabel;

                iIndex = 5;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableProductFieldLabel.Note.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.ProductNoteLabel;

                lnkCustomizeProductFieldLabel.Tag = FieldList;
            }

            FieldLabelSettingDialog dlgFieldLabelSetting = new FieldLabelSettingDialog(FieldList);
            if (dlgFieldLabelSetting.ShowDialog() != DialogResult.OK) return;

            lnkCustomizeProductFieldLabel.LinkColor = Color.Red;
            _bolSettingChanged = true;
        }

        /// <summary>
        /// Same pattern as the product label link, with three document field labels (Agent,
        /// Location, PartyTag) cached in this link's Tag.
        /// </summary>
        private void lnkCustomizeDocumentFieldLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FormFieldTemplate[] FieldList = lnkCustomizeDocumentFieldLabel.Tag as FormFieldTemplate[];
            if (FieldList == null)
            {
                FieldList = new FormFieldTemplate[3];
                int iIndex = 0;

                FieldList[iIndex] = new FormFieldTemplate(CustomizableDocumentFieldLabel.Agent.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.DocFieldAgentLabel;

                iIndex = 1;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableDocumentFieldLabel.Location.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.DocFieldLocationLabel;

                iIndex = 2;
                FieldList[iIndex] = new FormFieldTemplate(CustomizableDocumentFieldLabel.PartyTag.ToString(), 30);
                FieldList[iIndex].DataType = FormFieldTemplate.FieldDataType.Text;
                FieldList[iIndex].FieldDataDefaultValue = CachedCompanySetting.Default.DocFieldPartyTagLabel;

                lnkCustomizeDocumentFieldLabel.Tag = FieldList;
            }

            FieldLabelSettingDialog dlgFieldLabelSetting = new FieldLabelSettingDialog(FieldList);
            if (dlgFieldLabelSetting.ShowDialog() != DialogResult.OK) return;

            lnkCustomizeDocumentFieldLabel.LinkColor = Color.Red;
            _bolSettingChanged = true;
        }

        #endregion
    }
}
