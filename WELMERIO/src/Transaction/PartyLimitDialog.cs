/*
 * Shows a party's credit position in a dialog: name, status, credit limit, balance, available
 * limit, due-day limit, due date and due bill count. A caller constructs the form and calls
 * SetPartyDetails. That method fills the header labels and, when bills are due, gives the virtual
 * grid a query listing the due sale bills. Otherwise it hides the grid. Loading applies preference
 * fonts and restores the last size and position, closing saves them, and a theme change reapplies
 * the fonts.
 */
namespace WELMERIO.Forms.Transaction
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Text;

	using WELMERIO.Controls.Extended;
	using WELMERIO.Core.Util.Forms;
	using WELMERIO.Core.SettingProvider;
	using WELMERIO.Controls.Custom;

	public class PartyLimitDialog : FormExtended
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;

		private System.Windows.Forms.Label lblTypeValue;
		private System.Windows.Forms.Label lblPartyValue;
		private VDataGridView vdgvVouchers;
		private GradientTLP gtlpTop;
		private Label lblCreditLimitHead;
		private Label lblBalanceHead;
		private Label lblAvailableBalanceHead;
		private Label lblDueDayLimitHead;
		private Label lblDueBillsCountHead;
		private Label lblBillsDueOnHead;
		private Label lblCreditLimitValue;
		private Label lblAvailableBalanceValue;
		private Label lblBalanceValue;
		private Label lblDueDayLimitValue;
		private Label lblDueBillsCountValue;
		private Label lblBillsDueOnValue;
		/// <summary>
		/// Raises ThemeChanged, which InitializeComponent wires to
		/// preferenceChangeNotifier_ThemeChanged.
		/// </summary>
		private PreferenceChangeNotifier preferenceChangeNotifier;

		public PartyLimitDialog()
		{
			InitializeComponent();
		}

		private void Form_Load(object sender, System.EventArgs e)
        {
			this.SetPreferenceStyle();			
			// Size comes from the last saved size or 60 percent of the parent. StartPosition is
			// Manual in the designer, so the Location set next takes effect.
			this.Size = WELMERIO.Core.Util.FormUtil.GetLastOrNPercentParentSize(this, 60);
			this.Location = WELMERIO.Core.Util.FormUtil.GetLastLocationNormalWindow(this);			
		}

		private void Form_Shown(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// KeyPreview is on, so Escape reaches the form even when the grid has focus.
		/// SuppressKeyPress keeps the key from also reaching that control.
		/// </summary>
		private void Form_KeyDown(object sender, KeyEventArgs e)
        {
			if (e.KeyCode == Keys.Escape)
            {
				e.SuppressKeyPress = true;
				this.Close();
            }
        }
        private void Form_Closed(object sender, FormClosedEventArgs e)
        {
			// Saved here so the next Form_Load can restore the same size and position.
			WELMERIO.Core.Util.FormUtil.SaveLastSizeNormalWindow(this);			
			WELMERIO.Core.Util.FormUtil.SaveLastPointNormalWindow(this);			
		}
		private void preferenceChangeNotifier_ThemeChanged(object sender, EventArgs e)
		{
			SetPreferenceStyle();
		}

		/// <summary>
		/// The whole form takes the preference font, and the party name gets a bold copy 3 points
		/// larger, so a 9 pt base gives 12 pt bold.
		/// </summary>
		private void SetPreferenceStyle()
        {
			Font fBase = WELMERIO.Core.SettingProvider.PreferenceSetting.Default.DefaultFont;			
			this.Font = fBase;
			Font font = new Font (fBase.FontFamily, fBase.Size + 3, FontStyle.Bold);
			lblPartyValue.Font = font;
		}

		/// <summary>
		/// Amounts are shown with two decimals, so 1234.5 becomes "1234.50", and the date is shown
		/// as day-month-year.
		/// </summary>
		public void SetPartyDetails(string sPartyName, long iPartyLedgerID, string sPartyStatus, double dCreditLimitAmount, double dBalance, double dAvailableLimit, long iDueDayLimit, DateTime dteBillsDue, long iDueBillCount)
        {
			lblPartyValue.Text = sPartyName;
			lblTypeValue.Text = sPartyStatus;

			lblCreditLimitValue.Text = dCreditLimitAmount.ToString("0.00");
			lblBalanceValue.Text = dBalance.ToString("0.00");
			lblAvailableBalanceValue.Text = dAvailableLimit.ToString("0.00");
			lblDueDayLimitValue.Text = iDueDayLimit.ToString();
			lblBillsDueOnValue.Text = dteBillsDue.ToString("dd-MM-yyyy");
			lblDueBillsCountValue.Text = iDueBillCount.ToString();
			// The grid is filled only when the count is positive. It lists Sale rows of
			// PartyAdjustable for this ledger with a nonzero unadjusted amount and a due date on
			// or before dteBillsDue, joined to SaleBill for the document number and remarks.
			if (iDueBillCount > 0)
            {
				StringBuilder sbLedgers = new StringBuilder(); sbLedgers.Length = 0;

				sbLedgers.AppendLine("SELECT SB.vDocNo AS [Doc No.],");
				sbLedgers.AppendLine("       PA.dteDueDate AS [Due Date],");
				sbLedgers.AppendLine("       PA.dPartyAmount AS [Bill Amount],");
				sbLedgers.AppendLine("       PA.dUnAdjAmount AS [Due Amount],");
				sbLedgers.AppendLine("       SB.vRemarks AS Remarks");
				sbLedgers.AppendLine("FROM PartyAdjustable AS PA");
				sbLedgers.AppendLine("INNER JOIN SaleBill AS SB ON PA.iDocSrcID = SB.iDocNo");
				sbLedgers.AppendFormat("WHERE PA.iPartyLedgerID = {0} \r\n", iPartyLedgerID);
				sbLedgers.AppendLine("  AND PA.vDocType = N'Sale'");
				sbLedgers.AppendLine("  AND PA.dUnAdjAmount <> 0.0");
				sbLedgers.AppendFormat("  AND PA.dteDueDate <= '{0}' \r\n", WELMERIO.Core.RUtil.DateUtil.GetSQLFormattedDate(dteBillsDue));
				string sQuery = sbLedgers.ToString();

				this.vdgvVouchers.Visible = true;
				// By the SELECT order, index 2 is Bill Amount, 3 is Due Amount and 4 is Remarks.
				// The two amount columns get two-decimal formats below.
				int[] formatColumnIndexes = new int[] { 4 };
				vdgvVouchers.InitVirtualData(WELMERIO.Shared.SQLClient.DBH.GetSettingConnectionString(), sQuery, "Doc No.", "Doc No.", Program.CacheSize, null, formatColumnIndexes);
				vdgvVouchers.AddColumnFormat(2, "0.00");
				vdgvVouchers.AddColumnFormat(3, "0.00");
			}
			else
				this.vdgvVouchers.Visible = false;
		}

		/// <summary>
		/// components holds the designer-created components, and they are disposed before the base
		/// form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblPartyValue = new System.Windows.Forms.Label();
			this.lblTypeValue = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			this.vdgvVouchers = new WELMERIO.Controls.Custom.VDataGridView();
			this.gtlpTop = new WELMERIO.Controls.Extended.GradientTLP(this.components);
			this.lblCreditLimitHead = new System.Windows.Forms.Label();
			this.lblBalanceHead = new System.Windows.Forms.Label();
			this.lblDueDayLimitHead = new System.Windows.Forms.Label();
			this.lblBillsDueOnHead = new System.Windows.Forms.Label();
			this.lblCreditLimitValue = new System.Windows.Forms.Label();
			this.lblBalanceValue = new System.Windows.Forms.Label();
			this.lblDueDayLimitValue = new System.Windows.Forms.Label();
			this.lblBillsDueOnValue = new System.Windows.Forms.Label();
			this.lblDueBillsCountValue = new System.Windows.Forms.Label();
			this.lblDueBillsCountHead = new System.Windows.Forms.Label();
			this.lblAvailableBalanceHead = new System.Windows.Forms.Label();
			this.lblAvailableBalanceValue = new System.Windows.Forms.Label();
			this.preferenceChangeNotifier = new WELMERIO.Core.SettingProvider.PreferenceChangeNotifier(this.components);
			this.gtlpTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblPartyValue
			// 
			this.lblPartyValue.AutoSize = true;
			this.lblPartyValue.BackColor = System.Drawing.Color.Transparent;
			this.gtlpTop.SetColumnSpan(this.lblPartyValue, 8);
			this.lblPartyValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblPartyValue.ForeColor = System.Drawing.Color.Gold;
			this.lblPartyValue.Location = new System.Drawing.Point(13, 13);
			this.lblPartyValue.Name = "lblPartyValue";
			this.lblPartyValue.Size = new System.Drawing.Size(507, 13);
			this.lblPartyValue.TabIndex = 0;
			this.lblPartyValue.Text = "Party Name...";
			// 
			// lblTypeValue
			// 
			this.lblTypeValue.AutoSize = true;
			this.lblTypeValue.BackColor = System.Drawing.Color.Transparent;
			this.gtlpTop.SetColumnSpan(this.lblTypeValue, 8);
			this.lblTypeValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTypeValue.ForeColor = System.Drawing.Color.Gold;
			this.lblTypeValue.Location = new System.Drawing.Point(13, 26);
			this.lblTypeValue.Name = "lblTypeValue";
			this.lblTypeValue.Size = new System.Drawing.Size(507, 13);
			this.lblTypeValue.TabIndex = 1;
			this.lblTypeValue.Text = "Sundry Debtors (SUSPENDED)";
			// 
			// label1
			// 
			label1.Location = new System.Drawing.Point(0, 0);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(100, 23);
			label1.TabIndex = 0;
			label1.Text = "label1";

			label2.Location = new System.Drawing.Point(0, 0);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(100, 23);
			label2.TabIndex = 0;
			label2.Text = "label2";

			label3.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			label3.Location = new System.Drawing.Point(0, 0);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(100, 23);
			label3.TabIndex = 0;
			label3.Text = "label3";

			label4.Location = new System.Drawing.Point(0, 0);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(100, 23);
			label4.TabIndex = 0;
			label4.Text = "label4";

			label5.Location = new System.Drawing.Point(0, 0);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(100, 23);
			label5.TabIndex = 0;
			label5.Text = "label5";
			
			label6.Location = new System.Drawing.Point(0, 0);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(100, 23);
			label6.TabIndex = 0;
			label6.Text = "label6";

			label7.Location = new System.Drawing.Point(0, 0);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(100, 23);
			label7.TabIndex = 0;
			label7.Text = "label7";

			label8.Location = new System.Drawing.Point(0, 0);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(100, 23);
			label8.TabIndex = 0;
			label8.Text = "label8";
			// 
			// vdgvVouchers
			// 
			this.vdgvVouchers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vdgvVouchers.Location = new System.Drawing.Point(0, 104);
			this.vdgvVouchers.Name = "vdgvVouchers";
			this.vdgvVouchers.Size = new System.Drawing.Size(534, 357);
			this.vdgvVouchers.TabIndex = 0;
			// 
			// gtlpTop
			// 
			this.gtlpTop.AutoSize = true;
			this.gtlpTop.ColumnCount = 10;
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.gtlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.gtlpTop.Controls.Add(this.lblTypeValue, 1, 2);
			this.gtlpTop.Controls.Add(this.lblPartyValue, 1, 1);
			this.gtlpTop.Controls.Add(this.lblCreditLimitHead, 1, 4);
			this.gtlpTop.Controls.Add(this.lblBalanceHead, 4, 4);
			this.gtlpTop.Controls.Add(this.lblDueDayLimitHead, 1, 6);
			this.gtlpTop.Controls.Add(this.lblBillsDueOnHead, 4, 6);
			this.gtlpTop.Controls.Add(this.lblCreditLimitValue, 2, 4);
			this.gtlpTop.Controls.Add(this.lblBalanceValue, 5, 4);
			this.gtlpTop.Controls.Add(this.lblDueDayLimitValue, 2, 6);
			this.gtlpTop.Controls.Add(this.lblBillsDueOnValue, 5, 6);
			this.gtlpTop.Controls.Add(this.lblDueBillsCountValue, 8, 6);
			this.gtlpTop.Controls.Add(this.lblDueBillsCountHead, 7, 6);
			this.gtlpTop.Controls.Add(this.lblAvailableBalanceHead, 7, 4);
			this.gtlpTop.Controls.Add(this.lblAvailableBalanceValue, 8, 4);
			this.gtlpTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.gtlpTop.GradientEndColor = System.Drawing.Color.DarkBlue;
			this.gtlpTop.GradientStartColor = System.Drawing.Color.DarkGreen;
			this.gtlpTop.Image = null;
			this.gtlpTop.ImageLocation = new System.Drawing.Point(4, 4);
			this.gtlpTop.Location = new System.Drawing.Point(0, 0);
			this.gtlpTop.Name = "gtlpTop";
			this.gtlpTop.RowCount = 8;
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
			this.gtlpTop.ShadowOffSet = 0;
			this.gtlpTop.Size = new System.Drawing.Size(534, 104);
			this.gtlpTop.TabIndex = 1;
			// 
			// lblCreditLimitHead
			// 
			this.lblCreditLimitHead.AutoSize = true;
			this.lblCreditLimitHead.BackColor = System.Drawing.Color.Transparent;
			this.lblCreditLimitHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCreditLimitHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblCreditLimitHead.Location = new System.Drawing.Point(13, 52);
			this.lblCreditLimitHead.Name = "lblCreditLimitHead";
			this.lblCreditLimitHead.Size = new System.Drawing.Size(73, 13);
			this.lblCreditLimitHead.TabIndex = 2;
			this.lblCreditLimitHead.Text = "Credit Limit";
			this.lblCreditLimitHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBalanceHead
			// 
			this.lblBalanceHead.AutoSize = true;
			this.lblBalanceHead.BackColor = System.Drawing.Color.Transparent;
			this.lblBalanceHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblBalanceHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblBalanceHead.Location = new System.Drawing.Point(200, 52);
			this.lblBalanceHead.Name = "lblBalanceHead";
			this.lblBalanceHead.Size = new System.Drawing.Size(63, 13);
			this.lblBalanceHead.TabIndex = 4;
			this.lblBalanceHead.Text = "Balance";
			this.lblBalanceHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDueDayLimitHead
			// 
			this.lblDueDayLimitHead.AutoSize = true;
			this.lblDueDayLimitHead.BackColor = System.Drawing.Color.Transparent;
			this.lblDueDayLimitHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDueDayLimitHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblDueDayLimitHead.Location = new System.Drawing.Point(13, 78);
			this.lblDueDayLimitHead.Name = "lblDueDayLimitHead";
			this.lblDueDayLimitHead.Size = new System.Drawing.Size(73, 13);
			this.lblDueDayLimitHead.TabIndex = 8;
			this.lblDueDayLimitHead.Text = "Due Day Limit";
			this.lblDueDayLimitHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblBillsDueOnHead
			// 
			this.lblBillsDueOnHead.AutoSize = true;
			this.lblBillsDueOnHead.BackColor = System.Drawing.Color.Transparent;
			this.lblBillsDueOnHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblBillsDueOnHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblBillsDueOnHead.Location = new System.Drawing.Point(200, 78);
			this.lblBillsDueOnHead.Name = "lblBillsDueOnHead";
			this.lblBillsDueOnHead.Size = new System.Drawing.Size(63, 13);
			this.lblBillsDueOnHead.TabIndex = 10;
			this.lblBillsDueOnHead.Text = "Bills Due on";
			this.lblBillsDueOnHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCreditLimitValue
			// 
			this.lblCreditLimitValue.AutoSize = true;
			this.lblCreditLimitValue.BackColor = System.Drawing.Color.Transparent;
			this.lblCreditLimitValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCreditLimitValue.ForeColor = System.Drawing.Color.Gold;
			this.lblCreditLimitValue.Location = new System.Drawing.Point(92, 52);
			this.lblCreditLimitValue.Name = "lblCreditLimitValue";
			this.lblCreditLimitValue.Size = new System.Drawing.Size(28, 13);
			this.lblCreditLimitValue.TabIndex = 3;
			this.lblCreditLimitValue.Text = "0.00";
			this.lblCreditLimitValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBalanceValue
			// 
			this.lblBalanceValue.AutoSize = true;
			this.lblBalanceValue.BackColor = System.Drawing.Color.Transparent;
			this.lblBalanceValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblBalanceValue.ForeColor = System.Drawing.Color.Gold;
			this.lblBalanceValue.Location = new System.Drawing.Point(269, 52);
			this.lblBalanceValue.Name = "lblBalanceValue";
			this.lblBalanceValue.Size = new System.Drawing.Size(63, 13);
			this.lblBalanceValue.TabIndex = 5;
			this.lblBalanceValue.Text = "0.00";
			this.lblBalanceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDueDayLimitValue
			// 
			this.lblDueDayLimitValue.AutoSize = true;
			this.lblDueDayLimitValue.BackColor = System.Drawing.Color.Transparent;
			this.lblDueDayLimitValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDueDayLimitValue.ForeColor = System.Drawing.Color.Gold;
			this.lblDueDayLimitValue.Location = new System.Drawing.Point(92, 78);
			this.lblDueDayLimitValue.Name = "lblDueDayLimitValue";
			this.lblDueDayLimitValue.Size = new System.Drawing.Size(28, 13);
			this.lblDueDayLimitValue.TabIndex = 9;
			this.lblDueDayLimitValue.Text = "0";
			this.lblDueDayLimitValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBillsDueOnValue
			// 
			this.lblBillsDueOnValue.AutoSize = true;
			this.lblBillsDueOnValue.BackColor = System.Drawing.Color.Transparent;
			this.lblBillsDueOnValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblBillsDueOnValue.ForeColor = System.Drawing.Color.Gold;
			this.lblBillsDueOnValue.Location = new System.Drawing.Point(269, 78);
			this.lblBillsDueOnValue.Name = "lblBillsDueOnValue";
			this.lblBillsDueOnValue.Size = new System.Drawing.Size(63, 13);
			this.lblBillsDueOnValue.TabIndex = 11;
			this.lblBillsDueOnValue.Text = "dd-MM-yyyy";
			this.lblBillsDueOnValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDueBillsCountValue
			// 
			this.lblDueBillsCountValue.AutoSize = true;
			this.lblDueBillsCountValue.BackColor = System.Drawing.Color.Transparent;
			this.lblDueBillsCountValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDueBillsCountValue.ForeColor = System.Drawing.Color.Gold;
			this.lblDueBillsCountValue.Location = new System.Drawing.Point(492, 78);
			this.lblDueBillsCountValue.Name = "lblDueBillsCountValue";
			this.lblDueBillsCountValue.Size = new System.Drawing.Size(28, 13);
			this.lblDueBillsCountValue.TabIndex = 13;
			this.lblDueBillsCountValue.Text = "0";
			this.lblDueBillsCountValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDueBillsCountHead
			// 
			this.lblDueBillsCountHead.AutoSize = true;
			this.lblDueBillsCountHead.BackColor = System.Drawing.Color.Transparent;
			this.lblDueBillsCountHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDueBillsCountHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblDueBillsCountHead.Location = new System.Drawing.Point(412, 78);
			this.lblDueBillsCountHead.Name = "lblDueBillsCountHead";
			this.lblDueBillsCountHead.Size = new System.Drawing.Size(74, 13);
			this.lblDueBillsCountHead.TabIndex = 12;
			this.lblDueBillsCountHead.Text = "Due Bill Count";
			this.lblDueBillsCountHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAvailableBalanceHead
			// 
			this.lblAvailableBalanceHead.AutoSize = true;
			this.lblAvailableBalanceHead.BackColor = System.Drawing.Color.Transparent;
			this.lblAvailableBalanceHead.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvailableBalanceHead.ForeColor = System.Drawing.Color.FloralWhite;
			this.lblAvailableBalanceHead.Location = new System.Drawing.Point(412, 52);
			this.lblAvailableBalanceHead.Name = "lblAvailableBalanceHead";
			this.lblAvailableBalanceHead.Size = new System.Drawing.Size(74, 13);
			this.lblAvailableBalanceHead.TabIndex = 6;
			this.lblAvailableBalanceHead.Text = "Available Limit";
			this.lblAvailableBalanceHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblAvailableBalanceValue
			// 
			this.lblAvailableBalanceValue.AutoSize = true;
			this.lblAvailableBalanceValue.BackColor = System.Drawing.Color.Transparent;
			this.lblAvailableBalanceValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAvailableBalanceValue.ForeColor = System.Drawing.Color.Gold;
			this.lblAvailableBalanceValue.Location = new System.Drawing.Point(492, 52);
			this.lblAvailableBalanceValue.Name = "lblAvailableBalanceValue";
			this.lblAvailableBalanceValue.Size = new System.Drawing.Size(28, 13);
			this.lblAvailableBalanceValue.TabIndex = 7;
			this.lblAvailableBalanceValue.Text = "0.00";
			this.lblAvailableBalanceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// preferenceChangeNotifier
			// 
			this.preferenceChangeNotifier.ThemeChanged += new System.EventHandler(this.preferenceChangeNotifier_ThemeChanged);
			// 
			// PartyLimitDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(534, 461);
			this.Controls.Add(this.vdgvVouchers);
			this.Controls.Add(this.gtlpTop);
			this.DoubleBuffered = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 144);
			this.Name = "PartyDetailsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Party Details";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
			this.Load += new System.EventHandler(this.Form_Load);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.gtlpTop.ResumeLayout(false);
			this.gtlpTop.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion		
	}
}
