namespace WELMERIO.Module.POS
{
    partial class TenderDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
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
            this.gtlpBase = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.tlpBottom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lbCancel = new WELMERIO.Controls.Extended.LabelButton();
            this.lbOK = new WELMERIO.Controls.Extended.LabelButton();
            this.tlpTender = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.txtPartyMobile = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblPartyMobile = new System.Windows.Forms.Label();
            this.numAmountRefund = new WELMERIO.Controls.Extended.NumberBox();
            this.lblCaptionCashRefund = new System.Windows.Forms.Label();
            this.lblCaptionCashReceived = new System.Windows.Forms.Label();
            this.numAmountReceived = new WELMERIO.Controls.Extended.NumberBox();
            this.lblPartyName = new System.Windows.Forms.Label();
            this.txtPartyName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.tlpBalanceInfo = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblCaptionCashTotal = new System.Windows.Forms.Label();
            this.lblTotalCash = new System.Windows.Forms.Label();
            this.lblCaptionBankTotal = new System.Windows.Forms.Label();
            this.lblTotalBank = new System.Windows.Forms.Label();
            this.lblCaptionOnAccountTotal = new System.Windows.Forms.Label();
            this.lblOnAccount = new System.Windows.Forms.Label();
            this.lblCaptionBillTotal = new System.Windows.Forms.Label();
            this.lblTotalBill = new System.Windows.Forms.Label();
            this.lblOverallDiscount = new System.Windows.Forms.Label();
            this.lblCaptionOverallDiscount = new System.Windows.Forms.Label();
            this.tlpValueSplit = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblLedger1 = new System.Windows.Forms.Label();
            this.txtDescription5 = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.lblLedger2 = new System.Windows.Forms.Label();
            this.txtDescription1 = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.numLedgerAmount5 = new WELMERIO.Controls.Extended.NumberBox();
            this.lblLedger3 = new System.Windows.Forms.Label();
            this.lblLedger5 = new System.Windows.Forms.Label();
            this.lblLedger4 = new System.Windows.Forms.Label();
            this.numLedgerAmount1 = new WELMERIO.Controls.Extended.NumberBox();
            this.numLedgerAmount2 = new WELMERIO.Controls.Extended.NumberBox();
            this.txtDescription4 = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtDescription3 = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtDescription2 = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.numLedgerAmount4 = new WELMERIO.Controls.Extended.NumberBox();
            this.numLedgerAmount3 = new WELMERIO.Controls.Extended.NumberBox();
            this.lblCapAmount = new System.Windows.Forms.Label();
            this.lblCapDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.gtlpBase.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.tlpTender.SuspendLayout();
            this.tlpBalanceInfo.SuspendLayout();
            this.tlpValueSplit.SuspendLayout();
            this.SuspendLayout();
            // 
            // gtlpBase
            // 
            this.gtlpBase.ColumnCount = 1;
            this.gtlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpBase.Controls.Add(this.tlpBottom, 0, 5);
            this.gtlpBase.Controls.Add(this.tlpTender, 0, 4);
            this.gtlpBase.Controls.Add(this.tlpBalanceInfo, 0, 3);
            this.gtlpBase.Controls.Add(this.tlpValueSplit, 0, 1);
            this.gtlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpBase.Image = null;
            this.gtlpBase.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpBase.Location = new System.Drawing.Point(0, 0);
            this.gtlpBase.Margin = new System.Windows.Forms.Padding(0);
            this.gtlpBase.Name = "gtlpBase";
            this.gtlpBase.RowCount = 6;
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpBase.ShadowOffSet = 0;
            this.gtlpBase.Size = new System.Drawing.Size(676, 315);
            this.gtlpBase.TabIndex = 0;
            // 
            // tlpBottom
            // 
            this.tlpBottom.BackColor = System.Drawing.Color.Transparent;
            this.tlpBottom.ColumnCount = 3;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Controls.Add(this.lbCancel, 1, 0);
            this.tlpBottom.Controls.Add(this.lbOK, 2, 0);
            this.tlpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBottom.Location = new System.Drawing.Point(6, 279);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(6, 0, 6, 6);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 1;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.Size = new System.Drawing.Size(664, 30);
            this.tlpBottom.TabIndex = 3;
            // 
            // lbCancel
            // 
            this.lbCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbCancel.ForeColor = System.Drawing.Color.White;
            this.lbCancel.Location = new System.Drawing.Point(607, 3);
            this.lbCancel.Name = "lbCancel";
            this.lbCancel.Size = new System.Drawing.Size(24, 24);
            this.lbCancel.TabIndex = 1;
            this.lbCancel.Text = "y";
            this.lbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lbCancel, "Cancel");
            this.lbCancel.UseMnemonic = false;
            this.lbCancel.Click += new System.EventHandler(this.lbCancel_Click);
            // 
            // lbOK
            // 
            this.lbOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(637, 3);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(24, 24);
            this.lbOK.TabIndex = 0;
            this.lbOK.Text = "a";
            this.lbOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbOK.UseMnemonic = false;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // tlpTender
            // 
            this.tlpTender.BackColor = System.Drawing.Color.Transparent;
            this.tlpTender.ColumnCount = 6;
            this.tlpTender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTender.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTender.Controls.Add(this.txtPartyMobile, 2, 0);
            this.tlpTender.Controls.Add(this.lblPartyMobile, 1, 0);
            this.tlpTender.Controls.Add(this.numAmountRefund, 4, 1);
            this.tlpTender.Controls.Add(this.lblCaptionCashRefund, 3, 1);
            this.tlpTender.Controls.Add(this.lblCaptionCashReceived, 1, 1);
            this.tlpTender.Controls.Add(this.numAmountReceived, 2, 1);
            this.tlpTender.Controls.Add(this.lblPartyName, 3, 0);
            this.tlpTender.Controls.Add(this.txtPartyName, 4, 0);
            this.tlpTender.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTender.Location = new System.Drawing.Point(3, 196);
            this.tlpTender.Name = "tlpTender";
            this.tlpTender.RowCount = 2;
            this.tlpTender.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTender.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTender.Size = new System.Drawing.Size(670, 80);
            this.tlpTender.TabIndex = 0;
            // 
            // txtPartyMobile
            // 
            this.txtPartyMobile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPartyMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartyMobile.Location = new System.Drawing.Point(220, 3);
            this.txtPartyMobile.MaxLength = 50;
            this.txtPartyMobile.Name = "txtPartyMobile";
            this.txtPartyMobile.Size = new System.Drawing.Size(120, 20);
            this.txtPartyMobile.TabIndex = 1;
            this.txtPartyMobile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPartyMobile_KeyDown);
            // 
            // lblPartyMobile
            // 
            this.lblPartyMobile.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartyMobile.AutoSize = true;
            this.lblPartyMobile.Location = new System.Drawing.Point(129, 6);
            this.lblPartyMobile.Name = "lblPartyMobile";
            this.lblPartyMobile.Size = new System.Drawing.Size(85, 13);
            this.lblPartyMobile.TabIndex = 0;
            this.lblPartyMobile.Text = "Party Mobile No.";
            this.lblPartyMobile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numAmountRefund
            // 
            this.numAmountRefund.AllowNegativeValue = true;
            this.numAmountRefund.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numAmountRefund.BackColor = System.Drawing.SystemColors.Window;
            this.numAmountRefund.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAmountRefund.DefaultDecimalPlace = 2;
            this.numAmountRefund.DefaultValueOnLeaveEmpty = "0.00";
            this.numAmountRefund.ForeColor = System.Drawing.Color.OrangeRed;
            this.numAmountRefund.Location = new System.Drawing.Point(421, 43);
            this.numAmountRefund.MaxLength = 10;
            this.numAmountRefund.Name = "numAmountRefund";
            this.numAmountRefund.ReadOnly = true;
            this.numAmountRefund.Size = new System.Drawing.Size(120, 20);
            this.numAmountRefund.TabIndex = 7;
            this.numAmountRefund.Text = "0.00";
            this.numAmountRefund.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblCaptionCashRefund
            // 
            this.lblCaptionCashRefund.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaptionCashRefund.AutoSize = true;
            this.lblCaptionCashRefund.Location = new System.Drawing.Point(346, 46);
            this.lblCaptionCashRefund.Name = "lblCaptionCashRefund";
            this.lblCaptionCashRefund.Size = new System.Drawing.Size(69, 13);
            this.lblCaptionCashRefund.TabIndex = 6;
            this.lblCaptionCashRefund.Text = "Cash Refund";
            this.lblCaptionCashRefund.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCaptionCashReceived
            // 
            this.lblCaptionCashReceived.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCaptionCashReceived.AutoSize = true;
            this.lblCaptionCashReceived.Location = new System.Drawing.Point(129, 46);
            this.lblCaptionCashReceived.Name = "lblCaptionCashReceived";
            this.lblCaptionCashReceived.Size = new System.Drawing.Size(80, 13);
            this.lblCaptionCashReceived.TabIndex = 4;
            this.lblCaptionCashReceived.Text = "Cash Received";
            this.lblCaptionCashReceived.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numAmountReceived
            // 
            this.numAmountReceived.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numAmountReceived.BackColor = System.Drawing.SystemColors.Window;
            this.numAmountReceived.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numAmountReceived.DefaultDecimalPlace = 2;
            this.numAmountReceived.DefaultValueOnLeaveEmpty = "0.00";
            this.numAmountReceived.Location = new System.Drawing.Point(220, 43);
            this.numAmountReceived.MaxLength = 10;
            this.numAmountReceived.Name = "numAmountReceived";
            this.numAmountReceived.Size = new System.Drawing.Size(120, 20);
            this.numAmountReceived.TabIndex = 5;
            this.numAmountReceived.Text = "0.00";
            this.numAmountReceived.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numAmountReceived.Enter += new System.EventHandler(this.numAmountReceived_Enter);
            this.numAmountReceived.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numAmountReceived_KeyDown);
            this.numAmountReceived.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numAmountReceived_KeyUp);
            // 
            // lblPartyName
            // 
            this.lblPartyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPartyName.AutoSize = true;
            this.lblPartyName.Location = new System.Drawing.Point(346, 6);
            this.lblPartyName.Name = "lblPartyName";
            this.lblPartyName.Size = new System.Drawing.Size(62, 13);
            this.lblPartyName.TabIndex = 2;
            this.lblPartyName.Text = "Party Name";
            this.lblPartyName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPartyName
            // 
            this.txtPartyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPartyName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartyName.Location = new System.Drawing.Point(421, 3);
            this.txtPartyName.MaxLength = 50;
            this.txtPartyName.Name = "txtPartyName";
            this.txtPartyName.Size = new System.Drawing.Size(120, 20);
            this.txtPartyName.TabIndex = 3;
            this.txtPartyName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPartyName_KeyDown);
            // 
            // tlpBalanceInfo
            // 
            this.tlpBalanceInfo.AutoSize = true;
            this.tlpBalanceInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tlpBalanceInfo.ColumnCount = 7;
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBalanceInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBalanceInfo.Controls.Add(this.lblCaptionCashTotal, 1, 0);
            this.tlpBalanceInfo.Controls.Add(this.lblTotalCash, 1, 1);
            this.tlpBalanceInfo.Controls.Add(this.lblCaptionBankTotal, 2, 0);
            this.tlpBalanceInfo.Controls.Add(this.lblTotalBank, 2, 1);
            this.tlpBalanceInfo.Controls.Add(this.lblCaptionOnAccountTotal, 3, 0);
            this.tlpBalanceInfo.Controls.Add(this.lblOnAccount, 3, 1);
            this.tlpBalanceInfo.Controls.Add(this.lblCaptionBillTotal, 5, 0);
            this.tlpBalanceInfo.Controls.Add(this.lblTotalBill, 5, 1);
            this.tlpBalanceInfo.Controls.Add(this.lblOverallDiscount, 4, 1);
            this.tlpBalanceInfo.Controls.Add(this.lblCaptionOverallDiscount, 4, 0);
            this.tlpBalanceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBalanceInfo.Location = new System.Drawing.Point(3, 164);
            this.tlpBalanceInfo.Name = "tlpBalanceInfo";
            this.tlpBalanceInfo.RowCount = 2;
            this.tlpBalanceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBalanceInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBalanceInfo.Size = new System.Drawing.Size(670, 26);
            this.tlpBalanceInfo.TabIndex = 1;
            // 
            // lblCaptionCashTotal
            // 
            this.lblCaptionCashTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptionCashTotal.AutoSize = true;
            this.lblCaptionCashTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionCashTotal.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lblCaptionCashTotal.Location = new System.Drawing.Point(166, 0);
            this.lblCaptionCashTotal.Name = "lblCaptionCashTotal";
            this.lblCaptionCashTotal.Size = new System.Drawing.Size(58, 13);
            this.lblCaptionCashTotal.TabIndex = 0;
            this.lblCaptionCashTotal.Text = "Total Cash";
            this.lblCaptionCashTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalCash
            // 
            this.lblTotalCash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalCash.AutoSize = true;
            this.lblTotalCash.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalCash.ForeColor = System.Drawing.Color.DarkSlateBlue;
            this.lblTotalCash.Location = new System.Drawing.Point(196, 13);
            this.lblTotalCash.Name = "lblTotalCash";
            this.lblTotalCash.Size = new System.Drawing.Size(28, 13);
            this.lblTotalCash.TabIndex = 1;
            this.lblTotalCash.Text = "0.00";
            this.lblTotalCash.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTotalCash.TextChanged += new System.EventHandler(this.lblTotalCash_TextChanged);
            // 
            // lblCaptionBankTotal
            // 
            this.lblCaptionBankTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptionBankTotal.AutoSize = true;
            this.lblCaptionBankTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionBankTotal.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblCaptionBankTotal.Location = new System.Drawing.Point(230, 0);
            this.lblCaptionBankTotal.Name = "lblCaptionBankTotal";
            this.lblCaptionBankTotal.Size = new System.Drawing.Size(59, 13);
            this.lblCaptionBankTotal.TabIndex = 2;
            this.lblCaptionBankTotal.Text = "Total Bank";
            this.lblCaptionBankTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalBank
            // 
            this.lblTotalBank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalBank.AutoSize = true;
            this.lblTotalBank.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalBank.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblTotalBank.Location = new System.Drawing.Point(261, 13);
            this.lblTotalBank.Name = "lblTotalBank";
            this.lblTotalBank.Size = new System.Drawing.Size(28, 13);
            this.lblTotalBank.TabIndex = 3;
            this.lblTotalBank.Text = "0.00";
            this.lblTotalBank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCaptionOnAccountTotal
            // 
            this.lblCaptionOnAccountTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptionOnAccountTotal.AutoSize = true;
            this.lblCaptionOnAccountTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionOnAccountTotal.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblCaptionOnAccountTotal.Location = new System.Drawing.Point(295, 0);
            this.lblCaptionOnAccountTotal.Name = "lblCaptionOnAccountTotal";
            this.lblCaptionOnAccountTotal.Size = new System.Drawing.Size(64, 13);
            this.lblCaptionOnAccountTotal.TabIndex = 4;
            this.lblCaptionOnAccountTotal.Text = "On Account";
            this.lblCaptionOnAccountTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOnAccount
            // 
            this.lblOnAccount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOnAccount.AutoSize = true;
            this.lblOnAccount.BackColor = System.Drawing.Color.Transparent;
            this.lblOnAccount.ForeColor = System.Drawing.Color.SeaGreen;
            this.lblOnAccount.Location = new System.Drawing.Point(331, 13);
            this.lblOnAccount.Name = "lblOnAccount";
            this.lblOnAccount.Size = new System.Drawing.Size(28, 13);
            this.lblOnAccount.TabIndex = 5;
            this.lblOnAccount.Text = "0.00";
            this.lblOnAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCaptionBillTotal
            // 
            this.lblCaptionBillTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptionBillTotal.AutoSize = true;
            this.lblCaptionBillTotal.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionBillTotal.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.lblCaptionBillTotal.Location = new System.Drawing.Point(456, 0);
            this.lblCaptionBillTotal.Name = "lblCaptionBillTotal";
            this.lblCaptionBillTotal.Size = new System.Drawing.Size(47, 13);
            this.lblCaptionBillTotal.TabIndex = 8;
            this.lblCaptionBillTotal.Text = "Bill Total";
            this.lblCaptionBillTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalBill
            // 
            this.lblTotalBill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalBill.AutoSize = true;
            this.lblTotalBill.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalBill.ForeColor = System.Drawing.Color.DarkOliveGreen;
            this.lblTotalBill.Location = new System.Drawing.Point(475, 13);
            this.lblTotalBill.Name = "lblTotalBill";
            this.lblTotalBill.Size = new System.Drawing.Size(28, 13);
            this.lblTotalBill.TabIndex = 9;
            this.lblTotalBill.Text = "0.00";
            this.lblTotalBill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOverallDiscount
            // 
            this.lblOverallDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOverallDiscount.AutoSize = true;
            this.lblOverallDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lblOverallDiscount.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblOverallDiscount.Location = new System.Drawing.Point(422, 13);
            this.lblOverallDiscount.Name = "lblOverallDiscount";
            this.lblOverallDiscount.Size = new System.Drawing.Size(28, 13);
            this.lblOverallDiscount.TabIndex = 7;
            this.lblOverallDiscount.Text = "0.00";
            this.lblOverallDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCaptionOverallDiscount
            // 
            this.lblCaptionOverallDiscount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaptionOverallDiscount.AutoSize = true;
            this.lblCaptionOverallDiscount.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionOverallDiscount.ForeColor = System.Drawing.Color.MediumVioletRed;
            this.lblCaptionOverallDiscount.Location = new System.Drawing.Point(365, 0);
            this.lblCaptionOverallDiscount.Name = "lblCaptionOverallDiscount";
            this.lblCaptionOverallDiscount.Size = new System.Drawing.Size(85, 13);
            this.lblCaptionOverallDiscount.TabIndex = 6;
            this.lblCaptionOverallDiscount.Text = "Overall Discount";
            this.lblCaptionOverallDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tlpValueSplit
            // 
            this.tlpValueSplit.AutoSize = true;
            this.tlpValueSplit.BackColor = System.Drawing.Color.Transparent;
            this.tlpValueSplit.ColumnCount = 6;
            this.tlpValueSplit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpValueSplit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpValueSplit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpValueSplit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpValueSplit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpValueSplit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpValueSplit.Controls.Add(this.lblLedger1, 1, 1);
            this.tlpValueSplit.Controls.Add(this.txtDescription5, 4, 5);
            this.tlpValueSplit.Controls.Add(this.lblLedger2, 1, 2);
            this.tlpValueSplit.Controls.Add(this.txtDescription1, 4, 1);
            this.tlpValueSplit.Controls.Add(this.numLedgerAmount5, 3, 5);
            this.tlpValueSplit.Controls.Add(this.lblLedger3, 1, 3);
            this.tlpValueSplit.Controls.Add(this.lblLedger5, 1, 5);
            this.tlpValueSplit.Controls.Add(this.lblLedger4, 1, 4);
            this.tlpValueSplit.Controls.Add(this.numLedgerAmount1, 3, 1);
            this.tlpValueSplit.Controls.Add(this.numLedgerAmount2, 3, 2);
            this.tlpValueSplit.Controls.Add(this.txtDescription4, 4, 4);
            this.tlpValueSplit.Controls.Add(this.txtDescription3, 4, 3);
            this.tlpValueSplit.Controls.Add(this.txtDescription2, 4, 2);
            this.tlpValueSplit.Controls.Add(this.numLedgerAmount4, 3, 4);
            this.tlpValueSplit.Controls.Add(this.numLedgerAmount3, 3, 3);
            this.tlpValueSplit.Controls.Add(this.lblCapAmount, 3, 0);
            this.tlpValueSplit.Controls.Add(this.lblCapDescription, 4, 0);
            this.tlpValueSplit.Controls.Add(this.label1, 2, 1);
            this.tlpValueSplit.Controls.Add(this.label2, 2, 2);
            this.tlpValueSplit.Controls.Add(this.label3, 2, 3);
            this.tlpValueSplit.Controls.Add(this.label4, 2, 4);
            this.tlpValueSplit.Controls.Add(this.label5, 2, 5);
            this.tlpValueSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpValueSplit.Location = new System.Drawing.Point(3, 9);
            this.tlpValueSplit.Name = "tlpValueSplit";
            this.tlpValueSplit.RowCount = 6;
            this.tlpValueSplit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValueSplit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValueSplit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValueSplit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValueSplit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValueSplit.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpValueSplit.Size = new System.Drawing.Size(670, 143);
            this.tlpValueSplit.TabIndex = 0;
            // 
            // lblLedger1
            // 
            this.lblLedger1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLedger1.AutoSize = true;
            this.lblLedger1.Location = new System.Drawing.Point(134, 19);
            this.lblLedger1.Name = "lblLedger1";
            this.lblLedger1.Size = new System.Drawing.Size(49, 13);
            this.lblLedger1.TabIndex = 0;
            this.lblLedger1.Text = "Ledger 1";
            this.lblLedger1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription5
            // 
            this.txtDescription5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDescription5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription5.Location = new System.Drawing.Point(330, 120);
            this.txtDescription5.MaxLength = 250;
            this.txtDescription5.Name = "txtDescription5";
            this.txtDescription5.Size = new System.Drawing.Size(206, 20);
            this.txtDescription5.TabIndex = 19;
            this.txtDescription5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription5_KeyDown);
            this.txtDescription5.Leave += new System.EventHandler(this.txtDescriptions_Leave);
            // 
            // lblLedger2
            // 
            this.lblLedger2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLedger2.AutoSize = true;
            this.lblLedger2.Location = new System.Drawing.Point(134, 45);
            this.lblLedger2.Name = "lblLedger2";
            this.lblLedger2.Size = new System.Drawing.Size(49, 13);
            this.lblLedger2.TabIndex = 4;
            this.lblLedger2.Text = "Ledger 2";
            this.lblLedger2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription1
            // 
            this.txtDescription1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDescription1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription1.Location = new System.Drawing.Point(330, 16);
            this.txtDescription1.MaxLength = 250;
            this.txtDescription1.Name = "txtDescription1";
            this.txtDescription1.Size = new System.Drawing.Size(206, 20);
            this.txtDescription1.TabIndex = 3;
            this.txtDescription1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription1_KeyDown);
            this.txtDescription1.Leave += new System.EventHandler(this.txtDescriptions_Leave);
            // 
            // numLedgerAmount5
            // 
            this.numLedgerAmount5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numLedgerAmount5.BackColor = System.Drawing.SystemColors.Window;
            this.numLedgerAmount5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numLedgerAmount5.DefaultDecimalPlace = 2;
            this.numLedgerAmount5.DefaultValueOnLeaveEmpty = "0.00";
            this.numLedgerAmount5.Location = new System.Drawing.Point(220, 120);
            this.numLedgerAmount5.MaxLength = 10;
            this.numLedgerAmount5.Name = "numLedgerAmount5";
            this.numLedgerAmount5.Size = new System.Drawing.Size(104, 20);
            this.numLedgerAmount5.TabIndex = 18;
            this.numLedgerAmount5.Text = "0.00";
            this.numLedgerAmount5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLedgerAmount5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numLedgerAmount5_KeyDown);
            this.numLedgerAmount5.Leave += new System.EventHandler(this.numLedgerAmount5_Leave);
            // 
            // lblLedger3
            // 
            this.lblLedger3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLedger3.AutoSize = true;
            this.lblLedger3.Location = new System.Drawing.Point(134, 71);
            this.lblLedger3.Name = "lblLedger3";
            this.lblLedger3.Size = new System.Drawing.Size(49, 13);
            this.lblLedger3.TabIndex = 8;
            this.lblLedger3.Text = "Ledger 3";
            this.lblLedger3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedger5
            // 
            this.lblLedger5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLedger5.AutoSize = true;
            this.lblLedger5.Location = new System.Drawing.Point(134, 123);
            this.lblLedger5.Name = "lblLedger5";
            this.lblLedger5.Size = new System.Drawing.Size(49, 13);
            this.lblLedger5.TabIndex = 16;
            this.lblLedger5.Text = "Ledger 5";
            this.lblLedger5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLedger4
            // 
            this.lblLedger4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLedger4.AutoSize = true;
            this.lblLedger4.Location = new System.Drawing.Point(134, 97);
            this.lblLedger4.Name = "lblLedger4";
            this.lblLedger4.Size = new System.Drawing.Size(49, 13);
            this.lblLedger4.TabIndex = 12;
            this.lblLedger4.Text = "Ledger 4";
            this.lblLedger4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numLedgerAmount1
            // 
            this.numLedgerAmount1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numLedgerAmount1.BackColor = System.Drawing.SystemColors.Window;
            this.numLedgerAmount1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numLedgerAmount1.DefaultDecimalPlace = 2;
            this.numLedgerAmount1.DefaultValueOnLeaveEmpty = "0.00";
            this.numLedgerAmount1.Location = new System.Drawing.Point(220, 16);
            this.numLedgerAmount1.MaxLength = 10;
            this.numLedgerAmount1.Name = "numLedgerAmount1";
            this.numLedgerAmount1.Size = new System.Drawing.Size(104, 20);
            this.numLedgerAmount1.TabIndex = 2;
            this.numLedgerAmount1.Text = "0.00";
            this.numLedgerAmount1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLedgerAmount1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numLedgerAmount1_KeyDown);
            this.numLedgerAmount1.Leave += new System.EventHandler(this.numLedgerAmount1_Leave);
            // 
            // numLedgerAmount2
            // 
            this.numLedgerAmount2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numLedgerAmount2.BackColor = System.Drawing.SystemColors.Window;
            this.numLedgerAmount2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numLedgerAmount2.DefaultDecimalPlace = 2;
            this.numLedgerAmount2.DefaultValueOnLeaveEmpty = "0.00";
            this.numLedgerAmount2.Location = new System.Drawing.Point(220, 42);
            this.numLedgerAmount2.MaxLength = 10;
            this.numLedgerAmount2.Name = "numLedgerAmount2";
            this.numLedgerAmount2.Size = new System.Drawing.Size(104, 20);
            this.numLedgerAmount2.TabIndex = 6;
            this.numLedgerAmount2.Text = "0.00";
            this.numLedgerAmount2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLedgerAmount2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numLedgerAmount2_KeyDown);
            this.numLedgerAmount2.Leave += new System.EventHandler(this.numLedgerAmount2_Leave);
            // 
            // txtDescription4
            // 
            this.txtDescription4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDescription4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription4.Location = new System.Drawing.Point(330, 94);
            this.txtDescription4.MaxLength = 250;
            this.txtDescription4.Name = "txtDescription4";
            this.txtDescription4.Size = new System.Drawing.Size(206, 20);
            this.txtDescription4.TabIndex = 15;
            this.txtDescription4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription4_KeyDown);
            this.txtDescription4.Leave += new System.EventHandler(this.txtDescriptions_Leave);
            // 
            // txtDescription3
            // 
            this.txtDescription3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDescription3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription3.Location = new System.Drawing.Point(330, 68);
            this.txtDescription3.MaxLength = 250;
            this.txtDescription3.Name = "txtDescription3";
            this.txtDescription3.Size = new System.Drawing.Size(206, 20);
            this.txtDescription3.TabIndex = 11;
            this.txtDescription3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription3_KeyDown);
            this.txtDescription3.Leave += new System.EventHandler(this.txtDescriptions_Leave);
            // 
            // txtDescription2
            // 
            this.txtDescription2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtDescription2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDescription2.Location = new System.Drawing.Point(330, 42);
            this.txtDescription2.MaxLength = 250;
            this.txtDescription2.Name = "txtDescription2";
            this.txtDescription2.Size = new System.Drawing.Size(206, 20);
            this.txtDescription2.TabIndex = 7;
            this.txtDescription2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDescription2_KeyDown);
            this.txtDescription2.Leave += new System.EventHandler(this.txtDescriptions_Leave);
            // 
            // numLedgerAmount4
            // 
            this.numLedgerAmount4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numLedgerAmount4.BackColor = System.Drawing.SystemColors.Window;
            this.numLedgerAmount4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numLedgerAmount4.DefaultDecimalPlace = 2;
            this.numLedgerAmount4.DefaultValueOnLeaveEmpty = "0.00";
            this.numLedgerAmount4.Location = new System.Drawing.Point(220, 94);
            this.numLedgerAmount4.MaxLength = 10;
            this.numLedgerAmount4.Name = "numLedgerAmount4";
            this.numLedgerAmount4.Size = new System.Drawing.Size(104, 20);
            this.numLedgerAmount4.TabIndex = 14;
            this.numLedgerAmount4.Text = "0.00";
            this.numLedgerAmount4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLedgerAmount4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numLedgerAmount4_KeyDown);
            this.numLedgerAmount4.Leave += new System.EventHandler(this.numLedgerAmount4_Leave);
            // 
            // numLedgerAmount3
            // 
            this.numLedgerAmount3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numLedgerAmount3.BackColor = System.Drawing.SystemColors.Window;
            this.numLedgerAmount3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numLedgerAmount3.DefaultDecimalPlace = 2;
            this.numLedgerAmount3.DefaultValueOnLeaveEmpty = "0.00";
            this.numLedgerAmount3.Location = new System.Drawing.Point(220, 68);
            this.numLedgerAmount3.MaxLength = 10;
            this.numLedgerAmount3.Name = "numLedgerAmount3";
            this.numLedgerAmount3.Size = new System.Drawing.Size(104, 20);
            this.numLedgerAmount3.TabIndex = 10;
            this.numLedgerAmount3.Text = "0.00";
            this.numLedgerAmount3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLedgerAmount3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numLedgerAmount3_KeyDown);
            this.numLedgerAmount3.Leave += new System.EventHandler(this.numLedgerAmount3_Leave);
            // 
            // lblCapAmount
            // 
            this.lblCapAmount.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCapAmount.AutoSize = true;
            this.lblCapAmount.Location = new System.Drawing.Point(245, 0);
            this.lblCapAmount.Name = "lblCapAmount";
            this.lblCapAmount.Size = new System.Drawing.Size(54, 13);
            this.lblCapAmount.TabIndex = 14;
            this.lblCapAmount.Text = "AMOUNT";
            // 
            // lblCapDescription
            // 
            this.lblCapDescription.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblCapDescription.AutoSize = true;
            this.lblCapDescription.Location = new System.Drawing.Point(393, 0);
            this.lblCapDescription.Name = "lblCapDescription";
            this.lblCapDescription.Size = new System.Drawing.Size(80, 13);
            this.lblCapDescription.TabIndex = 15;
            this.lblCapDescription.Text = "DESCRIPTION";
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(189, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "(F2)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(189, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "(F3)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(189, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "(F4)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(189, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "(F5)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(189, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "(F6)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TenderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(676, 315);
            this.Controls.Add(this.gtlpBase);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TenderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Tender Dialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.FontChanged += new System.EventHandler(this.Font_Changed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gtlpBase.ResumeLayout(false);
            this.gtlpBase.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.tlpTender.ResumeLayout(false);
            this.tlpTender.PerformLayout();
            this.tlpBalanceInfo.ResumeLayout(false);
            this.tlpBalanceInfo.PerformLayout();
            this.tlpValueSplit.ResumeLayout(false);
            this.tlpValueSplit.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblLedger1;
        private System.Windows.Forms.Label lblLedger2;
        private System.Windows.Forms.Label lblLedger3;
        private System.Windows.Forms.Label lblLedger4;
        private System.Windows.Forms.Label lblCaptionCashReceived;
        private WELMERIO.Controls.Extended.NumberBox numLedgerAmount4;
        private WELMERIO.Controls.Extended.NumberBox numLedgerAmount3;
        private WELMERIO.Controls.Extended.NumberBox numLedgerAmount1;
        private WELMERIO.Controls.Extended.NumberBox numLedgerAmount2;
        private System.Windows.Forms.Label lblCaptionCashRefund;
        private WELMERIO.Controls.Extended.NumberBox numAmountRefund;
        private WELMERIO.Controls.Extended.NumberBox numAmountReceived;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBalanceInfo;
        private System.Windows.Forms.Label lblCaptionCashTotal;
        private System.Windows.Forms.Label lblTotalCash;
        private System.Windows.Forms.Label lblCaptionBankTotal;
        private System.Windows.Forms.Label lblTotalBank;
        private System.Windows.Forms.Label lblCaptionOnAccountTotal;
        private System.Windows.Forms.Label lblOnAccount;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription2;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription3;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription4;
        private System.Windows.Forms.Label lblCaptionBillTotal;
        private System.Windows.Forms.Label lblTotalBill;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription1;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpTender;
        private WELMERIO.Controls.Extended.TextBoxExtended txtDescription5;
        private WELMERIO.Controls.Extended.NumberBox numLedgerAmount5;
        private System.Windows.Forms.Label lblLedger5;
        private WELMERIO.Controls.Extended.LabelButton lbCancel;
        private WELMERIO.Controls.Extended.LabelButton lbOK;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBottom;
        private WELMERIO.Controls.Extended.GradientTLP gtlpBase;
        private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpValueSplit;
        private System.Windows.Forms.Label lblOverallDiscount;
        private System.Windows.Forms.Label lblCaptionOverallDiscount;
        private System.Windows.Forms.Label lblCapAmount;
        private System.Windows.Forms.Label lblCapDescription;
        private System.Windows.Forms.ToolTip toolTip;
        private WELMERIO.Controls.Extended.TextBoxExtended txtPartyMobile;
        private System.Windows.Forms.Label lblPartyMobile;
        private System.Windows.Forms.Label lblPartyName;
        private WELMERIO.Controls.Extended.TextBoxExtended txtPartyName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
