/*
 * Two Windows Forms dialogs. TextEditorDialog shows caller-supplied text in an editable multiline
 * box, returns OK only if the text was edited, and exposes the result through DocumentText.
 * CrystalReportViewerForm hosts a Crystal Reports viewer maximized to the screen working area,
 * with Print, Excel and PDF buttons and keyboard shortcuts that act on the bound ReportDocument.
 * For reports whose page content width exceeds 8000, it restores a zoom level through RegHandler,
 * tracks zoom changes while open, and writes a changed level back on closing. Closing then closes
 * and disposes the report document, and errors are reported through Msg.ShowError instead of being
 * rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Security.AccessControl;
using System.Text;
using System.Security.Principal;
using Microsoft.Win32;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Core.Util.Forms
{
    /// <summary>
    /// Modal editor whose DialogResult tells the caller whether the text needs saving.
    /// </summary>
    public class TextEditorDialog : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region " Private Variables "
        /// <summary>
        /// Becomes true on any TextChanged after construction, including an edit that is later
        /// undone.
        /// </summary>
        private bool _bolTextChanged;
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDoc;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
        #endregion
        #region " Constructor "
        public TextEditorDialog(string sTitle, string sText)
        {
            //Required for Windows Form Designer support
            InitializeComponent();

            this.Text = sTitle;
            this.txtDoc.Text = sText;

            // Assigning txtDoc.Text above raises TextChanged and sets the flag, so it must be
            // cleared after that assignment; moving this line earlier would make every OK report a
            // change.
            _bolTextChanged = false;
        }
        #endregion
        #region " Form Events "
        private void Form_Shown(object sender, System.EventArgs e)
        {
            // Moves the caret to the end of the text and scrolls there, so the tail of a long
            // document is visible when the dialog opens.
            this.txtDoc.SelectionStart = this.txtDoc.Text.Length;
            this.txtDoc.ScrollToCaret();
        }
        #endregion
        private void txtDoc_TextChanged(object sender, System.EventArgs e)
        {
            _bolTextChanged = true;
        }

        #region " Public Properties "
        /// <summary>
        /// Reads the text box directly, so it holds the current contents however the dialog was
        /// closed; callers should check DialogResult first.
        /// </summary>
        public string DocumentText
        {
            get { return this.txtDoc.Text; }
        }
        #endregion

        #region " Button Events "
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Unedited text closes as Cancel even when OK is pressed, so callers can treat OK as
            // "text changed".
            if (_bolTextChanged)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        /// <summary>
        /// The designer gives cmdCancel DialogResult.Cancel, so the form's result is Cancel here.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region " Designer "
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditorDialog));
            this.txtDoc = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDoc
            // 
            this.txtDoc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDoc.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDoc.Location = new System.Drawing.Point(0, 0);
            this.txtDoc.Multiline = true;
            this.txtDoc.Name = "txtDoc";
            this.txtDoc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDoc.Size = new System.Drawing.Size(654, 352);
            this.txtDoc.TabIndex = 0;
            this.txtDoc.WordWrap = false;
            this.txtDoc.TextChanged += new System.EventHandler(this.txtDoc_TextChanged);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 352);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(654, 31);
            this.panBottom.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(494, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(575, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // TextEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 383);
            this.Controls.Add(this.txtDoc);
            this.Controls.Add(this.panBottom);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "TextEditorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Text Editor";
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

    public class CrystalReportViewerForm : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region " Private Variables "
        /// <summary>
        /// Zoom last read from or written to the ReportViewer/Zoom setting, compared on closing to
        /// skip an unneeded write.
        /// </summary>
        private int _iRegZoomFactor;
        /// <summary>
        /// Latest zoom chosen in the viewer, updated by crystalRptViewer_ViewZoom.
        /// </summary>
        private int _iNewZoomFactor;
        /// <summary>
        /// Set only when a wide report was bound, so narrow reports at the fixed zoom of 150 never
        /// overwrite the saved setting.
        /// </summary>
        private bool _bolPersistZoomFactor;
        private System.ComponentModel.IContainer components;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalRptViewer;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpCustomTools;
        private WELMERIO.Controls.Extended.ButtonExtended cmdExportPDF;
        private WELMERIO.Controls.Extended.ButtonExtended cmdPrint;
        private WELMERIO.Controls.Extended.ButtonExtended cmdExportExcel;
        #endregion
        #region " Constructor "
        public CrystalReportViewerForm()
        {
            //Required for Windows Form Designer support
            InitializeComponent();

            // Prefills the copies prompt in cmdPrint_Click; callers may change it before showing
            // the form.
            this.DefaultNoOfCopy = 1;
        }
        #endregion

        #region " Public Properties "
        public int DefaultNoOfCopy { get; set; }

        public CrystalDecisions.Windows.Forms.CrystalReportViewer CrptViewer
        {
            get { return this.crystalRptViewer; }
        }
        #endregion

        #region " Form Events "
        private void Form_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The wait cursor stays on until Form_Shown clears it, including when this block
                // throws.
                Application.UseWaitCursor = true;

                //--set form size according to working area
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
                // The bounds are set to the working area before maximizing, so a restored window
                // still fits that area.
                rect = Screen.GetWorkingArea(rect);
                Location = rect.Location;
                Size = rect.Size;
                WindowState = FormWindowState.Maximized;
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null) { sb.AppendLine(); sb.AppendLine(ex.InnerException.Message); }
                Msg.ShowError(sb.ToString());
            }
        }

        private void Form_Shown(object sender, System.EventArgs e)
        {
            Application.UseWaitCursor = false;
            this.Activate();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys first. SuppressKeyPress keeps the key from
            // reaching the viewer. Esc closes, Ctrl+P prints, and Ctrl+E or Ctrl+S both run the
            // Excel export.
            if (e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; this.Close(); return; }
            if (e.KeyCode == Keys.P && e.Modifiers == Keys.Control) { e.SuppressKeyPress = true; this.cmdPrint.PerformClick(); return; }
            if (e.KeyCode == Keys.E || e.KeyCode == Keys.S) { if (e.Modifiers == Keys.Control) { e.SuppressKeyPress = true; this.cmdExportExcel.PerformClick(); } }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_bolPersistZoomFactor)
            {
                // The setting is written only when the zoom actually changed, for example 75 read
                // and 100 chosen.
                if (_iNewZoomFactor != _iRegZoomFactor)
                {
                    RegHandler.SaveAppSetting("ReportViewer", "Zoom", _iNewZoomFactor);
                    _iRegZoomFactor = _iNewZoomFactor;
                }
            }

            //--force clean up of report resources so that files can be moved/removed afterwards if necessary
            CrystalDecisions.CrystalReports.Engine.ReportDocument rptSrc = this.crystalRptViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
            // Closing and disposing releases the report's resources so its files can be moved or
            // removed afterwards.
            if (rptSrc != null)
            {
                rptSrc.Close(); rptSrc.Dispose();
            }
        }
        #endregion

        #region " Crystal Report Viewer Events "
        private void crystalRptViewer_Error(object source, CrystalDecisions.Windows.Forms.ExceptionEventArgs e)
        {
            StringBuilder sb = new StringBuilder("Crystal Report Error\r\n");
            sb.AppendFormat("Source: {0}\r\n", MyCore.Trim(source));
            sb.AppendFormat("Exception: {0}\r\n", MyCore.Trim(e.Exception.Message));
            // A missing inner exception yields an empty value, so the message always has all three
            // labelled lines.
            sb.AppendFormat("Inner Exception: {0}", (e.Exception.InnerException == null ? "" : e.Exception.InnerException.Message));
            Msg.ShowError(sb.ToString());
        }

        /// <summary>
        /// Serves as the point where a report becomes bound. The toolbar is enabled only for a
        /// loaded ReportDocument. A page content width over 8000 uses the saved zoom, defaulting to
        /// 1; anything narrower gets 150.
        /// </summary>
        private void crystalRptViewer_BindingContextChanged(object sender, System.EventArgs e)
        {
            CrystalDecisions.CrystalReports.Engine.ReportDocument rptSrc = this.crystalRptViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;

            if (rptSrc != null && rptSrc.IsLoaded)
            {
                this.tlpCustomTools.Enabled = true;

                if (rptSrc.PrintOptions.PageContentWidth > 8000)
                {
                    _iRegZoomFactor = Convert.ToInt32(RegHandler.GetAppSetting("ReportViewer", "Zoom", 1));
                    _iNewZoomFactor = _iRegZoomFactor;
                    _bolPersistZoomFactor = true;

                    this.crystalRptViewer.Zoom(_iRegZoomFactor);
                }
                else
                {
                    this.crystalRptViewer.Zoom(150);
                }
            }
            else
            {
                this.tlpCustomTools.Enabled = false;
            }
        }

        private void crystalRptViewer_ViewZoom(object source, CrystalDecisions.Windows.Forms.ZoomEventArgs e)
        {
            // Records every zoom change so Form_FormClosing can persist the last one.
            _iNewZoomFactor = e.NewZoomFactor;
        }
        #endregion

        #region " Report Viewer Events "
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // With no report bound, nothing is prompted or printed.
            if (this.crystalRptViewer.ReportSource == null) { return; }

            try
            {
                //--prompt for no. of copies
                using (NumberSelectionDialog dlg = new NumberSelectionDialog())
                {
                    dlg.ResultValue = this.DefaultNoOfCopy;

                    // Any result other than OK, including closing the prompt, cancels printing.
                    if (dlg.ShowDialog(this) != DialogResult.OK) { return; }

                    int iPrintCopy = Convert.ToInt32(dlg.ResultValue);

                    // The report must be a ReportDocument for the print options below; otherwise
                    // the resulting exception is shown by the catch.
                    CrystalDecisions.CrystalReports.Engine.ReportDocument rptSrc = this.crystalRptViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                    rptSrc.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;

                    //--get print name
                    string sPrinterName = rptSrc.PrintOptions.PrinterName;
                    // An empty printer name on the report falls back to a fresh PrinterSettings,
                    // whose name is the system default printer.
                    if (sPrinterName.Length == 0) { System.Drawing.Printing.PrinterSettings tempPrinter = new System.Drawing.Printing.PrinterSettings(); sPrinterName = tempPrinter.PrinterName; }

                    //--create new printer settings and override no. of copy
                    System.Drawing.Printing.PrinterSettings printSettings = new System.Drawing.Printing.PrinterSettings();
                    printSettings.PrinterName = sPrinterName;
                    // The copy count is capped at 10: a request of 25 prints 10, and 3 prints 3;
                    // values below 10 pass through unchanged.
                    short iNoOfCopy = iPrintCopy < 10 ? (short)iPrintCopy : (short)10;
                    printSettings.Copies = iNoOfCopy;

                    //--create new page settings
                    System.Drawing.Printing.PageSettings pageSettings = new System.Drawing.Printing.PageSettings(printSettings);

                    //--create new print layout settings
                    CrystalDecisions.Shared.PrintLayoutSettings printLayoutSettings = new CrystalDecisions.Shared.PrintLayoutSettings();

                    //--print the report
                    rptSrc.PrintToPrinter(printSettings, pageSettings, false, printLayoutSettings);
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            // Excel export flow: pick a file, export the bound report, then offer to open the
            // result.
            if (this.crystalRptViewer.ReportSource == null) { return; }

            //--prompt for file name and location
            try
            {
                SaveFileDialog dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
                dlgSaveFile.Title = "Export to Excel";
                dlgSaveFile.Filter = "Excel (*.xls)|*.xls";
                dlgSaveFile.RestoreDirectory = true;

                // Cancelling the save dialog ends the export before anything is written.
                if (dlgSaveFile.ShowDialog() != DialogResult.OK) { return; }

                string sFileLocation = dlgSaveFile.FileName;

                // The wait cursor covers the export, which runs synchronously on the UI thread.
                Cursor.Current = Cursors.WaitCursor;
                CrystalDecisions.CrystalReports.Engine.ReportDocument rptSrc = this.crystalRptViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                rptSrc.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                rptSrc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, sFileLocation);

                // Only Yes opens the file; No and Cancel both just leave it on disk.
                if (Msg.AskQuestion("File exported successfully\r\n\r\nWould you like to open it?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes) { return; }
                OSUtil.ExecuteFile(sFileLocation, "", true, "", false);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as the Excel export, but writes PortableDocFormat to a .pdf file.
        /// </summary>
        private void cmdExportPDF_Click(object sender, EventArgs e)
        {
            if (this.crystalRptViewer.ReportSource == null) { return; }

            //--prompt for file name and location
            try
            {
                SaveFileDialog dlgSaveFile = new System.Windows.Forms.SaveFileDialog();
                dlgSaveFile.Title = "Export to PDF";
                dlgSaveFile.Filter = "PDF (*.pdf)|*.pdf";
                dlgSaveFile.RestoreDirectory = true;

                if (dlgSaveFile.ShowDialog() != DialogResult.OK) { return; }

                string sFileLocation = dlgSaveFile.FileName;

                Cursor.Current = Cursors.WaitCursor;
                CrystalDecisions.CrystalReports.Engine.ReportDocument rptSrc = this.crystalRptViewer.ReportSource as CrystalDecisions.CrystalReports.Engine.ReportDocument;
                rptSrc.PrintOptions.DissociatePageSizeAndPrinterPaperSize = true;
                // ExportToDisk writes the file at the chosen path; any failure is shown by the
                // catch and the open prompt is skipped.
                rptSrc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, sFileLocation);

                if (Msg.AskQuestion("File exported successfully\r\n\r\nWould you like to open it?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes) { return; }
                OSUtil.ExecuteFile(sFileLocation, "", true, "", false);
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
            }
        }

        #endregion

        #region " Designer "
        /// <summary>
        /// Disposes the designer container, which owns tlpCustomTools because it was created with
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer's built-in close, refresh and parameter buttons are hidden. Print, Excel and
        /// PDF sit in the first three table columns, with the fourth column taking the remaining
        /// width. KeyPreview lets Form_KeyDown handle shortcuts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrystalReportViewerForm));
            this.crystalRptViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.tlpCustomTools = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdExportPDF = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdPrint = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdExportExcel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpCustomTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // crystalRptViewer
            // 
            this.crystalRptViewer.ActiveViewIndex = -1;
            this.crystalRptViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalRptViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalRptViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalRptViewer.EnableDrillDown = false;
            this.crystalRptViewer.Location = new System.Drawing.Point(0, 30);
            this.crystalRptViewer.Name = "crystalRptViewer";
            this.crystalRptViewer.ReuseParameterValuesOnRefresh = true;
            this.crystalRptViewer.SelectionFormula = "";
            this.crystalRptViewer.ShowCloseButton = false;
            this.crystalRptViewer.ShowLogo = false;
            this.crystalRptViewer.ShowParameterPanelButton = false;
            this.crystalRptViewer.ShowRefreshButton = false;
            this.crystalRptViewer.Size = new System.Drawing.Size(664, 432);
            this.crystalRptViewer.TabIndex = 1;
            this.crystalRptViewer.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            this.crystalRptViewer.ViewTimeSelectionFormula = "";
            this.crystalRptViewer.ViewZoom += new CrystalDecisions.Windows.Forms.ZoomEventHandler(this.crystalRptViewer_ViewZoom);
            this.crystalRptViewer.Error += new CrystalDecisions.Windows.Forms.ExceptionEventHandler(this.crystalRptViewer_Error);
            this.crystalRptViewer.BindingContextChanged += new System.EventHandler(this.crystalRptViewer_BindingContextChanged);
            // 
            // tlpCustomTools
            // 
            this.tlpCustomTools.ColumnCount = 4;
            this.tlpCustomTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustomTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustomTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpCustomTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCustomTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCustomTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCustomTools.Controls.Add(this.cmdExportPDF, 2, 0);
            this.tlpCustomTools.Controls.Add(this.cmdPrint, 0, 0);
            this.tlpCustomTools.Controls.Add(this.cmdExportExcel, 1, 0);
            this.tlpCustomTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCustomTools.Location = new System.Drawing.Point(0, 0);
            this.tlpCustomTools.Name = "tlpCustomTools";
            this.tlpCustomTools.RowCount = 1;
            this.tlpCustomTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCustomTools.Size = new System.Drawing.Size(664, 30);
            this.tlpCustomTools.TabIndex = 0;
            // 
            // cmdExportPDF
            // 
            this.cmdExportPDF.Image = WELMERIO.Core.Util.Properties.Resources.PDF;
            this.cmdExportPDF.Location = new System.Drawing.Point(135, 3);
            this.cmdExportPDF.Name = "cmdExportPDF";
            this.cmdExportPDF.Size = new System.Drawing.Size(60, 23);
            this.cmdExportPDF.TabIndex = 2;
            this.cmdExportPDF.Text = "PDF";
            this.cmdExportPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdExportPDF.UseVisualStyleBackColor = true;
            this.cmdExportPDF.Click += new System.EventHandler(this.cmdExportPDF_Click);
            // 
            // cmdPrint
            // 
            this.cmdPrint.Image = WELMERIO.Core.Util.Properties.Resources.Print16;
            this.cmdPrint.Location = new System.Drawing.Point(3, 3);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(60, 23);
            this.cmdPrint.TabIndex = 0;
            this.cmdPrint.Text = "Print";
            this.cmdPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdPrint.UseVisualStyleBackColor = true;
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            // 
            // cmdExportExcel
            // 
            this.cmdExportExcel.Image = WELMERIO.Core.Util.Properties.Resources.Excel;
            this.cmdExportExcel.Location = new System.Drawing.Point(69, 3);
            this.cmdExportExcel.Name = "cmdExportExcel";
            this.cmdExportExcel.Size = new System.Drawing.Size(60, 23);
            this.cmdExportExcel.TabIndex = 1;
            this.cmdExportExcel.Text = "Excel";
            this.cmdExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdExportExcel.UseVisualStyleBackColor = true;
            this.cmdExportExcel.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // 
            // CrystalReportViewerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 462);
            this.Controls.Add(this.crystalRptViewer);
            this.Controls.Add(this.tlpCustomTools);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(373, 194);
            this.Name = "CrystalReportViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RenbeVo Viewer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.tlpCustomTools.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
