/*
 * Shows a message above a column of buttons, one for each string in a list, with a gray status
 * line below them. Clicking any button stores its text as the result, sets DialogResult to OK and
 * closes the form. Escape closes the form without a choice, which leaves the result empty. The
 * constructor reuses the designer's first button for the first option and copies its settings onto
 * a new button for each further one. On load the form places itself with
 * FormUtil.CenterParentLocation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;

namespace WELMERIO.Core.Util.Forms
{
    public class OptionSelectionDialog : FormExtended
    {
        /// <summary>
        /// Holds the text of the clicked button, and is empty from load until a button is clicked.
        /// </summary>
        private string _sOptionSelected;
        private Label lblStatus;
        private IContainer components;
        private TableLayoutPanelExtended tlpBase;
        private ButtonExtended cmdOption1;
        private Label lblMsg;

        /// <summary>
        /// The status line reports the list size, e.g. "3 options available" for three choices.
        /// </summary>
        public OptionSelectionDialog(string sMessage, List<string> lstOptions)
            : this(sMessage, string.Format("{0} options available", lstOptions.Count), lstOptions)
        { }

        /// <summary>
        /// lstOptions must be non-null and non-empty, since Count is read before anything else.
        /// </summary>
        public OptionSelectionDialog(string sTitleMessage, string sStatusMessage, List<string> lstOptions)
        {
            InitializeComponent();

            // At least one choice is needed to fill the designer's first button.
            int iOptionCount = lstOptions.Count;
            if (iOptionCount == 0)
            {
                throw new ArgumentException("List must have options");
            }

            #region Create an additional option buttons
            lblMsg.Text = sTitleMessage;

            cmdOption1.Text = lstOptions[0];
            cmdOption1.TextAlign = ContentAlignment.MiddleLeft;

            // Row 0 holds the message and row 1 the first option, so option i goes in row 1 + i
            // with its own AutoSize row style.
            for (int iOptionIndex = 1; iOptionIndex < iOptionCount; iOptionIndex++)
            {
                // The designer starts with two AutoSize rows and a 28-pixel row, so each insert
                // pushes the 28-pixel style down. With three options the styles become four
                // AutoSize rows and then the 28-pixel row, which the status label later fills.
                tlpBase.RowStyles.Insert(1 + iOptionIndex, new RowStyle(SizeType.AutoSize));
                ButtonExtended cmdOption = new ButtonExtended()
                {
                    Text = lstOptions[iOptionIndex],
                    AutoSize = cmdOption1.AutoSize,
                    AutoSizeMode = cmdOption1.AutoSizeMode,
                    TextAlign = cmdOption1.TextAlign,
                    UseMnemonic = cmdOption1.UseMnemonic,
                    Dock = DockStyle.Fill
                };
                // Every generated button shares the click handler that InitializeComponent wires
                // to cmdOption1.
                cmdOption.Click += cmdOptionButton_Click;
                tlpBase.Controls.Add(cmdOption, 0, 1 + iOptionIndex);
            }
            // The trailing percent row takes any spare height, so the buttons keep their natural
            // size when the form grows.
            RowStyle oLastRow = new RowStyle(SizeType.Percent, 100f);
            tlpBase.RowStyles.Add(oLastRow);
            #endregion

            #region StatusBar
            // Added without a cell, so it takes the next free row after the buttons; its font is
            // two points below the form's, 11.25 becoming 9.25.
            lblStatus = new Label()
            {
                AutoSize = true,
                Text = sStatusMessage,
                BackColor = Color.Gray,
                ForeColor = Color.White,
                TextAlign = ContentAlignment.MiddleLeft,
                Dock = DockStyle.Fill,
                Font = new Font(this.Font.FontFamily, this.Font.Size - 2f, FontStyle.Italic)
            };
            tlpBase.Controls.Add(lblStatus);
            #endregion
        }

        private void Form_Load(object sender, EventArgs e)
        {
            // Reset on each load so closing with Escape leaves an empty result.
            _sOptionSelected = "";
            // StartPosition is Manual, so this computed Location is the one used.
            this.Location = FormUtil.CenterParentLocation(this);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Returns an empty string after Escape, otherwise the text of the chosen option.
        /// </summary>
        public string RetultOption
        {
            get { return _sOptionSelected; }
        }

        private void cmdOptionButton_Click(object sender, EventArgs e)
        {
            Button cmdOption = (Button)sender;
            // The button text is the result, so duplicate options cannot be told apart.
            _sOptionSelected = cmdOption.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a single GrowAndShrink column with an 11.25 point form font, which the status
        /// label scales down from.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpBase = new TableLayoutPanelExtended();
            this.cmdOption1 = new ButtonExtended();
            this.lblMsg = new Label();
            this.tlpBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpBase.ColumnCount = 1;
            this.tlpBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpBase.Controls.Add(this.cmdOption1, 0, 1);
            this.tlpBase.Controls.Add(this.lblMsg, 0, 0);
            this.tlpBase.Dock = DockStyle.Fill;
            this.tlpBase.Location = new Point(15, 14);
            this.tlpBase.Margin = new Padding(4, 4, 4, 4);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.RowCount = 2;
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            this.tlpBase.Size = new Size(214, 70);
            this.tlpBase.TabIndex = 0;
            // 
            // cmdOption1
            // 
            this.cmdOption1.AutoSize = true;
            this.cmdOption1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.cmdOption1.Dock = DockStyle.Fill;
            this.cmdOption1.Location = new Point(4, 36);
            this.cmdOption1.Margin = new Padding(4, 4, 4, 4);
            this.cmdOption1.Name = "cmdOption1";
            this.cmdOption1.Size = new Size(206, 30);
            this.cmdOption1.TabIndex = 1;
            this.cmdOption1.Text = "Option 1";
            this.cmdOption1.TextAlign = ContentAlignment.MiddleLeft;
            this.cmdOption1.UseVisualStyleBackColor = true;
            this.cmdOption1.Click += new EventHandler(this.cmdOptionButton_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Dock = DockStyle.Fill;
            this.lblMsg.Location = new Point(4, 0);
            this.lblMsg.Margin = new Padding(4, 0, 4, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Padding = new Padding(0, 7, 0, 7);
            this.lblMsg.Size = new Size(206, 32);
            this.lblMsg.TabIndex = 0;
            this.lblMsg.Text = "Please select an option";
            // 
            // OptionSelectionDialog
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(244, 98);
            this.Controls.Add(this.tlpBase);
            this.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "OptionSelectionDialog";
            this.Padding = new Padding(15, 14, 15, 14);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Option Selection Dialog";
            this.Load += new EventHandler(this.Form_Load);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
