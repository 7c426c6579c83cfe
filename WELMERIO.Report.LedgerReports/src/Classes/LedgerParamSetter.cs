/*
 * Fills the parameters of a Crystal ledger report from the user's selection controls, feeding it
 * in one of two ways. When the detail/summary box reads "s" and the summary type reads "d", a
 * LedgerTransactionDailyBalanceSQL filter is built from the date range and party checkboxes.
 * LedgerWithDailyBalances turns that filter into NegativeBalanceAnalysis rows, which become the
 * data source, and the method returns early. Otherwise it composes SQL text fragments (a party
 * filter and a zero-balance suppression clause) plus date strings and passes them as report
 * parameters. Both paths end with the shared header setup and then the base SetParametters, in
 * that order.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.Ledger;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WELMERIO.Report.LedgerReports.Classes
{
	internal class LedgerParamSetter : LedgerReportParamBase
	{
		/// <summary>
		/// Selects the party family: the debtor report types, the creditor report types, or any
		/// other type, which is treated as a plain ledger that excludes both Debtor and Creditor.
		/// </summary>
		private eReportType _reportType;

		/// <summary>
		/// Used only on the daily-balance path, where it is handed to LedgerWithDailyBalances.
		/// </summary>
		private DBH _dbh;

		/// <summary>
		/// When true, the SQL path adds group and category filters and sets GroupType; the daily
		/// path passes the value on to LedgerWithDailyBalances.
		/// </summary>
		public bool WithGroupOption
		{
			get;
			set;
		}

		/// <summary>
		/// Read on the SQL path only when WithGroupOption is true: true sends GroupType "PG", false
		/// sends "SG".
		/// </summary>
		public bool WithGroup
		{
			get;
			set;
		}

		/// <summary>
		/// Both flags start false, so callers must set them after construction and before
		/// SetParametters for them to take effect.
		/// </summary>
		public LedgerParamSetter(eMainReportType type, eReportType eReportType, ICompanySettings settings, DBH dbh) : base(type, settings)
		{
			this._reportType = eReportType;
			this._dbh = dbh;
			this.WithGroupOption = false;
			this.WithGroup = false;
		}

		public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
		{
			// Controls are fetched by name and cast directly. Only summaryTypeBox and the party
			// checkboxes are null-checked below, so SupZero, DSummary, From and Upto must exist in
			// the hoster.
			ExCheckBox supZeroChk = (ExCheckBox)hoster.GetUserCtrlFromName("SupZero");
			ExMultipleChoiceBox detailSummaryBox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");
			ExMultipleChoiceBox summaryTypeBox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("summarytype");
			ExDateCtrl fromDateCtrl = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
			ExDateCtrl uptoDateCtrl = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
			string condition = "";
			// The value is lower-cased first, so "S" and "s" both select summary mode.
			if (detailSummaryBox.Value.ToString().ToLower() == "s")
			{
				if (summaryTypeBox != null && summaryTypeBox.Value.ToLower() == "d")
				{
					// The upper bound is the day after the chosen Upto date, so an Upto of the
					// 31st is passed as the 1st of the next month; the DateUpto parameter and the
					// SQL clause below get the same shift.
					LedgerTransactionDailyBalanceSQL ledgerTransactionDailyBalanceSQL = new LedgerTransactionDailyBalanceSQL()
					{
						OptionalUpto = new DateTime?(uptoDateCtrl.DateValue.AddDays(1)),
						OptionalFrom = new DateTime?(fromDateCtrl.DateValue)
					};
					// Each branch fills the party filter from its own checkbox and restricts the
					// party type name the same way as the SQL path further down, so both paths
					// select the same family.
					if (this._reportType == eReportType.LedgerwithDailyBalance)
					{
						ExCheckBox debtorChk = (ExCheckBox)hoster.GetUserCtrlFromName("debtorChk");
						if (debtorChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedParty = UtlityFunctions.exCheckBoxParametters(debtorChk);
						}
						ExCheckBox groupChk = (ExCheckBox)hoster.GetUserCtrlFromName("groupChk");
						if (groupChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedPartyGroup = UtlityFunctions.exCheckBoxParametters(groupChk);
						}
						ExCheckBox categoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("categoryChk");
						if (categoryChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedPartyCategory = UtlityFunctions.exCheckBoxParametters(categoryChk);
						}
						ledgerTransactionDailyBalanceSQL.SelectedPartyTypeName = new string[] { "Debtor" };
					}
					else if (this._reportType == eReportType.CreditorLedgerwithDailyBalance)
					{
						ExCheckBox creditorChk = (ExCheckBox)hoster.GetUserCtrlFromName("creditorChk");
						if (creditorChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedParty = UtlityFunctions.exCheckBoxParametters(creditorChk);
						}
						ExCheckBox groupChk = (ExCheckBox)hoster.GetUserCtrlFromName("groupChk");
						if (groupChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedPartyGroup = UtlityFunctions.exCheckBoxParametters(groupChk);
						}
						ExCheckBox categoryChk = (ExCheckBox)hoster.GetUserCtrlFromName("categoryChk");
						if (categoryChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedPartyCategory = UtlityFunctions.exCheckBoxParametters(categoryChk);
						}
						ledgerTransactionDailyBalanceSQL.SelectedPartyTypeName = new string[] { "Creditor" };
					}
					else
					{
						ExCheckBox ledgerChk = (ExCheckBox)hoster.GetUserCtrlFromName("ledgerChk");
						if (ledgerChk != null)
						{
							ledgerTransactionDailyBalanceSQL.SelectedParty = UtlityFunctions.exCheckBoxParametters(ledgerChk);
						}
						ledgerTransactionDailyBalanceSQL.SelectedPartyTypeNotIn = new string[] { "Creditor", "Debtor" };
					}
					// Only the exact string "Checked" turns suppression on; any other value leaves
					// SuppressZeroBalance unset.
					if (supZeroChk.SelectedValue == "Checked")
					{
						ledgerTransactionDailyBalanceSQL.SuppressZeroBalance = true;
					}
					IEnumerable<NegativeBalanceAnalysis> reportData = (new LedgerWithDailyBalances(ledgerTransactionDailyBalanceSQL, base._settings, this._dbh)
					{
						WithGroupOption = this.WithGroupOption,
						WithGroup = this.WithGroup
					}).GetReportData();
					crReport.SetDataSource(reportData);
					// This path uses ReportHosterHeading as given, while the SQL path upper-cases
					// ReportHeading.
					base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHosterHeading, "");
					base.SetParametters(crReport, reportPresenter, hoster);
					// Only this path sets the flag, marking the report as bound to the object
					// collection above; the early return skips every SQL text parameter.
					base.IsCustomObjReportWithCrystal = true;
					return;
				}
				else
				{
					// Summary mode without the daily type falls through to the SQL-parameter path,
					// with ShowOnlyBalance switched off.
					crReport.SetParameterValue("ShowOnlyBalance", false);
				}
			}
			// The type filter is written in front of the party condition that the helper builds
			// from the matching checkbox, with the "MV." or "mv." prefix passed as given.
			if (this._reportType == eReportType.LedgerwithDailyBalance || this._reportType == eReportType.LedgerDebitBalanceOnly || this._reportType == eReportType.LedgerCreditBalanceOnly)
			{
				condition = UserSelectionSupport.GetPartyCondition(hoster, "debtorChk", "", "MV.");
				condition = string.Concat(" AND vTypeName=N'Debtor' ", condition);
			}
			else if (this._reportType == eReportType.CreditorLedgerwithDailyBalance || this._reportType == eReportType.CreditorLedgerCreditBalanceOnly || this._reportType == eReportType.CreditorLedgerDebitBalanceOnly)
			{
				condition = UserSelectionSupport.GetPartyCondition(hoster, "creditorChk", "", "MV.");
				condition = string.Concat(" AND vTypeName=N'Creditor' ", condition);
			}
			else
			{
				condition = UserSelectionSupport.GetPartyCondition(hoster, "ledgerChk", "", "mv.");
				condition = string.Concat(" AND vTypeName NOT IN ( N'Creditor', N'Debtor' )", condition);
			}
			if (this.WithGroupOption)
			{
				// Group and category filters are appended after the party condition, and the
				// helper is given the column to match for each checkbox.
				condition = string.Concat(condition, UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster, "groupChk", "PPG.iPartyPGroupID"));
				condition = string.Concat(condition, UserSelectionSupport.GetSimpleSelectionConditionFirstIdIsNull(hoster, "categoryChk", "PSG.iPartySGroupID"));
				if (this.WithGroup)
				{
					crReport.SetParameterValue("GroupType", "PG");
				}
				else
				{
					crReport.SetParameterValue("GroupType", "SG");
				}
			}
			crReport.SetParameterValue("WhereCondition", condition);
			// The same variable is reused for SuppressCondition, so it is cleared first; it stays
			// empty whenever SupZero is not checked.
			condition = string.Empty;
			if (detailSummaryBox.Value.ToLower() == "s")
			{
				if (supZeroChk.SelectedValue == "Checked")
				{
					// Drops grouped rows whose opening, debit and credit sums add up to zero, for
					// example sums of 100, 0 and -100.
					condition = " HAVING SUM(dOpening) + SUM(dDebit) +SUM(dCredit) <> 0";
				}
			}
			else if (supZeroChk.SelectedValue == "Checked")
			{
				// Keeps a ledger only if its opening amount plus Dr minus Cr movements in the
				// period is non-zero. ISNULL makes a ledger with no movements count as 0, so an
				// opening of 200 with Dr 50 and Cr 250 gives 200 + (50 - 250) = 0 and is hidden.
				string[] conditionParts = new string[] { " AND( OpeningTable.dTranAmount + ISNULL(( SELECT SUM(case when mv.vDrCr = N'Dr' then ISNULL(mv.dTranAmount,0) else 0 end) -         SUM(case when mv.vDrCr = N'Cr' then ISNULL(mv.dTranAmount,0) else 0 end) FROM    VW_LedgerTransaction mv WHERE   dteTranDate is not null AND dteTranDate BETWEEN   '", fromDateCtrl.DateValue.ToString("yyyy/MM/dd"), "' AND '", uptoDateCtrl.DateValue.AddDays(1).ToString("yyyy/MM/dd"), "' AND OpeningTable.iLedgerID = mv.iLedgerID  ),0)) <> 0 " };
				condition = string.Concat(conditionParts);
			}
			crReport.SetParameterValue("SuppressCondition", condition);
			crReport.SetParameterValue("ShowTotal", true);
			crReport.SetParameterValue("FromDate", fromDateCtrl.DateValue.ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
			// Both dates use the invariant culture so the slashes stay literal, and DateUpto again
			// carries the one-day shift.
			crReport.SetParameterValue("DateUpto", uptoDateCtrl.DateValue.AddDays(1).ToString("yyyy/MM/dd", System.Globalization.CultureInfo.InvariantCulture));
			base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
			// The base call comes after this class's own parameters and header info.
			base.SetParametters(crReport, reportPresenter, hoster);
		}
	}
}
