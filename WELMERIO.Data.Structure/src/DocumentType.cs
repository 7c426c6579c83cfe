/*
 * Numbers twenty-two document kinds with explicit values from 1 to 22, so each number stays fixed
 * if members are reordered.
 */
namespace WELMERIO.Data.Structure
{
    public enum DocumentType
    {
            /// <summary>
            /// No member has value 0, so default(DocumentType) or an unset field matches no named
            /// kind.
            /// </summary>
            Purchase =1,
            Sale = 2, 
            StockAdjustment = 3, 
            OrderReceive=4, 
            OrderProcess = 5, 
            PurchaseReturn = 6,
            CashBook = 7, 
            SaleReturn = 8, 
            JournalVoucher = 9,
            InterStockTransfer = 10,
            ProductBatchOpen = 11,
            Restobar = 12,
            Restaurant = 13,  
            Bar = 14,
            IssueVoucher = 15,
            PurchaseOrder= 16, 
            SaleOrder = 17,
            PurchaseChallan = 18, 
            SaleChallan = 19,
            DebitNote = 20, 
            CreditNote = 21,
            LedgerOpening=22,                        
     }
}
