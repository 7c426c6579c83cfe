/*
 * Three ledger balance display choices: none, all except cash and bank, or all.
 */
namespace WELMERIO.Data.Structure
{
    public  enum LedgerBalanceDisplayMode
    {
        NoDisplay =0,
        ExceptCashBank= 1, 
        Display = 2
    }

}
