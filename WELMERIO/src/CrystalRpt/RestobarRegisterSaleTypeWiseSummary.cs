/*
 * Gives typed access to five named parameter fields of a Crystal Reports layout, so the caller can
 * fill in the company name, subtitle, from and to dates and service-place clause before the report
 * is run.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.Crystal.Restobar
{
    /// <summary>
    /// Restobar sale type-wise summary layout.
    /// </summary>
    public class RestobarRegisterSaleTypeWiseSummary : ReportClass
    {
        public IParameterField Parameter_CompanyName
        {
            // Each getter looks the field up by name in the report's data definition on every call
            // rather than keeping it.
            get { return base.DataDefinition.ParameterFields["CompanyName"]; }
        }

        public IParameterField Parameter_SubTitle
        {
            get { return base.DataDefinition.ParameterFields["SubTitle"]; }
        }

        public IParameterField Parameter_FromDate
        {
            get { return base.DataDefinition.ParameterFields["FromDate"]; }
        }

        public IParameterField Parameter_ToDate
        {
            get { return base.DataDefinition.ParameterFields["ToDate"]; }
        }

        public IParameterField Parameter_ServicePlaceClause
        {
            get { return base.DataDefinition.ParameterFields["ServicePlaceClause"]; }
        }
    }
}
