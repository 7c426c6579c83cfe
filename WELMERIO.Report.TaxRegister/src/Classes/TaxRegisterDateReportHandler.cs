/*
 * Turns the filter controls on the selection hoster into a TaxRegisterDateWise query object and
 * runs it. The resulting TaxRegisterDTO list becomes the Crystal report's data source, and only
 * then does the base class fill the heading parameters. Controls are found by string name, so
 * From, Upto, includeReturn and taxLedger must exist on the hoster under exactly those names.
 */
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Shared.SQLClient;
using System;
using System.Collections.Generic;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.TaxRegister.Classes
{
    class TaxRegisterDateReportHandler : TaxRegisterReportBase
    {
        private DBH _dbh;
        public TaxRegisterDateReportHandler(eMainReportType mainreportType,eReportType retype, ICompanySettings settings, DBH dbh) : base(mainreportType,retype,settings)
        {
            _dbh = dbh;
            this.IsCustomObjReportWithCrystal = true;
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            TaxRegisterDateWise datewise = new TaxRegisterDateWise(_dbh, _mainReportType, _subReportType);

            ExMultipleChoiceBox taxPercentage = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("taxPercentage");
            ExCheckBox ledger = (ExCheckBox)hoster.GetUserCtrlFromName("taxLedger");
            ExCheckBox includeReturnBills = (ExCheckBox)hoster.GetUserCtrlFromName("includeReturn");
            ExDateCtrl From = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl Upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            datewise.FromDate = From.DateValue;
            // The queries test dteDocDate <= @UPTODATE, so pushing the bound one day forward keeps
            // the whole last day. For example, with Upto at 00:00 a bill stamped 15:30 that day is
            // compared against 00:00 of the next day and is included.
            datewise.UptoDate = Upto.DateValue.AddDays(1);

            List<int> taxLedgID = new List<int>();

            // Only the exact text "UnChecked" excludes returns; any other value, including an
            // unexpected one, turns them on.
            if (includeReturnBills.SelectedValue == "UnChecked")
            {
                datewise.IncludeReturn = false;
            }
            else
            {
                datewise.IncludeReturn = true;
            }

            // "Checked", or no selection GUI at all, means no ledger filter: a null TaxLedgerID
            // makes the query helpers add no IN clause.
            if (ledger.SelectedValue == "Checked" || ledger.SelectionGui == null)
            {
                datewise.TaxLedgerID = null;
            }
            else
            {
                // The first column of each selected row is taken as a ledger ID. An empty
                // selection yields an empty list, which the query helpers also treat as "no
                // filter".
                foreach (DataRow dr in ledger.SelectionGui.SelectionTable.Rows)
                {
                    taxLedgID.Add(Convert.ToInt32(dr[0]));
                }
                datewise.TaxLedgerID = taxLedgID;
            }

            List<TaxRegisterDTO> registerDTOs = datewise.Process();

            crReport.SetDataSource(registerDTOs);
            
            // Runs after SetDataSource; the base only sets company, heading and date-range
            // parameters.
            base.SetParametters(crReport, reportPresenter,hoster);
            this.IsCustomObjReportWithCrystal = true;
        }

        /// <summary>
        /// Returns the first selected ledger ID, or -1 when the named control is not on the hoster
        /// or its selection table has no rows.
        /// </summary>
        int GetFirstLedger(SelectionHoster hoster, string ctrlName)
        {
            ExCheckBox ledger = (ExCheckBox)hoster.GetUserCtrlFromName(ctrlName);
            if (ledger != null)
            {
                if (ledger.SelectionGui.SelectionTable.Rows.Count > 0)
                {
                    return Convert.ToInt32(ledger.SelectionGui.SelectionTable.Rows[0][0]);
                }
            }
            return -1;
        }
    }
}
