/*
 * Builds the Crystal data source and parameters for the double-column cash and bank report.
 * validateReportConditions first requires a selection in both the cash and the bank ledger
 * checkboxes. SetParametters then loads the From and Upto dates and each ledger choice into two
 * separate query objects. It hands both objects to CashBankDoubleColumnReport, binds the returned
 * data and sets the ledger captions before the base class adds the date-range parameter. The
 * report object is kept in a field, so DataPresentinReport gives a meaningful answer only after
 * SetParametters has run.
 */
using WELMERIO.Report.DBHelper.Classes.CashBook;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;

namespace WELMERIO.Report.CaskBankRegisters.Classes
{
    class CashBankDoubleColumnParamSetter : CashBookDayBookParamBase
    {
        public CashBankDoubleColumnParamSetter(eMainReportType eMainReport, eReportType eSubReport, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh) : base(eSubReport, settings, dbh)
        {
            IsCustomObjReportWithCrystal = true;
        }

        /// <summary>
        /// Assigned only in SetParametters and read by DataPresentinReport, so it holds the data of
        /// the most recent run.
        /// </summary>
        private CashBankDoubleColumnReport doubleColData;

        public override bool validateReportConditions(SelectionHoster hoster)
        {
            ExCheckBox cashChk = hoster.GetUserCtrlFromName("cashLedgerChk") as ExCheckBox;
            ExCheckBox bankChk = hoster.GetUserCtrlFromName("bankLedgerChk") as ExCheckBox;
            // Both ledgers are needed because the report sets cash and bank side by side; if
            // either checkbox has no selection, the error is shown and false stops the run.
            if (!cashChk.IsValueSelected || !bankChk.IsValueSelected)
            {
                WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.ShowErrorMessage("A Cash and Bank Ledger Must be Selected!");
                return false;
            }
            return true;
        }

        public override bool DataPresentinReport()
        {
            // Reads the availability flag from the report object built in SetParametters instead
            // of asking the base class.
            return doubleColData.IsReportDataAvailable;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            CashBankDoubleColTranDataSQL cashLedData = new CashBankDoubleColTranDataSQL();
            CashBankDoubleColTranDataSQL bankLedData = new CashBankDoubleColTranDataSQL();

            ExDateCtrl toDteCtrl = hoster.GetUserCtrlFromName("Upto") as ExDateCtrl;
            ExDateCtrl fromDteCtrl = hoster.GetUserCtrlFromName("From") as ExDateCtrl;

            cashLedData.From = fromDteCtrl.DateValue;
            // The query objects receive the day after the chosen end date (a chosen Upto of the
            // 31st is passed as the 1st of the next month), while From is passed unchanged; both
            // query objects get the same pair.
            cashLedData.Upto = toDteCtrl.DateValue.AddDays(1);
            bankLedData.Upto = toDteCtrl.DateValue.AddDays(1);
            bankLedData.From = fromDteCtrl.DateValue;

            ExCheckBox cashCheckBox = hoster.GetUserCtrlFromName("cashLedgerChk") as ExCheckBox;
            if (cashCheckBox != null)
            {
                // If the control is not found, LedgerID keeps whatever default the query object
                // starts with.
                cashLedData.LedgerID = cashCheckBox.exCheckBoxOnlyOneSelection();                
            }       

            ExCheckBox bankCheckbox = hoster.GetUserCtrlFromName("bankLedgerChk") as ExCheckBox;
            if (bankCheckbox != null)
            {
                bankLedData.LedgerID = bankCheckbox.exCheckBoxOnlyOneSelection();               
            }

            // The cash and bank query objects, together with the company settings and the DBH
            // taken from the base class, are all the report object needs to build its rows.
            doubleColData = new CashBankDoubleColumnReport(cashLedData, bankLedData, _settings, _dbh);
            var cashBankData = doubleColData.DoubleColumnCashBankData();                 

            crReport.SetDataSource(cashBankData);
            // The captions come from the same checkboxes that supplied the ledger ids, so the
            // printed names match the data.
            crReport.SetParameterValue("CashLedger", cashCheckBox.DisplaySelectedColValue);
            crReport.SetParameterValue("BankLedger", bankCheckbox.DisplaySelectedColValue);
            SetReportCommonBasicInfo(crReport,reportPresenter.ReportHosterHeading,"");
            // The base call runs last and fills FromToDate from the From and Upto controls on the
            // same hoster.
            base.SetParametters(crReport, reportPresenter, hoster);
        }

    }
}
