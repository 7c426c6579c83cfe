/*
 * Lists four value kinds for a document search filter: Text, Long, Date and Double.
 */
namespace WELMERIO.Forms.Transaction
{
    public enum DocSearchFilterType
    {
        Text,
        Long,
        Date,
        Double
    }
}
