namespace WELMERIO.Forms.Transaction
{
    /// <summary>
    /// GST standing of a document's party as kept in the party combo's TagInt1: a sundry
    /// (debtor/creditor) party, whose GSTIN the document may update, carries 1.
    /// </summary>
    internal enum GSTApplicability
    {
        RegisteredPartyGST = 1
    }
}
