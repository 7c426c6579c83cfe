/*
 * Drives the tax reconciliation report. It checks that the required ledger and tax-type selections
 * were made, then copies the chosen percentage, ids and date range into a TaxReconciliation. It
 * runs it and binds the resulting rows to the Crystal report, before the base class adds the
 * heading and date-range parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;
using System.Windows.Forms;

namespace WELMERIO.Report.Reconciliation.Classes
{
    class TaxReconciliationHandler : ReconsiliationReportHandlerBase
    {
        DBH _dbh;

        public TaxReconciliationHandler(eMainReportType mainreportType, eReportType retype, ICompanySettings settings, DBH dbh) :
            base(mainreportType, retype, settings)
        {
            _dbh = dbh;
        }


        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            TaxReconciliation taxReconciliation = new TaxReconciliation(_dbh, _mainReportType, _subReportType);

            ExMultipleChoiceBox taxPercentage = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("taxPercentage");
            ExCheckBox taxType = (ExCheckBox)hoster.GetUserCtrlFromName("taxType");
            ExCheckBox taxLedger = (ExCheckBox)hoster.GetUserCtrlFromName("taxLedger");

            // A control that the selection screen lacks comes back null and is not checked. A
            // present control with nothing selected shows a message, sets
            // ReportWorker.ReportNotAvilable and stops before any data source is set.
            if (taxType != null && !taxType.IsValueSelected)
            {
                MessageBox.Show("Please Select TaxType Ledger");
                ReportWorker.ReportNotAvilable = true;
                return;
            }

            if (taxLedger != null && !taxLedger.IsValueSelected)
            {
                MessageBox.Show("Please Select Tax Ledger");
                ReportWorker.ReportNotAvilable = true;
                return;
            }

            if (_subReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERTAXPEERSENTVSDOCUMENTLEDGERANDPERSENT)
            {
                // Only the modes that compare percentages read the percentage box; the
                // ledger-and-type mode leaves TaxPercentage at zero.
                taxReconciliation.TaxPercentage = Convert.ToDouble(taxPercentage.Value);
                taxReconciliation.TaxLedgerID = GetFirstLedger(hoster, "taxLedger");
            }
            else if (_subReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXTYPEPERCENTAGESENTVSDOCUMENTTYPEANDPERSENT)
            {
                taxReconciliation.TaxPercentage = Convert.ToDouble(taxPercentage.Value);
                taxReconciliation.TaxTypeID = GetFirstLedger(hoster, "taxType");
            }
            else if (_subReportType == eReportType.REPORT_TYPE_TAXRECONCILIATION_TAXLEDGERANDTAXTYPESENTVSDOCUMENTTYPEANDLEDGER)
            {
                taxReconciliation.TaxLedgerID = GetFirstLedger(hoster, "taxLedger");
                taxReconciliation.TaxTypeID = GetFirstLedger(hoster, "taxType");
            }

            ExDateCtrl from = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl upto = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            taxReconciliation.FromDate = from.DateValue;
            // The printed range still shows the Upto date itself, since the base class reads the
            // control, not this property.
            taxReconciliation.UptoDate = upto.DateValue.AddDays(1);

            List<TaxReconciliationReport> reportList = taxReconciliation.Process();

            crReport.SetDataSource(reportList);

            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            // Runs after the data source is set, adding the FromToDate parameter from the same
            // date controls.
            base.SetParametters(crReport, reportPresenter, hoster);
        }

        /// <summary>
        /// Returns the first cell of the first selected row as an int, so only the first of several
        /// selected entries is used. Gives -1 when the control is absent or nothing is selected.
        /// </summary>
        private int GetFirstLedger(SelectionHoster hoster, String ctrlName)
        {
            ExCheckBox checkBox = (ExCheckBox)hoster.GetUserCtrlFromName(ctrlName);

            if (checkBox != null && checkBox.SelectionGui.SelectionTable.Rows.Count > 0)
                return Convert.ToInt32(checkBox.SelectionGui.SelectionTable.Rows[0][0]);

            return -1;
        }
    }
}
