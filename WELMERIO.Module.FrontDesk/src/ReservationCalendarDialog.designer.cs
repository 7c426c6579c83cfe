namespace WELMERIO.Module.FrontDesk
{
    partial class ReservationCalendarDialog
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvCalendar = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.gtlpTop = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.label78 = new System.Windows.Forms.Label();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.tlpLegend = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.lblLegendVacantCaption = new System.Windows.Forms.Label();
            this.lblLegendVacantBox = new System.Windows.Forms.Label();
            this.lblLegendBookedCaption = new System.Windows.Forms.Label();
            this.lblLegendBookedBox = new System.Windows.Forms.Label();
            this.gtlpDetails = new WELMERIO.Controls.Extended.GradientTLP(this.components);
            this.tlpInputRoomName = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.cmdShowReservationByRoomName = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label11 = new System.Windows.Forms.Label();
            this.txtRoomNameInput = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtRoomName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtRoomNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtAddress = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label7 = new System.Windows.Forms.Label();
            this.txtContactNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDate = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtResvNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGRCNo = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.txtGuestName = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.tlpInputRoomNo = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
            this.numRoomNumberInput = new WELMERIO.Controls.Extended.NumberBox();
            this.cmdShowReservationByRoomNo = new WELMERIO.Controls.Extended.ButtonExtended();
            this.label8 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.bgwLoad = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalendar)).BeginInit();
            this.tlpBase.SuspendLayout();
            this.gtlpTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.tlpLegend.SuspendLayout();
            this.gtlpDetails.SuspendLayout();
            this.tlpInputRoomName.SuspendLayout();
            this.tlpInputRoomNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvCalendar
            // 
            this.dgvCalendar.AllowUserToAddRows = false;
            this.dgvCalendar.AllowUserToDeleteRows = false;
            this.dgvCalendar.AllowUserToResizeColumns = false;
            this.dgvCalendar.AllowUserToResizeRows = false;
            this.dgvCalendar.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCalendar.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvCalendar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCalendar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.BottomRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvCalendar.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCalendar.Location = new System.Drawing.Point(67, 56);
            this.dgvCalendar.MultiSelect = false;
            this.dgvCalendar.Name = "dgvCalendar";
            this.dgvCalendar.ReadOnly = true;
            this.dgvCalendar.RowHeadersVisible = false;
            this.dgvCalendar.RowTemplate.Height = 36;
            this.dgvCalendar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCalendar.Size = new System.Drawing.Size(640, 493);
            this.dgvCalendar.TabIndex = 0;
            this.dgvCalendar.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalendar_CellClick);
            this.dgvCalendar.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalendar_CellDoubleClick);
            this.dgvCalendar.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCalendar_CellEnter);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Mon\r\n";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Tue\r\n";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Wed\r\n";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Thu\r\n";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Fri\r\n";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Sat\r\n";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "Sun\r\n";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Mon\r\n";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Tue\r\n";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Wed\r\n";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Thu\r\n";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Fri\r\n";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "Sat\r\n";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "Sun\r\n";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tlpBase
            // 
            this.tlpBase.ColumnCount = 5;
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 286F));
            this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.Controls.Add(this.gtlpTop, 2, 1);
            this.tlpBase.Controls.Add(this.panBottom, 0, 5);
            this.tlpBase.Controls.Add(this.dgvCalendar, 2, 3);
            this.tlpBase.Controls.Add(this.tlpLegend, 1, 3);
            this.tlpBase.Controls.Add(this.gtlpDetails, 3, 3);
            this.tlpBase.Controls.Add(this.label12, 2, 2);
            this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpBase.Location = new System.Drawing.Point(0, 0);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 6;
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBase.Size = new System.Drawing.Size(1004, 593);
            this.tlpBase.TabIndex = 0;
            // 
            // gtlpTop
            // 
            this.gtlpTop.ColumnCount = 3;
            this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.gtlpTop.Controls.Add(this.label78, 1, 0);
            this.gtlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpTop.Image = null;
            this.gtlpTop.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpTop.Location = new System.Drawing.Point(67, 8);
            this.gtlpTop.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gtlpTop.Name = "gtlpTop";
            this.gtlpTop.RowCount = 1;
            this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpTop.ShadowOffSet = 0;
            this.gtlpTop.Size = new System.Drawing.Size(640, 26);
            this.gtlpTop.TabIndex = 4;
            // 
            // label78
            // 
            this.label78.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label78.AutoSize = true;
            this.label78.BackColor = System.Drawing.Color.Transparent;
            this.label78.Location = new System.Drawing.Point(247, 6);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(145, 13);
            this.label78.TabIndex = 0;
            this.label78.Text = "RESERVATION CALENDAR";
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.tlpBase.SetColumnSpan(this.panBottom, 5);
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(3, 560);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(998, 30);
            this.panBottom.TabIndex = 3;
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.Location = new System.Drawing.Point(915, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 25);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // tlpLegend
            // 
            this.tlpLegend.ColumnCount = 1;
            this.tlpLegend.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLegend.Controls.Add(this.lblLegendVacantCaption, 0, 1);
            this.tlpLegend.Controls.Add(this.lblLegendVacantBox, 0, 2);
            this.tlpLegend.Controls.Add(this.lblLegendBookedCaption, 0, 4);
            this.tlpLegend.Controls.Add(this.lblLegendBookedBox, 0, 5);
            this.tlpLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLegend.Location = new System.Drawing.Point(11, 56);
            this.tlpLegend.Name = "tlpLegend";
            this.tlpLegend.RowCount = 7;
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLegend.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpLegend.Size = new System.Drawing.Size(50, 493);
            this.tlpLegend.TabIndex = 1;
            // 
            // lblLegendVacantCaption
            // 
            this.lblLegendVacantCaption.AutoSize = true;
            this.lblLegendVacantCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLegendVacantCaption.Location = new System.Drawing.Point(3, 183);
            this.lblLegendVacantCaption.Name = "lblLegendVacantCaption";
            this.lblLegendVacantCaption.Size = new System.Drawing.Size(44, 13);
            this.lblLegendVacantCaption.TabIndex = 0;
            this.lblLegendVacantCaption.Text = "Vacant";
            this.lblLegendVacantCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLegendVacantBox
            // 
            this.lblLegendVacantBox.BackColor = System.Drawing.SystemColors.Window;
            this.lblLegendVacantBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLegendVacantBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLegendVacantBox.Location = new System.Drawing.Point(3, 196);
            this.lblLegendVacantBox.Name = "lblLegendVacantBox";
            this.lblLegendVacantBox.Size = new System.Drawing.Size(44, 40);
            this.lblLegendVacantBox.TabIndex = 2;
            // 
            // lblLegendBookedCaption
            // 
            this.lblLegendBookedCaption.AutoSize = true;
            this.lblLegendBookedCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLegendBookedCaption.Location = new System.Drawing.Point(3, 256);
            this.lblLegendBookedCaption.Name = "lblLegendBookedCaption";
            this.lblLegendBookedCaption.Size = new System.Drawing.Size(44, 13);
            this.lblLegendBookedCaption.TabIndex = 1;
            this.lblLegendBookedCaption.Text = "Booked";
            this.lblLegendBookedCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLegendBookedBox
            // 
            this.lblLegendBookedBox.BackColor = System.Drawing.Color.Turquoise;
            this.lblLegendBookedBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblLegendBookedBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLegendBookedBox.Location = new System.Drawing.Point(3, 269);
            this.lblLegendBookedBox.Name = "lblLegendBookedBox";
            this.lblLegendBookedBox.Size = new System.Drawing.Size(44, 40);
            this.lblLegendBookedBox.TabIndex = 3;
            // 
            // gtlpDetails
            // 
            this.gtlpDetails.ColumnCount = 1;
            this.gtlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpDetails.Controls.Add(this.tlpInputRoomName, 0, 2);
            this.gtlpDetails.Controls.Add(this.txtRoomName, 0, 8);
            this.gtlpDetails.Controls.Add(this.label10, 0, 7);
            this.gtlpDetails.Controls.Add(this.label9, 0, 5);
            this.gtlpDetails.Controls.Add(this.txtRoomNo, 0, 6);
            this.gtlpDetails.Controls.Add(this.txtAddress, 0, 18);
            this.gtlpDetails.Controls.Add(this.label7, 0, 17);
            this.gtlpDetails.Controls.Add(this.txtContactNo, 0, 16);
            this.gtlpDetails.Controls.Add(this.label1, 0, 0);
            this.gtlpDetails.Controls.Add(this.label4, 0, 9);
            this.gtlpDetails.Controls.Add(this.label6, 0, 11);
            this.gtlpDetails.Controls.Add(this.label2, 0, 3);
            this.gtlpDetails.Controls.Add(this.txtDate, 0, 4);
            this.gtlpDetails.Controls.Add(this.txtResvNo, 0, 10);
            this.gtlpDetails.Controls.Add(this.label3, 0, 13);
            this.gtlpDetails.Controls.Add(this.txtGRCNo, 0, 12);
            this.gtlpDetails.Controls.Add(this.txtGuestName, 0, 14);
            this.gtlpDetails.Controls.Add(this.label5, 0, 15);
            this.gtlpDetails.Controls.Add(this.tlpInputRoomNo, 0, 1);
            this.gtlpDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtlpDetails.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gtlpDetails.Image = null;
            this.gtlpDetails.ImageLocation = new System.Drawing.Point(4, 4);
            this.gtlpDetails.Location = new System.Drawing.Point(713, 56);
            this.gtlpDetails.Name = "gtlpDetails";
            this.gtlpDetails.RowCount = 20;
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.gtlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.gtlpDetails.ShadowOffSet = 0;
            this.gtlpDetails.Size = new System.Drawing.Size(280, 493);
            this.gtlpDetails.TabIndex = 2;
            // 
            // tlpInputRoomName
            // 
            this.tlpInputRoomName.BackColor = System.Drawing.Color.Transparent;
            this.tlpInputRoomName.ColumnCount = 2;
            this.tlpInputRoomName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputRoomName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInputRoomName.Controls.Add(this.cmdShowReservationByRoomName, 1, 1);
            this.tlpInputRoomName.Controls.Add(this.label11, 0, 0);
            this.tlpInputRoomName.Controls.Add(this.txtRoomNameInput, 0, 1);
            this.tlpInputRoomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInputRoomName.Location = new System.Drawing.Point(3, 73);
            this.tlpInputRoomName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpInputRoomName.Name = "tlpInputRoomName";
            this.tlpInputRoomName.RowCount = 2;
            this.tlpInputRoomName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInputRoomName.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputRoomName.Size = new System.Drawing.Size(274, 49);
            this.tlpInputRoomName.TabIndex = 2;
            // 
            // cmdShowReservationByRoomName
            // 
            this.cmdShowReservationByRoomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdShowReservationByRoomName.Location = new System.Drawing.Point(221, 23);
            this.cmdShowReservationByRoomName.Name = "cmdShowReservationByRoomName";
            this.cmdShowReservationByRoomName.Size = new System.Drawing.Size(50, 23);
            this.cmdShowReservationByRoomName.TabIndex = 2;
            this.cmdShowReservationByRoomName.Text = "Show";
            this.cmdShowReservationByRoomName.UseVisualStyleBackColor = true;
            this.cmdShowReservationByRoomName.Click += new System.EventHandler(this.cmdShowReservationByRoomName_Click);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(0, 7);
            this.label11.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(94, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Enter Room Name";
            // 
            // txtRoomNameInput
            // 
            this.txtRoomNameInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRoomNameInput.Location = new System.Drawing.Point(3, 24);
            this.txtRoomNameInput.MaxLength = 20;
            this.txtRoomNameInput.Name = "txtRoomNameInput";
            this.txtRoomNameInput.Size = new System.Drawing.Size(212, 20);
            this.txtRoomNameInput.TabIndex = 1;
            this.txtRoomNameInput.TrimTextOnLeave = true;
            this.txtRoomNameInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRoomNameInput_KeyDown);
            // 
            // txtRoomName
            // 
            this.txtRoomName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRoomName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRoomName.Location = new System.Drawing.Point(6, 241);
            this.txtRoomName.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtRoomName.Name = "txtRoomName";
            this.txtRoomName.ReadOnly = true;
            this.txtRoomName.Size = new System.Drawing.Size(268, 13);
            this.txtRoomName.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(3, 225);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(66, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "Room Name";
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(3, 182);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Room No.";
            // 
            // txtRoomNo
            // 
            this.txtRoomNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRoomNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRoomNo.Location = new System.Drawing.Point(6, 198);
            this.txtRoomNo.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtRoomNo.Name = "txtRoomNo";
            this.txtRoomNo.ReadOnly = true;
            this.txtRoomNo.Size = new System.Drawing.Size(268, 13);
            this.txtRoomNo.TabIndex = 6;
            // 
            // txtAddress
            // 
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAddress.Location = new System.Drawing.Point(6, 456);
            this.txtAddress.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(268, 13);
            this.txtAddress.TabIndex = 18;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(3, 440);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Address";
            // 
            // txtContactNo
            // 
            this.txtContactNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtContactNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContactNo.Location = new System.Drawing.Point(6, 413);
            this.txtContactNo.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtContactNo.Name = "txtContactNo";
            this.txtContactNo.ReadOnly = true;
            this.txtContactNo.Size = new System.Drawing.Size(268, 13);
            this.txtContactNo.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "RESERVATION DETAILS";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(3, 268);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Reservation No.";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(3, 311);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "GRC No.";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(3, 139);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Date";
            // 
            // txtDate
            // 
            this.txtDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDate.Location = new System.Drawing.Point(6, 155);
            this.txtDate.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(268, 13);
            this.txtDate.TabIndex = 4;
            // 
            // txtResvNo
            // 
            this.txtResvNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtResvNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResvNo.Location = new System.Drawing.Point(6, 284);
            this.txtResvNo.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtResvNo.Name = "txtResvNo";
            this.txtResvNo.ReadOnly = true;
            this.txtResvNo.Size = new System.Drawing.Size(268, 13);
            this.txtResvNo.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(3, 354);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Guest Name";
            // 
            // txtGRCNo
            // 
            this.txtGRCNo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGRCNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGRCNo.Location = new System.Drawing.Point(6, 327);
            this.txtGRCNo.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtGRCNo.Name = "txtGRCNo";
            this.txtGRCNo.ReadOnly = true;
            this.txtGRCNo.Size = new System.Drawing.Size(268, 13);
            this.txtGRCNo.TabIndex = 12;
            // 
            // txtGuestName
            // 
            this.txtGuestName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGuestName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGuestName.Location = new System.Drawing.Point(6, 370);
            this.txtGuestName.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.txtGuestName.Name = "txtGuestName";
            this.txtGuestName.ReadOnly = true;
            this.txtGuestName.Size = new System.Drawing.Size(268, 13);
            this.txtGuestName.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(3, 397);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Contact No.";
            // 
            // tlpInputRoomNo
            // 
            this.tlpInputRoomNo.BackColor = System.Drawing.Color.Transparent;
            this.tlpInputRoomNo.ColumnCount = 2;
            this.tlpInputRoomNo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputRoomNo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpInputRoomNo.Controls.Add(this.numRoomNumberInput, 0, 1);
            this.tlpInputRoomNo.Controls.Add(this.cmdShowReservationByRoomNo, 1, 1);
            this.tlpInputRoomNo.Controls.Add(this.label8, 0, 0);
            this.tlpInputRoomNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInputRoomNo.Location = new System.Drawing.Point(3, 24);
            this.tlpInputRoomNo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tlpInputRoomNo.Name = "tlpInputRoomNo";
            this.tlpInputRoomNo.RowCount = 2;
            this.tlpInputRoomNo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpInputRoomNo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInputRoomNo.Size = new System.Drawing.Size(274, 49);
            this.tlpInputRoomNo.TabIndex = 1;
            // 
            // numRoomNumberInput
            // 
            this.numRoomNumberInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.numRoomNumberInput.Location = new System.Drawing.Point(3, 24);
            this.numRoomNumberInput.MaxLength = 10;
            this.numRoomNumberInput.Name = "numRoomNumberInput";
            this.numRoomNumberInput.Size = new System.Drawing.Size(212, 20);
            this.numRoomNumberInput.TabIndex = 1;
            this.numRoomNumberInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numRoomNumberInput_KeyDown);
            // 
            // cmdShowReservationByRoomNo
            // 
            this.cmdShowReservationByRoomNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdShowReservationByRoomNo.Location = new System.Drawing.Point(221, 23);
            this.cmdShowReservationByRoomNo.Name = "cmdShowReservationByRoomNo";
            this.cmdShowReservationByRoomNo.Size = new System.Drawing.Size(50, 23);
            this.cmdShowReservationByRoomNo.TabIndex = 2;
            this.cmdShowReservationByRoomNo.Text = "Show";
            this.cmdShowReservationByRoomNo.UseVisualStyleBackColor = true;
            this.cmdShowReservationByRoomNo.Click += new System.EventHandler(this.cmdShowReservationByRoomNo_Click);
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(0, 7);
            this.label8.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Enter Room No.";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Location = new System.Drawing.Point(67, 37);
            this.label12.Margin = new System.Windows.Forms.Padding(3);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(640, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "Double Click on a date to select it for Reservation";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bgwLoad
            // 
            this.bgwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoad_DoWork);
            this.bgwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoad_RunWorkerCompleted);
            // 
            // ReservationCalendarDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 593);
            this.Controls.Add(this.tlpBase);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1020, 632);
            this.Name = "ReservationCalendarDialog";
            this.Text = "Reservation Calendar";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalendar)).EndInit();
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.gtlpTop.ResumeLayout(false);
            this.gtlpTop.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.tlpLegend.ResumeLayout(false);
            this.tlpLegend.PerformLayout();
            this.gtlpDetails.ResumeLayout(false);
            this.gtlpDetails.PerformLayout();
            this.tlpInputRoomName.ResumeLayout(false);
            this.tlpInputRoomName.PerformLayout();
            this.tlpInputRoomNo.ResumeLayout(false);
            this.tlpInputRoomNo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvCalendar;
        private Controls.Extended.TableLayoutPanelExtended tlpBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column14;
        private Controls.Extended.TableLayoutPanelExtended tlpLegend;
        private System.Windows.Forms.Label lblLegendVacantCaption;
        private System.Windows.Forms.Label lblLegendVacantBox;
        private System.Windows.Forms.Label lblLegendBookedCaption;
        private System.Windows.Forms.Label lblLegendBookedBox;
        private Controls.Extended.GradientTLP gtlpDetails;
        private Controls.Extended.TextBoxExtended txtAddress;
        private System.Windows.Forms.Label label7;
        private Controls.Extended.TextBoxExtended txtContactNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private Controls.Extended.TextBoxExtended txtDate;
        private Controls.Extended.TextBoxExtended txtResvNo;
        private System.Windows.Forms.Label label3;
        private Controls.Extended.TextBoxExtended txtGRCNo;
        private Controls.Extended.TextBoxExtended txtGuestName;
        private System.Windows.Forms.Label label5;
        private Controls.Extended.PanelExtended panBottom;
        private Controls.Extended.ButtonExtended cmdClose;
        private Controls.Extended.GradientTLP gtlpTop;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.Label label8;
        private Controls.Extended.TableLayoutPanelExtended tlpInputRoomNo;
        private Controls.Extended.NumberBox numRoomNumberInput;
        private Controls.Extended.ButtonExtended cmdShowReservationByRoomNo;
        private System.ComponentModel.BackgroundWorker bgwLoad;
        private Controls.Extended.TextBoxExtended txtRoomName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private Controls.Extended.TextBoxExtended txtRoomNo;
        private Controls.Extended.TableLayoutPanelExtended tlpInputRoomName;
        private Controls.Extended.ButtonExtended cmdShowReservationByRoomName;
        private System.Windows.Forms.Label label11;
        private Controls.Extended.TextBoxExtended txtRoomNameInput;
        private System.Windows.Forms.Label label12;
    }
}
