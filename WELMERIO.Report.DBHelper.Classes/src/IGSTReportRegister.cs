/*
 * Declares four parameterless methods, each returning a sequence of CrystalRegisterBillWithGSTDTO
 * lines: a daily summary, a monthly summary, and details with or without items.
 */
using System.Collections.Generic;
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Report.Dapper;

namespace WELMERIO.Report.DBHelper.Classes
{
    public interface IGSTReportRegister
    {
        IEnumerable<CrystalRegisterBillWithGSTDTO> DailySummary();
        IEnumerable<CrystalRegisterBillWithGSTDTO> MonthlySummary();
        IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithOutItems();
        IEnumerable<CrystalRegisterBillWithGSTDTO> DetailsWithItems();
    }
}
