namespace WELMERIO.Module.POS
{
    /// <summary>
    /// State of the POS screen: Disabled until configuration and caches are loaded, Entry while
    /// products are added, Preview while a generated bill waits to be saved.
    /// </summary>
    internal enum DocMode
    {
        Disabled,
        Entry,
        Preview
    }
}
