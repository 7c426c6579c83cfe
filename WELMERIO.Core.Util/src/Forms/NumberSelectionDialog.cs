/*
 * Asks the user for a whole number through a spin box that starts at 1 with a range of 1 to 10,
 * under a prompt line and an optional heading with an info icon. Callers can widen the range
 * through MaximumValue or ResultValue and read the chosen number back from ResultValue. OK and
 * Cancel close the form with their own DialogResult, and Return is routed to OK through the form's
 * key preview.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util;
using System.Windows.Forms;

namespace WELMERIO.Core.Util.Forms
{
    public class NumberSelectionDialog : FormExtended
    {
        private IContainer components;
        private TableLayoutPanelExtended tlpBase;
        private Label lblMsg2;
        private PanelExtended panel1;
        private ButtonExtended cmdOK;
        private ButtonExtended cmdCancel;
        private NumericUpDown numudNumber;
        private Label lblMsg1;
        private TableLayoutPanelExtended tlpTop;
        private Label lblTitleIcon;

        /// <summary>
        /// An empty first line hides both the heading and its icon; the second line is always
        /// shown.
        /// </summary>
        public NumberSelectionDialog(string sMessageLine1, string sMessageLine2)
        {
            // Must run before the text assignments below, because it creates the labels they write
            // to.
            InitializeComponent();

            lblMsg1.Text = sMessageLine1;
            lblMsg2.Text = sMessageLine2;

            // sMessageLine1 must not be null, since its Length is read here.
            bool blnShowMessageLine1 = (sMessageLine1.Length > 0);
            lblTitleIcon.Visible = blnShowMessageLine1;
            lblMsg1.Visible = blnShowMessageLine1;
        }
        /// <summary>
        /// Uses the same default prompt that the designer gives lblMsg2.
        /// </summary>
        public NumberSelectionDialog(string sMessageLine1)
            : this(sMessageLine1, "Please select No. of Copy to Print")
        { }
        public NumberSelectionDialog()
            : this("", "Please select No. of Copy to Print")
        { }

        private void Form_Load(object sender, EventArgs e)
        {
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Return before the focused control, and suppressing it
            // keeps the key from reaching that control too.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
            }
        }

        public decimal ResultValue
        {
            get { return numudNumber.Value; }
            set
            {
                // Maximum is raised first because NumericUpDown rejects a Value above Maximum;
                // with Maximum 10, setting 25 lifts it to 25. The Minimum of 1 is never lowered.
                if (value > numudNumber.Maximum)
                {
                    numudNumber.Maximum = value;
                }
                numudNumber.Value = value;
            }
        }
        /// <summary>
        /// Lowering the spin box Maximum below its current Value pulls Value down with it, so a
        /// Value of 8 becomes 5 when Maximum is set to 5.
        /// </summary>
        public decimal MaximumValue
        {
            get { return numudNumber.Maximum; }
            set
            {
                numudNumber.Maximum = value;
            }
        }

        /// <summary>
        /// components owns the two extended table panels and the button panel that were built with
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblMsg2 spans two rows beside the spin box, and the button panel spans both columns of
        /// the third row.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tlpBase = new TableLayoutPanelExtended(this.components);
            this.numudNumber = new NumericUpDown();
            this.lblMsg2 = new Label();
            this.panel1 = new PanelExtended(this.components);
            this.cmdOK = new ButtonExtended();
            this.cmdCancel = new ButtonExtended();
            this.lblMsg1 = new Label();
            this.tlpTop = new TableLayoutPanelExtended(this.components);
            this.lblTitleIcon = new Label();
            this.tlpBase.SuspendLayout();
            ((ISupportInitialize)this.numudNumber).BeginInit();
            this.panel1.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpBase
            // 
            this.tlpBase.AutoSize = true;
            this.tlpBase.ColumnCount = 2;
            this.tlpBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBase.ColumnStyles.Add(new ColumnStyle());
            this.tlpBase.Controls.Add(this.numudNumber, 1, 0);
            this.tlpBase.Controls.Add(this.lblMsg2, 0, 0);
            this.tlpBase.Controls.Add(this.panel1, 0, 2);
            this.tlpBase.Dock = DockStyle.Fill;
            this.tlpBase.Location = new Point(0, 25);
            this.tlpBase.Name = "tlpBase";
            this.tlpBase.Padding = new Padding(0, 3, 0, 0);
            this.tlpBase.RowCount = 3;
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpBase.RowStyles.Add(new RowStyle());
            this.tlpBase.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpBase.Size = new Size(308, 86);
            this.tlpBase.TabIndex = 0;
            // 
            // numudNumber
            // 
            this.numudNumber.Dock = DockStyle.Fill;
            this.numudNumber.Location = new Point(225, 6);
            this.numudNumber.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numudNumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numudNumber.Name = "numudNumber";
            this.numudNumber.Size = new Size(80, 20);
            this.numudNumber.TabIndex = 2;
            this.numudNumber.TextAlign = HorizontalAlignment.Right;
            this.numudNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblMsg2
            // 
            this.lblMsg2.AutoSize = true;
            this.lblMsg2.Dock = DockStyle.Fill;
            this.lblMsg2.Location = new Point(3, 3);
            this.lblMsg2.Name = "lblMsg2";
            this.lblMsg2.Padding = new Padding(0, 5, 0, 5);
            this.tlpBase.SetRowSpan(this.lblMsg2, 2);
            this.lblMsg2.Size = new Size(216, 47);
            this.lblMsg2.TabIndex = 1;
            this.lblMsg2.Text = "Please select No. of Copy to Print";
            this.lblMsg2.UseMnemonic = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Silver;
            this.tlpBase.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.cmdOK);
            this.panel1.Controls.Add(this.cmdCancel);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(302, 30);
            this.panel1.TabIndex = 3;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdOK.DialogResult = DialogResult.OK;
            this.cmdOK.Location = new Point(141, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(75, 23);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(222, 4);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(75, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // lblMsg1
            // 
            this.lblMsg1.AutoSize = true;
            this.lblMsg1.Dock = DockStyle.Fill;
            this.lblMsg1.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblMsg1.Location = new Point(37, 0);
            this.lblMsg1.Margin = new Padding(3, 0, 3, 3);
            this.lblMsg1.Name = "lblMsg1";
            this.lblMsg1.Size = new Size(268, 22);
            this.lblMsg1.TabIndex = 0;
            this.lblMsg1.Text = "Title Message";
            this.lblMsg1.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMsg1.UseMnemonic = false;
            this.lblMsg1.Visible = false;
            // 
            // tlpTop
            // 
            this.tlpTop.AutoSize = true;
            this.tlpTop.ColumnCount = 2;
            this.tlpTop.ColumnStyles.Add(new ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpTop.Controls.Add(this.lblTitleIcon, 0, 0);
            this.tlpTop.Controls.Add(this.lblMsg1, 1, 0);
            this.tlpTop.Dock = DockStyle.Top;
            this.tlpTop.Location = new Point(0, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpTop.Size = new Size(308, 25);
            this.tlpTop.TabIndex = 1;
            // 
            // lblTitleIcon
            // 
            this.lblTitleIcon.AutoSize = true;
            this.lblTitleIcon.Dock = DockStyle.Fill;
            this.lblTitleIcon.Image = Properties.Resources.Info;
            this.lblTitleIcon.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitleIcon.Location = new Point(3, 0);
            this.lblTitleIcon.Name = "lblTitleIcon";
            this.lblTitleIcon.Padding = new Padding(0, 6, 28, 6);
            this.lblTitleIcon.Size = new Size(28, 25);
            this.lblTitleIcon.TabIndex = 1;
            this.lblTitleIcon.UseMnemonic = false;
            this.lblTitleIcon.Visible = false;
            // 
            // NumberSelectionDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(308, 111);
            this.Controls.Add(this.tlpBase);
            this.Controls.Add(this.tlpTop);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "NumberSelectionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Number Selection Dialog";
            this.Load += new EventHandler(this.Form_Load);
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.tlpBase.ResumeLayout(false);
            this.tlpBase.PerformLayout();
            ((ISupportInitialize)this.numudNumber).EndInit();
            this.panel1.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
