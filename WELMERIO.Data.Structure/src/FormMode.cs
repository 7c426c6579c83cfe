/*
 * Names three form states: reading, adding or updating a record.
 */
namespace WELMERIO.Data.Structure
{
    public enum FormMode
    {
        ReadRecord,
        AddRecord,
        UpdateRecord
    }
}
