/*
 * Builds a preview of a sample document under an editable document theme, and lets the user load,
 * save or copy that theme's colours. The two Prepare methods switch the sample document between a
 * read-only and an add/edit look, and SetControlColorByFormMode colours the top inputs and product
 * columns for the chosen mode. The handlers work on the shared _cdtThemeProvider by reflection
 * over its public Color properties, and the reset and import handlers set
 * _bolThemePropertyChanged. The cmdExport_Click output uses one root DocTheme element and one
 * child element per Color property, with a type attribute of KnownColor or HTML, and
 * ParseXMLSettingFile reads that shape back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Reflection;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Controls.Custom;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class ThemeCustomizerDialog : FormExtended
    {
        /// <summary>
        /// Applies read-only or editable background colours from thm to the top input controls and
        /// product grid columns, depending on whether fmMode is ReadRecord.
        /// </summary>
        private void SetControlColorByFormMode(FormMode fmMode, IDocumentTheme thm)
        {
            if (fmMode == FormMode.ReadRecord)
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    // Only direct children of tlpTopInputs of these four control types are
                    // recoloured; labels and nested controls keep their colours.
                    if (ctrl is TextBox || ctrl is DateTimeWriterPicker ||
                        ctrl is RComboBox || ctrl is ComboBox)
                    {
                        ctrl.BackColor = thm.DocTopLevelControlBackReadOnly;
                    }
                }

                foreach (DataGridViewColumn colProducts in dgvProducts.Columns)
                {
                    colProducts.DefaultCellStyle.BackColor = thm.GridDefaultRowColorReadOnly;
                }

                // The term grid's colTDSL column gets the read-only colour in both modes, matching
                // its ReadOnly flag set in PrepareComponentsAddEditMode.
                colTDSL.DefaultCellStyle.BackColor = thm.GridDefaultRowColorReadOnly;
            }
            else
            {
                foreach (Control ctrl in tlpTopInputs.Controls)
                {
                    if (ctrl is TextBox || ctrl is DateTimeWriterPicker ||
                        ctrl is RComboBox || ctrl is ComboBox)
                    {
                        ctrl.BackColor = thm.DocTopLevelControlBack;
                    }
                }
                foreach (DataGridViewColumn colProducts in dgvProducts.Columns)
                {
                    // In edit modes each product column follows its own ReadOnly flag, so locked
                    // columns still look locked while the rest look editable.
                    if (colProducts.ReadOnly)
                    {
                        colProducts.DefaultCellStyle.BackColor = thm.GridDefaultRowColorReadOnly;
                    }
                    else
                    {
                        colProducts.DefaultCellStyle.BackColor = thm.GridDefaultRowColor;
                    }
                }

                colTDSL.DefaultCellStyle.BackColor = thm.GridDefaultRowColorReadOnly;
            }
        }

        /// <summary>
        /// Puts the sample document into its read-only look: navigation and find/reprint buttons
        /// on, inputs locked, grids read-only with theme read-only colours, and placeholder totals
        /// and info texts filled in.
        /// </summary>
        private void PrepareRecordReadingMode(IDocumentTheme thm)
        {
            try
            {
                // The wait cursor is put back to the default in the finally block, whether or not
                // an exception occurs.
                Cursor.Current = Cursors.WaitCursor;


                cmdGoFirst.Enabled = true;
                cmdGoPrev.Enabled = true;
                cmdGoNext.Enabled = true;
                cmdGoLast.Enabled = true;
                cmdFindTran.Enabled = true;
                cmdReprintVoucher.Enabled = true;

                lblTopInfo.Text = "Document - Read";
                cmdCancel.Enabled = false;

                //Top Controls
                dtpDocDate.MinDate = DateTimePicker.MinimumDateTime;
                dtpDocDate.MaxDate = DateTimePicker.MaximumDateTime;
                // MinDate and MaxDate are widened just above so that this value cannot fall
                // outside a range left by an earlier mode.
                dtpDocDate.Value = SettingUtility.GetValidDateInCurrentFinancialYearForNow();
                dtpDocDate.ReadOnly = true;

                // The reference date copies the document date so both pickers show the same day in
                // the preview.
                dtpRefDate.Value = dtpDocDate.Value;
                dtpRefDate.ReadOnly = true;

                cmbLocation.Enabled = false;
                cmbAgent.Enabled = false;
                txtRefNo.ReadOnly = true;

                //Payment Mode
                rcmbDocumentLedger.Text1 = "A/C";
                // Fixed sample texts fill the three display slots of each ledger combo so the
                // preview shows realistic content without any real ledger data.
                rcmbDocumentLedger.Text2 = "0.00";
                rcmbDocumentLedger.Text3 = "0";
                rcmbDocumentLedger.ReadOnlyMode = true;

                rcmbPartyTag.Text1 = "*Not Applicable";
                rcmbPartyTag.Text2 = "N/A";
                rcmbPartyTag.Text3 = "0";
                rcmbPartyTag.ReadOnlyMode = true;

                rcmbPartyLedger.Text1 = "A/C";
                rcmbPartyLedger.Text2 = "0.00";
                rcmbPartyLedger.Text3 = "0";
                rcmbPartyLedger.TagInt1 = 0;
                // The progress loader is shown only in this read look;
                // PrepareComponentsAddEditMode hides it again.
                ldrProgress.Visible = true;
                rcmbPartyLedger.ReadOnlyMode = true;

                txtRemarks.ReadOnly = true;

                //Grid - Product
                dgvProducts.ReadOnly = true;
                // Both the plain and the alternating row colours come from the theme's read-only
                // set, so changing either read-only grid property shows up here.
                dgvProducts.DefaultCellStyle.BackColor = thm.GridDefaultRowColorReadOnly;
                dgvProducts.AlternatingRowsDefaultCellStyle.BackColor = thm.GridAltRowColorReadOnly;

                //Grid - Term
                dgvTermDetails.ReadOnly = true;
                dgvTermDetails.DefaultCellStyle.BackColor = thm.GridDefaultRowColorReadOnly;
                dgvTermDetails.AlternatingRowsDefaultCellStyle.BackColor = thm.GridAltRowColorReadOnly;

                // The round-off box is hidden for reading and made visible again in add/edit mode.
                gbRoundOff.Visible = false;
                numRoundOffAmount.Text = "0.00";

                dgvProducts.RowHeadersVisible = false;
                dgvTermDetails.RowHeadersVisible = false;

                // The info panel shows fixed sample names and hides the group and category
                // captions, so only their values appear.
                lblInfoProdNameVal.Text = "Sample Product";
                lblInfoStoreLevel.Text = "Location b/d";
                lblInfoStoreVal.Text = "0.00";
                lblInfoGroupNameLabel.Visible = false;
                lblInfoGroupVal.Text = "Sample Group";
                lblInfoCategoryNameLabel.Visible = false;
                lblInfoCategoryVal.Text = "Sample Category";
                dgvBatchInfo.Visible = true;

                ledgerDiscount.Visible = false;
                ledgerTax.Visible = false;
                lblDocUID.Text = "";
                lblAdjustment.Tag = 0;
                lblAdjustment.Text = "";

                lblQtyTotal.Text = "0.000";
                lblProdValueTotal.Text = "0.00";


                lblDiscountTotalAmount.Text = "0.00";

                lblTermTotalAmount.Text = "0.00";

                lblNetBalanceAmount.Text = "0.00";
                lblNetBalanceAmount.Tag = 0;

                // Saving is disabled in read mode; the add/edit method turns both save buttons
                // back on.
                cmdSave.Enabled = false;
                cmdSavePrint.Enabled = false;
            }
            catch (Exception ex)
            {
                // Errors are not rethrown: the message, plus the inner exception's message if
                // there is one, is logged with this method's and class's names, and the form stays
                // in whatever state it reached.
                System.Text.StringBuilder sB = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sB.AppendLine();
                    sB.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally { Cursor.Current = Cursors.Default; }
        }

        /// <summary>
        /// Switches the sample document to its new-record look: save enabled, delete disabled,
        /// grids editable with the normal row colour, row headers shown, and the round-off box and
        /// discount/tax ledgers visible.
        /// </summary>
        private void PrepareComponentsAddEditMode(IDocumentTheme thm)
        {
            try
            {
                lblNavigation.Text = "Add Record";
                lblTopInfo.Text = "Document - New";
                cmdDelete.Enabled = false;

                // The reference date follows whatever the document date currently holds.
                dtpRefDate.Value = dtpDocDate.Value;

                cmbLocation.Enabled = true;
                cmbAgent.Enabled = true;

                cmdSave.Enabled = true;
                cmdSavePrint.Enabled = true;

                dgvProducts.ReadOnly = false;
                dgvProducts.DefaultCellStyle.BackColor = thm.GridDefaultRowColor;


                dgvTermDetails.ReadOnly = false;
                dgvTermDetails.DefaultCellStyle.BackColor = thm.GridDefaultRowColor;
                // The serial and ledger columns of the term grid stay read-only while the rest of
                // that grid becomes editable.
                colTDSL.ReadOnly = true;
                colTDLedger.ReadOnly = true;

                ldrProgress.Visible = false;

                gbRoundOff.Visible = true;

                dgvProducts.RowHeadersVisible = true;
                dgvTermDetails.RowHeadersVisible = true;

                ledgerDiscount.Visible = true;
                ledgerTax.Visible = true;
            }
            catch (Exception ex)
            {
                System.Text.StringBuilder sB = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sB.AppendLine();
                    sB.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sB.ToString(), WELMERIO.Core.RUtil.REventType.iTError, MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally { Cursor.Current = Cursors.Default; }
        }

        /// <summary>
        /// Reads a theme XML file into a map from element name to Color; a missing file shows a
        /// warning, and any load error is swallowed, so the caller gets an empty or partial map
        /// rather than an exception.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, System.Drawing.Color> ParseXMLSettingFile(string sFile)
        {
            System.Collections.Generic.Dictionary<string, System.Drawing.Color> dicResult = new System.Collections.Generic.Dictionary<string, System.Drawing.Color>();
            try
            {
                if (!File.Exists(sFile))
                {
                    Msg.ShowWarning("File not found " + sFile);
                    return dicResult;
                }
                System.Xml.XmlDocument xDocSetting = new System.Xml.XmlDocument();
                // Clearing the resolver stops the document from fetching external resources such
                // as DTDs while loading.
                xDocSetting.XmlResolver = null;
                xDocSetting.Load(sFile);
                System.Xml.XmlNodeList xNodes = xDocSetting.GetElementsByTagName("DocTheme");
                // With exactly one DocTheme element its children are walked; otherwise the loop
                // walks the matched DocTheme elements themselves.
                if (xNodes.Count == 1)
                {
                    xNodes = xNodes[0].ChildNodes;
                }

                System.Drawing.Color clrVal;
                foreach (System.Xml.XmlNode node in xNodes)
                {
                    try
                    {
                        // A node without a type attribute, or one with no attributes such as a
                        // comment, throws here and is skipped by the empty catch.
                        if (node.Attributes["type"].Value == "KnownColor")
                        {
                            clrVal = System.Drawing.Color.FromName(node.InnerText);
                        }
                        else
                        {
                            clrVal = System.Drawing.ColorTranslator.FromHtml(node.InnerText);
                        }
                        // Dictionary.Add throws on a repeated element name, so the first
                        // occurrence wins and later duplicates are skipped.
                        dicResult.Add(node.Name, clrVal);
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
            // Returns whatever entries were parsed before any failure.
            return dicResult;
        }

        /// <summary>
        /// Every edit in the property grid redraws the preview at once; errors from SetTheme become
        /// a warning instead of closing the dialog.
        /// </summary>
        private void progGridTheme_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            try
            {
                SetTheme();
            }
            catch (Exception ex)
            {
                Msg.ShowWarning(ex.Message);
            }
        }

        private void cmdPreviewOK_Click(object sender, System.EventArgs e)
        {
            // The dialog returns OK only when a reset or import set the change flag; the flag is
            // cleared so a later use starts clean.
            if (_bolThemePropertyChanged == true)
            {
                _bolThemePropertyChanged = false;
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        /// <summary>
        /// Lets the user pick one of the available theme keys and hands that theme's IDocumentTheme
        /// to the provider's ResetToDefault, then refreshes the preview.
        /// </summary>
        private void lnkReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                List<string> lstThemeNames = new List<string>(DocumentThemes.GetAvailableThemeKeys());


                OptionSelectionDialog dlg = new OptionSelectionDialog("Please the choose the theme to copy values", lstThemeNames);
                // A cancelled dialog or an empty selection leaves the current theme untouched.
                if (dlg.ShowDialog() != DialogResult.OK || dlg.RetultOption.Length == 0)
                {
                    return;
                }

                ThemeClassInfo ti = DocumentThemes.GetThemeClassInfo(dlg.RetultOption);
                _cdtThemeProvider.ResetToDefault(ti.GetIDocumentThemeInterface());
                // Collapsing the grid items before SetTheme keeps the property grid from showing
                // values expanded from before the reset.
                progGridTheme.CollapseAllGridItems();
                _bolThemePropertyChanged = true;
                SetTheme();
            }
            catch (Exception ex)
            {
                Msg.ShowWarning(ex.Message);
            }
        }

        private void lnkImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                dlgImport.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (dlgImport.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string sFile = dlgImport.FileName;

                System.Collections.Generic.Dictionary<string, System.Drawing.Color> dicParsed = ParseXMLSettingFile(sFile);
                // An empty result covers a missing file, an unreadable file and a file with no
                // usable colours, all ending without changes.
                if (dicParsed.Count == 0)
                {
                    return;
                }

                PropertyInfo[] pInfoList = _cdtThemeProvider.GetType().GetProperties();
                foreach (PropertyInfo pInfo in pInfoList)
                {
                    // Only public Color properties whose names appear in the file are set;
                    // properties absent from the file keep their current values and unknown names
                    // in the file are ignored.
                    if (pInfo.PropertyType == typeof(System.Drawing.Color) && dicParsed.ContainsKey(pInfo.Name))
                    {
                        pInfo.SetValue(_cdtThemeProvider, dicParsed[pInfo.Name], null);

                    }
                }

                // If a SetValue call above throws, the properties already set stay changed and the
                // error is shown without reaching this refresh.
                progGridTheme.CollapseAllGridItems();
                _bolThemePropertyChanged = true;
                SetTheme();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void cmdPreviewCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void PreviewModes_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                SetTheme();
            }
            catch (Exception ex)
            {
                Msg.ShowWarning(ex.Message);
            }
        }

        /// <summary>
        /// Writes each Color property of the provider as C# property source and puts the text on
        /// the clipboard, e.g. a colour with A=255, R=10, G=20, B=30 becomes return
        /// Color.FromArgb((int)(255), (int)(10), (int)(20), (int)(30));.
        /// </summary>
        private void cmdCode_Click(object sender, System.EventArgs e)
        {
            try
            {

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                System.Reflection.PropertyInfo[] pInfoList = _cdtThemeProvider.GetType().GetProperties();
                System.Drawing.Color clrVal;

                foreach (System.Reflection.PropertyInfo pInfo in pInfoList)
                {
                    if (pInfo.PropertyType == typeof(System.Drawing.Color))
                    {
                        clrVal = (System.Drawing.Color)pInfo.GetValue(_cdtThemeProvider, null);
                        sb.AppendFormat("public Color {0}\r\n", pInfo.Name);
                        sb.AppendLine("{");
                        sb.AppendLine("  get");
                        sb.AppendLine("  {");
                        sb.Append("    return ");

                        // System colours are tested first because they also report IsKnownColor;
                        // reversing the order would emit Color.Control instead of
                        // SystemColors.Control.
                        if (clrVal.IsSystemColor)
                        {
                            sb.AppendFormat("SystemColors.{0};\r\n", clrVal.Name);
                        }
                        else if (clrVal.IsKnownColor)
                        {
                            sb.AppendFormat("Color.{0};\r\n", clrVal.Name);
                        }
                        else
                        {
                            sb.AppendFormat("Color.FromArgb((int)({0}), (int)({1}), (int)({2}), (int)({3}));\r\n",
                                clrVal.A, clrVal.R, clrVal.G, clrVal.B);
                        }

                        sb.AppendLine("  }");
                        sb.AppendLine("}");
                        sb.AppendLine("");
                    }
                }

                Clipboard.SetText(sb.ToString());
                Msg.ShowInfo("Code copied to clip board");
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Saves the current theme colours to the chosen file in the XML shape that
        /// ParseXMLSettingFile reads back.
        /// </summary>
        private void cmdExport_Click(object sender, System.EventArgs e)
        {
            try
            {
                dlgExport.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                if (dlgExport.ShowDialog() != DialogResult.OK)
                {
                    return;
                }


                string sFile = dlgExport.FileName;
                StringBuilder sbSetting = new StringBuilder();
                sbSetting.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                // The root records the app short name, program version and displayed theme name as
                // attributes; the import reads only the child elements.
                sbSetting.AppendFormat("<DocTheme app=\"{0}\" version=\"{1}\" src=\"{2}\">\r\n", Program.AppShortName,
                    Program.Version.ToString(), _sThemeNameToDisplay);


                System.Reflection.PropertyInfo[] pInfoList = _cdtThemeProvider.GetType().GetProperties();
                System.Drawing.Color clrVal;

                foreach (System.Reflection.PropertyInfo pInfo in pInfoList)
                {
                    if (pInfo.PropertyType == typeof(System.Drawing.Color))
                    {
                        clrVal = (System.Drawing.Color)pInfo.GetValue(_cdtThemeProvider, null);

                        // Named and system colours are stored by name and reloaded with
                        // Color.FromName; every other colour is stored as HTML hex, e.g. R=10,
                        // G=20, B=30 becomes #0A141E.
                        if (clrVal.IsKnownColor)
                        {
                            sbSetting.AppendFormat("  <{0} type=\"{1}\">\r\n", pInfo.Name, "KnownColor");
                            sbSetting.AppendFormat("    <value>{0}</value>\r\n", clrVal.Name);
                        }
                        else
                        {
                            sbSetting.AppendFormat("  <{0} type=\"{1}\">\r\n", pInfo.Name, "HTML");
                            sbSetting.AppendFormat("    <value>{0}</value>\r\n", System.Drawing.ColorTranslator.ToHtml(clrVal));
                        }
                        sbSetting.AppendFormat("  </{0}>\r\n", pInfo.Name);
                    }
                }
                sbSetting.AppendLine("</DocTheme>");

                // The whole document is built in memory and written in one call, replacing any
                // existing file at that path.
                File.WriteAllText(sFile, sbSetting.ToString(), new System.Text.UTF8Encoding());
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
