/*
 * Base for reporting services that show reports in one ReportViewerWindow. ShowReport builds
 * company information from the database handle, adds a version label taken from the entry
 * assembly, lets subclasses set report parameters through Setparametters, and then shows the
 * window modally. The window is created with the service object and reused by every ShowReport
 * call.
 */
using System;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Forms;
using System.Windows.Forms;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Shared.SQLClient;
using System.Reflection;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public class ReportingServiceBase : WELMERIO.Report.ReportingBase.Interfaces.IReportingService
    {
        #region DataMembers
        private IReportService _IReportService;
        private CompanyInformation _CompanyInformation;
        private ReportViewerWindow _rvWindow = new ReportViewerWindow();
        #endregion

        #region PublicMethods
        public ReportingServiceBase(IReportService reportService)
        {
            _IReportService = reportService;
        }

        public void ShowReport(DBH dbh, IWin32Window owner, string sReportWindowTitle)
        {
            string welmeRioVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();

            _CompanyInformation = new CompanyInformation(dbh);
            _CompanyInformation.WELMERIOVersion = "WELMERIO " + welmeRioVersion;
            // Runs after company information is set, so overrides can read CompanyInfo.
            Setparametters(dbh);

            // A null or empty title leaves the window's current caption unchanged.
            if (!String.IsNullOrEmpty(sReportWindowTitle))
            {
                _rvWindow.Text = sReportWindowTitle;
            }
            _rvWindow.ShowDialog(owner);
        }
        #endregion

        #region Properties

        protected ReportViewerWindow RptViewerWindow
        {
            get { return _rvWindow; }
        }

        protected IReportService RptService
        {
            get { return _IReportService; }
        }

        protected CompanyInformation CompanyInfo
        {
            get { return _CompanyInformation;}
        }

        #endregion

        #region VariousOverloadAbstractMethods
        
        /// <summary>
        /// Hook for subclasses; it does nothing here.
        /// </summary>
        protected virtual void Setparametters(DBH dbh)
        {
        }
        #endregion
    }
}
