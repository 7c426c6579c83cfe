using CrystalDecisions.CrystalReports.Engine;

namespace WELMERIO.Report.MiscellaneousRegisters.CrystalRpt
{
    /// <summary>
    /// Journal voucher register layout: the journal vouchers of the period.
    /// </summary>
    public class JournalVoucherRegisterReport : ReportClass
    {
    }
}
