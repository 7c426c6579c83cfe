/*
 * Two GST date registers, one by product category and one by product group, share one flow. The
 * base first prepares its state through InitializeGSTRegisters and reads the user's selections.
 * The resulting _gstBill and DBH are then wrapped in a register, which the base binds to the
 * Crystal report before setting parameters and the common heading. Unlike the exchange reports,
 * _gstBill is never assigned in this file.
 */
using System;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportCtrls;

namespace WELMERIO.Report.GSTReports.Classes 
{
    /// <summary>
    /// Category-wise counterpart of the exchange report, except that _gstBill comes from the base
    /// instead of a new GSTSaleExchange.
    /// </summary>
    internal class GSTDateProductCategoryWise : GSTReportParamBase
    {
        public GSTDateProductCategoryWise(eMainReportType   mainReportType, 
                                                    eReportType       eReportType, 
                                                    ICompanySettings  settings,
                                                    DBH               dbh) : base(mainReportType, eReportType, settings,dbh)
        {
        }
            
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // Runs first, so the register built below receives _gstBill as it stands after this
            // call and SetUserParametters.
            InitializeGSTRegisters();

            SetUserParametters(hoster);
            Date_ProductCategoryRegisterWithGST registers = new Date_ProductCategoryRegisterWithGST(_gstBill,_dbh);
            
            // Binding uses this register's data before the report parameters are applied.
            AssignDatabaseDataToReport(crReport,hoster,registers);
            SetReportParametters(hoster,crReport,_reportType);
            SetReportCommonBasicInfo(crReport,reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));

        }
    }
    
    internal class GSTDateProductGroupWise : GSTReportParamBase
    {
        public GSTDateProductGroupWise(eMainReportType   mainReportType, 
                                                    eReportType       eReportType, 
                                                    ICompanySettings  settings,
                                                    DBH               dbh) : base(mainReportType, eReportType, settings,dbh)
        {
        }
            
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            InitializeGSTRegisters();
            
            SetUserParametters(hoster);
            
            // Only the register type differs from GSTDateProductCategoryWise; every other call and
            // their order are the same.
            Date_ProductGroupRegisterWithGST registers = new Date_ProductGroupRegisterWithGST(_gstBill,_dbh);
            
            AssignDatabaseDataToReport(crReport,hoster,registers);
            SetReportParametters(hoster,crReport,_reportType);
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }
}
