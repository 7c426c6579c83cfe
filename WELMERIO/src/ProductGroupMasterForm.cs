using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public class ProductGroupMasterForm : NameMasterForm
    {
        public ProductGroupMasterForm()
            : base("Product Group Master", "PGroup", "iPGroupCode", "vPGroupName", false,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductGroupMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductGroupMasterDelete),
                "vPGroupAlias|Alias", "vPGroupDescription|Description", "bolPurchase|Purchase", "bolSale|Sale", "bolFormula|Production Formula") { }
    }
}
