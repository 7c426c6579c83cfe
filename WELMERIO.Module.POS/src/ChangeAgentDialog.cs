/*
 * Shows a borderless pop-up where the user picks one agent from a list that is fixed when the
 * dialog is built. The caller calls SetFormData to preselect the current agent, shows the dialog,
 * and reads SelectedAgent only after an OK result. SetFormData clears a change flag. The combo
 * box's SelectedIndexChanged handler sets that flag again. SubmitForm is reached from the check
 * button or from Enter in the combo box, and it confirms only when the flag is set and an item is
 * selected. Escape is caught at form level through KeyPreview and closes without confirming.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.DocTran;

#endregion

namespace WELMERIO.Module.POS
{
    internal class ChangeAgentDialog : FormExtended
    {
        /// <summary>
        /// Set by Control_ValueChanged on any selection change and cleared at the end of
        /// SetFormData. SubmitForm reads it to choose between an OK result and a plain close.
        /// </summary>
        private Boolean _bolValueChanged;
        private IContainer components;
        private Label lblCaptionField1;
        private ComboBoxExtended cmbNewAgent;
        private GradientPan gpanBase;
        private LabelButton lbOK;

        /// <summary>
        /// The list is fixed here, so SetFormData can only select an object that Equals one of
        /// these items.
        /// </summary>
        public ChangeAgentDialog(Object[] ocAgentList)
        {
            InitializeComponent();

            // add agent list
            cmbNewAgent.Items.Clear();
            cmbNewAgent.Items.AddRange(ocAgentList);
        }

        /// <summary>
        /// KeyPreview is on, so this handler runs before the combo box's own key handling. Escape
        /// closes without setting OK, and suppressing the key press keeps it from reaching the
        /// focused control.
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
        /// Null while nothing is selected, for example after SetFormData was given an agent that
        /// Equals no item in the list.
        /// </summary>
        public Object SelectedAgent
        {
            get
            {
                return cmbNewAgent.SelectedItem;
            }
        }
        #endregion

        public void SetFormData(Object oSelectedAgent)
        {
            // IndexOf compares with Equals, so if the list holds duplicates the first matching
            // item is the one selected.
            Int32 iIndex = cmbNewAgent.Items.IndexOf(oSelectedAgent);

            if (iIndex < 0)
            {
                iIndex = cmbNewAgent.Items.IndexOf(oSelectedAgent);
            }
            // A miss gives -1, which leaves nothing selected, so the dialog cannot confirm until
            // the user picks an agent.
            cmbNewAgent.SelectedIndex = iIndex;
            // Setting SelectedIndex raises SelectedIndexChanged, so the flag is cleared after it.
            _bolValueChanged = false;
        }

        private void SubmitForm()
        {
            // Picking another agent and then going back still counts as a change and confirms.
            if (_bolValueChanged && cmbNewAgent.SelectedItem != null)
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
        /// Here components is the container passed to the gradient panel's constructor. It is
        /// disposed before the base form is disposed.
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
            this.components = new System.ComponentModel.Container();
            this.gpanBase = new WELMERIO.Controls.Extended.GradientPan(this.components);
            this.lbOK = new WELMERIO.Controls.Extended.LabelButton();
            this.lblCaptionField1 = new System.Windows.Forms.Label();
            this.cmbNewAgent = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpanBase
            // 
            this.gpanBase.Controls.Add(this.lbOK);
            this.gpanBase.Controls.Add(this.lblCaptionField1);
            this.gpanBase.Controls.Add(this.cmbNewAgent);
            this.gpanBase.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.lbOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbOK.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbOK.ForeColor = System.Drawing.Color.White;
            this.lbOK.Location = new System.Drawing.Point(204, 9);
            this.lbOK.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.lbOK.Name = "lbOK";
            this.lbOK.Size = new System.Drawing.Size(24, 24);
            this.lbOK.TabIndex = 2;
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
            this.lblCaptionField1.Size = new System.Drawing.Size(69, 13);
            this.lblCaptionField1.TabIndex = 0;
            this.lblCaptionField1.Text = "Sales Person";
            // 
            // cmbNewAgent
            // 
            this.cmbNewAgent.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbNewAgent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNewAgent.FormattingEnabled = true;
            this.cmbNewAgent.Location = new System.Drawing.Point(80, 10);
            this.cmbNewAgent.Name = "cmbNewAgent";
            this.cmbNewAgent.Size = new System.Drawing.Size(118, 21);
            this.cmbNewAgent.TabIndex = 1;
            this.cmbNewAgent.SelectedIndexChanged += new System.EventHandler(this.Control_ValueChanged);
            this.cmbNewAgent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_EnterKeyDown);
            // 
            // ChangeAgentDialog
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
            this.Name = "ChangeAgentDialog";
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
