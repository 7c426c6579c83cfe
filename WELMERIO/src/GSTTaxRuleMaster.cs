/*
 * A Windows Forms window for keeping GST tax rules per HSN/SAC code in the GSTTaxRule table.
 * Picking a code in the vcmbHSNCode lookup lists that code's rules in vdgvRules. The entry group
 * builds a rule from dates, a tax percent, a tax base and a rate condition, and Save inserts or
 * updates it. Edit copies a listed row back into the entry group, and Delete removes a row by its
 * index. The state shared by these handlers lives in controls: txtRuleIndex decides insert or
 * update, the cmdClose caption decides close or clear, and the visibility of the end-date picker
 * and rate boxes decides what is saved. Open bounds are stored as sentinel values that the listing
 * query turns back into NULL, so a saved rule reloads as the same condition.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.DocTran;

namespace WELMERIO.Forms
{
    public class GSTTaxRuleMaster : FormExtended
    {
        # region Private Declaration

        /// <summary>
        /// Values must match the item order of cmbRateCondition, since SelectedIndex is cast
        /// straight to this enum when saving and when toggling the rate boxes.
        /// </summary>
        private enum RateCondition
        {
            NotApplicable = 0,
            GreaterThanOrEqualTo = 1,
            LessThanOrEqualTo = 2,
            Between = 3
        }

        # region [ Privilege ]
        /// <summary>
        /// Set once in the constructor from the admin flag. LoadUpdateData reads it again, so edit
        /// stays blocked even when it is reached by double-click or F2 rather than the menu.
        /// </summary>
        private bool _bolEditPrivilegeAvailable;
        /// <summary>
        /// Set once in the constructor and checked again inside mnuMasterDelete_Click, so the F3
        /// shortcut is held to the same rule as the menu item.
        /// </summary>
        private bool _bolDeletePrivilegeAvailable;
        # endregion

        # region [ Controls ]
        /// <summary>
        /// Owns panBottom, picHeader, pbLogo and mnuCtxMasterListing, which are created with it in
        /// InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private WELMERIO.Controls.Extended.PanelExtended picHeader;
        private System.Windows.Forms.GroupBox gbEntryForm;
        private WELMERIO.Controls.Extended.ButtonExtended cmdSave;
        /// <summary>
        /// Its caption doubles as the form's mode: "Close" when nothing is chosen or loaded,
        /// "Cancel" after a code is picked or a rule is loaded.
        /// </summary>
        private WELMERIO.Controls.Extended.ButtonExtended cmdClose;
        private WELMERIO.Controls.Extended.PanelExtended pbLogo;
        /// <summary>
        /// Form_FormClosing asks for confirmation only while this label is visible.
        /// </summary>
        private System.Windows.Forms.Label lblFormChangeInfo;
        private System.Windows.Forms.Label lblTaxMasterDisableWarning;
        private WELMERIO.Controls.Extended.PanelExtended panBottom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRateAnd;
        private WELMERIO.Controls.Extended.NumberBox numRate2;
        /// <summary>
        /// Holds the single bound for both GreaterThanOrEqualTo and LessThanOrEqualTo, and the
        /// lower bound for Between.
        /// </summary>
        private WELMERIO.Controls.Extended.NumberBox numRate1;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbRateCondition;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDateEnd;
        /// <summary>
        /// Its Visible property, set from chkSetEndDate, is what cmdSave_Click reads to decide
        /// whether a real end date is saved.
        /// </summary>
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpEndDate;
        private WELMERIO.Controls.Extended.CheckBoxExtended chkSetEndDate;
        private WELMERIO.Controls.Custom.DateTimeWriterPicker dtpStartDate;
        private System.Windows.Forms.Label label3;
        private WELMERIO.Controls.Extended.NumberBox numTaxPercent;
        private System.Windows.Forms.Label label2;
        private WELMERIO.Controls.Custom.VComboBox vcmbHSNCode;
        /// <summary>
        /// Its column positions come from the listing query in vcmbHSNCode_RowSelected and are read
        /// by index elsewhere.
        /// </summary>
        private WELMERIO.Controls.Custom.VDataGridView vdgvRules;
        private System.Windows.Forms.Label lblRateNote;
        private System.Windows.Forms.Label label4;
        private WELMERIO.Controls.Extended.ComboBoxExtended cmbTaxBase;
        /// <summary>
        /// Read-only. Empty means the next save inserts; a positive index means the next save
        /// updates that rule.
        /// </summary>
        private WELMERIO.Controls.Extended.TextBoxExtended txtRuleIndex;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ContextMenuStrip mnuCtxMasterListing;
        private System.Windows.Forms.ToolStripMenuItem mnuMasterEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuMasterDelete;
        private System.Windows.Forms.ToolStripSeparator tssMasterSep1;
        private System.Windows.Forms.ToolStripMenuItem mnuMasterRefresh;
        # endregion
        
        # endregion

        # region Constructor and Initializer

        public GSTTaxRuleMaster()
            : base()
        {
            this.InitializeComponent();

            // The current user is read once, so privileges stay fixed for the life of this form.
            UserPrivilege userPrivilege = Program.CurrentUser;

            // The entry group is disabled in the designer; only this privilege enables it.
            this.gbEntryForm.Enabled = userPrivilege.GetPrivilege(
                UserPrivilege.PrivilegeEnum.TaxMaster);

            // The lookup's insert button, which opens the HSN/SAC master, follows the same
            // TaxMaster privilege as the entry group.
            this.vcmbHSNCode.ButtonVisibleInsert = userPrivilege.GetPrivilege(
                UserPrivilege.PrivilegeEnum.TaxMaster);

            // Edit and delete depend only on the admin flag, not on TaxCreationModification, which
            // only enables the entry form.
            this._bolEditPrivilegeAvailable = userPrivilege.IsAdminUser;
            this._bolDeletePrivilegeAvailable = userPrivilege.IsAdminUser;

            // The menu items are disabled here, but the handlers also check the privilege fields,
            // so shortcuts that call PerformClick are covered too.
            this.mnuMasterEdit.Enabled = this._bolEditPrivilegeAvailable;
            this.mnuMasterDelete.Enabled = this._bolDeletePrivilegeAvailable;

            // Which bases are offered depends on the GST setting at the time the form is built.
            this.cmbTaxBase.Items.AddRange(TaxCalculationBases.GetBases(
                CachedCompanySetting.Default.IsGSTEnabled));
        }
        # endregion

        # region Helper Methods

        private void SetPreferenceStyle()
        {
            // The preference font is applied to the whole form, so child controls that keep the
            // ambient font follow it.
            Font f = PreferenceSetting.Default.DefaultFont;

            this.Font = f;

            // Builds a bold variant of the same family and size for the GST warning label only.
            Font fb = new Font(f, FontStyle.Bold);

            this.lblTaxMasterDisableWarning.Font = fb;
        }

        /// <summary>
        /// Moves focus to the next selectable control in the entry group's tab order, skipping
        /// hidden or disabled ones such as unused rate boxes. Past the last control, focus goes to
        /// Save.
        /// </summary>
        private void FocusNextControlOnEnterPressBasicEntryControls(Control ctrlStart)
        {
            Control ctrlNext = this.gbEntryForm.GetNextControl(ctrlStart, true);

            bool bolControlFound = false;

            // For example, from cmbRateCondition with Not Applicable chosen, numRate1 and numRate2
            // are hidden, so CanSelect is false for both. Labels are never selectable, so the loop
            // runs out and Save gets focus.
            while (ctrlNext != null)
            {
                if (ctrlNext.CanSelect)
                {
                    ctrlNext.Select();
                    bolControlFound = true;
                    break;
                }
                else
                    ctrlNext = this.gbEntryForm.GetNextControl(ctrlNext, true);
            }

            if (!bolControlFound)
            {
                this.cmdSave.Focus();
            }
        }

        private void ResetFormInput()
        {
            // Clearing the rule index makes the next save an INSERT.
            this.txtRuleIndex.Text = String.Empty;
            this.vcmbHSNCode.Text = String.Empty;
            this.dtpStartDate.Value = DateTime.Today;
            // Unchecking fires chkSetEndDate_CheckedChanged only when the value changes; the two
            // lines after it hide the end-date label and picker even when the box was already
            // unchecked.
            this.chkSetEndDate.Checked = false;
            this.lblDateEnd.Visible = false;
            this.dtpEndDate.Value = DateTime.Today;
            this.dtpEndDate.Visible = false;
            // "0.00" matches the designer's DefaultValueOnLeaveEmpty, so a reset box looks the
            // same as one left empty.
            this.numTaxPercent.Text = "0.00";
            // Selecting index 0 needs at least one tax base from the constructor and the rate
            // conditions from the designer; with an empty list this assignment throws.
            this.cmbTaxBase.SelectedIndex = 0;
            // Changing the index to 0 fires cmbRateCondition_SelectedIndexChanged, which hides
            // both rate boxes and the note.
            this.cmbRateCondition.SelectedIndex = 0;
            this.numRate1.Text = "0.00";
            this.numRate2.Text = "0.00";
            // Resets the mode back to "Close", so Escape and the Close button close the form
            // again.
            this.cmdClose.Text = "Close";

            this.vcmbHSNCode.Select();
        }

        /// <summary>
        /// Copies the current grid row into the entry form for editing. It needs the edit
        /// privilege, a rule index of at least 1 and a Yes answer; otherwise the form is left
        /// untouched.
        /// </summary>
        private void LoadUpdateData()
        {
            if (!this._bolEditPrivilegeAvailable)
                return;

            // Cell 0 is the Rule-Index column of the listing query.
            long lngRuleIndex = MyCore.GetLong(this.vdgvRules.GetCurrentRowCellText(0));

            // A missing row or an index below 1 leaves the form as it is.
            if (lngRuleIndex < 1)
                return;

            // Button2 is No, so pressing Enter at this prompt does not start an edit.
            if (Msg.AskQuestion("Are you sure to edit the selected rule?", MessageBoxButtons.YesNoCancel,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // The form is reset first so fields the row leaves empty, such as the end date and
            // rates, keep their defaults. The reset also sets the Close caption and focus, which
            // is why both are set again afterwards.
            this.ResetFormInput();

            this.txtRuleIndex.Text = lngRuleIndex.ToString();
            // Cell 6 is the HSN/SAC column. This assignment replaces the empty text left by the
            // reset.
            this.vcmbHSNCode.Text = this.vdgvRules.GetCurrentRowCellText(6);
            this.cmdClose.Text = "Cancel";

            string strTemp = this.vdgvRules.GetCurrentRowCellText(2);
            // Cell 2 holds Start-Date as dd/mm/yyyy text.
            this.dtpStartDate.Value = RUtility.GetValidDate(strTemp);
            strTemp = this.vdgvRules.GetCurrentRowCellText(3);
            if (strTemp.Length > 0)
            {
                this.dtpEndDate.Value = RUtility.GetValidDate(strTemp);
                // Checking the box fires chkSetEndDate_CheckedChanged, which shows the picker.
                // That visibility is what makes cmdSave_Click write this date back instead of
                // 9999-12-31.
                this.chkSetEndDate.Checked = true;
            }
            // Cell 1 is copied as text; cmdSave_Click later reads the box's numeric Value.
            this.numTaxPercent.Text = this.vdgvRules.GetCurrentRowCellText(1);
            strTemp = this.vdgvRules.GetCurrentRowCellText(7);
            // Cell 7 is Tax-Base. FindStringExact looks for a whole-string match and returns -1
            // when none exists, for example for a base not offered under the current GST setting.
            int intIndex = this.cmbTaxBase.FindStringExact(strTemp);
            if (intIndex >= 0)
            {
                this.cmbTaxBase.SelectedIndex = intIndex;
            }
            else
            {
                // A stored tax base missing from the current list is appended and selected, so the
                // edit shows it and saves it back unchanged.
                this.cmbTaxBase.SelectedIndex = this.cmbTaxBase.Items.Add(strTemp);
            }
            string strRate1 = this.vdgvRules.GetCurrentRowCellText(4);
            string strRate2 = this.vdgvRules.GetCurrentRowCellText(5);

            // The condition is rebuilt from which rate cells are empty. The listing query turns
            // the ±999999999999999 sentinels into NULL, so an empty Start-Rate means no lower
            // bound and an empty End-Rate means no upper bound.
            if (strRate1.Length == 0 && strRate2.Length == 0)
            {
                // Index 0 hides both rate boxes through cmbRateCondition_SelectedIndexChanged, so
                // the zero rates left by the reset are not shown.
                this.cmbRateCondition.SelectedIndex = this.cmbRateCondition.SelectedIndex = (int)RateCondition.NotApplicable;
            }
            else if (strRate1.Length > 0 && strRate2.Length > 0)
            {
                // Index 3 makes both rate boxes visible. For example, cells 10 and 25 load as
                // Between with 10.00 and 25.00.
                this.cmbRateCondition.SelectedIndex = this.cmbRateCondition.SelectedIndex = (int)RateCondition.Between;

                this.numRate1.Text = MyCore.GetDouble(strRate1).ToString("0.00");
                this.numRate2.Text = MyCore.GetDouble(strRate2).ToString("0.00");
            }
            else if (strRate1.Length > 0)
            {
                // For example, Start-Rate 50 with an empty End-Rate loads as ">=" with numRate1
                // showing 50.00.
                this.cmbRateCondition.SelectedIndex = this.cmbRateCondition.SelectedIndex = (int)RateCondition.GreaterThanOrEqualTo;

                this.numRate1.Text = MyCore.GetDouble(strRate1).ToString("0.00");
            }
            else if (strRate2.Length > 0)
            {
                // For example, an empty Start-Rate with End-Rate 20 loads as "<=" with numRate1
                // showing 20.00.
                this.cmbRateCondition.SelectedIndex = this.cmbRateCondition.SelectedIndex = (int)RateCondition.LessThanOrEqualTo;

                // A less-than-or-equal bound is shown in numRate1 because only that box is visible
                // for single-bound conditions, and cmdSave_Click writes numRate1 to @dRatePUEnd
                // for this condition.
                this.numRate1.Text = MyCore.GetDouble(strRate2).ToString("0.00");
            }
            // Focus is set again because the reset moved it to the HSN lookup.
            this.dtpStartDate.Select();
        }
        #endregion

        # region Control Events
        private void Form_Load(object sender, EventArgs e)
        {
            this.SetPreferenceStyle();

            // The form takes its last size or 80 percent of its parent; StartPosition is Manual in
            // the designer, so the location set on the next line is the one used.
            this.Size = FormUtil.GetLastOrNPercentParentSize(this, 80);
            this.Location = FormUtil.CenterParentLocation(this);

            // The warning only informs the user. The tax-base list offered was already chosen from
            // the same setting in the constructor.
            if (!CachedCompanySetting.Default.IsGSTEnabled)
            {
                this.lblTaxMasterDisableWarning.Text = "      GST application is currently disabled in application setting";
                this.lblTaxMasterDisableWarning.Visible = true;
            }
            StringBuilder sbSQL = new StringBuilder();
            // The lookup lists every row of HSNMaster. Column 0, HSN/SAC-Code, is what
            // vcmbHSNCode_RowSelected copies into the box.
            sbSQL.AppendLine("SELECT vHSNCode AS [HSN/SAC-Code],");
            sbSQL.AppendLine("       vChapterNo AS [Chapter-Code],");
            sbSQL.AppendLine("       vDescription AS Description");
            sbSQL.AppendLine("FROM HSNMaster");

            string strSQL = sbSQL.ToString();

            this.vcmbHSNCode.InitVirtualDataQuery(DBH.GetSettingConnectionString(),
                strSQL, "HSN/SAC-Code", "HSN/SAC-Code", Program.CacheSize, new int[0], new int[] { 2 });
        }
        private void Form_Shown(object sender, EventArgs e)
        {
            // Shown follows Load and the constructor, so the tax-base items exist when
            // ResetFormInput selects index 0.
            this.ResetFormInput();
        }

        /// <summary>
        /// KeyPreview is on in the designer, so these keys reach the form before the focused
        /// control handles them.
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape goes through cmdClose, so it clears the entry form when the caption is
                // "Cancel" and closes the form otherwise.
                e.SuppressKeyPress = true;
                this.cmdClose.PerformClick();
            }
            else if (e.KeyCode == Keys.F2)
            {
                // Editing starts only when no rule is loaded; a loaded rule must be saved or
                // cancelled first.
                e.SuppressKeyPress = true;

                // Edit
                if (this.txtRuleIndex.TextLength == 0)
                    this.mnuMasterEdit.PerformClick();
            }
            else if (e.KeyCode == Keys.F3)
            {
                // mnuMasterDelete_Click re-checks the privilege and refuses while a rule is
                // loaded, so F3 needs no guard of its own.
                e.SuppressKeyPress = true;

                // Delete
                this.mnuMasterDelete.PerformClick();
            }
            else if (e.KeyCode == Keys.F10 || (e.KeyCode == Keys.S && e.Control))
            {
                // Focusing Save first takes focus off the control being edited, so its leave
                // handling runs before the values are read.
                e.SuppressKeyPress = true;
                this.cmdSave.Focus();
                this.cmdSave.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing asks for confirmation only while the unsaved-changes label is shown.
            if (this.lblFormChangeInfo.Visible)
            {
                // Any answer other than Yes cancels the close and the form stays open.
                if (Msg.AskQuestion("Are you sure to close the form without saving changes?") != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Only an empty code is rejected here; whatever text the lookup holds is saved as the
            // code.
            if (this.vcmbHSNCode.Text.Length == 0)
            {
                Msg.ShowWarning("Please choose the HSN / SAC Code to apply tax rule");
                this.vcmbHSNCode.Select();
                return;
            }

            // The end date is checked only while its picker is shown, that is, when an end date is
            // set.
            if (this.dtpEndDate.Visible && this.dtpEndDate.Value < this.dtpStartDate.Value)
            {
                Msg.ShowWarning("Rule end date cannot be earlier than rule start date");
                this.dtpEndDate.Select();
                return;
            }

            // SelectedIndex is -1 when no base is chosen.
            if (this.cmbTaxBase.SelectedIndex < 0)
            {
                Msg.ShowWarning("Tax base must be selected");
                this.cmbTaxBase.Select();
                return;
            }

            // An index of -1 casts to a value that matches none of the checks below, so it passes
            // validation and saves the full range in the final else.
            RateCondition rateCondition = (RateCondition)this.cmbRateCondition.SelectedIndex;

            if (rateCondition == RateCondition.GreaterThanOrEqualTo ||
                rateCondition == RateCondition.LessThanOrEqualTo)
            {
                // For example, "<= 0.00" or ">= -5.00" is refused. For "<=" the bound is also read
                // from numRate1.
                if (numRate1.Value <= 0)
                {
                    Msg.ShowWarning("Rate cannot be zero or negative");
                    this.numRate1.Select();
                    return;
                }
            }

            if (rateCondition == RateCondition.Between)
            {
                // Between needs a strictly increasing pair, so 10.00 and 10.00 is refused.
                if (numRate1.Value >= this.numRate2.Value)
                {
                    Msg.ShowWarning("Second rate must be greater than first rate");
                    this.numRate2.Select();
                    return;
                }
            }

            // An empty or non-positive rule index means a new rule; a positive one updates that
            // rule.
            long lngRuleIndex = MyCore.GetLong(this.txtRuleIndex.Text);

            // Button1 is Yes, so Enter confirms the save.
            if (lngRuleIndex < 1)
            {
                if (Msg.AskQuestion("Are you sure to save new rule for the selected HSN / SAC?",
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
            }
            else
            {
                if (Msg.AskQuestion("Are you sure to save changes to existing rule for the selected HSN / SAC?",
                    MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return;
            }

            // Both statements use the same parameter names, so the single parameter set below
            // serves either one.
            StringBuilder sbSQL = new StringBuilder();

            if (lngRuleIndex < 1)
            {
                sbSQL.AppendLine("INSERT INTO GSTTaxRule");
                sbSQL.AppendLine("(");
                sbSQL.AppendLine(" vHSNCode,");
                sbSQL.AppendLine(" dTaxPercent,");
                sbSQL.AppendLine(" dteRuleStart,");
                sbSQL.AppendLine(" dteRuleEnd,");
                sbSQL.AppendLine(" dRatePUStart,");
                sbSQL.AppendLine(" dRatePUEnd,");
                sbSQL.AppendLine(" vBasedOn");
                sbSQL.AppendLine(")");
                sbSQL.AppendLine("VALUES");
                sbSQL.AppendLine("(");
                sbSQL.AppendLine(" @vHSNCode,");
                sbSQL.AppendLine(" @dTaxPercent,");
                sbSQL.AppendLine(" @dteRuleStart,");
                sbSQL.AppendLine(" @dteRuleEnd,");
                sbSQL.AppendLine(" @dRatePUStart,");
                sbSQL.AppendLine(" @dRatePUEnd,");
                sbSQL.AppendLine(" @vBasedOn");
                sbSQL.AppendLine(");");
            }
            else
            {
                sbSQL.AppendLine("UPDATE GSTTaxRule");
                sbSQL.AppendLine("  SET");
                sbSQL.AppendLine("      vHSNCode = @vHSNCode,");
                sbSQL.AppendLine("      dTaxPercent = @dTaxPercent,");
                sbSQL.AppendLine("      dteRuleStart = @dteRuleStart,");
                sbSQL.AppendLine("      dteRuleEnd = @dteRuleEnd,");
                sbSQL.AppendLine("      dRatePUStart = @dRatePUStart,");
                sbSQL.AppendLine("      dRatePUEnd = @dRatePUEnd,");
                sbSQL.AppendLine("      vBasedOn = @vBasedOn");
                sbSQL.AppendLine("WHERE iRuleIndex = @iRuleIndex;");
            }

            // The command has no connection of its own; it is handed to DBH, which runs it.
            SqlCommand sqlCmd = new SqlCommand(sbSQL.ToString());
            // Values go in as parameters, so the code's text is never part of the SQL string. The
            // listing query, by contrast, embeds the code with quotes doubled.
            sqlCmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = this.vcmbHSNCode.Text;
            // NumberBox.Value is stored as Float; the listing shows it with the two-decimal format
            // added in vcmbHSNCode_RowSelected.
            sqlCmd.Parameters.Add("@dTaxPercent", SqlDbType.Float).Value = this.numTaxPercent.Value;
            sqlCmd.Parameters.Add("@dteRuleStart", SqlDbType.Date).Value = this.dtpStartDate.Value;
            // With no end date the rule is stored as ending on 9999-12-31. The listing query turns
            // that date back into NULL, so LoadUpdateData sees an empty End-Date and leaves the
            // end-date checkbox unchecked.
            sqlCmd.Parameters.Add("@dteRuleEnd", SqlDbType.Date).Value = MyCore.GetObjectIf(
                this.dtpEndDate.Visible, this.dtpEndDate.Value, "9999-12-31");
            // The base is stored as its display text, which LoadUpdateData matches back with
            // FindStringExact.
            sqlCmd.Parameters.Add("@vBasedOn", SqlDbType.NVarChar, 20).Value = this.cmbTaxBase.Text;
            // Single-bound conditions store the open side as a sentinel. For example, ">= 50.00"
            // is saved as 50.00 to 999999999999999.0, listed as Start-Rate 50.00 with End-Rate
            // empty, and read back as GreaterThanOrEqualTo. These literals must stay equal to the
            // ones in the listing query in vcmbHSNCode_RowSelected.
            if (rateCondition == RateCondition.GreaterThanOrEqualTo)
            {
                sqlCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = numRate1.Value;
                sqlCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = 999999999999999.0;
            }
            else if (rateCondition == RateCondition.LessThanOrEqualTo)
            {
                sqlCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = -999999999999999.0;
                // For example, "<= 20.00" is saved as -999999999999999.0 to 20.00 and lists with
                // Start-Rate empty and End-Rate 20.00.
                sqlCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = numRate1.Value;
            }
            else if (rateCondition == RateCondition.Between)
            {
                // Between is stored as entered, for example 10.00 to 25.00, so both rate cells are
                // filled in the listing.
                sqlCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = numRate1.Value;
                sqlCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = numRate2.Value;
            }
            else
            {
                // Not Applicable, and any index outside 1 to 3, stores the full range
                // -999999999999999.0 to 999999999999999.0, which lists as two empty rate cells.
                sqlCmd.Parameters.Add("@dRatePUStart", SqlDbType.Float).Value = -999999999999999.0;
                sqlCmd.Parameters.Add("@dRatePUEnd", SqlDbType.Float).Value = 999999999999999.0;
            }

            // For an update this is the row the WHERE clause matches.
            sqlCmd.Parameters.Add("@iRuleIndex", SqlDbType.BigInt).Value = lngRuleIndex;

            // If the write throws, the reset below is skipped, so the entered values stay on
            // screen for another attempt.
            try
            {
                // The using block disposes the DBH before the success message is shown.
                using (DBH dbh = new DBH(true))
                {
                    dbh.ExecuteNonQuery(sqlCmd, true);
                }

                Msg.ShowInfo("The tax rule is saved successfully");
                // Resetting clears the rule index so the next save inserts rather than overwriting
                // the rule just saved.
                this.ResetFormInput();
                // Refreshing after the reset lets the listing show the row just written.
                this.vdgvRules.RefreshGridData();
            }
            catch (Exception ex)
            {
                // The user sees only the outer message; the log below also records the inner one.
                Msg.ShowError(ex.Message);

                // The log entry holds the message and, when present, the inner exception's message
                // on the next line.
                StringBuilder sbErrorMessageStack = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorMessageStack.AppendLine();
                    sbErrorMessageStack.AppendLine(ex.InnerException.Message);
                }

                // Reflection supplies the method and class names, here cmdSave_Click and
                // GSTTaxRuleMaster, as the log's source.
                Program.LogEvent(sbErrorMessageStack.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        
        /// <summary>
        /// Runs when a row is picked in the HSN lookup: it copies the code, switches to Cancel mode
        /// and lists that code's rules in vdgvRules.
        /// </summary>
        private void vcmbHSNCode_RowSelected(object sender, Controls.Custom.VCBDGVRowSelectedEvent e)
        {
            // A selection with no row data leaves the form unchanged.
            if (e.SelectedRowData == null || e.SelectedRowData.Length == 0)
                return;

            // Column 0 of the lookup row is the HSN/SAC-Code column of the query built in
            // Form_Load.
            this.vcmbHSNCode.Text = e.SelectedRowData[0];
            // Once a code is chosen, Escape and the Close button clear the entry group rather than
            // closing the form.
            this.cmdClose.Text = "Cancel";

            // The first cell can still be empty, and then no listing query is built.
            if (this.vcmbHSNCode.Text.Length > 0)
            {
                StringBuilder sbSQL = new StringBuilder();
                // Column order here fixes the cell indexes used elsewhere: 0 Rule-Index, 1
                // Tax-Percent, 2 Start-Date, 3 End-Date, 4 Start-Rate, 5 End-Rate, 6 HSN/SAC, 7
                // Tax-Base. LoadUpdateData, mnuMasterDelete_Click and the column formats below
                // read by these positions.
                sbSQL.AppendLine("SELECT iRuleIndex AS [Rule-Index],");
                sbSQL.AppendLine("       dTaxPercent AS [Tax-Percent],");
                // Style 103 renders dates as dd/mm/yyyy text. LoadUpdateData parses that text back
                // with RUtility.GetValidDate, so changing the style changes what it receives.
                sbSQL.AppendLine("       CONVERT( NVARCHAR(10), dteRuleStart, 103) AS [Start-Date],");
                sbSQL.AppendLine("       CASE");
                sbSQL.AppendLine("           WHEN dteRuleEnd = '9999-12-31'");
                sbSQL.AppendLine("           THEN NULL");
                sbSQL.AppendLine("           ELSE CONVERT(NVARCHAR(10), dteRuleEnd, 103)");
                sbSQL.AppendLine("       END AS [End-Date],");
                sbSQL.AppendLine("       CASE");
                // The sentinels are below 2^53, so they are exact in a float column and this
                // equality matches the values cmdSave_Click writes.
                sbSQL.AppendLine("           WHEN dRatePUStart = -999999999999999.");
                sbSQL.AppendLine("           THEN NULL");
                sbSQL.AppendLine("           ELSE dRatePUStart");
                sbSQL.AppendLine("       END AS [Start-Rate],");
                sbSQL.AppendLine("       CASE");
                sbSQL.AppendLine("           WHEN dRatePUEnd = 999999999999999.");
                sbSQL.AppendLine("           THEN NULL");
                sbSQL.AppendLine("           ELSE dRatePUEnd");
                sbSQL.AppendLine("       END AS [End-Rate],");
                sbSQL.AppendLine("       vHSNCode AS [HSN/SAC],");
                sbSQL.AppendLine("       vBasedOn AS [Tax-Base]");
                sbSQL.AppendLine("FROM GSTTaxRule");
                // Single quotes in the code are doubled so the value stays within the N'...'
                // literal.
                sbSQL.AppendFormat("WHERE vHSNCode = N'{0}' \r\n", this.vcmbHSNCode.Text.Replace("'", "''"));
                string strSQL = sbSQL.ToString();

                // Rule-Index is passed as the key column of the virtual grid.
                this.vdgvRules.InitVirtualData(DBH.GetSettingConnectionString(),
                    strSQL, "Rule-Index", "Rule-Index", Program.CacheSize, new int[] { 6, 7 }, new int[0]);

                // Tax-Percent, Start-Rate and End-Rate are shown with two decimals; the indexes
                // follow the query's column order.
                this.vdgvRules.AddColumnFormat(1, "0.00");
                // Start-Rate and End-Rate are NULL for open bounds, and those show as empty cells
                // whatever format is applied.
                this.vdgvRules.AddColumnFormat(4, "0.00");
                this.vdgvRules.AddColumnFormat(5, "0.00");
            }

            // Focus moves on from the lookup, normally to the start date, since labels are
            // skipped.
            this.FocusNextControlOnEnterPressBasicEntryControls(this.vcmbHSNCode);
        }

        /// <summary>
        /// Opens the HSN/SAC master as a dialog, seeded with the lookup's current search text, so a
        /// missing code can be created in place.
        /// </summary>
        private void vcmbHSNCode_InsertButtonClick(object sender, EventArgs e)
        {
            try
            {
                HSNSACMaster frmHSNSACMaster = new HSNSACMaster(true, this.vcmbHSNCode.SearchText);

                // The new code is adopted only when the dialog returns OK with a saved ID.
                // Otherwise the popup reopens so a code can still be picked.
                if (frmHSNSACMaster.ShowDialog(this) == DialogResult.OK &&
                    frmHSNSACMaster.LastSavedID.Length > 0)
                {
                    // The newly saved ID becomes the code without a row being picked, so
                    // RowSelected does not run and no listing is loaded for it here.
                    this.vcmbHSNCode.Text = frmHSNSACMaster.LastSavedID;
                    this.vcmbHSNCode.HideSelectionPopup();
                    this.FocusNextControlOnEnterPressBasicEntryControls(this.vcmbHSNCode);
                }
                else
                {
                    // Reopening the popup leaves the user in the lookup after a cancelled or empty
                    // create.
                    this.vcmbHSNCode.ShowSelectionPopup();
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbErrorMessageStack = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorMessageStack.AppendLine();
                    sbErrorMessageStack.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorMessageStack.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Wired to the KeyDown of every entry input in InitializeComponent, so Enter moves through
        /// the group in tab order.
        /// </summary>
        private void FocusNextControlOnEnterPress(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;

            // Suppressing the key stops the Enter from also reaching the control after focus
            // moves.
            e.SuppressKeyPress = true;
            this.FocusNextControlOnEnterPressBasicEntryControls(sender as Control);
        }

        /// <summary>
        /// Reloads the lookup rows, for example so codes added through the insert button appear in
        /// the list.
        /// </summary>
        private void vcmbHSNCode_RefreshButtonClick(object sender, EventArgs e)
        {
            this.vcmbHSNCode.RefreshGridData();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // The caption doubles as the mode flag. "Cancel" means a code is chosen or a rule is
            // loaded, and clicking then clears the entry form instead of closing.
            if (this.cmdClose.Text == "Close")
                this.Close();
            else
                this.ResetFormInput();
        }
        private void cmbRateCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 or any unlisted value falls to the last branch and hides all rate
            // inputs.
            RateCondition rateCondition = (RateCondition)this.cmbRateCondition.SelectedIndex;
            if (rateCondition == RateCondition.GreaterThanOrEqualTo ||
                rateCondition == RateCondition.LessThanOrEqualTo)
            {
                this.numRate1.Visible = true;
                this.lblRateAnd.Visible = false;
                this.numRate2.Visible = false;
                this.lblRateNote.Visible = true;
            }
            else if (rateCondition == RateCondition.Between)
            {
                this.numRate1.Visible = true;
                this.lblRateAnd.Visible = true;
                this.numRate2.Visible = true;
                this.lblRateNote.Visible = true;
            }
            else
            {
                this.numRate1.Visible = false;
                this.lblRateAnd.Visible = false;
                this.numRate2.Visible = false;
                this.lblRateNote.Visible = false;
            }
        }
        private void chkSetEndDate_CheckedChanged(object sender, EventArgs e)
        {
            // The picker's visibility is the flag cmdSave_Click uses to decide whether an end date
            // is saved.
            this.lblDateEnd.Visible = this.chkSetEndDate.Checked;
            this.dtpEndDate.Visible = this.chkSetEndDate.Checked;
        }
        # endregion

        # region Listing

        # region [ Dock Listing Methods ]
        /// <summary>
        /// A RowIndex or ColumnIndex of -1 means a header was double-clicked, and such clicks are
        /// ignored.
        /// </summary>
        private void vdgvRules_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // LoadUpdateData reads the grid's current row rather than e.RowIndex.
            this.LoadUpdateData();
        }

        #endregion

        #region [ MasterListing ContextMenu ]
        /// <summary>
        /// Unlike F2, the menu does not check whether a rule is already loaded; LoadUpdateData asks
        /// first and then resets the form before loading.
        /// </summary>
        private void mnuMasterEdit_Click(object sender, EventArgs e)
        {
            this.LoadUpdateData();
        }

        private void mnuMasterDelete_Click(object sender, EventArgs e)
        {
            // Nothing is deleted while a rule is loaded into the entry form, so the index being
            // edited cannot vanish before it is saved.
            if (!this._bolDeletePrivilegeAvailable || this.txtRuleIndex.TextLength > 0)
                return;

            // Cell 0 is Rule-Index, the same cell LoadUpdateData reads.
            long lngRuleIndex = MyCore.GetLong(this.vdgvRules.GetCurrentRowCellText(0));

            if (lngRuleIndex < 1)
                return;

            // Button2 is No, so Enter does not confirm a delete.
            if (Msg.AskQuestion("Are you sure to delete the selected Rule Index " + lngRuleIndex.ToString() + "?", 
                MessageBoxButtons.YesNoCancel,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes) 
                return;

            try
            {
                using (DBH dbh = new DBH(true))
                {
                    // The index is a long, so the formatted text is always a plain integer.
                    string strSQL = String.Format("DELETE FROM GSTTaxRule WHERE iRuleIndex = {0};", lngRuleIndex);
                    // The DELETE statement is plain text here, unlike the parameterised save.
                    dbh.ExecuteNonQuery(strSQL, true);
                }

                Msg.ShowInfo("The tax rule is deleted successfully");
                // Resets the entry group and mode to "Close", as after a save.
                this.ResetFormInput();
                this.vdgvRules.RefreshGridData();
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);

                StringBuilder sbErrorMessageStack = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbErrorMessageStack.AppendLine();
                    sbErrorMessageStack.AppendLine(ex.InnerException.Message);
                }

                Program.LogEvent(sbErrorMessageStack.ToString(), REventType.iTError,
                    MethodBase.GetCurrentMethod().Name,
                    MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Reloads the current listing on demand from the context menu.
        /// </summary>
        private void mnuMasterRefresh_Click(object sender, EventArgs e)
        {
            this.vdgvRules.RefreshGridData();
        }
        #endregion

        #endregion

        #region Designer Stuff
        /// <summary>
        /// Disposing the container releases the components registered with it; base.Dispose then
        /// disposes the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. The entry group starts disabled, and the rate boxes,
        /// rate note, end-date label and end-date picker start hidden. The rate-condition items are
        /// listed in the same order as the RateCondition values. KeyPreview is set so Form_KeyDown
        /// sees keys first, and every entry input's KeyDown is wired to
        /// FocusNextControlOnEnterPress.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbEntryForm = new System.Windows.Forms.GroupBox();
            this.txtRuleIndex = new WELMERIO.Controls.Extended.TextBoxExtended();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTaxBase = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.lblRateNote = new System.Windows.Forms.Label();
            this.lblRateAnd = new System.Windows.Forms.Label();
            this.numRate2 = new WELMERIO.Controls.Extended.NumberBox();
            this.numRate1 = new WELMERIO.Controls.Extended.NumberBox();
            this.cmbRateCondition = new WELMERIO.Controls.Extended.ComboBoxExtended();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDateEnd = new System.Windows.Forms.Label();
            this.dtpEndDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.chkSetEndDate = new WELMERIO.Controls.Extended.CheckBoxExtended();
            this.dtpStartDate = new WELMERIO.Controls.Custom.DateTimeWriterPicker();
            this.label3 = new System.Windows.Forms.Label();
            this.numTaxPercent = new WELMERIO.Controls.Extended.NumberBox();
            this.label2 = new System.Windows.Forms.Label();
            this.vcmbHSNCode = new WELMERIO.Controls.Custom.VComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdClose = new WELMERIO.Controls.Extended.ButtonExtended();
            this.panBottom = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblFormChangeInfo = new System.Windows.Forms.Label();
            this.cmdSave = new WELMERIO.Controls.Extended.ButtonExtended();
            this.picHeader = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.pbLogo = new WELMERIO.Controls.Extended.PanelExtended(this.components);
            this.lblTaxMasterDisableWarning = new System.Windows.Forms.Label();
            this.vdgvRules = new WELMERIO.Controls.Custom.VDataGridView();
            this.mnuCtxMasterListing = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuMasterEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMasterDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tssMasterSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuMasterRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.gbEntryForm.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.picHeader.SuspendLayout();
            this.mnuCtxMasterListing.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntryForm
            // 
            this.gbEntryForm.Controls.Add(this.txtRuleIndex);
            this.gbEntryForm.Controls.Add(this.label6);
            this.gbEntryForm.Controls.Add(this.label4);
            this.gbEntryForm.Controls.Add(this.cmbTaxBase);
            this.gbEntryForm.Controls.Add(this.lblRateNote);
            this.gbEntryForm.Controls.Add(this.lblRateAnd);
            this.gbEntryForm.Controls.Add(this.numRate2);
            this.gbEntryForm.Controls.Add(this.numRate1);
            this.gbEntryForm.Controls.Add(this.cmbRateCondition);
            this.gbEntryForm.Controls.Add(this.label5);
            this.gbEntryForm.Controls.Add(this.lblDateEnd);
            this.gbEntryForm.Controls.Add(this.dtpEndDate);
            this.gbEntryForm.Controls.Add(this.chkSetEndDate);
            this.gbEntryForm.Controls.Add(this.dtpStartDate);
            this.gbEntryForm.Controls.Add(this.label3);
            this.gbEntryForm.Controls.Add(this.numTaxPercent);
            this.gbEntryForm.Controls.Add(this.label2);
            this.gbEntryForm.Controls.Add(this.vcmbHSNCode);
            this.gbEntryForm.Controls.Add(this.label1);
            this.gbEntryForm.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbEntryForm.Enabled = false;
            this.gbEntryForm.Location = new System.Drawing.Point(0, 38);
            this.gbEntryForm.Name = "gbEntryForm";
            this.gbEntryForm.Size = new System.Drawing.Size(307, 342);
            this.gbEntryForm.TabIndex = 0;
            this.gbEntryForm.TabStop = false;
            this.gbEntryForm.Text = "Entry Form";
            // 
            // txtRuleIndex
            // 
            this.txtRuleIndex.Location = new System.Drawing.Point(12, 39);
            this.txtRuleIndex.Name = "txtRuleIndex";
            this.txtRuleIndex.ReadOnly = true;
            this.txtRuleIndex.Size = new System.Drawing.Size(100, 20);
            this.txtRuleIndex.TabIndex = 1;
            this.txtRuleIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(9, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Rule Index";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 201);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Tax Base";
            // 
            // cmbTaxBase
            // 
            this.cmbTaxBase.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTaxBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTaxBase.FormattingEnabled = true;
            this.cmbTaxBase.Location = new System.Drawing.Point(12, 219);
            this.cmbTaxBase.Name = "cmbTaxBase";
            this.cmbTaxBase.Size = new System.Drawing.Size(284, 21);
            this.cmbTaxBase.TabIndex = 12;
            this.cmbTaxBase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // lblRateNote
            // 
            this.lblRateNote.AutoSize = true;
            this.lblRateNote.Location = new System.Drawing.Point(9, 318);
            this.lblRateNote.Name = "lblRateNote";
            this.lblRateNote.Size = new System.Drawing.Size(158, 13);
            this.lblRateNote.TabIndex = 18;
            this.lblRateNote.Text = "Note: All rates are in primary unit";
            this.lblRateNote.Visible = false;
            // 
            // lblRateAnd
            // 
            this.lblRateAnd.AutoSize = true;
            this.lblRateAnd.Location = new System.Drawing.Point(140, 296);
            this.lblRateAnd.Name = "lblRateAnd";
            this.lblRateAnd.Size = new System.Drawing.Size(25, 13);
            this.lblRateAnd.TabIndex = 16;
            this.lblRateAnd.Text = "and";
            this.lblRateAnd.Visible = false;
            // 
            // numRate2
            // 
            this.numRate2.DefaultDecimalPlace = 2;
            this.numRate2.DefaultValueOnLeaveEmpty = "0.00";
            this.numRate2.Location = new System.Drawing.Point(176, 293);
            this.numRate2.MaxLength = 18;
            this.numRate2.Name = "numRate2";
            this.numRate2.Size = new System.Drawing.Size(120, 20);
            this.numRate2.TabIndex = 17;
            this.numRate2.Text = "0.00";
            this.numRate2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRate2.Visible = false;
            this.numRate2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // numRate1
            // 
            this.numRate1.DefaultDecimalPlace = 2;
            this.numRate1.DefaultValueOnLeaveEmpty = "0.00";
            this.numRate1.Location = new System.Drawing.Point(12, 293);
            this.numRate1.MaxLength = 18;
            this.numRate1.Name = "numRate1";
            this.numRate1.Size = new System.Drawing.Size(120, 20);
            this.numRate1.TabIndex = 15;
            this.numRate1.Text = "0.00";
            this.numRate1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numRate1.Visible = false;
            this.numRate1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // cmbRateCondition
            // 
            this.cmbRateCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRateCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRateCondition.FormattingEnabled = true;
            this.cmbRateCondition.Items.AddRange(new object[] {
            "Not Applicable",
            "Greater than or Equal to (>=)",
            "Less than or Equal to (<=)",
            "Between (>= and <=)"});
            this.cmbRateCondition.Location = new System.Drawing.Point(12, 265);
            this.cmbRateCondition.Name = "cmbRateCondition";
            this.cmbRateCondition.Size = new System.Drawing.Size(284, 21);
            this.cmbRateCondition.TabIndex = 14;
            this.cmbRateCondition.SelectedIndexChanged += new System.EventHandler(this.cmbRateCondition_SelectedIndexChanged);
            this.cmbRateCondition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 247);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Rate &Condition";
            // 
            // lblDateEnd
            // 
            this.lblDateEnd.AutoSize = true;
            this.lblDateEnd.Location = new System.Drawing.Point(214, 112);
            this.lblDateEnd.Name = "lblDateEnd";
            this.lblDateEnd.Size = new System.Drawing.Size(77, 13);
            this.lblDateEnd.TabIndex = 7;
            this.lblDateEnd.Text = "Rule &End Date";
            this.lblDateEnd.Visible = false;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Location = new System.Drawing.Point(214, 129);
            this.dtpEndDate.MinimumSize = new System.Drawing.Size(82, 20);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(82, 20);
            this.dtpEndDate.TabIndex = 8;
            this.dtpEndDate.Visible = false;
            this.dtpEndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // chkSetEndDate
            // 
            this.chkSetEndDate.AutoSize = true;
            this.chkSetEndDate.Location = new System.Drawing.Point(100, 130);
            this.chkSetEndDate.Name = "chkSetEndDate";
            this.chkSetEndDate.Size = new System.Drawing.Size(115, 17);
            this.chkSetEndDate.TabIndex = 6;
            this.chkSetEndDate.Text = "Set Rule End Date";
            this.chkSetEndDate.UseVisualStyleBackColor = true;
            this.chkSetEndDate.CheckedChanged += new System.EventHandler(this.chkSetEndDate_CheckedChanged);
            this.chkSetEndDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // dtpStartDate
            // 
            this.dtpStartDate.Location = new System.Drawing.Point(12, 129);
            this.dtpStartDate.MinimumSize = new System.Drawing.Size(82, 20);
            this.dtpStartDate.Name = "dtpStartDate";
            this.dtpStartDate.Size = new System.Drawing.Size(82, 20);
            this.dtpStartDate.TabIndex = 5;
            this.dtpStartDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Rule Start &Date";
            // 
            // numTaxPercent
            // 
            this.numTaxPercent.DefaultDecimalPlace = 2;
            this.numTaxPercent.DefaultValueOnLeaveEmpty = "0.00";
            this.numTaxPercent.Location = new System.Drawing.Point(12, 174);
            this.numTaxPercent.MaxLength = 7;
            this.numTaxPercent.Name = "numTaxPercent";
            this.numTaxPercent.Size = new System.Drawing.Size(100, 20);
            this.numTaxPercent.TabIndex = 10;
            this.numTaxPercent.Text = "0.00";
            this.numTaxPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTaxPercent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 156);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "&Tax Percent";
            // 
            // vcmbHSNCode
            // 
            this.vcmbHSNCode.AutoLayoutPersistChange = true;
            this.vcmbHSNCode.ButtonVisibleInsert = true;
            this.vcmbHSNCode.ButtonVisibleRefresh = true;
            this.vcmbHSNCode.Location = new System.Drawing.Point(12, 81);
            this.vcmbHSNCode.Name = "vcmbHSNCode";
            this.vcmbHSNCode.Size = new System.Drawing.Size(284, 21);
            this.vcmbHSNCode.TabIndex = 3;
            this.vcmbHSNCode.RowSelected += new WELMERIO.Controls.Custom.VComboBox.VirtualDGVRowSelected(this.vcmbHSNCode_RowSelected);
            this.vcmbHSNCode.InsertButtonClick += new System.EventHandler(this.vcmbHSNCode_InsertButtonClick);
            this.vcmbHSNCode.RefreshButtonClick += new System.EventHandler(this.vcmbHSNCode_RefreshButtonClick);
            this.vcmbHSNCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FocusNextControlOnEnterPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "&HSN / SAC Code";
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(550, 3);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 25);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Silver;
            this.panBottom.Controls.Add(this.cmdClose);
            this.panBottom.Controls.Add(this.lblFormChangeInfo);
            this.panBottom.Controls.Add(this.cmdSave);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 380);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(634, 31);
            this.panBottom.TabIndex = 1;
            // 
            // lblFormChangeInfo
            // 
            this.lblFormChangeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFormChangeInfo.AutoSize = true;
            this.lblFormChangeInfo.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblFormChangeInfo.Image = global::WELMERIO.Properties.Resources.Warning16;
            this.lblFormChangeInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Location = new System.Drawing.Point(3, 6);
            this.lblFormChangeInfo.Name = "lblFormChangeInfo";
            this.lblFormChangeInfo.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblFormChangeInfo.Size = new System.Drawing.Size(137, 19);
            this.lblFormChangeInfo.TabIndex = 2;
            this.lblFormChangeInfo.Text = "       Changes not saved yet";
            this.lblFormChangeInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFormChangeInfo.Visible = false;
            // 
            // cmdSave
            // 
            this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSave.Image = global::WELMERIO.Properties.Resources.Save16;
            this.cmdSave.Location = new System.Drawing.Point(454, 3);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(90, 25);
            this.cmdSave.TabIndex = 0;
            this.cmdSave.Text = "&Save [F10]";
            this.cmdSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // picHeader
            // 
            this.picHeader.BackgroundImage = global::WELMERIO.Properties.Resources.DialogHeader;
            this.picHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picHeader.Controls.Add(this.pbLogo);
            this.picHeader.Controls.Add(this.lblTaxMasterDisableWarning);
            this.picHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.picHeader.Location = new System.Drawing.Point(0, 0);
            this.picHeader.Name = "picHeader";
            this.picHeader.Padding = new System.Windows.Forms.Padding(3);
            this.picHeader.Size = new System.Drawing.Size(634, 38);
            this.picHeader.TabIndex = 2;
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImage = global::WELMERIO.Properties.Resources.Tax32;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pbLogo.Location = new System.Drawing.Point(599, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(32, 32);
            this.pbLogo.TabIndex = 1;
            // 
            // lblTaxMasterDisableWarning
            // 
            this.lblTaxMasterDisableWarning.AutoSize = true;
            this.lblTaxMasterDisableWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblTaxMasterDisableWarning.ForeColor = System.Drawing.Color.Orange;
            this.lblTaxMasterDisableWarning.Image = global::WELMERIO.Properties.Resources.Warning16;
            this.lblTaxMasterDisableWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTaxMasterDisableWarning.Location = new System.Drawing.Point(12, 9);
            this.lblTaxMasterDisableWarning.Name = "lblTaxMasterDisableWarning";
            this.lblTaxMasterDisableWarning.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblTaxMasterDisableWarning.Size = new System.Drawing.Size(295, 19);
            this.lblTaxMasterDisableWarning.TabIndex = 0;
            this.lblTaxMasterDisableWarning.Text = "      GST application is currently disabled in application setting";
            this.lblTaxMasterDisableWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTaxMasterDisableWarning.Visible = false;
            // 
            // vdgvRules
            // 
            this.vdgvRules.Caption = "Available Rules for selected HSN / SAC code";
            this.vdgvRules.ContextMenuStrip = this.mnuCtxMasterListing;
            this.vdgvRules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdgvRules.Location = new System.Drawing.Point(307, 38);
            this.vdgvRules.Name = "vdgvRules";
            this.vdgvRules.Size = new System.Drawing.Size(327, 342);
            this.vdgvRules.TabIndex = 1;
            this.vdgvRules.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.vdgvRules_CellDoubleClick);
            // 
            // mnuCtxMasterListing
            // 
            this.mnuCtxMasterListing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuMasterEdit,
            this.mnuMasterDelete,
            this.tssMasterSep1,
            this.mnuMasterRefresh});
            this.mnuCtxMasterListing.Name = "mnuCtxMasterListing";
            this.mnuCtxMasterListing.Size = new System.Drawing.Size(114, 76);
            // 
            // mnuMasterEdit
            // 
            this.mnuMasterEdit.Name = "mnuMasterEdit";
            this.mnuMasterEdit.Size = new System.Drawing.Size(113, 22);
            this.mnuMasterEdit.Text = "Edit";
            this.mnuMasterEdit.Click += new System.EventHandler(this.mnuMasterEdit_Click);
            // 
            // mnuMasterDelete
            // 
            this.mnuMasterDelete.Name = "mnuMasterDelete";
            this.mnuMasterDelete.Size = new System.Drawing.Size(113, 22);
            this.mnuMasterDelete.Text = "Delete";
            this.mnuMasterDelete.Click += new System.EventHandler(this.mnuMasterDelete_Click);
            // 
            // tssMasterSep1
            // 
            this.tssMasterSep1.Name = "tssMasterSep1";
            this.tssMasterSep1.Size = new System.Drawing.Size(110, 6);
            // 
            // mnuMasterRefresh
            // 
            this.mnuMasterRefresh.Name = "mnuMasterRefresh";
            this.mnuMasterRefresh.Size = new System.Drawing.Size(113, 22);
            this.mnuMasterRefresh.Text = "Refresh";
            this.mnuMasterRefresh.Click += new System.EventHandler(this.mnuMasterRefresh_Click);
            // 
            // GSTTaxRuleMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 411);
            this.Controls.Add(this.vdgvRules);
            this.Controls.Add(this.gbEntryForm);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.picHeader);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(650, 450);
            this.Name = "GSTTaxRuleMaster";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GST Tax Rule Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
            this.gbEntryForm.ResumeLayout(false);
            this.gbEntryForm.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.panBottom.PerformLayout();
            this.picHeader.ResumeLayout(false);
            this.picHeader.PerformLayout();
            this.mnuCtxMasterListing.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
