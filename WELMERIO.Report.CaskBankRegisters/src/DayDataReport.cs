/*
 * Declares a public report class containing one private nested type with no members.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.Shared;

namespace WELMERIO.Report.CaskBankRegisters
{
    public class DayDataReport
    {
        private class DayBookDataTable
        {
        }
    }
}
