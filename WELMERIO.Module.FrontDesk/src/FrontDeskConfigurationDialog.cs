/*
 * A settings dialog for the FrontDesk module. On load it copies the stored FrontDeskSettings
 * values into its controls, edits set a dirty flag, and a confirmed OK writes every value back and
 * saves. Each lookup box (VComboBox) shows a name in Text and keeps the matching database ID as a
 * string in LabelText; the save step reads LabelText back as a long. One DBH connection is opened
 * during load only to turn stored IDs into display names. The lookup lists themselves are queried
 * by the boxes through the setting connection string. The dirty flag decides whether OK saves or
 * just closes, and whether closing asks the user first.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls.Custom;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using System.Text;
using System.Data.SqlClient;
using WELMERIO.Core.Util.Forms;
using System.IO;

namespace WELMERIO.Module.FrontDesk
{
    public partial class FrontDeskConfigurationDialog : FormExtended
    {
        /// <summary>
        /// Dirty flag. SettingChanged and vcmbRowSelected set it. Form_Load clears it at the end,
        /// because filling the controls fires the change events wired to SettingChanged.
        /// cmdOK_Click clears it after saving, and Form_FormClosing reads it.
        /// </summary>
        bool _bolSettingChanged = false;
        /// <summary>
        /// Used only in the catch blocks of Form_Load and cmdOK_Click to record failures with the
        /// method and type names.
        /// </summary>
        RLogHandler _logHandler;

        public FrontDeskConfigurationDialog(RLogHandler logHandler)
        {
            // Must run first, because every field used below is created here.
            this.InitializeComponent();

            _logHandler = logHandler;
        }

        private void Form_Load(object sender, EventArgs e)
        {
            DBH dbhGROSSDB = null;
            try
            {
                // With the module off, the tab and OK are disabled and load stops. The finally
                // block still restores the cursor and skips closing, since no connection was
                // opened. With OK disabled, Form_FormClosing never asks for confirmation.
                if (CachedCompanySetting.Default.IsFrontDeskModuleEnabled == false)
                {
                    this.tabCtrl.Enabled = false;
                    Msg.ShowError("FrontDesk module is not enabled!");
                    this.cmdOK.Enabled = false;
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                // This one connection is shared by the six Init methods below. The finally block
                // closes it even if one of the lookups throws.
                dbhGROSSDB = new DBH("WELMERIO DB Conection", true);

                // Only the hours and minutes of the stored time are used, placed on today's date.
                // For example, a stored 12:00 becomes today at 12:00:00.
                dtpCheckOut.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day,
                                                 FrontDeskSettings.Default.CheckOutTime.Hours, FrontDeskSettings.Default.CheckOutTime.Minutes, 0);
                numudMinGuestAge.Value = FrontDeskSettings.Default.MinimumPrimaryGuestAge;
                // The boxes are DropDownList lists whose items are "Category", "Number" and "Name"
                // for reserving, and "Number" and "Name" for check-in. The stored name is assigned
                // as Text.
                this.cmbReserverRoomBy.Text = FrontDeskSettings.Default.ReservationTypeName;
                this.cmbCheckInRoomBy.Text = FrontDeskSettings.Default.CheckInTypeName;

                // Each call sets up one lookup box's list query, its stored ID and, when the ID is
                // positive, its display name.
                InitSetCashBookLedgerFromDB(dbhGROSSDB);
                InitSetSaleLedgerFromDB(dbhGROSSDB);
                InitSetPartyGroupFromBD(dbhGROSSDB);
                InitSetPartyCategoryFromBD(dbhGROSSDB);
                InitSetStoreLocationFromBD(dbhGROSSDB);
                InitSetRoomRentToProductFromDB(dbhGROSSDB);

                this.txtBillTemplateFile.Text = FrontDeskSettings.Default.BillTemplateFile;
                numudBillPrintCopy.Value = FrontDeskSettings.Default.BillPrintCopy;

                this.txtSettlementTemplateFile.Text = FrontDeskSettings.Default.SettlementTemplateFile;
                numudSettlementPrintCopy.Value = FrontDeskSettings.Default.SettlementPrintCopy;

                this.txtEstimateTemplateFile.Text = FrontDeskSettings.Default.EstimateTemplateFile;

                // Clearing here discards the change events fired by the assignments above. OK
                // starts disabled in the designer and is enabled only when the whole load
                // succeeds. A failure therefore leaves it disabled, and nothing can be saved.
                _bolSettingChanged = false;
                this.cmdOK.Enabled = true;
            }
            catch (Exception ex)
            {
                // Shows the message, then logs it with the inner exception's message appended on a
                // new line when there is one.
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                this._logHandler.LogEvent(sb.ToString(), REventType.iTError,
                     System.Reflection.MethodBase.GetCurrentMethod().Name,
                     System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                // This is still null when the module check returned early or when the DBH
                // constructor threw.
                if (dbhGROSSDB != null)
                {
                    dbhGROSSDB.CloseConnection();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void Form_Shown(object sender, EventArgs e)
        {
            // Puts focus on OK so Enter confirms straight away.
            this.cmdOK.Select();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 or Ctrl+S acts as OK. This works from any control because the form has
            // KeyPreview set. SuppressKeyPress stops the key from also reaching the focused
            // control.
            if (e.KeyCode == Keys.F10 ||
                (e.Control && e.KeyCode == Keys.S))
            {
                e.SuppressKeyPress = true;
                cmdOK.PerformClick();
            }
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes without asking when nothing changed, or when OK is disabled because load
            // failed or the module is off.
            if (_bolSettingChanged == false || (this.cmdOK.Enabled == false))
            {
                return;
            }

            // The default button is the second one, No. Only Yes lets the form close, with a
            // Cancel result; No or Cancel keep it open.
            if (Msg.AskQuestion("Are you sure to close the form without saving changes?",
                                MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // With no edits, it closes as Cancel without saving. The following FormClosing
                // returns at once because the flag is false.
                if (_bolSettingChanged == false)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // ValidateForm as written always returns true, so this never stops the save.
                if (ValidateForm() == false)
                {
                    return;
                }

                DialogResult saveRes = Msg.AskQuestion("Are you sure to save the changes made?",
                                                       MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);

                // Cancel keeps the dialog open with the edits intact; No closes it without saving.
                if (saveRes == DialogResult.Cancel)
                {
                    return;
                }

                if (saveRes == DialogResult.No)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // The finally block turns the wait cursor off again, whether the save succeeds or
                // throws.
                Application.UseWaitCursor = true;

                // The picker value is formatted in 24-hour form and parsed back, so seconds are
                // dropped. For example, 2:30 PM gives "14:30", which becomes 14 hours 30 minutes.
                FrontDeskSettings.Default.CheckOutTime = TimeSpan.Parse(dtpCheckOut.Value.ToString("HH:mm"));
                FrontDeskSettings.Default.MinimumPrimaryGuestAge = Convert.ToInt32(numudMinGuestAge.Value);
                FrontDeskSettings.Default.ReservationTypeName = this.cmbReserverRoomBy.Text;
                FrontDeskSettings.Default.CheckInTypeName = this.cmbCheckInRoomBy.Text;
                // The IDs come from LabelText, set at load from the stored setting or by
                // vcmbRowSelected when a row is picked.
                FrontDeskSettings.Default.DefaultCashBookLedgerID = MyCore.GetLong(this.vcmbCashBookLedger.LabelText);
                FrontDeskSettings.Default.DefaultSaleLedgerID = MyCore.GetLong(this.vcmbSalesLedger.LabelText);
                FrontDeskSettings.Default.MappedPartyGroupID = MyCore.GetLong(this.vcmbPartyGroup.LabelText);
                FrontDeskSettings.Default.MappedPartyCategoryID = MyCore.GetLong(this.vcmbPartyCategory.LabelText);
                FrontDeskSettings.Default.DefaultStoreLocationID = MyCore.GetLong(this.vcmbStoreLocation.LabelText);
                FrontDeskSettings.Default.MappedRoomRentToProductID = MyCore.GetLong(this.vcmbRentProduct.LabelText);
                FrontDeskSettings.Default.BillTemplateFile = this.txtBillTemplateFile.Text;
                FrontDeskSettings.Default.BillPrintCopy = Convert.ToInt32(numudBillPrintCopy.Value);
                FrontDeskSettings.Default.SettlementTemplateFile = this.txtSettlementTemplateFile.Text;
                FrontDeskSettings.Default.SettlementPrintCopy = Convert.ToInt32(numudSettlementPrintCopy.Value);
                FrontDeskSettings.Default.EstimateTemplateFile = this.txtEstimateTemplateFile.Text;
                // All values are assigned before this single Save. If an earlier line throws, Save
                // is not reached, but the properties set before the failure stay changed in
                // memory.
                FrontDeskSettings.Default.Save();

                // Cleared before Close so that Form_FormClosing does not ask about unsaved
                // changes.
                _bolSettingChanged = false;
                this.DialogResult = DialogResult.OK;
                this.Close();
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
                this._logHandler.LogEvent(sb.ToString(), REventType.iTError,
                     System.Reflection.MethodBase.GetCurrentMethod().Name,
                     System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// A shared handler for the TextChanged, ValueChanged and SelectedIndexChanged events of
        /// the editable controls.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            _bolSettingChanged = true;
        }

        private void cmdBillTemplate_Click(object sender, EventArgs e)
        {
            // The folder is built from the program's startup path. BrowseTemplateFile uses it only
            // when the current template file does not exist.
            BrowseTemplateFile(this.txtBillTemplateFile, Application.StartupPath + @"\CReports\Sale Bill Formats");
        }

        private void cmdSettlementTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(this.txtSettlementTemplateFile, Application.StartupPath + @"\CReports\Misc Slips Formats");
        }

        private void cmdEstimateTemplate_Click(object sender, EventArgs e)
        {
            BrowseTemplateFile(this.txtEstimateTemplateFile, Application.StartupPath + @"\CReports\Misc Slips Formats");
        }

        /// <summary>
        /// Copies the picked row into the box: column 0 (the name) goes to Text and column 1 (the
        /// ID) to LabelText. This follows the column order of every Init query. For example, the
        /// row ["Cash", "5"] gives Text "Cash" and LabelText "5".
        /// </summary>
        private void vcmbRowSelected(object sender, VCBDGVRowSelectedEvent e)
        {
            VComboBox vComboBox = sender as VComboBox;
            if (sender == null)
            {
                return;
            }

            vComboBox.Text = e.SelectedRowData[0];
            vComboBox.LabelText = e.SelectedRowData[1];
            _bolSettingChanged = true;
        }

        #region Other Procedure

        /// <summary>
        /// The list holds ledgers whose ledger type nature is Cash in Hand or Cash at Bank. When
        /// the stored ID is 0 or negative, LabelText still gets that number but Text is left
        /// unchanged.
        /// </summary>
        private void InitSetCashBookLedgerFromDB(DBH dbhGROSSDB)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
            sb.AppendLine(" GL.iLedgerID AS ID");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE (LT.vLedgerNature = N'Cash in Hand' OR LT.vLedgerNature = N'Cash at Bank')");

            string strQueryCmd = sb.ToString();
            // The box receives a connection string and the query text rather than an open
            // connection, so it runs the list query itself.
            this.vcmbCashBookLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), strQueryCmd);
            this.vcmbCashBookLedger.LabelText = FrontDeskSettings.Default.DefaultCashBookLedgerID.ToString();

            if (FrontDeskSettings.Default.DefaultCashBookLedgerID > 0)
            {
                strQueryCmd = "SELECT vLedgerName FROM GLedger WHERE iLedgerID = @ID;";
                SqlCommand cmd = new SqlCommand(strQueryCmd);
                cmd.Parameters.AddWithValue("@ID", FrontDeskSettings.Default.DefaultCashBookLedgerID);
                // The variable is reused to hold the looked-up ledger name, which becomes the
                // display text.
                strQueryCmd = dbhGROSSDB.ExecuteScalarString(cmd);
                this.vcmbCashBookLedger.Text = strQueryCmd;
            }
        }

        /// <summary>
        /// Same pattern as the cash book ledger, limited to ledgers whose type nature is Sales.
        /// </summary>
        private void InitSetSaleLedgerFromDB(DBH dbhGROSSDB)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT GL.vLedgerName AS Ledger,");
            sb.AppendLine(" GL.iLedgerID AS ID");
            sb.AppendLine("FROM GLedger AS GL");
            sb.AppendLine("INNER JOIN LedgerType AS LT ON GL.iLedgerTypeID = LT.iLedgerTypeID");
            sb.AppendLine("WHERE (LT.vLedgerNature = N'Sales')");

            string strQueryCmd = sb.ToString();
            this.vcmbSalesLedger.InitVirtualDataQuery(DBH.GetSettingConnectionString(), strQueryCmd);
            this.vcmbSalesLedger.LabelText = FrontDeskSettings.Default.DefaultSaleLedgerID.ToString();

            if (FrontDeskSettings.Default.DefaultSaleLedgerID > 0)
            {
                strQueryCmd = "SELECT vLedgerName FROM GLedger WHERE iLedgerID = @ID;";
                SqlCommand cmd = new SqlCommand(strQueryCmd);
                cmd.Parameters.AddWithValue("@ID", FrontDeskSettings.Default.DefaultSaleLedgerID);
                strQueryCmd = dbhGROSSDB.ExecuteScalarString(cmd);
                this.vcmbSalesLedger.Text = strQueryCmd;
            }
        }

        /// <summary>
        /// Same pattern over PartyPGroup, with the ID stored as MappedPartyGroupID.
        /// </summary>
        private void InitSetPartyGroupFromBD(DBH dbhGROSSDB)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT vPartyPGroupName AS [Group],");
            sb.AppendLine("       iPartyPGroupID AS ID");
            sb.AppendLine("FROM PartyPGroup");

            string strQueryCmd = sb.ToString();
            this.vcmbPartyGroup.InitVirtualDataQuery(DBH.GetSettingConnectionString(), strQueryCmd);
            this.vcmbPartyGroup.LabelText = FrontDeskSettings.Default.MappedPartyGroupID.ToString();

            if (FrontDeskSettings.Default.MappedPartyGroupID > 0)
            {
                strQueryCmd = "SELECT vPartyPGroupName FROM PartyPGroup WHERE iPartyPGroupID = @ID;";
                SqlCommand cmd = new SqlCommand(strQueryCmd);
                cmd.Parameters.AddWithValue("@ID", FrontDeskSettings.Default.MappedPartyGroupID);
                strQueryCmd = dbhGROSSDB.ExecuteScalarString(cmd);
                this.vcmbPartyGroup.Text = strQueryCmd;
            }
        }

        /// <summary>
        /// Same pattern over PartySGroup, with the ID stored as MappedPartyCategoryID.
        /// </summary>
        private void InitSetPartyCategoryFromBD(DBH dbhGROSSDB)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT vPartySGroupName AS Category,");
            sb.AppendLine("       iPartySGroupID AS ID");
            sb.AppendLine("FROM PartySGroup");

            string strQueryCmd = sb.ToString();
            this.vcmbPartyCategory.InitVirtualDataQuery(DBH.GetSettingConnectionString(), strQueryCmd);
            this.vcmbPartyCategory.LabelText = FrontDeskSettings.Default.MappedPartyCategoryID.ToString();

            if (FrontDeskSettings.Default.MappedPartyCategoryID > 0)
            {
                strQueryCmd = "SELECT vPartySGroupName FROM PartySGroup WHERE iPartySGroupID = @ID;";
                SqlCommand cmd = new SqlCommand(strQueryCmd);
                cmd.Parameters.AddWithValue("@ID", FrontDeskSettings.Default.MappedPartyCategoryID);
                strQueryCmd = dbhGROSSDB.ExecuteScalarString(cmd);
                this.vcmbPartyCategory.Text = strQueryCmd;
            }
        }

        /// <summary>
        /// A first row with ID 0, named after the company's default store location, is placed
        /// before the real locations. So 0 is a choosable value meaning that default.
        /// </summary>
        private void InitSetStoreLocationFromBD(DBH dbhGROSSDB)
        {
            StringBuilder sb = new StringBuilder();
            // The name is inserted into the SQL text as a literal rather than as a parameter, so
            // it is passed through GenUtil.GetEscapedSQLString first.
            sb.AppendFormat("SELECT N'{0}' AS Location, 0 AS ID \r\n", GenUtil.GetEscapedSQLString(CachedCompanySetting.Default.DefaultStoreLocationName));
            sb.AppendLine("UNION ALL");
            sb.AppendLine("SELECT vLocationName AS Location, iLocationID AS ID");
            sb.AppendLine("FROM Location");

            string strQueryCmd = sb.ToString();
            this.vcmbStoreLocation.InitVirtualDataQuery(DBH.GetSettingConnectionString(), strQueryCmd);
            this.vcmbStoreLocation.LabelText = FrontDeskSettings.Default.DefaultStoreLocationID.ToString();

            if (FrontDeskSettings.Default.DefaultStoreLocationID > 0)
            {
                strQueryCmd = "SELECT vLocationName FROM Location WHERE iLocationID = @ID;";
                SqlCommand cmd = new SqlCommand(strQueryCmd);
                cmd.Parameters.AddWithValue("@ID", FrontDeskSettings.Default.DefaultStoreLocationID);
                strQueryCmd = dbhGROSSDB.ExecuteScalarString(cmd);
                this.vcmbStoreLocation.Text = strQueryCmd;
            }
            else
            {
                // For ID 0 or below, the box shows the company default location's name, matching
                // the extra ID 0 row in the list.
                this.vcmbStoreLocation.Text = CachedCompanySetting.Default.DefaultStoreLocationName;
            }
        }

        /// <summary>
        /// Same pattern over Items; the ID saved is iItemCode and the name shown is vItemFullName.
        /// </summary>
        private void InitSetRoomRentToProductFromDB(DBH dbhGROSSDB)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("SELECT vItemFullName AS Product, iItemCode AS ID");
            sb.AppendLine("FROM Items");

            string strQueryCmd = sb.ToString();
            this.vcmbRentProduct.InitVirtualDataQuery(DBH.GetSettingConnectionString(), strQueryCmd);
            this.vcmbRentProduct.LabelText = FrontDeskSettings.Default.MappedRoomRentToProductID.ToString();

            if (FrontDeskSettings.Default.MappedRoomRentToProductID > 0)
            {
                strQueryCmd = "SELECT vItemFullName FROM Items WHERE iItemCode = @ID;";
                SqlCommand cmd = new SqlCommand(strQueryCmd);
                cmd.Parameters.AddWithValue("@ID", FrontDeskSettings.Default.MappedRoomRentToProductID);
                strQueryCmd = dbhGROSSDB.ExecuteScalarString(cmd);
                this.vcmbRentProduct.Text = strQueryCmd;
            }
        }

        /// <summary>
        /// Makes the startup folder the current directory so relative template paths resolve
        /// against it. It then accepts the form.
        /// </summary>
        private bool ValidateForm()
        {
            Directory.SetCurrentDirectory(Application.StartupPath);

            return true;
        }

        /// <summary>
        /// Opens the template picker and writes the chosen file back as a path made by
        /// OSUtil.GetProgramRelativePath. Because that sets Text, the TextChanged event marks the
        /// form dirty. If the dialog is cancelled, the text is left as it was.
        /// </summary>
        private void BrowseTemplateFile(TextBox txtTemplateFile, string sDefaultPath)
        {
            // With empty text, the dialog's folder is not set here and it opens wherever it last
            // was.
            if (txtTemplateFile.Text.Length > 0)
            {
                try
                {
                    // A relative path such as "CReports\Sale Bill Formats\SaleBill.rpt" is
                    // resolved against the startup folder.
                    Directory.SetCurrentDirectory(Application.StartupPath);
                    FileInfo file = new FileInfo(txtTemplateFile.Text);
                    if (file.Exists)
                    {
                        this.openTemplateFileDialog.InitialDirectory = file.DirectoryName;
                        this.openTemplateFileDialog.FileName = file.Name;
                    }
                    else
                    {
                        // If the file is missing, the dialog starts in the first folder that
                        // exists. For the bill template that is StartupPath\CReports\Sale Bill
                        // Formats, then StartupPath\CReports, then StartupPath.
                        DirectoryInfo defaultDir = new DirectoryInfo(sDefaultPath);
                        if (defaultDir.Exists)
                        {
                            this.openTemplateFileDialog.InitialDirectory = defaultDir.FullName;
                        }
                        else if (defaultDir.Parent != null && defaultDir.Parent.Exists)
                        {
                            this.openTemplateFileDialog.InitialDirectory = defaultDir.Parent.FullName;
                        }
                        else if (defaultDir.Parent.Parent != null && defaultDir.Parent.Parent.Exists)
                        {
                            this.openTemplateFileDialog.InitialDirectory = defaultDir.Parent.Parent.FullName;
                        }
                    }
                }
                catch { }
            }

            // Any exception in the setup above is swallowed, so the dialog is still shown.
            if (this.openTemplateFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtTemplateFile.Text = OSUtil.GetProgramRelativePath(this.openTemplateFileDialog.FileName);
            }
        }

        #endregion

    }
}
