namespace WELMERIO.Forms
{
    public class ProductGroupBulkChange : ProductBulkChangeBase
    {
        public ProductGroupBulkChange()
            : base("Change Products Group", "PGroup", "iPGroupCode", "vPGroupName", "iPGroupCode") { }
    }
}
