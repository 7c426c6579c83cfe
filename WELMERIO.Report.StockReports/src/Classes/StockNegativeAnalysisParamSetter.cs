/*
 * Builds a negative-stock analysis report from the user's selections, binding an in-memory result
 * list to the Crystal report instead of passing SQL parameters. The "asOn" date and the group,
 * category and item check boxes are copied onto a NegativeStockAnalysisCrptReport. The "detChk"
 * box decides whether rows carry document details. The fixed column headings are set after the
 * data source.
 */
using System;
using System.Collections.Generic;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.Items;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Report.StockReports.Classes
{
    internal class StockNegativeAnalysisParamSetter : StockReportparamSetterBase
    {
        /// <summary>
        /// Database helper from the constructor, handed on to the analysis object on every call.
        /// </summary>
        DBH _dbh;
        public StockNegativeAnalysisParamSetter(WELMERIO.Report.ReportingBase.Interfaces.ICompanySettings settings, DBH dbh)
            : base(WELMERIO.Report.ReportingBase.Classes.eMainReportType.Stock, settings)
        {
            _dbh = dbh;
        }
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, WELMERIO.Report.ReportCtrls.ExCtrls.ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {

            // Every control is looked up by name in the selection host, so renaming a control on
            // the selection form breaks the lookup here.
            ReportCtrls.ExDateCtrl lyearAsOn = (ReportCtrls.ExDateCtrl)hoster.GetUserCtrlFromName("asOn");
            ReportCtrls.ExCheckBox chkGroup = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("GroupChk");
            ReportCtrls.ExCheckBox chkItem = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("itemChk");
            ReportCtrls.ExCheckBox chkCategory = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("CategoryChk");
            ReportCtrls.ExCheckBox chkDetailedReport = (ReportCtrls.ExCheckBox)hoster.GetUserCtrlFromName("detChk");

            NegativeStockAnalysisCrptReport negAnalysis = new NegativeStockAnalysisCrptReport(_settings, _dbh);
            // Upto is the day after the chosen date, so an as-on date of 31 March gives an Upto of
            // 1 April.
            negAnalysis.Upto = lyearAsOn.DateValue.AddDays(1);
            negAnalysis.ProductGroupSel = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkGroup);
            negAnalysis.ProductCategorySel = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkCategory);
            negAnalysis.ItemsSelected = WELMERIO.Report.ReportCtrls.Classes.UtlityFunctions.exCheckBoxParametters(chkItem);
            // A missing "detChk" control is treated the same as an unchecked one, so the summary
            // analysis runs.
            if (chkDetailedReport == null || chkDetailedReport.SelectedValue == "UnChecked")
            {
                IEnumerable<NegativeBalanceAnalysis> lstResult = negAnalysis.NegativeAnalysisReport();
                crReport.SetDataSource(lstResult);
            }
            else
            {

                IEnumerable<NegativeBalanceAnalysis> lstResult = negAnalysis.NegativeStockAnalysisWithDocDetails();
                crReport.SetDataSource(lstResult);

            }

            // The heading is upper-cased and the second argument is empty because this report has
            // no from/to range.
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper(), "");
            // H1 to H6 label the report's six columns.
            crReport.SetParameterValue("H1", "PARTICULARS");
            crReport.SetParameterValue("H2", "OPENING");
            crReport.SetParameterValue("H3", "INWARD");
            crReport.SetParameterValue("H4", "OUTWARD");
            crReport.SetParameterValue("H5", "BALANCE");
            crReport.SetParameterValue("H6", "NEXT_POS_DT");
        }


    }
}
