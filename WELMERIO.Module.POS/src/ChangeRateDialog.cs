/*
 * Asks for a new rate in a borderless pop-up with a single number box. SetFormData writes the
 * current rate into the box and clears the change flag, and the box's TextChanged handler sets the
 * flag again on any edit. The check button or Enter in the box calls SubmitForm, which sets OK
 * only when the flag is set and the value is above 0, and then closes. Escape is seen first at
 * form level and closes without OK.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;

#endregion

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Works like the quantity dialog but with one field. An OK result means EnteredRate holds a
    /// positive rate that was edited after SetFormData.
    /// </summary>
    internal class ChangeRateDialog : FormExtended
    {
        /// <summary>
        /// Set only by TextChanged on the rate box and cleared at the end of SetFormData.
        /// SubmitForm requires it for an OK result.
        /// </summary>
        private Boolean _bolValueChanged;
        private IContainer components;
        private Label lblCaptionField1;
        private NumberBox numNewRate;
        private GradientPan gpanBase;
        private LabelButton lbOK;

        public ChangeRateDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// KeyPreview routes Escape here before the number box sees it. The form closes without OK.
        /// </summary>
        private void Form_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                this.Close();
            }
        }

        #region Public Properties
        /// <summary>
        /// Read straight from the box when called, so a caller that ignores the dialog result gets
        /// whatever was typed last.
        /// </summary>
        public Double EnteredRate
        {
            get
            {
                return numNewRate.Value;
            }
        }
        #endregion

        public void SetFormData(Double dRate)
        {
            // Assigning Text raises TextChanged, so the flag must be cleared after it.
            numNewRate.Text = dRate.ToString();

            _bolValueChanged = false;
        }

        private void SubmitForm()
        {
            // Any edit counts, even retyping the same rate. A rate of 0 never confirms.
            if (_bolValueChanged && numNewRate.Value > 0)
            {
                this.DialogResult = DialogResult.OK;
            }

            this.Close();
        }


        #region "Control Events"
        private void lbOK_Click(Object sender, System.EventArgs e)
        {
            SubmitForm();
        }

        private void Control_EnterKeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.SuppressKeyPress = true;
            SubmitForm();
        }

        private void Control_ValueChanged(Object sender, EventArgs e)
        {
            _bolValueChanged = true;
        }
        #endregion


        #region From Designer
        /// <summary>
        /// components stays null in this dialog, so only the base dispose runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gpanBase = new WELMERIO.Controls.Extended.GradientPan();
            this.lbOK = new WELMERIO.Controls.Extended.LabelButton();
            this.lblCaptionField1 = new System.Windows.Forms.Label();
            this.numNewRate = new WELMERIO.Controls.Extended.NumberBox();
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpanBase
            // 
            this.gpanBase.BorderColor = System.Drawing.Color.Gray;
            this.gpanBase.Controls.Add(this.lbOK);
            this.gpanBase.Controls.Add(this.lblCaptionField1);
            this.gpanBase.Controls.Add(this.numNewRate);
            this.gpanBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpanBase.GradientEndColor = System.Drawing.Color.Gray;
            this.gpanBase.GradientStartColor = System.Drawing.Color.White;
            this.gpanBase.Image = null;
            this.gpanBase.ImageLocation = new System.Drawing.Point(4, 4);
            this.gpanBase.Location = new System.Drawing.Point(0, 0);
            this.gpanBase.Name = "gpanBase";
            this.gpanBase.ShadowOffSet = 0;
            this.gpanBase.Size = new System.Drawing.Size(165, 44);
            this.gpanBase.TabIndex = 0;
            // 
            // lbOK
            // 
            this.lbOK.BackColor = System.Drawing.Color.Gray;
            this.lbOK.BackColorDefault = System.Drawing.Color.Gray;
            this.lbOK.BackColorHover = System.Drawing.Color.LimeGreen;
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(125, 9);
            this.lbOK.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(24, 24);
            this.lbOK.TabIndex = 3;
            this.lbOK.Text = "a";
            this.lbOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbOK.UseMnemonic = false;
            this.lbOK.Click += new System.EventHandler(this.lbOK_Click);
            // 
            // lblCaptionField1
            // 
            this.lblCaptionField1.AutoSize = true;
            this.lblCaptionField1.BackColor = System.Drawing.Color.Transparent;
            this.lblCaptionField1.Location = new System.Drawing.Point(5, 15);
            this.lblCaptionField1.Name = "lblCaptionField1";
            this.lblCaptionField1.Size = new System.Drawing.Size(30, 13);
            this.lblCaptionField1.TabIndex = 0;
            this.lblCaptionField1.Text = "Rate";
            // 
            // numNewRate
            // 
            this.numNewRate.DefaultDecimalPlace = 2;
            this.numNewRate.DefaultValueOnLeaveEmpty = "0";
            this.numNewRate.Location = new System.Drawing.Point(43, 11);
            this.numNewRate.MaxLength = 15;
            this.numNewRate.Name = "numNewRate";
            this.numNewRate.Size = new System.Drawing.Size(72, 20);
            this.numNewRate.TabIndex = 1;
            this.numNewRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numNewRate.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.numNewRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_EnterKeyDown);
            // 
            // ChangeRateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(165, 44);
            this.Controls.Add(this.gpanBase);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeRateDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Rate Dialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gpanBase.ResumeLayout(false);
            this.gpanBase.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
