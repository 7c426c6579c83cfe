/*
 * Handles the product master form's button, key, link, combo and grid events: resetting the form
 * for a new entry, composing a product name from configured fields, deleting a product, adding
 * units and images, and moving focus on Enter. ResetFormToAddNew is the shared way back to add-new
 * state. It runs from Cancel, after a successful delete and in other handlers, and leaves the
 * Close caption, the Save tag and the hidden Delete button that other handlers test. Several
 * controls keep state in Tag: the template combo stores the index of the loaded template, and the
 * picture box stores whether the image changed. The product grid's column 5 holds the item code
 * and column 0 the shown name, which the delete and barcode handlers read.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms
{
    public partial class ProductMasterForm : FormExtended
    {
        /// <summary>
        /// Puts the form back into add-new state. Text inputs are emptied, and numeric fields get
        /// 0.00 or the company's new-product defaults. Optional sections are reset only when their
        /// feature flag is on. The grid, Delete button and button captions get their add-new
        /// values.
        /// </summary>
        private void ResetFormToAddNew()
        {
            txtProduct.Text = "";
            txtAlias.Text = "";
            numCode.Text = "";
            vcmbHSNCode.Text = "";
            cmbFBDType.SelectedIndex = 0;
            if (_bolProductAdditionalInfoEnabled)
            {
                // Tag is set to 0 before the index so that the template change handler finds its
                // stored index equal to the new one and returns at once, without asking to discard
                // data; the additional-data grid is cleared further down instead.
                cmbProductTemplate.Tag = 0;
                cmbProductTemplate.SelectedIndex = 0;
            }
            txtBarcode.Text = "";
            txtBarcode.Tag = "";
            if (_bolFieldPresentProductSize)
            {
                // A DropDownList combo only shows list items, so it is cleared by deselecting; an
                // editable combo is cleared through its text.
                if (cmbProductSize.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    cmbProductSize.SelectedIndex = -1;
                }
                else
                {
                    cmbProductSize.Text = "";
                }
            }
            if (_bolFieldPresentProductNote)
            {
                if (cmbProductNote.DropDownStyle == ComboBoxStyle.DropDownList)
                {
                    cmbProductNote.SelectedIndex = -1;
                }
                else
                {
                    cmbProductNote.Text = "";
                }
            }
            txtDescription.Text = "";
            if (_bolFieldPresentTax)
            {
                // The tax section is made visible again and its rates, types and ledgers are
                // emptied with no selection.
                tlpTax.Visible = true;
                numPTax.Text = "";
                numSTax.Text = "";

                cmbPTaxType.SelectedIndex = -1;
                cmbSTaxType.SelectedIndex = -1;
                cmbPTaxLedger.SelectedIndex = -1;
                cmbSTaxLedger.SelectedIndex = -1;
            }
            ResetOpeningBalanceControlDataToDefault();

            cmbPrimaryUnit.Tag = null;
            cmbSecondaryUnit.Tag = null;
            numUnitConvFactor.Tag = null;

            numPurchaseDefaultRate.Text = "0.00";
            numSaleDefaultRate.Text = "0.00";
            numMRP.Text = "0.00";
            numMaxQty.Text = "0.00";
            numReorderQty.Text = "0.00";
            numMinQty.Text = "0.00";
            // New products start with the default purchase and sale quantities from the cached
            // company settings rather than zero.
            numDefaultPurchaseQty.Text = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.NewProductPurchaseQty.ToString();
            numDefaultSaleQty.Text = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.NewProductSaleQty.ToString();

            // The cash discount flags are re-read from settings on each reset, so the label,
            // field, start-date label and picker follow the current setting; both start dates are
            // set to _dteDiscStartDate.
            _bolFieldPresentDefaultPurchaseCashDiscPercent = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductShowPurcCashDiscField;
            lblPurchaseDiscPercent.Visible = _bolFieldPresentDefaultPurchaseCashDiscPercent;
            numDefaultPurchaseCashDiscPercent.Visible = _bolFieldPresentDefaultPurchaseCashDiscPercent;
            numDefaultPurchaseCashDiscPercent.Text = "0.00";
            lblPurcCashDiscStartDate.Visible = _bolFieldPresentDefaultPurchaseCashDiscPercent;
            dtpPurcCashDiscStartDate.Visible = _bolFieldPresentDefaultPurchaseCashDiscPercent;
            dtpPurcCashDiscStartDate.Value = _dteDiscStartDate;

            _bolFieldPresentDefaultSaleCashDiscPercent = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductShowSaleCashDiscField;
            lblSaleDiscPercent.Visible = _bolFieldPresentDefaultSaleCashDiscPercent;
            numDefaultSaleCashDiscPercent.Visible = _bolFieldPresentDefaultSaleCashDiscPercent;
            numDefaultSaleCashDiscPercent.Text = "0.00";
            lblSaleCashDiscStartDate.Visible = _bolFieldPresentDefaultSaleCashDiscPercent;
            dtpSaleCashDiscStartDate.Visible = _bolFieldPresentDefaultSaleCashDiscPercent;
            dtpSaleCashDiscStartDate.Value = _dteDiscStartDate;

            chkStockable.Enabled = true;

            // Tag false marks the picture as unchanged; browsing for or clearing an image sets it
            // to true.
            picProduct.Image = null;
            picProduct.Tag = false;

            // The batch box is shown only when batches are enabled company-wide, and starts
            // checked only when new products are batch-enabled too; with ProductBatchEnabled true
            // and NewProductBatchEnabled false it is visible but unchecked.
            chkBatchEnabled.Visible = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductBatchEnabled;
            chkBatchEnabled.Enabled = true;
            chkBatchEnabled.Tag = false;
            chkBatchEnabled.Checked = (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductBatchEnabled && WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.NewProductBatchEnabled);
            tlpUnit.Enabled = true;

            dgvfiAdditionalData.Columns.Clear();

            numOpeningCostRate.Text = "0.00";
            lblOpeningUnitName.Text = "Unit";
            dgvProductOpening.Rows.Clear();

            // The product list is enabled again and its selection colour goes back to the system
            // highlight.
            sgvProducts.Enabled = true;

            sgvProducts.DataGridViewControl.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;

            // In add-new state Delete is hidden, the close button reads "Close" (the caption
            // cmdClose_Click tests) and Save is tagged "Save".
            cmdDelete.Visible = false;
            cmdClose.Text = "Close";
            cmdSave.Tag = "Save";
        }

        private void txtProduct_TextChanged(object sender, EventArgs e)
        {
            // Keeps the window caption in step with the name, e.g. "Product Master - Soap", and
            // falls back to the bare title when the name is empty.
            if (txtProduct.Text.Length > 0)
            {
                this.Text = "Product Master - " + txtProduct.Text;
            }
            else
            {
                this.Text = "Product Master";
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // While the caption is "Cancel", the button abandons the current entry by resetting
            // the form. In single-record mode, or under the "Close" caption, it closes the form
            // with DialogResult.Cancel.
            if (cmdClose.Text == "Cancel" && !_bolAddOneRecordOnly)
            {
                ResetFormToAddNew();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            SavePrintProduct(false);
        }

        private void cmdSavePrintBarcode_Click(object sender, EventArgs e)
        {
            // With no name typed and products listed, the button prints the product-level barcode
            // for the selected grid row instead of saving. The code comes from column 5 and the
            // name from column 0. Otherwise it saves and prints through SavePrintProduct(true).
            if (txtProduct.Text.Length == 0 && sgvProducts.DataGridViewControl.Rows.Count > 0)
            {
                String strTemp = sgvProducts.DataGridViewControl.SelectedRows[0].Cells[0].FormattedValue.ToString();
                Int64 lngTempItemCode = Convert.ToInt64(sgvProducts.DataGridViewControl.SelectedRows[0].Cells[5].Value);
                ShowBarcodePrintDialog(lngTempItemCode, 0, 1, "Print product level Barcode for " + strTemp);
            }
            else
            {
                SavePrintProduct(true);
            }
        }

        private void txtProduct_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is swallowed and moves along the basic tab's focus order; Up or Down jumps
            // into the product grid so the list can be browsed from the name box.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                FocusNextControlOnEnterPressBasicTabControls(txtProduct);
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                sgvProducts.Focus();
            }
        }

        /// <summary>
        /// Builds a product name from the values of the fields listed in _sProductNamingFields, in
        /// that list's order, then moves focus on.
        /// </summary>
        private void cmdSetProductName_Click(object sender, EventArgs e)
        {
            try
            {
                String strTemp;
                // An existing name is overwritten only on Yes; No keeps it and moves to the next
                // tab page or the save button, and Cancel leaves focus where it is.
                if (txtProduct.Text.Length > 0)
                {
                    strTemp = "Are you sure to overwrite the " + WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNameLabel + "?";
                    DialogResult objDialogRes = Msg.AskQuestion(strTemp, MessageBoxButtons.YesNoCancel);
                    if (objDialogRes == DialogResult.Cancel)
                    {
                        return;
                    }
                    else if (objDialogRes == DialogResult.No)
                    {
                        FocusNextTabPageOrSavePrintButton(1);
                        return;
                    }
                }
                StringBuilder strbuilder = new StringBuilder();
                String strNamingSeparator;
                // A "?" separator setting is replaced by a single space when joining the parts.
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNamingSeparator == "?")
                {
                    strNamingSeparator = " ";     //added this separator if custom expression manner used
                }
                else
                {
                    strNamingSeparator = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductNamingSeparator;
                }
                // Each recognised field adds its trimmed text followed by the separator; empty
                // fields are skipped and unrecognised field names add nothing.
                foreach (String str in _sProductNamingFields)
                {
                    if (str == "ALIAS")
                    {
                        strTemp = txtAlias.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "CODE")
                    {
                        strTemp = numCode.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "GROUP")
                    {
                        strTemp = rcmbProductGroupFilter.Text1.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "CATEGORY")
                    {
                        strTemp = rcmbProductCategoryFilter.Text1.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "UNIT1")
                    {
                        strTemp = cmbPrimaryUnit.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "UNIT2")
                    {
                        strTemp = cmbSecondaryUnit.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "SIZE")
                    {
                        strTemp = cmbProductSize.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "BARCODE")
                    {
                        strTemp = txtBarcode.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "NOTE")
                    {
                        strTemp = cmbProductNote.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "PRATE")
                    {
                        strTemp = numPurchaseDefaultRate.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "SRATE")
                    {
                        strTemp = numSaleDefaultRate.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                    else if (str == "MRP")
                    {
                        strTemp = numMRP.Text.Trim();
                        if (strTemp.Length > 0)
                        {
                            strbuilder.Append(strTemp);
                            strbuilder.Append(strNamingSeparator);
                        }
                    }
                }
                // The trailing separator is cut by shortening the builder by its length. Fields
                // ALIAS, CODE and SIZE with separator "-", alias "Soap", an empty code and size
                // "100g" give "Soap-100g-" and then "Soap-100g". The result is cut to the name
                // box's MaxLength and trimmed. When every field is empty the existing name is
                // kept.
                if (strbuilder.Length > 0)
                {
                    strbuilder.Length = strbuilder.Length - strNamingSeparator.Length;
                    strTemp = strbuilder.ToString();
                    txtProduct.Text = MyCore.SubString(strTemp, txtProduct.MaxLength).Trim();
                }
                FocusNextTabPageOrSavePrintButton(1);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user, then logged with the inner exception's message
                // appended.
                Msg.ShowError(ex.Message);
                StringBuilder strbuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strbuilder.AppendLine();
                    strbuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strbuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void cmdDelete_Click(object sender, EventArgs e)
        {
            // Anything but Yes leaves the product untouched.
            if (Msg.AskQuestion("Are you sure to delete the selected Product?") != DialogResult.Yes)
            {
                return;
            }

            DBH dbHLibrary = null;
            try
            {
                dbHLibrary = new DBH(true);

                long lngItemCode = Convert.ToInt64(sgvProducts.DataGridViewControl.SelectedRows[0].Cells[5].Value);

                // Any ItemOpening row for the item with a non-zero dQtyPU stops the delete before
                // anything is removed.
                String strSQL = "SELECT * FROM ItemOpening WHERE iItemCode = " + lngItemCode + " AND dQtyPU <> 0";
                if (dbHLibrary.IsTupleExist(strSQL))
                {
                    Msg.ShowWarning("The Product has non-zero opening in any of the location,\r\nit cannot be deleted");
                    return;
                }

                // Eight deletes are passed in one call. The first two remove the product's own tax
                // rows, meaning those with no party ledger, party group or sub group that are
                // based on taxable value. Transactions, template data, openings and discounts come
                // next. Items is last, so the rows keyed by its code are removed first.
                SqlCommand[] arrSqlCmdDel = new SqlCommand[8];

                StringBuilder sbTemp = new StringBuilder();
                sbTemp.AppendLine("DELETE FROM PurchaseTaxMaster");
                sbTemp.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbTemp.AppendFormat("  AND iItemCode = {0}\r\n", lngItemCode);
                sbTemp.AppendLine("  AND iPartySGroupID IS NULL");
                sbTemp.AppendLine("  AND iSGroupCode IS NULL");
                sbTemp.AppendLine("  AND vBasedOn = N'Taxable Value';");

                arrSqlCmdDel[0] = new SqlCommand(sbTemp.ToString());

                sbTemp.Length = 0;
                sbTemp.AppendLine("DELETE FROM SaleTaxMaster");
                sbTemp.AppendLine("WHERE iPartyLedgerID IS NULL");
                sbTemp.AppendFormat("  AND iItemCode = {0}\r\n", lngItemCode);
                sbTemp.AppendLine("  AND iPartySGroupID IS NULL");
                sbTemp.AppendLine("  AND iSGroupCode IS NULL");
                sbTemp.AppendLine("  AND vBasedOn = N'Taxable Value';");

                arrSqlCmdDel[1] = new SqlCommand(sbTemp.ToString());

                arrSqlCmdDel[2] = new SqlCommand(String.Format("DELETE FROM ItemTransaction WHERE iItemCode = {0};", lngItemCode));
                arrSqlCmdDel[3] = new SqlCommand(String.Format("DELETE FROM ItemsTempleteData WHERE iItemCode = {0};", lngItemCode));
                arrSqlCmdDel[4] = new SqlCommand(String.Format("DELETE FROM ItemOpening WHERE iItemCode = {0};", lngItemCode));
                arrSqlCmdDel[5] = new SqlCommand(String.Format("DELETE FROM PurchaseDiscountMaster WHERE iItemCode = {0};", lngItemCode));
                arrSqlCmdDel[6] = new SqlCommand(String.Format("DELETE FROM SaleDiscountMaster WHERE iItemCode = {0};", lngItemCode));
                arrSqlCmdDel[7] = new SqlCommand(String.Format("DELETE FROM Items WHERE iItemCode = {0};", lngItemCode));

                // A false result ends the method before the picture file or the form is touched.
                if (!dbHLibrary.ExecuteNonQueriesInTransaction(arrSqlCmdDel, true))
                {
                    return;
                }

                try
                {
                    // The picture is stored as the item code plus ".jpg" under ProductPicturePath;
                    // any error removing it is ignored, so a finished database delete is still
                    // reported as successful.
                    FileInfo fInfoTemp = new FileInfo(WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductPicturePath + @"\" + lngItemCode.ToString() + ".jpg");
                    if (fInfoTemp.Exists)
                    {
                        fInfoTemp.Delete();
                    }
                }
                catch
                {
                }
                Msg.ShowInfo("The Product is deleted successfully");
                // After success the cached product list is reloaded, the deleted code and current
                // batch setting are recorded as the last processed item, and the form returns to
                // add-new state.
                ReloadFirstPageProductCache();
                _iLastProcessedID = lngItemCode;
                _bolLastProcessBatchable = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.ProductBatchEnabled;
                ResetFormToAddNew();
            }
            catch (DBLibForeignKeyViolation dbLibFKViolExp)
            {
                // Other data still referring to the item lands here. The message names the
                // referencing tables in user terms when DBH can derive them from the inner error
                // text.
                String strTemp = DBH.GetReferenceViolationUserFriendlyTableNames(dbLibFKViolExp.InnerException.Message, "Items", "");
                StringBuilder strbuilderMsg = new StringBuilder("Cannot delete the Product when it is in use");
                if (strTemp.Length > 0)
                {
                    strbuilderMsg.AppendLine();
                    strbuilderMsg.AppendLine();
                    strbuilderMsg.Append("You may check ");
                    strbuilderMsg.AppendLine(strTemp);
                }
                Msg.ShowError(strbuilderMsg.ToString());
                StringBuilder strbuilder = new StringBuilder(strbuilderMsg.ToString());
                if (dbLibFKViolExp.InnerException != null)
                {
                    strbuilder.AppendLine();
                    strbuilder.AppendLine(dbLibFKViolExp.InnerException.Message);
                }
                Program.LogEvent(strbuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (DBLibSqlException dbLibSqlExp)
            {
                Msg.ShowError(dbLibSqlExp.Message);
                StringBuilder strbuilder = new StringBuilder(dbLibSqlExp.Message);
                if (dbLibSqlExp.InnerException != null)
                {
                    strbuilder.AppendLine();
                    strbuilder.AppendLine(dbLibSqlExp.InnerException.Message);
                }
                Program.LogEvent(strbuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strbuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strbuilder.AppendLine();
                    strbuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strbuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // The DBH is disposed whether the delete succeeded, returned early or failed.
                if (dbHLibrary != null)
                {
                    dbHLibrary.Dispose();
                }
            }
        }

        private void txtDescription_KeyDown(object sender, KeyEventArgs e)
        {
            // The first Enter adds a line break as usual; Enter when the text already ends with a
            // break moves to the tab page after tbpOptional instead of adding another.
            if (e.KeyCode == Keys.Return && txtDescription.Text.EndsWith("\r\n"))
            {
                e.SuppressKeyPress = true;
                FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpOptional) + 1);
            }
        }

        private void ProductCategory_IDValueChanged(object sender, EventArgs e)
        {
            // Size and note choices are reloaded whenever the product category changes.
            LoadSizeNoteLists();
        }

        private void BasicTabSkipableControl_MoveFocusNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // Enter on a skippable basic-tab control follows the same basic-tab focus order as
                // the name box.
                FocusNextControlOnEnterPressBasicTabControls(sender as Control);
            }
        }

        private void AnyControl_MoveFocusNext(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // Moves to the next tab-stop control forward, nested controls included, without
                // wrapping past the last one.
                SelectNextControl(sender as Control, true, true, true, false);
            }
        }

        private void textBoxControlTrimOnLeave(object sender, EventArgs e)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.Trim();
        }

        /// <summary>
        /// Only editable combos are trimmed; a DropDownList combo's text can only be a list item,
        /// so it is left alone.
        /// </summary>
        private void WritableComboBoxTrimOnLeave(object sender, EventArgs e)
        {
            ComboBox cBox = (sender as ComboBox);
            if (cBox.DropDownStyle == ComboBoxStyle.DropDown)
            {
                cBox.Text = cBox.Text.Trim();
            }
        }

        private void chkStockable_CheckedChanged(object sender, EventArgs e)
        {
            // Minimum, maximum and reorder quantities are editable only while Stockable is
            // checked.
            numMinQty.Enabled = chkStockable.Checked;
            numMaxQty.Enabled = chkStockable.Checked;
            numReorderQty.Enabled = chkStockable.Checked;
        }

        private void lnkNewUnit1Master_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the unit master in its single-entry mode. On OK, the saved unit is read
                // back by LastSavedID with a parameterised query; column 1 gives the name and
                // column 0 the code.
                UnitMasterForm frmUnitMaster = new UnitMasterForm(true);
                if (frmUnitMaster.ShowDialog() == DialogResult.OK)
                {
                    SqlCommand sqlCmd = new SqlCommand("SELECT iUnitCode, vUnitName FROM Units WHERE iUnitCode = @iUnitCode");
                    sqlCmd.Parameters.Add("@iUnitCode", SqlDbType.BigInt).Value = frmUnitMaster.LastSavedID;
                    DataTable dTable;
                    using (DBH dbHLibrary = new DBH(true))
                    {
                        dTable = dbHLibrary.GetInitedDataTableObject(sqlCmd, true);
                    }
                    if (dTable.Rows.Count > 0)
                    {
                        MyItem miTemp = new MyItem(dTable.Rows[0][1].ToString(), Convert.ToInt64(dTable.Rows[0][0]));
                        // The new unit is added to the primary list and selected. The same MyItem
                        // instance also goes into the secondary list when that field is shown.
                        // Otherwise focus skips past the conversion factor.
                        cmbPrimaryUnit.SelectedIndex = cmbPrimaryUnit.Items.Add(miTemp);
                        if (_bolFieldPresentSecondUnit)
                        {
                            cmbSecondaryUnit.Items.Add(miTemp);
                            cmbSecondaryUnit.Select();
                        }
                        else
                        {
                            FocusNextControlOnEnterPressBasicTabControls(numUnitConvFactor);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void lnkNewUnit2Master_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Mirrors the primary-unit link, but selects the new unit as the secondary unit
                // and moves to the conversion factor; the unit is added to both lists so either
                // can use it later.
                UnitMasterForm frmUnitMaster = new UnitMasterForm(true);
                if (frmUnitMaster.ShowDialog() == DialogResult.OK)
                {
                    SqlCommand sqlCmd = new SqlCommand("SELECT iUnitCode, vUnitName FROM Units WHERE iUnitCode = @iUnitCode");
                    sqlCmd.Parameters.Add("@iUnitCode", SqlDbType.BigInt).Value = frmUnitMaster.LastSavedID;
                    DataTable dTable;
                    using (DBH dbHLibrary = new DBH(true))
                    {
                        dTable = dbHLibrary.GetInitedDataTableObject(sqlCmd, true);
                    }
                    if (dTable.Rows.Count > 0)
                    {
                        MyItem miTemp = new MyItem(dTable.Rows[0][1].ToString(), Convert.ToInt64(dTable.Rows[0][0]));
                        cmbPrimaryUnit.Items.Add(miTemp);
                        cmbSecondaryUnit.Items.Add(miTemp);
                        cmbSecondaryUnit.SelectedItem = miTemp;
                        numUnitConvFactor.Select();
                    }
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void cmbSecondaryUnit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SelectedItem values are compared as objects, by reference, so they match when
                // both combos hold the same MyItem instance, as the unit link handlers add.
                e.SuppressKeyPress = true;
                // The factor is read as a decimal, so a value such as "1.5" is accepted. When both
                // units are the same and the factor is already 1, the factor field is skipped.
                if (cmbPrimaryUnit.SelectedItem == cmbSecondaryUnit.SelectedItem && numUnitConvFactor.Text.Length > 0 && Convert.ToDecimal(numUnitConvFactor.Text) == 1)
                {
                    FocusNextControlOnEnterPressBasicTabControls(numUnitConvFactor);
                }
                else
                {
                    numUnitConvFactor.Select();
                }
            }
        }

        private void numUnitConvFactor_TextChanged(object sender, EventArgs e)
        {
            // The unit conversion info is refreshed on every change to the factor text.
            SetUnitConvInfo();
        }

        private void chkRecipeEnabled_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the recipe box jumps to the primary unit.
                e.SuppressKeyPress = true;
                cmbPrimaryUnit.Select();
            }
        }

        private void cmbProductTemplete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Tag holds the index of the template whose fields are loaded. Reverting the index
            // below fires this handler again, and it stops at the equality check.
            int iTag = Convert.ToInt32(MyCore.Trim(cmbProductTemplate.Tag, "-1"));
            if (iTag == cmbProductTemplate.SelectedIndex)
            {
                return;
            }
            // Switching templates after the additional data grid was edited needs confirmation;
            // refusal restores the previous index.
            if (dgvfiAdditionalData.IsGridValueChanged && DialogResult.Yes != Msg.AskQuestion("Are you sure to change the product template discarding current description data?"))
            {
                cmbProductTemplate.SelectedIndex = iTag;
                return;
            }
            // Index 0 means no template: the grid loses its columns and data source.
            if (cmbProductTemplate.SelectedIndex == 0)
            {
                cmbProductTemplate.Tag = 0;
                dgvfiAdditionalData.Columns.Clear();
                dgvfiAdditionalData.DataSource = null;
                return;
            }
            if (cmbProductTemplate.SelectedIndex > 0)
            {
                MyItem miTemp = (MyItem)cmbProductTemplate.SelectedItem;
                // Tag is updated only when the template's fields load, so after a failure it keeps
                // the earlier index and choosing the same template again retries.
                if (InitDynamicFieldForNew(miTemp.MyLong))
                {
                    cmbProductTemplate.Tag = cmbProductTemplate.SelectedIndex;
                }
            }
        }

        private void cmbProductTemplete_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // Enter goes into the additional data grid when it has rows, otherwise on to the
                // tab page after tbpAdditional.
                if (dgvfiAdditionalData.RowCount > 0)
                {
                    dgvfiAdditionalData.Select();
                }
                else
                {
                    FocusNextTabPageOrSavePrintButton(tabControl.TabPages.IndexOf(tbpAdditional) + 1);
                }
            }
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            FileStream fStreamTemp = null; ;
            try
            {
                if (_openFileDialogProductImage.ShowDialog() == DialogResult.OK)
                {
                    fStreamTemp = new FileStream(_openFileDialogProductImage.FileName, FileMode.Open, FileAccess.Read);
                    Image imgTemp = Image.FromStream(fStreamTemp);
                    // The image is scaled to the picture box's current size. The thumbnail is its
                    // own bitmap, so the full image is disposed and the file stream is closed in
                    // finally.
                    picProduct.Image = imgTemp.GetThumbnailImage(picProduct.Width, picProduct.Height, null, IntPtr.Zero);
                    // Tag true records that the picture changed and needs saving.
                    picProduct.Tag = true;
                    imgTemp.Dispose();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder strbuilder = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    strbuilder.AppendLine();
                    strbuilder.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strbuilder.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                try
                {
                    if (fStreamTemp != null)
                    {
                        fStreamTemp.Close();
                    }
                }
                catch
                {
                }
            }
        }

        private void cmdClearImage_Click(object sender, EventArgs e)
        {
            // Clearing also counts as a change: no image with Tag true.
            picProduct.Image = null;
            picProduct.Tag = true;
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            // The form's style is applied again when the preference font changes.
            SetPreferenceStyle();
        }

        private void mnuCtxPrintBarcode_Click(object sender, EventArgs e)
        {
            DataGridView dgvTemp = sgvProducts.DataGridViewControl;
            // Acts only when exactly one grid row is selected; the item code and name come from
            // columns 5 and 0.
            if (dgvTemp.SelectedRows.Count != 1)
            {
                return;
            }
            Int64 lngTempItemCode = Convert.ToInt64(dgvTemp.SelectedRows[0].Cells[5].Value);
            ShowBarcodePrintDialog(lngTempItemCode, 0, 1, "Print product level Barcode for " + dgvTemp.SelectedRows[0].Cells[0].FormattedValue.ToString());
        }

        private void mnuCtxCopyProduct_Click(object sender, EventArgs e)
        {
            // Copy loads the selected product through LoadUpdateData(false), while the edit menu
            // uses the same loader with true.
            if (sgvProducts.DataGridViewControl.Rows.Count > 0)
            {
                LoadUpdateData(false);
            }
        }

        private void sgvProducts_OnDeleteMenuClick(object sender, SearchGridViewEvent e)
        {
            // Deleting from the grid menu needs rows, a form not limited to one record and the
            // delete privilege. The close caption reads "Cancel" during the delete call and
            // "Close" after it, whatever the delete did.
            if (sgvProducts.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly && _bolDeletePrivilegeAvailable)
            {
                cmdClose.Text = "Cancel";
                cmdDelete_Click(sender, e);
                cmdClose.Text = "Close";
            }
        }

        private void sgvProducts_OnEditMenuClick(object sender, SearchGridViewEvent e)
        {
            // Editing from the grid menu needs rows, a form not limited to one record and the edit
            // privilege.
            if (sgvProducts.DataGridViewControl.Rows.Count > 0 && !_bolAddOneRecordOnly && _bolEditPrivilegeAvailable)
            {
                LoadUpdateData(true);
            }
        }
    }
}
