/*
 * Feeds the party-category by product-category register into a Crystal report. The constructor
 * passes the main report type, company settings and DBH to the base setter and keeps the
 * sub-report type. SetParametters then builds a PartyCategoryProductCategory_Register from the
 * base fields and that sub-report type, and hands it to parpreCrystalReport.
 */
using System;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.DBHelper.Classes.DayRegister;
using WELMERIO.Report.DBHelper.Classes.DayRegister.PartyCategory;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print Party Category Product Category wise Register.
    /// </summary>
    internal class PartyCategoryProductCategoryWiseParamSetter : RegisterReporParamSetter
    {
        /// <summary>
        /// Type of Sub Report
        /// </summary>
        private eReportType _subReportType;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="type"></param>
        /// <param name="subreportType"></param>
        public PartyCategoryProductCategoryWiseParamSetter(eMainReportType type, eReportType subreportType, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // Kept so SetParametters can give the same sub-report type to both the register and
            // parpreCrystalReport.
            _subReportType = subreportType;
        }
        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            PartyCategoryProductCategory_Register prgpc = new PartyCategoryProductCategory_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            // Passes true, as do the other setters here whose register groups by product, product
            // group or product category.
            parpreCrystalReport(hoster, crReport, prgpc, reportPresenter, _subReportType, true);
        }
    }
}
