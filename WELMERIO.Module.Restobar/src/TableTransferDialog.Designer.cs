using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Controls.Extended;
using System.Windows.Forms;

namespace WELMERIO.Module.Restobar {

	partial class TableTransferDialog {

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing){

			if(disposing && (components != null)){

				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){

			this.components = new System.ComponentModel.Container();
			this.panTop = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.panMiddle = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.cmbOperation = new WELMERIO.Controls.Extended.ComboBoxExtended();
			this.label2 = new System.Windows.Forms.Label();
			this.lblServicePlaceWarning = new System.Windows.Forms.Label();
			this.lblFromTableRef = new System.Windows.Forms.Label();
			this.cmbTableRef = new WELMERIO.Controls.Extended.ComboBoxExtended();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblServicePlace = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
			this.cmdCancel = new WELMERIO.Controls.Extended.ButtonExtended();
			this.cmdOK = new WELMERIO.Controls.Extended.ButtonExtended();
			this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.panMiddle.SuspendLayout();
			this.panBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panTop
			// 
			this.panTop.BackgroundImage = WELMERIO.Module.Restobar.Properties.Resources.DialogHeader;
			this.panTop.BackgroundImageLayout = ImageLayout.Stretch;
			this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panTop.Location = new System.Drawing.Point(0, 0);
			this.panTop.Name = "panTop";
			this.panTop.Size = new System.Drawing.Size(494, 37);
			this.panTop.TabIndex = 0;
			// 
			// panMiddle
			// 
			this.panMiddle.Controls.Add(this.cmbOperation);
			this.panMiddle.Controls.Add(this.label2);
			this.panMiddle.Controls.Add(this.lblServicePlaceWarning);
			this.panMiddle.Controls.Add(this.lblFromTableRef);
			this.panMiddle.Controls.Add(this.cmbTableRef);
			this.panMiddle.Controls.Add(this.label4);
			this.panMiddle.Controls.Add(this.label3);
			this.panMiddle.Controls.Add(this.lblServicePlace);
			this.panMiddle.Controls.Add(this.label1);
			this.panMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panMiddle.Location = new System.Drawing.Point(0, 37);
			this.panMiddle.Name = "panMiddle";
			this.panMiddle.Size = new System.Drawing.Size(494, 124);
			this.panMiddle.TabIndex = 1;
			// 
			// cmbOperation
			// 
			this.cmbOperation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOperation.FormattingEnabled = true;
			this.cmbOperation.Items.AddRange(new object[] {
            "Table Transfer",
            "Table Merge"});
			this.cmbOperation.Location = new System.Drawing.Point(252, 25);
			this.cmbOperation.MaxLength = 30;
			this.cmbOperation.Name = "cmbOperation";
			this.cmbOperation.Size = new System.Drawing.Size(225, 21);
			this.cmbOperation.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(252, 7);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Operation";
			// 
			// lblServicePlaceWarning
			// 
			this.lblServicePlaceWarning.AutoSize = true;
			this.lblServicePlaceWarning.ForeColor = System.Drawing.Color.Red;
			this.lblServicePlaceWarning.Image = WELMERIO.Module.Restobar.Properties.Resources.Warning;
			this.lblServicePlaceWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblServicePlaceWarning.Location = new System.Drawing.Point(252, 95);
			this.lblServicePlaceWarning.Name = "lblServicePlaceWarning";
			this.lblServicePlaceWarning.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.lblServicePlaceWarning.Size = new System.Drawing.Size(221, 19);
			this.lblServicePlaceWarning.TabIndex = 8;
			this.lblServicePlaceWarning.Text = "       Selected Table in different Service Place";
		   this.lblServicePlaceWarning.Visible = false;
			// 
			// lblFromTableRef
			// 
			this.lblFromTableRef.BorderStyle = BorderStyle.Fixed3D;
			this.lblFromTableRef.Location = new System.Drawing.Point(15, 71);
			this.lblFromTableRef.Name = "lblFromTableRef";
			this.lblFromTableRef.Size = new System.Drawing.Size(225, 21);
			this.lblFromTableRef.TabIndex = 5;
			this.lblFromTableRef.Text = "Unknown";
			this.lblFromTableRef.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cmbTableRef
			// 
			this.cmbTableRef.FormattingEnabled = true;
			this.cmbTableRef.Location = new System.Drawing.Point(252, 71);
			this.cmbTableRef.MaxLength = 30;
			this.cmbTableRef.Name = "cmbTableRef";
			this.cmbTableRef.Size = new System.Drawing.Size(225, 21);
			this.cmbTableRef.TabIndex = 7;
			this.cmbTableRef.Enter += new System.EventHandler(this.cmbTableRef_Enter);
			this.cmbTableRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTableRef_KeyDown);
			this.cmbTableRef.Leave += new System.EventHandler(this.cmbTableRef_Leave);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(252, 53);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(113, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Destination Table Ref.";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(94, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Source Table Ref.";
			// 
			// lblServicePlace
			// 
			this.lblServicePlace.BorderStyle = BorderStyle.Fixed3D;
			this.lblServicePlace.Location = new System.Drawing.Point(15, 25);
			this.lblServicePlace.Name = "lblServicePlace";
			this.lblServicePlace.Size = new System.Drawing.Size(225, 21);
			this.lblServicePlace.TabIndex = 1;
			this.lblServicePlace.Tag = "0";
			this.lblServicePlace.Text = "Unknown";
			this.lblServicePlace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Service Place";
			// 
			// panBottom
			// 
			this.panBottom.BackColor = System.Drawing.Color.Silver;
			this.panBottom.Controls.Add(cmdCancel);
			this.panBottom.Controls.Add(cmdOK);
			this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottom.Location = new System.Drawing.Point(0, 161);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new System.Drawing.Size(494, 30);
			this.panBottom.TabIndex = 2;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(412, 3);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.Image = WELMERIO.Module.Restobar.Properties.Resources.OK;
			this.cmdOK.Location = new System.Drawing.Point(332, 3);
			this.cmdOK.Margin = new System.Windows.Forms.Padding(4);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 23);
			this.cmdOK.TabIndex = 0;
			this.cmdOK.Text = "OK";
			this.cmdOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_ThemeChanged);
			// 
			// TableTransferDialog
			// 
		   this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		   this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(494, 191);
			this.Controls.Add(this.panMiddle);
			this.Controls.Add(this.panBottom);
			this.Controls.Add(this.panTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(510, 230);
			this.Name = "TableTransferDialog";
			this.ShowInTaskbar = false;
		   this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Table Transfer / Merge Dialog";
		   this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.panMiddle.ResumeLayout(false);
			this.panMiddle.PerformLayout();
			this.panBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private PanelExtended panTop;
		private PanelExtended panMiddle;
		private PanelExtended panBottom;
		private ButtonExtended cmdOK;
		private ButtonExtended cmdCancel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblServicePlace;
		private System.Windows.Forms.Label label1;
		private ComboBoxExtended cmbTableRef;
		private System.Windows.Forms.Label lblFromTableRef;
		private WELMERIO.Data.Structure.RestobarMode _restobarMode;
		private System.Windows.Forms.Label lblServicePlaceWarning;
		private ComboBoxExtended cmbOperation;
		private System.Windows.Forms.Label label2;
		private WELMERIO.Core.SettingProvider.PreferenceChangeNotifier preferenceChangeNotifier;
	}
}
