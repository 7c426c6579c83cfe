/*
 * Produces the cash/bank trial report from a date range and one selected ledger. The From date and
 * the day after Upto go into a CashBankTranDataSQL query object, and the ledger choice goes in as
 * OppLedgerID. CashBankDataTrial turns that query into the data source. The heading, dates, four
 * column captions and the selected ledger's display name are then set as report parameters.
 */
using WELMERIO.Report.DBHelper.Classes.CashBook;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.CaskBankRegisters.Classes
{
    class CashBankTrialPramSetter : CashBookDayBookParamBase
    {
        public CashBankTrialPramSetter(eMainReportType eMainReport, eReportType eSubReport, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh) : base(eSubReport, settings, dbh)
        {
            IsCustomObjReportWithCrystal = true;
        }

        public override bool DataPresentinReport()
        {
            // Defers entirely to the base class.
            return base.DataPresentinReport();
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            CashBankTranDataSQL dataSql = new CashBankTranDataSQL();

            ExDateCtrl toDateCtrl = hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;
            // Passes the day after the chosen end date, so an Upto of the 31st is passed as the
            // 1st of the next month.
            dataSql.Upto = toDateCtrl.DateValue.AddDays(1);

            ExDateCtrl fromDateCtrl = hoster.GetUserCtrlFromName("From") as ExDateCtrl;
            dataSql.From = fromDateCtrl.DateValue;
                       
            ExCheckBox chkBox = hoster.GetUserCtrlFromName("cashBankLedgerChk") as ExCheckBox;
            if (chkBox != null)
            {
                // Here the selection fills OppLedgerID rather than LedgerID, unlike the other
                // cash/bank setters.
                dataSql.OppLedgerID = chkBox.exCheckBoxOnlyOneSelection();
            }

            // Only the query object and the DBH are passed; company settings are not used for this
            // report's data.
            CashBankDataTrial dataObj = new CashBankDataTrial(dataSql,_dbh);           
            var cashbankTrial = dataObj.GetCashBankTrialReportData();    



            crReport.SetDataSource(cashbankTrial);
            // Uses the upper-cased ReportHeading, whereas the double-column and negative-analysis
            // setters pass ReportHosterHeading.
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            base.SetParametters(crReport, reportPresenter, hoster);

           crReport.SetParameterValue("H1", "PARTICULARS"); 
           crReport.SetParameterValue("H2", "RECEIPT"); 
           crReport.SetParameterValue("H3", "PAYMENT"); 
           crReport.SetParameterValue("H4", "BALANCE");
           // The caption is read from the same checkbox that supplied OppLedgerID.
           crReport.SetParameterValue("SelectedLedger", chkBox.DisplaySelectedColValue);           
        }
    }
}
