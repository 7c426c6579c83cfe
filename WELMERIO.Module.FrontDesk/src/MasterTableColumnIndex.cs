namespace WELMERIO.Module.FrontDesk
{
    /// <summary>
    /// Column positions of a ledger lookup grid (name 0, type 1, balance 2, ID 3, owner type 4).
    /// </summary>
    internal enum MasterTableColumnIndex
    {
        Balance = 2,
        OwnerType = 4
    }
}
