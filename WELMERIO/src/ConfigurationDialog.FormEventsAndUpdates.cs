/*
 * Sets up and runs the company configuration form, and saves some of its settings. The constructor
 * sets a wait cursor, loads the tree icons and tags each document and batch tree node with the
 * index of its tab page. Form_Shown trims the tree, fills default company alias and ID values and
 * restores the cursor. The key and closing handlers route F10 or Ctrl+S to the OK button, confirm
 * before discarding unsaved changes and dispose _dbh. The helpers toggle control visibility, fill
 * the draft bill template list, update the catalog row, and store large text settings through the
 * SaveBigSetting procedure on _dbh's connection.
 */
namespace WELMERIO.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using Core.RUtil;
    using Core.SettingProvider;
    using Core.Util;
    using Core.Util.Forms;
    using static Core.Util.StructUtil;
    using WELMERIO.Data.Structure;
    using Microsoft.Win32;
    using Shared.SQLClient;
    using System.Data;
    using System.Data.SqlClient;

    public partial class ConfigurationDialog : FormExtended
    {
        #region Constructor

        /// <summary>
        /// Sets a wait cursor, attaches an icon key and a tab page index to each tree node, and
        /// sets fonts and the draft template path. The wait cursor stays on until Form_Shown resets
        /// it at its end, so it covers everything from here to the first display.
        /// </summary>
        public ConfigurationDialog()
        {
            Cursor.Current = Cursors.WaitCursor;

            // This call is required by the Windows Form Designer.
            InitializeComponent();

            #region Document Tree Image

            // Each image is stored under a string key, and the ImageKey values set on the document
            // and batch tree nodes below refer to these keys. A key added here must match a node's
            // ImageKey exactly for that node to show the icon.
            imgLstDocument.Images.Add("AppIcon_Document16", Properties.Resources.Document16);
            imgLstDocument.Images.Add("AppIcon_PurchaseOrder16", Properties.Resources.PurchaseOrder16);
            imgLstDocument.Images.Add("AppIcon_PurchaseChallan16", Properties.Resources.PurchaseChallan16);
            imgLstDocument.Images.Add("AppIcon_Purchase16", Properties.Resources.Purchase16);
            imgLstDocument.Images.Add("AppIcon_PurchaseReturn16", Properties.Resources.PurchaseReturn16);
            imgLstDocument.Images.Add("AppIcon_SaleOrder16", Properties.Resources.SaleOrder16);
            imgLstDocument.Images.Add("AppIcon_SaleChallan16", Properties.Resources.SaleChallan16);
            imgLstDocument.Images.Add("AppIcon_Sale16", Properties.Resources.Sale16);
            imgLstDocument.Images.Add("AppIcon_SaleReturn16", Properties.Resources.SaleReturn16);
            imgLstDocument.Images.Add("AppIcon_CashBook16", Properties.Resources.CashBook16);
            imgLstDocument.Images.Add("AppIcon_Journal16", Properties.Resources.Journal16);
            imgLstDocument.Images.Add("AppIcon_DebitNote16", Properties.Resources.DebitNote16);
            imgLstDocument.Images.Add("AppIcon_CreditNote16", Properties.Resources.CreditNote16);
            imgLstDocument.Images.Add("AppIcon_JobReceive16", Properties.Resources.JobReceive16);
            imgLstDocument.Images.Add("AppIcon_JobProcess16", Properties.Resources.JobProcess16);
            imgLstDocument.Images.Add("AppIcon_StockTransfer16", Properties.Resources.StockTransfer16);
            imgLstDocument.Images.Add("AppIcon_ProdCon16", Properties.Resources.ProdCon16);
            imgLstDocument.Images.Add("AppIcon_Issue16", Properties.Resources.StockIssue16);

            #region Document Setting

            // Each node is looked up by name under the first root node. A name missing from the
            // designer gives null, and the next line then throws. The Tag holds the position of
            // the node's page in tabCtlDocumentSetting, so a node maps to its page by index;
            // IndexOf gives -1 if the page is not in that tab control.
            TreeNode treeNdDocCommon = tvwDoc.Nodes[0].Nodes["ndDocCommonSetting"];
            treeNdDocCommon.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingCommon);
            treeNdDocCommon.ImageKey = "AppIcon_Document16";

            // The challan nodes are tagged here even though Form_Shown may remove them later, so
            // their tab page indexes stay as set.
            TreeNode treeNdDocPurcOrder = tvwDoc.Nodes[0].Nodes["ndDocPurcOrder"];
            treeNdDocPurcOrder.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchaseOrder);
            treeNdDocPurcOrder.ImageKey = "AppIcon_PurchaseOrder16";

            TreeNode treeNdDocPurcChallan = tvwDoc.Nodes[0].Nodes["ndDocPurcChallan"];
            treeNdDocPurcChallan.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchaseChallan);
            treeNdDocPurcChallan.ImageKey = "AppIcon_PurchaseChallan16";

            TreeNode treeNdDocPurc = tvwDoc.Nodes[0].Nodes["ndDocPurc"];
            treeNdDocPurc.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchase);
            treeNdDocPurc.ImageKey = "AppIcon_Purchase16";

            TreeNode treeNdDocPurcReturn = tvwDoc.Nodes[0].Nodes["ndDocPurcRtn"];
            treeNdDocPurcReturn.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingPurchaseReturn);
            treeNdDocPurcReturn.ImageKey = "AppIcon_PurchaseReturn16";

            TreeNode treeNdDocSaleOrder = tvwDoc.Nodes[0].Nodes["ndDocSaleOrder"];
            treeNdDocSaleOrder.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSaleOrder);
            treeNdDocSaleOrder.ImageKey = "AppIcon_SaleOrder16";

            TreeNode treeDocSaleChallan = tvwDoc.Nodes[0].Nodes["ndDocSaleChallan"];
            treeDocSaleChallan.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSaleChallan);
            treeDocSaleChallan.ImageKey = "AppIcon_SaleChallan16";

            TreeNode treendDocSale = tvwDoc.Nodes[0].Nodes["ndDocSale"];
            treendDocSale.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSale);
            treendDocSale.ImageKey = "AppIcon_Sale16";

            TreeNode treeNdDocSaleReturn = tvwDoc.Nodes[0].Nodes["ndDocSaleRtn"];
            treeNdDocSaleReturn.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingSaleReturn);
            treeNdDocSaleReturn.ImageKey = "AppIcon_SaleReturn16";

            TreeNode treeNdDocCashBook = tvwDoc.Nodes[0].Nodes["ndDocCashBook"];
            treeNdDocCashBook.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingCashBook);
            treeNdDocCashBook.ImageKey = "AppIcon_CashBook16";

            TreeNode treeNdDocJournal = tvwDoc.Nodes[0].Nodes["ndDocJournal"];
            treeNdDocJournal.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingJournal);
            treeNdDocJournal.ImageKey = "AppIcon_Journal16";

            TreeNode treeNdDocDebitNote = tvwDoc.Nodes[0].Nodes["ndDocDebitNote"];
            treeNdDocDebitNote.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingDebitNote);
            treeNdDocDebitNote.ImageKey = "AppIcon_DebitNote16";

            TreeNode treeNdDocCreditNote = tvwDoc.Nodes[0].Nodes["ndDocCreditNote"];
            treeNdDocCreditNote.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingCreditNote);
            treeNdDocCreditNote.ImageKey = "AppIcon_CreditNote16";

            TreeNode treeNdDocJobRec = tvwDoc.Nodes[0].Nodes["ndDocJobReceive"];
            treeNdDocJobRec.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingJobReceive);
            treeNdDocJobRec.ImageKey = "AppIcon_JobReceive16";

            TreeNode treeNdDocJobProc = tvwDoc.Nodes[0].Nodes["ndDocJobProcess"];
            treeNdDocJobProc.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingJobProcess);
            treeNdDocJobProc.ImageKey = "AppIcon_JobProcess16";

            TreeNode treeNdDocInterStock = tvwDoc.Nodes[0].Nodes["ndDocStockTransfer"];
            treeNdDocInterStock.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingInterStock);
            treeNdDocInterStock.ImageKey = "AppIcon_StockTransfer16";

            TreeNode treeNdDocProdCon = tvwDoc.Nodes[0].Nodes["ndDocProdCon"];
            treeNdDocProdCon.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingProdConsumption);
            treeNdDocProdCon.ImageKey = "AppIcon_ProdCon16";

            TreeNode treeNdDocIssue = tvwDoc.Nodes[0].Nodes["ndDocStockIssue"];
            treeNdDocIssue.Tag = tabCtlDocumentSetting.TabPages.IndexOf(tbpDocSettingIssue);
            treeNdDocIssue.ImageKey = "AppIcon_Issue16";

            #endregion

            #region Batch Setting

            // The batch tree repeats the same pattern against tabCtlBatch and reuses the document
            // icon keys. The node named ndBatchDocStockAdj is bound to the ProdCon tab page and
            // icon.
            TreeNode treeNdBatchCommon = tvwBatchDoc.Nodes[0].Nodes["ndBatchCommon"];
            treeNdBatchCommon.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchCommon);
            treeNdBatchCommon.ImageKey = "AppIcon_Document16";

            TreeNode treeNdBatchDocPurc = tvwBatchDoc.Nodes[0].Nodes["ndBatchDocPurc"];
            treeNdBatchDocPurc.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchPurc);
            treeNdBatchDocPurc.ImageKey = "AppIcon_Purchase16";

            TreeNode treeNdBatchDocPurcRtn = tvwBatchDoc.Nodes[0].Nodes["ndBatchDocPurcRtn"];
            treeNdBatchDocPurcRtn.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchPurcRtn);
            treeNdBatchDocPurcRtn.ImageKey = "AppIcon_PurchaseReturn16";

            TreeNode treeNdBatchDocSale = tvwBatchDoc.Nodes[0].Nodes["ndBatchDocSale"];
            treeNdBatchDocSale.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchSale);
            treeNdBatchDocSale.ImageKey = "AppIcon_Sale16";

            TreeNode treeNdBatchDocSaleRtn = tvwBatchDoc.Nodes[0].Nodes["ndBatchDocSaleRtn"];
            treeNdBatchDocSaleRtn.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchSaleRtn);
            treeNdBatchDocSaleRtn.ImageKey = "AppIcon_SaleReturn16";

            TreeNode treeNdBatchDocProdCon = tvwBatchDoc.Nodes[0].Nodes["ndBatchDocStockAdj"];
            treeNdBatchDocProdCon.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchProdCon);
            treeNdBatchDocProdCon.ImageKey = "AppIcon_ProdCon16";

            TreeNode treeNdBatchDocInterStock = tvwBatchDoc.Nodes[0].Nodes["ndBatchDocInterStock"];
            treeNdBatchDocInterStock.Tag = tabCtlBatch.TabPages.IndexOf(tbpBatchInterStock);
            treeNdBatchDocInterStock.ImageKey = "AppIcon_StockTransfer16";

            #endregion

            #endregion

            // The path ends with a backslash. InitDraftBillTemplateDLLList builds the same folder
            // path on its own without the trailing separator.
            txtDraftTemplatePath.Text = Program.Path + @"\DraftBillFormat\";
            
            // The bold font keeps the form font's family and size. The italic font keeps the
            // family but uses a fixed 7-point size, independent of the form font.
            Font fontBold = new Font(Font, FontStyle.Bold);
            Font fontSmallItalic = new Font(Font.FontFamily, 7, FontStyle.Italic);

            lblProductNamingTemplate.Font = fontSmallItalic;
            lblCustomizeFieldLable.Font = fontSmallItalic;
            lblHintProductShowHideImput.Font = fontSmallItalic;
            lblHintProductSkipInput.Font = fontSmallItalic;
            txtDraftTemplatePath.Font = fontSmallItalic;
            lblBillPrintTotalLineHint.Font = fontSmallItalic;

            lblCurrentFA.Font = fontBold;
            lblFinancialPeriod.Font = fontBold;
            cmbFinalACType.Font = fontBold;
        }
        #endregion Constructor

        #region Event Method

        /// <summary>
        /// Runs after the form is first displayed, when the company text fields can already hold
        /// values. It finishes by clearing the wait cursor set in the constructor.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            // RemoveByKey does nothing when no node has that key, so this step is harmless if the
            // nodes are already gone.
            if (!CachedCompanySetting.Default.ChallanFeatureAvailable)
            {
                tvwDoc.Nodes[0].Nodes.RemoveByKey("ndDocPurcChallan");
                tvwDoc.Nodes[0].Nodes.RemoveByKey("ndDocSaleChallan");
            }

            // Runs after the removals, so it selects whatever node is first under the root at that
            // point. This selection starts the tree's normal selection handling.
            tvwDoc.SelectedNode = tvwDoc.Nodes[0].Nodes[0];

            // The alias is filled only when it is empty and a company name exists. It is built
            // from the upper-case letters of the name, which MyCore.SubString then shortens using
            // 3. An alias already typed or loaded is never overwritten.
            if (txtCompanyAlias.Text.Length == 0 && txtCompanyName.Text.Length > 0)
            {
                txtCompanyAlias.Text = MyCore.SubString(GenUtil.GetUpperCaseAlphaOnly(txtCompanyName.Text), 3);
            }

            // A new ID is requested from DBUtil only when the ID box is empty, so an existing
            // company keeps its ID.
            if (txtCompanyID.Text.Length == 0 && txtCompanyName.Text.Length > 0)
            {
                txtCompanyID.Text = DBUtil.GetNewCompanyID(txtCompanyName.Text);
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The form gets keys pressed inside child controls only when its KeyPreview property is
        /// on.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // SuppressKeyPress stops the S of Ctrl+S from being typed into the focused text box
            // before the save runs through the OK button's click logic.
            if (e.KeyCode == Keys.F10 || (e.Control && e.KeyCode == Keys.S))
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
                return;
            }
            return;
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when a setting changed and OK is still enabled. Answering
            // Yes lets the close go ahead with a Cancel result. No and Cancel both set e.Cancel,
            // so the form stays open.
            if (_bolSettingChanged && cmdOK.Enabled)
            {
                if (Msg.AskQuestion("Are you sure to close the form without saving changes?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                e.Cancel = true;
                return;
            }
            // else exit normally
        }

        /// <summary>
        /// Exceptions from disposing _dbh are swallowed, so closing the form cannot fail at this
        /// point.
        /// </summary>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (_dbh != null)
                {
                    _dbh.Dispose();
                }
            }
            catch { }
        }

        #endregion Event Method

        #region Settings Util Method

        /// <summary>
        /// The lock type combo and its caption follow the flag. The Day lock type shows the
        /// day-count input, and any other type shows the date picker. When locking is off, all four
        /// period controls are hidden. SelectedIndex is compared with the enum value, so the
        /// combo's item order has to match TranPeriodLockType.
        /// </summary>
        private void ShowHideDocLockControls(bool bolLockEnabled)
        {
            lblLockBaseCap.Visible = bolLockEnabled;
            cmbTranPeriodLockType.Visible = bolLockEnabled;

            if (bolLockEnabled)
            {
                if (cmbTranPeriodLockType.SelectedIndex == (int)TranPeriodLockType.Day)
                {
                    lblLockPeriodDate.Visible = false;
                    dteTranPeriodLockDate.Visible = false;

                    lblLockPeriodDays.Visible = true;
                    numudTranPeriodLockDays.Visible = true;
                }
                else
                {
                    lblLockPeriodDate.Visible = true;
                    dteTranPeriodLockDate.Visible = true;

                    lblLockPeriodDays.Visible = false;
                    numudTranPeriodLockDays.Visible = false;
                }
            }
            else
            {
                lblLockPeriodDate.Visible = false;
                dteTranPeriodLockDate.Visible = false;

                lblLockPeriodDays.Visible = false;
                numudTranPeriodLockDays.Visible = false;
            }
        }

        /// <summary>
        /// Returns the first 14 characters removed and the last extension cut off, or an empty
        /// string for names shorter than 19 characters or ending in .pdb. For example,
        /// "ABCDEFGHIJKLMNGateway.dll" (25 characters) becomes "Gateway.dll" after Substring(14),
        /// and then "Gateway". A null name throws.
        /// </summary>
        private string GetSMSAPIFileDispalyName(string sSMSAPIFileName)
        {
            // Too short names and debug symbol files are not API files
            if (sSMSAPIFileName.Length < 19 || sSMSAPIFileName.EndsWith(".pdb"))
            {
                return string.Empty;
            }
            else
            {
                string sSMSplString = sSMSAPIFileName.Substring(14);
                int iIndexOfLastDot = sSMSplString.LastIndexOf('.');
                // A dot at position 0 of the remaining text is kept, so the result is never cut
                // down to an empty string here.
                if (iIndexOfLastDot > 0)
                {
                    sSMSplString = sSMSplString.Substring(0, iIndexOfLastDot);
                }
                return sSMSplString;
            }
        }

        /// <summary>
        /// Rebuilds the combo from the .dll files directly inside Program.Path\DraftBillFormat.
        /// Each item pairs the real file name with a display name that has its extension removed.
        /// If the folder does not exist, the method returns with the list empty and nothing
        /// selected. Any exception is shown to the user and not rethrown.
        /// </summary>
        private void InitDraftBillTemplateDLLList(string sSelectBillFile)
        {
            try
            {
                cmbDraftBillDLLFormat.Items.Clear();
                string sBillTemplateDirectory = Program.Path + @"\DraftBillFormat";

                DirectoryInfo directoryDraftBillTemplate = new DirectoryInfo(sBillTemplateDirectory);

                if (!directoryDraftBillTemplate.Exists)
                {
                    return;
                }

                // Subfolders are not searched, so templates must sit directly in the folder.
                FileInfo[] finfoBillTemplateFiles = directoryDraftBillTemplate.GetFiles("*.dll", SearchOption.TopDirectoryOnly);

                string sBillFileDisplayName = null;
                int iIndexOfDot = 0;
                int iFieldIndex = 0;
                int iIndexToSelect = -1;

                for (int iIndexInFileArray = 0; iIndexInFileArray < finfoBillTemplateFiles.Length; iIndexInFileArray++)
                {
                    // The display name passes through DBH.GetUserFriendlyDBColName before the
                    // extension is stripped. The stored value is still the raw file name.
                    sBillFileDisplayName = DBH.GetUserFriendlyDBColName(finfoBillTemplateFiles[iIndexInFileArray].Name);

                    iIndexOfDot = sBillFileDisplayName.LastIndexOf('.');
                    if (iIndexOfDot > 0)
                    {
                        sBillFileDisplayName = sBillFileDisplayName.Substring(0, iIndexOfDot);
                    }

                    // The index returned by Items.Add is kept rather than the loop index, because
                    // the two can differ, for example when the combo sorts its items.
                    iFieldIndex = cmbDraftBillDLLFormat.Items.Add(new FieldAlise(finfoBillTemplateFiles[iIndexInFileArray].Name, sBillFileDisplayName));

                    // Both names are lower-cased, so the match ignores case. If several files
                    // match, the last one wins. A null sSelectBillFile throws here once any file
                    // exists, and the catch block shows that error.
                    if (finfoBillTemplateFiles[iIndexInFileArray].Name.ToLower() == sSelectBillFile.ToLower())
                    {
                        iIndexToSelect = iFieldIndex;
                    }
                }
                // Stays at -1 when no file matched, which leaves the combo with no selection.
                cmbDraftBillDLLFormat.SelectedIndex = iIndexToSelect;

            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Writes the current company ID, name, alias and financial period label into the
        /// CatalogMaster row whose vDatabaseName equals DBH.OverwrittenSettingDBName. Failures are
        /// shown as a warning and logged but not rethrown, so the caller carries on.
        /// </summary>
        private void RefreshCatalogMasterForCurrentCompany()
        {
            try
            {
                StringBuilder sbSQLCmd = new StringBuilder();
                
                // The catalog database name cannot be passed as a parameter, so it is placed
                // inside brackets with each ] doubled. This keeps the name inside the brackets as
                // a single identifier. The values are all passed as parameters.
                sbSQLCmd.AppendFormat("UPDATE [{0}].dbo.CatalogMaster \r\n", (Program.CatalogDatabaseName ?? string.Empty).Replace("]", "]]"));
                sbSQLCmd.AppendLine("   SET vCompanyID = @vCompanyID,");
                sbSQLCmd.AppendLine("       vCompanyName = @vCompanyName,");
                sbSQLCmd.AppendLine("       vCompanyAlias = @vCompanyAlias,");
                sbSQLCmd.AppendLine("       vFinancialYear = @vFinancialYear");
                sbSQLCmd.AppendLine(" WHERE vDatabaseName = @vDatabaseName");

                SqlCommand cmd = new SqlCommand(sbSQLCmd.ToString());

                cmd.Parameters.Add("@vCompanyID", SqlDbType.NVarChar, 255).Value = txtCompanyID.Text;
                cmd.Parameters.Add("@vCompanyName", SqlDbType.NVarChar, 255).Value = txtCompanyName.Text;
                cmd.Parameters.Add("@vCompanyAlias", SqlDbType.NVarChar, 100).Value = txtCompanyAlias.Text;
                cmd.Parameters.Add("@vFinancialYear", SqlDbType.NVarChar, 15).Value = lblCurrentFA.Text;
                // The WHERE value decides which catalog row is changed. If no row has this
                // database name, the update affects nothing and raises no error.
                cmd.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar, 50).Value = DBH.OverwrittenSettingDBName;

                // The second argument's meaning is defined by _dbh.ExecuteNonQuery, which handles
                // the connection for this command. The command is created without one.
                _dbh.ExecuteNonQuery(cmd, true);

            }
            catch (Exception ex)
            {
                Msg.ShowWarning("Failed to refresh Company Catalog for the current company" + Environment.NewLine + Environment.NewLine + ex.Message);
                // The log entry contains the outer message and, when present, the inner
                // exception's message on the next line.
                StringBuilder sbErrMessage = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrMessage.AppendLine();
                    sbErrMessage.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbErrMessage.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

            }

        }

        #endregion Settings Util Method

        #region Document Setting Event and Util

        /// <summary>
        /// Stores _sSaleTermCondition under the key SALE_TERMS_CONDITIONS as UTF-16 bytes.
        /// AddWithValue with a byte array sends a binary parameter. The command uses
        /// _dbh.GetConnection() directly, and exceptions, including a null text field failing in
        /// GetBytes, go to the caller.
        /// </summary>
        private void UpdateSaleTermCondition()
        {
            SqlCommand cmd = new SqlCommand("SaveBigSetting", _dbh.GetConnection())
            {
                CommandType = CommandType.StoredProcedure
            };

            cmd.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 255).Value = "SALE_TERMS_CONDITIONS";
            cmd.Parameters.Add("@i_vDescription", SqlDbType.NVarChar, 255).Value = "Sale Bill Terms & Conditions";

            byte[] bytesBigValue = System.Text.Encoding.Unicode.GetBytes(_sSaleTermCondition);
            cmd.Parameters.AddWithValue("@i_vbSettingValue", bytesBigValue);

            cmd.ExecuteNonQuery();
        }

        #endregion Document Setting Event and Util

        #region Barcode Event and Util

        /// <summary>
        /// With no mode selected, the column controls and data parameters are hidden, the command
        /// file controls are shown, and the method returns early. CUSTOM_ASSEMBLY_MODE gives the
        /// same result. A mode whose name contains DRAFT shows columns, command file and data
        /// parameters. Any other mode shows columns and data parameters but hides the command file
        /// controls.
        /// </summary>
        private void UpdateBarcodeTabControlVisibility()
        {
            // This flag is true for every mode except the custom assembly mode.
            // With no mode selected, all three flags are true.
            bool boolNotCustomAssemblyMode = cmbBarcodePrinterMode.SelectedItem == null || (BarcodePrinterMode)cmbBarcodePrinterMode.SelectedItem != BarcodePrinterMode.CUSTOM_ASSEMBLY_MODE;
            bool boolDraftCommandMode = cmbBarcodePrinterMode.SelectedItem == null || ((BarcodePrinterMode)cmbBarcodePrinterMode.SelectedItem).ToString().Contains("DRAFT");
            bool boolCustomModeAssembly = cmbBarcodePrinterMode.SelectedItem == null || ((BarcodePrinterMode)cmbBarcodePrinterMode.SelectedItem).ToString().Contains("CUSTOM_ASSEMBLY_MODE");

            lblBarcodeLabelColumn.Visible = boolNotCustomAssemblyMode && !boolCustomModeAssembly;
            cmbBarcodeLabelColumns.Visible = boolNotCustomAssemblyMode && !boolCustomModeAssembly;

            lblBarcodePrintCmd.Visible = boolCustomModeAssembly || (boolDraftCommandMode && boolNotCustomAssemblyMode);
            txtProdBarcodeCommandFile.Visible = boolCustomModeAssembly || (boolDraftCommandMode && boolNotCustomAssemblyMode);
            cmdBrowseBarcodeCommand.Visible = boolCustomModeAssembly || (boolDraftCommandMode && boolNotCustomAssemblyMode);

            tlpDraftBarcodeDataParam.Visible = boolNotCustomAssemblyMode && !boolCustomModeAssembly;

            // In custom assembly mode, or with no mode selected, the help panels are left exactly
            // as they were.
            if (!boolNotCustomAssemblyMode || boolCustomModeAssembly)
            {
                return;
            }

            // Col2 shows only the one-and-two column help. Col3 adds the single third-column help.
            // Any other index, including -1, shows the default one-column help. The comparison
            // uses SelectedIndex, so the column combo's order must follow BarcodeLabelColumn.
            if (cmbBarcodeLabelColumns.SelectedIndex == (int)BarcodeLabelColumn.Col2)
            {
                tlpBarcodeHelpCol1Default.Visible = false;
                tlpBarcodeHelpCol1and2.Visible = true;
                tlpBarcodeHelpCol3Single.Visible = false;
            }
            else if (cmbBarcodeLabelColumns.SelectedIndex == (int)BarcodeLabelColumn.Col3)
            {
                tlpBarcodeHelpCol1Default.Visible = false;
                tlpBarcodeHelpCol1and2.Visible = true;
                tlpBarcodeHelpCol3Single.Visible = true;
            }
            else
            {
                tlpBarcodeHelpCol3Single.Visible = false;
                tlpBarcodeHelpCol1and2.Visible = false;
                tlpBarcodeHelpCol1Default.Visible = true;
            }

        }

        #endregion Barcode Event and Util

        #region Bill Print Event and Util

        /// <summary>
        /// Saves _sBillTemplateParagraphs under SALE_CRYSTAL_TEMPLATE_LIST through SaveBigSetting,
        /// encoded the same way as the sale terms. Errors are left to the caller.
        /// </summary>
        private void UpdateSelectedTemplateList()
        {
            SqlCommand cmd = new SqlCommand("SaveBigSetting", _dbh.GetConnection())
            {
                CommandType = CommandType.StoredProcedure
            };

            cmd.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 255).Value = "SALE_CRYSTAL_TEMPLATE_LIST";
            cmd.Parameters.Add("@i_vDescription", SqlDbType.NVarChar, 255).Value = "Selected crystal template bill format";

            byte[] bytesBigValue = System.Text.Encoding.Unicode.GetBytes(_sBillTemplateParagraphs);
            cmd.Parameters.AddWithValue("@i_vbSettingValue", bytesBigValue);

            cmd.ExecuteNonQuery();
        }

        #endregion Bill Print Event and Util

        #region Add On Report List Event and Util

        /// <summary>
        /// Saves _sAddOnReportParagraphs under ADDON_REPORT_LIST in the same way. The stored bytes
        /// are UTF-16, so whatever reads them back must decode them as Unicode.
        /// </summary>
        private void UpdateAddOnReportList()
        {
            SqlCommand cmd = new SqlCommand("SaveBigSetting", _dbh.GetConnection())
            {
                CommandType = CommandType.StoredProcedure
            };
            cmd.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 255).Value = "ADDON_REPORT_LIST";
            cmd.Parameters.Add("@i_vDescription", SqlDbType.NVarChar, 255).Value = "Add-on Report List";
            byte[] bytesBigValue = System.Text.Encoding.Unicode.GetBytes(_sAddOnReportParagraphs);
            cmd.Parameters.AddWithValue("@i_vbSettingValue", bytesBigValue);
            cmd.ExecuteNonQuery();
        }

        #endregion Add On Report List Event and Util

        #region Product Input Show Hide Fields Manipulation

        /// <summary>
        /// Copies each first-check value from the FieldData held in the link's Tag into
        /// CachedCompanySetting.Default, one property per product field ID. If the Tag is null or
        /// holds another type, no setting changes. This only updates the cached settings and writes
        /// nothing to the database itself.
        /// </summary>
        private void UpdateProductShowHideInputField()
        {
            FieldSelectionDialog.FieldData dataSelection = lnkShowHideInputFields.Tag as FieldSelectionDialog.FieldData;

            if (dataSelection == null)
            {
                return;
            }

            CachedCompanySetting.Default.ProductShowAliasField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowAliasField);
            CachedCompanySetting.Default.ProductShowCodeField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowCodeField);
            CachedCompanySetting.Default.ProductShowTypeField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowTypeField);
            CachedCompanySetting.Default.ProductShowSizeField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowSizeField);
            CachedCompanySetting.Default.ProductShowBarcodeField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowBarcodeField);
            CachedCompanySetting.Default.ProductShowNoteField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowNoteField);
            CachedCompanySetting.Default.ProductShowPurcRateField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowPurcRateField);
            CachedCompanySetting.Default.ProductShowPurcQtyField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowPurcQtyField);
            CachedCompanySetting.Default.ProductShowPurcCashDiscField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowPurcCashDiscField);
            CachedCompanySetting.Default.ProductShowSaleRateField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowSaleRateField);
            CachedCompanySetting.Default.ProductShowMRPField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowMRPField);
            CachedCompanySetting.Default.ProductShowSaleQtyField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowSaleQtyField);
            CachedCompanySetting.Default.ProductShowSaleCashDiscField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowSaleCashDiscField);
            CachedCompanySetting.Default.ProductShowTaxMasterField = dataSelection.GetCheck1ValueByID(ProductShowFieldIndexProvider.ProductShowTaxMasterField);
        }

        #endregion
    }
}
