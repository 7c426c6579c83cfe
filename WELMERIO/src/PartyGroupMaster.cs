/*
 * Edits the PartyPGroup table of party groups through NameMasterForm, with edit and delete rights
 * from the current user's privileges.
 */
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public class PartyGroupMaster : NameMasterForm
    {
        public PartyGroupMaster()
            : base("Party Group Master", "PartyPGroup", "iPartyPGroupID", "vPartyPGroupName", false,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyGroupMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyGroupMasterDelete)) { }
    }
}
