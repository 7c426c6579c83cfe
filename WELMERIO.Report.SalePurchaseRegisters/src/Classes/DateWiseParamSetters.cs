/*
 * Holds six setters for date-wise registers: ledger, party, product category, product group,
 * product and user. Each keeps the sub-report type from its constructor and passes the rest to
 * RegisterReporParamSetter. Each SetParametters builds a new register object from both report
 * types, the inherited _bill and _returnBill and the database handle, then hands it to
 * parpreCrystalReport with the report, presenter and selection host. The classes have no access
 * modifier, so they are internal. The three product-based setters pass true as the last argument;
 * the other three pass false.
 */
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Ledger;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product_Category;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_Product_Group;
using WELMERIO.Report.DBHelper.Classes.DayRegister.Date_User;


using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// Date-wise ledger register, built on Day_BillLedgerRegister.
    /// </summary>
    class DateWiseLedgerParamSetter : RegisterReporParamSetter
    {

        eReportType _subreportType;

        public DateWiseLedgerParamSetter(eMainReportType type, eReportType report,ICompanySettings settings,WELMERIO.Shared.SQLClient.DBH dbh):base(type,settings,dbh)
        {
            _subreportType = report;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {

            // A new register is made on each call, so nothing from an earlier report run through
            // this setter carries over.
            var dayReg = new Day_BillLedgerRegister(_mainReportType, _subreportType, _bill, _returnBill, _dbh);
            parpreCrystalReport(hoster, crReport, dayReg, reportPresenter, _subreportType, false);

        }
    }
    
    /// <summary>
    /// Date-wise party register; it works like DateWiseLedgerParamSetter except that it uses
    /// Day_PartyRegister.
    /// </summary>
    class DateWisePartyWiseParamSetter : RegisterReporParamSetter
    {
        eReportType _subReportType;

        public DateWisePartyWiseParamSetter(eMainReportType type, eReportType subReportType, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(type, settings, dbh)
        {
            _dbh = dbh;
            _subReportType = subReportType;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            var dayWiseParty = new Day_PartyRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            parpreCrystalReport(hoster, crReport, dayWiseParty, reportPresenter, _subReportType, false);
        }
    }

    /// <summary>
    /// Date-wise product category register; it passes true, as the product group and product
    /// setters do.
    /// </summary>
    class DateWiseProductCategoryParamSetter : RegisterReporParamSetter
    {

        eReportType _subReportType;

        public DateWiseProductCategoryParamSetter(eMainReportType type, eReportType reportType, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = reportType;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            // Despite the variable name dayWiseParty, this builds a Day_ProductCategoryRegister.
            var dayWiseParty = new Day_ProductCategoryRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            parpreCrystalReport(hoster, crReport, dayWiseParty, reportPresenter, _subReportType, true);
        }
    }

    /// <summary>
    /// Date-wise product group register, built on Day_ProductGroupRegister.
    /// </summary>
    class DateWiseProductGroupParamSetter : RegisterReporParamSetter
    {
        eReportType _subReportType;

        public DateWiseProductGroupParamSetter(eMainReportType type, eReportType subreport, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = subreport;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            var dayWise = new Day_ProductGroupRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);

            parpreCrystalReport(hoster, crReport, dayWise, reportPresenter, _subReportType, true);
        }
    }

    /// <summary>
    /// Date-wise product register, built on Day_ProductRegister.
    /// </summary>
    class DateWiseProductParamSetter : RegisterReporParamSetter
    {
        eReportType _subReportType;

        public DateWiseProductParamSetter(eMainReportType type, eReportType subReportType, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = subReportType;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            var dayWise = new Day_ProductRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);

            parpreCrystalReport(hoster, crReport, dayWise, reportPresenter, _subReportType, true);

        }
    }

    /// <summary>
    /// Date-wise user register; its register class Date_UserRegister comes from the Date_User
    /// namespace.
    /// </summary>
    class DateWiseUserWiseParamSetter : RegisterReporParamSetter
    {
        eReportType _subReportType;

        public DateWiseUserWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, WELMERIO.Shared.SQLClient.DBH dbh)
            : base(type, settings, dbh)
        {
            _subReportType = report;
        }

        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, WELMERIO.Report.ReportCtrls.SelectionHoster hoster)
        {
            var dayWiseUser = new Date_UserRegister(_mainReportType, _subReportType, _bill, _returnBill, _dbh);

            // Passes false, as the ledger and party setters in this file do.
            parpreCrystalReport(hoster, crReport, dayWiseUser, reportPresenter, _subReportType, false);
        }
    }
}
