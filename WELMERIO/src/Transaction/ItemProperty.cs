namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// Names of the values a unit MyItem carries in its dictionary (read with GetDicDoubleValue).
    /// </summary>
    internal enum ItemProperty
    {
        ConvF
    }
}
