/*
 * Collects a hold reference in a small borderless dialog that has no title bar or close box. Enter
 * and the OK label both lead to SubmitForm, and Escape closes without OK. KeyPreview lets the
 * form's KeyDown see keys typed into the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Asks for the reference a bill is held under. An OK result means EnteredText holds the
    /// typed reference, trimmed; the text box is cleared each time the dialog is shown.
    /// </summary>
    internal class HoldBillReferenceDialog : FormExtended
    {
        private Label lblCaption;
        private TextBox txtReference;
        private GradientPan gpanBase;
        private LabelButton lbOK;

        public HoldBillReferenceDialog()
        {
            InitializeComponent();
        }

        public string EnteredText
        {
            // Trim makes a reference of only spaces read as empty, so SubmitForm treats it the
            // same as nothing typed.
            get { return txtReference.Text.Trim(); }
        }

        private void SubmitForm()
        {
            // With nothing entered the dialog still closes, but DialogResult is not set to OK
            // here, so the caller gets no reference.
            if (EnteredText.Length > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Clearing on Shown rather than in the constructor means a reused instance never shows
            // the previous reference.
            txtReference.Text = "";
            txtReference.Focus();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // SuppressKeyPress keeps the key from also reaching the focused text box.
                e.SuppressKeyPress = true;
                this.Close();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                SubmitForm();
            }
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            SubmitForm();
        }

        private void InitializeComponent()
        {
            this.gpanBase = new GradientPan();
            this.lblCaption = new Label();
            this.txtReference = new TextBox();
            this.lbOK = new LabelButton();
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();

            this.gpanBase.BorderColor = Color.Gray;
            this.gpanBase.Dock = DockStyle.Fill;
            this.gpanBase.GradientEndColor = Color.Gray;
            this.gpanBase.GradientStartColor = Color.White;
            this.gpanBase.Controls.Add(this.lblCaption);
            this.gpanBase.Controls.Add(this.txtReference);
            this.gpanBase.Controls.Add(this.lbOK);

            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = Color.Transparent;
            this.lblCaption.Location = new Point(5, 15);
            this.lblCaption.Text = "Hold Reference";

            this.txtReference.Location = new Point(95, 11);
            this.txtReference.MaxLength = 50;
            this.txtReference.Size = new Size(150, 20);

            this.lbOK.BackColor = Color.Gray;
            this.lbOK.BackColorDefault = Color.Gray;
            this.lbOK.BackColorHover = Color.LimeGreen;
            this.lbOK.Cursor = Cursors.Hand;
            this.lbOK.Font = new Font("Webdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.lbOK.ForeColor = Color.White;
            this.lbOK.Location = new Point(255, 9);
            this.lbOK.Size = new Size(24, 24);
            this.lbOK.Text = "a";
            this.lbOK.TextAlign = ContentAlignment.MiddleCenter;
            this.lbOK.UseMnemonic = false;
            this.lbOK.Click += new EventHandler(this.lbOK_Click);

            this.BackColor = Color.Gray;
            this.ClientSize = new Size(290, 44);
            this.Controls.Add(this.gpanBase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HoldBillReferenceDialog";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Hold Bill Reference";
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.Shown += new EventHandler(this.Form_Shown);
            this.gpanBase.ResumeLayout(false);
            this.gpanBase.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
