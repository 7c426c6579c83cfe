/*
 * Runs the HSN / SAC master screen: an entry form on the left that inserts or updates HSNMaster
 * rows, optionally with GSTTaxRule rows, and a virtual grid on the right that lists existing
 * codes. Form_Load fills the listing and the chapter combo, then the form switches between save
 * mode and update mode through cmdSave.Tag ("Save" or "Update") and cmdClose.Text ("Close" or
 * "Cancel"); LoadUpdateData sets these and ResetFormInput puts them back. Tax rules come either
 * from the single set of rule inputs or, once a rate condition is picked, from rows collected in
 * _dtRateConditions by cmdAddTaxRule_Click. In single-add mode the form closes with OK after one
 * save, and the caller reads the saved code from LastSavedID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using System.Drawing;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using System.Text.RegularExpressions;

namespace WELMERIO.Forms
{

    public partial class HSNSACMaster : FormExtended
    {

        #region variables

        /// <summary>
        /// Members are in the same order as the items in cmbRateCondition, so casting SelectedIndex
        /// to this enum gives the chosen condition. An index of -1 casts to a value that matches no
        /// member, and every branch that tests it falls through to its not-applicable handling.
        /// </summary>
        private enum RateCondition
        {
            NotApplicable,
            GreaterThanOrEqualTo,
            LessThanOrEqualTo,
            Between
        }

        /// <summary>
        /// Item type for cmbHSNChapter. ToString returns Display, so the combo shows the chapter
        /// number and FindStringExact matches against it; Value holds the chapter description that
        /// cmbHSNChapter_SelectedIndexChanged copies into txtHSNChapterDescription.
        /// </summary>
        private class StrStr
        {
            public StrStr(string sDispaly, string sValue)
            {
                Display = sDispaly;
                Value = sValue;
            }

            public override string ToString()
            {
                return Display;
            }

            public string Display { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Single-add mode: after a successful save or update the form closes with DialogResult.OK
        /// instead of resetting, and F2, F3, the context menu and double-click editing are ignored.
        /// </summary>
        private bool _bolAddOneRecordOnly;

        /// <summary>
        /// Both edit and delete rights come from IsAdminUser in the constructor; they gate the
        /// context menu, the F2/F3 keys, double-click loading and the Delete button in update mode.
        /// </summary>
        private bool _bolEditPrivilegeAvailable;
        private bool _bolDeletePrivilegeAvailable;

        /// <summary>
        /// Taken from the TaxMaster privilege; ResetFormInput uses it to decide whether the
        /// tax-rule panel is shown again after LoadUpdateData hid it.
        /// </summary>
        private bool _bolTaxMasterPrivilegeAvailable;

        /// <summary>
        /// Backing table for dgvRateConditions. It holds only the rules added in this session for
        /// the code being entered; SaveForm turns each row into one GSTTaxRule insert. Its column
        /// names match the grid columns' DataPropertyName values.
        /// </summary>
        private DataTable _dtRateConditions;

        /// <summary>
        /// Set by SaveForm, UpdateForm and DeleteRecord and cleared by ResetFormInput. In
        /// single-add mode the form closes straight after saving without a reset, so the value is
        /// still there for the caller; in normal mode the reset that follows a save clears it.
        /// </summary>
        private string _sLastProcessedID = string.Empty;

        #endregion variables

        #region constructor

        /// <summary>
        /// Opens in normal mode with an empty HSN / SAC input.
        /// </summary>
        public HSNSACMaster()
            : this(false, string.Empty)
        {
        }

        /// <summary>
        /// sDefaultHSNSACInput pre-fills the code box. Form_Shown keeps this value across the
        /// ResetFormInput call it makes.
        /// </summary>
        public HSNSACMaster(bool bolAddOneRecordOnly, string sDefaultHSNSACInput)
        {
            InitializeComponent();

            UserPrivilege cUP = Program.CurrentUser;
            // The whole entry group depends on TaxMaster, so a user without it can only browse the
            // listing.
            gbEntryForm.Enabled = cUP.GetPrivilege(UserPrivilege.PrivilegeEnum.TaxMaster);

            _bolTaxMasterPrivilegeAvailable = cUP.GetPrivilege(UserPrivilege.PrivilegeEnum.TaxMaster);

            tlpTaxRuleBase.Enabled = _bolTaxMasterPrivilegeAvailable;
            tlpTaxRuleBase.Visible = _bolTaxMasterPrivilegeAvailable;

            // Edit and delete use the same admin flag, which means they are always both granted or
            // both denied.
            _bolEditPrivilegeAvailable = cUP.IsAdminUser;
            _bolDeletePrivilegeAvailable = cUP.IsAdminUser;

            mnuMasterEdit.Enabled = _bolEditPrivilegeAvailable;
            mnuMasterEdit.Visible = _bolEditPrivilegeAvailable;

            mnuMasterDelete.Enabled = _bolDeletePrivilegeAvailable;
            mnuMasterDelete.Visible = _bolDeletePrivilegeAvailable;
            // The separator only shows when at least one of the items above it is visible, so
            // Refresh never sits under a lone divider.
            tssMasterSep1.Visible = _bolEditPrivilegeAvailable || _bolDeletePrivilegeAvailable;

            _bolAddOneRecordOnly = bolAddOneRecordOnly;

            // The list of bases depends on whether GST is enabled. ResetFormInput later selects
            // index 0 of this list as the default.
            cmbTaxBase.Items.AddRange(TaxCalculationBases.GetBases(CachedCompanySetting.Default.IsGSTEnabled));

            // The designer caption advertises F2 and F3. It is left as it is only when both rights
            // exist and the form is not in single-add mode; every other case swaps in a caption
            // without the keys the user cannot use.
            if (bolAddOneRecordOnly)
            {
                vdgvMasterListing.Caption = "HSN SAC Data";
                cmdClose.Text = "Cancel";
            }
            else
            {
                if (!_bolEditPrivilegeAvailable && !_bolDeletePrivilegeAvailable)
                {
                    vdgvMasterListing.Caption = "HSN SAC Data";
                }
                else
                {
                    if (!_bolEditPrivilegeAvailable)
                    {
                        vdgvMasterListing.Caption = "HSN SAC Data   [F3: Delete]";
                    }
                    else if (!_bolDeletePrivilegeAvailable)
                    {
                        vdgvMasterListing.Caption = "HSN SAC Data   [F2: Edit]";
                    }
                }
            }

            txtHSNCode.Text = sDefaultHSNSACInput;

            #region initializing data containers

            // Columns are declared in the designer and bound by DataPropertyName, so automatic
            // generation is turned off to avoid a second set of columns.
            dgvRateConditions.AutoGenerateColumns = false;
            _dtRateConditions = new DataTable();
            // Date and rate columns accept DBNull: an unset end date or a missing rate bound is
            // stored as null and later replaced in SaveForm.
            _dtRateConditions.Columns.Add("dteStart", typeof(DateTime));
            _dtRateConditions.Columns.Add("dteEnd", typeof(DateTime));
            _dtRateConditions.Columns.Add("dTaxPercent", typeof(double));
            _dtRateConditions.Columns.Add("vTaxBase", typeof(string));
            _dtRateConditions.Columns.Add("dRateStart", typeof(double));
            _dtRateConditions.Columns.Add("dRateEnd", typeof(double));
            dgvRateConditions.DataSource = _dtRateConditions;

            #endregion initializing data containers
        }

        #endregion constructor

        #region form events

        /// <summary>
        /// Sizing, the GST warning, the listing query and the chapter list are set up here. If
        /// anything fails, the entry controls and Save are disabled, so the form cannot write with
        /// incomplete lookups.
        /// </summary>
        private void Form_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                SetPreferenceStyle();

                // Reuses the size saved by Form_FormClosed, or otherwise takes 80 percent of the
                // parent, and then centres the form on the parent.
                Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
                Location = FormUtil.CenterParentLocation(this);

                if (!CachedCompanySetting.Default.IsGSTEnabled)
                {
                    lblTaxMasterDisableWarning.Text = "      GST application is currently disabled in application setting";
                    lblTaxMasterDisableWarning.Visible = true;
                }

                // The column aliases become grid headers, and LoadUpdateData reads cells by
                // position: 0 is the code, 1 the chapter, 2 the description.
                StringBuilder sbGridQuery = new StringBuilder();
                sbGridQuery.AppendLine("SELECT vHSNCode AS [HSN/SAC-Code],");
                sbGridQuery.AppendLine("       vChapterNo AS [Chapter-Code],");
                sbGridQuery.AppendLine("       vDescription AS Description");
                sbGridQuery.AppendLine("FROM HSNMaster");

                string sQuery = sbGridQuery.ToString();
                int[] rightAlignColIndex = new int[] { };
                // Index 2 is the Description column in the query above.
                int[] nonExportableCols = new int[] { 2 };
                vdgvMasterListing.InitVirtualData(DBH.GetSettingConnectionString(), sQuery, "HSN/SAC-Code", "HSN/SAC-Code", Program.CacheSize, rightAlignColIndex, nonExportableCols);

                // Without chapters, ValidateForm can never pass, so input is disabled up front.
                if (!InitChapterList())
                {
                    gbEntryForm.Enabled = false;
                    tlpTaxRuleBase.Enabled = false;
                    cmdSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                gbEntryForm.Enabled = false;
                tlpTaxRuleBase.Enabled = false;
                cmdSave.Enabled = false;

                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// ResetFormInput clears txtHSNCode along with everything else. The constructor's default
        /// input is saved before the reset and written back afterwards so it survives.
        /// </summary>
        private void Form_Shown(object sender, EventArgs e)
        {
            string sDefaultHSNSACInput = txtHSNCode.Text;
            ResetFormInput();
            txtHSNCode.Text = sDefaultHSNSACInput;
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts reach the form before the focused control.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                cmdClose_Click(sender, e);
            }
            else if (e.KeyCode == Keys.F2 && !_bolAddOneRecordOnly)
            {
                e.SuppressKeyPress = true;

                // F2 only loads a row when the form is not already in update mode, so a record
                // being edited is not silently replaced by another.
                if (cmdSave.Tag.ToString() != "Update")
                {
                    mnuMasterEdit.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F3 && !_bolAddOneRecordOnly)
            {
                e.SuppressKeyPress = true;
                mnuMasterDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                e.SuppressKeyPress = true;
                // Moving focus to Save first makes the current control lose focus, so its Leave
                // handling runs before the save. For example, txtHSNCode_Leave fills in the
                // chapter from the typed code.
                cmdSave.Focus();
                cmdSave.PerformClick();
            }
        }

        /// <summary>
        /// Asks for confirmation only in normal mode and only when a code has been typed; an empty
        /// form or single-add mode closes without asking.
        /// </summary>
        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (txtHSNCode.Text.Length != 0 && !_bolAddOneRecordOnly)
            {
                if (Msg.AskQuestion("Are you sure to close the form?") != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormUtil.SaveLastSizeNormalWindow(this);
        }

        #endregion form events

        #region properties

        /// <summary>
        /// Code last saved, updated or deleted; empty after a reset. See _sLastProcessedID.
        /// </summary>
        public string LastSavedID
        {
            get { return _sLastProcessedID; }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Fills cmbHSNChapter with one StrStr per GSTChapter row, ordered by chapter number.
        /// Returns false after showing an error when the table is empty or the query fails, and
        /// Form_Load then disables input.
        /// </summary>
        private bool InitChapterList()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Items cannot be changed while the combo is data-bound, so any binding is removed
                // before adding items by hand.
                cmbHSNChapter.DataSource = null;

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT vChapterNo,");
                sbQuery.AppendLine("       vDescription");
                sbQuery.AppendLine("FROM GSTChapter");
                sbQuery.AppendLine("ORDER BY vChapterNo;");

                string sQuery = sbQuery.ToString();
                using (DBH dbh = new DBH(true))
                {
                    DataTable dtBRecords = dbh.GetInitedDataTableObject(sQuery);

                    if (dtBRecords == null || dtBRecords.Rows.Count == 0)
                    {
                        Msg.ShowError("No HSN / SAC Chapter list available");
                        return false;
                    }

                    StrStr s;
                    for (int i = 0; i < dtBRecords.Rows.Count; i++)
                    {
                        s = new StrStr(dtBRecords.Rows[i]["vChapterNo"].ToString(),
                                       dtBRecords.Rows[i]["vDescription"].ToString());

                        cmbHSNChapter.Items.Add(s);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Called on load and again from the notifier's ThemeChanged handler. The chapter
        /// description gets the default font enlarged by 3 points (for example 8.25 becomes 11.25),
        /// and the GST warning gets a bold version.
        /// </summary>
        private void SetPreferenceStyle()
        {
            Font fontDefault = PreferenceSetting.Default.DefaultFont;
            Font = fontDefault;

            Font fontMedium = new Font(fontDefault.FontFamily, fontDefault.Size + 3f);
            txtHSNChapterDescription.Font = fontMedium;

            Font fontDefaultBold = new Font(fontDefault, FontStyle.Bold);
            lblTaxMasterDisableWarning.Font = fontDefaultBold;
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, which selects the offending control.
        /// Tax-rule checks are skipped whenever the rule panel is hidden or disabled, which is
        /// always the case in update mode.
        /// </summary>
        private bool ValidateForm()
        {
            if (txtHSNCode.Text.Length == 0)
            {
                Msg.ShowWarning("The HSN / SAC Code cannot be empty");
                txtHSNCode.Select();
                return false;
            }

            // Digits only; an empty string already failed the check above. For example, "8471"
            // passes and "84A1" fails.
            if (!Regex.IsMatch(txtHSNCode.Text, @"^[0-9]*$"))
            {
                Msg.ShowWarning("The HSN / SAC Code can only contain numbers");
                txtHSNCode.Select();
                return false;
            }

            if (cmbHSNChapter.Text.Length == 0)
            {
                Msg.ShowWarning("The Chapter Code for HSN / SAC must be selected");
                cmbHSNChapter.Select();
                return false;
            }

            // The code must begin with the selected chapter number. For example, code "847130"
            // with chapter "84" passes, but with chapter "85" it fails.
            if (!txtHSNCode.Text.StartsWith(cmbHSNChapter.Text))
            {
                Msg.ShowWarning("The Chapter Code for the entered HSN / SAC is incorrect");
                cmbHSNChapter.Select();
                return false;
            }

            if (!tlpTaxRuleBase.Visible || !tlpTaxRuleBase.Enabled)
                return true;

            // A visible grid means a rate condition other than Not Applicable is chosen, so the
            // rules must come from the grid and at least one must have been added. The single-rule
            // inputs are only checked in the else branch.
            if (dgvRateConditions.Visible)
            {
                if (_dtRateConditions.Rows.Count == 0)
                {
                    Msg.ShowWarning("You must add atleast one tax rule if the rate condition is " + cmbRateCondition.Text);
                    cmbRateCondition.Select();
                    return false;
                }
            }
            else
            {
                // Mirrors the checks in cmdAddTaxRule_Click for the one rule built straight from
                // the inputs. The end date only counts when the checkbox has made it visible.
                if (dtpEndDate.Visible &&
                    (dtpEndDate.Value < dtpStartDate.Value))
                {
                    Msg.ShowWarning("Rule end date cannot be earlier than rule start date");
                    dtpEndDate.Select();
                    return false;
                }

                if (cmbTaxBase.SelectedIndex < 0)
                {
                    Msg.ShowWarning("Tax base must be selected");
                    cmbTaxBase.Select();
                    return false;
                }

                RateCondition rc = (RateCondition)cmbRateCondition.SelectedIndex;

                if (rc == RateCondition.GreaterThanOrEqualTo ||
                    rc == RateCondition.LessThanOrEqualTo)
                {
                    if (numRate1.Value <= 0)
                    {
                        Msg.ShowWarning("Rate cannot be zero or negative");
                        numRate1.Select();
                        return false;
                    }
                }

                if (rc == RateCondition.Between &&
                    numRate1.Value >= numRate2.Value)
                {
                    Msg.ShowWarning("Second rate must be greater than first rate");
                    numRate2.Select();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Inserts the master row, then adds tax rules when the rule panel is usable. The rules
        /// come from either the collected grid rows or the single set of inputs. Returns false on
        /// failed validation, on a No or Cancel answer, or on any database error; a duplicate code
        /// gets its own message.
        /// </summary>
        private bool SaveForm()
        {
            try
            {
                if (!ValidateForm())
                {
                    return false;
                }

                if (tlpTaxRuleBase.Visible)
                {
                    // The confirmation text depends on whether rules will be saved along with the
                    // master row.
                    if (Msg.AskQuestion("Are you sure to save new HSN / SAC master along with its Tax rule?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
                else
                {
                    if (Msg.AskQuestion("Are you sure to save the new HSN / SAC master?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("INSERT INTO HSNMaster");
                sbQuery.AppendLine("(vHSNCode,");
                sbQuery.AppendLine(" vChapterNo,");
                sbQuery.AppendLine(" vDescription");
                sbQuery.AppendLine(")");
                sbQuery.AppendLine("VALUES");
                sbQuery.AppendLine("(@vHSNCode,");
                sbQuery.AppendLine(" @vChapterNo,");
                sbQuery.AppendLine(" @vDescription");
                sbQuery.AppendLine(");");

                string sQuery = sbQuery.ToString();
                SqlCommand cmdBaseHSNCode = new SqlCommand(sQuery);

                cmdBaseHSNCode.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = txtHSNCode.Text;
                cmdBaseHSNCode.Parameters.Add("@vChapterNo", SqlDbType.NVarChar, 10).Value = cmbHSNChapter.Text;
                cmdBaseHSNCode.Parameters.Add("@vDescription", SqlDbType.NVarChar).Value = txtHSNDescription.Text;

                // With no usable rule panel only the master row is written, as a single command
                // outside a transaction.
                if (!tlpTaxRuleBase.Visible || !tlpTaxRuleBase.Enabled)
                {
                    using (DBH dbh = new DBH(true))
                    {
                        dbh.ExecuteNonQuery(cmdBaseHSNCode, true);
                        _sLastProcessedID = txtHSNCode.Text;
                        return true;
                    }
                }

                // The builder is cleared and reused for the rule insert; all rule commands share
                // this text and only their parameters differ.
                sbQuery.Length = 0;
                sbQuery.AppendLine("INSERT INTO GSTTaxRule");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine(" vHSNCode,");
                sbQuery.AppendLine(" dTaxPercent,");
                sbQuery.AppendLine(" dteRuleStart,");
                sbQuery.AppendLine(" dteRuleEnd,");
                sbQuery.AppendLine(" dRatePUStart,");
                sbQuery.AppendLine(" dRatePUEnd,");
                sbQuery.AppendLine(" vBasedOn");
                sbQuery.AppendLine(")");
                sbQuery.AppendLine("VALUES");
                sbQuery.AppendLine("(");
                sbQuery.AppendLine(" @vHSNCode,");
                sbQuery.AppendLine(" @dTaxPercent,");
                sbQuery.AppendLine(" @dteRuleStart,");
                sbQuery.AppendLine(" @dteRuleEnd,");
                sbQuery.AppendLine(" @dRatePUStart,");
                sbQuery.AppendLine(" @dRatePUEnd,");
                sbQuery.AppendLine(" @vBasedOn");
                sbQuery.AppendLine(");");

                sQuery = sbQuery.ToString();

                SqlCommand[] sqlCmds;

                // Grid path: slot 0 holds the master insert and slots 1..n hold one rule insert
                // per collected row, all run in one transaction. With three collected rows the
                // array has four commands.
                if (dgvRateConditions.Visible)
                {
                    sqlCmds = new SqlCommand[_dtRateConditions.Rows.Count + 1];
                    sqlCmds[0] = cmdBaseHSNCode;

                    for (int i = 0; i < _dtRateConditions.Rows.Count; i++)
                    {
                        SqlCommand newTaxRuleCmd = new SqlCommand(sQuery);

                        newTaxRuleCmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = txtHSNCode.Text;
                        newTaxRuleCmd.Parameters.Add("@dTaxPercent", SqlDbType.Float).Value = _dtRateConditions.Rows[i]["dTaxPercent"];
                        // A DBNull cell gives an empty string from ToString, so empty date cells
                        // get the fixed end-date string and empty rate cells get the large
                        // negative or positive constant. For example, a ">= 500" row has a null
                        // rate end and is written as start 500 and end 999999999999999.
                        newTaxRuleCmd.Parameters.Add("@dteRuleStart", SqlDbType.Date).Value = MyCore.GetObjectIf(_dtRateConditions.Rows[i]["dteStart"].ToString().Length > 0, _dtRateConditions.Rows[i]["dteStart"], "9999-12-31");
                        newTaxRuleCmd.Parameters.Add("@dteRuleEnd", SqlDbType.Date).Value = MyCore.GetObjectIf(_dtRateConditions.Rows[i]["dteEnd"].ToString().Length > 0, _dtRateConditions.Rows[i]["dteEnd"], "9999-12-31");
                        newTaxRuleCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20).Value = _dtRateConditions.Rows[i]["vTaxBase"];
                        newTaxRuleCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = MyCore.GetObjectIf(_dtRateConditions.Rows[i]["dRateStart"].ToString().Length > 0, _dtRateConditions.Rows[i]["dRateStart"], -999999999999999d);
                        newTaxRuleCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = MyCore.GetObjectIf(_dtRateConditions.Rows[i]["dRateEnd"].ToString().Length > 0, _dtRateConditions.Rows[i]["dRateEnd"], 999999999999999d);

                        sqlCmds[i + 1] = newTaxRuleCmd;
                    }
                }
                else
                {
                    // Single-rule path: the rate condition decides which bounds come from the
                    // inputs and which get the constants.
                    SqlCommand newTaxRuleCmd = new SqlCommand(sQuery);

                    newTaxRuleCmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = txtHSNCode.Text;
                    newTaxRuleCmd.Parameters.Add("@dTaxPercent", SqlDbType.Float).Value = numTaxPercent.Value;
                    newTaxRuleCmd.Parameters.Add("@dteRuleStart", SqlDbType.Date).Value = dtpStartDate.Value;
                    newTaxRuleCmd.Parameters.Add("@dteRuleEnd", SqlDbType.Date).Value = MyCore.GetObjectIf(dtpEndDate.Visible, dtpEndDate.Value, "9999-12-31");
                    newTaxRuleCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20).Value = cmbTaxBase.Text;

                    RateCondition rc = (RateCondition)cmbRateCondition.SelectedIndex;

                    // For example, Between 100 and 500 is written as start 100 and end 500; ">=
                    // 100" as 100 and the positive constant; "<= 100" as the negative constant and
                    // 100. Not Applicable writes both constants.
                    if (rc == RateCondition.GreaterThanOrEqualTo)
                    {
                        newTaxRuleCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = numRate1.Value;
                        newTaxRuleCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = 999999999999999d;
                    }
                    else if (rc == RateCondition.LessThanOrEqualTo)
                    {
                        newTaxRuleCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = -999999999999999d;
                        newTaxRuleCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = numRate1.Value;
                    }
                    else if (rc == RateCondition.Between)
                    {
                        newTaxRuleCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = numRate1.Value;
                        newTaxRuleCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = numRate2.Value;
                    }
                    else
                    {
                        newTaxRuleCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = -999999999999999d;
                        newTaxRuleCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = 999999999999999d;
                    }

                    // The master row is first in the array, so it is inserted before the rule that
                    // carries the same code.
                    sqlCmds = new SqlCommand[] { cmdBaseHSNCode, newTaxRuleCmd };
                }

                using (DBH dbh = new DBH(true))
                {
                    // Both paths end here, so the master row and its rules are committed together
                    // or not at all.
                    dbh.ExecuteNonQueriesInTransaction(sqlCmds, true);
                    _sLastProcessedID = txtHSNCode.Text;
                    return true;
                }
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                Msg.ShowError("The HSN / SAC Code " + txtHSNCode.Text + " is already exist");
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        /// <summary>
        /// Updates only the chapter and description of an existing row, keyed by the code. The code
        /// cannot be edited in update mode, and tax rules are not touched because LoadUpdateData
        /// hides the rule panel, which also makes ValidateForm skip the rule checks.
        /// </summary>
        private bool UpdateForm()
        {
            try
            {
                if (!ValidateForm())
                {
                    return false;
                }

                if (Msg.AskQuestion("Are you sure to update the HSN / SAC master?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return false;
                }

                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine("UPDATE HSNMaster");
                sbQuery.AppendLine("  SET");
                sbQuery.AppendLine("      vChapterNo = @vChapterNo,");
                sbQuery.AppendLine("      vDescription = @vDescription");
                sbQuery.AppendLine("WHERE(vHSNCode = @vHSNCode);");

                string sQuery = sbQuery.ToString();
                SqlCommand cmdHSN = new SqlCommand(sQuery);

                cmdHSN.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = txtHSNCode.Text;
                cmdHSN.Parameters.Add("@vChapterNo", SqlDbType.NVarChar, 10).Value = cmbHSNChapter.Text;
                cmdHSN.Parameters.Add("@vDescription", SqlDbType.NVarChar).Value = txtHSNDescription.Text;

                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQuery(cmdHSN, true);
                    _sLastProcessedID = txtHSNCode.Text;
                    return true;
                }
            }
            catch (DBLibPrimaryIndexUniqueIndexViolation)
            {
                Msg.ShowError("The HSN / SAC Code " + txtHSNCode.Text + " is already exist");
                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        /// <summary>
        /// Copies the current grid row into the form and switches to update mode. It sets
        /// cmdSave.Tag to "Update" (read by cmdSave_Click and Form_KeyDown) and cmdClose.Text to
        /// "Cancel" (read by cmdClose_Click). Does nothing when no row is current.
        /// </summary>
        private void LoadUpdateData()
        {
            try
            {
                string sCode = vdgvMasterListing.GetCurrentRowCellText(0);

                if (sCode.Length == 0)
                {
                    return;
                }

                // The listing is frozen while a record is being edited; ResetFormInput unfreezes
                // it.
                vdgvMasterListing.Freeze();

                txtHSNCode.Text = sCode;
                txtHSNCode.ReadOnly = true;
                txtHSNDescription.Text = vdgvMasterListing.GetCurrentRowCellText(2);

                string sChapterCode = vdgvMasterListing.GetCurrentRowCellText(1);
                // FindStringExact matches on StrStr.Display. Setting the index raises
                // SelectedIndexChanged, which shows the chapter description; a chapter that is not
                // found gives -1 and clears the selection.
                cmbHSNChapter.SelectedIndex = cmbHSNChapter.FindStringExact(sChapterCode);

                tlpTaxRuleBase.Enabled = false;
                tlpTaxRuleBase.Visible = false;

                cmdDelete.Visible = _bolDeletePrivilegeAvailable;
                cmdDelete.Enabled = _bolDeletePrivilegeAvailable;

                cmdClose.Text = "Cancel";
                cmdSave.Tag = "Update";

                txtHSNDescription.Select();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Puts the form back into save mode with empty inputs. It is the common end point after
        /// save, update, delete, Cancel and the first Shown event, and it reverses everything
        /// LoadUpdateData changed.
        /// </summary>
        private void ResetFormInput()
        {
            _sLastProcessedID = string.Empty;

            txtHSNCode.Text = "";
            txtHSNCode.ReadOnly = false;
            txtHSNDescription.Text = "";

            cmbHSNChapter.SelectedIndex = -1;
            txtHSNChapterDescription.Text = "";

            dtpStartDate.Value = DateTime.Today;

            chkSetEndDate.Checked = false;
            lblDateEnd.Visible = false;
            dtpEndDate.Value = DateTime.Today;
            dtpEndDate.Visible = false;

            numTaxPercent.Text = "0.00";
            cmbTaxBase.SelectedIndex = 0;

            // Index 0 is Not Applicable, and its SelectedIndexChanged hides the rate inputs and
            // the rule grid.
            cmbRateCondition.SelectedIndex = 0;
            _dtRateConditions.Rows.Clear();
            // AcceptChanges after Clear leaves no pending row state, so the table starts empty for
            // the next code.
            _dtRateConditions.AcceptChanges();

            numRate1.Text = "0.00";
            numRate2.Text = "0.00";

            // Brings the rule panel back after update mode hid it, but only for users with the
            // TaxMaster privilege.
            tlpTaxRuleBase.Enabled = _bolTaxMasterPrivilegeAvailable;
            tlpTaxRuleBase.Visible = _bolTaxMasterPrivilegeAvailable;

            cmdDelete.Visible = false;

            cmdClose.Text = "Close";
            cmdSave.Tag = "Save";

            vdgvMasterListing.Unfreeze();
            txtHSNCode.Select();
        }

        /// <summary>
        /// Asks first, then deletes the master row by code. A foreign-key violation is turned into
        /// a message that names the tables still using the code when they can be resolved; other
        /// errors are shown and logged. Returns true only when the delete ran.
        /// </summary>
        private bool DeleteRecord(string sHSNCode)
        {
            if (Msg.AskQuestion("Are you sure to delete the selected HSN / SAC code?") != DialogResult.Yes)
            {
                return false;
            }

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "DELETE FROM HSNMaster WHERE vHSNCode = @vHSNCode;";
                cmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = sHSNCode;

                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQuery(cmd, true);
                    Msg.ShowInfo("The HSN / SAC Code is deleted successfully");
                    _sLastProcessedID = sHSNCode;
                    return true;
                }
            }
            catch (DBLibForeignKeyViolation fkEx)
            {
                string sTables = DBH.GetReferenceViolationUserFriendlyTableNames(fkEx.InnerException.Message, "HSNMaster", string.Empty);

                StringBuilder sb = new StringBuilder("Cannot delete the HSN / SAC Code when it is in use");

                if (sTables.Length > 0)
                {
                    sb.AppendLine();
                    sb.AppendLine();
                    sb.Append("You may check ");
                    sb.AppendLine(sTables);
                }

                Msg.ShowError(sb.ToString());
                StringBuilder sbLog = new StringBuilder(sb.ToString());

                if (fkEx.InnerException != null)
                {
                    sbLog.AppendLine();
                    sbLog.AppendLine(fkEx.InnerException.Message);
                }

                Program.LogEvent(sbLog.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sb = new StringBuilder(ex.Message);

                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                return false;
            }
        }

        /// <summary>
        /// Shared KeyDown handler for the tax-rule inputs: Enter moves to the next usable control
        /// instead of the default key behaviour.
        /// </summary>
        private void FocusNextTaxRuleControlOnEnterPress(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            e.SuppressKeyPress = true;
            FocusNextTaxRuleControlOnEnterPress(sender as Control);
        }

        /// <summary>
        /// Walks the tab order inside tlpTaxRuleBase from ctrlStart and selects the first control
        /// that can take focus. Hidden or disabled controls, such as the end-date picker while its
        /// checkbox is clear, are skipped; after the last one, focus goes to Save.
        /// </summary>
        private void FocusNextTaxRuleControlOnEnterPress(Control ctrlStart)
        {
            Control ctrl = tlpTaxRuleBase.GetNextControl(ctrlStart, true);
            bool bolNextFocused = false;

            while (ctrl != null)
            {
                if (ctrl.CanSelect)
                {
                    ctrl.Select();
                    bolNextFocused = true;
                    break;
                }

                ctrl = tlpTaxRuleBase.GetNextControl(ctrl, true);
            }

            if (!bolNextFocused)
            {
                cmdSave.Focus();
            }
        }

        #endregion methods

        #region control events

        /// <summary>
        /// "Cancel" in normal mode means update mode, so it only resets the form. In single-add
        /// mode the text is also "Cancel", but the form closes with DialogResult.Cancel instead.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            if (cmdClose.Text == "Cancel" && !_bolAddOneRecordOnly)
            {
                ResetFormInput();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// The Tag chooses between insert and update. After success, single-add mode closes with OK
        /// and normal mode resets and reloads the listing.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (cmdSave.Tag.Equals("Save"))
            {
                if (!SaveForm())
                {
                    return;
                }

                if (_bolAddOneRecordOnly)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    ResetFormInput();
                    vdgvMasterListing.RefreshGridData();

                    Msg.ShowInfo("The HSN / SAC Code is saved successfully");
                }
            }
            else
            {
                if (!UpdateForm())
                {
                    return;
                }

                if (_bolAddOneRecordOnly)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    ResetFormInput();
                    vdgvMasterListing.RefreshGridData();

                    Msg.ShowInfo("The HSN / SAC Code is updated successfully");
                }
            }
        }

        private void txtHSNCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                txtHSNDescription.Select();
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                vdgvMasterListing.Focus();
            }
        }

        /// <summary>
        /// Shows the typed code in the window title, for example "HSN / SAC Master - 8471", and
        /// goes back to the plain title when the box is empty.
        /// </summary>
        private void txtHSNCode_TextChanged(object sender, EventArgs e)
        {
            if (txtHSNCode.Text.Length > 0)
            {
                Text = "HSN / SAC Master - " + txtHSNCode.Text;
            }
            else
            {
                Text = "HSN / SAC Master";
            }
        }

        /// <summary>
        /// Picks the chapter from the first two characters of the code. For example, "8471" looks
        /// up "84". Fewer than two characters, or no matching chapter, leaves nothing selected.
        /// </summary>
        private void txtHSNCode_Leave(object sender, EventArgs e)
        {
            if (txtHSNCode.Text.Length < 2)
            {
                cmbHSNChapter.SelectedIndex = -1;
                return;
            }

            string sChapterCode = txtHSNCode.Text.Substring(0, 2);
            cmbHSNChapter.SelectedIndex = cmbHSNChapter.FindStringExact(sChapterCode);
        }

        /// <summary>
        /// The description is multiline, so one Enter adds a line. Only an Enter pressed when the
        /// text already ends in a line break, that is the second Enter in a row, moves on to the
        /// chapter combo.
        /// </summary>
        private void txtHSNDescription_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txtHSNDescription.Text.EndsWith("\r\n"))
            {
                e.SuppressKeyPress = true;
                cmbHSNChapter.Focus();
            }
        }

        /// <summary>
        /// Deletes the code shown in the form (reached in update mode) and resets on success.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (txtHSNCode.TextLength == 0)
            {
                return;
            }

            if (DeleteRecord(txtHSNCode.Text))
            {
                ResetFormInput();
                vdgvMasterListing.RefreshGridData();
            }
        }

        /// <summary>
        /// Wired to the notifier's ThemeChanged event, so a preference change re-applies the fonts.
        /// </summary>
        private void preferenceChangeNotifier_FontChanged(object sender, EventArgs e)
        {
            SetPreferenceStyle();
        }

        private void cmbHSNChapter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;

                // The start-date picker cannot be selected while the rule panel is hidden or
                // disabled, for example in update mode, so Enter then goes to Save.
                if (dtpStartDate.CanSelect)
                {
                    dtpStartDate.Select();
                }
                else
                {
                    cmdSave.Focus();
                }
            }
        }

        private void cmbHSNChapter_SelectedIndexChanged(object sender, EventArgs e)
        {
            StrStr s = cmbHSNChapter.SelectedItem as StrStr;

            if (s == null)
            {
                txtHSNChapterDescription.Text = "Please choose a chapter to see its description";
            }
            else
            {
                txtHSNChapterDescription.Text = s.Value;
            }
        }

        private void mnuMasterEdit_Click(object sender, EventArgs e)
        {
            if (_bolAddOneRecordOnly || !_bolEditPrivilegeAvailable)
            {
                return;
            }

            LoadUpdateData();
        }

        /// <summary>
        /// Deletes the code in the current listing row, not the one in the form, and reloads the
        /// listing on success.
        /// </summary>
        private void mnuMasterDelete_Click(object sender, EventArgs e)
        {
            if (_bolAddOneRecordOnly || !_bolDeletePrivilegeAvailable)
            {
                return;
            }

            string sSelID = vdgvMasterListing.GetCurrentRowCellText(0);

            if (sSelID.Length == 0)
            {
                return;
            }

            if (DeleteRecord(sSelID))
            {
                vdgvMasterListing.RefreshGridData();
            }
        }

        private void mnuMasterRefresh_Click(object sender, EventArgs e)
        {
            vdgvMasterListing.RefreshGridData();
        }

        private void vdgvMasterListing_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (_bolAddOneRecordOnly || !_bolEditPrivilegeAvailable)
            {
                return;
            }

            // Loads without asking when the form is empty; otherwise the typed input would be
            // overwritten, so it asks first.
            if (txtHSNCode.Text.Length == 0 ||
                Msg.AskQuestion("Are you sure to load the selected data for update?") == DialogResult.Yes)
            {
                LoadUpdateData();
            }
        }

        private void chkSetEndDate_CheckedChanged(object sender, EventArgs e)
        {
            lblDateEnd.Visible = chkSetEndDate.Checked;
            dtpEndDate.Visible = chkSetEndDate.Checked;
        }

        /// <summary>
        /// Shows the rate inputs, rule grid and note for any real condition: one rate box for &gt;=
        /// and &lt;=, two rate boxes with "and" for Between. Not Applicable, or no selection, hides
        /// them all. The grid's visibility is what ValidateForm and SaveForm test to choose between
        /// grid rules and the single rule.
        /// </summary>
        private void cmbRateCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            RateCondition rc = (RateCondition)cmbRateCondition.SelectedIndex;

            if (rc == RateCondition.GreaterThanOrEqualTo ||
                rc == RateCondition.LessThanOrEqualTo)
            {
                panRateConditionInput.Visible = true;
                dgvRateConditions.Visible = true;
                numRate1.Visible = true;
                lblRateAnd.Visible = false;
                numRate2.Visible = false;
                lblRateNote.Visible = true;
            }
            else if (rc == RateCondition.Between)
            {
                panRateConditionInput.Visible = true;
                dgvRateConditions.Visible = true;
                numRate1.Visible = true;
                lblRateAnd.Visible = true;
                numRate2.Visible = true;
                lblRateNote.Visible = true;
            }
            else
            {
                panRateConditionInput.Visible = false;
                dgvRateConditions.Visible = false;
                numRate1.Visible = false;
                lblRateAnd.Visible = false;
                numRate2.Visible = false;
                lblRateNote.Visible = false;
            }
        }

        /// <summary>
        /// Checks the current rule inputs and adds them as one row to _dtRateConditions, refusing
        /// an exact duplicate. Dates, tax percent and base are kept so related rules are quick to
        /// enter; only the rate boxes are cleared.
        /// </summary>
        private void cmdAddTaxRule_Click(object sender, EventArgs e)
        {
            DateTime dteStart = dtpStartDate.ValueASDateOnly;
            DateTime dteEnd;
            double dTax = numTaxPercent.Value;
            string sTaxBase = cmbTaxBase.Text;

            if (dtpEndDate.Visible &&
                (dtpEndDate.Value < dtpStartDate.Value))
            {
                Msg.ShowWarning("Rule end date cannot be earlier than rule start date");
                dtpEndDate.Select();
                return;
            }

            if (cmbTaxBase.SelectedIndex < 0)
            {
                Msg.ShowWarning("Tax base must be selected");
                cmbTaxBase.Select();
                return;
            }

            RateCondition rc = (RateCondition)cmbRateCondition.SelectedIndex;

            if (rc == RateCondition.GreaterThanOrEqualTo ||
                rc == RateCondition.LessThanOrEqualTo)
            {
                if (numRate1.Value <= 0)
                {
                    Msg.ShowWarning("Rate cannot be zero or negative");
                    numRate1.Select();
                    return;
                }
            }

            if (rc == RateCondition.Between && numRate1.Value >= numRate2.Value)
            {
                Msg.ShowWarning("Second rate must be greater than first rate");
                numRate2.Select();
                return;
            }

            DataRow row = _dtRateConditions.NewRow();
            row["dteStart"] = dteStart;

            StringBuilder sb = new StringBuilder();
            // Builds a DataTable.Select filter that matches every column of the new row, using IS
            // NULL wherever the row stores DBNull, so any existing row with the same values counts
            // as a duplicate.
            sb.AppendFormat("dteStart = #{0}# ", DateUtil.GetSQLFormattedDate(dteStart));

            if (chkSetEndDate.Checked)
            {
                dteEnd = dtpEndDate.Value;
                sb.AppendFormat("AND dteEnd = #{0}# ", DateUtil.GetSQLFormattedDate(dteEnd));
                row["dteEnd"] = dteEnd;
            }
            else
            {
                sb.Append("AND dteEnd IS NULL ");
                row["dteEnd"] = DBNull.Value;
            }

            sb.AppendFormat("AND dTaxPercent = {0} ", dTax);
            row["dTaxPercent"] = dTax;

            // Doubling single quotes keeps a base name that contains an apostrophe from breaking
            // the filter's string literal.
            sb.AppendFormat("AND vTaxBase = '{0}' ", sTaxBase.Replace("'", "''"));
            row["vTaxBase"] = sTaxBase;

            // Only the bound a condition uses is stored; for example, "<= 200" stores a null start
            // and an end of 200. SaveForm later fills the null bound with its constant.
            if (rc == RateCondition.GreaterThanOrEqualTo)
            {
                sb.AppendFormat("AND dRateStart = {0} AND dRateEnd IS NULL ", numRate1.Value);
                row["dRateStart"] = numRate1.Value;
                row["dRateEnd"] = DBNull.Value;
            }
            else if (rc == RateCondition.LessThanOrEqualTo)
            {
                sb.AppendFormat("AND dRateStart IS NULL AND dRateEnd = {0} ", numRate1.Value);
                row["dRateStart"] = DBNull.Value;
                row["dRateEnd"] = numRate1.Value;
            }
            else if (rc == RateCondition.Between)
            {
                sb.AppendFormat("AND dRateStart = {0} AND dRateEnd = {1} ", numRate1.Value, numRate2.Value);
                row["dRateStart"] = numRate1.Value;
                row["dRateEnd"] = numRate2.Value;
            }
            else
            {
                sb.Append("AND dRateStart IS NULL AND dRateEnd IS NULL ");
                row["dRateStart"] = DBNull.Value;
                row["dRateEnd"] = DBNull.Value;
            }

            string sQuery = sb.ToString();

            if (_dtRateConditions.Select(sQuery).Length > 0)
            {
                Msg.ShowWarning("A tax rule with same details is already added");
                return;
            }

            _dtRateConditions.Rows.Add(row);
            _dtRateConditions.AcceptChanges();

            numRate1.Text = "0.00";
            numRate2.Text = "0.00";

            // On the first rule the default answer is Yes (add more); once two or more rules exist
            // it becomes No, which moves focus to Save.
            MessageBoxDefaultButton msgBoxDefaultBtn = _dtRateConditions.Rows.Count > 1 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1;

            if (Msg.AskQuestion("Add more rule for the same HSN / SAC?", MessageBoxButtons.YesNo, msgBoxDefaultBtn) == DialogResult.Yes)
            {
                numTaxPercent.Select();
            }
            else
            {
                cmdSave.Focus();
            }
        }

        /// <summary>
        /// Delete removes the selected rule after confirmation. Removing the bound grid row deletes
        /// the matching DataRow, and AcceptChanges removes it from the table so Rows.Count, which
        /// ValidateForm checks, drops at once.
        /// </summary>
        private void dgvRateConditions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && dgvRateConditions.SelectedRows.Count > 0)
            {
                if (Msg.AskQuestion("Are you sure to delete the selected rule from the list?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    dgvRateConditions.Rows.Remove(dgvRateConditions.SelectedRows[0]);
                    _dtRateConditions.AcceptChanges();
                    numTaxPercent.Select();
                }
            }
        }

        #endregion control events

    }
}
