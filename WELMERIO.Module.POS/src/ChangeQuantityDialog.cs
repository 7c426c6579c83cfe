/*
 * Lets the user change a quantity and choose between at most two units in a small borderless
 * pop-up. SetFormData fills the number box and the unit list and then clears the change flag.
 * After that, TextChanged on the number box or SelectedIndexChanged on the unit list sets the flag
 * again on any edit. Enter in either control or a click on the check button calls SubmitForm,
 * which sets OK only for an edited quantity above 0 with a unit selected, and then closes. Escape
 * closes without OK.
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
    /// Borderless pop-up for a line's quantity and unit. The caller should read EnteredQty and
    /// SelectedUnit only after an OK result, since any other close is a cancel.
    /// </summary>
    internal class ChangeQuantityDialog : FormExtended
    {
        /// <summary>
        /// Shared by both input controls, so an edit to either the quantity or the unit is enough
        /// to allow confirmation.
        /// </summary>
        private Boolean _bolValueChanged;
        private IContainer components;
        private Label lblCaptionField1;
        private NumberBox numNewQty;
        private ComboBoxExtended cmbNewUnit;
        private GradientPan gpanBase;
        private LabelButton lbOK;

        public ChangeQuantityDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs first because KeyPreview is on. Escape closes without an OK result, so the caller
        /// treats it as a cancel.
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
        /// Reads the number box when called, so after a cancel it still returns whatever was typed
        /// last.
        /// </summary>
        public Double EnteredQty
        {
            get
            {
                return numNewQty.Value;
            }
        }

        public Object SelectedUnit
        {
            get
            {
                return cmbNewUnit.SelectedItem;
            }
        }
        #endregion

        /// <summary>
        /// Setting Text and SelectedIndex raises the change events, so the flag is cleared last;
        /// moving that line up would let every untouched open confirm.
        /// </summary>
        public void SetFormData(Double dQty, Object oPrimaryUnit, Object oSecondaryUnit, Boolean bolDefaultUnitPrimary)
        {
            // double.ToString uses the current culture, so 2.5 is written as 2.5 or 2,5 depending
            // on the system's decimal separator.
            numNewQty.Text = dQty.ToString();

            // Clearing first lets the same dialog be filled again without keeping units from an
            // earlier call. Both units must be non-null, because the combo box rejects a null item
            // and ToString is called on each unit.
            cmbNewUnit.Items.Clear();
            cmbNewUnit.Items.Add(oPrimaryUnit);
            // Units match by display text, so two objects showing the same name give a one-item
            // list and bolDefaultUnitPrimary is ignored.
            if (oPrimaryUnit.ToString() == oSecondaryUnit.ToString())
            {
                cmbNewUnit.SelectedIndex = 0;
            }
            else
            {
                cmbNewUnit.Items.Add(oSecondaryUnit);
                // For example, primary Box, secondary Piece and bolDefaultUnitPrimary false give
                // the list Box, Piece with Piece selected at index 1.
                cmbNewUnit.SelectedIndex = (bolDefaultUnitPrimary ? 0 : 1);
            }
            _bolValueChanged = false;
        }

        private void SubmitForm()
        {
            // The flag records any edit, not a real difference, so typing 5 over 5 still confirms.
            // A zero quantity never does.
            if (_bolValueChanged && numNewQty.Value > 0 && cmbNewUnit.SelectedItem != null)
            {
                this.DialogResult = DialogResult.OK;
            }

            numNewQty.Select();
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
        /// components is never assigned in this dialog, so the null check skips it and only the
        /// base dispose runs.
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
            this.cmbNewUnit = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.numNewQty = new WELMERIO.Controls.Extended.NumberBox();
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpanBase
            // 
            this.gpanBase.BorderColor = System.Drawing.Color.Gray;
            this.gpanBase.Controls.Add(this.lbOK);
            this.gpanBase.Controls.Add(this.lblCaptionField1);
            this.gpanBase.Controls.Add(this.cmbNewUnit);
            this.gpanBase.Controls.Add(this.numNewQty);
            this.gpanBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpanBase.GradientEndColor = System.Drawing.Color.Gray;
            this.gpanBase.GradientStartColor = System.Drawing.Color.White;
            this.gpanBase.Image = null;
            this.gpanBase.ImageLocation = new System.Drawing.Point(4, 4);
            this.gpanBase.Location = new System.Drawing.Point(0, 0);
            this.gpanBase.Name = "gpanBase";
            this.gpanBase.ShadowOffSet = 0;
            this.gpanBase.Size = new System.Drawing.Size(242, 44);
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
            this.lbOK.Location = new System.Drawing.Point(204, 9);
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
            this.lblCaptionField1.Size = new System.Drawing.Size(46, 13);
            this.lblCaptionField1.TabIndex = 0;
            this.lblCaptionField1.Text = "Quantity";
            // 
            // cmbNewUnit
            // 
            this.cmbNewUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbNewUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewUnit.FormattingEnabled = true;
            this.cmbNewUnit.Location = new System.Drawing.Point(133, 10);
            this.cmbNewUnit.Name = "cmbNewUnit";
            this.cmbNewUnit.Size = new System.Drawing.Size(65, 21);
            this.cmbNewUnit.TabIndex = 2;
            this.cmbNewUnit.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            this.cmbNewUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_EnterKeyDown);
            // 
            // numNewQty
            // 
            this.numNewQty.DefaultDecimalPlace = 3;
            this.numNewQty.DefaultValueOnLeaveEmpty = "0";
            this.numNewQty.Location = new System.Drawing.Point(55, 11);
            this.numNewQty.MaxLength = 15;
            this.numNewQty.Name = "numNewQty";
            this.numNewQty.Size = new System.Drawing.Size(72, 20);
            this.numNewQty.TabIndex = 1;
            this.numNewQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numNewQty.TextChanged += new System.EventHandler(this.Control_ValueChanged);
            this.numNewQty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_EnterKeyDown);
            // 
            // ChangeQuantityDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(242, 44);
            this.Controls.Add(this.gpanBase);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeQuantityDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Change Quantity Dialog";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gpanBase.ResumeLayout(false);
            this.gpanBase.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
