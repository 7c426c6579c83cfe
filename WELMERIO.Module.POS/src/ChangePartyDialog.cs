/*
 * Lets the cashier narrow the active debtor, creditor, cash and bank ledgers by typing part of a
 * name, then pick one with Enter, a double-click or the check button. Form_Shown clears the last
 * result and loads the list. Each keystroke in the filter rebinds the list to a DataView over the
 * loaded table. SubmitParty fetches the chosen ledger's full row through POSSaleDoc before
 * closing. The new button hands the typed text to the host through POS_PartyLedgerCreateRequest
 * and submits whatever ledger ID the host reports back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Module.POS.Classes;
using WELMERIO.Shared.SQLClient;
using static WELMERIO.Core.Util.StructProvider;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Picks the bill's party ledger from the active debtor, creditor, cash and bank ledgers, or asks
    /// the host to create a new debtor. An OK result means PartyDetailsDT holds the chosen
    /// ledger's details, in the columns DisplayPartyDetails reads.
    /// </summary>
    internal class ChangePartyDialog : FormExtended
    {
        /// <summary>
        /// Raised synchronously by lbNew_Click; the handler must set SavedPartyID on the arguments,
        /// since an ID below 1 leaves the dialog open with nothing chosen.
        /// </summary>
        public event PartyLedgerCreateRequest POS_PartyLedgerCreateRequest;

        private TextBox txtFilter;
        private ListBox lstParty;
        private GradientPan gpanBase;
        private LabelButton lbOK;
        private LabelButton lbNew;
        private DataTable _dtParty;
        /// <summary>
        /// Null from each Shown until a ledger is submitted; it may hold an empty table when the
        /// ledger was not found, and the result is then not OK.
        /// </summary>
        private DataTable _dtPartyDetails;

        public ChangePartyDialog()
        {
            InitializeComponent();
        }

        public DataTable PartyDetailsDT
        {
            get { return _dtPartyDetails; }
        }

        private void LoadPartyList()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName, GL.iLedgerID");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE GL.bolSuspend = 0");
            sb.AppendLine("  AND LT.vLedgerNature IN (N'Sundry Debtors', N'Sundry Creditors', N'Cash in Hand', N'Cash at Bank')");
            sb.AppendLine("ORDER BY GL.vLedgerName");
            using (DBH dbh = new DBH("Party List", true))
            {
                _dtParty = dbh.GetInitedDataTableObject(sb.ToString(), true);
            }
            // Binds explicitly because the filter text was cleared before this table was loaded,
            // so no later TextChanged will bind it.
            FilterPartyList();
        }

        private void FilterPartyList()
        {
            DataView dv = new DataView(_dtParty);
            // Quotes and the LIKE specials are escaped so typed text matches literally; '[' is
            // replaced first so the brackets added for '*' and '%' stay intact. For example,
            // typing 50% gives vLedgerName LIKE '%50[%]%'.
            dv.RowFilter = "vLedgerName LIKE '%" + txtFilter.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]") + "%'";
            lstParty.DisplayMember = "vLedgerName";
            lstParty.ValueMember = "iLedgerID";
            lstParty.DataSource = dv;
        }

        private void SubmitParty(long iLedgerID)
        {
            // IDs below 1 mean nothing was chosen or created, and the dialog stays open.
            if (iLedgerID < 1) return;
            using (DBH dbh = new DBH("Party Details", true))
            {
                _dtPartyDetails = POSSaleDoc.GetSelectedPartyLedgerDT(dbh, iLedgerID);
            }
            if (_dtPartyDetails.Rows.Count > 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            // Closes even when no row came back, so an unknown ID ends the dialog without an OK
            // result.
            this.Close();
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            _dtPartyDetails = null;
            txtFilter.Text = "";
            try
            {
                LoadPartyList();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message, this.Handle);
                Program.Logger.LogException(ex);
            }
            txtFilter.Focus();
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
                lbOK_Click(sender, e);
            }
            else if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up) && txtFilter.Focused)
            {
                lstParty.Focus();
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Guarded because Form_Shown clears the filter text before the first load, when no
            // table exists yet.
            if (_dtParty != null) FilterPartyList();
        }

        private void lbOK_Click(object sender, EventArgs e)
        {
            // SelectedValue is null when the filter matches nothing, so Enter and double-click
            // then do nothing.
            if (lstParty.SelectedValue != null)
            {
                SubmitParty(Convert.ToInt64(lstParty.SelectedValue));
            }
        }

        private void lbNew_Click(object sender, EventArgs e)
        {
            if (POS_PartyLedgerCreateRequest == null) return;
            PartyLedgerCreateRequestedEventArgs args = new PartyLedgerCreateRequestedEventArgs(txtFilter.Text.Trim(), true);
            POS_PartyLedgerCreateRequest(this, args);
            SubmitParty(args.SavedPartyID);
        }

        private LabelButton NewButton(string sText, Color hover, Point location, EventHandler click)
        {
            LabelButton lb = new LabelButton();
            lb.BackColor = Color.Gray;
            lb.BackColorDefault = Color.Gray;
            lb.BackColorHover = hover;
            lb.Cursor = Cursors.Hand;
            lb.Font = new Font("Webdings", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            lb.ForeColor = Color.White;
            lb.Location = location;
            lb.Size = new Size(24, 24);
            lb.Text = sText;
            lb.TextAlign = ContentAlignment.MiddleCenter;
            lb.UseMnemonic = false;
            lb.Click += click;
            return lb;
        }

        private void InitializeComponent()
        {
            this.gpanBase = new GradientPan();
            this.txtFilter = new TextBox();
            this.lstParty = new ListBox();
            this.lbOK = NewButton("a", Color.LimeGreen, new Point(255, 9), new EventHandler(this.lbOK_Click));
            this.lbNew = NewButton("+", Color.RoyalBlue, new Point(255, 40), new EventHandler(this.lbNew_Click));
            this.gpanBase.SuspendLayout();
            this.SuspendLayout();

            this.gpanBase.BorderColor = Color.Gray;
            this.gpanBase.Dock = DockStyle.Fill;
            this.gpanBase.GradientEndColor = Color.Gray;
            this.gpanBase.GradientStartColor = Color.White;
            this.gpanBase.Controls.Add(this.txtFilter);
            this.gpanBase.Controls.Add(this.lstParty);
            this.gpanBase.Controls.Add(this.lbOK);
            this.gpanBase.Controls.Add(this.lbNew);

            this.txtFilter.Location = new Point(8, 11);
            this.txtFilter.Size = new Size(240, 20);
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);

            this.lstParty.Location = new Point(8, 40);
            this.lstParty.Size = new Size(240, 220);
            this.lstParty.DoubleClick += new EventHandler(this.lbOK_Click);

            this.BackColor = Color.Gray;
            this.ClientSize = new Size(290, 270);
            this.Controls.Add(this.gpanBase);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePartyDialog";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Change Party";
            this.KeyDown += new KeyEventHandler(this.Form_KeyDown);
            this.Shown += new EventHandler(this.Form_Shown);
            this.gpanBase.ResumeLayout(false);
            this.gpanBase.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
