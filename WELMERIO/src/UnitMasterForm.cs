using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public class UnitMasterForm : NameMasterForm
    {
        public UnitMasterForm() : this(false) { }

        public UnitMasterForm(bool bolAddOneRecordOnly)
            : base("Unit Master", "Units", "iUnitCode", "vUnitName", bolAddOneRecordOnly,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.UnitMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.UnitMasterDelete)) { }
    }
}
