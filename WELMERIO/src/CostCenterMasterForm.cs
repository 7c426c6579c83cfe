/*
 * Configures the shared name-master base form for cost centers, passing fixed strings, the
 * one-record flag and the current user's edit and delete privileges.
 */
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    public class CostCenterMasterForm : NameMasterForm
    {
        public CostCenterMasterForm() : this(false) { }

        public CostCenterMasterForm(bool bolAddOneRecordOnly)
            : base("Cost Center Master", "CostCenters", "iCostCenterID", "vCostCenterName", bolAddOneRecordOnly,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CostCenterMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.CostCenterMasterDelete)) { }

        /// <summary>
        /// Returns the base form's txtName control itself under a cost-center name.
        /// </summary>
        internal TextBox txtCostCenterName
        {
            get { return txtName; }
        }
    }
}
