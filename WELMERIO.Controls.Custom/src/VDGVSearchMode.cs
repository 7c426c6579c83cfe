namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// How a VDataGridView search compares the typed text; StartWith to EndWith are for text
    /// columns, EqualTo to LessThanEqualTo for numeric and date columns.
    /// </summary>
    public enum VDGVSearchMode
    {
        StartWith = 0,
        Pattern = 1,
        EndWith = 2,
        EqualTo = 3,
        GreaterThan = 4,
        GreaterThanEqualTo = 5,
        LessThan = 6,
        LessThanEqualTo = 7
    }
}
