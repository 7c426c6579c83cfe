/*
 * Concrete menu button handler that links the clicked menu entry to a report service. A click on
 * an entry with sub-entries hides the report controls and fills the right panel with those
 * sub-entries; a click on a leaf shows the controls and passes its ID to LoadMenuBtnOptions for a
 * subclass to handle. IniitializeUserSelectionView connects the presenter to the service's
 * selection hoster, database handle and company settings, and subscribes to BeforeStart so a fresh
 * worker is fetched from the service each time a report starts.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.Interfaces;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls.Forms;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls.ExCtrls.Classes;

namespace WELMERIO.Report.ReportCtrls.Classes
{
    public class ReportButtonHandler : ReportHosterBtnHandlerBase
    {
        #region Data Members
        protected IReportService _reportService;
        protected DBH _dbh;
        private eReportType _eReportType;
        #endregion

        /// <summary>
        /// menuName goes to the base class as the menu definition name that MenuXMLParser looks up.
        /// </summary>
        public ReportButtonHandler(eMainReportType mainReportType, IReportService service, ICompanySettings company, ExReportOptionsDisplay exOptionDisplay, DBH dbh, string menuName)
            : base(mainReportType, menuName, company, exOptionDisplay)
        {
            _reportService = service;
            _dbh = dbh;
            _reportHostingCtrl.HostedReportPresenter.EnableReportHeadingEditOpt = true;
        }

        protected override void HandleBtnClickHandler(MenuObj mnuObj)
        {
            if (mnuObj.SubLabels.Count > 0)
            {
                _reportHostingCtrl.HostedReportPresenter.HideReportCtrls();
                LoadCorrespondingButtonsForRightLayout(mnuObj, _reportHostingCtrl.RightFlowPanel);
            }
            else
            {
                // A leaf with no parent is a top-level entry, so the right panel is emptied of any
                // sub-entries left from an earlier selection.
                if (GetParentMenuObj(mnuObj) == null)
                {
                    _reportHostingCtrl.RightFlowPanel.Controls.Clear();
                }
                _reportHostingCtrl.HostedReportPresenter.ShowReportCtrls();
                LoadMenuBtnOptions(mnuObj.LabelNameID);
            }
        }

        virtual protected void LoadMenuBtnOptions(string sLabelID)
        {

        }

        /// <summary>
        /// Stores reportType in _eReportType so the BeforeStart handler can ask the service for a
        /// worker of the same type later. The hoster is assigned before the worker request, the
        /// service and database calls, and SelectFirstAvailableCtrl, because all of these read
        /// ReportCtrlHoster.
        /// </summary>
        protected void IniitializeUserSelectionView(eReportType reportType, string reportHeading, string defaultReportHeader)
        {
            this._reportHostingCtrl.HostedReportPresenter.ReportHosterHeading = reportHeading;
            this._reportHostingCtrl.HostedReportPresenter.ReportHeading = defaultReportHeader;

            //SecondPhase
            var hoster = _reportService.GetSelectionHoster(_xMainReportType, reportType);

            _reportHostingCtrl.HostedReportPresenter.ReportCtrlHoster = hoster;
            _eReportType = reportType;
            _reportService.GetReportWorkerObj(_xMainReportType, reportType, this._companySettings, this._dbh, _reportHostingCtrl.HostedReportPresenter.ReportCtrlHoster);
            _reportHostingCtrl.HostedReportPresenter.BeforeStart += new ReportPresenter.StartEventHandler(HostedReportPresenter_BeforeStart);

            _reportHostingCtrl.HostedReportPresenter.ReportService = _reportService;

            _reportHostingCtrl.HostedReportPresenter.InitializeDBHDepends(this._dbh);
            _reportHostingCtrl.HostedReportPresenter.ApplyCompanySettings(this._companySettings);
            _reportHostingCtrl.HostedReportPresenter.ReportCtrlHoster.SelectFirstAvailableCtrl();
        }

        /// <summary>
        /// Runs before each report start and replaces the presenter's worker with a new one built
        /// from the stored main and sub report types.
        /// </summary>
        void HostedReportPresenter_BeforeStart(object sender, EventArgs e)
        {
            var worker = _reportService.GetReportWorkerObj(_xMainReportType, _eReportType, this._companySettings, this._dbh, _reportHostingCtrl.HostedReportPresenter.ReportCtrlHoster);
            _reportHostingCtrl.HostedReportPresenter.ReportWorker = worker;
            _reportHostingCtrl.HostedReportPresenter.ReportService = _reportService;
        }
    }
}
