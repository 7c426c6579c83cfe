using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public class ProductCategoryMasterForm : NameMasterForm
    {
        public ProductCategoryMasterForm()
            : base("Product Category Master", "SGroup", "iSGroupCode", "vSGroupName", false,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductCategoryMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.ProductCategoryMasterDelete),
                "vSGroupAlias|Alias", "vSGroupDescription|Description", "vSizeList|Size List", "vNoteList|Note List") { }
    }
}
