/*
 * Lets a user pick a state or province, see every tax type with a checkbox showing whether it is
 * linked to that province, and save the checked set. Form_Load opens the database helper and fills
 * the province list. Load then fills the grid through LoadTaxType, and Save runs SaveForm, which
 * replaces the province's links inside one transaction. The dirty flag _formDataChanged is set by
 * checkbox edits and cleared after each load or save. It drives the prompts on close, reload and
 * save. _iSelectedProvinceID ties each save to the province whose grid was last loaded.
 */
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.Util.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Data;
using WELMERIO.Core.DocTran;
using System.ComponentModel;

namespace WELMERIO.Forms {
    public partial class RegionalTaxType : FormExtended {
        /// <summary>
        /// Column positions in the grid, matching the column order of the SELECT in LoadTaxType;
        /// reordering that query's columns means changing these indices too.
        /// </summary>
        private class GridCol {
            public GridCol() { }
            public static readonly int Select = 0;
            public static readonly int TaxTypeMaster = 1;
            public static readonly int InOut = 2;
            public static readonly int ID = 3;
        }
        private WELMERIO.Shared.SQLClient.DBH _dbh;
        /// <summary>
        /// Set only by checkbox edits in the grid; reset after a load or a successful save.
        /// </summary>
        private bool _formDataChanged = false;

        //Constructor=======================================================================
        public RegionalTaxType() {
            InitializeComponent();

            UserPrivilege userPrivilege = Program.CurrentUser;
            // Non-admin users get the middle panel and Save disabled; Form_Load may disable them
            // further but never re-enables them.
            this.FormInputEnabled(userPrivilege.IsAdminUser);
        }

        #region Method Implementation

        /// <summary>
        /// Sets style, size and position, opens the connection, then fills the province combo and
        /// preselects the company's province. On a connection failure only Save is disabled and the
        /// method returns early.
        /// </summary>
        private void Form_Load(object sender, EventArgs e) {
            try {
                Cursor.Current = Cursors.WaitCursor;
                this.SetPreferenceStyle();
                this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                this.Location = FormUtil.CenterParentLocation(this);
                this._dbh = new WELMERIO.Shared.SQLClient.DBH("Regional Tax Type Master");

                Exception exError = null;
                if (this._dbh.GetConnection(ref exError) == null) {
                    Msg.ShowError(exError.Message);
                    StringBuilder sbMsgDetail = new StringBuilder(exError.Message);
                    if (exError.InnerException != null) {
                        sbMsgDetail.AppendLine();
                        sbMsgDetail.AppendLine(exError.InnerException.Message);
                    }
                    // The logged text is the outer message plus, when present, one line for the
                    // inner exception's message; the same pattern appears in every catch block
                    // below.
                    Program.LogEvent(sbMsgDetail.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                    this.cmdSave.Enabled = false;
                    return;
                }

                // A failed province query leaves nothing to pick, so all input is disabled.
                if (!this.InitProvinceList()) {
                    this.FormInputEnabled(false);
                    return;
                }
                FormUtil.SetDefaultOrFirstComboItem(this.cmbProvince, _iDefaultProviceIndex);
            }
            catch (Exception ex) {
                Msg.ShowError(ex.Message);
                StringBuilder strMsgDetail = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    strMsgDetail.AppendLine();
                    strMsgDetail.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strMsgDetail.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally {
                Cursor.Current = Cursors.Default;
                // Runs on every path, so the form opens with no pending changes.
                this._formDataChanged = false;
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape closes
        /// through the Close button, which goes through the unsaved-change prompt; F10 or Ctrl+S
        /// saves.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                e.SuppressKeyPress = true;
                this.cmdClose.PerformClick();
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control)) {
                e.SuppressKeyPress = true;
                // Moving focus to the button first takes it off the grid, letting a pending
                // checkbox edit end and raise CellValueChanged before cmdSave_Click checks the
                // dirty flag.
                this.cmdSave.Focus();
                this.cmdSave.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e) {
            if (this._formDataChanged) {
                // Any answer other than Yes cancels the close, keeping the unsaved checkbox
                // changes.
                DialogResult dres = Msg.AskQuestion("Are you sure to close the form?");
                if (dres != DialogResult.Yes)
                    e.Cancel = true;
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e) {
            // Stores the window size for the next Form_Load, then releases the database helper if
            // Form_Load created it.
            FormUtil.SaveLastSizeNormalWindow(this);
            if (this._dbh != null)
                this._dbh.Dispose();
        }

        /// <summary>
        /// Applies the preferred font and grid colours; it is also called when the preference
        /// notifier raises its event.
        /// </summary>
        private void SetPreferenceStyle() {
            Font preferenceFont = PreferenceSetting.Default.DefaultFont;
            this.Font = preferenceFont;

            this.dgvTaxType.DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
            this.dgvTaxType.AlternatingRowsDefaultCellStyle.BackColor = PreferenceSetting.Default.DGVAltRowColor;
        }

        private void FormInputEnabled(bool bolEnable) {
            this.tlpMiddle.Enabled = bolEnable;
            this.cmdSave.Enabled = bolEnable;
        }

        /// <summary>
        /// Combo index to preselect: the "None" entry unless a province matches the company's
        /// province.
        /// </summary>
        private int _iDefaultProviceIndex = -1;
        /// <summary>
        /// Fills the combo with a "None" entry (id 0) followed by every province in name order. It
        /// returns false after reporting the error when the query fails. Example: with company
        /// province id 5 and rows (A, 3), (B, 5), the items are None, A, B at indices 0, 1, 2, and
        /// the default index becomes 2.
        /// </summary>
        private bool InitProvinceList() {
            string strSQL = null;
            System.Data.SqlClient.SqlDataReader reader = null;

            strSQL = "SELECT s.vProvinceName, s.iProvinceID FROM Province s ORDER BY s.vProvinceName ASC;";

            long lngDefaultProvinceId = CachedCompanySetting.Default.CompanyProvinceID;

            try {
                this.cmbProvince.Items.Clear();

                WELMERIO.Core.RUtil.MyItem myItem = new WELMERIO.Core.RUtil.MyItem("None", 0);
                this._iDefaultProviceIndex = this.cmbProvince.Items.Add(myItem);

                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strSQL, this._dbh.GetConnection());
                reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    myItem = new WELMERIO.Core.RUtil.MyItem(reader.GetString(0), reader.GetInt64(1));
                    // Items.Add returns the new item's index, which is kept when this row is the
                    // company's province.
                    if (myItem.MyLong == lngDefaultProvinceId) {
                        this._iDefaultProviceIndex = this.cmbProvince.Items.Add(myItem);
                    }
                    else {
                        this.cmbProvince.Items.Add(myItem);
                    }
                }
                reader.Close();
                return true;
            }
            catch (Exception ex) {
                Msg.ShowError(ex.Message);
                StringBuilder strMsgDetail = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    strMsgDetail.AppendLine();
                    strMsgDetail.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strMsgDetail.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return false;

            }
        }

        /// <summary>
        /// Writes the checked tax types for _iSelectedProvinceID by deleting all of that province's
        /// rows and inserting one row per checked ID, all in one transaction. Example: four rows
        /// with rows 0 and 2 checked and IDs 7 and 12 yield one DELETE and two INSERTs. Returns
        /// true only after commit.
        /// </summary>
        private bool SaveForm() {
            System.Data.SqlClient.SqlTransaction sqlTran = null;
            try {
                int iRowId = this.dgvTaxType.Rows.Count;
                // A province id below 1 means no grid has loaded successfully yet, since the field
                // starts at -1.
                if (iRowId == 0 || this._iSelectedProvinceID < 1) {
                    Msg.ShowWarning("No valid record found to save");
                    return false;
                }

                // Store Selected Rows.
                List<long> lstSelectedTaxTypeID = new List<long>();
                for (int iRow = 0; iRow < iRowId; iRow++) {
                    // The hidden ID column supplies the key for each row whose checkbox formats as
                    // true.
                    if (Convert.ToBoolean(this.dgvTaxType[GridCol.Select, iRow].FormattedValue)) {
                        lstSelectedTaxTypeID.Add(Convert.ToInt64(this.dgvTaxType[GridCol.ID, iRow].FormattedValue));
                    }
                }

                sqlTran = this._dbh.GetConnection().BeginTransaction();

                // Set Command for deleting regional tax types.
                System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand();
                sqlCmd.Transaction = sqlTran;
                sqlCmd.Connection = this._dbh.GetConnection();
                string strSQL = "DELETE FROM ProvinceTaxType WHERE iProvinceID = @iProvinceID";
                sqlCmd.CommandText = strSQL;

                // Delete the regional tax types.
                sqlCmd.Parameters.Add("@iProvinceID", SqlDbType.BigInt).Value = this._iSelectedProvinceID;
                sqlCmd.ExecuteNonQuery();

                // Re-set command for inserting regional tax types.
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.AppendLine("INSERT INTO ProvinceTaxType (");
                sbSQL.AppendLine(" iProvinceID,");
                sbSQL.AppendLine(" iTaxTypeID");
                sbSQL.AppendLine(" )");
                sbSQL.AppendLine("VALUES (");
                sbSQL.AppendLine(" @iProvinceID,");
                sbSQL.AppendLine(" @iTaxTypeID");
                sbSQL.AppendLine(" )");
                strSQL = sbSQL.ToString();
                sqlCmd.CommandText = strSQL;
                // The province parameter added for the DELETE stays on the command and is reused
                // by every INSERT; only the tax type value changes per row.
                sqlCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);

                // Insert new regional tax types.
                foreach (long lngSelectedTaxTypeID in lstSelectedTaxTypeID) {
                    sqlCmd.Parameters["@iTaxTypeID"].Value = lngSelectedTaxTypeID;
                    sqlCmd.ExecuteNonQuery();
                }

                sqlTran.Commit();
                // Clearing the reference after commit keeps the finally block from rolling back;
                // on any exception before this point it is still set and the partial delete or
                // inserts are rolled back.
                sqlTran = null;

                return true;
            }
            catch (Exception ex) {
                Msg.ShowError(ex.Message);
                StringBuilder strMsgDetail = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    strMsgDetail.AppendLine();
                    strMsgDetail.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strMsgDetail.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally {
                try {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch { }
                sqlTran = null;
            }
        }

        /// <summary>
        /// Queries every tax type, left-joined to this province's links, and binds the result to
        /// the grid, then fixes the column widths, read-only state and colours. Save stays disabled
        /// unless the whole load succeeds.
        /// </summary>
        private void LoadTaxType(long iProvinceID) {
            try {
                Cursor.Current = Cursors.WaitCursor;

                this.cmdSave.Enabled = false;

                StringBuilder strSQLBuilder = new StringBuilder();

                // The joined id is NULL for unlinked tax types, giving an empty checkbox; a linked
                // non-zero id converts to bit 1, giving a checked one.
                strSQLBuilder.AppendLine("SELECT CONVERT(BIT, PTT.iTaxTypeID) AS [Select],");
                strSQLBuilder.AppendLine(" TT.vTaxType AS [Tax Type],");
                // A bolInputOutput of 1 shows as "Sale Out"; any other value, NULL included, shows
                // as "Purchase In".
                strSQLBuilder.AppendLine(" CASE WHEN TT.bolInputOutput = 1 THEN 'Sale Out' ELSE 'Purchase In' END AS [In-Out],");
                strSQLBuilder.AppendLine(" TT.iTaxTypeID AS ID");
                strSQLBuilder.AppendLine("FROM TaxTypes AS TT");
                strSQLBuilder.AppendLine("LEFT JOIN (");
                strSQLBuilder.AppendLine(" SELECT iTaxTypeID");
                strSQLBuilder.AppendLine(" FROM ProvinceTaxType");
                strSQLBuilder.AppendFormat(" WHERE (iProvinceID = {0})\r\n", iProvinceID);
                strSQLBuilder.AppendLine(" ) AS PTT ON TT.iTaxTypeID = PTT.iTaxTypeID");
                strSQLBuilder.AppendLine("ORDER BY TT.vTaxType");

                string strSQL = strSQLBuilder.ToString();

                System.Data.DataTable dttTaxType = this._dbh.GetInitedDataTableObject(strSQL, true);
                this.dgvTaxType.DataSource = dttTaxType;
                this.dgvTaxType.Columns[GridCol.Select].MinimumWidth = 50;
                this.dgvTaxType.Columns[GridCol.Select].Width = 50;
                this.dgvTaxType.Columns[GridCol.TaxTypeMaster].ReadOnly = true;
                this.dgvTaxType.Columns[GridCol.TaxTypeMaster].MinimumWidth = 200;
                this.dgvTaxType.Columns[GridCol.TaxTypeMaster].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvTaxType.Columns[GridCol.TaxTypeMaster].DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
                this.dgvTaxType.Columns[GridCol.InOut].ReadOnly = true;
                this.dgvTaxType.Columns[GridCol.InOut].Width = 100;
                this.dgvTaxType.Columns[GridCol.InOut].DefaultCellStyle.BackColor = PreferenceSetting.Default.DGVReadOnlyCellColor_Default;
                this.dgvTaxType.Columns[GridCol.ID].ReadOnly = true;
                this.dgvTaxType.Columns[GridCol.ID].Visible = false;

                // Recorded only after a successful bind, so SaveForm always targets the province
                // whose rows are on screen, even if the combo selection has since changed.
                this._iSelectedProvinceID = iProvinceID;
                this.cmdSave.Enabled = true;
            }
            catch (Exception ex) {
                Msg.ShowError(ex.Message);
                StringBuilder sbMessageDetail = new StringBuilder(ex.Message);
                if (ex.InnerException != null) {
                    sbMessageDetail.AppendLine();
                    sbMessageDetail.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sbMessageDetail.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally {
                Cursor.Current = Cursors.Default;
                // Clears the dirty flag after every load attempt, so a reload discards pending
                // checkbox changes.
                this._formDataChanged = false;
            }
        }

        #endregion

        #region User Events

        /// <summary>
        /// Requires a recorded change and an explicit Yes (No or Cancel abort). After a successful
        /// save it reloads the grid so it shows the stored state.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e) {
            if (!this._formDataChanged) {
                Msg.ShowInfo("No changes found to save");
                return;
            }
            if (Msg.AskQuestion("Are you sure to save the changed?", MessageBoxButtons.YesNoCancel) != DialogResult.Yes) return;
            if (this.SaveForm()) {
                this._formDataChanged = false;
                Msg.ShowInfo("Changes are saved successfully");
                this.LoadTaxType(this._iSelectedProvinceID);
            }
        }

        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e) {
            this.SetPreferenceStyle();
        }

        private void cmdClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private long _iSelectedProvinceID = -1;
        /// <summary>
        /// Asks before discarding unsaved edits. Nothing is loaded when no province is selected or
        /// "None" (id 0) is chosen, and the current grid is left as it is.
        /// </summary>
        private void cmdLoad_Click(object sender, System.EventArgs e) {
            if (this._formDataChanged) {
                if (Msg.AskQuestion("The form data has changed\r\n\r\nAre you sure to cancel the changes and continue loading?") != DialogResult.Yes)
                    return;
            }

            MyItem thisItem = this.cmbProvince.SelectedItem as MyItem;

            if (thisItem == null || thisItem.MyLong < 1)
                return;

            this.LoadTaxType(thisItem.MyLong);
        }

        /// <summary>
        /// The header row has index -1 and is ignored. Only the Select column marks the form
        /// changed, since the other columns are read-only.
        /// </summary>
        private void dgvTaxType_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0) {
                if (e.ColumnIndex == GridCol.Select) {
                    this._formDataChanged = true;
                }
            }
        }
        #endregion
    }
}
