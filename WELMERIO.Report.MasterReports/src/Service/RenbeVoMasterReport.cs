/*
 * Entry point for master reports: it gives the reporting base a new ReportService and, in
 * Setparametters, wires a MasterReportBtnHandler into the viewer window.
 */
using System.Windows.Forms;

using CrystalDecisions.Shared;

using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.MasterReports.Service
{
	public class RenbeVoMasterReport : ReportingServiceBase
	{

		#region constructor 

		public RenbeVoMasterReport():base(new ReportService())
		{
		}

		#endregion

		#region Derived Methods

		protected override void Setparametters(DBH dbh)
		{
			// The viewer's ReportCtrlHostingBase is passed as the option display.
			MasterReportBtnHandler eleReportButtonHandler = new MasterReportBtnHandler(eMainReportType.MasterReport,RptViewerWindow.ReportCtrlHostingBase , RptService,CompanyInfo,dbh);
			// The menu buttons go into the left flow panel first; the saved user preference is
			// loaded only after that.
			eleReportButtonHandler.AddButtonsToLeftLayout(RptViewerWindow.ReportCtrlHostingBase.LeftFlowPanel);
			eleReportButtonHandler.LoadSavedUserPreference();
		}

		#endregion
	}
}
