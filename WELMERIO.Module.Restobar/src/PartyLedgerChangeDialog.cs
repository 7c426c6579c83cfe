using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Module.Restobar
{
    /// <summary>
    /// The party ledger change dialog RestobarTransaction keeps a field for (_frmChangePartyLedgerDialog).
    /// No code creates or opens it yet, so it has no members of its own.
    /// </summary>
    internal class PartyLedgerChangeDialog : FormExtended
    {
    }
}
