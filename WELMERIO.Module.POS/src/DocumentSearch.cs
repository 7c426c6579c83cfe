/*
 * Looks up a sale bill by the number shown on it and returns its internal document number. Enter
 * or the check button runs SubmitForm, and Escape closes without a result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Finds a saved sale bill by its bill number. An OK result means SelectedDocID holds the
    /// bill's document ID; the latest bill is taken when several carry the number.
    /// </summary>
    internal class DocumentSearch : FormExtended
    {
        private Label lblCaption;
        private NumberBox numBillNo;
        private GradientPan gpanBase;
        private LabelButton lbOK;
        /// <summary>
        /// Zero unless the last SubmitForm found a bill.
        /// </summary>
        private long _iSelectedDocID;

        public DocumentSearch()
        {
            InitializeComponent();
        }

        public long SelectedDocID
        {
            get { return _iSelectedDocID; }
        }

        private void SubmitForm()
        {
            // Cleared first so that a cancelled or failed search returns 0.
            _iSelectedDocID = 0;
            long iShowID = MyCore.GetLong(numBillNo.Value);
            // An empty box reads as 0, and 0 closes the dialog without an OK result.
            if (iShowID > 0)
            {
                using (DBH dbh = new DBH("Doc Search", true))
                {
                    // Several bills can share a shown number; the latest date wins, then the
                    // highest document number.
                    SqlCommand cmd = new SqlCommand("SELECT TOP 1 iDocNo FROM SaleBill WHERE iShowID = @iShowID ORDER BY dteDocDate DESC, iDocNo DESC");
                    cmd.Parameters.Add("@iShowID", SqlDbType.BigInt).Value = iShowID;
                    DataTable dt = dbh.GetInitedDataTableObject(cmd, true);
                    if (dt.Rows.Count == 0)
                    {
                        // The dialog stays open for another try. For example, 42 is reported as
                        // 000042.
                        Msg.ShowWaring("No bill has the number " + iShowID.ToString("000000"), this.Handle);
                        return;
                    }
                    _iSelectedDocID = Convert.ToInt64(dt.Rows[0]["iDocNo"]);
                }
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Selected so that typing replaces the previous number.
            numBillNo.SelectAll();
            numBillNo.Focus();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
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

        /// <summary>
        /// KeyPreview lets the form see Enter and Escape before the number box does.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpanBase = new GradientPan();
            this.lblCaption = new Label();
            this.numBillNo = new NumberBox();
            this.lbOK = new LabelButton();
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();

            this.gpanBase.BorderColor = Color.Gray;
            this.gpanBase.Dock = DockStyle.Fill;
            this.gpanBase.GradientEndColor = Color.Gray;
            this.gpanBase.GradientStartColor = Color.White;
            this.gpanBase.Controls.Add(this.lblCaption);
            this.gpanBase.Controls.Add(this.numBillNo);
            this.gpanBase.Controls.Add(this.lbOK);

            this.lblCaption.AutoSize = true;
            this.lblCaption.BackColor = Color.Transparent;
            this.lblCaption.Location = new Point(5, 15);
            this.lblCaption.Text = "Bill No.";

            this.numBillNo.DefaultDecimalPlace = 0;
            this.numBillNo.DefaultValueOnLeaveEmpty = "0";
            this.numBillNo.Location = new Point(55, 11);
            this.numBillNo.MaxLength = 15;
            this.numBillNo.Size = new Size(90, 20);
            this.numBillNo.TextAlign = HorizontalAlignment.Right;

            this.lbOK.BackColor = Color.Gray;
            this.lbOK.BackColorDefault = Color.Gray;
            this.lbOK.BackColorHover = Color.LimeGreen;
            this.lbOK.Cursor = Cursors.Hand;
            this.lbOK.Font = new Font("Webdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.lbOK.ForeColor = Color.White;
            this.lbOK.Location = new Point(155, 9);
            this.lbOK.Size = new Size(24, 24);
            this.lbOK.Text = "a";
            this.lbOK.TextAlign = ContentAlignment.MiddleCenter;
            this.lbOK.UseMnemonic = false;
            this.lbOK.Click += new EventHandler(this.lbOK_Click);

            this.BackColor = Color.Gray;
            this.ClientSize = new Size(190, 44);
            this.Controls.Add(this.gpanBase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentSearch";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find Bill";
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.Shown += new EventHandler(this.Form_Shown);
            this.gpanBase.ResumeLayout(false);
            this.gpanBase.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
