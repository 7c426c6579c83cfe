using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.CaskBankRegisters.CrystalRpt
{
    /// <summary>
    /// Double-column cash/bank book layout: cash and bank amounts side by side.
    /// </summary>
    public class DoubleColumnCashBank : ReportClass
    {
    }
}
