/*
 * Sets up the KOT item grid columns, context menu, total bar, header and item-entry panels, and
 * the start of the bill tab, wiring control events to the form's handlers.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Data.Common;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;
using WELMERIO.Module.Restobar.Properties;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Windows.Native;


namespace WELMERIO.Module.Restobar
{
    public partial class RestobarTransaction : FormExtended
    {
        #region KOT Generation Code

        /// <summary>
        /// Loads the hidden-column lists for rcmbWaiter and rcmbProducts from the form's resources;
        /// rate and amount boxes are read-only.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestobarTransaction));

            this.colKBOTSL.Name = "colKBOTSL";
            this.colKBOTSL.ReadOnly = true;
            this.colKBOTSL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTSL.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTSL.Width = 42;
            // 
            // colKBOTPID
            // 
            this.colKBOTPID.HeaderText = "PID";
            this.colKBOTPID.Name = "colKBOTPID";
            this.colKBOTPID.ReadOnly = true;
            this.colKBOTPID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTPID.Visible = false;
            this.colKBOTPID.Width = 5;
            // 
            // colKBOTProduct
            // 
            this.colKBOTProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colKBOTProduct.DividerWidth = 5;
            this.colKBOTProduct.HeaderText = "Product";
            this.colKBOTProduct.Name = "colKBOTProduct";
            this.colKBOTProduct.ReadOnly = true;
            this.colKBOTProduct.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTProduct.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colKBOTQty
            // 
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKBOTQty.DefaultCellStyle = dataGridViewCellStyle1;
            this.colKBOTQty.DividerWidth = 5;
            this.colKBOTQty.HeaderText = "Qty";
            this.colKBOTQty.Name = "colKBOTQty";
            this.colKBOTQty.ReadOnly = true;
            this.colKBOTQty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTQty.Width = 65;
            // 
            // colKBOTUnit
            // 
            this.colKBOTUnit.DividerWidth = 5;
            this.colKBOTUnit.HeaderText = "Unit";
            this.colKBOTUnit.Name = "colKBOTUnit";
            this.colKBOTUnit.ReadOnly = true;
            this.colKBOTUnit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTUnit.Width = 82;
            // 
            // colKBOTRate
            // 
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKBOTRate.DefaultCellStyle = dataGridViewCellStyle2;
            this.colKBOTRate.DividerWidth = 5;
            this.colKBOTRate.HeaderText = "Rate";
            this.colKBOTRate.Name = "colKBOTRate";
            this.colKBOTRate.ReadOnly = true;
            this.colKBOTRate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTRate.Width = 107;
            // 
            // colKBOTAmount
            // 
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colKBOTAmount.DefaultCellStyle = dataGridViewCellStyle3;
            this.colKBOTAmount.DividerWidth = 5;
            this.colKBOTAmount.HeaderText = "Amount";
            this.colKBOTAmount.Name = "colKBOTAmount";
            this.colKBOTAmount.ReadOnly = true;
            this.colKBOTAmount.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTAmount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTAmount.Width = 125;
            // 
            // colKBOTRightPad
            // 
            this.colKBOTRightPad.HeaderText = "";
            this.colKBOTRightPad.Name = "colKBOTRightPad";
            this.colKBOTRightPad.ReadOnly = true;
            this.colKBOTRightPad.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colKBOTRightPad.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colKBOTRightPad.Width = 32;

            this.ctxmnuKBOTEntryItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[]{
                this.tsmiDeleteKBOTEnteredItem,
                this.tsmiExportKBOTEnteredItem});
            this.ctxmnuKBOTEntryItems.Name = "ctxMnuKOTEnteredItem";
            this.ctxmnuKBOTEntryItems.Size = new System.Drawing.Size(108, 48);
            this.ctxmnuKBOTEntryItems.Opening += new System.ComponentModel.CancelEventHandler(ctxmnuKBOTEntryItems_Opening); 
           
            // tsmiDeleteKBOTEnteredItem
            this.tsmiDeleteKBOTEnteredItem.Image = Resources.Delete;
            this.tsmiDeleteKBOTEnteredItem.Name = "tsmiDeleteKBOTEnteredItem";
            this.tsmiDeleteKBOTEnteredItem.Size = new System.Drawing.Size(107, 22);
            this.tsmiDeleteKBOTEnteredItem.Text = "Delete";
            this.tsmiDeleteKBOTEnteredItem.Click += new System.EventHandler(this.tsmiDeleteKBOTEnteredItem_Click);

            // tsmiExportKBOTEnteredItem
            this.tsmiExportKBOTEnteredItem.Image = Resources.Excel;
            this.tsmiExportKBOTEnteredItem.Name = "tsmiExportKBOTEnteredItem";
            this.tsmiExportKBOTEnteredItem.Size = new System.Drawing.Size(107, 22);
            this.tsmiExportKBOTEnteredItem.Text = "Export";
            this.tsmiExportKBOTEnteredItem.Click += new System.EventHandler(this.tsmiExportKBOTEnteredItem_Click);


            #region gtlpTotalBar


            gtlpTotalBar.ColumnCount = 4;
            gtlpTotalBar.ColumnStyles.Add(new ColumnStyle());
            gtlpTotalBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            gtlpTotalBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            gtlpTotalBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            gtlpTotalBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            gtlpTotalBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            gtlpTotalBar.Controls.Add(this.txtWelmerioKBOTAmount, 3, 0);
            gtlpTotalBar.Controls.Add(this.lblWelmerioKBOT, 2, 0);
            gtlpTotalBar.Controls.Add(this.chkComplementaryKBOT, 0, 0);
            gtlpTotalBar.Dock = DockStyle.Fill;
            gtlpTotalBar.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            gtlpTotalBar.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            gtlpTotalBar.Image = null;
            gtlpTotalBar.ImageLocation = new System.Drawing.Point(4, 4);
            gtlpTotalBar.Location = new System.Drawing.Point(2, 471);
            gtlpTotalBar.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            gtlpTotalBar.Name = "gtlpTotalBar";
            gtlpTotalBar.Padding = new System.Windows.Forms.Padding(2, 3, 8, 9);
            gtlpTotalBar.RowCount = 1;
            gtlpTotalBar.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            gtlpTotalBar.ShadowOffSet = 3;
            gtlpTotalBar.Size = new System.Drawing.Size(639, 40);
            gtlpTotalBar.TabIndex = 3;

            this.txtWelmerioKBOTAmount.BackColor = SystemColors.Window;
            this.txtWelmerioKBOTAmount.Dock = DockStyle.Fill;
            this.txtWelmerioKBOTAmount.Location = new System.Drawing.Point(509, 6);
            this.txtWelmerioKBOTAmount.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtWelmerioKBOTAmount.Name = "txtWelmerioKBOTAmount";
            this.txtWelmerioKBOTAmount.ReadOnly = true;
            this.txtWelmerioKBOTAmount.Size = new System.Drawing.Size(120, 20);
            this.txtWelmerioKBOTAmount.TabIndex = 2;
            this.txtWelmerioKBOTAmount.Text = "0.00";
            this.txtWelmerioKBOTAmount.TextAlign = HorizontalAlignment.Right;
            this.txtWelmerioKBOTAmount.KeyDown += new KeyEventHandler(KBOTGenerateTabControlMoveFocusNext);

            this.lblWelmerioKBOT.AutoSize = true;
            this.lblWelmerioKBOT.BackColor = System.Drawing.Color.Transparent;
            this.lblWelmerioKBOT.Dock = DockStyle.Fill;
            this.lblWelmerioKBOT.Location = new System.Drawing.Point(444, 3);
            this.lblWelmerioKBOT.Margin = new Padding(2, 0, 2, 0);
            this.lblWelmerioKBOT.Name = "lblWelmerioKBOT";
            this.lblWelmerioKBOT.Size = new System.Drawing.Size(61, 28);
            this.lblWelmerioKBOT.TabIndex = 1;
            this.lblWelmerioKBOT.Text = "Welmerio Total";
            this.lblWelmerioKBOT.TextAlign = ContentAlignment.MiddleLeft;

            this.chkComplementaryKBOT.AutoSize = true;
            this.chkComplementaryKBOT.BackColor = System.Drawing.Color.Transparent;
            this.chkComplementaryKBOT.Dock = DockStyle.Fill;
            this.chkComplementaryKBOT.Location = new System.Drawing.Point(4, 6);
            this.chkComplementaryKBOT.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.chkComplementaryKBOT.Name = "chkComplementaryKBOT";
            this.chkComplementaryKBOT.Size = new System.Drawing.Size(98, 22);
            this.chkComplementaryKBOT.TabIndex = 0;
            this.chkComplementaryKBOT.Text = "&Complementary";
            this.chkComplementaryKBOT.UseVisualStyleBackColor = false;
            this.chkComplementaryKBOT.CheckedChanged += new EventHandler(chkComplementaryKBOT_CheckedChanged);
            this.chkComplementaryKBOT.KeyDown += new KeyEventHandler(KBOTGenerateTabControlMoveFocusNext);

            #endregion


            #region gtlpKOTHeaderInput


            gtlpKOTHeaderInput.AutoSize = true;
            gtlpKOTHeaderInput.ColumnCount = 7;
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10F));
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTHeaderInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            gtlpKOTHeaderInput.Controls.Add(this.rcmbWaiter, 6, 2);
            gtlpKOTHeaderInput.Controls.Add(this.lblWaiter, 5, 2);
            gtlpKOTHeaderInput.Controls.Add(this.lblKOTDate, 0, 0);
            gtlpKOTHeaderInput.Controls.Add(this.cmbServicePlace, 1, 1);
            gtlpKOTHeaderInput.Controls.Add(this.cmbProductGroup, 6, 0);
            gtlpKOTHeaderInput.Controls.Add(this.lblTitleTotalBarServicePlace, 0, 1);
            gtlpKOTHeaderInput.Controls.Add(this.lblProductGrop, 5, 0);
            gtlpKOTHeaderInput.Controls.Add(this.txtKBOTSL, 3, 0);
            gtlpKOTHeaderInput.Controls.Add(this.dtpKBOTDate, 1, 0);
            gtlpKOTHeaderInput.Controls.Add(this.lblKOTSL, 2, 0);
            gtlpKOTHeaderInput.Controls.Add(this.cmbTableRef, 1, 2);
            gtlpKOTHeaderInput.Controls.Add(this.lblTableRef, 0, 2);
            gtlpKOTHeaderInput.Controls.Add(this.lblRoomGuestIdentityValue, 1, 3);
            gtlpKOTHeaderInput.Dock = DockStyle.Fill;
            gtlpKOTHeaderInput.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            gtlpKOTHeaderInput.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            gtlpKOTHeaderInput.Image = null;
            gtlpKOTHeaderInput.ImageLocation = new System.Drawing.Point(4, 4);
            gtlpKOTHeaderInput.Location = new System.Drawing.Point(2, 3);
            gtlpKOTHeaderInput.Margin = new Padding(2, 3, 2, 3);
            gtlpKOTHeaderInput.Name = "gtlpKOTHeaderInput";
            gtlpKOTHeaderInput.Padding = new Padding(2, 3, 8, 9);
            gtlpKOTHeaderInput.RowCount = 4;
            gtlpKOTHeaderInput.RowStyles.Add(new RowStyle());
            gtlpKOTHeaderInput.RowStyles.Add(new RowStyle());
            gtlpKOTHeaderInput.RowStyles.Add(new RowStyle());
            gtlpKOTHeaderInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            gtlpKOTHeaderInput.ShadowOffSet = 3;
            gtlpKOTHeaderInput.Size = new System.Drawing.Size(639, 113);
            gtlpKOTHeaderInput.TabIndex = 0;

            this.rcmbWaiter.AutoLayoutPersistChange = true;
            this.rcmbWaiter.AutoSearchEnabled = true;
            this.rcmbWaiter.BorderStyle = BorderStyle.None;
            this.rcmbWaiter.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbWaiter.DefaultInvisibleColumns")));
            this.rcmbWaiter.Dock = DockStyle.Fill;
            this.rcmbWaiter.Field1WidthSize = 40F;
            this.rcmbWaiter.Field2WidthSize = 60F;
            this.rcmbWaiter.Field3WidthSize = 0F;
            this.rcmbWaiter.Location = new System.Drawing.Point(414, 60);
            this.rcmbWaiter.Margin = new Padding(2, 3, 2, 3);
            this.rcmbWaiter.Name = "rcmbWaiter";
            this.rcmbWaiter.Padding = new Padding(1);
            this.rcmbWaiter.ShowDetailsButton = false;
            this.rcmbWaiter.ShowInsertButton = false;
            this.rcmbWaiter.Size = new System.Drawing.Size(215, 21);
            this.rcmbWaiter.TabIndex = 11;
            this.rcmbWaiter.TagObject = null;
            this.rcmbWaiter.Text2 = "Not Applicable";
            this.rcmbWaiter.Text3 = "0";
            this.rcmbWaiter.TotalFieldsVisible = 2;
            this.rcmbWaiter.RComboBoxOptionsButtonClick += new EventHandler(rcmbWaiter_RComboBoxOptionsButtonClick);
            this.rcmbWaiter.RComboBoxListSelected += new EventHandler(rcmbWaiter_RComboBoxListSelected);
            this.rcmbWaiter.KeyDown += new KeyEventHandler(rcmbWaiter_KeyDown);

            this.lblWaiter.AutoSize = true;
            this.lblWaiter.BackColor = System.Drawing.Color.Transparent;
            this.lblWaiter.Dock = DockStyle.Fill;
            this.lblWaiter.Location = new System.Drawing.Point(372, 57);
            this.lblWaiter.Margin = new Padding(2, 0, 2, 0);
            this.lblWaiter.Name = "lblWaiter";
            this.lblWaiter.Size = new System.Drawing.Size(38, 27);
            this.lblWaiter.TabIndex = 10;
            this.lblWaiter.Text = "&Waiter";
            this.lblWaiter.TextAlign = ContentAlignment.MiddleLeft;

            this.lblKOTDate.AutoSize = true;
            this.lblKOTDate.BackColor = System.Drawing.Color.Transparent;
            this.lblKOTDate.Dock = DockStyle.Fill;
            this.lblKOTDate.Location = new System.Drawing.Point(4, 3);
            this.lblKOTDate.Margin = new Padding(2, 0, 2, 0);
            this.lblKOTDate.Name = "lblKOTDate";
            this.lblKOTDate.Size = new System.Drawing.Size(73, 27);
            this.lblKOTDate.TabIndex = 0;
            this.lblKOTDate.Text = "&Date";
            this.lblKOTDate.TextAlign = ContentAlignment.MiddleLeft;

            gtlpKOTHeaderInput.SetColumnSpan(this.cmbServicePlace, 3);
            this.cmbServicePlace.Dock = DockStyle.Fill;
            this.cmbServicePlace.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbServicePlace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbServicePlace.FormattingEnabled = true;
            this.cmbServicePlace.Location = new System.Drawing.Point(81, 33);
            this.cmbServicePlace.Margin = new Padding(2, 3, 2, 3);
            this.cmbServicePlace.Name = "cmbServicePlace";
            this.cmbServicePlace.Size = new System.Drawing.Size(254, 21);
            this.cmbServicePlace.TabIndex = 7;
            this.cmbServicePlace.SelectedIndexChanged += new EventHandler(cmbServicePlace_SelectedIndexChanged);
            this.cmbServicePlace.KeyDown += new KeyEventHandler(KBOTGenerateTabControlMoveFocusNext);
            this.cmbServicePlace.Leave += new EventHandler(cmbServicePlace_Leave);

            this.cmbProductGroup.Dock = DockStyle.Fill;
            this.cmbProductGroup.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbProductGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProductGroup.FormattingEnabled = true;
            this.cmbProductGroup.Location = new System.Drawing.Point(414, 6);
            this.cmbProductGroup.Margin = new Padding(2, 3, 2, 3);
            this.cmbProductGroup.Name = "cmbProductGroup";
            this.cmbProductGroup.Size = new System.Drawing.Size(215, 21);
            this.cmbProductGroup.TabIndex = 5;
            this.cmbProductGroup.KeyDown += new KeyEventHandler(cmbProductGroup_KeyDown);
            this.cmbProductGroup.Leave += new EventHandler(cmbProductGroup_Leave);

            this.lblTitleTotalBarServicePlace.AutoSize = true;
            this.lblTitleTotalBarServicePlace.BackColor = System.Drawing.Color.Transparent;
            this.lblTitleTotalBarServicePlace.Dock = DockStyle.Fill;
            this.lblTitleTotalBarServicePlace.Location = new System.Drawing.Point(4, 30);
            this.lblTitleTotalBarServicePlace.Margin = new Padding(2, 0, 2, 0);
            this.lblTitleTotalBarServicePlace.Name = "lblTitleTotalBarServicePlace";
            this.lblTitleTotalBarServicePlace.Size = new System.Drawing.Size(73, 27);
            this.lblTitleTotalBarServicePlace.TabIndex = 6;
            this.lblTitleTotalBarServicePlace.Text = "Ser&vice";
            this.lblTitleTotalBarServicePlace.TextAlign = ContentAlignment.MiddleLeft;

            this.lblProductGrop.AutoSize = true;
            this.lblProductGrop.BackColor = System.Drawing.Color.Transparent;
            this.lblProductGrop.Dock = DockStyle.Fill;
            this.lblProductGrop.Location = new System.Drawing.Point(372, 3);
            this.lblProductGrop.Margin = new Padding(2, 0, 2, 0);
            this.lblProductGrop.Name = "lblProductGrop";
            this.lblProductGrop.Size = new System.Drawing.Size(38, 27);
            this.lblProductGrop.TabIndex = 4;
            this.lblProductGrop.Text = "&Group";
            this.lblProductGrop.TextAlign = ContentAlignment.MiddleLeft;

            this.txtKBOTSL.BackColor = SystemColors.Window;
            this.txtKBOTSL.Location = new System.Drawing.Point(265, 6);
            this.txtKBOTSL.Margin = new Padding(2, 3, 2, 3);
            this.txtKBOTSL.MaxLength = 30;
            this.txtKBOTSL.Name = "txtKBOTSL";
            this.txtKBOTSL.ReadOnly = true;
            this.txtKBOTSL.Size = new System.Drawing.Size(70, 20);
            this.txtKBOTSL.TabIndex = 3;
            this.txtKBOTSL.TextAlign = HorizontalAlignment.Right;
            this.txtKBOTSL.KeyDown += new KeyEventHandler(txtKBOTSL_KeyDown);

            this.dtpKBOTDate.CustomFormat = "dd/MM/yyyy";
            this.dtpKBOTDate.Dock = DockStyle.Fill;
            this.dtpKBOTDate.Format = DateTimePickerFormat.Custom;
            this.dtpKBOTDate.Location = new System.Drawing.Point(81, 6);
            this.dtpKBOTDate.Margin = new Padding(2, 3, 2, 3);
            this.dtpKBOTDate.MinimumSize = new System.Drawing.Size(95, 20);
            this.dtpKBOTDate.Name = "dtpKBOTDate";
            this.dtpKBOTDate.Size = new System.Drawing.Size(96, 20);
            this.dtpKBOTDate.TabIndex = 1;
            this.dtpKBOTDate.Value = new System.DateTime(2013, 6, 19, 19, 53, 32, 302);
            this.dtpKBOTDate.ValueChanged += new EventHandler(dtpKBOTDate_ValueChanged);
            this.dtpKBOTDate.KeyDown += new KeyEventHandler(dtpKBOTDate_KeyDown);
            this.dtpKBOTDate.Leave += new EventHandler(dtpKBOTDate_Leave);

            this.lblKOTSL.AutoSize = true;
            this.lblKOTSL.BackColor = System.Drawing.Color.Transparent;
            this.lblKOTSL.Dock = DockStyle.Fill;
            this.lblKOTSL.Location = new System.Drawing.Point(181, 3);
            this.lblKOTSL.Margin = new Padding(2, 0, 2, 0);
            this.lblKOTSL.Name = "lblKOTSL";
            this.lblKOTSL.Size = new System.Drawing.Size(80, 27);
            this.lblKOTSL.TabIndex = 2;
            this.lblKOTSL.Text = "Sl. &No.";
            this.lblKOTSL.TextAlign = ContentAlignment.MiddleRight;

            gtlpKOTHeaderInput.SetColumnSpan(this.cmbTableRef, 3);
            this.cmbTableRef.Dock = DockStyle.Fill;
            this.cmbTableRef.FormattingEnabled = true;
            this.cmbTableRef.Location = new System.Drawing.Point(81, 60);
            this.cmbTableRef.Margin = new Padding(2, 3, 2, 3);
            this.cmbTableRef.MaxLength = 30;
            this.cmbTableRef.Name = "cmbTableRef";
            this.cmbTableRef.Size = new System.Drawing.Size(254, 21);
            this.cmbTableRef.TabIndex = 9;
            this.cmbTableRef.Enter += new EventHandler(cmbTableRef_Enter);
            this.cmbTableRef.KeyDown += new KeyEventHandler(cmbTableRef_KeyDown);
            this.cmbTableRef.Leave += new EventHandler(cmbTableRef_Leave);

            this.lblTableRef.AutoSize = true;
            this.lblTableRef.BackColor = System.Drawing.Color.Transparent;
            this.lblTableRef.Dock = DockStyle.Fill;
            this.lblTableRef.Location = new System.Drawing.Point(4, 57);
            this.lblTableRef.Margin = new Padding(2, 0, 2, 0);
            this.lblTableRef.Name = "lblTableRef";
            this.lblTableRef.Size = new System.Drawing.Size(73, 27);
            this.lblTableRef.TabIndex = 8;
            this.lblTableRef.Text = "&Table / Room";
            this.lblTableRef.TextAlign = ContentAlignment.MiddleLeft;

            this.lblRoomGuestIdentityValue.BackColor = System.Drawing.Color.Transparent;
            this.lblRoomGuestIdentityValue.BorderStyle = BorderStyle.Fixed3D;
            gtlpKOTHeaderInput.SetColumnSpan(this.lblRoomGuestIdentityValue, 6);
            this.lblRoomGuestIdentityValue.Dock = DockStyle.Fill;
            this.lblRoomGuestIdentityValue.Location = new System.Drawing.Point(82, 84);
            this.lblRoomGuestIdentityValue.Name = "lblRoomGuestIdentityValue";
            this.lblRoomGuestIdentityValue.Size = new System.Drawing.Size(546, 20);
            this.lblRoomGuestIdentityValue.TabIndex = 12;
            this.lblRoomGuestIdentityValue.Text = "Running Table...";
            this.lblRoomGuestIdentityValue.TextAlign = ContentAlignment.MiddleLeft;

            #endregion


            #region gtlpKOTRowInput


            gtlpKOTRowInput.ColumnCount = 7;
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTRowInput.ColumnStyles.Add(new ColumnStyle());
            gtlpKOTRowInput.Controls.Add(this.cmdAddItem, 6, 1);
            gtlpKOTRowInput.Controls.Add(this.lblProdSelSL, 0, 0);
            gtlpKOTRowInput.Controls.Add(this.numAmount, 5, 1);
            gtlpKOTRowInput.Controls.Add(this.rcmbProducts, 1, 1);
            gtlpKOTRowInput.Controls.Add(this.lblProdSelAmount, 5, 0);
            gtlpKOTRowInput.Controls.Add(this.numRate, 4, 1);
            gtlpKOTRowInput.Controls.Add(this.txtSL, 0, 1);
            gtlpKOTRowInput.Controls.Add(this.cmbUnit, 3, 1);
            gtlpKOTRowInput.Controls.Add(this.lblProdSelRate, 4, 0);
            gtlpKOTRowInput.Controls.Add(this.lblProdSelProductRef, 1, 0);
            gtlpKOTRowInput.Controls.Add(this.numQty, 2, 1);
            gtlpKOTRowInput.Controls.Add(this.lblProdSelQty, 2, 0);
            gtlpKOTRowInput.Controls.Add(this.lblProdSelUnit, 3, 0);
            gtlpKOTRowInput.Dock = DockStyle.Fill;
            gtlpKOTRowInput.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            gtlpKOTRowInput.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            gtlpKOTRowInput.Image = null;
            gtlpKOTRowInput.ImageLocation = new System.Drawing.Point(4, 4);
            gtlpKOTRowInput.Location = new System.Drawing.Point(2, 122);
            gtlpKOTRowInput.Margin = new Padding(2, 3, 2, 3);
            gtlpKOTRowInput.Name = "gtlpKOTRowInput";
            gtlpKOTRowInput.Padding = new Padding(2, 3, 8, 12);
            gtlpKOTRowInput.RowCount = 2;
            gtlpKOTRowInput.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            gtlpKOTRowInput.RowStyles.Add(new RowStyle());
            gtlpKOTRowInput.ShadowOffSet = 3;
            gtlpKOTRowInput.Size = new System.Drawing.Size(639, 55);
            gtlpKOTRowInput.TabIndex = 1;

            this.cmdAddItem.Image = Resources.Add;
            this.cmdAddItem.Location = new System.Drawing.Point(606, 16);
            this.cmdAddItem.Margin = new Padding(0, 0, 0, 0);
            this.cmdAddItem.Name = "cmdAddItem";
            this.cmdAddItem.Size = new System.Drawing.Size(25, 25);
            this.cmdAddItem.TabIndex = 12;
            this.cmdAddItem.UseVisualStyleBackColor = true;
            this.cmdAddItem.Click += new EventHandler(cmdAddItem_Click);

            this.lblProdSelSL.AutoSize = true;
            this.lblProdSelSL.BackColor = System.Drawing.Color.Transparent;
            this.lblProdSelSL.Dock = DockStyle.Fill;
            this.lblProdSelSL.Location = new System.Drawing.Point(4, 3);
            this.lblProdSelSL.Margin = new Padding(2, 0, 2, 0);
            this.lblProdSelSL.Name = "lblProdSelSL";
            this.lblProdSelSL.Size = new System.Drawing.Size(30, 13);
            this.lblProdSelSL.TabIndex = 0;
            this.lblProdSelSL.Text = "SL";
            this.lblProdSelSL.TextAlign = ContentAlignment.MiddleLeft;

            this.numAmount.BackColor = SystemColors.Window;
            this.numAmount.DefaultDecimalPlace = 2;
            this.numAmount.DefaultValueOnLeaveEmpty = "0.00";
            this.numAmount.Dock = DockStyle.Fill;
            this.numAmount.ReadOnly = true;
            this.numAmount.Location = new System.Drawing.Point(484, 19);
            this.numAmount.Margin = new Padding(2, 3, 2, 3);
            this.numAmount.MaxLength = 10;
            this.numAmount.Name = "numAmount";
            this.numAmount.Size = new System.Drawing.Size(120, 20);
            this.numAmount.TabIndex = 11;
            this.numAmount.Text = "0.00";
            this.numAmount.TextAlign = HorizontalAlignment.Right;
            this.numAmount.KeyDown += new KeyEventHandler(numAmount_KeyDown);
            this.numAmount.Leave += new EventHandler(numAmount_Leave);

            this.rcmbProducts.AutoLayoutPersistChange = true;
            this.rcmbProducts.AutoSearchEnabled = true;
            this.rcmbProducts.BorderStyle = BorderStyle.None;
            this.rcmbProducts.DefaultInvisibleColumns = ((List<int>)(resources.GetObject("rcmbProducts.DefaultInvisibleColumns")));
            this.rcmbProducts.Dock = DockStyle.Fill;
            this.rcmbProducts.Location = new System.Drawing.Point(38, 19);
            this.rcmbProducts.Margin = new Padding(2, 3, 2, 3);
            this.rcmbProducts.Name = "rcmbProducts";
            this.rcmbProducts.Padding = new Padding(1);
            this.rcmbProducts.ShowDetailsButton = false;
            this.rcmbProducts.ShowInsertButton = false;
            this.rcmbProducts.Size = new System.Drawing.Size(196, 21);
            this.rcmbProducts.TabIndex = 3;
            this.rcmbProducts.Tag = "false";
            this.rcmbProducts.TagObject = null;
            this.rcmbProducts.TotalFieldsVisible = 1;
            this.rcmbProducts.VirtualMode = true;
            this.rcmbProducts.RComboBoxOptionsButtonClick += new EventHandler(rcmbProducts_RComboBoxOptionsButtonClick);
            this.rcmbProducts.RComboBoxListSelected += new EventHandler(rcmbProducts_RComboBoxListSelected);
            this.rcmbProducts.RComboBoxVirtualDataGridViewSearch += new EventHandler<VirtualGridViewSearchEventArgs>(rcmbProducts_RComboBoxVirtualDataGridViewSearch);
            this.rcmbProducts.KeyDown += new KeyEventHandler(rcmbProducts_KeyDown);

            this.lblProdSelAmount.AutoSize = true;
            this.lblProdSelAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblProdSelAmount.Dock = DockStyle.Fill;
            this.lblProdSelAmount.Location = new System.Drawing.Point(484, 3);
            this.lblProdSelAmount.Margin = new Padding(2, 0, 2, 0);
            this.lblProdSelAmount.Name = "lblProdSelAmount";
            this.lblProdSelAmount.Size = new System.Drawing.Size(120, 13);
            this.lblProdSelAmount.TabIndex = 10;
            this.lblProdSelAmount.Text = "&Amount";
            this.lblProdSelAmount.TextAlign = ContentAlignment.MiddleLeft;

            this.numRate.BackColor = SystemColors.Window;
            this.numRate.DefaultDecimalPlace = 2;
            this.numRate.DefaultValueOnLeaveEmpty = "0.00";
            this.numRate.Dock = DockStyle.Fill;
            this.numRate.ReadOnly = true;
            this.numRate.Location = new System.Drawing.Point(380, 19);
            this.numRate.Margin = new Padding(2, 3, 2, 3);
            this.numRate.MaxLength = 10;
            this.numRate.Name = "numRate";
            this.numRate.Size = new System.Drawing.Size(100, 20);
            this.numRate.TabIndex = 9;
            this.numRate.Text = "0.00";
            this.numRate.TextAlign = HorizontalAlignment.Right;
            this.numRate.KeyDown += new KeyEventHandler(numRate_KeyDown);
            this.numRate.Leave += new EventHandler(numRate_Leave);

            this.txtSL.BackColor = SystemColors.Window;
            this.txtSL.Dock = DockStyle.Fill;
            this.txtSL.Location = new System.Drawing.Point(4, 19);
            this.txtSL.Margin = new Padding(2, 3, 2, 3);
            this.txtSL.Name = "txtSL";
            this.txtSL.ReadOnly = true;
            this.txtSL.Size = new System.Drawing.Size(30, 20);
            this.txtSL.TabIndex = 1;
            this.txtSL.Text = "1";
            this.txtSL.TextAlign = HorizontalAlignment.Right;
            this.txtSL.KeyDown += new KeyEventHandler(txtSL_KeyDown);

            this.cmbUnit.Dock = DockStyle.Fill;
            this.cmbUnit.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbUnit.FormattingEnabled = true;
            this.cmbUnit.Location = new System.Drawing.Point(296, 19);
            this.cmbUnit.Margin = new Padding(2, 3, 2, 3);
            this.cmbUnit.Name = "cmbUnit";
            this.cmbUnit.Size = new System.Drawing.Size(80, 21);
            this.cmbUnit.TabIndex = 7;
            this.cmbUnit.KeyDown += new KeyEventHandler(cmbUnit_KeyDown);

            this.lblProdSelRate.AutoSize = true;
            this.lblProdSelRate.BackColor = System.Drawing.Color.Transparent;
            this.lblProdSelRate.Dock = DockStyle.Fill;
            this.lblProdSelRate.Location = new System.Drawing.Point(380, 3);
            this.lblProdSelRate.Margin = new Padding(2, 0, 2, 0);
            this.lblProdSelRate.Name = "lblProdSelRate";
            this.lblProdSelRate.Size = new System.Drawing.Size(100, 13);
            this.lblProdSelRate.TabIndex = 8;
            this.lblProdSelRate.Text = "&Rate";
            this.lblProdSelRate.TextAlign = ContentAlignment.MiddleLeft;

            this.lblProdSelProductRef.BackColor = System.Drawing.Color.Transparent;
            this.lblProdSelProductRef.Dock = DockStyle.Fill;
            this.lblProdSelProductRef.Location = new System.Drawing.Point(38, 3);
            this.lblProdSelProductRef.Margin = new Padding(2, 0, 2, 0);
            this.lblProdSelProductRef.Name = "lblProdSelProductRef";
            this.lblProdSelProductRef.Size = new System.Drawing.Size(196, 13);
            this.lblProdSelProductRef.TabIndex = 2;
            this.lblProdSelProductRef.Text = "Pr&oduct";
            this.lblProdSelProductRef.TextAlign = ContentAlignment.MiddleLeft;

            this.numQty.AllowNegativeValue = true;
            this.numQty.DefaultValueOnLeaveEmpty = "1";
            this.numQty.Dock = DockStyle.Fill;
            this.numQty.Location = new System.Drawing.Point(238, 19);
            this.numQty.Margin = new Padding(2, 3, 2, 3);
            this.numQty.MaxLength = 10;
            this.numQty.Name = "numQty";
            this.numQty.Size = new System.Drawing.Size(54, 20);
            this.numQty.TabIndex = 5;
            this.numQty.Text = "1";
            this.numQty.TextAlign = HorizontalAlignment.Right;
            this.numQty.KeyDown += new KeyEventHandler(numQty_KeyDown);
            this.numQty.Leave += new EventHandler(numQty_Leave);

            this.lblProdSelQty.AutoSize = true;
            this.lblProdSelQty.BackColor = System.Drawing.Color.Transparent;
            this.lblProdSelQty.Dock = DockStyle.Fill;
            this.lblProdSelQty.Location = new System.Drawing.Point(238, 3);
            this.lblProdSelQty.Margin = new Padding(2, 0, 2, 0);
            this.lblProdSelQty.Name = "lblProdSelQty";
            this.lblProdSelQty.Size = new System.Drawing.Size(54, 13);
            this.lblProdSelQty.TabIndex = 4;
            this.lblProdSelQty.Text = "&Qty.";
            this.lblProdSelQty.TextAlign = ContentAlignment.MiddleLeft;

            this.lblProdSelUnit.AutoSize = true;
            this.lblProdSelUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblProdSelUnit.Dock = DockStyle.Fill;
            this.lblProdSelUnit.Location = new System.Drawing.Point(296, 3);
            this.lblProdSelUnit.Margin = new Padding(2, 0, 2, 0);
            this.lblProdSelUnit.Name = "lblProdSelUnit";
            this.lblProdSelUnit.Size = new System.Drawing.Size(80, 13);
            this.lblProdSelUnit.TabIndex = 6;
            this.lblProdSelUnit.Text = "&Unit";
            this.lblProdSelUnit.TextAlign = ContentAlignment.MiddleLeft;

            #endregion


            #region tbpBillGen


            this.tbpBillGen.BackColor = SystemColors.Control;
            this.tbpBillGen.Controls.Add(this.tlpBillGenerate);
            this.tbpBillGen.Location = new System.Drawing.Point(4, 22);
            this.tbpBillGen.Margin = new Padding(2, 3, 2, 3);
            this.tbpBillGen.Name = "tbpBillGen";
            this.tbpBillGen.Padding = new Padding(2, 3, 2, 3);
            this.tbpBillGen.Size = new System.Drawing.Size(647, 568);
            this.tbpBillGen.TabIndex = 1;
            this.tbpBillGen.Text = "    Bill Generate   [F7]";

            this.tlpBillGenerate.ColumnCount = 1;
            this.tlpBillGenerate.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBillGenerate.Controls.Add(this.gtlpCashDiscount, 0, 4);
            this.tlpBillGenerate.Controls.Add(this.gtlpBillGenHeaderInput, 0, 0);
            this.tlpBillGenerate.Controls.Add(this.gtlpAutoRoundOff, 0, 7);
            this.tlpBillGenerate.Controls.Add(this.dgvTermDetails, 0, 6);
            this.tlpBillGenerate.Controls.Add(this.gtlpInfoBalance, 0, 8);
            this.tlpBillGenerate.Controls.Add(this.dgvBillGenData, 0, 3);
            this.tlpBillGenerate.Controls.Add(this.gtlpAdditionalPartyData, 0, 2);
            this.tlpBillGenerate.Controls.Add(this.gtlpRemarks, 0, 1);
            this.tlpBillGenerate.Controls.Add(this.tlpTermHeader, 0, 5);
            this.tlpBillGenerate.Controls.Add(this.gtlpBillGenFooter, 0, 9);
            this.tlpBillGenerate.Dock = DockStyle.Fill;
            this.tlpBillGenerate.Location = new System.Drawing.Point(2, 3);
            this.tlpBillGenerate.Margin = new Padding(2, 3, 2, 3);
            this.tlpBillGenerate.Name = "tlpBillGenerate";
            this.tlpBillGenerate.RowCount = 10;
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBillGenerate.Size = new System.Drawing.Size(643, 562);
            this.tlpBillGenerate.TabIndex = 0;


            #region gtlpCashDiscount

            gtlpCashDiscount.ColumnCount = 4;
            gtlpCashDiscount.ColumnStyles.Add(new ColumnStyle());
            gtlpCashDiscount.ColumnStyles.Add(new ColumnStyle());
            gtlpCashDiscount.ColumnStyles.Add(new ColumnStyle());
            gtlpCashDiscount.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            gtlpCashDiscount.Controls.Add(this.label6, 0, 0);
            gtlpCashDiscount.Controls.Add(this.lblCashDiscPercentSign, 2, 0);
            gtlpCashDiscount.Controls.Add(this.numCashDiscPercent, 1, 0);
            gtlpCashDiscount.Dock = DockStyle.Fill;
            gtlpCashDiscount.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            gtlpCashDiscount.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            gtlpCashDiscount.Image = null;
            gtlpCashDiscount.ImageLocation = new System.Drawing.Point(4, 4);
            gtlpCashDiscount.Location = new System.Drawing.Point(2, 282);
            gtlpCashDiscount.Margin = new Padding(2, 3, 2, 3);
            gtlpCashDiscount.Name = "gtlpCashDiscount";
            gtlpCashDiscount.Padding = new Padding(2, 3, 8, 9);
            gtlpCashDiscount.RowCount = 1;
            gtlpCashDiscount.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            gtlpCashDiscount.ShadowOffSet = 3;
            gtlpCashDiscount.Size = new System.Drawing.Size(639, 40);
            gtlpCashDiscount.TabIndex = 4;


            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Dock = DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(4, 3);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "Cash Discount";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;

            this.lblCashDiscPercentSign.AutoSize = true;
            this.lblCashDiscPercentSign.BackColor = System.Drawing.Color.Transparent;
            this.lblCashDiscPercentSign.Dock = DockStyle.Fill;
            this.lblCashDiscPercentSign.Location = new System.Drawing.Point(192, 3);
            this.lblCashDiscPercentSign.Margin = new Padding(2, 0, 2, 0);
            this.lblCashDiscPercentSign.Name = "lblCashDiscPercentSign";
            this.lblCashDiscPercentSign.Padding = new Padding(0, 0, 0, 3);
            this.lblCashDiscPercentSign.Size = new System.Drawing.Size(15, 28);
            this.lblCashDiscPercentSign.TabIndex = 2;
            this.lblCashDiscPercentSign.Text = "%";
            this.lblCashDiscPercentSign.TextAlign = ContentAlignment.MiddleLeft;

            this.numCashDiscPercent.DefaultDecimalPlace = 2;
            this.numCashDiscPercent.DefaultValueOnLeaveEmpty = "0.00";
            this.numCashDiscPercent.Dock = DockStyle.Fill;
            this.numCashDiscPercent.Location = new System.Drawing.Point(84, 6);
            this.numCashDiscPercent.Margin = new Padding(2, 3, 2, 3);
            this.numCashDiscPercent.MaxLength = 6;
            this.numCashDiscPercent.Name = "numCashDiscPercent";
            this.numCashDiscPercent.Size = new System.Drawing.Size(104, 20);
            this.numCashDiscPercent.TabIndex = 1;
            this.numCashDiscPercent.Text = "0.00";
            this.numCashDiscPercent.TextAlign = HorizontalAlignment.Right;
            this.numCashDiscPercent.KeyDown += new KeyEventHandler(numCashDiscPercent_KeyDown);
            this.numCashDiscPercent.Leave += new EventHandler(numCashDiscPercent_Leave);

            #endregion


            #region gtlpBillGenHeaderInput

            gtlpBillGenHeaderInput.ColumnCount = 5;
            gtlpBillGenHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpBillGenHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpBillGenHeaderInput.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            gtlpBillGenHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpBillGenHeaderInput.ColumnStyles.Add(new ColumnStyle());
            gtlpBillGenHeaderInput.Controls.Add(this.lblBillShowNo, 3, 1);
            gtlpBillGenHeaderInput.Controls.Add(this.txtSaleDocShowNo, 4, 1);
            gtlpBillGenHeaderInput.Controls.Add(this.dtpBillGenDate, 4, 0);
            gtlpBillGenHeaderInput.Controls.Add(this.lblPartyLedger, 0, 0);
            gtlpBillGenHeaderInput.Controls.Add(this.rcmbPartyLedger, 1, 0);
            gtlpBillGenHeaderInput.Controls.Add(this.lblBillGenTableRef, 0, 1);
            gtlpBillGenHeaderInput.Controls.Add(this.lblBillDate, 3, 0);
            gtlpBillGenHeaderInput.Controls.Add(this.cmbTableRefBilling, 1, 1);
            gtlpBillGenHeaderInput.Dock = DockStyle.Fill;
            gtlpBillGenHeaderInput.GradientEndColor = System.Drawing.SystemColors.ControlLight;
            gtlpBillGenHeaderInput.GradientStartColor = System.Drawing.SystemColors.ControlLightLight;
            gtlpBillGenHeaderInput.Image = null;
            gtlpBillGenHeaderInput.ImageLocation = new System.Drawing.Point(4, 4);
            gtlpBillGenHeaderInput.Location = new System.Drawing.Point(2, 3);
            gtlpBillGenHeaderInput.Margin = new Padding(2, 3, 2, 3);
            gtlpBillGenHeaderInput.Name = "gtlpBillGenHeaderInput";
            gtlpBillGenHeaderInput.Padding = new Padding(2, 3, 8, 9);
            gtlpBillGenHeaderInput.RowCount = 2;
            gtlpBillGenHeaderInput.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            gtlpBillGenHeaderInput.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            gtlpBillGenHeaderInput.ShadowOffSet = 3;
            gtlpBillGenHeaderInput.Size = new System.Drawing.Size(639, 66);
            gtlpBillGenHeaderInput.TabIndex = 0;


            this.lblBillShowNo.AutoSize = true;
            this.lblBillShowNo.BackColor = System.Drawing.Color.Transparent;
            this.lblBillShowNo.Dock = DockStyle.Fill;
            this.lblBillShowNo.Location = new System.Drawing.Point(483, 30);
            this.lblBillShowNo.Margin = new Padding(2, 0, 2, 0);
            this.lblBillShowNo.Name = "lblBillShowNo";
            this.lblBillShowNo.Size = new System.Drawing.Size(40, 27);
            this.lblBillShowNo.TabIndex = 6;
            this.lblBillShowNo.Text = "Bill &No.";
            this.lblBillShowNo.TextAlign = ContentAlignment.MiddleLeft;

            this.txtSaleDocShowNo.BackColor = SystemColors.Window;
            this.txtSaleDocShowNo.Dock = DockStyle.Fill;
            this.txtSaleDocShowNo.Location = new System.Drawing.Point(527, 33);
            this.txtSaleDocShowNo.Margin = new Padding(2, 3, 2, 3);
            this.txtSaleDocShowNo.MaxLength = 30;
            this.txtSaleDocShowNo.Name = "txtSaleDocShowNo";
            this.txtSaleDocShowNo.ReadOnly = true;
            this.txtSaleDocShowNo.Size = new System.Drawing.Size(102, 20);
            this.txtSaleDocShowNo.TabIndex = 7;
            this.txtSaleDocShowNo.TextAlign = HorizontalAlignment.Right;
            this.txtSaleDocShowNo.KeyDown += new KeyEventHandler(BillGenerateTabControlMoveFocusNext);

            this.dtpBillGenDate.CustomFormat = "dd/MM/yyyy";
            this.dtpBillGenDate.Dock = DockStyle.Fill;
            this.dtpBillGenDate.Format = DateTimePickerFormat.Custom;

            #endregion

            #endregion
        }


        #endregion
    }
}
