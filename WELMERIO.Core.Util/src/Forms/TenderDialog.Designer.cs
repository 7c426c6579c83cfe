using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Core.Util.Properties;

namespace WELMERIO.Core.Util.Forms
{
	partial class TenderDialog
	{
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TenderDialog));
			this.cmdSavePrint = new WELMERIO.Controls.Extended.ButtonExtended();
			this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.lblCaptionCashRefund = new Label();
			this.lblCaptionCashReceived = new Label();
			this.numAmountRefund = new WELMERIO.Controls.Extended.NumberBox();
			this.numAmountReceived = new WELMERIO.Controls.Extended.NumberBox();
			this.tlpBody = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.label11 = new Label();
			this.label10 = new Label();
			this.label9 = new Label();
			this.label8 = new Label();
			this.label7 = new Label();
			this.label6 = new Label();
			this.lblDocLedger5 = new Label();
			this.rcmbLedger5 = new WELMERIO.Controls.Custom.RComboBox();
			this.txtDescription5 = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.numLedgerAmount5 = new WELMERIO.Controls.Extended.NumberBox();
			this.label5 = new Label();
			this.txtDescription1 = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.lblDocLedger4 = new Label();
			this.rcmbLedger4 = new WELMERIO.Controls.Custom.RComboBox();
			this.rcmbLedger3 = new WELMERIO.Controls.Custom.RComboBox();
			this.lblDocLedger3 = new Label();
			this.rcmbLedger1 = new WELMERIO.Controls.Custom.RComboBox();
			this.numLedgerAmount4 = new WELMERIO.Controls.Extended.NumberBox();
			this.lblDocLedger2 = new Label();
			this.numLedgerAmount3 = new WELMERIO.Controls.Extended.NumberBox();
			this.numLedgerAmount1 = new WELMERIO.Controls.Extended.NumberBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.numLedgerAmount2 = new WELMERIO.Controls.Extended.NumberBox();
			this.rcmbLedger2 = new WELMERIO.Controls.Custom.RComboBox();
			this.lblCaptionSL = new Label();
			this.lblCaptionLedger = new Label();
			this.lblCaptionAmount = new Label();
			this.lblCaptionDescription = new Label();
			this.txtDescription2 = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.txtDescription3 = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.txtDescription4 = new WELMERIO.Controls.Extended.TextBoxExtended();
			this.tlpBalanceInfo = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lblCaptionCashTotal = new Label();
			this.lblTotalCash = new Label();
			this.lblCaptionBankTotal = new Label();
			this.lblTotalBank = new Label();
			this.lblCaptionOnAccountTotal = new Label();
			this.lblOnAccount = new Label();
			this.lblCaptionBillTotal = new Label();
			this.lblTotalBill = new Label();
			this.tlpTender = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lblLedgerDoc = new Label();
			this.panBottom.SuspendLayout();
			this.tlpBody.SuspendLayout();
			this.tlpBalanceInfo.SuspendLayout();
			this.tlpTender.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdSavePrint
			// 
			this.cmdSavePrint.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdSavePrint.Image = Resources.SavePrint16;
			this.cmdSavePrint.Location = new Point(479, 3);
			this.cmdSavePrint.Name = "cmdSavePrint";
			this.cmdSavePrint.Size = new Size(100, 25);
			this.cmdSavePrint.TabIndex = 1;
			this.cmdSavePrint.Text = "P&rint [F11]";
			this.cmdSavePrint.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.cmdSavePrint.UseVisualStyleBackColor = true;
			this.cmdSavePrint.Click += new System.EventHandler(this.cmdSavePrint_Click);
			// 
			// picHeader
			// 
			this.picHeader.BackgroundImage = Resources.DialogHeader;
			this.picHeader.BackgroundImageLayout = ImageLayout.Stretch;
			this.picHeader.Dock = DockStyle.Top;
			this.picHeader.Location = new Point(0, 0);
			this.picHeader.Margin = new Padding(0);
			this.picHeader.Name = "picHeader";
			this.picHeader.Padding = new Padding(3);
			this.picHeader.Size = new Size(586, 38);
			this.picHeader.TabIndex = 33;
			// 
			// panBottom
			// 
			this.panBottom.BackColor = Color.Silver;
			this.panBottom.Controls.Add(this.cmdSavePrint);
			this.panBottom.Dock = DockStyle.Bottom;
			this.panBottom.Location = new Point(0, 245);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new Size(586, 30);
			this.panBottom.TabIndex = 1;
			// 
			// lblCaptionCashRefund
			// 
			this.lblCaptionCashRefund.AutoSize = true;
			this.lblCaptionCashRefund.Dock = DockStyle.Fill;
			this.lblCaptionCashRefund.Location = new Point(304, 0);
			this.lblCaptionCashRefund.Name = "lblCaptionCashRefund";
			this.lblCaptionCashRefund.Size = new Size(69, 26);
			this.lblCaptionCashRefund.TabIndex = 2;
			this.lblCaptionCashRefund.Text = "Cash Refund";
			this.lblCaptionCashRefund.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblCaptionCashReceived
			// 
			this.lblCaptionCashReceived.AutoSize = true;
			this.lblCaptionCashReceived.Dock = DockStyle.Fill;
			this.lblCaptionCashReceived.Location = new Point(80, 0);
			this.lblCaptionCashReceived.Name = "lblCaptionCashReceived";
			this.lblCaptionCashReceived.Size = new Size(92, 26);
			this.lblCaptionCashReceived.TabIndex = 0;
			this.lblCaptionCashReceived.Text = "&5. Cash Received";
			this.lblCaptionCashReceived.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numAmountRefund
			// 
			this.numAmountRefund.AllowNegativeValue = true;
			this.numAmountRefund.BackColor = Color.LemonChiffon;
			this.numAmountRefund.DefaultDecimalPlace = 2;
			this.numAmountRefund.DefaultValueOnLeaveEmpty = "0.00";
			this.numAmountRefund.Dock = DockStyle.Fill;
			this.numAmountRefund.ForeColor = Color.OrangeRed;
			this.numAmountRefund.Location = new Point(379, 3);
			this.numAmountRefund.MaxLength = 10;
			this.numAmountRefund.Name = "numAmountRefund";
			this.numAmountRefund.ReadOnly = true;
			this.numAmountRefund.Size = new Size(120, 20);
			this.numAmountRefund.TabIndex = 3;
			this.numAmountRefund.Text = "0.00";
			this.numAmountRefund.TextAlign = HorizontalAlignment.Right;
			// 
			// numAmountReceived
			// 
			this.numAmountReceived.BackColor = SystemColors.Window;
			this.numAmountReceived.DefaultDecimalPlace = 2;
			this.numAmountReceived.DefaultValueOnLeaveEmpty = "0.00";
			this.numAmountReceived.Dock = DockStyle.Fill;
			this.numAmountReceived.Location = new Point(178, 3);
			this.numAmountReceived.MaxLength = 10;
			this.numAmountReceived.Name = "numAmountReceived";
			this.numAmountReceived.Size = new Size(120, 20);
			this.numAmountReceived.TabIndex = 1;
			this.numAmountReceived.Text = "0.00";
			this.numAmountReceived.TextAlign = HorizontalAlignment.Right;
			this.numAmountReceived.Enter += new System.EventHandler(this.numAmountReceived_Enter);
			this.numAmountReceived.KeyDown += new KeyEventHandler(this.numAmountReceived_KeyDown);
			this.numAmountReceived.KeyUp += new KeyEventHandler(this.numAmountReceived_KeyUp);
			// 
			// tlpBody
			// 
			this.tlpBody.ColumnCount = 6;
			this.tlpBody.ColumnStyles.Add(new ColumnStyle());
			this.tlpBody.ColumnStyles.Add(new ColumnStyle());
			this.tlpBody.ColumnStyles.Add(new ColumnStyle());
			this.tlpBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpBody.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpBody.ColumnStyles.Add(new ColumnStyle());
			this.tlpBody.Controls.Add(this.label11, 1, 0);
			this.tlpBody.Controls.Add(this.label10, 1, 5);
			this.tlpBody.Controls.Add(this.label9, 1, 4);
			this.tlpBody.Controls.Add(this.label8, 1, 3);
			this.tlpBody.Controls.Add(this.label7, 1, 2);
			this.tlpBody.Controls.Add(this.label6, 1, 1);
			this.tlpBody.Controls.Add(this.lblDocLedger5, 5, 5);
			this.tlpBody.Controls.Add(this.rcmbLedger5, 4, 5);
			this.tlpBody.Controls.Add(this.txtDescription5, 3, 5);
			this.tlpBody.Controls.Add(this.numLedgerAmount5, 2, 5);
			this.tlpBody.Controls.Add(this.label5, 0, 5);
			this.tlpBody.Controls.Add(this.txtDescription1, 3, 1);
			this.tlpBody.Controls.Add(this.lblDocLedger4, 5, 4);
			this.tlpBody.Controls.Add(this.rcmbLedger4, 4, 4);
			this.tlpBody.Controls.Add(this.rcmbLedger3, 4, 3);
			this.tlpBody.Controls.Add(this.lblDocLedger3, 5, 3);
			this.tlpBody.Controls.Add(this.rcmbLedger1, 4, 1);
			this.tlpBody.Controls.Add(this.numLedgerAmount4, 2, 4);
			this.tlpBody.Controls.Add(this.lblDocLedger2, 5, 2);
			this.tlpBody.Controls.Add(this.numLedgerAmount3, 2, 3);
			this.tlpBody.Controls.Add(this.numLedgerAmount1, 2, 1);
			this.tlpBody.Controls.Add(this.label1, 0, 1);
			this.tlpBody.Controls.Add(this.label2, 0, 2);
			this.tlpBody.Controls.Add(this.label3, 0, 3);
			this.tlpBody.Controls.Add(this.label4, 0, 4);
			this.tlpBody.Controls.Add(this.numLedgerAmount2, 2, 2);
			this.tlpBody.Controls.Add(this.rcmbLedger2, 4, 2);
			this.tlpBody.Controls.Add(this.lblCaptionSL, 0, 0);
			this.tlpBody.Controls.Add(this.lblCaptionLedger, 4, 0);
			this.tlpBody.Controls.Add(this.lblCaptionAmount, 2, 0);
			this.tlpBody.Controls.Add(this.lblCaptionDescription, 3, 0);
			this.tlpBody.Controls.Add(this.txtDescription2, 3, 2);
			this.tlpBody.Controls.Add(this.txtDescription3, 3, 3);
			this.tlpBody.Controls.Add(this.txtDescription4, 3, 4);
			this.tlpBody.Controls.Add(this.tlpBalanceInfo, 0, 6);
			this.tlpBody.Controls.Add(this.tlpTender, 0, 7);
			this.tlpBody.Controls.Add(this.lblLedgerDoc, 5, 0);
			this.tlpBody.Dock = DockStyle.Fill;
			this.tlpBody.Location = new Point(0, 38);
			this.tlpBody.Name = "tlpBody";
			this.tlpBody.RowCount = 8;
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpBody.RowStyles.Add(new RowStyle());
			this.tlpBody.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tlpBody.Size = new Size(586, 207);
			this.tlpBody.TabIndex = 0;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.BackColor = SystemColors.Window;
			this.label11.Dock = DockStyle.Fill;
			this.label11.Location = new Point(27, 0);
			this.label11.Margin = new Padding(0);
			this.label11.Name = "label11";
			this.label11.Padding = new Padding(2);
			this.label11.Size = new Size(31, 17);
			this.label11.TabIndex = 36;
			// 
			// label10
			// 
			this.label10.Anchor = AnchorStyles.Left;
			this.label10.AutoSize = true;
			this.label10.Location = new Point(30, 136);
			this.label10.Name = "label10";
			this.label10.Size = new Size(25, 13);
			this.label10.TabIndex = 29;
			this.label10.Text = "(F6)";
			this.label10.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Anchor = AnchorStyles.Left;
			this.label9.AutoSize = true;
			this.label9.Location = new Point(30, 108);
			this.label9.Name = "label9";
			this.label9.Size = new Size(25, 13);
			this.label9.TabIndex = 23;
			this.label9.Text = "(F5)";
			this.label9.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Anchor = AnchorStyles.Left;
			this.label8.AutoSize = true;
			this.label8.Location = new Point(30, 80);
			this.label8.Name = "label8";
			this.label8.Size = new Size(25, 13);
			this.label8.TabIndex = 17;
			this.label8.Text = "(F4)";
			this.label8.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Anchor = AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.Location = new Point(30, 52);
			this.label7.Name = "label7";
			this.label7.Size = new Size(25, 13);
			this.label7.TabIndex = 11;
			this.label7.Text = "(F3)";
			this.label7.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Anchor = AnchorStyles.Left;
			this.label6.AutoSize = true;
			this.label6.Location = new Point(30, 24);
			this.label6.Name = "label6";
			this.label6.Size = new Size(25, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "(F2)";
			this.label6.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblDocLedger5
			// 
			this.lblDocLedger5.BackColor = SystemColors.Window;
			this.lblDocLedger5.Cursor = Cursors.Hand;
			this.lblDocLedger5.Dock = DockStyle.Fill;
			this.lblDocLedger5.Image = Resources.Undock;
			this.lblDocLedger5.Location = new Point(570, 129);
			this.lblDocLedger5.Margin = new Padding(0);
			this.lblDocLedger5.Name = "lblDocLedger5";
			this.lblDocLedger5.Size = new Size(16, 28);
			this.lblDocLedger5.TabIndex = 33;
			this.lblDocLedger5.Click += new System.EventHandler(this.lblDocLedger5_Click);
			// 
			// rcmbLedger5
			// 
			this.rcmbLedger5.AutoLayoutPersistChange = true;
			this.rcmbLedger5.AutoSearchEnabled = true;
			this.rcmbLedger5.AutoSize = true;
			this.rcmbLedger5.BorderStyle = BorderStyle.None;
			this.rcmbLedger5.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbLedger5.DefaultInvisibleColumns");
			this.rcmbLedger5.Dock = DockStyle.Fill;
			this.rcmbLedger5.Location = new Point(372, 132);
			this.rcmbLedger5.Name = "rcmbLedger5";
			this.rcmbLedger5.Padding = new Padding(1);
			this.rcmbLedger5.ShowDetailsButton = false;
			this.rcmbLedger5.ShowInsertButton = false;
			this.rcmbLedger5.ShowOptionsButton = false;
			this.rcmbLedger5.Size = new Size(195, 22);
			this.rcmbLedger5.TabIndex = 32;
			this.rcmbLedger5.TagObject = null;
			this.rcmbLedger5.Text1 = "A/C";
			this.rcmbLedger5.Text2 = "Type";
			this.rcmbLedger5.Text3 = "0";
			this.rcmbLedger5.TotalFieldsVisible = 2;
			this.rcmbLedger5.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger5_RComboBoxListSelected);
			this.rcmbLedger5.Enter += new System.EventHandler(this.rcmbLedger5_Enter);
			this.rcmbLedger5.KeyDown += new KeyEventHandler(this.rcmbLedger5_KeyDown);
			// 
			// txtDescription5
			// 
			this.txtDescription5.BorderStyle = BorderStyle.FixedSingle;
			this.txtDescription5.Dock = DockStyle.Fill;
			this.txtDescription5.Location = new Point(171, 132);
			this.txtDescription5.MaxLength = 250;
			this.txtDescription5.Name = "txtDescription5";
			this.txtDescription5.Size = new Size(195, 20);
			this.txtDescription5.TabIndex = 31;
			this.txtDescription5.KeyDown += new KeyEventHandler(this.txtDescription5_KeyDown);
			this.txtDescription5.Leave += new System.EventHandler(this.txtDescriptions_Leave);
			// 
			// numLedgerAmount5
			// 
			this.numLedgerAmount5.BackColor = SystemColors.Window;
			this.numLedgerAmount5.BorderStyle = BorderStyle.FixedSingle;
			this.numLedgerAmount5.DefaultDecimalPlace = 2;
			this.numLedgerAmount5.DefaultValueOnLeaveEmpty = "0.00";
			this.numLedgerAmount5.Dock = DockStyle.Fill;
			this.numLedgerAmount5.Location = new Point(61, 132);
			this.numLedgerAmount5.MaxLength = 10;
			this.numLedgerAmount5.Name = "numLedgerAmount5";
			this.numLedgerAmount5.Size = new Size(104, 20);
			this.numLedgerAmount5.TabIndex = 30;
			this.numLedgerAmount5.Text = "0.00";
			this.numLedgerAmount5.TextAlign = HorizontalAlignment.Right;
			this.numLedgerAmount5.KeyDown += new KeyEventHandler(this.numLedgerAmount5_KeyDown);
			this.numLedgerAmount5.Leave += new System.EventHandler(this.numLedgerAmount5_Leave);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Dock = DockStyle.Fill;
			this.label5.Location = new Point(3, 129);
			this.label5.Name = "label5";
			this.label5.Size = new Size(21, 28);
			this.label5.TabIndex = 28;
			this.label5.Text = "&5.";
			this.label5.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtDescription1
			// 
			this.txtDescription1.BorderStyle = BorderStyle.FixedSingle;
			this.txtDescription1.Dock = DockStyle.Fill;
			this.txtDescription1.Location = new Point(171, 20);
			this.txtDescription1.MaxLength = 250;
			this.txtDescription1.Name = "txtDescription1";
			this.txtDescription1.Size = new Size(195, 20);
			this.txtDescription1.TabIndex = 8;
			this.txtDescription1.KeyDown += new KeyEventHandler(this.txtDescription1_KeyDown);
			this.txtDescription1.Leave += new System.EventHandler(this.txtDescriptions_Leave);
			// 
			// lblDocLedger4
			// 
			this.lblDocLedger4.BackColor = SystemColors.Window;
			this.lblDocLedger4.Cursor = Cursors.Hand;
			this.lblDocLedger4.Dock = DockStyle.Fill;
			this.lblDocLedger4.Image = Resources.Undock;
			this.lblDocLedger4.Location = new Point(570, 101);
			this.lblDocLedger4.Margin = new Padding(0);
			this.lblDocLedger4.Name = "lblDocLedger4";
			this.lblDocLedger4.Size = new Size(16, 28);
			this.lblDocLedger4.TabIndex = 27;
			this.lblDocLedger4.Click += new System.EventHandler(this.lblDocLedger4_Click);
			// 
			// rcmbLedger4
			// 
			this.rcmbLedger4.AutoLayoutPersistChange = true;
			this.rcmbLedger4.AutoSearchEnabled = true;
			this.rcmbLedger4.AutoSize = true;
			this.rcmbLedger4.BorderStyle = BorderStyle.None;
			this.rcmbLedger4.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbLedger4.DefaultInvisibleColumns");
			this.rcmbLedger4.Dock = DockStyle.Fill;
			this.rcmbLedger4.Location = new Point(372, 104);
			this.rcmbLedger4.Name = "rcmbLedger4";
			this.rcmbLedger4.Padding = new Padding(1);
			this.rcmbLedger4.ShowDetailsButton = false;
			this.rcmbLedger4.ShowInsertButton = false;
			this.rcmbLedger4.ShowOptionsButton = false;
			this.rcmbLedger4.Size = new Size(195, 22);
			this.rcmbLedger4.TabIndex = 26;
			this.rcmbLedger4.TagObject = null;
			this.rcmbLedger4.Text1 = "A/C";
			this.rcmbLedger4.Text2 = "Type";
			this.rcmbLedger4.Text3 = "0";
			this.rcmbLedger4.TotalFieldsVisible = 2;
			this.rcmbLedger4.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger4_RComboBoxListSelected);
			this.rcmbLedger4.Enter += new System.EventHandler(this.rcmbLedger4_Enter);
			this.rcmbLedger4.KeyDown += new KeyEventHandler(this.rcmbLedger4_KeyDown);
			// 
			// rcmbLedger3
			// 
			this.rcmbLedger3.AutoLayoutPersistChange = true;
			this.rcmbLedger3.AutoSearchEnabled = true;
			this.rcmbLedger3.AutoSize = true;
			this.rcmbLedger3.BorderStyle = BorderStyle.None;
			this.rcmbLedger3.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbLedger3.DefaultInvisibleColumns");
			this.rcmbLedger3.Dock = DockStyle.Fill;
			this.rcmbLedger3.Location = new Point(372, 76);
			this.rcmbLedger3.Name = "rcmbLedger3";
			this.rcmbLedger3.Padding = new Padding(1);
			this.rcmbLedger3.ShowDetailsButton = false;
			this.rcmbLedger3.ShowInsertButton = false;
			this.rcmbLedger3.ShowOptionsButton = false;
			this.rcmbLedger3.Size = new Size(195, 22);
			this.rcmbLedger3.TabIndex = 20;
			this.rcmbLedger3.TagObject = null;
			this.rcmbLedger3.Text1 = "A/C";
			this.rcmbLedger3.Text2 = "Type";
			this.rcmbLedger3.Text3 = "0";
			this.rcmbLedger3.TotalFieldsVisible = 2;
			this.rcmbLedger3.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger3_RComboBoxListSelected);
			this.rcmbLedger3.Enter += new System.EventHandler(this.rcmbLedger3_Enter);
			this.rcmbLedger3.KeyDown += new KeyEventHandler(this.rcmbLedger3_KeyDown);
			// 
			// lblDocLedger3
			// 
			this.lblDocLedger3.BackColor = SystemColors.Window;
			this.lblDocLedger3.Cursor = Cursors.Hand;
			this.lblDocLedger3.Dock = DockStyle.Fill;
			this.lblDocLedger3.Image = Resources.Undock;
			this.lblDocLedger3.Location = new Point(570, 73);
			this.lblDocLedger3.Margin = new Padding(0);
			this.lblDocLedger3.Name = "lblDocLedger3";
			this.lblDocLedger3.Size = new Size(16, 28);
			this.lblDocLedger3.TabIndex = 21;
			this.lblDocLedger3.Click += new System.EventHandler(this.lblDocLedger3_Click);
			// 
			// rcmbLedger1
			// 
			this.rcmbLedger1.AutoSize = true;
			this.rcmbLedger1.BorderStyle = BorderStyle.None;
			this.rcmbLedger1.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbLedger1.DefaultInvisibleColumns");
			this.rcmbLedger1.Dock = DockStyle.Fill;
			this.rcmbLedger1.Enabled = false;
			this.rcmbLedger1.EnableSelectionPopup = false;
			this.rcmbLedger1.Location = new Point(372, 20);
			this.rcmbLedger1.Name = "rcmbLedger1";
			this.rcmbLedger1.Padding = new Padding(1);
			this.rcmbLedger1.ShowDetailsButton = false;
			this.rcmbLedger1.ShowInsertButton = false;
			this.rcmbLedger1.ShowOptionsButton = false;
			this.rcmbLedger1.Size = new Size(195, 22);
			this.rcmbLedger1.TabIndex = 9;
			this.rcmbLedger1.TagObject = null;
			this.rcmbLedger1.Text1 = "A/C";
			this.rcmbLedger1.Text2 = "Type";
			this.rcmbLedger1.Text3 = "0";
			this.rcmbLedger1.TotalFieldsVisible = 2;
			// 
			// numLedgerAmount4
			// 
			this.numLedgerAmount4.BackColor = SystemColors.Window;
			this.numLedgerAmount4.BorderStyle = BorderStyle.FixedSingle;
			this.numLedgerAmount4.DefaultDecimalPlace = 2;
			this.numLedgerAmount4.DefaultValueOnLeaveEmpty = "0.00";
			this.numLedgerAmount4.Dock = DockStyle.Fill;
			this.numLedgerAmount4.Location = new Point(61, 104);
			this.numLedgerAmount4.MaxLength = 10;
			this.numLedgerAmount4.Name = "numLedgerAmount4";
			this.numLedgerAmount4.Size = new Size(104, 20);
			this.numLedgerAmount4.TabIndex = 24;
			this.numLedgerAmount4.Text = "0.00";
			this.numLedgerAmount4.TextAlign = HorizontalAlignment.Right;
			this.numLedgerAmount4.KeyDown += new KeyEventHandler(this.numLedgerAmount4_KeyDown);
			this.numLedgerAmount4.Leave += new System.EventHandler(this.numLedgerAmount4_Leave);
			// 
			// lblDocLedger2
			// 
			this.lblDocLedger2.BackColor = SystemColors.Window;
			this.lblDocLedger2.Cursor = Cursors.Hand;
			this.lblDocLedger2.Dock = DockStyle.Fill;
			this.lblDocLedger2.Image = Resources.Undock;
			this.lblDocLedger2.Location = new Point(570, 45);
			this.lblDocLedger2.Margin = new Padding(0);
			this.lblDocLedger2.Name = "lblDocLedger2";
			this.lblDocLedger2.Size = new Size(16, 28);
			this.lblDocLedger2.TabIndex = 15;
			this.lblDocLedger2.Click += new System.EventHandler(this.lblDocLedger2_Click);
			// 
			// numLedgerAmount3
			// 
			this.numLedgerAmount3.BackColor = SystemColors.Window;
			this.numLedgerAmount3.BorderStyle = BorderStyle.FixedSingle;
			this.numLedgerAmount3.DefaultDecimalPlace = 2;
			this.numLedgerAmount3.DefaultValueOnLeaveEmpty = "0.00";
			this.numLedgerAmount3.Dock = DockStyle.Fill;
			this.numLedgerAmount3.Location = new Point(61, 76);
			this.numLedgerAmount3.MaxLength = 10;
			this.numLedgerAmount3.Name = "numLedgerAmount3";
			this.numLedgerAmount3.Size = new Size(104, 20);
			this.numLedgerAmount3.TabIndex = 18;
			this.numLedgerAmount3.Text = "0.00";
			this.numLedgerAmount3.TextAlign = HorizontalAlignment.Right;
			this.numLedgerAmount3.KeyDown += new KeyEventHandler(this.numLedgerAmount3_KeyDown);
			this.numLedgerAmount3.Leave += new System.EventHandler(this.numLedgerAmount3_Leave);
			// 
			// numLedgerAmount1
			// 
			this.numLedgerAmount1.BackColor = SystemColors.Window;
			this.numLedgerAmount1.BorderStyle = BorderStyle.FixedSingle;
			this.numLedgerAmount1.DefaultDecimalPlace = 2;
			this.numLedgerAmount1.DefaultValueOnLeaveEmpty = "0.00";
			this.numLedgerAmount1.Dock = DockStyle.Fill;
			this.numLedgerAmount1.Location = new Point(61, 20);
			this.numLedgerAmount1.MaxLength = 10;
			this.numLedgerAmount1.Name = "numLedgerAmount1";
			this.numLedgerAmount1.Size = new Size(104, 20);
			this.numLedgerAmount1.TabIndex = 7;
			this.numLedgerAmount1.Text = "0.00";
			this.numLedgerAmount1.TextAlign = HorizontalAlignment.Right;
			this.numLedgerAmount1.KeyDown += new KeyEventHandler(this.numLedgerAmount1_KeyDown);
			this.numLedgerAmount1.Leave += new System.EventHandler(this.numLedgerAmount1_Leave);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Dock = DockStyle.Fill;
			this.label1.Location = new Point(3, 17);
			this.label1.Name = "label1";
			this.label1.Size = new Size(21, 28);
			this.label1.TabIndex = 5;
			this.label1.Text = "&1.";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Dock = DockStyle.Fill;
			this.label2.Location = new Point(3, 45);
			this.label2.Name = "label2";
			this.label2.Size = new Size(21, 28);
			this.label2.TabIndex = 10;
			this.label2.Text = "&2.";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Dock = DockStyle.Fill;
			this.label3.Location = new Point(3, 73);
			this.label3.Name = "label3";
			this.label3.Size = new Size(21, 28);
			this.label3.TabIndex = 16;
			this.label3.Text = "&3.";
			this.label3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Dock = DockStyle.Fill;
			this.label4.Location = new Point(3, 101);
			this.label4.Name = "label4";
			this.label4.Size = new Size(21, 28);
			this.label4.TabIndex = 22;
			this.label4.Text = "&4.";
			this.label4.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// numLedgerAmount2
			// 
			this.numLedgerAmount2.BackColor = SystemColors.Window;
			this.numLedgerAmount2.BorderStyle = BorderStyle.FixedSingle;
			this.numLedgerAmount2.DefaultDecimalPlace = 2;
			this.numLedgerAmount2.DefaultValueOnLeaveEmpty = "0.00";
			this.numLedgerAmount2.Dock = DockStyle.Fill;
			this.numLedgerAmount2.Location = new Point(61, 48);
			this.numLedgerAmount2.MaxLength = 10;
			this.numLedgerAmount2.Name = "numLedgerAmount2";
			this.numLedgerAmount2.Size = new Size(104, 20);
			this.numLedgerAmount2.TabIndex = 12;
			this.numLedgerAmount2.Text = "0.00";
			this.numLedgerAmount2.TextAlign = HorizontalAlignment.Right;
			this.numLedgerAmount2.KeyDown += new KeyEventHandler(this.numLedgerAmount2_KeyDown);
			this.numLedgerAmount2.Leave += new System.EventHandler(this.numLedgerAmount2_Leave);
			// 
			// rcmbLedger2
			// 
			this.rcmbLedger2.AutoLayoutPersistChange = true;
			this.rcmbLedger2.AutoSearchEnabled = true;
			this.rcmbLedger2.AutoSize = true;
			this.rcmbLedger2.BorderStyle = BorderStyle.None;
			this.rcmbLedger2.DefaultInvisibleColumns = (List<int>)resources.GetObject("rcmbLedger2.DefaultInvisibleColumns");
			this.rcmbLedger2.Dock = DockStyle.Fill;
			this.rcmbLedger2.Location = new Point(372, 48);
			this.rcmbLedger2.Name = "rcmbLedger2";
			this.rcmbLedger2.Padding = new Padding(1);
			this.rcmbLedger2.ShowDetailsButton = false;
			this.rcmbLedger2.ShowInsertButton = false;
			this.rcmbLedger2.ShowOptionsButton = false;
			this.rcmbLedger2.Size = new Size(195, 22);
			this.rcmbLedger2.TabIndex = 14;
			this.rcmbLedger2.TagObject = null;
			this.rcmbLedger2.Text1 = "A/C";
			this.rcmbLedger2.Text2 = "Type";
			this.rcmbLedger2.Text3 = "0";
			this.rcmbLedger2.TotalFieldsVisible = 2;
			this.rcmbLedger2.RComboBoxListSelected += new System.EventHandler(this.rcmbLedger2_RComboBoxListSelected);
			this.rcmbLedger2.Enter += new System.EventHandler(this.rcmbLedger2_Enter);
			this.rcmbLedger2.KeyDown += new KeyEventHandler(this.rcmbLedger2_KeyDown);
			// 
			// lblCaptionSL
			// 
			this.lblCaptionSL.AutoSize = true;
			this.lblCaptionSL.BackColor = SystemColors.Window;
			this.lblCaptionSL.Dock = DockStyle.Fill;
			this.lblCaptionSL.Location = new Point(0, 0);
			this.lblCaptionSL.Margin = new Padding(0);
			this.lblCaptionSL.Name = "lblCaptionSL";
			this.lblCaptionSL.Padding = new Padding(2);
			this.lblCaptionSL.Size = new Size(27, 17);
			this.lblCaptionSL.TabIndex = 0;
			this.lblCaptionSL.Text = "SL.";
			this.lblCaptionSL.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblCaptionLedger
			// 
			this.lblCaptionLedger.AutoSize = true;
			this.lblCaptionLedger.BackColor = SystemColors.Window;
			this.lblCaptionLedger.Dock = DockStyle.Fill;
			this.lblCaptionLedger.Location = new Point(369, 0);
			this.lblCaptionLedger.Margin = new Padding(0);
			this.lblCaptionLedger.Name = "lblCaptionLedger";
			this.lblCaptionLedger.Padding = new Padding(2);
			this.lblCaptionLedger.Size = new Size(201, 17);
			this.lblCaptionLedger.TabIndex = 3;
			this.lblCaptionLedger.Text = "Ledger";
			this.lblCaptionLedger.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblCaptionAmount
			// 
			this.lblCaptionAmount.AutoSize = true;
			this.lblCaptionAmount.BackColor = SystemColors.Window;
			this.lblCaptionAmount.Dock = DockStyle.Fill;
			this.lblCaptionAmount.Location = new Point(58, 0);
			this.lblCaptionAmount.Margin = new Padding(0);
			this.lblCaptionAmount.Name = "lblCaptionAmount";
			this.lblCaptionAmount.Padding = new Padding(2);
			this.lblCaptionAmount.Size = new Size(110, 17);
			this.lblCaptionAmount.TabIndex = 1;
			this.lblCaptionAmount.Text = "Amount";
			this.lblCaptionAmount.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblCaptionDescription
			// 
			this.lblCaptionDescription.AutoSize = true;
			this.lblCaptionDescription.BackColor = SystemColors.Window;
			this.lblCaptionDescription.Dock = DockStyle.Fill;
			this.lblCaptionDescription.Location = new Point(168, 0);
			this.lblCaptionDescription.Margin = new Padding(0);
			this.lblCaptionDescription.Name = "lblCaptionDescription";
			this.lblCaptionDescription.Padding = new Padding(2);
			this.lblCaptionDescription.Size = new Size(201, 17);
			this.lblCaptionDescription.TabIndex = 2;
			this.lblCaptionDescription.Text = "Description";
			this.lblCaptionDescription.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txtDescription2
			// 
			this.txtDescription2.BorderStyle = BorderStyle.FixedSingle;
			this.txtDescription2.Dock = DockStyle.Fill;
			this.txtDescription2.Location = new Point(171, 48);
			this.txtDescription2.MaxLength = 250;
			this.txtDescription2.Name = "txtDescription2";
			this.txtDescription2.Size = new Size(195, 20);
			this.txtDescription2.TabIndex = 13;
			this.txtDescription2.KeyDown += new KeyEventHandler(this.txtDescription2_KeyDown);
			this.txtDescription2.Leave += new System.EventHandler(this.txtDescriptions_Leave);
			// 
			// txtDescription3
			// 
			this.txtDescription3.BorderStyle = BorderStyle.FixedSingle;
			this.txtDescription3.Dock = DockStyle.Fill;
			this.txtDescription3.Location = new Point(171, 76);
			this.txtDescription3.MaxLength = 250;
			this.txtDescription3.Name = "txtDescription3";
			this.txtDescription3.Size = new Size(195, 20);
			this.txtDescription3.TabIndex = 19;
			this.txtDescription3.KeyDown += new KeyEventHandler(this.txtDescription3_KeyDown);
			this.txtDescription3.Leave += new System.EventHandler(this.txtDescriptions_Leave);
			// 
			// txtDescription4
			// 
			this.txtDescription4.BorderStyle = BorderStyle.FixedSingle;
			this.txtDescription4.Dock = DockStyle.Fill;
			this.txtDescription4.Location = new Point(171, 104);
			this.txtDescription4.MaxLength = 250;
			this.txtDescription4.Name = "txtDescription4";
			this.txtDescription4.Size = new Size(195, 20);
			this.txtDescription4.TabIndex = 25;
			this.txtDescription4.KeyDown += new KeyEventHandler(this.txtDescription4_KeyDown);
			this.txtDescription4.Leave += new System.EventHandler(this.txtDescriptions_Leave);
			// 
			// tlpBalanceInfo
			// 
			this.tlpBalanceInfo.ColumnCount = 10;
			this.tlpBody.SetColumnSpan(this.tlpBalanceInfo, 6);
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle());
			this.tlpBalanceInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpBalanceInfo.Controls.Add(this.lblCaptionCashTotal, 3, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblTotalCash, 4, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblCaptionBankTotal, 5, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblTotalBank, 6, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblCaptionOnAccountTotal, 7, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblOnAccount, 8, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblCaptionBillTotal, 1, 0);
			this.tlpBalanceInfo.Controls.Add(this.lblTotalBill, 2, 0);
			this.tlpBalanceInfo.Dock = DockStyle.Fill;
			this.tlpBalanceInfo.Location = new Point(0, 157);
			this.tlpBalanceInfo.Margin = new Padding(0);
			this.tlpBalanceInfo.Name = "tlpBalanceInfo";
			this.tlpBalanceInfo.RowCount = 1;
			this.tlpBalanceInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tlpBalanceInfo.Size = new Size(586, 18);
			this.tlpBalanceInfo.TabIndex = 34;
			// 
			// lblCaptionCashTotal
			// 
			this.lblCaptionCashTotal.AutoSize = true;
			this.lblCaptionCashTotal.Dock = DockStyle.Fill;
			this.lblCaptionCashTotal.ForeColor = Color.DarkSlateBlue;
			this.lblCaptionCashTotal.Location = new Point(147, 0);
			this.lblCaptionCashTotal.Name = "lblCaptionCashTotal";
			this.lblCaptionCashTotal.Size = new Size(58, 18);
			this.lblCaptionCashTotal.TabIndex = 2;
			this.lblCaptionCashTotal.Text = "Total Cash";
			this.lblCaptionCashTotal.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblTotalCash
			// 
			this.lblTotalCash.AutoSize = true;
			this.lblTotalCash.Dock = DockStyle.Fill;
			this.lblTotalCash.ForeColor = Color.DarkSlateBlue;
			this.lblTotalCash.Location = new Point(211, 0);
			this.lblTotalCash.MinimumSize = new Size(70, 20);
			this.lblTotalCash.Name = "lblTotalCash";
			this.lblTotalCash.Size = new Size(70, 20);
			this.lblTotalCash.TabIndex = 3;
			this.lblTotalCash.Text = "0.00";
			this.lblTotalCash.TextAlign = ContentAlignment.MiddleRight;
			this.lblTotalCash.TextChanged += new System.EventHandler(this.lblTotalCash_TextChanged);
			// 
			// lblCaptionBankTotal
			// 
			this.lblCaptionBankTotal.AutoSize = true;
			this.lblCaptionBankTotal.Dock = DockStyle.Fill;
			this.lblCaptionBankTotal.ForeColor = Color.SteelBlue;
			this.lblCaptionBankTotal.Location = new Point(287, 0);
			this.lblCaptionBankTotal.Name = "lblCaptionBankTotal";
			this.lblCaptionBankTotal.Size = new Size(59, 18);
			this.lblCaptionBankTotal.TabIndex = 4;
			this.lblCaptionBankTotal.Text = "Total Bank";
			this.lblCaptionBankTotal.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblTotalBank
			// 
			this.lblTotalBank.AutoSize = true;
			this.lblTotalBank.Dock = DockStyle.Fill;
			this.lblTotalBank.ForeColor = Color.SteelBlue;
			this.lblTotalBank.Location = new Point(352, 0);
			this.lblTotalBank.MinimumSize = new Size(70, 20);
			this.lblTotalBank.Name = "lblTotalBank";
			this.lblTotalBank.Size = new Size(70, 20);
			this.lblTotalBank.TabIndex = 5;
			this.lblTotalBank.Text = "0.00";
			this.lblTotalBank.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblCaptionOnAccountTotal
			// 
			this.lblCaptionOnAccountTotal.AutoSize = true;
			this.lblCaptionOnAccountTotal.Dock = DockStyle.Fill;
			this.lblCaptionOnAccountTotal.ForeColor = Color.SeaGreen;
			this.lblCaptionOnAccountTotal.Location = new Point(428, 0);
			this.lblCaptionOnAccountTotal.Name = "lblCaptionOnAccountTotal";
			this.lblCaptionOnAccountTotal.Size = new Size(64, 18);
			this.lblCaptionOnAccountTotal.TabIndex = 6;
			this.lblCaptionOnAccountTotal.Text = "On Account";
			this.lblCaptionOnAccountTotal.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblOnAccount
			// 
			this.lblOnAccount.AutoSize = true;
			this.lblOnAccount.Dock = DockStyle.Fill;
			this.lblOnAccount.ForeColor = Color.SeaGreen;
			this.lblOnAccount.Location = new Point(498, 0);
			this.lblOnAccount.MinimumSize = new Size(70, 20);
			this.lblOnAccount.Name = "lblOnAccount";
			this.lblOnAccount.Size = new Size(70, 20);
			this.lblOnAccount.TabIndex = 7;
			this.lblOnAccount.Text = "0.00";
			this.lblOnAccount.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblCaptionBillTotal
			// 
			this.lblCaptionBillTotal.AutoSize = true;
			this.lblCaptionBillTotal.Dock = DockStyle.Fill;
			this.lblCaptionBillTotal.ForeColor = Color.DarkOliveGreen;
			this.lblCaptionBillTotal.Location = new Point(18, 0);
			this.lblCaptionBillTotal.Name = "lblCaptionBillTotal";
			this.lblCaptionBillTotal.Size = new Size(47, 18);
			this.lblCaptionBillTotal.TabIndex = 0;
			this.lblCaptionBillTotal.Text = "Bill Total";
			this.lblCaptionBillTotal.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblTotalBill
			// 
			this.lblTotalBill.AutoSize = true;
			this.lblTotalBill.Dock = DockStyle.Fill;
			this.lblTotalBill.ForeColor = Color.DarkOliveGreen;
			this.lblTotalBill.Location = new Point(71, 0);
			this.lblTotalBill.MinimumSize = new Size(70, 20);
			this.lblTotalBill.Name = "lblTotalBill";
			this.lblTotalBill.Size = new Size(70, 20);
			this.lblTotalBill.TabIndex = 1;
			this.lblTotalBill.Text = "0.00";
			this.lblTotalBill.TextAlign = ContentAlignment.MiddleRight;
			// 
			// tlpTender
			// 
			this.tlpTender.AutoSize = true;
			this.tlpTender.ColumnCount = 6;
			this.tlpBody.SetColumnSpan(this.tlpTender, 6);
			this.tlpTender.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpTender.ColumnStyles.Add(new ColumnStyle());
			this.tlpTender.ColumnStyles.Add(new ColumnStyle());
			this.tlpTender.ColumnStyles.Add(new ColumnStyle());
			this.tlpTender.ColumnStyles.Add(new ColumnStyle());
			this.tlpTender.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tlpTender.Controls.Add(this.numAmountRefund, 4, 0);
			this.tlpTender.Controls.Add(this.lblCaptionCashRefund, 3, 0);
			this.tlpTender.Controls.Add(this.lblCaptionCashReceived, 1, 0);
			this.tlpTender.Controls.Add(this.numAmountReceived, 2, 0);
			this.tlpTender.Dock = DockStyle.Fill;
			this.tlpTender.Location = new Point(3, 178);
			this.tlpTender.Name = "tlpTender";
			this.tlpTender.RowCount = 1;
			this.tlpTender.RowStyles.Add(new RowStyle());
			this.tlpTender.Size = new Size(580, 26);
			this.tlpTender.TabIndex = 35;
			// 
			// lblLedgerDoc
			// 
			this.lblLedgerDoc.BackColor = SystemColors.Window;
			this.lblLedgerDoc.Dock = DockStyle.Fill;
			this.lblLedgerDoc.Location = new Point(570, 0);
			this.lblLedgerDoc.Margin = new Padding(0);
			this.lblLedgerDoc.Name = "lblLedgerDoc";
			this.tlpBody.SetRowSpan(this.lblLedgerDoc, 2);
			this.lblLedgerDoc.Size = new Size(16, 45);
			this.lblLedgerDoc.TabIndex = 4;
			// 
			// TenderDialog
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(586, 275);
			this.Controls.Add(this.tlpBody);
			this.Controls.Add(this.panBottom);
			this.Controls.Add(this.picHeader);
			this.DoubleBuffered = true;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TenderDialog";
			this.SizeGripStyle = SizeGripStyle.Show;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Tender Dialog";
			this.FormClosed += new FormClosedEventHandler(this.Form_FormClosed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.FontChanged += new System.EventHandler(this.Form_FontChanged);
			this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
			this.panBottom.ResumeLayout(false);
			this.tlpBody.ResumeLayout(false);
			this.tlpBody.PerformLayout();
			this.tlpBalanceInfo.ResumeLayout(false);
			this.tlpBalanceInfo.PerformLayout();
			this.tlpTender.ResumeLayout(false);
			this.tlpTender.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private WELMERIO.Controls.Extended.PanelExtended picHeader;
		private WELMERIO.Controls.Extended.ButtonExtended cmdSavePrint;
		private WELMERIO.Controls.Extended.PanelExtended panBottom;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBody;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label lblCaptionCashReceived;
		private WELMERIO.Controls.Custom.RComboBox rcmbLedger4;
		private WELMERIO.Controls.Custom.RComboBox rcmbLedger3;
		private WELMERIO.Controls.Custom.RComboBox rcmbLedger1;
		private WELMERIO.Controls.Extended.NumberBox numLedgerAmount4;
		private WELMERIO.Controls.Extended.NumberBox numLedgerAmount3;
		private WELMERIO.Controls.Extended.NumberBox numLedgerAmount1;
		private WELMERIO.Controls.Extended.NumberBox numLedgerAmount2;
		private WELMERIO.Controls.Custom.RComboBox rcmbLedger2;
		private Label lblCaptionCashRefund;
		private WELMERIO.Controls.Extended.NumberBox numAmountRefund;
		private WELMERIO.Controls.Extended.NumberBox numAmountReceived;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBalanceInfo;
		private Label lblCaptionCashTotal;
		private Label lblTotalCash;
		private Label lblCaptionBankTotal;
		private Label lblTotalBank;
		private Label lblCaptionOnAccountTotal;
		private Label lblOnAccount;
		private Label lblCaptionSL;
		private Label lblCaptionLedger;
		private Label lblCaptionAmount;
		private Label lblCaptionDescription;
		private WELMERIO.Controls.Extended.TextBoxExtended txtDescription2;
		private WELMERIO.Controls.Extended.TextBoxExtended txtDescription3;
		private WELMERIO.Controls.Extended.TextBoxExtended txtDescription4;
		private Label lblCaptionBillTotal;
		private Label lblTotalBill;
		private WELMERIO.Controls.Extended.TextBoxExtended txtDescription1;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTender;
		private Label lblLedgerDoc;
		private Label lblDocLedger4;
		private Label lblDocLedger3;
		private Label lblDocLedger2;
		private Label lblDocLedger5;
		private WELMERIO.Controls.Custom.RComboBox rcmbLedger5;
		private WELMERIO.Controls.Extended.TextBoxExtended txtDescription5;
		private WELMERIO.Controls.Extended.NumberBox numLedgerAmount5;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private Label label11;
	}
}
