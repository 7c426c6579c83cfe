/*
 * Supplies data and parameters for the cash/bank negative analysis report. It uses only the Upto
 * date and one selected cash or bank ledger, with no From date. These are placed into a
 * LedgerTransactionDailyBalanceSQL query object and passed to CashBankNegativeAnalysisReport,
 * whose result becomes the report's data source. After the base class sets the heading and dates,
 * six fixed column captions are written.
 */
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.CashBook;
using WELMERIO.Report.DBHelper.Classes.Ledger;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.CaskBankRegisters.Classes
{
    class CashBankNegativeAnalysisParamSetter : CashBookDayBookParamBase
    {
        public CashBankNegativeAnalysisParamSetter(eMainReportType eMainReport, eReportType eSubReport, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh) : base(eSubReport, settings, dbh)
        {
            IsCustomObjReportWithCrystal = true;
        }

        public override bool DataPresentinReport()
        {
            // Adds nothing to the base answer; unlike the double-column setter, no result object
            // is kept here.
            return base.DataPresentinReport();
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            LedgerTransactionDailyBalanceSQL dataSql = new LedgerTransactionDailyBalanceSQL();            

            ExDateCtrl dateCtrl= hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;
            // The end date is moved one day ahead, so a chosen 31st is passed as the 1st of the
            // next month.
            dataSql.OptionalUpto = dateCtrl.DateValue.AddDays(1);

            ExCheckBox chkBox = hoster.GetUserCtrlFromName("cashBankLedgerChk") as ExCheckBox;
            if (chkBox != null)
            {
                // If the control is missing, LedgerID stays at the query object's default.
                dataSql.LedgerID = chkBox.exCheckBoxOnlyOneSelection();                
            }

            CashBankNegativeAnalysisReport negAnalysis = new CashBankNegativeAnalysisReport(dataSql, _settings, _dbh);
            var negData = negAnalysis.NegativeAnalysisReport();

            crReport.SetDataSource(negData);

            SetReportCommonBasicInfo(crReport,reportPresenter.ReportHosterHeading,"");
            base.SetParametters(crReport, reportPresenter, hoster);

            // The six captions H1 to H6 are plain text parameters and are set after the base call.
            crReport.SetParameterValue("H1","PARTICULARS"); 
            crReport.SetParameterValue("H2", "OPENING");
            crReport.SetParameterValue("H3", "RECEIPT");
            crReport.SetParameterValue("H4", "PAYMENT");
            crReport.SetParameterValue("H5", "BALANCE");
            crReport.SetParameterValue("H6", "NEXT_POS_DT");
        }
    }
}
