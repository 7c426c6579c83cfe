namespace WELMERIO.Forms
{
	partial class ProductMarketPriceMaster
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gbEntryForm = new System.Windows.Forms.GroupBox();
			this.dgvProducts = new global::WELMERIO.Controls.Extended.RDataGridView();
			this.cmdClose = new global::WELMERIO.Controls.Extended.ButtonExtended();
			this.pbLogo = new global::WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.picHeader = new global::WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.preferenceChangeNotifier = new global::WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.panBottom = new global::WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.cmdSave = new global::WELMERIO.Controls.Extended.ButtonExtended();
			this.bgwProcess = new System.ComponentModel.BackgroundWorker();
			this.bgwSave = new System.ComponentModel.BackgroundWorker();
			this.gbEntryForm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
			this.picHeader.SuspendLayout();
			this.panBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbEntryForm
			// 
			this.gbEntryForm.Controls.Add(this.dgvProducts);
			this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbEntryForm.Enabled = false;
			this.gbEntryForm.Location = new System.Drawing.Point(0, 38);
			this.gbEntryForm.Name = "gbEntryForm";
			this.gbEntryForm.Size = new System.Drawing.Size(646, 281);
			this.gbEntryForm.TabIndex = 0;
			this.gbEntryForm.TabStop = false;
			this.gbEntryForm.Text = "Product Details";
			// 
			// dgvProducts
			// 
			this.dgvProducts.AllowUserToAddRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
			this.dgvProducts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvProducts.ConvertReturnToTabKey = false;
			this.dgvProducts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvProducts.Location = new System.Drawing.Point(3, 16);
			this.dgvProducts.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
			this.dgvProducts.Name = "dgvProducts";
			this.dgvProducts.ShowHideCurrentCellFocusByRecolorOnEnterOrLeave = true;
			this.dgvProducts.Size = new System.Drawing.Size(640, 262);
			this.dgvProducts.TabIndex = 0;
			this.dgvProducts.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvProducts_DataError);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(562, 3);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(75, 25);
			this.cmdClose.TabIndex = 1;
			this.cmdClose.Text = "Close";
			this.cmdClose.UseVisualStyleBackColor = true;
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// pbLogo
			// 
			this.pbLogo.BackColor = System.Drawing.Color.Transparent;
			this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Product32;
			this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbLogo.Location = new System.Drawing.Point(611, 3);
			this.pbLogo.Name = "pbLogo";
			this.pbLogo.Size = new System.Drawing.Size(32, 32);
			this.pbLogo.TabIndex = 32;
			// 
			// picHeader
			// 
			this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
			this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picHeader.Controls.Add(this.pbLogo);
			this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.picHeader.Location = new System.Drawing.Point(0, 0);
			this.picHeader.Name = "picHeader";
			this.picHeader.Padding = new System.Windows.Forms.Padding(3);
			this.picHeader.Size = new System.Drawing.Size(646, 38);
			this.picHeader.TabIndex = 25;
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_FontChanged);
			// 
			// panBottom
			// 
			this.panBottom.BackColor = System.Drawing.Color.Silver;
			this.panBottom.Controls.Add(this.progressBar);
			this.panBottom.Controls.Add(this.cmdSave);
			this.panBottom.Controls.Add(this.cmdClose);
			this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottom.Location = new System.Drawing.Point(0, 319);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new System.Drawing.Size(646, 30);
			this.panBottom.TabIndex = 1;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(12, 3);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(170, 23);
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar.TabIndex = 2;
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.Enabled = false;
			this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
			this.cmdSave.Location = new System.Drawing.Point(466, 3);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(90, 25);
			this.cmdSave.TabIndex = 0;
			this.cmdSave.Tag = "Save";
			this.cmdSave.Text = "&Save [F10]";
			this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdSave.UseVisualStyleBackColor = true;
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// bgwProcess
			// 
			this.bgwProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProcess_DoWork);
			this.bgwProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwProcess_RunWorkerCompleted);
			// 
			// bgwSave
			// 
			this.bgwSave.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSave_DoWork);
			this.bgwSave.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSave_RunWorkerCompleted);
			// 
			// ProductMarketPriceMaster
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(646, 349);
			this.Controls.Add(this.gbEntryForm);
			this.Controls.Add(this.panBottom);
			this.Controls.Add(this.picHeader);
			this.KeyPreview = true;
			this.Name = "ProductMarketPriceMaster";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Product Market Price Master";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.gbEntryForm.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
			this.picHeader.ResumeLayout(false);
			this.panBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private global::WELMERIO.Controls.Extended.PanelExtended picHeader;
		private System.Windows.Forms.GroupBox gbEntryForm;
		private global::WELMERIO.Controls.Extended.ButtonExtended cmdClose;
		private global::WELMERIO.Controls.Extended.PanelExtended pbLogo;
		private global::WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
		private global::WELMERIO.Controls.Extended.PanelExtended panBottom;
		private System.ComponentModel.BackgroundWorker bgwProcess;
		private System.Windows.Forms.ProgressBar progressBar;
		private global::WELMERIO.Controls.Extended.ButtonExtended cmdSave;
		private global::WELMERIO.Controls.Extended.RDataGridView dgvProducts;
		private System.ComponentModel.BackgroundWorker bgwSave;
	}
}
