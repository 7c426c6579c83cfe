/*
 * Three party kinds, DebtorsCredits, CashBank and Unknown, valued 0 to 2.
 */
namespace WELMERIO.Data.Structure
{
    public enum PartyType
    {
        DebtorsCredits,
        CashBank,
        Unknown
    }
}
