namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// How the popup search compares the typed text. The values are the Tags of the popup's search
    /// mode menu items (0-7); StartWith to EndWith are for text columns, EqualTo to
    /// LessThanEqualTo for numeric and date columns.
    /// </summary>
    public enum VCBSearchMode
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
