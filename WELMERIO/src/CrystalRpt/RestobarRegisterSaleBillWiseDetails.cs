/*
 * Exposes eight named parameters of the restobar bill-wise sales details layout as typed
 * properties: company name, subtitle, a date range, three category ID parameters and a service
 * place clause. Each getter looks its field up by string key in DataDefinition.ParameterFields on
 * every call.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.Crystal.Restobar
{
    /// <summary>
    /// Restobar bill-wise sales details layout.
    /// </summary>
    public class RestobarRegisterSaleBillWiseDetails : ReportClass
    {
        public IParameterField Parameter_CompanyName
        {
            get { return base.DataDefinition.ParameterFields["CompanyName"]; }
        }

        public IParameterField Parameter_SubTitle
        {
            get { return base.DataDefinition.ParameterFields["SubTitle"]; }
        }

        /// <summary>
        /// The key here is the literal FormDate, so the layout parameter must carry that spelling
        /// rather than FromDate.
        /// </summary>
        public IParameterField Parameter_FormDate
        {
            get { return base.DataDefinition.ParameterFields["FormDate"]; }
        }

        public IParameterField Parameter_ToDate
        {
            get { return base.DataDefinition.ParameterFields["ToDate"]; }
        }

        /// <summary>
        /// Cat1ID, Cat2ID and Cat3ID are separate keys, each resolved on its own.
        /// </summary>
        public IParameterField Parameter_Cat1ID
        {
            get { return base.DataDefinition.ParameterFields["Cat1ID"]; }
        }

        public IParameterField Parameter_Cat2ID
        {
            get { return base.DataDefinition.ParameterFields["Cat2ID"]; }
        }

        public IParameterField Parameter_Cat3ID
        {
            get { return base.DataDefinition.ParameterFields["Cat3ID"]; }
        }

        public IParameterField Parameter_ServicePlaceClause
        {
            get { return base.DataDefinition.ParameterFields["ServicePlaceClause"]; }
        }
    }
}
