/*
 * Two voucher row types: a journal row with a ledger, a DrCr string, an amount, a cost centre and
 * a description, and a simpler row with just a ledger, an amount and a description.
 */
namespace WELMERIO.Core.DocTran
{
   public class JournalVoucherRow
   {
      public long LedgerID;
      /// <summary>
      /// Stored exactly as passed in; nothing here checks its value.
      /// </summary>
      public string DrCr; 
      public double Amount; 
      public long CostCenterID;
      public string Description;

      public JournalVoucherRow(long iLedgerID, string sDrCr, double dAmount, long iCostCenterID, string sDescription)
      {
         this.LedgerID = iLedgerID; this.DrCr = sDrCr; this.Amount = dAmount; this.CostCenterID = iCostCenterID;
         this.Description = sDescription;
      }
   }

   public class BasicVoucherRow
   {
      public long TranLedgerID;
      public double Amount;
      public string Description;

      public BasicVoucherRow(long iTranLedgerID, double dAmount, string sDescription)
      {
         this.TranLedgerID = iTranLedgerID; this.Amount = dAmount;
         this.Description = sDescription;
      }
   }
   
}
