using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The opening stock of one batch-enabled product at one store location, batch by batch: its
    /// ProductBatchOpen rows in ItemBatchTransaction, after which the products' opening and
    /// balance quantities are updated.
    /// </summary>
    public class ProductOpeningByBatch : KeyedMasterForm
    {
        public ProductOpeningByBatch()
            : base("Product Opening Balance by Batch", "ItemBatchTransaction",
                  new[]
                  {
                      new MasterColumn("Location", "iLocationID", "SELECT vLocationName AS Name, iLocationID AS ID FROM Location ORDER BY 1"),
                      new MasterColumn("Product", "iItemCode", "SELECT vItemFullName AS Name, iItemCode AS ID FROM Items WHERE bolBatchEnabled = 1 ORDER BY 1")
                  },
                  new[]
                  {
                      new MasterColumn("Batch", "iBatchID", "SELECT I.vItemShortName + N' | ' + ISNULL(B.vBatchName, N'') AS Name, B.iBatchID AS ID FROM ItemsBatch AS B INNER JOIN Items AS I ON B.iItemCode = I.iItemCode ORDER BY 1"),
                      new MasterColumn("Opening Qty", "dTotalQtyPU"),
                      new MasterColumn("Rate", "dRatePU")
                  },
                  new string[0], "iBatchID")
        {
            FixedValues.Add("vDocType", DocumentType.ProductBatchOpen.ToString());
            AfterSaveSQL = "EXEC UpdateAllProductBalances";
        }
    }
}
