/*
 * Adds party fields to the ledger editing that LedgerMasterBase provides, through the hooks it
 * declares. The constructor places each field with AddField. LoadExtraLists fills the province,
 * group and category lookups, each starting with a "(None)" row. SetExtraColumnValues copies a
 * row, or blank defaults, into the controls. GetExtraColumnValues checks the credit limits and
 * returns one parameter per name in ExtraColumns, keyed by that name, so the column list, the row
 * reads and the dictionary keys must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    /// <summary>
    /// Party ledgers (Sundry Debtors and Sundry Creditors) with their contact, address, province,
    /// GSTIN, PAN, GST tax scheme (iResvTag1: 1 composite), party group and category and credit
    /// limits.
    /// </summary>
    public class PartyMasterForm : LedgerMasterBase
    {
        private TextBox txtContactName, txtAddress, txtCity, txtPhone, txtEmail, txtGSTNo, txtPAN, txtCreditLimitDay, txtCreditLimitAmount;
        private ComboBox cmbProvince, cmbPartyGroup, cmbPartyCategory;
        private CheckBox chkCompositeScheme;

        public PartyMasterForm() : this(false) { }

        /// <summary>
        /// By default, ledger types are ordered by BY_vLedgerNature_DESC.
        /// </summary>
        public PartyMasterForm(bool bolAddOneRecordOnly) : this(bolAddOneRecordOnly, LedgerTypeOrder.BY_vLedgerNature_DESC) { }

        /// <summary>
        /// No nature or type list is passed, and true goes where LedgerMasterForm passes false.
        /// </summary>
        public PartyMasterForm(bool bolAddOneRecordOnly, LedgerTypeOrder ltoOrder)
            : base("Party Master", bolAddOneRecordOnly, null, null, ltoOrder, true,
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMasterEdit),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMasterDelete),
                Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.PartyMasterEditOpening))
        {
            txtContactName = (TextBox)AddField("Contact Name", new TextBox() { MaxLength = 255 });
            txtAddress = (TextBox)AddField("Address", new TextBox() { MaxLength = 255 });
            txtCity = (TextBox)AddField("City", new TextBox() { MaxLength = 255 });
            cmbProvince = (ComboBox)AddField("State / Province", NewLookup());
            txtPhone = (TextBox)AddField("Phone", new TextBox() { MaxLength = 255 });
            txtEmail = (TextBox)AddField("E-mail", new TextBox() { MaxLength = 255 });
            // GSTIN is limited to 15 characters and PAN to 10, and both are typed in upper case.
            txtGSTNo = (TextBox)AddField("GSTIN", new TextBox() { MaxLength = 15, CharacterCasing = CharacterCasing.Upper });
            txtPAN = (TextBox)AddField("PAN", new TextBox() { MaxLength = 10, CharacterCasing = CharacterCasing.Upper });
            chkCompositeScheme = (CheckBox)AddField("", new CheckBox() { Text = "GST Composite Scheme" });
            cmbPartyGroup = (ComboBox)AddField("Party Group", NewLookup());
            cmbPartyCategory = (ComboBox)AddField("Party Category", NewLookup());
            // Both credit limit boxes start at "0" so that a new party's values parse when saved.
            txtCreditLimitDay = (TextBox)AddField("Credit Limit Days", new TextBox() { Text = "0", TextAlign = HorizontalAlignment.Right });
            txtCreditLimitAmount = (TextBox)AddField("Credit Limit Amount", new TextBox() { Text = "0", TextAlign = HorizontalAlignment.Right });
        }

        /// <summary>
        /// The party (ledger) name typed in the form.
        /// </summary>
        public string PartyName
        {
            // This passes straight through to the base LedgerName.
            get { return LedgerName; }
            set { LedgerName = value; }
        }

        private static ComboBox NewLookup()
        {
            return new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "ID" };
        }

        private static void LoadLookup(DBH dbh, ComboBox cmb, string sSQL)
        {
            // A "(None)" row with a DBNull ID is inserted at index 0, so choosing it saves NULL
            // for that column.
            DataTable dt = dbh.GetInitedDataTableObject(sSQL, true);
            DataRow row = dt.NewRow();
            row["ID"] = DBNull.Value;
            row["Name"] = "(None)";
            dt.Rows.InsertAt(row, 0);
            cmb.DataSource = dt;
        }

        protected override void LoadExtraLists(DBH dbh)
        {
            LoadLookup(dbh, cmbProvince, "SELECT iProvinceID AS ID, vProvinceName AS Name FROM Province ORDER BY vProvinceName");
            LoadLookup(dbh, cmbPartyGroup, "SELECT iPartyPGroupID AS ID, vPartyPGroupName AS Name FROM PartyPGroup ORDER BY vPartyPGroupName");
            LoadLookup(dbh, cmbPartyCategory, "SELECT iPartySGroupID AS ID, vPartySGroupName AS Name FROM PartySGroup ORDER BY vPartySGroupName");
        }

        protected override string[] ExtraColumns
        {
            get
            {
                return new string[] { "vContactName", "vAddress", "vCity", "iProvinceID", "vPhone", "vEmail", "vGSTNo", "vPAN",
                    "iPartyPGroupID", "iPartySGroupID", "iCreditLimitDay", "dCreditLimitAmount", "iResvTag1" };
            }
        }

        protected override void SetExtraColumnValues(DataRow row)
        {
            txtContactName.Text = row == null ? "" : row["vContactName"].ToString();
            txtAddress.Text = row == null ? "" : row["vAddress"].ToString();
            txtCity.Text = row == null ? "" : row["vCity"].ToString();
            txtPhone.Text = row == null ? "" : row["vPhone"].ToString();
            txtEmail.Text = row == null ? "" : row["vEmail"].ToString();
            txtGSTNo.Text = row == null ? "" : row["vGSTNo"].ToString();
            txtPAN.Text = row == null ? "" : row["vPAN"].ToString();
            // Only the value 1 counts as the composite scheme; any other value leaves the box
            // clear.
            chkCompositeScheme.Checked = row != null && MyCore.GetLong(row["iResvTag1"]) == 1;
            // New parties show 0 days and 0 amount, which match the starting text of the boxes.
            txtCreditLimitDay.Text = row == null ? "0" : MyCore.GetLong(row["iCreditLimitDay"]).ToString();
            txtCreditLimitAmount.Text = row == null ? "0" : MyCore.GetDouble(row["dCreditLimitAmount"]).ToString();
            SelectLookup(cmbProvince, row == null ? DBNull.Value : row["iProvinceID"]);
            SelectLookup(cmbPartyGroup, row == null ? DBNull.Value : row["iPartyPGroupID"]);
            SelectLookup(cmbPartyCategory, row == null ? DBNull.Value : row["iPartySGroupID"]);
        }

        private static void SelectLookup(ComboBox cmb, object objID)
        {
            // When the ID is DBNull or the list is empty, this picks index 0 (the "(None)" row) or
            // -1.
            if (objID == DBNull.Value || cmb.Items.Count == 0)
                cmb.SelectedIndex = cmb.Items.Count > 0 ? 0 : -1;
            else
                cmb.SelectedValue = objID;
        }

        private static SqlParameter LookupParam(string sName, ComboBox cmb)
        {
            // The "(None)" row already gives DBNull; the ?? covers the case where SelectedValue is
            // null because nothing is selected.
            return new SqlParameter(sName, SqlDbType.BigInt) { Value = cmb.SelectedValue ?? DBNull.Value };
        }

        protected override Dictionary<string, SqlParameter> GetExtraColumnValues()
        {
            long lngCreditLimitDay;
            double dCreditLimitAmount;
            // Both limits must parse; "30" and "5000.50" pass, but "30 days" fails. On failure,
            // the days box gets focus even if only the amount is wrong, and null is returned with
            // no parameters built.
            if (!long.TryParse(txtCreditLimitDay.Text, out lngCreditLimitDay) || !double.TryParse(txtCreditLimitAmount.Text, out dCreditLimitAmount))
            {
                Msg.ShowWarning("Please enter valid credit limits");
                txtCreditLimitDay.Select();
                return null;
            }
            Dictionary<string, SqlParameter> dic = new Dictionary<string, SqlParameter>();
            dic.Add("vContactName", new SqlParameter("@vContactName", SqlDbType.NVarChar, 255) { Value = txtContactName.Text });
            dic.Add("vAddress", new SqlParameter("@vAddress", SqlDbType.NVarChar, 255) { Value = txtAddress.Text });
            dic.Add("vCity", new SqlParameter("@vCity", SqlDbType.NVarChar, 255) { Value = txtCity.Text });
            dic.Add("iProvinceID", LookupParam("@iProvinceID", cmbProvince));
            dic.Add("vPhone", new SqlParameter("@vPhone", SqlDbType.NVarChar, 255) { Value = txtPhone.Text });
            dic.Add("vEmail", new SqlParameter("@vEmail", SqlDbType.NVarChar, 255) { Value = txtEmail.Text });
            // GSTIN and PAN are trimmed, while the other text fields are saved as typed.
            dic.Add("vGSTNo", new SqlParameter("@vGSTNo", SqlDbType.NVarChar, 255) { Value = txtGSTNo.Text.Trim() });
            dic.Add("vPAN", new SqlParameter("@vPAN", SqlDbType.NVarChar, 255) { Value = txtPAN.Text.Trim() });
            dic.Add("iPartyPGroupID", LookupParam("@iPartyPGroupID", cmbPartyGroup));
            dic.Add("iPartySGroupID", LookupParam("@iPartySGroupID", cmbPartyCategory));
            dic.Add("iCreditLimitDay", new SqlParameter("@iCreditLimitDay", SqlDbType.BigInt) { Value = lngCreditLimitDay });
            dic.Add("dCreditLimitAmount", new SqlParameter("@dCreditLimitAmount", SqlDbType.Float) { Value = dCreditLimitAmount });
            // The check box is stored as 1 or 0 in iResvTag1, which SetExtraColumnValues reads
            // back.
            dic.Add("iResvTag1", new SqlParameter("@iResvTag1", SqlDbType.BigInt) { Value = chkCompositeScheme.Checked ? 1 : 0 });
            return dic;
        }
    }
}
