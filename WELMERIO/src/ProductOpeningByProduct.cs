using WELMERIO.Core.Util.Forms;

namespace WELMERIO.Forms
{
    /// <summary>
    /// The opening stock of the products without batches, one store location at a time: the
    /// ItemOpening rows, after which the products' opening and balance quantities are updated.
    /// </summary>
    public class ProductOpeningByProduct : KeyedMasterForm
    {
        public ProductOpeningByProduct()
            : base("Product Opening Balance by Product", "ItemOpening",
                  new[] { new MasterColumn("Location", "iLocationID", "SELECT vLocationName AS Name, iLocationID AS ID FROM Location ORDER BY 1") },
                  new[]
                  {
                      new MasterColumn("Product", "iItemCode", "SELECT vItemFullName AS Name, iItemCode AS ID FROM Items WHERE ISNULL(bolBatchEnabled, 0) = 0 ORDER BY 1"),
                      new MasterColumn("Opening Qty", "dQtyPU")
                  },
                  new string[0], "iItemCode")
        {
            AfterSaveSQL = "EXEC UpdateAllProductBalances";
        }
    }
}
