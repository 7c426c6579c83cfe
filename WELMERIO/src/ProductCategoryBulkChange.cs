namespace WELMERIO.Forms
{
    public class ProductCategoryBulkChange : ProductBulkChangeBase
    {
        public ProductCategoryBulkChange()
            : base("Change Products Category", "SGroup", "iSGroupCode", "vSGroupName", "iSGroupCode") { }
    }
}
