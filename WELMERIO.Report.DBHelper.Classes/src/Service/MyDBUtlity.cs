/*
 * Declares an empty class with no members in the Service namespace.
 */
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Report.DBHelper.Classes.Service
{
    public class MyDBUtlity
    {
    }

}
