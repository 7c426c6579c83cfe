/*
 * A borderless dialog that asks whether an exchange is tied to an existing bill or is manual, and
 * takes a bill number in the bill case. The two radio buttons, shown as toggle buttons, turn the
 * number box on or off. Enter, a click or the OK label all reach SubmitForm, which closes the
 * dialog every time. Callers read IsExchangeModeBill and EnteredBillNo after it returns.
 */
using WELMERIO.Core.RUtil;
using System;
using System.Windows.Forms;

namespace WELMERIO.Module.POS {
    internal class ExchangeBillDialog : WELMERIO.Core.Util.Forms.FormExtended {
        #region FormDesigner
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.NumberBox numBillNo;
        private WELMERIO.Controls.Extended.GradientPan gpanBase;
        private WELMERIO.Controls.Extended.LabelButton lbOK;
        private Label lblCaptionField2;
        private RadioButton rdoManual;
        private RadioButton rdoBill;

        public ExchangeBillDialog() {
            InitializeComponent();
            rdoBill.Checked = true;
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches this handler before the focused control does.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                e.SuppressKeyPress = true;
                Close();
            }
        }

        private void Form_Shown(object sender, EventArgs e) {
            if (numBillNo.Enabled) {
                numBillNo.SelectAll();
                numBillNo.Focus();
            }
        }

        public long EnteredBillNo { get { return MyCore.GetLong(numBillNo.Value); } }

        public bool IsExchangeModeBill { get { return rdoBill.Checked; } }

        private void SubmitForm() {
            // Manual mode needs no number. Bill mode with a value of 0 closes without setting OK.
            if (rdoManual.Checked || (numBillNo.Value > 0 && rdoBill.Checked)) {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        private void lbOK_Click(object sender, EventArgs e) {
            SubmitForm();
        }

        private void Control_EnterKeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            SubmitForm();
        }

        /// <summary>
        /// Both radio buttons raise this event, so one switch runs it twice. Either way, a number
        /// typed earlier is cleared.
        /// </summary>
        private void options_CheckedChanged(object sender, EventArgs e) {
            numBillNo.Enabled = rdoBill.Checked;
            numBillNo.Text = "";
        }

        private void options_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode != Keys.Enter) return;
            e.SuppressKeyPress = true;
            if (rdoBill.Checked) {
                numBillNo.Focus();
            } else {
                SubmitForm();
            }
        }

        /// <summary>
        /// Picking Manual submits at once. Picking Bill moves focus to the number box instead.
        /// </summary>
        private void options_Click(object sender, EventArgs e) {
            if (rdoBill.Checked) {
                numBillNo.Focus();
            } else {
                SubmitForm();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.gpanBase = new WELMERIO.Controls.Extended.GradientPan();
            this.rdoManual = new System.Windows.Forms.RadioButton();
            this.rdoBill = new System.Windows.Forms.RadioButton();
            this.lblCaptionField2 = new System.Windows.Forms.Label();
            this.lbOK = new WELMERIO.Controls.Extended.LabelButton();
            this.numBillNo = new WELMERIO.Controls.Extended.NumberBox();
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpanBase
            // 
            this.gpanBase.Controls.Add(this.rdoManual);
            this.gpanBase.Controls.Add(this.rdoBill);
            this.gpanBase.Controls.Add(this.lblCaptionField2);
            this.gpanBase.Controls.Add(this.lbOK);
            this.gpanBase.Controls.Add(this.numBillNo);
            this.gpanBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpanBase.Image = null;
            this.gpanBase.ImageLocation = new System.Drawing.Point(4, 4);
            this.gpanBase.Location = new System.Drawing.Point(0, 0);
            this.gpanBase.Name = "gpanBase";
            this.gpanBase.ShadowOffSet = 0;
            this.gpanBase.Size = new System.Drawing.Size(302, 44);
            this.gpanBase.TabIndex = 0;
            // 
            // rdoManual
            // 
            this.rdoManual.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoManual.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.rdoManual.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            this.rdoManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoManual.ForeColor = System.Drawing.Color.White;
            this.rdoManual.Location = new System.Drawing.Point(77, 10);
            this.rdoManual.Name = "rdoManual";
            this.rdoManual.Size = new System.Drawing.Size(59, 24);
            this.rdoManual.TabIndex = 1;
            this.rdoManual.Text = "Manual";
            this.rdoManual.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoManual.UseVisualStyleBackColor = false;
            this.rdoManual.CheckedChanged += new System.EventHandler(this.options_CheckedChanged);
            this.rdoManual.Click += new System.EventHandler(this.options_Click);
            this.rdoManual.KeyDown += new System.Windows.Forms.KeyEventHandler(this.options_KeyDown);
            // 
            // rdoBill
            // 
            this.rdoBill.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdoBill.Checked = true;
            this.rdoBill.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.rdoBill.FlatAppearance.CheckedBackColor = System.Drawing.Color.Red;
            this.rdoBill.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rdoBill.ForeColor = System.Drawing.Color.White;
            this.rdoBill.Location = new System.Drawing.Point(12, 10);
            this.rdoBill.Name = "rdoBill";
            this.rdoBill.Size = new System.Drawing.Size(59, 24);
            this.rdoBill.TabIndex = 0;
            this.rdoBill.TabStop = true;
            this.rdoBill.Text = "Bill";
            this.rdoBill.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdoBill.UseVisualStyleBackColor = false;
            this.rdoBill.CheckedChanged += new System.EventHandler(this.options_CheckedChanged);
            this.rdoBill.Click += new System.EventHandler(this.options_Click);
            this.rdoBill.KeyDown += new System.Windows.Forms.KeyEventHandler(this.options_KeyDown);
            // 
            // lblCaptionField2
            // 
            this.lblCaptionField2.AutoSize = true;
            this.lblCaptionField2.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionField2.Location = new System.Drawing.Point(144, 15);
            this.lblCaptionField2.Name = "lblCaptionField2";
            this.lblCaptionField2.Size = new System.Drawing.Size(40, 13);
            this.lblCaptionField2.TabIndex = 2;
            this.lblCaptionField2.Text = "Bill No.";
            // 
            // lbOK
            // 
            this.lbOK.BackColor = System.Drawing.Color.Gray;
            this.lbOK.BackColorDefault = System.Drawing.Color.Gray;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(268, 10);
            this.lbOK.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(24, 24);
            this.lbOK.TabIndex = 4;
            this.lbOK.Text = "a";
            this.lbOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbOK.UseMnemonic = false;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // numBillNo
            // 
            this.numBillNo.Location = new System.Drawing.Point(189, 11);
            this.numBillNo.MaxLength = 15;
            this.numBillNo.Name = "numBillNo";
            this.numBillNo.Size = new System.Drawing.Size(72, 20);
            this.numBillNo.TabIndex = 3;
            this.numBillNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numBillNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_EnterKeyDown);
            // 
            // ExchangeBillDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(302, 44);
            this.Controls.Add(this.gpanBase);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExchangeBillDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Quantity Dialog";
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gpanBase.ResumeLayout(false);
            this.gpanBase.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
