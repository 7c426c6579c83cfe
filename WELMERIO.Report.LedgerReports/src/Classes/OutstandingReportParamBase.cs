/*
 * Base parameter setter for outstanding reports: it always registers under the Debtors main report
 * type and keeps the caller's specific report type for subclasses.
 */
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using System;

namespace WELMERIO.Report.LedgerReports.Classes
{
	internal class OutstandingReportParamBase : ReportParamSetterBase
	{
		/// <summary>
		/// Protected so that subclasses can branch on the specific report type.
		/// </summary>
		protected eReportType _subReportType;

		public OutstandingReportParamBase(eReportType reportType, ICompanySettings settings) : base(eMainReportType.Debtors, settings)
		{
			this._subReportType = reportType;
		}

		/// <summary>
		/// Only fills the common header info, using the upper-cased report heading.
		/// </summary>
		public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
		{
			base.SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
		}
	}
}
