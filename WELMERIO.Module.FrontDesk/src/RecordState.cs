namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// State of a guest document or companion row held in memory until the save; the name is
    /// what the Rec-State column stores.
    /// </summary>
    internal enum RecordState
    {
        Available,
        Added,
        Deleted
    }
}
