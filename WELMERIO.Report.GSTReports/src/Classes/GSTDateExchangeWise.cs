/*
 * Four exchange-sale GST register reports that differ only in the register class they pass on:
 * product category, product group, product exchange and party exchange. Each SetParametters
 * creates a new GSTSaleExchange bill and lets the base read the user's selections. It then wraps
 * the bill and the shared DBH in a register. Finally it hands that register to the base for data
 * binding, followed by report parameters and the common heading, in that order.
 */
using WELMERIO.Report.DBHelper.Classes.DayRegister.GST.DocNo;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.DBHelper.Classes;
namespace WELMERIO.Report.GSTReports.Classes 
{
    /// <summary>
    /// Groups exchange-sale GST rows by product category. The register class is the only thing that
    /// differs from the other classes in this file.
    /// </summary>
    internal class GSTExchangeDateProductCategoryWise : GSTReportParamBase
    {
        public GSTExchangeDateProductCategoryWise(    eMainReportType   mainReportType, 
                                                    eReportType       eReportType, 
                                                    ICompanySettings  settings,
                                                    DBH               dbh) : base(mainReportType, eReportType, settings,dbh)
        {
        }
        
        /// <summary>
        /// The register is built after _gstBill is replaced, so it always receives this call's new
        /// GSTSaleExchange rather than a bill left from a previous run.
        /// </summary>
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            // A fresh exchange bill on each call replaces whatever _gstBill held before, so
            // nothing from an earlier report run is reused.
            _gstBill = new GSTSaleExchange();
            SetUserParametters(hoster);
            

            Date_ProductCategoryRegisterWithGST registers = new Date_ProductCategoryRegisterWithGST(_gstBill, _dbh);
            
            // The base receives the same register object and selection host and binds the
            // register's data to crReport. Report parameters and the common heading are set only
            // after this step.
            AssignDatabaseDataToReport(crReport,hoster,registers);
            SetReportParametters(hoster,crReport,_reportType);
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }

    /// <summary>
    /// Same flow as the category report, grouped by product group instead.
    /// </summary>
    internal class GSTExchangeDateProductGroupWise : GSTReportParamBase
    {
        public GSTExchangeDateProductGroupWise(   eMainReportType   mainReportType, 
                                                    eReportType       eReportType, 
                                                    ICompanySettings  settings,
                                                    DBH               dbh) : base(mainReportType, eReportType, settings,dbh)
        {
        }
        
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            _gstBill = new GSTSaleExchange();
            SetUserParametters(hoster);
            
            Date_ProductGroupRegisterWithGST registers = new Date_ProductGroupRegisterWithGST(_gstBill,_dbh);
            
            AssignDatabaseDataToReport(crReport,hoster,registers);
            SetReportParametters(hoster,crReport,_reportType);
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }

    /// <summary>
    /// Same flow, using the product exchange register.
    /// </summary>
    internal class GSTExchangeDateProductWise : GSTReportParamBase
    {
        public GSTExchangeDateProductWise(    eMainReportType   mainReportType, 
                                                    eReportType       eReportType, 
                                                    ICompanySettings  settings,
                                                    DBH               dbh) : base(mainReportType, eReportType, settings,dbh)
        {
        }
        
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            _gstBill = new GSTSaleExchange();
            SetUserParametters(hoster);
            
                Date_ProductExchangeRegisterWithGST registers = new Date_ProductExchangeRegisterWithGST(_gstBill,_dbh);
            
            AssignDatabaseDataToReport(crReport,hoster,registers);
            SetReportParametters(hoster,crReport,_reportType);
            SetReportCommonBasicInfo(crReport, reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));

        }
    }
    /// <summary>
    /// Same flow, using Date_PartyExchangeRegisterWithGST over the exchange bill.
    /// </summary>
    internal class GSTExchangeDateParty_PartyDateWise : GSTReportParamBase
    {
        public GSTExchangeDateParty_PartyDateWise(   eMainReportType   mainReportType, 
                                              eReportType       eReportType, 
                                              ICompanySettings  settings,
                                              DBH               dbh) : base(mainReportType, eReportType, settings,dbh)
        {
        }
        
        public override void SetParametters(ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            _gstBill = new GSTSaleExchange();
            SetUserParametters(hoster);
            
            Date_PartyExchangeRegisterWithGST registers = new Date_PartyExchangeRegisterWithGST(_gstBill,_dbh);
            
            AssignDatabaseDataToReport(crReport,hoster,registers);
            SetReportParametters(hoster,crReport,_reportType);
            // The heading is upper-cased with the current culture and then trimmed; a null
            // ReportHeading throws NullReferenceException here.
            SetReportCommonBasicInfo(crReport,reportPresenter.ReportHeading.ToUpper().Trim(), GetFromToDateUptoDateString(hoster));
        }
    }
}
