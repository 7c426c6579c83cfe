/*
 * A modal dialog that asks for a date range through two date pickers, both limited to the same
 * minimum and maximum given to the constructor. Load copies the pickers' date-only values into the
 * backing fields, so FromDate and UptoDate return the defaults if the dialog is cancelled. OK
 * reads both pickers again and refuses a range that ends before it starts. Because KeyPreview is
 * set, Enter pressed on any control runs the same check. The label buttons move each picker by one
 * day or jump it to its bounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
	public class PeriodInputDialog : FormExtended
	{
		#region Events

		private void From_Load(object sender, System.EventArgs e)
		{
			this._dteFrom = this.dtpFrom.ValueASDateOnly;
			this._dteUpto = this.dtpUpto.ValueASDateOnly;
		}

		private void Form_Shown(object sender, System.EventArgs e)
		{
			this.dtpFrom.Select();
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Suppressing the key press keeps Enter from also reaching the focused control
				// while OK is being handled.
				e.SuppressKeyPress = true;
				this.cmdOK.PerformClick();
			}


		}

		#endregion

		#region Properties

		public DateTime FromDate
		{
			get
			{
				return this._dteFrom;
			}
		}

		public DateTime UptoDate
		{
			get
			{
				return this._dteUpto;
			}
		}

		#endregion

		#region Button Events
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this._dteFrom = this.dtpFrom.ValueASDateOnly;
			this._dteUpto = this.dtpUpto.ValueASDateOnly;
			// Equal dates pass, so a one-day period closes with OK. The fields are set before this
			// check, so after a rejected pair the properties return that pair if the user then
			// cancels.
			if (this._dteUpto < this._dteFrom)
			{
				Msg.ShowWarning("The second date cannot be a date earlier than the first date");
				return;
			}
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		#endregion





		/// <summary>
		/// Backing fields for FromDate and UptoDate, written only by Load and by OK.
		/// </summary>
		DateTime _dteFrom;
		DateTime _dteUpto;

		#region Controls

		private System.ComponentModel.IContainer components = null;
		private WELMERIO.Controls.Extended.PanelExtended panBottom;
		private WELMERIO.Controls.Extended.ButtonExtended cmdOK;
		private WELMERIO.Controls.Extended.ButtonExtended cmdCancel;
		private System.Windows.Forms.Label lblCaptionFrom;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpBase;
		private System.Windows.Forms.Label lblCaptionUpto;
		private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpFrom;
		private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpUpto;
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNavigationUpto;
		private WELMERIO.Controls.Extended.LabelButton lbUptoFirst;
		private WELMERIO.Controls.Extended.LabelButton lbUptoPrev;
		private WELMERIO.Controls.Extended.LabelButton lbUptoNext;
		private WELMERIO.Controls.Extended.LabelButton lbUptoLast;

		/// <summary>
		/// Disposes the container that the panels were created with, then lets the base form
		/// dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
			this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
			this.lblCaptionFrom = new System.Windows.Forms.Label();
			this.tlpBase = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.tlpNavigationUpto = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lbUptoFirst = new WELMERIO.Controls.Extended.LabelButton();
			this.lbUptoPrev = new WELMERIO.Controls.Extended.LabelButton();
			this.lbUptoNext = new WELMERIO.Controls.Extended.LabelButton();
			this.lbUptoLast = new WELMERIO.Controls.Extended.LabelButton();
			this.lblCaptionUpto = new System.Windows.Forms.Label();
			this.dtpFrom = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
			this.dtpUpto = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
			this.tlpNavigationFrom = new WELMERIO.Controls.Extended.TableLayoutPanelExtended(this.components);
			this.lbFromFirst = new WELMERIO.Controls.Extended.LabelButton();
			this.lbFromPrev = new WELMERIO.Controls.Extended.LabelButton();
			this.lbFromNext = new WELMERIO.Controls.Extended.LabelButton();
			this.lbFromLast = new WELMERIO.Controls.Extended.LabelButton();
			this.panBottom.SuspendLayout();
			this.tlpBase.SuspendLayout();
			this.tlpNavigationUpto.SuspendLayout();
			this.tlpNavigationFrom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBottom
			// 
			this.panBottom.BackColor = System.Drawing.Color.Silver;
			this.panBottom.Controls.Add(this.cmdOK);
			this.panBottom.Controls.Add(this.cmdCancel);
			this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottom.Location = new System.Drawing.Point(0, 81);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new System.Drawing.Size(244, 30);
			this.panBottom.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Location = new System.Drawing.Point(83, 4);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(164, 4);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// lblCaptionFrom
			// 
			this.lblCaptionFrom.AutoSize = true;
			this.lblCaptionFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaptionFrom.Location = new System.Drawing.Point(6, 3);
			this.lblCaptionFrom.Name = "lblCaptionFrom";
			this.lblCaptionFrom.Size = new System.Drawing.Size(103, 18);
			this.lblCaptionFrom.TabIndex = 0;
			this.lblCaptionFrom.Text = "From";
			this.lblCaptionFrom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tlpBase
			// 
			this.tlpBase.ColumnCount = 3;
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpBase.Controls.Add(this.tlpNavigationUpto, 2, 2);
			this.tlpBase.Controls.Add(this.lblCaptionUpto, 2, 0);
			this.tlpBase.Controls.Add(this.lblCaptionFrom, 0, 0);
			this.tlpBase.Controls.Add(this.dtpFrom, 0, 1);
			this.tlpBase.Controls.Add(this.dtpUpto, 2, 1);
			this.tlpBase.Controls.Add(this.tlpNavigationFrom, 0, 2);
			this.tlpBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpBase.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tlpBase.Location = new System.Drawing.Point(0, 0);
			this.tlpBase.Name = "tlpBase";
			this.tlpBase.Padding = new System.Windows.Forms.Padding(3);
			this.tlpBase.RowCount = 4;
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpBase.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpBase.Size = new System.Drawing.Size(244, 81);
			this.tlpBase.TabIndex = 0;
			// 
			// tlpNavigationUpto
			// 
			this.tlpNavigationUpto.AutoSize = true;
			this.tlpNavigationUpto.ColumnCount = 5;
			this.tlpNavigationUpto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationUpto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationUpto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNavigationUpto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationUpto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationUpto.Controls.Add(this.lbUptoFirst, 0, 0);
			this.tlpNavigationUpto.Controls.Add(this.lbUptoPrev, 1, 0);
			this.tlpNavigationUpto.Controls.Add(this.lbUptoNext, 3, 0);
			this.tlpNavigationUpto.Controls.Add(this.lbUptoLast, 4, 0);
			this.tlpNavigationUpto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpNavigationUpto.Location = new System.Drawing.Point(132, 51);
			this.tlpNavigationUpto.Margin = new System.Windows.Forms.Padding(0);
			this.tlpNavigationUpto.Name = "tlpNavigationUpto";
			this.tlpNavigationUpto.RowCount = 1;
			this.tlpNavigationUpto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNavigationUpto.Size = new System.Drawing.Size(109, 19);
			this.tlpNavigationUpto.TabIndex = 5;
			// 
			// lbUptoFirst
			// 
			this.lbUptoFirst.AutoSize = true;
			this.lbUptoFirst.BackColor = System.Drawing.Color.Transparent;
			this.lbUptoFirst.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbUptoFirst.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbUptoFirst.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbUptoFirst.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbUptoFirst.Location = new System.Drawing.Point(0, 0);
			this.lbUptoFirst.Margin = new System.Windows.Forms.Padding(0);
			this.lbUptoFirst.Name = "lbUptoFirst";
			this.lbUptoFirst.Size = new System.Drawing.Size(24, 19);
			this.lbUptoFirst.TabIndex = 0;
			this.lbUptoFirst.Text = "9";
			this.lbUptoFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbUptoFirst.UseMnemonic = false;
			this.lbUptoFirst.Click += new System.EventHandler(this.lbUptoFirst_Click);
			// 
			// lbUptoPrev
			// 
			this.lbUptoPrev.AutoSize = true;
			this.lbUptoPrev.BackColor = System.Drawing.Color.Transparent;
			this.lbUptoPrev.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbUptoPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbUptoPrev.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbUptoPrev.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbUptoPrev.Location = new System.Drawing.Point(24, 0);
			this.lbUptoPrev.Margin = new System.Windows.Forms.Padding(0);
			this.lbUptoPrev.Name = "lbUptoPrev";
			this.lbUptoPrev.Size = new System.Drawing.Size(24, 19);
			this.lbUptoPrev.TabIndex = 1;
			this.lbUptoPrev.Text = "3";
			this.lbUptoPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbUptoPrev.UseMnemonic = false;
			this.lbUptoPrev.Click += new System.EventHandler(this.lbUptoPrev_Click);
			// 
			// lbUptoNext
			// 
			this.lbUptoNext.AutoSize = true;
			this.lbUptoNext.BackColor = System.Drawing.Color.Transparent;
			this.lbUptoNext.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbUptoNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbUptoNext.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbUptoNext.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbUptoNext.Location = new System.Drawing.Point(61, 0);
			this.lbUptoNext.Margin = new System.Windows.Forms.Padding(0);
			this.lbUptoNext.Name = "lbUptoNext";
			this.lbUptoNext.Size = new System.Drawing.Size(24, 19);
			this.lbUptoNext.TabIndex = 2;
			this.lbUptoNext.Text = "4";
			this.lbUptoNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbUptoNext.UseMnemonic = false;
			this.lbUptoNext.Click += new System.EventHandler(this.lbUptoNext_Click);
			// 
			// lbUptoLast
			// 
			this.lbUptoLast.AutoSize = true;
			this.lbUptoLast.BackColor = System.Drawing.Color.Transparent;
			this.lbUptoLast.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbUptoLast.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbUptoLast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbUptoLast.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbUptoLast.Location = new System.Drawing.Point(85, 0);
			this.lbUptoLast.Margin = new System.Windows.Forms.Padding(0);
			this.lbUptoLast.Name = "lbUptoLast";
			this.lbUptoLast.Size = new System.Drawing.Size(24, 19);
			this.lbUptoLast.TabIndex = 3;
			this.lbUptoLast.Text = ":";
			this.lbUptoLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbUptoLast.UseMnemonic = false;
			this.lbUptoLast.Click += new System.EventHandler(this.lbUptoLast_Click);
			// 
			// lblCaptionUpto
			// 
			this.lblCaptionUpto.AutoSize = true;
			this.lblCaptionUpto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaptionUpto.Location = new System.Drawing.Point(135, 3);
			this.lblCaptionUpto.Name = "lblCaptionUpto";
			this.lblCaptionUpto.Size = new System.Drawing.Size(103, 18);
			this.lblCaptionUpto.TabIndex = 3;
			this.lblCaptionUpto.Text = "Upto";
			this.lblCaptionUpto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dtpFrom
			// 
			this.dtpFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtpFrom.Location = new System.Drawing.Point(6, 24);
			this.dtpFrom.MinimumSize = new System.Drawing.Size(82, 20);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(103, 24);
			this.dtpFrom.TabIndex = 1;
			// 
			// dtpUpto
			// 
			this.dtpUpto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dtpUpto.Location = new System.Drawing.Point(135, 24);
			this.dtpUpto.MinimumSize = new System.Drawing.Size(82, 20);
			this.dtpUpto.Name = "dtpUpto";
			this.dtpUpto.Size = new System.Drawing.Size(103, 24);
			this.dtpUpto.TabIndex = 4;
			// 
			// tlpNavigationFrom
			// 
			this.tlpNavigationFrom.AutoSize = true;
			this.tlpNavigationFrom.ColumnCount = 5;
			this.tlpNavigationFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNavigationFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationFrom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tlpNavigationFrom.Controls.Add(this.lbFromFirst, 0, 0);
			this.tlpNavigationFrom.Controls.Add(this.lbFromPrev, 1, 0);
			this.tlpNavigationFrom.Controls.Add(this.lbFromNext, 3, 0);
			this.tlpNavigationFrom.Controls.Add(this.lbFromLast, 4, 0);
			this.tlpNavigationFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpNavigationFrom.Location = new System.Drawing.Point(3, 51);
			this.tlpNavigationFrom.Margin = new System.Windows.Forms.Padding(0);
			this.tlpNavigationFrom.Name = "tlpNavigationFrom";
			this.tlpNavigationFrom.RowCount = 1;
			this.tlpNavigationFrom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpNavigationFrom.Size = new System.Drawing.Size(109, 19);
			this.tlpNavigationFrom.TabIndex = 2;
			// 
			// lbFromFirst
			// 
			this.lbFromFirst.AutoSize = true;
			this.lbFromFirst.BackColor = System.Drawing.Color.Transparent;
			this.lbFromFirst.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbFromFirst.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbFromFirst.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbFromFirst.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbFromFirst.Location = new System.Drawing.Point(0, 0);
			this.lbFromFirst.Margin = new System.Windows.Forms.Padding(0);
			this.lbFromFirst.Name = "lbFromFirst";
			this.lbFromFirst.Size = new System.Drawing.Size(24, 19);
			this.lbFromFirst.TabIndex = 0;
			this.lbFromFirst.Text = "9";
			this.lbFromFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbFromFirst.UseMnemonic = false;
			this.lbFromFirst.Click += new System.EventHandler(this.lbFromFirst_Click);
			// 
			// lbFromPrev
			// 
			this.lbFromPrev.AutoSize = true;
			this.lbFromPrev.BackColor = System.Drawing.Color.Transparent;
			this.lbFromPrev.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbFromPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbFromPrev.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbFromPrev.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbFromPrev.Location = new System.Drawing.Point(24, 0);
			this.lbFromPrev.Margin = new System.Windows.Forms.Padding(0);
			this.lbFromPrev.Name = "lbFromPrev";
			this.lbFromPrev.Size = new System.Drawing.Size(24, 19);
			this.lbFromPrev.TabIndex = 1;
			this.lbFromPrev.Text = "3";
			this.lbFromPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbFromPrev.UseMnemonic = false;
			this.lbFromPrev.Click += new System.EventHandler(this.lbFromPrev_Click);
			// 
			// lbFromNext
			// 
			this.lbFromNext.AutoSize = true;
			this.lbFromNext.BackColor = System.Drawing.Color.Transparent;
			this.lbFromNext.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbFromNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbFromNext.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbFromNext.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbFromNext.Location = new System.Drawing.Point(61, 0);
			this.lbFromNext.Margin = new System.Windows.Forms.Padding(0);
			this.lbFromNext.Name = "lbFromNext";
			this.lbFromNext.Size = new System.Drawing.Size(24, 19);
			this.lbFromNext.TabIndex = 2;
			this.lbFromNext.Text = "4";
			this.lbFromNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbFromNext.UseMnemonic = false;
			this.lbFromNext.Click += new System.EventHandler(this.lbFromNext_Click);
			// 
			// lbFromLast
			// 
			this.lbFromLast.AutoSize = true;
			this.lbFromLast.BackColor = System.Drawing.Color.Transparent;
			this.lbFromLast.BackColorDefault = System.Drawing.Color.Transparent;
			this.lbFromLast.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lbFromLast.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbFromLast.ForeColor = System.Drawing.SystemColors.HotTrack;
			this.lbFromLast.Location = new System.Drawing.Point(85, 0);
			this.lbFromLast.Margin = new System.Windows.Forms.Padding(0);
			this.lbFromLast.Name = "lbFromLast";
			this.lbFromLast.Size = new System.Drawing.Size(24, 19);
			this.lbFromLast.TabIndex = 3;
			this.lbFromLast.Text = ":";
			this.lbFromLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbFromLast.UseMnemonic = false;
			this.lbFromLast.Click += new System.EventHandler(this.lbFromLast_Click);
			// 
			// PeriodInputDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(244, 111);
			this.Controls.Add(this.tlpBase);
			this.Controls.Add(this.panBottom);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(260, 150);
			this.Name = "PeriodInputDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Period Input Dialog";
			this.Load += new System.EventHandler(this.From_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.panBottom.ResumeLayout(false);
			this.tlpBase.ResumeLayout(false);
			this.tlpBase.PerformLayout();
			this.tlpNavigationUpto.ResumeLayout(false);
			this.tlpNavigationUpto.PerformLayout();
			this.tlpNavigationFrom.ResumeLayout(false);
			this.tlpNavigationFrom.PerformLayout();
			this.ResumeLayout(false);

		}

		private void lbFromFirst_Click(object sender, EventArgs e)
		{
			this.dtpFrom.Value = this.dtpFrom.MinDate;

		}

		private void lbFromPrev_Click(object sender, EventArgs e)
		{
			// Stops the step when the value is exactly MinDate, so the value is not moved below
			// the lower bound.
			if (this.dtpFrom.Value == this.dtpFrom.MinDate)
				return;
			this.dtpFrom.Value = this.dtpFrom.Value.AddDays(-1);
		}

		private void lbFromNext_Click(object sender, EventArgs e)
		{
			// The same guard for the upper bound, so the value is not moved past MaxDate.
			if (this.dtpFrom.Value == this.dtpFrom.MaxDate)
				return;
			this.dtpFrom.Value = this.dtpFrom.Value.AddDays(1);
		}

		private void lbFromLast_Click(object sender, EventArgs e)
		{
			this.dtpFrom.Value = this.dtpFrom.MaxDate;
		}

		private void lbUptoFirst_Click(object sender, EventArgs e)
		{
			this.dtpUpto.Value = this.dtpUpto.MinDate;

		}

		private void lbUptoPrev_Click(object sender, EventArgs e)
		{
			if (this.dtpUpto.Value == this.dtpUpto.MinDate)
				return;
			this.dtpUpto.Value = this.dtpUpto.Value.AddDays(-1);
		}

		private void lbUptoNext_Click(object sender, EventArgs e)
		{
			if (this.dtpUpto.Value == this.dtpUpto.MaxDate)
				return;
			this.dtpUpto.Value = this.dtpUpto.Value.AddDays(1);
		}

		private void lbUptoLast_Click(object sender, EventArgs e)
		{
			this.dtpUpto.Value = this.dtpUpto.MaxDate;
		}
		#endregion
		private WELMERIO.Controls.Extended.TableLayoutPanelExtended tlpNavigationFrom;
		private WELMERIO.Controls.Extended.LabelButton lbFromFirst;
		private WELMERIO.Controls.Extended.LabelButton lbFromPrev;
		private WELMERIO.Controls.Extended.LabelButton lbFromNext;
		private WELMERIO.Controls.Extended.LabelButton lbFromLast;

		#endregion Controls

		#region Class Settings
		/// <summary>
		/// The bounds are set before each Value, so each default is applied within the new range.
		/// The order of the two defaults is checked only when OK is pressed.
		/// </summary>
		public PeriodInputDialog(DateTime dteMinDate, DateTime dteMaxDate, DateTime dteDefaultFrom, DateTime dteDefaultUpto)
		{
			InitializeComponent();

			this.dtpFrom.MinDate = dteMinDate;
			this.dtpFrom.MaxDate = dteMaxDate;
			this.dtpFrom.Value = dteDefaultFrom;

			this.dtpUpto.MinDate = dteMinDate;
			this.dtpUpto.MaxDate = dteMaxDate;
			this.dtpUpto.Value = dteDefaultUpto;
		}
		#endregion Class Settings
	}
}
