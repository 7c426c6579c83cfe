/*
 * Fills the controls from stored application settings when the form loads, and writes them back
 * from the OK handler. Two stores are used: the startup company choice and the debug window flag
 * go through RegHandler, and the three cache record sizes go through CacheProvidersSetting.HKCU. A
 * single flag, set by every change event, decides whether OK saves or just closes, so Form_Load
 * must clear it after filling the controls. F10 and Ctrl+S run the same OK handler. Cancel, or Esc
 * through CancelButton, closes with a Cancel result and never reaches that handler. Any exception
 * during load or save is shown to the user and logged with the inner exception message appended.
 */
#region using

using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

using WELMERIO.Controls.Extended;


#endregion using

namespace WELMERIO.Forms
{
	/// <summary>
	/// Options dialog for startup company selection, the debug log window and cache record sizes.
	/// Values are written only after the user confirms.
	/// </summary>
	public class AppOptionsDialog : FormExtended
	{
        #region Form variable and controls
        
        #region Constructor

        /// <summary>
        /// InitializeComponent sets the designer defaults, including Do nothing checked and sizes
        /// of 1000, 200 and 50. It also wires Load, KeyDown and the change events, so Form_Load
        /// later replaces those defaults with the stored values.
        /// </summary>
        public AppOptionsDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        #endregion Constructor

        /// <summary>
        /// Set by SettingChanged_Event on any edit. Cleared at the end of a successful load and
        /// after a successful save. cmdOK_Click reads it to decide between saving and just closing.
        /// </summary>
        private bool _bolSettingChanged = false;

        /// <summary>
        /// Holds the components created with it, such as the image list and the bottom and middle
        /// panels. Dispose releases them.
        /// </summary>
        private IContainer components;         
        private ButtonExtended cmdCancel;
        private ButtonExtended cmdOK;
        private OpenFileDialog openPrintCommandFileDialog;
        private OpenFileDialog openTemplateFileDialog;
        private FolderBrowserDialog pathBrowserDialog;
        private GroupBox groupBox7;
        private CheckBoxExtended checkBox1;
        private CheckBoxExtended checkBox2;
        private CheckBoxExtended checkBox3;
        private GroupBox groupBox9;
        private CheckBoxExtended checkBox4;
        private CheckBoxExtended checkBox5;
        private CheckBoxExtended checkBox6;
        private OpenFileDialog openBarcodeTemplateFile;
        private PanelExtended panBottom;
        private TableLayoutPanelExtended tlpMiddle;
        private ImageList imgLstDocument;
        private GroupBox gbCompanySelection;
        private RadioButtonExtended rdoCompSelStartupDoNothing;
        private RadioButtonExtended rdoCompSelStartupShowSelDlg;
        private RadioButtonExtended rdoCompSelStartupLoadLastWithDelay;
        private RadioButtonExtended rdoCompSelStartupLoadLastWithNoDelay;
        private GroupBox gbDebug;
        private CheckBoxExtended chkShowDebugLogWindowOnStartup;
        private GroupBox groupBox1;
        private NumericUpDown numudCacheRecordSizeCloud;
        private Label label3;
        private NumericUpDown numudCacheRecordSizeLAN;
        private Label label2;
        private Label label1;
        private NumericUpDown numudCacheRecordSizeLocalhost;
        private Label label4;

        #endregion Form variable and controls

        /// <summary>
        /// The steps run in order: the startup choice, then the debug flag, then the three cache
        /// sizes, then the flag reset and the OK button. A failure at any step skips every later
        /// step.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                //Set StartupCompanySelection
                int iStartupCompanySelection = Convert.ToInt32(RegHandler.GetAppSetting("MiscSetting", "StartupCompanySelection", "0"));
                // Stored codes are 1 for the selection dialog, 2 to load the last company
                // immediately and 3 to load it with a delay. Any other number, including the
                // default 0, means do nothing. This must stay in step with the mapping in
                // cmdOK_Click.
                if (iStartupCompanySelection == 1)
                {
                    rdoCompSelStartupLoadLastWithDelay.Checked = false;
                    rdoCompSelStartupLoadLastWithNoDelay.Checked = false;
                    rdoCompSelStartupShowSelDlg.Checked = true;
                    rdoCompSelStartupDoNothing.Checked = false;
                }
                else if (iStartupCompanySelection == 2)
                {
                    rdoCompSelStartupLoadLastWithDelay.Checked = false;
                    rdoCompSelStartupLoadLastWithNoDelay.Checked = true;
                    rdoCompSelStartupShowSelDlg.Checked = false;
                    rdoCompSelStartupDoNothing.Checked = false;
                }
                else if (iStartupCompanySelection == 3)
                {
                    rdoCompSelStartupLoadLastWithDelay.Checked = true;
                    rdoCompSelStartupLoadLastWithNoDelay.Checked = false;
                    rdoCompSelStartupShowSelDlg.Checked = false;
                    rdoCompSelStartupDoNothing.Checked = false;
                }
                else
                {
                    rdoCompSelStartupLoadLastWithDelay.Checked = false;
                    rdoCompSelStartupLoadLastWithNoDelay.Checked = false;
                    rdoCompSelStartupShowSelDlg.Checked = false;
                    rdoCompSelStartupDoNothing.Checked = true;
                }

                chkShowDebugLogWindowOnStartup.Checked = MyCore.GetBool(RegHandler.GetAppSetting("MiscSetting", "DebugWindowShowOnStartup", "False"));

                // NumericUpDown.Value throws if the stored number is outside 50 to 10000, which
                // ends the load in the catch block.
                numudCacheRecordSizeLocalhost.Value = WELMERIO.Classes.CacheProvidersSetting.HKCU.RecordSizeLocalhost;
                numudCacheRecordSizeLAN.Value = WELMERIO.Classes.CacheProvidersSetting.HKCU.RecordSizeLAN;
                numudCacheRecordSizeCloud.Value = WELMERIO.Classes.CacheProvidersSetting.HKCU.RecordSizeCloud;

                // Setting the radio buttons and numeric values above raises CheckedChanged and
                // ValueChanged, which set the flag, so it is cleared here. Without this, pressing
                // OK would always ask to save even when nothing was changed.
                _bolSettingChanged = false;
                // OK starts disabled and is enabled only when every value loaded. If loading
                // throws, the catch runs instead and the dialog can only be cancelled.
                this.cmdOK.Enabled = true;
                return;
            }
            catch (Exception ex)
            {
                // The user sees only the outer message. The log entry built below also carries the
                // inner one.
                Msg.ShowError(ex.Message);
                // The logged text adds the inner exception message on its own line.
                StringBuilder o_Message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    o_Message.AppendLine();
                    o_Message.AppendLine(ex.InnerException.Message);
                }
                // GetCurrentMethod gives this method's name and its declaring type's name, so the
                // entry is tagged Form_Load and AppOptionsDialog.
                Program.LogEvent(o_Message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // Runs after the early return in the try as well as after the catch, so the cursor
                // is reset on both paths.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Ctrl+S needs Control held. A plain S reaches the focused control as normal.
        /// </summary>
        private void Form_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview lets the form see F10 and Ctrl+S first. Suppressing the key keeps it from
            // reaching the focused control.
            if (e.KeyCode == Keys.F10 || (e.Control && e.KeyCode == Keys.S))
            {
                e.SuppressKeyPress = true;
                this.cmdOK.PerformClick();
            }
        }

        /// <summary>
        /// Saves in this order: the startup choice, the debug flag, the three cache sizes, then a
        /// single Save. A repeated press through F10 or Ctrl+S after a save finds the flag cleared
        /// and simply closes.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing changed, Close on a modal dialog leaves the result as Cancel, so
                // the caller sees no save.
                if (!(_bolSettingChanged))
                {
                    this.Close();
                    return;
                }

                DialogResult lenCurrentDialogResult;

                // YesNoCancel with Button1 as the default means Enter answers Yes and saves.
                lenCurrentDialogResult = Msg.AskQuestion("Are you sure to save the changes made?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);
                // Cancel in the question keeps the dialog open. No closes it and discards the
                // edits.
                if (lenCurrentDialogResult == DialogResult.Cancel)
                {
                    return;
                }
                if (lenCurrentDialogResult != DialogResult.Yes)
                {
                    this.Close();
                    return;
                }

                //Save StartupCompanySelection
                int iStartupCompanySelection = 0;
                // If no option is checked, 0 (do nothing) is saved.
                if (rdoCompSelStartupShowSelDlg.Checked)
                {
                    iStartupCompanySelection = 1;
                }
                else if (rdoCompSelStartupLoadLastWithNoDelay.Checked)
                {
                    iStartupCompanySelection = 2;
                }
                else if (rdoCompSelStartupLoadLastWithDelay.Checked)
                {
                    iStartupCompanySelection = 3;
                }
                // Each RegHandler write takes effect at once. If a later write throws, the earlier
                // ones stay stored while the flag remains set, so a second OK writes them again.
                RegHandler.SaveAppSetting("MiscSetting", "StartupCompanySelection", iStartupCompanySelection);

                // The checkbox's bool is passed as is. Form_Load reads it back through
                // MyCore.GetBool.
                RegHandler.SaveAppSetting("MiscSetting", "DebugWindowShowOnStartup", chkShowDebugLogWindowOnStartup.Checked);

                // The controls have no decimal places and a range of 50 to 10000, so the
                // conversion to int is exact.
                WELMERIO.Classes.CacheProvidersSetting.HKCU.RecordSizeLocalhost = Convert.ToInt32(numudCacheRecordSizeLocalhost.Value);
                // Convert.ToInt32 on a decimal rounds rather than truncates, but these values are
                // whole numbers.
                WELMERIO.Classes.CacheProvidersSetting.HKCU.RecordSizeLAN = Convert.ToInt32(numudCacheRecordSizeLAN.Value);
                WELMERIO.Classes.CacheProvidersSetting.HKCU.RecordSizeCloud = Convert.ToInt32(numudCacheRecordSizeCloud.Value);
                // Save runs after all three sizes are assigned.
                WELMERIO.Classes.CacheProvidersSetting.HKCU.Save();

                // Cleared before closing, so the dialog is not left holding pending changes.
                _bolSettingChanged = false;

                // OK is reported only after every write succeeded. An exception leaves the dialog
                // open with the changes still pending.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                // Setting DialogResult on a modal form already ends it. Close is still called so
                // the form also closes when it is not shown modally.
                this.Close();
                return;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder o_Message = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    o_Message.AppendLine();
                    o_Message.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(o_Message.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }


        /// <summary>
        /// Wired to every radio button, the debug checkbox and all three numeric controls.
        /// </summary>
        private void SettingChanged_Event(object sender, System.EventArgs e)
        {
            // Fires for programmatic changes too, which is why Form_Load resets the flag after it
            // fills the controls.
            _bolSettingChanged = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only from an explicit Dispose call. Then the container releases
            // the components registered with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form disposes the child controls and the window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppOptionsDialog));
            this.imgLstDocument = new System.Windows.Forms.ImageList(this.components);
            this.gbCompanySelection = new System.Windows.Forms.GroupBox();
            this.rdoCompSelStartupLoadLastWithNoDelay = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCompSelStartupDoNothing = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCompSelStartupShowSelDlg = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.rdoCompSelStartupLoadLastWithDelay = new WELMERIO.Controls.Extended.RadioButtonExtended();
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.openPrintCommandFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openTemplateFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pathBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox2 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox3 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox5 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox6 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.openBarcodeTemplateFile = new System.Windows.Forms.OpenFileDialog();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.tlpMiddle = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gbDebug = new System.Windows.Forms.GroupBox();
            this.chkShowDebugLogWindowOnStartup = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numudCacheRecordSizeCloud = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numudCacheRecordSizeLAN = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numudCacheRecordSizeLocalhost = new System.Windows.Forms.NumericUpDown();
            this.gbCompanySelection.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpMiddle.SuspendLayout();
            this.gbDebug.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudCacheRecordSizeCloud)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudCacheRecordSizeLAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudCacheRecordSizeLocalhost)).BeginInit();
            this.SuspendLayout();
            // 
            // imgLstDocument
            // 
            this.imgLstDocument.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstDocument.ImageStream")));
            this.imgLstDocument.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLstDocument.Images.SetKeyName(0, "Document");
            this.imgLstDocument.Images.SetKeyName(1, "InwardDoc");
            this.imgLstDocument.Images.SetKeyName(2, "OutwardDoc");
            this.imgLstDocument.Images.SetKeyName(3, "CashBook");
            this.imgLstDocument.Images.SetKeyName(4, "Journal");
            this.imgLstDocument.Images.SetKeyName(5, "OrderReceive");
            this.imgLstDocument.Images.SetKeyName(6, "StockAdjustment");
            this.imgLstDocument.Images.SetKeyName(7, "InterStock");
            this.imgLstDocument.Images.SetKeyName(8, "IssueVoucher");
            // 
            // gbCompanySelection
            // 
            this.gbCompanySelection.Controls.Add(this.rdoCompSelStartupLoadLastWithNoDelay);
            this.gbCompanySelection.Controls.Add(this.rdoCompSelStartupDoNothing);
            this.gbCompanySelection.Controls.Add(this.rdoCompSelStartupShowSelDlg);
            this.gbCompanySelection.Controls.Add(this.rdoCompSelStartupLoadLastWithDelay);
            this.gbCompanySelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCompanySelection.Location = new System.Drawing.Point(4, 4);
            this.gbCompanySelection.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbCompanySelection.Name = "gbCompanySelection";
            this.gbCompanySelection.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbCompanySelection.Size = new System.Drawing.Size(776, 170);
            this.gbCompanySelection.TabIndex = 0;
            this.gbCompanySelection.TabStop = false;
            this.gbCompanySelection.Text = "Company Selection on Startup";
            // 
            // rdoCompSelStartupLoadLastWithNoDelay
            // 
            this.rdoCompSelStartupLoadLastWithNoDelay.AutoSize = true;
            this.rdoCompSelStartupLoadLastWithNoDelay.Location = new System.Drawing.Point(22, 64);
            this.rdoCompSelStartupLoadLastWithNoDelay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdoCompSelStartupLoadLastWithNoDelay.Name = "rdoCompSelStartupLoadLastWithNoDelay";
            this.rdoCompSelStartupLoadLastWithNoDelay.Size = new System.Drawing.Size(233, 22);
            this.rdoCompSelStartupLoadLastWithNoDelay.TabIndex = 1;
            this.rdoCompSelStartupLoadLastWithNoDelay.Text = "Load last company immediately";
            this.rdoCompSelStartupLoadLastWithNoDelay.UseVisualStyleBackColor = true;
            this.rdoCompSelStartupLoadLastWithNoDelay.CheckedChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // rdoCompSelStartupDoNothing
            // 
            this.rdoCompSelStartupDoNothing.AutoSize = true;
            this.rdoCompSelStartupDoNothing.Checked = true;
            this.rdoCompSelStartupDoNothing.Location = new System.Drawing.Point(22, 133);
            this.rdoCompSelStartupDoNothing.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdoCompSelStartupDoNothing.Name = "rdoCompSelStartupDoNothing";
            this.rdoCompSelStartupDoNothing.Size = new System.Drawing.Size(98, 22);
            this.rdoCompSelStartupDoNothing.TabIndex = 3;
            this.rdoCompSelStartupDoNothing.TabStop = true;
            this.rdoCompSelStartupDoNothing.Text = "Do nothing";
            this.rdoCompSelStartupDoNothing.UseVisualStyleBackColor = true;
            this.rdoCompSelStartupDoNothing.CheckedChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // rdoCompSelStartupShowSelDlg
            // 
            this.rdoCompSelStartupShowSelDlg.AutoSize = true;
            this.rdoCompSelStartupShowSelDlg.Location = new System.Drawing.Point(22, 98);
            this.rdoCompSelStartupShowSelDlg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdoCompSelStartupShowSelDlg.Name = "rdoCompSelStartupShowSelDlg";
            this.rdoCompSelStartupShowSelDlg.Size = new System.Drawing.Size(235, 22);
            this.rdoCompSelStartupShowSelDlg.TabIndex = 2;
            this.rdoCompSelStartupShowSelDlg.Text = "Show company selection dialog";
            this.rdoCompSelStartupShowSelDlg.UseVisualStyleBackColor = true;
            this.rdoCompSelStartupShowSelDlg.CheckedChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // rdoCompSelStartupLoadLastWithDelay
            // 
            this.rdoCompSelStartupLoadLastWithDelay.AutoSize = true;
            this.rdoCompSelStartupLoadLastWithDelay.Location = new System.Drawing.Point(22, 29);
            this.rdoCompSelStartupLoadLastWithDelay.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rdoCompSelStartupLoadLastWithDelay.Name = "rdoCompSelStartupLoadLastWithDelay";
            this.rdoCompSelStartupLoadLastWithDelay.Size = new System.Drawing.Size(372, 22);
            this.rdoCompSelStartupLoadLastWithDelay.TabIndex = 0;
            this.rdoCompSelStartupLoadLastWithDelay.Text = "Load last company with delay to allow cancel loading";
            this.rdoCompSelStartupLoadLastWithDelay.UseVisualStyleBackColor = true;
            this.rdoCompSelStartupLoadLastWithDelay.CheckedChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(653, 6);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(112, 32);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(532, 6);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(112, 32);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK [F10]";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // openPrintCommandFileDialog
            // 
            this.openPrintCommandFileDialog.Filter = "Batch File (*.bat)|*.bat|Executable (*.exe)|*.exe";
            this.openPrintCommandFileDialog.Title = "Select Command File";
            // 
            // openTemplateFileDialog
            // 
            this.openTemplateFileDialog.Filter = "Supported Template File|*.rpt|Crystal Report|*.rpt";
            this.openTemplateFileDialog.Title = "Select Template File";
            // 
            // pathBrowserDialog
            // 
            this.pathBrowserDialog.Description = "Select the Path where the Product picture will be saved";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.checkBox1);
            this.groupBox7.Controls.Add(this.checkBox2);
            this.groupBox7.Controls.Add(this.checkBox3);
            this.groupBox7.Location = new System.Drawing.Point(307, 7);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(290, 91);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Purchase Return Document";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 19);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(223, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Document Level Purchase Return Ledger";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(12, 65);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(218, 17);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "Document Level Purchase Return Agent";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(12, 42);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(231, 17);
            this.checkBox3.TabIndex = 1;
            this.checkBox3.Text = "Document Level Purchase Return Location";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.checkBox4);
            this.groupBox9.Controls.Add(this.checkBox5);
            this.groupBox9.Controls.Add(this.checkBox6);
            this.groupBox9.Location = new System.Drawing.Point(6, 7);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(290, 91);
            this.groupBox9.TabIndex = 0;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Purchase Document";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(12, 19);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(188, 17);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "Document Level Purchase Ledger";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(12, 65);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(135, 17);
            this.checkBox5.TabIndex = 2;
            this.checkBox5.Text = "Document Level Agent";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Location = new System.Drawing.Point(12, 42);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(148, 17);
            this.checkBox6.TabIndex = 1;
            this.checkBox6.Text = "Document Level Location";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // openBarcodeTemplateFile
            // 
            this.openBarcodeTemplateFile.Filter = "Barcode Templates|*.bct;*.rpt|Text Barcode Template (*.bct)|*.bct|Crystal Report B" +
    "arcode (*.rpt)|*.rpt";
            this.openBarcodeTemplateFile.Title = "Select Barcode Template File";
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 430);
            this.panBottom.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(784, 42);
            this.panBottom.TabIndex = 1;
            // 
            // tlpMiddle
            // 
            this.tlpMiddle.AutoScroll = true;
            this.tlpMiddle.ColumnCount = 1;
            this.tlpMiddle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.Controls.Add(this.gbCompanySelection, 0, 0);
            this.tlpMiddle.Controls.Add(this.gbDebug, 0, 2);
            this.tlpMiddle.Controls.Add(this.groupBox1, 0, 1);
            this.tlpMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMiddle.Location = new System.Drawing.Point(0, 0);
            this.tlpMiddle.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tlpMiddle.Name = "tlpMiddle";
            this.tlpMiddle.RowCount = 4;
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMiddle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMiddle.Size = new System.Drawing.Size(784, 430);
            this.tlpMiddle.TabIndex = 0;
            // 
            // gbDebug
            // 
            this.gbDebug.Controls.Add(this.chkShowDebugLogWindowOnStartup);
            this.gbDebug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbDebug.Location = new System.Drawing.Point(4, 346);
            this.gbDebug.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbDebug.Name = "gbDebug";
            this.gbDebug.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gbDebug.Size = new System.Drawing.Size(776, 68);
            this.gbDebug.TabIndex = 2;
            this.gbDebug.TabStop = false;
            this.gbDebug.Text = "Debug (Advanced Option)";
            // 
            // chkShowDebugLogWindowOnStartup
            // 
            this.chkShowDebugLogWindowOnStartup.AutoSize = true;
            this.chkShowDebugLogWindowOnStartup.Location = new System.Drawing.Point(14, 26);
            this.chkShowDebugLogWindowOnStartup.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkShowDebugLogWindowOnStartup.Name = "chkShowDebugLogWindowOnStartup";
            this.chkShowDebugLogWindowOnStartup.Size = new System.Drawing.Size(271, 22);
            this.chkShowDebugLogWindowOnStartup.TabIndex = 4;
            this.chkShowDebugLogWindowOnStartup.Text = "Show Debug Log Window on Startup";
            this.chkShowDebugLogWindowOnStartup.UseVisualStyleBackColor = true;
            this.chkShowDebugLogWindowOnStartup.CheckedChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numudCacheRecordSizeCloud);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numudCacheRecordSizeLAN);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numudCacheRecordSizeLocalhost);
            this.groupBox1.Location = new System.Drawing.Point(4, 182);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.groupBox1.Size = new System.Drawing.Size(776, 156);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Data Virtualization Parameters (Advanced Option)";
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label4.Location = new System.Drawing.Point(484, 18);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(284, 130);
            this.label4.TabIndex = 6;
            this.label4.Text = resources.GetString("label4.Text");
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numudCacheRecordSizeCloud
            // 
            this.numudCacheRecordSizeCloud.Location = new System.Drawing.Point(394, 111);
            this.numudCacheRecordSizeCloud.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numudCacheRecordSizeCloud.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numudCacheRecordSizeCloud.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numudCacheRecordSizeCloud.Name = "numudCacheRecordSizeCloud";
            this.numudCacheRecordSizeCloud.Size = new System.Drawing.Size(81, 24);
            this.numudCacheRecordSizeCloud.TabIndex = 5;
            this.numudCacheRecordSizeCloud.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numudCacheRecordSizeCloud.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numudCacheRecordSizeCloud.ValueChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 116);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(322, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "Cached Record Size (when database on Cloud)";
            // 
            // numudCacheRecordSizeLAN
            // 
            this.numudCacheRecordSizeLAN.Location = new System.Drawing.Point(394, 69);
            this.numudCacheRecordSizeLAN.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numudCacheRecordSizeLAN.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numudCacheRecordSizeLAN.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numudCacheRecordSizeLAN.Name = "numudCacheRecordSizeLAN";
            this.numudCacheRecordSizeLAN.Size = new System.Drawing.Size(81, 24);
            this.numudCacheRecordSizeLAN.TabIndex = 3;
            this.numudCacheRecordSizeLAN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numudCacheRecordSizeLAN.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numudCacheRecordSizeLAN.ValueChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 75);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(311, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Cached Record Size (when database on LAN)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 33);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(343, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Cached Record Size (when database on localhost)";
            // 
            // numudCacheRecordSizeLocalhost
            // 
            this.numudCacheRecordSizeLocalhost.Location = new System.Drawing.Point(394, 28);
            this.numudCacheRecordSizeLocalhost.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.numudCacheRecordSizeLocalhost.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numudCacheRecordSizeLocalhost.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numudCacheRecordSizeLocalhost.Name = "numudCacheRecordSizeLocalhost";
            this.numudCacheRecordSizeLocalhost.Size = new System.Drawing.Size(81, 24);
            this.numudCacheRecordSizeLocalhost.TabIndex = 1;
            this.numudCacheRecordSizeLocalhost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numudCacheRecordSizeLocalhost.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numudCacheRecordSizeLocalhost.ValueChanged += new System.EventHandler(this.SettingChanged_Event);
            // 
            // AppOptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(784, 472);
            this.Controls.Add(this.tlpMiddle);
            this.Controls.Add(this.panBottom);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Application Options";
            this.Load += new System.EventHandler(this.Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbCompanySelection.ResumeLayout(false);
            this.gbCompanySelection.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.tlpMiddle.ResumeLayout(false);
            this.gbDebug.ResumeLayout(false);
            this.gbDebug.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numudCacheRecordSizeCloud)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudCacheRecordSizeLAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numudCacheRecordSizeLocalhost)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code
	}
}
