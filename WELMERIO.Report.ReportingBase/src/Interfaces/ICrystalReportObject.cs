/*
 * Lets a report object build its Crystal Reports document on demand.
 */
using CrystalDecisions;
using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.ReportingBase.Interfaces
{
    public interface ICrystalReportObject
    {
        ReportClass CreateCrystalReport();
    }
}
