namespace WELMERIO.Core.SettingProvider
{
    /// <summary>
    /// Column positions in the party ledger selection list that the documents fill from the party
    /// ledger cache query (PartyLedgerCols order): name 0, type (Cash/Bank/Debtor/Creditor) 1,
    /// column 2 (the balance) shown as the combo's second text, ledger ID 4, GSTIN 6, GST state ID 7
    /// and place-of-supply (country) ID 8.
    /// </summary>
    public static class LSMST
    {
        public const int NameIndex = 0;
        public const int CityIndex = 2;
        public const int IDIndex = 4;
        public const int NatureIndex = 1;
        public const int GSTINIndex = 6;
        public const int GSTStateIDIndex = 7;
        public const int PoSStateIDIndex = 8;
    }

    /// <summary>
    /// Column positions in the party tag selection list: the tag ID is column 4.
    /// </summary>
    public static class TPTMST
    {
        public const int IDIndex = 4;
    }
}
