namespace WELMERIO.Report.DBHelper.Classes
{
    public class GenericReportBase : FastQueryBase
    {
    }
}
