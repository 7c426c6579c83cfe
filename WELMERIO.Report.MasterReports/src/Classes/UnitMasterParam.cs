/*
 * Fills in the Crystal Reports parameters for the unit master report by running the shared
 * master-report setup, then giving the TOP parameter a value.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.ReportCtrls.Classes;

using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using CrystalDecisions.CrystalReports.Engine;


namespace WELMERIO.Report.MasterReports.Classes
{
    class UnitMasterParam : MasterReportParamSetterBase
    {
        /// <summary>
        /// Only the company settings vary between instances.
        /// </summary>
        public UnitMasterParam(ICompanySettings settings) 
            :base(eMainReportType.MasterReport, eReportType.Report_Masters_UnitMaster, settings)
        {

        }


        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            base.SetParametters(crReport, reportPresenter, hoster);
            // This call runs after the base setup, so its value replaces any TOP value the base
            // may have set.
            crReport.SetParameterValue("TOP", "");

        }



    }
}
