/*
 * Adds one "Cost Center Enabled" check box, stored in bolCostCenterEnabled, to the ledger editing
 * that LedgerMasterBase provides, and fills in the hooks the base class declares. The constructors
 * chain down to the last one, which passes the user's edit, delete and edit-opening privileges to
 * the base.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Forms
{
    /// <summary>
    /// General ledgers (every ledger type but Sundry Debtors and Sundry Creditors), optionally
    /// limited to the given natures and type names.
    /// </summary>
    public class LedgerMasterForm : LedgerMasterBase
    {
        private CheckBox chkCostCenterEnabled;

        public LedgerMasterForm() : this(false) { }

        /// <summary>
        /// With no filters, no nature or type list is passed and ledger types are ordered by
        /// BY_vTypeName_ASC.
        /// </summary>
        public LedgerMasterForm(bool bolAddOneRecordOnly) : this(bolAddOneRecordOnly, null, null, LedgerTypeOrder.BY_vTypeName_ASC) { }

        public LedgerMasterForm(bool bolAddOneRecordOnly, string[] sarrLedgerNatures, LedgerTypeOrder ltoOrder)
            : this(bolAddOneRecordOnly, sarrLedgerNatures, null, ltoOrder) { }

        /// <summary>
        /// The false passed here is the argument for which PartyMasterForm passes true.
        /// </summary>
        public LedgerMasterForm(bool bolAddOneRecordOnly, string[] sarrLedgerNatures, string[] sarrLedgerTypes, LedgerTypeOrder ltoOrder)
            : base("Ledger Master", bolAddOneRecordOnly, sarrLedgerNatures, sarrLedgerTypes, ltoOrder, false,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMasterDelete),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.LedgerMasterEditOpening))
        {
            // An empty caption is passed because the check box carries its own text.
            chkCostCenterEnabled = (CheckBox)AddField("", new CheckBox() { Text = "Cost Center Enabled" });
        }

        protected override string[] ExtraColumns
        {
            get { return new string[] { "bolCostCenterEnabled" }; }
        }

        protected override void SetExtraColumnValues(DataRow row)
        {
            // With no row the box is cleared; otherwise any non-zero value checks it, so 1 gives
            // checked and 0 unchecked.
            chkCostCenterEnabled.Checked = row != null && MyCore.GetInt(row["bolCostCenterEnabled"]) != 0;
        }

        protected override Dictionary<string, SqlParameter> GetExtraColumnValues()
        {
            Dictionary<string, SqlParameter> dic = new Dictionary<string, SqlParameter>();
            // The key matches the name in ExtraColumns, and the check state is sent as a Bit
            // parameter.
            dic.Add("bolCostCenterEnabled", new SqlParameter("@bolCostCenterEnabled", SqlDbType.Bit) { Value = chkCostCenterEnabled.Checked });
            return dic;
        }
    }
}
