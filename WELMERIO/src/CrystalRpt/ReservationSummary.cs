/*
 * Gives typed access to the five named parameters of the front desk reservation layout. Every
 * getter re-reads DataDefinition.ParameterFields by its string key, so nothing is cached, and a
 * rename in the layout must be matched in the key here.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.Crystal.FrontDesk
{
    /// <summary>
    /// Front desk reservation summary layout.
    /// </summary>
    public class ReservationSummary : ReportClass
    {
        public IParameterField Parameter_CompanyName
        {
            get { return base.DataDefinition.ParameterFields["CompanyName"]; }
        }

        public IParameterField Parameter_ReportTitle1
        {
            get { return base.DataDefinition.ParameterFields["ReportTitle1"]; }
        }

        public IParameterField Parameter_ReportTitle2
        {
            get { return base.DataDefinition.ParameterFields["ReportTitle2"]; }
        }

        /// <summary>
        /// Paired with UptoDate below; both keys must match the layout's parameter names exactly.
        /// </summary>
        public IParameterField Parameter_FromDate
        {
            get { return base.DataDefinition.ParameterFields["FromDate"]; }
        }

        public IParameterField Parameter_UptoDate
        {
            get { return base.DataDefinition.ParameterFields["UptoDate"]; }
        }
    }
}
