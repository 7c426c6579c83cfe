/*
 * Holds a ledger ID, an amount and a description; the ID and description are fixed at
 * construction, while Amount has a setter so it can be changed later.
 */
namespace WELMERIO.Core.DocTran
{
   public class PartyTenderLedgerData
   {
      private double dAmount; private long iLedgerID; private string sDescription;
      
      public PartyTenderLedgerData(long iLedgerID, double dAmount, string sDescription)
      {
         this.dAmount = dAmount; this.iLedgerID = iLedgerID; 
         this.sDescription = sDescription;
      }

      public long LedgerID { get { return this.iLedgerID; } }
      public double Amount { get { return this.dAmount; } set { this.dAmount = value; } }
      public string Description { get { return this.sDescription; } }
   }
}
