/*
 * Sets the tax summary report's parameters. After the base class fills the shared ones, it adds a
 * quoted date range, the bill and bill-item table names chosen by the sub report type, and a flag
 * for showing bill details. GetTableNames maps the sale, purchase, sale return and purchase return
 * types to their table pairs; together with the base class, every parameter listed in TaxSummary
 * is assigned by name.
 */
using System;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportingBase.Interfaces;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.TaxReports.Classes
{
    class TaxSummaryParamSetter : TaxParamSetterBase
    {
        public TaxSummaryParamSetter(WELMERIO.Report.ReportingBase.Classes.eReportType retype, ICompanySettings settings) 
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.TaxReports, retype, settings)
        { 
        }

        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);

            ExDateCtrl startDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl endDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");
            // Builds text of the form 'start' AND 'day after end', so the end day is fully
            // covered; unlike Date1 and Date2, no culture is passed, so the "/" follows the
            // current culture's date separator.
            string sdateCondition = "'" + startDate.DateValue.ToString("yyyy/MM/dd") + "' AND '" + endDate.DateValue.AddDays(1).ToString("yyyy/MM/dd") + "'";
            crReport.SetParameterValue("dateCondition", sdateCondition);

            string sBillTableName, sBillItemsTableName;
            // Both names come back through out parameters and are sent as plain parameter text.
            GetTableNames(out sBillTableName, out sBillItemsTableName);
            
            crReport.SetParameterValue("BILL_ITEMS_TABLE_NAME", sBillItemsTableName);
            crReport.SetParameterValue("BILL_TABLE_NAME", sBillTableName);

            ExMultipleChoiceBox dSummaryBox = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("DSummary");

            // The comparison is case-insensitive: "d" or "D" shows bill details, and any other
            // value hides them.
            bool showBillDets = (dSummaryBox.Value.ToLower() == "d");

            crReport.SetParameterValue("showBillDetails", showBillDets);
        }

        /// <summary>
        /// Sub report types other than these four leave both names as empty strings.
        /// </summary>
        private void GetTableNames(out string sBillTableName, out string sBillItemsTableName)
        {
            sBillItemsTableName = "";
            sBillTableName = "";

            if (_subReportType == ReportingBase.Classes.eReportType.SaleTax)
            {
                sBillTableName = "SaleBill";
                sBillItemsTableName = "SaleItems";
            }
            else if (_subReportType == ReportingBase.Classes.eReportType.PurchaseTax)
            {
                sBillTableName = "PurchaseBill";
                sBillItemsTableName = "PurchaseItems";
            }
            else if (_subReportType == ReportingBase.Classes.eReportType.SalesReturnTax)
            {
                sBillTableName = "SaleReturnBill";
                sBillItemsTableName = "SaleReturnItems";
            }
            else if (_subReportType == ReportingBase.Classes.eReportType.PurchaseReturnTax)
            {
                sBillItemsTableName = "PurchaseReturnItems";
                sBillTableName = "PurchaseReturnBill";
            }
        }
    }
}
