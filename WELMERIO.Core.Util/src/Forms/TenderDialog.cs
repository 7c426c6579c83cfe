/*
 * Splits a bill across up to five ledger rows and works out cash change. Row 1 is fixed to the
 * main ledger passed in. Rows 2–5 are chosen from one shared ledger table. The caller creates the
 * dialog, calls SetDialogData to reset every field and bind the table, shows it, and after an OK
 * result reads PartyLedgerDistributionResult, CashReceived and CashRefund. Leaving an amount box
 * rebalances the other rows so the five still add up to the bill, and SetTotalFigures then
 * regroups them into cash, bank and on-account totals; the cash total drives the refund shown as
 * cash is typed. cmdSavePrint_Click validates the split before building the result list, and rows
 * 2–5 can be pinned to a ledger whose ID is kept in app settings under the form's name.
 */
#region Using...
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.Properties;
#endregion

namespace WELMERIO.Core.Util.Forms
{
	public partial class TenderDialog : FormExtended
	{
		/// <summary>
		/// Key that fires save besides Ctrl+P. It starts as F11 to match the button caption, and
		/// SetDialogData replaces it with the caller's key.
		/// </summary>
		private Keys _keySavePrint = Keys.F11;

		/// <summary>
		/// Bill total rounded to two decimals. It is the figure the five row amounts must add up
		/// to, used by every Leave rebalancer and by the save check.
		/// </summary>
		private double _dBillAmount = 0;

		/// <summary>
		/// Cash total cached for the refund calculation. lblTotalCash_TextChanged keeps it in step,
		/// and entering the received box refreshes it.
		/// </summary>
		private double _dCashTotal	= 0;

		/// <summary>
		/// When false, save refuses a bill whose rounded amount is exactly zero.
		/// </summary>
		private bool _bolAllowZeroAmoutBill = false;

		/// <summary>
		/// Pinned ledger IDs for rows 2–5, where 0 means not pinned. While a row is pinned,
		/// SetDialogData preloads that ledger and Return in the row's description skips its ledger
		/// combo.
		/// </summary>
		private long _iDockedLedgerID2 = 0;
		
		private long _iDockedLedgerID3 = 0;
		
		private long _iDockedLedgerID4 = 0;

		private long _iDockedLedgerID5 = 0;

		/// <summary>
		/// Result list. The property hands out this same instance, and SetDialogData clears it and
		/// save refills it in place, so a caller keeping the reference sees it emptied when the
		/// dialog is reused.
		/// </summary>
		private List<PartyTenderLedgerData> _lstPartyLedgerResult;

		/// <summary>
		/// Cash figures captured when save is clicked, before the tender boxes are reset.
		/// SetDialogData zeroes them; closing the form does not.
		/// </summary>
		private double _dCashReceived = 0;
		private double _dCashRefund = 0;

		#region Init and Dispose

		public TenderDialog()
		{
			InitializeComponent();

			_lstPartyLedgerResult = new List<PartyTenderLedgerData>();
			
			// The settings calls use this.Name as their section, and InitializeComponent sets it,
			// so these reads must come after it. The default 0 stands for no pinned ledger.
			_iDockedLedgerID2 = Convert.ToInt64(RegHandler.GetAppSetting(this.Name, "DockedLedgerID2", 0));
			_iDockedLedgerID3 = Convert.ToInt64(RegHandler.GetAppSetting(this.Name, "DockedLedgerID3", 0));
			_iDockedLedgerID4 = Convert.ToInt64(RegHandler.GetAppSetting(this.Name, "DockedLedgerID4", 0));
			_iDockedLedgerID5 = Convert.ToInt64(RegHandler.GetAppSetting(this.Name, "DockedLedgerID5", 0));
			
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Init and Dispose

		#region Events

		/// <summary>
		/// Restyles the fonts, then asks FormUtil for a size (passing 80) and a location centred on
		/// the parent. Any error is shown in a message instead of stopping the load.
		/// </summary>
		private void Form_Load(object sender, EventArgs e)
		{
			try
			{
				SetPreferenceStyle();

				this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);

			}
			catch (Exception ex)
			{
				// The message is the exception's own text, plus the inner exception's text on a
				// new line when there is one; the same pattern recurs below.
				StringBuilder sb = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sb.AppendLine(); sb.AppendLine(ex.InnerException.Message);
				}
				Msg.ShowError(sb);
			}
		}

		/// <summary>
		/// Focus starts in the cash-received box, because row 1 already holds the whole bill and
		/// the dialog can be finished by typing the tendered cash.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			numAmountReceived.Select();
		}

		/// <summary>
		/// KeyPreview is on, so this sees keys before the focused control. The save key or Ctrl+P
		/// clicks save, which runs all validation. Escape cancels and closes. F2–F6 jump to the
		/// amount boxes of rows 1–5, as the row captions show.
		/// </summary>
		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == _keySavePrint) || ((e.KeyCode == Keys.P) && e.Control))
			{
				e.SuppressKeyPress = true;
				cmdSavePrint.PerformClick();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				DialogResult = DialogResult.Cancel;
				Close();
			}
			else if (e.KeyCode == Keys.F2)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount1.Select();
			}
			else if (e.KeyCode == Keys.F3)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount2.Select();
			}
			else if (e.KeyCode == Keys.F4)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount3.Select();
			}
			else if (e.KeyCode == Keys.F5)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount4.Select();
			}
			else if (e.KeyCode == Keys.F6)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount5.Select();
			}
		}

		private void Form_FontChanged(object sender, EventArgs e)
		{
			SetPreferenceStyle();
		}

		/// <summary>
		/// Clears the bill, the cash total and the tender boxes and stores the window size. Errors
		/// are swallowed so closing always finishes. CashReceived and CashRefund are left alone so
		/// the caller can still read them afterwards.
		/// </summary>
		private void Form_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				_dBillAmount = 0;
				_dCashTotal = 0;

				numAmountReceived.Text = "0.00";
				numAmountRefund.Text = "0.00";

				FormUtil.SaveLastSizeNormalWindow(this);
			}
			catch
			{
			}
		}

		#endregion Events

		/// <summary>
		/// Call this before each showing. It resets every field, puts the bill on row 1 under the
		/// main ledger, binds the ledger table to the four selectable rows and restores pinned
		/// ledgers. The table must hold Ledger, Type and ID in that column order (see
		/// TenderLedgerCols) and have a column named ID for the Select filter. On any error the
		/// body and save button are disabled so a half-filled dialog cannot be saved; Escape still
		/// closes it.
		/// </summary>
		public void SetDialogData(DataTable dtTenderLedgerData, 
			string sMainLedgerName, string sMainLedgerType, long iMainLedgerID,
			double dBillAmount, string sButtonText, Keys keyButton, Image imgButton, bool bolAllowZeroAmoutBill)
		{
			try
			{
				_dCashReceived = 0;
				_dCashRefund = 0;

				_dBillAmount = 0;
				_dCashTotal = 0;

				this._lstPartyLedgerResult.Clear();

				this._keySavePrint = keyButton;
				this._bolAllowZeroAmoutBill = bolAllowZeroAmoutBill;

				cmdSavePrint.Text = sButtonText;
				cmdSavePrint.Image = imgButton;

				// Rounded once here so the exact comparison in the save check, which rounds the
				// row sum the same way, can match. For example, 123.456 becomes 123.46.
				_dBillAmount = Math.Round(dBillAmount, 2);

				rcmbLedger1.Text1 = sMainLedgerName;
				rcmbLedger1.Text2 = sMainLedgerType;
				rcmbLedger1.Text3 = iMainLedgerID.ToString();

				// Row 1 starts with the whole bill, so a fresh dialog already balances and could
				// be saved at once.
				numLedgerAmount1.Text = _dBillAmount.ToString("0.00");

				numLedgerAmount2.Text = "0.00";
				numLedgerAmount3.Text = "0.00";
				numLedgerAmount4.Text = "0.00";
				numLedgerAmount5.Text = "0.00";

				numAmountReceived.Text = "0.00";
				numAmountRefund.Text = "0.00";

				txtDescription1.Text = "";
				txtDescription2.Text = "";
				txtDescription3.Text = "";
				txtDescription4.Text = "";
				txtDescription5.Text = "";

				// The starting totals put the whole bill under the main ledger's type. Any type
				// other than "Cash" or "Bank" counts as on account, the same rule SetTotalFigures
				// uses.
				lblTotalBill.Text = numLedgerAmount1.Text;
				lblTotalCash.Text = "0.00";
				lblTotalBank.Text = "0.00";
				lblOnAccount.Text = "0.00";

				if (sMainLedgerType == "Cash")
				{
					lblTotalCash.Text = numLedgerAmount1.Text;
				}
				else if (sMainLedgerType == "Bank")
				{
					lblTotalBank.Text = numLedgerAmount1.Text;
				}
				else
				{
					lblOnAccount.Text = numLedgerAmount1.Text;
				}

				// All four selectable rows get this one DataTable as their list source.
				SetTenderLedgerCache(rcmbLedger2.DataGridsObject, dtTenderLedgerData);
				SetTenderLedgerCache(rcmbLedger3.DataGridsObject, dtTenderLedgerData);
				SetTenderLedgerCache(rcmbLedger4.DataGridsObject, dtTenderLedgerData);
				SetTenderLedgerCache(rcmbLedger5.DataGridsObject, dtTenderLedgerData);

				//Setting up docked Ledger-2,3,4,5
				if (_iDockedLedgerID2 > 0)
				{
					// The pinned ID is looked up in the current table. A match fills the combo
					// from columns 0–2 (ledger, type, ID) and shows the Dock image.
					DataRow[] drs = dtTenderLedgerData.Select("ID = " + _iDockedLedgerID2.ToString());
					if (drs.Length > 0)
					{
						rcmbLedger2.Text1 = drs[0][0].ToString();
						rcmbLedger2.Text2 = drs[0][1].ToString();
						rcmbLedger2.Text3 = drs[0][2].ToString();

						lblDocLedger2.Image = Resources.Dock;
					}
					else
					{
						// The pinned ledger is not in this table, so the pin is dropped and 0 is
						// saved, and later openings stop looking for it.
						_iDockedLedgerID2 = 0;
						
                        lblDocLedger2.Image = Resources.Undock;
						
                        rcmbLedger2.Text1 = "A/C";
						rcmbLedger2.Text2 = "Type";
						rcmbLedger2.Text3 = "0";
						
						RegHandler.SaveAppSetting(this.Name, "DockedLedgerID2", this._iDockedLedgerID2);
					}
				}
				else
				{
                    // With no pin the row goes back to its placeholder text. Text3 "0" fails the
                    // ledger test in the save check, so this row blocks saving only if it is given
                    // an amount.
                    lblDocLedger2.Image = Resources.Undock;
					rcmbLedger2.Text1 = "A/C";
					rcmbLedger2.Text2 = "Type";
					rcmbLedger2.Text3 = "0";
				}

				// Rows 3–5 get the same pin handling as row 2.
				if (_iDockedLedgerID3 > 0)
				{
					DataRow[] drs = dtTenderLedgerData.Select("ID = " + _iDockedLedgerID3.ToString());
					if (drs.Length > 0)
					{
						rcmbLedger3.Text1 = drs[0][0].ToString();
						rcmbLedger3.Text2 = drs[0][1].ToString();
						rcmbLedger3.Text3 = drs[0][2].ToString();

						lblDocLedger3.Image = Resources.Dock;
					}
					else
					{
						_iDockedLedgerID3 = 0;
				
                        lblDocLedger3.Image = Resources.Undock;
						
                        rcmbLedger3.Text1 = "A/C";
						rcmbLedger3.Text2 = "Type";
						rcmbLedger3.Text3 = "0";
						
						RegHandler.SaveAppSetting(this.Name, "DockedLedgerID3", this._iDockedLedgerID3);
					}
				}
				else
				{
                    lblDocLedger3.Image = Resources.Undock;
					rcmbLedger3.Text1 = "A/C";
					rcmbLedger3.Text2 = "Type";
					rcmbLedger3.Text3 = "0";
				}

				if (_iDockedLedgerID4 > 0)
				{
					DataRow[] drs = dtTenderLedgerData.Select("ID = " + _iDockedLedgerID4.ToString());
					if (drs.Length > 0)
					{
						rcmbLedger4.Text1 = drs[0][0].ToString();
						rcmbLedger4.Text2 = drs[0][1].ToString();
						rcmbLedger4.Text3 = drs[0][2].ToString();

						lblDocLedger4.Image = Resources.Dock;
					}
					else
					{
						_iDockedLedgerID4 = 0;
				
                        lblDocLedger4.Image = Resources.Undock;
						
                        rcmbLedger4.Text1 = "A/C";
						rcmbLedger4.Text2 = "Type";
						rcmbLedger4.Text3 = "0";
						
						RegHandler.SaveAppSetting(this.Name, "DockedLedgerID4", this._iDockedLedgerID4);
					}
				}
				else
				{
                    lblDocLedger4.Image = Resources.Undock;
					rcmbLedger4.Text1 = "A/C";
					rcmbLedger4.Text2 = "Type";
					rcmbLedger4.Text3 = "0";
				}

				if (_iDockedLedgerID5 > 0)
				{
					DataRow[] drs = dtTenderLedgerData.Select("ID = " + _iDockedLedgerID5.ToString());
					if (drs.Length > 0)
					{
						rcmbLedger5.Text1 = drs[0][0].ToString();
						rcmbLedger5.Text2 = drs[0][1].ToString();
						rcmbLedger5.Text3 = drs[0][2].ToString();

						lblDocLedger5.Image = Resources.Dock;
					}
					else
					{
						_iDockedLedgerID5 = 0;

                        lblDocLedger5.Image = Resources.Undock;

                        rcmbLedger5.Text1 = "A/C";
						rcmbLedger5.Text2 = "Type";
						rcmbLedger5.Text3 = "0";
						
						RegHandler.SaveAppSetting(this.Name, "DockedLedgerID5", this._iDockedLedgerID5);
					}
				}
				else
				{
                    lblDocLedger5.Image = Resources.Undock;
					rcmbLedger5.Text1 = "A/C";
					rcmbLedger5.Text2 = "Type";
					rcmbLedger5.Text3 = "0";
				}

				// Re-enables the controls, which an earlier failed call may have disabled.
				tlpBody.Enabled = true;
				cmdSavePrint.Enabled = true;
			}
			catch (Exception ex)
			{
				StringBuilder sbError = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sbError.AppendLine(); sbError.AppendLine(ex.InnerException.Message);
				}
				Msg.ShowError(sbError);
				tlpBody.Enabled = false;
				cmdSavePrint.Enabled = false;
			}
		}

		/// <summary>
		/// Sorts each row's amount into cash, bank or on account by the Text2 of its ledger combo
		/// and writes the three labels in "0.00" form. Rows still showing the placeholder "Type"
		/// fall into on account, which adds nothing while they hold 0.00. Example: row 1 Cash 60,
		/// row 2 Bank 40 and the rest 0 give 60.00, 40.00 and 0.00. Writing lblTotalCash also
		/// updates the cached cash total through its TextChanged handler.
		/// </summary>
		private void SetTotalFigures()
		{
			double dTotalBankAmt = 0, dTotalCashAmt = 0, dTotalOnAccountAmt = 0;

			string sType = rcmbLedger1.Text2;

			if (sType == "Cash")
			{
				dTotalCashAmt += Convert.ToDouble(numLedgerAmount1.Text);
			}
			else if (sType == "Bank")
			{
				dTotalBankAmt += Convert.ToDouble(numLedgerAmount1.Text);
			}
			else
			{
				dTotalOnAccountAmt += Convert.ToDouble(numLedgerAmount1.Text);
			}

			sType = rcmbLedger2.Text2;

			if (sType == "Cash")
			{
				dTotalCashAmt += Convert.ToDouble(numLedgerAmount2.Text);
			}
			else if (sType == "Bank")
			{
				dTotalBankAmt += Convert.ToDouble(numLedgerAmount2.Text);
			}
			else
			{
				dTotalOnAccountAmt += Convert.ToDouble(numLedgerAmount2.Text);
			}

			sType = rcmbLedger3.Text2;
			if (sType == "Cash")
			{
				dTotalCashAmt += Convert.ToDouble(numLedgerAmount3.Text);
			}
			else if (sType == "Bank")
			{
				dTotalBankAmt += Convert.ToDouble(numLedgerAmount3.Text);
			}
			else
			{
				dTotalOnAccountAmt += Convert.ToDouble(numLedgerAmount3.Text);
			}

			sType = rcmbLedger4.Text2;
			if (sType == "Cash")
			{
				dTotalCashAmt += Convert.ToDouble(numLedgerAmount4.Text);
			}
			else if (sType == "Bank")
			{
				dTotalBankAmt += Convert.ToDouble(numLedgerAmount4.Text);
			}
			else
			{
				dTotalOnAccountAmt += Convert.ToDouble(numLedgerAmount4.Text);
			}

			sType = rcmbLedger5.Text2;
			if (sType == "Cash")
			{
				dTotalCashAmt += Convert.ToDouble(numLedgerAmount5.Text);
			}
			else if (sType == "Bank")
			{
				dTotalBankAmt += Convert.ToDouble(numLedgerAmount5.Text);
			}
			else
			{
				dTotalOnAccountAmt += Convert.ToDouble(numLedgerAmount5.Text);
			}

			lblTotalCash.Text = dTotalCashAmt.ToString("0.00");
			lblTotalBank.Text = dTotalBankAmt.ToString("0.00");
			lblOnAccount.Text = dTotalOnAccountAmt.ToString("0.00");
		}

		/// <summary>
		/// Builds every font from the form's font: amounts bold, total captions 3 larger, total
		/// values 3 larger and bold, tender captions 4 larger, tender amounts 5 larger and bold. It
		/// runs on load and on each font change so these sizes follow the base font.
		/// </summary>
		private void SetPreferenceStyle()
		{
			Font defFont = this.Font;

			Font numberFont = new Font(defFont, FontStyle.Bold);
			numLedgerAmount1.Font = numberFont;
			numLedgerAmount2.Font = numberFont;
			numLedgerAmount3.Font = numberFont;
			numLedgerAmount4.Font = numberFont;
			numLedgerAmount5.Font = numberFont;

			Font captionTotalFont = new Font(defFont.FontFamily, defFont.Size + 3);
			lblCaptionBillTotal.Font = captionTotalFont;
			lblCaptionCashTotal.Font = captionTotalFont;
			lblCaptionBankTotal.Font = captionTotalFont;
			lblCaptionOnAccountTotal.Font = captionTotalFont;

			Font totalFont = new Font(defFont.FontFamily, defFont.Size + 3, FontStyle.Bold);
			lblTotalBill.Font = totalFont;
			lblTotalCash.Font = totalFont;
			lblTotalBank.Font = totalFont;
			lblOnAccount.Font = totalFont;

			Font captionTenderFont = new Font(defFont.FontFamily, defFont.Size + 4);
			lblCaptionCashReceived.Font = captionTenderFont;
			lblCaptionCashRefund.Font = captionTenderFont;

			Font tenderFont = new Font(defFont.FontFamily, defFont.Size + 5, FontStyle.Bold);
			numAmountReceived.Font = tenderFont;
			numAmountRefund.Font = tenderFont;
		}

		/// <summary>
		/// Column positions in the ledger table. The combo handlers use them by name, and
		/// SetDialogData reads the same positions 0–2 directly.
		/// </summary>
		private static class TenderLedgerCols
		{
			public const int Ledger = 0;

			public const int Type = 1;

			public const int ID = 2;
		}

		/// <summary>
		/// Binds the table to a combo's grid and lets DGVUtil align and format its numeric columns.
		/// The first column, the ledger name, fills the spare width and is never narrower than 60.
		/// </summary>
		private void SetTenderLedgerCache(DataGridView dgvTenderLedger, DataTable dtData)
		{
			dgvTenderLedger.DataSource = dtData;
			DGVUtil.AlignFormatNumericColumn(dgvTenderLedger);

			dgvTenderLedger.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			dgvTenderLedger.Columns[0].MinimumWidth = 60;
		}

		/// <summary>
		/// Filled only by a successful save. After Cancel it is empty, because SetDialogData
		/// cleared it.
		/// </summary>
		public List<PartyTenderLedgerData> PartyLedgerDistributionResult
		{
			get { return _lstPartyLedgerResult; }
		}

		public double CashReceived
		{
			get
			{
				return _dCashReceived;
			}
		}

		public double CashRefund
		{
			get
			{
				return _dCashRefund;
			}
		}

		/// <summary>
		/// Checks in this order: a zero bill (unless allowed), then that the rows add up to the
		/// bill after rounding to two decimals, then a ledger ID above zero for every non-zero row,
		/// top to bottom. The first failure shows a warning, focuses the offending control and
		/// leaves the dialog open. Only when all checks pass is the result built and OK returned.
		/// </summary>
		private void cmdSavePrint_Click(object sender, EventArgs e)
		{
			// The cash figures are read before both boxes are reset to 0.00 on a successful save
			// below. Swapping the order would report zero received and zero refund.
			this._dCashReceived = numAmountReceived.Value;
			this._dCashRefund = numAmountRefund.Value;

			double dAmount1 = Convert.ToDouble(numLedgerAmount1.Text);
			double dAmount2 = Convert.ToDouble(numLedgerAmount2.Text);
			double dAmount3 = Convert.ToDouble(numLedgerAmount3.Text);
			double dAmount4 = Convert.ToDouble(numLedgerAmount4.Text);
			double dAmount5 = Convert.ToDouble(numLedgerAmount5.Text);
			// Ledger IDs come from each combo's Text3, which holds "0" until a ledger is chosen.
			long iLedgerID1 = Convert.ToInt64(rcmbLedger1.Text3);
			long iLedgerID2 = Convert.ToInt64(rcmbLedger2.Text3);
			long iLedgerID3 = Convert.ToInt64(rcmbLedger3.Text3);
			long iLedgerID4 = Convert.ToInt64(rcmbLedger4.Text3);
			long iLedgerID5 = Convert.ToInt64(rcmbLedger5.Text3);

			if (!this._bolAllowZeroAmoutBill && (this._dBillAmount == 0))
			{
				Msg.ShowWarning("A bill with zero amount is not allowed");
				numLedgerAmount1.Select();
				return;
			}

			// The sum is checked again here because save can be fired by key from Form_KeyDown
			// without focus leaving the box being edited, so that box's Leave rebalance may not
			// have run. For example, a bill of 100.00 with rows at 60 and 39.99 sums to 99.99 and
			// is refused.
			if (Math.Round(dAmount1 + dAmount2 + dAmount3 + dAmount4 + dAmount5, 2) != this._dBillAmount)
			{
				Msg.ShowWarning("The amount distributed among different ledgers must equal to Bill total");
				numLedgerAmount1.Select();
				return;
			}
			// The placeholder ID "0" fails this test, so an amount left on a row with no chosen
			// ledger blocks saving.
			if ((dAmount1 != 0) && (iLedgerID1 <= 0))
			{
				Msg.ShowWarning("You must select a valid ledger when the amount is non-zero");
				rcmbLedger1.Select();
				return;
			}
			if ((dAmount2 != 0) && (iLedgerID2 <= 0))
			{
				Msg.ShowWarning("You must select a valid ledger when the amount is non-zero");
				rcmbLedger2.Select();
				return;
			}
			if ((dAmount3 != 0) && (iLedgerID3 <= 0))
			{
				Msg.ShowWarning("You must select a valid ledger when the amount is non-zero");
				rcmbLedger3.Select();
				return;
			}
			if ((dAmount4 != 0) && (iLedgerID4 <= 0))
			{
				Msg.ShowWarning("You must select a valid ledger when the amount is non-zero");
				rcmbLedger4.Select();
				return;
			}
			if ((dAmount5 != 0) && (iLedgerID5 <= 0))
			{
				Msg.ShowWarning("You must select a valid ledger when the amount is non-zero");
				rcmbLedger5.Select();
				return;
			}

			List<PartyTenderLedgerData> lstTenderLedger = new List<PartyTenderLedgerData>();
			
			#region Filling data to TenderLedgerData

			PartyTenderLedgerData tenderLedger;

			// Counts only the rows kept, so the suffix numbers run without gaps. With rows 1 and 3
			// non-zero, row 1's description gets "»1" and row 3's gets "»2". Negative amounts are
			// kept too, since only an exact zero is skipped.
			int iDistro = 0;

			if (dAmount1 != 0)
			{
				iDistro += 1;
				tenderLedger = new PartyTenderLedgerData(iLedgerID1, dAmount1, txtDescription1.Text + "»" + iDistro.ToString());
				lstTenderLedger.Add(tenderLedger);
			}

			if (dAmount2 != 0)
			{
				iDistro += 1;
				tenderLedger = new PartyTenderLedgerData(iLedgerID2, dAmount2, txtDescription2.Text + "»" + iDistro.ToString());
				lstTenderLedger.Add(tenderLedger);
			}

			if (dAmount3 != 0)
			{
				iDistro += 1;
				tenderLedger = new PartyTenderLedgerData(iLedgerID3, dAmount3, txtDescription3.Text + "»" + iDistro.ToString());
				lstTenderLedger.Add(tenderLedger);
			}
			
			if (dAmount4 != 0)
			{
				iDistro += 1;
				tenderLedger = new PartyTenderLedgerData(iLedgerID4, dAmount4, txtDescription4.Text + "»" + iDistro.ToString());
				lstTenderLedger.Add(tenderLedger);
			}

			if (dAmount5 != 0)
			{
				iDistro += 1;
				tenderLedger = new PartyTenderLedgerData(iLedgerID5, dAmount5, txtDescription5.Text + "»" + iDistro.ToString());
				lstTenderLedger.Add(tenderLedger);
			}

			#endregion Filling data to TenderLedgerData

			// Refilled in place rather than reassigned, so the instance already returned by
			// PartyLedgerDistributionResult shows the new result.
			_lstPartyLedgerResult.Clear();
			_lstPartyLedgerResult.AddRange(lstTenderLedger);

			numAmountReceived.Text = "0.00";
			numAmountRefund.Text = "0.00";

			this.DialogResult = DialogResult.OK;

			Close();
		}

		#region Ledger Combos

		/// <summary>
		/// Preselects the grid row whose ID column matches the current ledger, then opens the list.
		/// The placeholder "0" is also passed, since Text3 is never empty here.
		/// </summary>
		private void rcmbLedger2_Enter(object sender, EventArgs e)
		{
			string sText = rcmbLedger2.Text3;
			if (sText.Length > 0)
			{
				DGVUtil.SetSelectedDGVRow(rcmbLedger2.DataGridsObject, sText, TenderLedgerCols.ID);
			}
			rcmbLedger2.ShowSelectionPopup();
		}

		private void rcmbLedger3_Enter(object sender, EventArgs e)
		{
			string sText = rcmbLedger3.Text3;
			if (sText.Length > 0)
			{
				DGVUtil.SetSelectedDGVRow(rcmbLedger3.DataGridsObject, sText, TenderLedgerCols.ID);
			}
			rcmbLedger3.ShowSelectionPopup();
		}

		private void rcmbLedger4_Enter(object sender, EventArgs e)
		{
			string sText = rcmbLedger4.Text3;
			if (sText.Length > 0)
			{
				DGVUtil.SetSelectedDGVRow(rcmbLedger4.DataGridsObject, sText, TenderLedgerCols.ID);
			}
			rcmbLedger4.ShowSelectionPopup();
		}

		private void rcmbLedger5_Enter(object sender, EventArgs e)
		{
			string sText = rcmbLedger5.Text3;
			if (sText.Length > 0)
			{
				DGVUtil.SetSelectedDGVRow(rcmbLedger5.DataGridsObject, sText, TenderLedgerCols.ID);
			}
			rcmbLedger5.ShowSelectionPopup();
		}

		/// <summary>
		/// Down opens the list just as entering the combo does. Return moves to the next tab stop
		/// inside the table layout and wraps at the end.
		/// </summary>
		private void rcmbLedger2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down)
			{
				string sText = rcmbLedger2.Text3;
				if (sText.Length > 0)
				{
					DGVUtil.SetSelectedDGVRow(rcmbLedger2.DataGridsObject, sText, TenderLedgerCols.ID);
				}
				rcmbLedger2.ShowSelectionPopup();
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				rcmbLedger2.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				e.SuppressKeyPress = true;
			}
		}

		private void rcmbLedger3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down)
			{
				string sText = rcmbLedger3.Text3;
				if (sText.Length > 0)
				{
					DGVUtil.SetSelectedDGVRow(rcmbLedger3.DataGridsObject, sText, TenderLedgerCols.ID);
				}
				rcmbLedger3.ShowSelectionPopup();
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				rcmbLedger3.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				e.SuppressKeyPress = true;
			}
		}

		private void rcmbLedger4_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down)
			{
				string sText = rcmbLedger4.Text3;
				if (sText.Length > 0)
				{
					DGVUtil.SetSelectedDGVRow(rcmbLedger4.DataGridsObject, sText, TenderLedgerCols.ID);
				}
				rcmbLedger4.ShowSelectionPopup();
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				rcmbLedger4.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				e.SuppressKeyPress = true;
			}
		}

		private void rcmbLedger5_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down)
			{
				string sText = rcmbLedger5.Text3;
				if (sText.Length > 0)
				{
					DGVUtil.SetSelectedDGVRow(rcmbLedger5.DataGridsObject, sText, TenderLedgerCols.ID);
				}
				rcmbLedger5.ShowSelectionPopup();
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				rcmbLedger5.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				e.SuppressKeyPress = true;
			}
		}

		/// <summary>
		/// Copies the selected grid row's ledger, type and ID into the combo's three texts. It then
		/// recomputes the totals, since the row's type may have changed, and moves focus on. With
		/// an empty grid nothing changes. The finally block clears and hides the search box whether
		/// or not the copy worked.
		/// </summary>
		private void rcmbLedger2_RComboBoxListSelected(object sender, EventArgs e)
		{
			try
			{
				string sText;
				DataGridView dgvSelector = this.rcmbLedger2.DataGridsObject;
				if (dgvSelector.RowCount >= 1)
				{
					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Ledger].FormattedValue);
					rcmbLedger2.Text1 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Type].FormattedValue);
					rcmbLedger2.Text2 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.ID].FormattedValue);
					rcmbLedger2.Text3 = sText;

					SetTotalFigures();

					rcmbLedger2.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				}
			}
			catch (Exception ex)
			{
				StringBuilder sbException = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sbException.AppendLine(); sbException.AppendLine(ex.InnerException.Message);
				}
				Msg.ShowError(sbException);
			}
			finally
			{
				rcmbLedger2.SetSearchMessage("", Color.Blue);
                rcmbLedger2.SearchTextBox.Text = "";
                rcmbLedger2.SearchTextBox.Visible = false;
			}
		}

		/// <summary>
		/// Rows 3–5 repeat row 2's selection handling.
		/// </summary>
		private void rcmbLedger3_RComboBoxListSelected(object sender, EventArgs e)
		{
			try
			{
				string sText;
				DataGridView dgvSelector = this.rcmbLedger3.DataGridsObject;
				if (dgvSelector.RowCount >= 1)
				{
					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Ledger].FormattedValue);
					rcmbLedger3.Text1 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Type].FormattedValue);
					rcmbLedger3.Text2 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.ID].FormattedValue);
					rcmbLedger3.Text3 = sText;

					SetTotalFigures();
					rcmbLedger3.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				}
			}
			catch (Exception ex)
			{
				StringBuilder sbException = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sbException.AppendLine(); sbException.AppendLine(ex.InnerException.Message);
				}
				Msg.ShowError(sbException);
			}
			finally
			{
				rcmbLedger3.SetSearchMessage("", Color.Blue);
                rcmbLedger3.SearchTextBox.Text = "";
                rcmbLedger3.SearchTextBox.Visible = false;
			}
		}

		private void rcmbLedger4_RComboBoxListSelected(object sender, EventArgs e)
		{
			try
			{
				string sText;
				DataGridView dgvSelector = this.rcmbLedger4.DataGridsObject;
				if (dgvSelector.RowCount >= 1)
				{
					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Ledger].FormattedValue);
					rcmbLedger4.Text1 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Type].FormattedValue);
					rcmbLedger4.Text2 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.ID].FormattedValue);
					rcmbLedger4.Text3 = sText;

					SetTotalFigures();
					rcmbLedger4.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				}
			}
			catch (Exception ex)
			{
				StringBuilder sbException = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sbException.AppendLine(); sbException.AppendLine(ex.InnerException.Message);
				}
				Msg.ShowError(sbException);
			}
			finally
			{
				rcmbLedger4.SetSearchMessage("", Color.Blue);
                rcmbLedger4.SearchTextBox.Text = "";
                rcmbLedger4.SearchTextBox.Visible = false;
			}
		}

		private void rcmbLedger5_RComboBoxListSelected(object sender, EventArgs e)
		{
			try
			{
				string sText;
				DataGridView dgvSelector = this.rcmbLedger5.DataGridsObject;
				if (dgvSelector.RowCount >= 1)
				{
					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Ledger].FormattedValue);
					rcmbLedger5.Text1 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.Type].FormattedValue);
					rcmbLedger5.Text2 = sText;

					sText = MyCore.Trim(dgvSelector.SelectedRows[0].Cells[TenderLedgerCols.ID].FormattedValue);
					rcmbLedger5.Text3 = sText;

					SetTotalFigures();
					rcmbLedger5.Parent.SelectNextControl(this.ActiveControl, true, true, true, true);
				}
			}
			catch (Exception ex)
			{
				StringBuilder sbException = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sbException.AppendLine(); sbException.AppendLine(ex.InnerException.Message);
				}
				Msg.ShowError(sbException);
			}
			finally
			{
				rcmbLedger5.SetSearchMessage("", Color.Blue);
                rcmbLedger5.SearchTextBox.Text = "";
                rcmbLedger5.SearchTextBox.Visible = false;
			}
		}

		#endregion Ledger Combos

		#region Number Box Events

		/// <summary>
		/// Return moves to row 1's description. Row 1's ledger combo is disabled, so there is no
		/// ledger stop on this row.
		/// </summary>
		private void numLedgerAmount1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				txtDescription1.Select();
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount2.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount4.Select();
			}
		}

		/// <summary>
		/// Return on a zero amount skips the rest of the row. It goes to the cash-received box when
		/// the cash total is non-zero, and to the save button otherwise. The test compares label
		/// text with "0.00", relying on the totals always being written in that format.
		/// </summary>
		private void numLedgerAmount2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (Convert.ToDouble(numLedgerAmount2.Text) == 0)
				{
					if (lblTotalCash.Text != "0.00")
					{
						numAmountReceived.Select();
					}
					else
					{
						cmdSavePrint.Focus();
					}
				}
				else
				{
					txtDescription2.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount3.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount1.Select();
			}
		}

		private void numLedgerAmount3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;

				if (Convert.ToDouble(numLedgerAmount3.Text) == 0)
				{
					if (lblTotalCash.Text != "0.00")
					{
						numAmountReceived.Select();
					}
					else
					{
						cmdSavePrint.Focus();
					}
				}
				else
				{
					txtDescription3.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount4.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount2.Select();
			}
		}

		private void numLedgerAmount4_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (Convert.ToDouble(numLedgerAmount4.Text) == 0)
				{
					if (lblTotalCash.Text != "0.00")
					{
						numAmountReceived.Select();
					}
					else
					{
						cmdSavePrint.Focus();
					}
				}
				else
				{
					txtDescription4.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount5.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount3.Select();
			}
		}

		/// <summary>
		/// Down from the last row goes wherever Return on a zero amount goes.
		/// </summary>
		private void numLedgerAmount5_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (Convert.ToDouble(numLedgerAmount5.Text) == 0)
				{
					if (lblTotalCash.Text != "0.00")
					{
						numAmountReceived.Select();
					}
					else
					{
						cmdSavePrint.Focus();
					}
				}
				else
				{
					txtDescription5.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				if (lblTotalCash.Text != "0.00")
				{
					numAmountReceived.Select();
				}
				else
				{
					cmdSavePrint.Focus();
				}
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount4.Select();
			}
		}

		/// <summary>
		/// Each Leave handler rebalances so the five rows add back up to the bill. Here row 2 takes
		/// the remainder and rows 3–5 are cleared. Bill 100 with row 1 at 70 gives row 2 = 30.00;
		/// row 1 at 120 gives row 2 = -20.00.
		/// </summary>
		private void numLedgerAmount1_Leave(object sender, EventArgs e)
		{
			double dBA1 = Convert.ToDouble(numLedgerAmount1.Text); 
			this.numLedgerAmount1.Text = dBA1.ToString("0.00");
			this.numLedgerAmount2.Text = (_dBillAmount - dBA1).ToString("0.00");
			this.numLedgerAmount3.Text = "0.00";
			this.numLedgerAmount4.Text = "0.00";
            this.numLedgerAmount5.Text = "0.00";
			SetTotalFigures();
		}

		/// <summary>
		/// Row 3 takes the remainder and rows 4–5 are cleared. If rows 1 and 2 already go over the
		/// bill, row 1 is cut back instead. Bill 100, row 1 at 70 and row 2 at 20 gives row 3 =
		/// 10.00; with row 2 at 50, row 1 becomes 50.00 and row 3 0.00.
		/// </summary>
		private void numLedgerAmount2_Leave(object sender, EventArgs e)
		{
			double dBA1 = Convert.ToDouble(numLedgerAmount1.Text);
			double dBA2 = Convert.ToDouble(numLedgerAmount2.Text);
			double dFrac = _dBillAmount - dBA1 - dBA2;

			this.numLedgerAmount4.Text = "0.00";
			this.numLedgerAmount5.Text = "0.00";
			this.numLedgerAmount2.Text = dBA2.ToString("0.00");

			if (dFrac >= 0)
			{
				this.numLedgerAmount3.Text = dFrac.ToString("0.00");
			}
			else
			{
				this.numLedgerAmount1.Text = (_dBillAmount - dBA2).ToString("0.00");
				this.numLedgerAmount3.Text = "0.00";
			}
			SetTotalFigures();
		}

		/// <summary>
		/// Same pattern one row down: row 4 takes the remainder, row 5 is cleared, and an overrun
		/// sets row 1 = bill − rows 2–3. Bill 100 with rows 1–3 at 50, 30 and 30 gives row 1 =
		/// 40.00 and row 4 = 0.00.
		/// </summary>
		private void numLedgerAmount3_Leave(object sender, EventArgs e)
		{
			double dBA1 = Convert.ToDouble(numLedgerAmount1.Text);
			double dBA2 = Convert.ToDouble(numLedgerAmount2.Text);
			double dBA3 = Convert.ToDouble(numLedgerAmount3.Text);

			double dFrac = _dBillAmount - dBA1 - dBA2 - dBA3;

			this.numLedgerAmount3.Text = dBA3.ToString("0.00");
			this.numLedgerAmount5.Text = "0.00";
			if (dFrac >= 0)
			{
				this.numLedgerAmount4.Text = dFrac.ToString("0.00");
			}
			else
			{
				this.numLedgerAmount1.Text = (_dBillAmount - dBA2 - dBA3).ToString("0.00");
				this.numLedgerAmount4.Text = "0.00";
			}
			SetTotalFigures();
		}

		/// <summary>
		/// Row 5 takes the remainder. On an overrun, row 1 becomes bill − rows 2–4 and row 5
		/// becomes 0. Row 5 need not be cleared first, since both branches overwrite it.
		/// </summary>
		private void numLedgerAmount4_Leave(object sender, EventArgs e)
		{
			double dBA1 = Convert.ToDouble(numLedgerAmount1.Text);
			double dBA2 = Convert.ToDouble(numLedgerAmount2.Text);
			double dBA3 = Convert.ToDouble(numLedgerAmount3.Text);
			double dBA4 = Convert.ToDouble(numLedgerAmount4.Text);

			double dFrac = _dBillAmount - dBA1 - dBA2 - dBA3 - dBA4;
			this.numLedgerAmount4.Text = dBA4.ToString("0.00");
			if (dFrac >= 0)
			{
				this.numLedgerAmount5.Text = dFrac.ToString("0.00");
			}
			else
			{
				this.numLedgerAmount1.Text = (_dBillAmount - dBA2 - dBA3 - dBA4).ToString("0.00");
				this.numLedgerAmount5.Text = "0.00";
			}
			SetTotalFigures();
		}

		private void numLedgerAmount5_Leave(object sender, EventArgs e)
		{
			// Row 1 takes whatever is left of the bill and is not clamped at zero. Bill 100 with rows
			// 2–5 at 10, 20, 0 and 5 gives row 1 = 65.00; rows summing to 120 give -20.00.
			double dBA2 = Convert.ToDouble(numLedgerAmount2.Text);
			double dBA3 = Convert.ToDouble(numLedgerAmount3.Text);
			double dBA4 = Convert.ToDouble(numLedgerAmount4.Text);
			double dBA5 = Convert.ToDouble(numLedgerAmount5.Text);

			double dFrac = _dBillAmount - dBA2 - dBA3 - dBA4 - dBA5;
            numLedgerAmount5.Text = dBA5.ToString("0.00");
            numLedgerAmount1.Text = dFrac.ToString("0.00");

			SetTotalFigures();
		}

		#endregion Number Box Events

		#region Textbox Events

		/// <summary>
		/// Row 1 has no ledger to pick, so Return goes straight to row 2's amount.
		/// </summary>
		private void txtDescription1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount2.Select();
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				txtDescription2.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				txtDescription5.Select();
			}
		}

		/// <summary>
		/// When row 2 is pinned its ledger is already set, so Return skips the combo and moves to
		/// row 3's amount.
		/// </summary>
		private void txtDescription2_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (_iDockedLedgerID2 > 0)
				{
					numLedgerAmount3.Select();
				}
				else
				{
					rcmbLedger2.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				txtDescription3.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				txtDescription1.Select();
			}
		}

		private void txtDescription3_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (_iDockedLedgerID3 > 0)
				{
					numLedgerAmount4.Select();
				}
				else
				{
					rcmbLedger3.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				txtDescription4.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				txtDescription2.Select();
			}
		}

		/// <summary>
		/// On rows 4 and 5, a pinned ledger sends Return to the cash-received box, or to save when
		/// there is no cash, rather than to a next row.
		/// </summary>
		private void txtDescription4_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (_iDockedLedgerID4 > 0)
				{
					if (lblTotalCash.Text != "0.00")
					{
						numAmountReceived.Select();
					}
					else
					{
						cmdSavePrint.Focus();
					}
				}
				else
				{
					rcmbLedger4.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				txtDescription5.Select();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				txtDescription3.Select();
			}
		}

		private void txtDescription5_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				if (_iDockedLedgerID5 > 0)
				{
					if (lblTotalCash.Text != "0.00")
					{
						numAmountReceived.Select();
					}
					else
					{
						cmdSavePrint.Focus();
					}
				}
				else
				{
					rcmbLedger5.Select();
				}
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				if (lblTotalCash.Text != "0.00")
				{
					numAmountReceived.Select();
				}
				else
				{
					cmdSavePrint.Focus();
				}
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				txtDescription4.Select();
			}
		}
	
		/// <summary>
		/// Shared Leave handler for all five descriptions. It trims them so the saved text has no
		/// spaces at its ends before the "»n" suffix is added.
		/// </summary>
		private void txtDescriptions_Leave(object sender, EventArgs e)
		{
			(sender as TextBox).Text = (sender as TextBox).Text.Trim();
		}

		#endregion Textbox events

		#region Cash Received Events

		/// <summary>
		/// Refreshes the cached cash total on entry, so the refund uses the figure current when
		/// typing starts.
		/// </summary>
		private void numAmountReceived_Enter(object sender, EventArgs e)
		{
			this._dCashTotal = Convert.ToDouble(lblTotalCash.Text);
		}

		/// <summary>
		/// Return and Down both end on the save button.
		/// </summary>
		private void numAmountReceived_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.SuppressKeyPress = true;
				cmdSavePrint.Focus();
			}
			else if (e.KeyCode == Keys.Down)
			{
				e.SuppressKeyPress = true;
				cmdSavePrint.Focus();
			}
			else if (e.KeyCode == Keys.Up)
			{
				e.SuppressKeyPress = true;
				numLedgerAmount4.Select();
			}
		}

		/// <summary>
		/// Runs on each key release so the refund follows typing. Text that cannot be parsed counts
		/// as 0, because TryParse then leaves 0, and a zero received amount shows no refund.
		/// Otherwise refund = received − cash total: cash 60 and received 100 give 40.00, while
		/// received 50 gives -10.00, which the refund box allows.
		/// </summary>
		private void numAmountReceived_KeyUp(object sender, KeyEventArgs e)
		{
			double dReceived;

			double.TryParse(numAmountReceived.Text, out dReceived);

			if (dReceived == 0)
			{
				numAmountRefund.Text = "0.00";
			}
			else
			{
				double dTotalCash = this._dCashTotal;
				numAmountRefund.Text = (dReceived - dTotalCash).ToString("0.00");
			}
		}

		#endregion Cash Received Events

		#region Docking the cursor on Ledger-2

		/// <summary>
		/// Toggles the pin for row 2. A pinned row is unpinned and 0 is saved. Otherwise the
		/// combo's ID is parsed straight into the field. Only an ID above zero is saved and shown
		/// with the Dock image; the placeholder "0" or unparsable text gives a warning and leaves
		/// the field at 0. Only the ID is stored, so changing the combo later does not move the
		/// pin.
		/// </summary>
		private void lblDocLedger2_Click(object sender, EventArgs e)
		{
			if (_iDockedLedgerID2 > 0)
			{
				this._iDockedLedgerID2 = 0;
				RegHandler.SaveAppSetting(this.Name, "DockedLedgerID2", 0);

				lblDocLedger2.Image = Resources.Undock;
			}
			else if (long.TryParse(rcmbLedger2.Text3, out this._iDockedLedgerID2))
			{
				if (this._iDockedLedgerID2 > 0)
				{
					RegHandler.SaveAppSetting(this.Name, "DockedLedgerID2", this._iDockedLedgerID2);

					lblDocLedger2.Image = Resources.Dock;
				}
				else
				{
					_iDockedLedgerID2 = 0;
					Msg.ShowWarning("You must select a valid Ledger before Pinning it");
				}
			}
			else
			{
				_iDockedLedgerID2 = 0;
				Msg.ShowWarning("You must select a valid Ledger before Pinning it");
			}
		}
		
		#endregion Docking the cursor on Ledger-2

		#region Docking the cursor on Ledger-3

		/// <summary>
		/// Rows 3–5 use the same toggle as row 2.
		/// </summary>
		private void lblDocLedger3_Click(object sender, EventArgs e)
		{
			if (_iDockedLedgerID3 > 0)
			{
				this._iDockedLedgerID3 = 0;
				RegHandler.SaveAppSetting(this.Name, "DockedLedgerID3", this._iDockedLedgerID3);

				lblDocLedger3.Image = Resources.Undock;
			}
			else if (long.TryParse(rcmbLedger3.Text3, out this._iDockedLedgerID3))
			{
				if (this._iDockedLedgerID3 > 0)
				{
					RegHandler.SaveAppSetting(this.Name, "DockedLedgerID3", this._iDockedLedgerID3);

					lblDocLedger3.Image = Resources.Dock;
				}
				else
				{
					_iDockedLedgerID3 = 0;
					Msg.ShowWarning("You must select a valid Ledger before Pinning it");
				}
			}
			else
			{
				_iDockedLedgerID3 = 0;
				Msg.ShowWarning("You must select a valid Ledger before Pinning it");
			}
		}

		#endregion

		#region Docking the cursor on Ledger-4

		private void lblDocLedger4_Click(object sender, EventArgs e)
		{
			if (_iDockedLedgerID4 > 0)
			{
				this._iDockedLedgerID4 = 0;
				RegHandler.SaveAppSetting(this.Name, "DockedLedgerID4", this._iDockedLedgerID4);

				lblDocLedger4.Image = Resources.Undock;
			}
			else if (long.TryParse(rcmbLedger4.Text3, out this._iDockedLedgerID4))
			{
				if (this._iDockedLedgerID4 > 0)
				{
					RegHandler.SaveAppSetting(this.Name, "DockedLedgerID4", this._iDockedLedgerID4);

					lblDocLedger4.Image = Resources.Dock;
				}
				else
				{
					_iDockedLedgerID4 = 0;
					Msg.ShowWarning("You must select a valid Ledger before Pinning it");
				}
			}
			else
			{
				_iDockedLedgerID4 = 0;
				Msg.ShowWarning("You must select a valid Ledger before Pinning it");
			}
		}

		#endregion

		#region Docking the cursor on Ledger-5

		private void lblDocLedger5_Click(object sender, EventArgs e)
		{
			if (_iDockedLedgerID5 > 0)
			{
				this._iDockedLedgerID5 = 0;
				RegHandler.SaveAppSetting(this.Name, "DockedLedgerID5", this._iDockedLedgerID5);

				lblDocLedger5.Image = Resources.Undock;
			}
			else if (long.TryParse(rcmbLedger5.Text3, out this._iDockedLedgerID5))
			{
				if (this._iDockedLedgerID5 > 0)
				{
					RegHandler.SaveAppSetting(this.Name, "DockedLedgerID5", this._iDockedLedgerID5);

					lblDocLedger5.Image = Resources.Dock;
				}
				else
				{
					_iDockedLedgerID5 = 0;
					Msg.ShowWarning("You must select a valid Ledger before Pinning it");
				}
			}
			else
			{
				_iDockedLedgerID5 = 0;
				Msg.ShowWarning("You must select a valid Ledger before Pinning it");
			}
		}

		#endregion

		/// <summary>
		/// Keeps the cached cash total in step with the label, which SetTotalFigures and
		/// SetDialogData both write.
		/// </summary>
		private void lblTotalCash_TextChanged(object sender, EventArgs e)
		{
			this._dCashTotal = MyCore.GetDouble(lblTotalCash.Text);
		}

    }
}
