/*
 * Prints the party-wise, product-category-wise register by building a
 * PartyProductCategory_Register from the main report type, the kept sub-report type and the base's
 * bill, return-bill and database helper, then passing it to parpreCrystalReport with the same
 * sub-report type and a true flag.
 */
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.SalePurchaseRegisters.Classes
{
    /// <summary>
    /// This Class is used to print PartyWise ProductCategoryWise Register.
    /// </summary>
    internal class PartyWiseProductCategoryWiseParamSetter : RegisterReporParamSetter
    {
        private eReportType _subReportType;

        public PartyWiseProductCategoryWiseParamSetter(eMainReportType type, eReportType report, ICompanySettings settings, DBH dbh)
            : base(type, settings, dbh)
        {
            // Kept because SetParametters hands it both to the register and to
            // parpreCrystalReport.
            _subReportType = report;
        }

        public override void SetParametters
            (ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            PartyProductCategory_Register register = new PartyProductCategory_Register(_mainReportType, _subReportType, _bill, _returnBill, _dbh);
            parpreCrystalReport(hoster, crReport, register, reportPresenter, _subReportType, true);
        }
    }
}
