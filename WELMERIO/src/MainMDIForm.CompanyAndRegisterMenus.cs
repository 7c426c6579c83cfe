/*
 * Handles the main MDI window's menu commands for the company lifecycle, user accounts, backup and
 * restore, preferences, view, tools, help, stock documents and reports. Company commands pick a
 * database name through PrivateUtility. Before loading or deleting a company they close open child
 * forms and the current company, and they use DBH connections that are disposed once each step
 * ends. Backup and restore run in a separate DBBackup.exe process while the main form is disabled.
 * Most master, document and report commands first record themselves in the recent-items menu
 * through UpdateRecentMenuList, then open a child form or show a report on a fresh DBH connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using Microsoft.Win32;

using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Shared.Encryption;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Report.SalePurchaseRegisters.Services;
using WELMERIO.Report.SalePurchaseBatchRegisters.Services;
using WELMERIO.Report.CaskBankRegisters.Services;
using WELMERIO.Report.OrderRegisters.Services;
using WELMERIO.Report.TaxRegister.Services;
using WELMERIO.Report.TaxReports.Services;
using WELMERIO.Report.GSTReports.Services;
using WELMERIO.Report.LedgerReports.Services;
using WELMERIO.Report.StockReports.Services;
using WELMERIO.Report.MiscellaneousRegisters.Services;


namespace WELMERIO.Forms
{
    public partial class MainMDIForm : FormExtended
    {
        #region File Menu Handling
        #region Company Command

        /// <summary>
        /// Switches the loaded company. The order matters: pick a name, close all child forms,
        /// close the current company, optionally register it for the Basic edition, and only then
        /// load it. If loading fails, the half-loaded company is closed again. If it succeeds, the
        /// backup reminder check runs with the SQL version reported by the selection dialog.
        /// </summary>
        private void mnuSelectCompany_Click(object sender, EventArgs e)
        {
            // Select Existing Company to Load
            int finSqlVer;
            // The dialog returns an empty string when nothing was chosen. finSqlVer is passed on
            // to the backup check after a successful load.
            string companyName = PrivateUtility.GetSelectedCompanyDatabaseName("Please select the company to load", false, out finSqlVer);
            // Nothing happens on cancel, or when the chosen database is already the active one, so
            // the current company is not closed and reopened for no reason.
            if((companyName.Length == 0) || (DBH.OverwrittenSettingDBName == companyName)) return;
            else if(!CloseAllOpenForms())
            {
                // If any child form refuses to close, the switch stops before CloseCompany, so the
                // current company stays loaded.
                Msg.ShowWarning("Please close all the open window and then try opening the company again");
                return;
            }            
            CloseCompany();

            // The prompt is built here but only shown when all three conditions below hold.
            StringBuilder debugMsg = new StringBuilder();
            //Register company in case of Basic Edition if not already registered
            debugMsg.AppendLine("Your edition of WELMERIO only supports a single company.");
            debugMsg.AppendLine("You must register a company by creating a new one or by selecting an existing company.");
            debugMsg.AppendLine("");
            debugMsg.AppendLine("Please note that the company name cannot be changed once registered.");
            debugMsg.AppendLine("");
            debugMsg.AppendLine("Would you like to register the selected company and continue loading?");
            // Only a Basic edition with no registered company name asks this question. Answering
            // No or Cancel still goes on to load the company, just without registering it.
            if(LicenseSetting.Default.AppEdition == Edition.Basic && 
                LicenseSetting.Default.BasicEditionCompanyName.Length == 0 && 
                Msg.AskQuestion(debugMsg.ToString(), MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Registration happens before LoadCompany, so the load already sees the registered
                // name.
                RegisterBasicCompanyFromExistingDatabase(companyName);
            }
            //Load Newly selected Company
            if(!LoadCompany(companyName)) 
                CloseCompany();
            else
                CheckAskDoIfBackupRequired(companyName, finSqlVer, CachedCompanySetting.Default.BackupNotificationFrequenceyDay);//Check if database backup required
        }

        /// <summary>
        /// All creation and loading work is delegated to CreateLoadNewComapany.
        /// </summary>
        private void mnuCreateCompany_Click(object sender, EventArgs e)
        {
            //Create Separate Database for Company and 
            //Call Prepare Database and Input Fin Years
            CreateLoadNewComapany();
        }

        /// <summary>
        /// Deletes a company database. Two confirmations come first, both defaulting to the second
        /// button (No), and the company is chosen between them. Any No, Cancel or empty selection
        /// returns before a connection is opened.
        /// </summary>
        private void mnuDeleteCompany_Click(object sender, EventArgs e)
        {
            //Ask to confirm
            StringBuilder sbMsg = new StringBuilder();
            sbMsg.Append("You are attempting to DELETE a company from the database Server where ");
            sbMsg.AppendLine("no undo possible unless you keep a full backup of the selected company");
            sbMsg.AppendLine();
            sbMsg.AppendLine("Note: You may take a backup using Backup / Restore option under Company menu");
            sbMsg.AppendLine();
            sbMsg.AppendLine("Are you sure to proceed with the delete operation?");

            if(Msg.AskQuestion(sbMsg, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // This overload has no SQL version output, unlike the one used for loading.
            string companyName = PrivateUtility.GetSelectedCompanyDatabaseName("Please select the company to delete");
            if(companyName.Length == 0) return;

            //Second confirmation
            sbMsg.Length = 0;
            sbMsg.AppendLine("WARNING!");
            sbMsg.AppendLine("You are attempting to DELETE a company database for a selected financial year");
            sbMsg.AppendLine();
            sbMsg.AppendLine("Are you sure to delete the database?");
            if(Msg.AskQuestion(sbMsg, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                return;
            // Declared outside the try so the finally block can dispose it even when the
            // constructor or the dialog throws.
            DBH connection = null;
            try
            {
                connection = new DBH("Drop database connection");
                
                //Drop Selected Company with table entry in catalog database
                LoadingDialog loadingDialog = new LoadingDialog(LoadingDialog.LoadingAction.DropDatabase, connection, companyName);
                // The drop itself runs inside the modal LoadingDialog. It receives the open
                // connection, the DropDatabase action and the chosen name, and this method waits
                // until it closes.
                loadingDialog.ShowDialog(this);
            }
            catch (Exception exp)
            {
                // Failures only show the exception message; nothing is logged here.
                Msg.ShowWarning(exp.Message);
            }
            finally
            {
                //Dispose DB Connection
                if(connection != null) connection.Dispose();
            }
        }

        #endregion

        #region User Accounts Command

        /// <summary>
        /// Opens the user account master as an MDI child without adding it to the recent menu.
        /// </summary>
        private void mnuUserAccounts_Click(object sender, EventArgs e)
        {
            Form frm = new UserAccountMasterForm();
            ShowChild(frm);
        }

        /// <summary>
        /// Only when the password change is confirmed, the saved sign-in password and the remember
        /// flag stored under this company's SigninDialog key are cleared, so the old password is
        /// not offered again.
        /// </summary>
        private void mnuChangePassword_Click(object sender, EventArgs e)
        {
            ChangePasswordDialog passwordDialog = new ChangePasswordDialog();
            if(passwordDialog.ShowDialog() == DialogResult.OK)
            {
                string currentCompanyID = CachedCompanySetting.Default.CompanyID;
                RegHandler.SaveAppSetting(@"SigninDialog\" + currentCompanyID, "LastPass", "");
                RegHandler.SaveAppSetting(@"SigninDialog\" + currentCompanyID, "Remember", false);
            }
        }

        #endregion

        #region Backup/Restore Command

        /// <summary>
        /// Offers three options and runs the chosen one through DBBackup.exe. The external tool
        /// takes four arguments: database name, mode ("0" for backup and "1" for restore, as used
        /// below), a quoted backup file path or an empty quoted string, and the connection settings
        /// XML path.
        /// </summary>
        private void mnuCompanyBackupRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen option is matched by comparing its text with these list entries, so
                // the order and wording here must stay in step with the index checks below.
                List<string> options = new List<string>(3);
                options.Add("Backup Company");
                options.Add("Backup Catalog Database");
                options.Add("Restore Company");
                OptionSelectionDialog selDialog = new OptionSelectionDialog("Please select the Backup/Restore option", options);
                if(selDialog.ShowDialog() != DialogResult.OK) return;

                // The form is disabled only after a choice is made. The finally block re-enables
                // it, including on the early returns inside the try.
                SetFormNativeEnableState(false);

                if(selDialog.RetultOption == options[0])//Backup Comapny
                {                                        
                    //Get Company and FinYear
                    string companyName = PrivateUtility.GetSelectedCompanyDatabaseName("Please select the company to Backup");

                    // An empty name means the selection was cancelled, and nothing is launched.
                    if(companyName.Length > 0)
                        OSUtil.ExecuteFile(Path.Combine(Program.Path, @"DBBackup.exe"), 
                            OSUtil.GetFormattedArgument(new string[] { companyName, "0", "\"\"", Program.ConnectionSettingXMLFilePath }),
                            true, Program.Path, true);
                }
                else if(selDialog.RetultOption == options[2])//Restore Company
                {
                    int finSqlVersion;
                    // Passing true lets the selection dialog return the marker
                    // "NEW#COMPANY#FROM#RESTORE" for restoring into a new company instead of an
                    // existing one.
                    string companyName = PrivateUtility.GetSelectedCompanyDatabaseName("Please select the company to Restore", true, out finSqlVersion);
                    if(companyName.Length == 0) return;

                    // An empty quoted string keeps the third argument in place when restoring over
                    // an existing company with no explicit file.
                    string restoreFilename = "\"\"";
                    // Restore into a new company: the user picks a backup file, and a new database
                    // name is built from the file name or from defaults.
                    if(companyName == "NEW#COMPANY#FROM#RESTORE")
                    {
                        //Create New Company then Load in case of "Restore As"

                        //Get Retore File Name
                        OpenFileDialog fileDialog = new OpenFileDialog();
                        fileDialog.AddExtension = true;
                        fileDialog.CheckFileExists = true;
                        fileDialog.CheckPathExists = true;
                        fileDialog.DefaultExt = "*.dbk";
                        fileDialog.Filter = "Supported Files (*.dbk;*.bak)|*.dbk;*.bak|" + 
                            "Compress Backup (*.dbk)|*.dbk|SQL Backup (*.bak)|*.bak|" +
                            "All Files (*.*)|*.*";
                        fileDialog.Title = "Please select the backup file to restore";
                        if(Directory.Exists(@"C:\WELMERIO DB Backup"))
                            fileDialog.InitialDirectory = @"C:\WELMERIO DB Backup";
                        if(fileDialog.ShowDialog(this) != DialogResult.OK) return;

                        // From here on companyName holds the backup file name (with extension)
                        // only for parsing, until it is replaced by the built database name.
                        FileInfo fInfo = new FileInfo(fileDialog.FileName);
                        companyName = fInfo.Name;
                        /*Note: Avoid breaking if invalid name given, since user may want to use custom name*/
                        
                        //Default Values
                        string compName = "";
                        string yearName = "";

                        //Find Database Creation Year
                        if(companyName.StartsWith("WELMERIO_"))
                        {
                            // The file name is parsed only as far as it matches the "WELMERIO_"
                            // pattern. Any piece that does not match leaves compName or yearName
                            // empty, and the defaults below fill it in instead of failing, so a
                            // renamed backup file can still be restored.
                            int startind = companyName.IndexOf('_') + 1;
                            int len = companyName.IndexOf('_', startind);
                            if(len > startind) compName = MyCore.Mid(companyName, startind, len - 1);
                            // After the company part, the year fields are read at fixed offsets.
                            // The year is accepted only if it is four digits and at least 2000. A
                            // second year equal to the first plus one gives a range: first year N
                            // and second year N+1 give "N-N+1", otherwise just "N".
                            startind = len + 3;
                            len = startind + 3;
                            string restName = MyCore.Mid(companyName, startind, len);
                            int parsed;
                            if(restName.Length == 4 && int.TryParse(restName, out parsed) && parsed >= 2000)
                            {
                                startind = len + 2;
                                len = startind + 3;
                                string restName1 = MyCore.Mid(companyName, startind, len);
                                int parsed1;
                                if(restName1.Length == 4 && int.TryParse(restName1, out parsed1) && parsed1 == parsed + 1)
                                {
                                    yearName = string.Format("{0}-{1}", parsed, parsed1);
                                }
                                else yearName = parsed.ToString();
                            }
                        }
                        //Apply Defaults If Required
                        if(compName.Length == 0) compName = "NEW" + DateTime.Today.ToString("yy");
                        if(yearName.Length == 0)
                        {
                            // A missing year becomes the current calendar year to the next one, so
                            // a current year Y gives "Y-Y+1".
                            int startYear = DateTime.Today.Year;
                            yearName = string.Format("{0}-{1}", startYear, startYear + 1);
                        }

                        //Get Full Database Name
                        companyName = EditionUtil.GetNewCompanyDBName(LicenseSetting.Default.AppEdition, compName, yearName);

                        //Set Filename Argument
                        restoreFilename = string.Format("\"{0}\"", fInfo.FullName);
                    }
                    
                    //Start Restore Operation
                    string argumentRestore = OSUtil.GetFormattedArgument(new string[] { companyName, "1", restoreFilename, Program.ConnectionSettingXMLFilePath });

                    // Restore into an existing company passes the selected name with the empty
                    // quoted file argument, and restore into a new company passes the built name
                    // and the chosen file.
                    OSUtil.ExecuteFile(Path.Combine(Program.Path, @"DBBackup.exe"), 
                        argumentRestore,
                        true, Program.Path, true);
                }
                else if(selDialog.RetultOption == options[1])//Backup Catalog Database
                {
                    // Take Catalog Backup
                    OSUtil.ExecuteFile(Path.Combine(Program.Path, @"DBBackup.exe"), 
                        OSUtil.GetFormattedArgument(new string[] { Program.CatalogDatabaseName, "0", "\"\"", Program.ConnectionSettingXMLFilePath }),
                        true, Program.Path, true);
                }
            }
            catch (Exception exp)
            {
                // Errors from the dialogs or from launching the external process end up here, and
                // the finally block still re-enables the form.
                Msg.ShowError(exp.Message);
            }
            finally
            {
                SetFormNativeEnableState(true);
                // Brings the main window back to the front after the external tool or dialogs had
                // focus.
                this.Activate();
            }
        }

        #endregion

        #region SignOut Command

        /// <summary>
        /// Signs the current user out and shows the sign-in again in the same company. Child forms
        /// must close first. Unsaved user settings are saved before privileges are reset and the
        /// user lock is released, so nothing is lost when the next user signs in.
        /// </summary>
        private void mnuSignout_Click(object sender, EventArgs e)
        {
            //Sign Out From Current Account
            if(Msg.AskQuestion("Are you sure to Sign out?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;

            //Try to Sign-out
            try
            {
                //close all open window
                if(!CloseAllOpenForms())
                {
                    // Sign-out stops here with the current user still signed in.
                    Msg.ShowWarning("Please close all the open window and then try Sign out from the company again");
                    return;
                }

                //Save Unsaved User Setting
                if(UserSetting.Setting.IsSettingChanged)
                {
                    // The status bar shows progress while settings are written, then returns to
                    // "Ready".
                    SetProgressMsg("Saving user setting...", true);
                    UserSetting.Setting.SaveSetting();
                    SetProgressMsg("Ready", false);
                }

                //First Clear Existing List            
                Program.CurrentUser.ResetPrivilege();
                UserSetting.Logout();   //Releases Lock If it was Set For Current User

                //Show Login Form
                if(!UserSignIn())
                {
                    // A failed or cancelled sign-in closes the company and points DBH back at the
                    // catalog database.
                    CloseCompany();
                    //Else fo Sucessfull Login the MDI has been configured to take into account new user
                    //No other task need to be done since Program is initially designed to handle it
                    DBH.OverwrittenSettingDBName = Program.CatalogDatabaseName;
                }
            }
            catch(Exception exp)
            {
                // Any error is shown and logged with this method's name and declaring type. The
                // company is then closed and DBH is set back to the catalog, the same end state as
                // a failed sign-in.
                Msg.ShowError(exp.Message);
                Program.LogEvent(exp.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

                CloseCompany();
                DBH.OverwrittenSettingDBName = Program.CatalogDatabaseName;
            }
        }

        #endregion
        #endregion

        #region Preferences/Settings Menu Handling

        #region Master Command

        /// <summary>
        /// Master forms are added to the recent menu through the clicked item before the child form
        /// opens.
        /// </summary>
        private void mnuPartyMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender);
            Form frmPartyMaster = new PartyMasterForm();
            ShowChild(frmPartyMaster);
        }

        private void mnuAgentLedgerMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender);
            Form frmAgentMaster = new AgentMasterForm();
            ShowChild(frmAgentMaster);
        }

        /// <summary>
        /// Resets saved window and control preferences by deleting every registry subkey under the
        /// application root whose name is not in the reserved list. It then deletes the saved user
        /// settings held by ConfigrationSettings.
        /// </summary>
        private void mnuResetControlPreference_Click(object sender, EventArgs e)
        {
            //Please Confirm
            if(Msg.AskQuestion("Are you sure to reset all windows and controls preferences?") != DialogResult.Yes)
                return;

            //Try to Reset All States
            try
            {
                // The key is opened read-only. If the application root does not exist yet, only
                // the saved user settings are cleared.
                RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegHandler.AppRootKey);
                if(key != null)
                {
                    string[] reservedNames = new string[] { "", "General", "CacheProvidersSetting", "MiscSetting", "Printer", "Screen", "SigninDialog" };
                    // Array.BinarySearch needs a sorted array. Without this sort, reserved keys
                    // could be missed and deleted. Registry key names ignore case (Mono keeps
                    // them in lower case).
                    Array.Sort(reservedNames, StringComparer.OrdinalIgnoreCase);
                    // BinarySearch returns a negative number when a name is not found, so only
                    // subkeys outside the reserved list are deleted.
                    string[] keyNames = key.GetSubKeyNames();
                    for(int i = 0; i < keyNames.Length; i++)
                        if(Array.BinarySearch(reservedNames, keyNames[i], StringComparer.OrdinalIgnoreCase) < 0)
                            RegHandler.DelAppSetting(keyNames[i]);

                    // The key is closed only on this path, and an exception in the loop skips it.
                    key.Close();
                }

                // Runs even when the registry key is missing.
                ConfigrationSettings.Default.DeleteSavedUserSettings();
            }
            catch(Exception exp)
            {
                // The error text is shown after a fixed heading and a blank line.
                Msg.ShowError("Error occured while resetting preferences!\r\n\r\n" + exp.Message);
            }
        }

        #endregion

        #region Invoice Command

        /// <summary>
        /// Opens the ledger master as an MDI child and records it in the recent menu.
        /// </summary>
        private void mnuLedgerMaster_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender);
            Form frmLedgerMaster = new LedgerMasterForm();
            ShowChild(frmLedgerMaster);
        }

        #endregion
        #endregion

        #region View Menu Handling

        /// <summary>
        /// Redirects to the toolbar menu item so both commands share one click path, and
        /// mnuToolbar_CheckedChanged then updates this item's icon.
        /// </summary>
        private void mnuShowHideCommandPanel_Click(object sender, EventArgs e)
        {
            mnuToolbar.PerformClick();
        }

        private void mnuToolbar_CheckedChanged(object sender, EventArgs e)
        {
            // The icon follows the toolbar item's checked state: Dock16 when checked and Undock16
            // when not.
            if(mnuToolbar.Checked)
                mnuShowHideCommandPanel.Image = WELMERIO.Properties.Resources.Dock16;
            else
                mnuShowHideCommandPanel.Image = WELMERIO.Properties.Resources.Undock16;
        }

        #endregion

        #region Tools Menu Handling

        /// <summary>
        /// Shows the configuration dialog and, after OK, brings the window in line with the new
        /// company settings: title, menu privileges, job-order controls and the recent menu. Cancel
        /// changes nothing.
        /// </summary>
        private void mnuAppConfiguration_Click(object sender, EventArgs e)
        {
            // Captured before the dialog so a change to the job-order setting can be detected
            // afterwards.
            bool original = CachedCompanySetting.Default.JobOrderEnabled;

            ConfigurationDialog configDialog = new ConfigurationDialog();
            if(configDialog.ShowDialog(this) != DialogResult.OK) return;

            //Change title caption text since company setting changed
            this.Text = GetMDITitleAfterCompanyInit();

            //Enable/Disable Menu and tool item waxed due to privielge settings change
            SetMenuPrivilege();

            //Handle Job Control Visibility
            bool jobControlEnabled = CachedCompanySetting.Default.JobOrderEnabled;
            // Job menu items and their toolbar buttons are touched only when the setting actually
            // changed.
            if(jobControlEnabled != original)
            {
                if(!jobControlEnabled)
                {
                    tssStockGroup.Visible = false;
                    mnuJobReceiveDocument.Enabled = false;
                    mnuJobReceiveDocument.Visible = false;
                    mnuJobProcessDocument.Enabled = false;
                    mnuJobProcessDocument.Visible = false;
                }
                else
                {
                    tssStockGroup.Visible = true;
                    // When job orders are enabled, each item is also subject to the user's add
                    // privilege, so visible items may still be disabled.
                    mnuJobReceiveDocument.Enabled = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderDocAdd);
                    mnuJobReceiveDocument.Visible = true;
                    mnuJobProcessDocument.Enabled = Program.CurrentUser.GetPrivilege(UserPrivilege.PrivilegeEnum.OrderProcessDocAdd);
                    mnuJobProcessDocument.Visible = true;
                }

                // Menu texts can hold "&" mnemonic markers, which are removed so the texts can be
                // matched against toolbar item texts.
                string textRcv = mnuJobReceiveDocument.Text.Replace("&", "");
                string textPrc = mnuJobProcessDocument.Text.Replace("&", "");
                for(int i = 0; i < tsToolbar.Items.Count; i++)
                    if(tsToolbar.Items[i].Text == textRcv || tsToolbar.Items[i].Text == textPrc)
                        tsToolbar.Items[i].Enabled = jobControlEnabled;
            }

            //Handle Recet Menu Size
            int removeCount = mnuRecent.DropDownItems.Count - CachedCompanySetting.Default.RecentMenuCacheSize;
            // Extra items are removed from the end of the list. With 12 items and a cache size of
            // 10, removeCount is 2 and indices 11 and then 10 are removed.
            if(removeCount > 0)
            {
                //Remove Excessive (Size) Menus From Tail
                for(int i = 0, last = mnuRecent.DropDownItems.Count - 1; i < removeCount; i++, last--)
                    mnuRecent.DropDownItems.RemoveAt(last);
            }

            //Remove All Disabled Menu            
            for(int i = 0; i < mnuRecent.DropDownItems.Count; i++)
            {
                // Each recent entry keeps its source menu item in Tag. Entries with no source, or
                // whose source is now disabled, are dropped.
                ToolStripItem sourceMenuItem = mnuRecent.DropDownItems[i].Tag as ToolStripItem;
                if(sourceMenuItem == null || !sourceMenuItem.Enabled)
                {
                    // RemoveAt moves the next entry down into index i, and the decrement makes the
                    // loop check that index again. With a disabled entry at 0 followed by B, B
                    // moves to 0 and is checked next.
                    mnuRecent.DropDownItems.RemoveAt(i);
                    i--;
                }
            }

            //Hide Recent Menu if empty
            if(mnuRecent.DropDownItems.Count == 0)
                mnuRecent.Visible = false;
        }

        #endregion

        #region Help Menu Handling

        /// <summary>
        /// Shows the about dialog modally, owned by the main window.
        /// </summary>
        private void mnuAbout_Click(object sender, EventArgs e)
        {
            Form frm = new AboutDialog();
            frm.ShowDialog(this);
        }

        #endregion

        #region Stock Menu Handling

        #region Sale/Sale Order

        /// <summary>
        /// The recent entry is always recorded against mnuSaleBill itself, whatever item raised the
        /// click.
        /// </summary>
        private void mnuSaleBill_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuSaleBill);
            Form frmSale = new WELMERIO.Forms.Transaction.SaleDoc();
            ShowChild(frmSale);
        }

        private void mnuSaleChallan_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This overload also passes an explicit caption and image for the recent menu entry.
        /// </summary>
        private void mnuSaleOrder_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuSaleOrder, "Sale Order Document", mnuSaleOrder.Image);
            Form frmSaleOrder = new WELMERIO.Forms.Transaction.SaleOrderDoc();
            ShowChild(frmSaleOrder);
        }

        #endregion

        #endregion

        #region Context Menu Handling

        /// <summary>
        /// The MDI background menu is suppressed whenever a child window is active, so it only
        /// opens on the empty MDI area.
        /// </summary>
        private void mnuCtxMDI_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(this.ActiveMdiChild != null)
            {
                e.Cancel = true;
                return;
            }

            // The remove-background item is shown only when a background image is set.
            mnuCtxRemoveBackground.Visible = this.BackgroundImage != null;
        }

        #endregion        

        #region Reports Menu

        #region Sale Report

        /// <summary>
        /// Report commands share one pattern: record the command as recent, open a DBH connection,
        /// and show the report. The using block disposes the connection when ShowReport returns or
        /// throws.
        /// </summary>
        private void mnuReportsSaleMain_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);
            
            try
            {
                using(DBH connection = new DBH())
                {
                    RenbeVoSaleRegister reportingMain = new RenbeVoSaleRegister();
                    // The main form is passed to ShowReport along with the title shown for the
                    // report.
                    reportingMain.ShowReport(connection, this, "Sale Report");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                // Only one level of inner exception is added to the log text, and the user only
                // sees the generic warning.
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same pattern as the sale report, using the sale return register.
        /// </summary>
        private void mnuReportsSaleReturn_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    RenbeVoSaleReturnRegister reportingMain = new RenbeVoSaleReturnRegister();
                    reportingMain.ShowReport(connection, this, "Sale Return Report");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region Purchase Report

        /// <summary>
        /// Same pattern as the sale report, using the purchase register.
        /// </summary>
        private void mnuReportsPurchaseMain_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    RenbeVoPurchaseRegister reportingMain = new RenbeVoPurchaseRegister();
                    reportingMain.ShowReport(connection, this, "Purchase Report");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same pattern, using the purchase return register, with failures logged under this
        /// method's name.
        /// </summary>
        private void mnuReportsPurchaseReturn_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    RenbeVoPurchaseReturnRegister reportingMain = new RenbeVoPurchaseReturnRegister();
                    reportingMain.ShowReport(connection, this, "Purchase Return Report");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region Batch Report

        #region Sale

        /// <summary>
        /// Batch registers only open a connection and show the report. They are not recorded in the
        /// recent menu, and exceptions are not caught here.
        /// </summary>
        private void mnuBatchSale_Click(object sender, EventArgs e)
        {
            using(DBH connection = new DBH())
            {
                RenbeVoBatchSaleRegister reportingMain = new RenbeVoBatchSaleRegister();
                reportingMain.ShowReport(connection, this, "Batch Sale Register");
            }
        }

        /// <summary>
        /// Batch sale return register, connection disposed when the report call returns.
        /// </summary>
        private void mnuBatchSaleReturn_Click(object sender, EventArgs e)
        {
            using(DBH connection = new DBH())
            {
                RenbeVoBatchSaleReturnRegister reportingMain = new RenbeVoBatchSaleReturnRegister();
                reportingMain.ShowReport(connection, this, "Batch Sale Return Register");
            }
        }

        #endregion

        #region Purchase

        /// <summary>
        /// Batch purchase register, same direct pattern as the batch sale commands.
        /// </summary>
        private void mnuBatchPurchase_Click(object sender, EventArgs e)
        {
            using(DBH connection = new DBH())
            {
                RenbeVoBatchPurchaseRegister reportingMain = new RenbeVoBatchPurchaseRegister();
                reportingMain.ShowReport(connection, this, "Batch Purchase Register");
            }
        }

        /// <summary>
        /// Batch purchase return register, same direct pattern.
        /// </summary>
        private void mnuBatchPurchaseReturn_Click(object sender, EventArgs e)
        {
            using(DBH connection = new DBH())
            {
                RenbeVoBatchPurchaseReturnRegister reportingMain = new RenbeVoBatchPurchaseReturnRegister();
                reportingMain.ShowReport(connection, this, "Batch Purchase Return Register");
            }
        }

        #endregion

        #endregion

        #region Bank Reports

        /// <summary>
        /// Cash and bank reports record the fixed menu item instead of sender, so the recent entry
        /// always points at the Reports menu item.
        /// </summary>
        private void mnuReportsCashBankRegister_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuReportsCashBankRegister, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    RenbeVoCashBankRegisters reportingMain = new RenbeVoCashBankRegisters();
                    reportingMain.ShowReport(connection, this, "Cash / Bank Register");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same pattern, using the register that includes agents.
        /// </summary>
        private void mnuReportsCashBankWithAgentRegister_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuReportsCashBankWithAgentRegister, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    CashBankRegistersWithAgent reportingMain = new CashBankRegistersWithAgent();
                    reportingMain.ShowReport(connection, this, "Cash / Bank Register with Agent");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same pattern, using the double-column cash and bank report.
        /// </summary>
        private void mnuReportsCashBankDoubleColumn_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuReportsCashBankDoubleColumn, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    CashBankDoubleColumn reportingMain = new CashBankDoubleColumn();
                    reportingMain.ShowReport(connection, this, "Cash / Bank Double Column");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same pattern, using the cash and bank trial report.
        /// </summary>
        private void mnuReportsCashBankTrial_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuReportsCashBankTrial, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    CashBankTrial reportingMain = new CashBankTrial();
                    reportingMain.ShowReport(connection, this, "Cash / Bank Trial");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same pattern, using the cash and bank negative analysis report.
        /// </summary>
        private void mnuReportsCashBankNegativeAnalysis_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(mnuReportsCashBankNegativeAnalysis, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    CashBankNegativeAnalysis reportingMain = new CashBankNegativeAnalysis();
                    reportingMain.ShowReport(connection, this, "Cash / Bank Negative Analysis");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #region Misc. Registers

        /// <summary>
        /// Shows the collection register without a recent entry or local error handling.
        /// </summary>
        private void mnuCollectionRegister_Click(object sender, EventArgs e)
        {
            using(DBH connection = new DBH())
            {
                RenbeVoCollectionRegister reportingMain = new RenbeVoCollectionRegister();
                reportingMain.ShowReport(connection, this, "Collection Register");
            }
        }

        /// <summary>
        /// The journal voucher report records the sender as recent and uses the shared warn-and-log
        /// failure handling.
        /// </summary>
        private void mnuReportsJournalVoucher_Click(object sender, EventArgs e)
        {
            UpdateRecentMenuList(sender, true);

            try
            {
                using(DBH connection = new DBH())
                {
                    RenbeVoJournalRegister reportingMain = new RenbeVoJournalRegister();
                    reportingMain.ShowReport(connection, this, "Journal Voucher Report");
                }
            }
            catch(Exception exp)
            {
                //Notify User                
                Msg.ShowWarning("Report initialization failed!");

                //Log Error
                StringBuilder errMsg = new StringBuilder(exp.Message);
                if(exp.InnerException != null)
                {
                    errMsg.AppendLine();
                    errMsg.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(errMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        #endregion

        #endregion
    }
}
