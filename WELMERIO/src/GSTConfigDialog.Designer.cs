namespace WELMERIO.Forms
{
    partial class GSTConfigDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbGSTSetup = new System.Windows.Forms.GroupBox();
            this.tlpGSTSetupBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.label57 = new System.Windows.Forms.Label();
            this.vcmbCessLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.label64 = new System.Windows.Forms.Label();
            this.vcmbSGSTLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.label87 = new System.Windows.Forms.Label();
            this.vcmbCGSTLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.lblGSTCessCaption = new System.Windows.Forms.Label();
            this.vcmbIGSTLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.lblGSTLedgerCaption = new System.Windows.Forms.Label();
            this.lblGSTInputTypeCaption = new System.Windows.Forms.Label();
            this.lblGSTOutputTypeCaption = new System.Windows.Forms.Label();
            this.vcmbIGSTInputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbCGSTInputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbSGSTInputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbCessInputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbIGSTOutputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbCGSTOutputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbSGSTOutputType = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbCessOutputType = new WELMERIO.Controls.Custom.VComboBox();
            this.lblIGSTCaption = new System.Windows.Forms.Label();
            this.lblCGSTCaption = new System.Windows.Forms.Label();
            this.lblSGSTCaption = new System.Windows.Forms.Label();
            this.label105 = new System.Windows.Forms.Label();
            this.vcmbRCMPayableLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblGSTCessRCMCaption = new System.Windows.Forms.Label();
            this.lblIGSTRCMCaption = new System.Windows.Forms.Label();
            this.lblCGSTRCMCaption = new System.Windows.Forms.Label();
            this.lblSGSTRCMCaption = new System.Windows.Forms.Label();
            this.vcmbIGSTRCMLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbCGSTRCMLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbSGSTRCMLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.vcmbCessRCMLedger = new WELMERIO.Controls.Custom.VComboBox();
            this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox2 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox3 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox5 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.checkBox6 = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBase = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.gbGSTSetup.SuspendLayout();
            this.tlpGSTSetupBase.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.panBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbGSTSetup
            // 
            this.gbGSTSetup.Controls.Add(this.tlpGSTSetupBase);
            this.gbGSTSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGSTSetup.Location = new System.Drawing.Point(6, 6);
            this.gbGSTSetup.Name = "gbGSTSetup";
            this.gbGSTSetup.Padding = new System.Windows.Forms.Padding(6);
            this.gbGSTSetup.Size = new System.Drawing.Size(772, 535);
            this.gbGSTSetup.TabIndex = 0;
            this.gbGSTSetup.TabStop = false;
            this.gbGSTSetup.Text = "GST Setup";
            // 
            // tlpGSTSetupBase
            // 
            this.tlpGSTSetupBase.ColumnCount = 5;
            this.tlpGSTSetupBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpGSTSetupBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpGSTSetupBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpGSTSetupBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpGSTSetupBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpGSTSetupBase.Controls.Add(this.label57, 0, 1);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCessLedger, 2, 4);
            this.tlpGSTSetupBase.Controls.Add(this.label64, 0, 2);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbSGSTLedger, 2, 3);
            this.tlpGSTSetupBase.Controls.Add(this.label87, 0, 3);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCGSTLedger, 2, 2);
            this.tlpGSTSetupBase.Controls.Add(this.lblGSTCessCaption, 0, 4);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbIGSTLedger, 2, 1);
            this.tlpGSTSetupBase.Controls.Add(this.lblGSTLedgerCaption, 2, 0);
            this.tlpGSTSetupBase.Controls.Add(this.lblGSTInputTypeCaption, 3, 0);
            this.tlpGSTSetupBase.Controls.Add(this.lblGSTOutputTypeCaption, 4, 0);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbIGSTInputType, 3, 1);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCGSTInputType, 3, 2);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbSGSTInputType, 3, 3);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCessInputType, 3, 4);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbIGSTOutputType, 4, 1);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCGSTOutputType, 4, 2);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbSGSTOutputType, 4, 3);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCessOutputType, 4, 4);
            this.tlpGSTSetupBase.Controls.Add(this.lblIGSTCaption, 1, 1);
            this.tlpGSTSetupBase.Controls.Add(this.lblCGSTCaption, 1, 2);
            this.tlpGSTSetupBase.Controls.Add(this.lblSGSTCaption, 1, 3);
            this.tlpGSTSetupBase.Controls.Add(this.label105, 0, 5);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbRCMPayableLedger, 2, 5);
            this.tlpGSTSetupBase.Controls.Add(this.label1, 0, 6);
            this.tlpGSTSetupBase.Controls.Add(this.label2, 0, 7);
            this.tlpGSTSetupBase.Controls.Add(this.label3, 0, 8);
            this.tlpGSTSetupBase.Controls.Add(this.lblGSTCessRCMCaption, 0, 9);
            this.tlpGSTSetupBase.Controls.Add(this.lblIGSTRCMCaption, 1, 6);
            this.tlpGSTSetupBase.Controls.Add(this.lblCGSTRCMCaption, 1, 7);
            this.tlpGSTSetupBase.Controls.Add(this.lblSGSTRCMCaption, 1, 8);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbIGSTRCMLedger, 2, 6);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCGSTRCMLedger, 2, 7);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbSGSTRCMLedger, 2, 8);
            this.tlpGSTSetupBase.Controls.Add(this.vcmbCessRCMLedger, 2, 9);
            this.tlpGSTSetupBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGSTSetupBase.Location = new System.Drawing.Point(6, 19);
            this.tlpGSTSetupBase.Name = "tlpGSTSetupBase";
            this.tlpGSTSetupBase.RowCount = 11;
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpGSTSetupBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGSTSetupBase.Size = new System.Drawing.Size(760, 510);
            this.tlpGSTSetupBase.TabIndex = 0;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label57.Location = new System.Drawing.Point(3, 20);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(79, 28);
            this.label57.TabIndex = 3;
            this.label57.Text = "Integrated Tax";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vcmbCessLedger
            // 
            this.vcmbCessLedger.ButtonVisibleInsert = true;
            this.vcmbCessLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCessLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCessLedger.Location = new System.Drawing.Point(157, 107);
            this.vcmbCessLedger.Name = "vcmbCessLedger";
            this.vcmbCessLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbCessLedger.TabIndex = 19;
            this.vcmbCessLedger.Tag = "Cess";
            this.vcmbCessLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbCessLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label64.Location = new System.Drawing.Point(3, 48);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(79, 28);
            this.label64.TabIndex = 8;
            this.label64.Text = "Central Tax";
            this.label64.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vcmbSGSTLedger
            // 
            this.vcmbSGSTLedger.ButtonVisibleInsert = true;
            this.vcmbSGSTLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbSGSTLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbSGSTLedger.Location = new System.Drawing.Point(157, 79);
            this.vcmbSGSTLedger.Name = "vcmbSGSTLedger";
            this.vcmbSGSTLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbSGSTLedger.TabIndex = 15;
            this.vcmbSGSTLedger.Tag = "State / UT Tax";
            this.vcmbSGSTLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbSGSTLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label87.Location = new System.Drawing.Point(3, 76);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(79, 28);
            this.label87.TabIndex = 13;
            this.label87.Text = "State / UT Tax";
            this.label87.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vcmbCGSTLedger
            // 
            this.vcmbCGSTLedger.ButtonVisibleInsert = true;
            this.vcmbCGSTLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCGSTLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCGSTLedger.Location = new System.Drawing.Point(157, 51);
            this.vcmbCGSTLedger.Name = "vcmbCGSTLedger";
            this.vcmbCGSTLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbCGSTLedger.TabIndex = 10;
            this.vcmbCGSTLedger.Tag = "Central Tax";
            this.vcmbCGSTLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbCGSTLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // lblGSTCessCaption
            // 
            this.lblGSTCessCaption.AutoSize = true;
            this.lblGSTCessCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGSTCessCaption.Location = new System.Drawing.Point(3, 104);
            this.lblGSTCessCaption.Name = "lblGSTCessCaption";
            this.lblGSTCessCaption.Size = new System.Drawing.Size(79, 28);
            this.lblGSTCessCaption.TabIndex = 18;
            this.lblGSTCessCaption.Text = "Cess";
            this.lblGSTCessCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vcmbIGSTLedger
            // 
            this.vcmbIGSTLedger.ButtonVisibleInsert = true;
            this.vcmbIGSTLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbIGSTLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbIGSTLedger.Location = new System.Drawing.Point(157, 23);
            this.vcmbIGSTLedger.Name = "vcmbIGSTLedger";
            this.vcmbIGSTLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbIGSTLedger.TabIndex = 5;
            this.vcmbIGSTLedger.Tag = "Integrated Tax";
            this.vcmbIGSTLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbIGSTLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // lblGSTLedgerCaption
            // 
            this.lblGSTLedgerCaption.AutoSize = true;
            this.lblGSTLedgerCaption.BackColor = System.Drawing.SystemColors.Control;
            this.lblGSTLedgerCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGSTLedgerCaption.Location = new System.Drawing.Point(157, 0);
            this.lblGSTLedgerCaption.Name = "lblGSTLedgerCaption";
            this.lblGSTLedgerCaption.Size = new System.Drawing.Size(236, 20);
            this.lblGSTLedgerCaption.TabIndex = 0;
            this.lblGSTLedgerCaption.Text = "GST Ledger";
            this.lblGSTLedgerCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGSTInputTypeCaption
            // 
            this.lblGSTInputTypeCaption.AutoSize = true;
            this.lblGSTInputTypeCaption.BackColor = System.Drawing.SystemColors.Control;
            this.lblGSTInputTypeCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGSTInputTypeCaption.Location = new System.Drawing.Point(399, 0);
            this.lblGSTInputTypeCaption.Name = "lblGSTInputTypeCaption";
            this.lblGSTInputTypeCaption.Size = new System.Drawing.Size(175, 20);
            this.lblGSTInputTypeCaption.TabIndex = 1;
            this.lblGSTInputTypeCaption.Text = "GST Input Type";
            this.lblGSTInputTypeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGSTOutputTypeCaption
            // 
            this.lblGSTOutputTypeCaption.AutoSize = true;
            this.lblGSTOutputTypeCaption.BackColor = System.Drawing.SystemColors.Control;
            this.lblGSTOutputTypeCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGSTOutputTypeCaption.Location = new System.Drawing.Point(580, 0);
            this.lblGSTOutputTypeCaption.Name = "lblGSTOutputTypeCaption";
            this.lblGSTOutputTypeCaption.Size = new System.Drawing.Size(177, 20);
            this.lblGSTOutputTypeCaption.TabIndex = 2;
            this.lblGSTOutputTypeCaption.Text = "GST Ouput Type";
            this.lblGSTOutputTypeCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vcmbIGSTInputType
            // 
            this.vcmbIGSTInputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbIGSTInputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbIGSTInputType.Location = new System.Drawing.Point(399, 23);
            this.vcmbIGSTInputType.Name = "vcmbIGSTInputType";
            this.vcmbIGSTInputType.Size = new System.Drawing.Size(175, 22);
            this.vcmbIGSTInputType.TabIndex = 6;
            this.vcmbIGSTInputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbCGSTInputType
            // 
            this.vcmbCGSTInputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCGSTInputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCGSTInputType.Location = new System.Drawing.Point(399, 51);
            this.vcmbCGSTInputType.Name = "vcmbCGSTInputType";
            this.vcmbCGSTInputType.Size = new System.Drawing.Size(175, 22);
            this.vcmbCGSTInputType.TabIndex = 11;
            this.vcmbCGSTInputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbSGSTInputType
            // 
            this.vcmbSGSTInputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbSGSTInputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbSGSTInputType.Location = new System.Drawing.Point(399, 79);
            this.vcmbSGSTInputType.Name = "vcmbSGSTInputType";
            this.vcmbSGSTInputType.Size = new System.Drawing.Size(175, 22);
            this.vcmbSGSTInputType.TabIndex = 16;
            this.vcmbSGSTInputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbCessInputType
            // 
            this.vcmbCessInputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCessInputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCessInputType.Location = new System.Drawing.Point(399, 107);
            this.vcmbCessInputType.Name = "vcmbCessInputType";
            this.vcmbCessInputType.Size = new System.Drawing.Size(175, 22);
            this.vcmbCessInputType.TabIndex = 20;
            this.vcmbCessInputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbIGSTOutputType
            // 
            this.vcmbIGSTOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbIGSTOutputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbIGSTOutputType.Location = new System.Drawing.Point(580, 23);
            this.vcmbIGSTOutputType.Name = "vcmbIGSTOutputType";
            this.vcmbIGSTOutputType.Size = new System.Drawing.Size(177, 22);
            this.vcmbIGSTOutputType.TabIndex = 7;
            this.vcmbIGSTOutputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbCGSTOutputType
            // 
            this.vcmbCGSTOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCGSTOutputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCGSTOutputType.Location = new System.Drawing.Point(580, 51);
            this.vcmbCGSTOutputType.Name = "vcmbCGSTOutputType";
            this.vcmbCGSTOutputType.Size = new System.Drawing.Size(177, 22);
            this.vcmbCGSTOutputType.TabIndex = 12;
            this.vcmbCGSTOutputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbSGSTOutputType
            // 
            this.vcmbSGSTOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbSGSTOutputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbSGSTOutputType.Location = new System.Drawing.Point(580, 79);
            this.vcmbSGSTOutputType.Name = "vcmbSGSTOutputType";
            this.vcmbSGSTOutputType.Size = new System.Drawing.Size(177, 22);
            this.vcmbSGSTOutputType.TabIndex = 17;
            this.vcmbSGSTOutputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // vcmbCessOutputType
            // 
            this.vcmbCessOutputType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCessOutputType.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCessOutputType.Location = new System.Drawing.Point(580, 107);
            this.vcmbCessOutputType.Name = "vcmbCessOutputType";
            this.vcmbCessOutputType.Size = new System.Drawing.Size(177, 22);
            this.vcmbCessOutputType.TabIndex = 21;
            this.vcmbCessOutputType.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTInputOutputType_RowSelected);
            // 
            // lblIGSTCaption
            // 
            this.lblIGSTCaption.AutoSize = true;
            this.lblIGSTCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIGSTCaption.Location = new System.Drawing.Point(88, 20);
            this.lblIGSTCaption.Name = "lblIGSTCaption";
            this.lblIGSTCaption.Size = new System.Drawing.Size(63, 28);
            this.lblIGSTCaption.TabIndex = 4;
            this.lblIGSTCaption.Text = "IGST";
            this.lblIGSTCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCGSTCaption
            // 
            this.lblCGSTCaption.AutoSize = true;
            this.lblCGSTCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCGSTCaption.Location = new System.Drawing.Point(88, 48);
            this.lblCGSTCaption.Name = "lblCGSTCaption";
            this.lblCGSTCaption.Size = new System.Drawing.Size(63, 28);
            this.lblCGSTCaption.TabIndex = 9;
            this.lblCGSTCaption.Text = "CGST";
            this.lblCGSTCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSGSTCaption
            // 
            this.lblSGSTCaption.AutoSize = true;
            this.lblSGSTCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSGSTCaption.Location = new System.Drawing.Point(88, 76);
            this.lblSGSTCaption.Name = "lblSGSTCaption";
            this.lblSGSTCaption.Size = new System.Drawing.Size(63, 28);
            this.lblSGSTCaption.TabIndex = 14;
            this.lblSGSTCaption.Text = "SGST";
            this.lblSGSTCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label105
            // 
            this.label105.AutoSize = true;
            this.label105.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label105.Location = new System.Drawing.Point(3, 132);
            this.label105.Name = "label105";
            this.label105.Size = new System.Drawing.Size(79, 28);
            this.label105.TabIndex = 22;
            this.label105.Text = "RCM Payable";
            this.label105.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vcmbRCMPayableLedger
            // 
            this.vcmbRCMPayableLedger.ButtonVisibleInsert = true;
            this.vcmbRCMPayableLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbRCMPayableLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbRCMPayableLedger.Location = new System.Drawing.Point(157, 135);
            this.vcmbRCMPayableLedger.Name = "vcmbRCMPayableLedger";
            this.vcmbRCMPayableLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbRCMPayableLedger.TabIndex = 23;
            this.vcmbRCMPayableLedger.Tag = "Current Liabilities";
            this.vcmbRCMPayableLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbRCMPayableLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 160);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 28);
            this.label1.TabIndex = 24;
            this.label1.Text = "Integrated Tax";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 188);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 28);
            this.label2.TabIndex = 27;
            this.label2.Text = "Central Tax";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 216);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 28);
            this.label3.TabIndex = 30;
            this.label3.Text = "State / UT Tax";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGSTCessRCMCaption
            // 
            this.lblGSTCessRCMCaption.AutoSize = true;
            this.lblGSTCessRCMCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGSTCessRCMCaption.Location = new System.Drawing.Point(3, 244);
            this.lblGSTCessRCMCaption.Name = "lblGSTCessRCMCaption";
            this.lblGSTCessRCMCaption.Size = new System.Drawing.Size(79, 28);
            this.lblGSTCessRCMCaption.TabIndex = 33;
            this.lblGSTCessRCMCaption.Text = "Cess RCM";
            this.lblGSTCessRCMCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIGSTRCMCaption
            // 
            this.lblIGSTRCMCaption.AutoSize = true;
            this.lblIGSTRCMCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIGSTRCMCaption.Location = new System.Drawing.Point(88, 160);
            this.lblIGSTRCMCaption.Name = "lblIGSTRCMCaption";
            this.lblIGSTRCMCaption.Size = new System.Drawing.Size(63, 28);
            this.lblIGSTRCMCaption.TabIndex = 25;
            this.lblIGSTRCMCaption.Text = "IGST RCM";
            this.lblIGSTRCMCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCGSTRCMCaption
            // 
            this.lblCGSTRCMCaption.AutoSize = true;
            this.lblCGSTRCMCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCGSTRCMCaption.Location = new System.Drawing.Point(88, 188);
            this.lblCGSTRCMCaption.Name = "lblCGSTRCMCaption";
            this.lblCGSTRCMCaption.Size = new System.Drawing.Size(63, 28);
            this.lblCGSTRCMCaption.TabIndex = 28;
            this.lblCGSTRCMCaption.Text = "CGST RCM";
            this.lblCGSTRCMCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSGSTRCMCaption
            // 
            this.lblSGSTRCMCaption.AutoSize = true;
            this.lblSGSTRCMCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSGSTRCMCaption.Location = new System.Drawing.Point(88, 216);
            this.lblSGSTRCMCaption.Name = "lblSGSTRCMCaption";
            this.lblSGSTRCMCaption.Size = new System.Drawing.Size(63, 28);
            this.lblSGSTRCMCaption.TabIndex = 31;
            this.lblSGSTRCMCaption.Text = "SGST RCM";
            this.lblSGSTRCMCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vcmbIGSTRCMLedger
            // 
            this.vcmbIGSTRCMLedger.ButtonVisibleInsert = true;
            this.vcmbIGSTRCMLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbIGSTRCMLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbIGSTRCMLedger.Location = new System.Drawing.Point(157, 163);
            this.vcmbIGSTRCMLedger.Name = "vcmbIGSTRCMLedger";
            this.vcmbIGSTRCMLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbIGSTRCMLedger.TabIndex = 26;
            this.vcmbIGSTRCMLedger.Tag = "Integrated Tax";
            this.vcmbIGSTRCMLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbIGSTRCMLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // vcmbCGSTRCMLedger
            // 
            this.vcmbCGSTRCMLedger.ButtonVisibleInsert = true;
            this.vcmbCGSTRCMLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCGSTRCMLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCGSTRCMLedger.Location = new System.Drawing.Point(157, 191);
            this.vcmbCGSTRCMLedger.Name = "vcmbCGSTRCMLedger";
            this.vcmbCGSTRCMLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbCGSTRCMLedger.TabIndex = 29;
            this.vcmbCGSTRCMLedger.Tag = "Central Tax";
            this.vcmbCGSTRCMLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbCGSTRCMLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // vcmbSGSTRCMLedger
            // 
            this.vcmbSGSTRCMLedger.ButtonVisibleInsert = true;
            this.vcmbSGSTRCMLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbSGSTRCMLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbSGSTRCMLedger.Location = new System.Drawing.Point(157, 219);
            this.vcmbSGSTRCMLedger.Name = "vcmbSGSTRCMLedger";
            this.vcmbSGSTRCMLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbSGSTRCMLedger.TabIndex = 32;
            this.vcmbSGSTRCMLedger.Tag = "State / UT Tax";
            this.vcmbSGSTRCMLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbSGSTRCMLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // vcmbCessRCMLedger
            // 
            this.vcmbCessRCMLedger.ButtonVisibleInsert = true;
            this.vcmbCessRCMLedger.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vcmbCessRCMLedger.LabelForeColor = System.Drawing.Color.White;
            this.vcmbCessRCMLedger.Location = new System.Drawing.Point(157, 247);
            this.vcmbCessRCMLedger.Name = "vcmbCessRCMLedger";
            this.vcmbCessRCMLedger.Size = new System.Drawing.Size(236, 22);
            this.vcmbCessRCMLedger.TabIndex = 34;
            this.vcmbCessRCMLedger.Tag = "Cess";
            this.vcmbCessRCMLedger.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbGSTLedger_RowSelected);
            this.vcmbCessRCMLedger.InsertButtonClick += new System.EventHandler(this.vcmbGSTLedger_InsertButtonClick);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(616, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 26);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK [F10]";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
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
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdCancel);
            this.panBottom.Controls.Add(this.cmdOK);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 547);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(784, 34);
            this.panBottom.TabIndex = 1;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(697, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 26);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // panBase
            // 
            this.panBase.BackColor = System.Drawing.Color.White;
            this.panBase.Controls.Add(this.gbGSTSetup);
            this.panBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panBase.Location = new System.Drawing.Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.Padding = new System.Windows.Forms.Padding(6);
            this.panBase.Size = new System.Drawing.Size(784, 547);
            this.panBase.TabIndex = 0;
            // 
            // GSTConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(784, 581);
            this.Controls.Add(this.panBase);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 620);
            this.Name = "GSTConfigDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GST Configuration";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbGSTSetup.ResumeLayout(false);
            this.tlpGSTSetupBase.ResumeLayout(false);
            this.tlpGSTSetupBase.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.panBase.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
        private System.Windows.Forms.GroupBox groupBox7;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox1;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox2;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox3;
        private System.Windows.Forms.GroupBox groupBox9;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox4;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox5;
        private WELMERIO.Controls.Extended.CheckBoxExtended checkBox6;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private System.Windows.Forms.GroupBox gbGSTSetup;
        private WELMERIO.Controls.Custom.VComboBox vcmbCessLedger;
        private WELMERIO.Controls.Custom.VComboBox vcmbSGSTLedger;
        private WELMERIO.Controls.Custom.VComboBox vcmbCGSTLedger;
        private WELMERIO.Controls.Custom.VComboBox vcmbIGSTLedger;
        private System.Windows.Forms.Label lblGSTCessCaption;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label57;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpGSTSetupBase;
        private System.Windows.Forms.Label lblGSTLedgerCaption;
        private System.Windows.Forms.Label lblGSTInputTypeCaption;
        private System.Windows.Forms.Label lblGSTOutputTypeCaption;
        private WELMERIO.Controls.Custom.VComboBox vcmbIGSTInputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbCGSTInputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbSGSTInputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbCessInputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbIGSTOutputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbCGSTOutputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbSGSTOutputType;
        private WELMERIO.Controls.Custom.VComboBox vcmbCessOutputType;
        private System.Windows.Forms.Label lblIGSTCaption;
        private System.Windows.Forms.Label lblCGSTCaption;
        private System.Windows.Forms.Label lblSGSTCaption;
        private WELMERIO.Controls.Extended.PanelExtended panBase;
        private System.Windows.Forms.Label label105;
        private WELMERIO.Controls.Custom.VComboBox vcmbRCMPayableLedger;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblGSTCessRCMCaption;
        private System.Windows.Forms.Label lblIGSTRCMCaption;
        private System.Windows.Forms.Label lblCGSTRCMCaption;
        private System.Windows.Forms.Label lblSGSTRCMCaption;
        private WELMERIO.Controls.Custom.VComboBox vcmbIGSTRCMLedger;
        private WELMERIO.Controls.Custom.VComboBox vcmbCGSTRCMLedger;
        private WELMERIO.Controls.Custom.VComboBox vcmbSGSTRCMLedger;
        private WELMERIO.Controls.Custom.VComboBox vcmbCessRCMLedger;
        private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
    }
}
