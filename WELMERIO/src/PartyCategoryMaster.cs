/*
 * Edits the PartySGroup table of party categories through NameMasterForm, with edit and delete
 * rights taken from the current user's privileges.
 */
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public class PartyCategoryMaster : NameMasterForm
    {
        public PartyCategoryMaster()
            : base("Party Category Master", "PartySGroup", "iPartySGroupID", "vPartySGroupName", false,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyCategoryMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyCategoryMasterDelete)) { }
    }
}
