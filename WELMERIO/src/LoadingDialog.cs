/*
 * Shows a small borderless progress form that runs one of four background jobs, chosen by the
 * LoadingAction passed to the constructor, or only shows a marquee for OnlyDisplayTop. Form_Shown
 * starts the matching BackgroundWorker. Its DoWork runs off the UI thread and pushes status text
 * through ReportProgress. Its RunWorkerCompleted handler, back on the UI thread, shows or logs any
 * error, sets DialogResult and closes the form. The caller reads the outcome from DialogResult,
 * and after FetchCompanyInfo also from CompanyInfoFetched. Escape sets a cancel flag that the
 * settings-loading worker checks between steps, and Form_Closed clears it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Report.ReportCtrls.Classes;
using WELMERIO.Shared.SQLClient;
using WELMERIO.SQL.Script;

#endregion

namespace WELMERIO.Forms
{
	public class LoadingDialog : FormExtended
	{
		/// <summary>
		/// Selects which job Form_Shown starts; OnlyDisplayTop starts none, so the dialog stays
		/// open until the caller closes it.
		/// </summary>
		public enum LoadingAction
		{
			AppSettingLoad,
			DatabaseUpgrade,
			DropDatabase,
			FetchCompanyInfo,
			OnlyDisplayTop
		}
		/// <summary>
		/// Filled by bgwGetCompanyInfo_DoWork from the Settings table of the named database. Name,
		/// Alias and ID fall back to fixed placeholder text when their key is missing, while a
		/// missing or empty DB_VER fails the whole fetch.
		/// </summary>
		public struct CompanyInfo
		{
			public string Name;
			public string Alias;
			public string ID;
			public string DatabaseName;
			public int DBVersion;
		}
		private LoadingDialog.LoadingAction _loadingAction;
		private DBH _dbh;
		/// <summary>
		/// Target database for DropDatabase and FetchCompanyInfo; the constructors that take no
		/// name leave it empty.
		/// </summary>
		private string _sDatabaseNameToOperate;
		private LoadingDialog.CompanyInfo _companyInfo;
		/// <summary>
		/// Open-connection rows found by the drop worker, kept on the form so the UI-thread
		/// completion handler can show them in a grid.
		/// </summary>
		private DataTable _dtOpenConDetails;
		/// <summary>
		/// Set by the UI thread on Escape and read on the load-settings worker thread by
		/// SleepCurrentThreadThenCheckCancelAction.
		/// </summary>
		private bool _bolCancelRequested;
		private IContainer components;
		private Label lblMsg;
		private ProgressBar progBar;
		private BackgroundWorker bgwLoadSettings;
		private BackgroundWorker bgwDatabaseUpgrade;
		private BackgroundWorker bgwDropDatabase;
		private BackgroundWorker bgwGetCompanyInfo;
		private GradientPan gradientPan1;
		/// <summary>
		/// Leaves _dbh null; OnlyDisplayTop starts no worker, so it is the action that never
		/// touches the handle.
		/// </summary>
		public LoadingDialog(LoadingDialog.LoadingAction loadingAction, string sDefaultMessage) : this(loadingAction, null, string.Empty, sDefaultMessage)
		{
		}
		public LoadingDialog(LoadingDialog.LoadingAction loadingAction, DBH dbh) : this(loadingAction, dbh, string.Empty, "Loading...")
		{
		}
		public LoadingDialog(LoadingDialog.LoadingAction loadingAction, DBH dbh, string sDatabaseName) : this(loadingAction, dbh, sDatabaseName, "Loading...")
		{
		}

        /// <summary>
        /// Read by Form_Shown, so it must be set before the form is shown to have any effect.
        /// </summary>
        private Boolean _bolShowProgressBar = true;

		/// <summary>
		/// All other constructors chain here; the label text set here stays until a worker reports
		/// progress or Form_Shown replaces it.
		/// </summary>
		public LoadingDialog(LoadingDialog.LoadingAction loadingAction, DBH dbh, string sDatabaseName, string sDefaultMessage)
		{
			this.InitializeComponent();
			try
			{
				// On OS major versions below 6 the designer's 0.7 opacity is reset to fully
				// opaque; any exception while doing so is swallowed so construction still
				// completes.
				if (base.Opacity != 1.0 && Environment.OSVersion.Version.Major < 6)
				{
					base.Opacity = 1.0;
				}
			}
			catch
			{
			}
			this._loadingAction = loadingAction;
			this._dbh = dbh;
			this._sDatabaseNameToOperate = sDatabaseName;
			this.lblMsg.Text = sDefaultMessage;
			// Enlarges the label font by 3 points and makes it bold, keeping the family.
			Font font = new Font(this.lblMsg.Font.FontFamily, this.lblMsg.Font.Size + 3f, FontStyle.Bold);
			this.lblMsg.Font = font;
		}
		private void Form_Shown(object sender, EventArgs e)
		{
			// With the bar hidden, the label grows 25 pixels taller so the message can use the
			// freed space.
			if (!_bolShowProgressBar) 
			{
				progBar.Visible = false;
				lblMsg.Height = lblMsg.Height + 25;
			}

			// Workers start here rather than in the constructor so that progress reports reach a
			// form whose window already exists.
			if (this._loadingAction == LoadingDialog.LoadingAction.OnlyDisplayTop)
			{
				this.progBar.Style = ProgressBarStyle.Marquee;
			}
			else if (this._loadingAction == LoadingDialog.LoadingAction.AppSettingLoad)
			{
				this.bgwLoadSettings.RunWorkerAsync();
			}
			else if (this._loadingAction == LoadingDialog.LoadingAction.DatabaseUpgrade)
			{
				this.progBar.Style = ProgressBarStyle.Marquee;
				this.bgwDatabaseUpgrade.RunWorkerAsync();
			}
			else if (this._loadingAction == LoadingDialog.LoadingAction.DropDatabase)
			{
				this.progBar.Style = ProgressBarStyle.Marquee;
				this.bgwDropDatabase.RunWorkerAsync();
			}
			else if (this._loadingAction == LoadingDialog.LoadingAction.FetchCompanyInfo)
			{
				// bgwGetCompanyInfo reports no progress, so this is the only text shown while it
				// runs.
				this.lblMsg.Text = "Fetching Company Information...";
				this.progBar.Style = ProgressBarStyle.Marquee;
				this.bgwGetCompanyInfo.RunWorkerAsync();
			}
			// Brings the dialog to the front once its job has started.
			base.Activate();
		}
		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
			// Reaches the form even when a child control has focus because KeyPreview is set in
			// InitializeComponent.
			if (e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				this._bolCancelRequested = true;
			}
		}
		private void Form_Closed(object sender, FormClosedEventArgs e)
		{
			// Clears any Escape press so a later ShowDialog on the same instance does not start
			// out cancelled.
			this._bolCancelRequested = false;
		}

        public bool ShowProgressBar
        {
            get { return _bolShowProgressBar; }
            set { _bolShowProgressBar = value; }
        }

		/// <summary>
		/// Meaningful only after a FetchCompanyInfo run that ended with DialogResult.OK; otherwise
		/// fields may be unset or partly filled.
		/// </summary>
		public LoadingDialog.CompanyInfo CompanyInfoFetched
		{
			get
			{
				return this._companyInfo;
			}
		}

		/// <summary>
		/// Doubles every closing bracket so the name can sit between [ and ]; for example a]b
		/// becomes a]]b, and null becomes an empty string.
		/// </summary>
		private static string QuoteIdentifier(string sName)
		{
			return (sName ?? string.Empty).Replace("]", "]]");
		}

        [DebuggerNonUserCode()]
		private void SleepCurrentThreadThenCheckCancelAction(int iSleepMS)
		{
            Thread.Sleep(iSleepMS);
            if (_bolCancelRequested)
            {
                throw new DBLibWarning("Action cancelled by user");
            }
		}
        [DebuggerNonUserCode()]
        private void bgwLoadSettings_DoWork(object sender, DoWorkEventArgs e)
		{
			this.bgwLoadSettings.ReportProgress(5, "Checking for updates...");
			SqlCommand sqlCommand = new SqlCommand();
			sqlCommand.Connection = this._dbh.GetConnection();
			// Zero removes the command timeout; the same command object is reused for every query
			// below.
			sqlCommand.CommandTimeout = 0;
			string cmdText = "SELECT vValue FROM Settings WHERE vKey = N'DB_VER' AND vUserID = N'';";
			sqlCommand.CommandText = cmdText;
			object value = sqlCommand.ExecuteScalar();
			int dbVersion = MyCore.GetInt(value);
			cmdText = "SELECT vValue FROM Settings WHERE vKey = N'DB_UPDATE' AND vUserID = N'';";
			sqlCommand.CommandText = cmdText;
			value = sqlCommand.ExecuteScalar();
			int minorVersion = MyCore.GetInt(value);
			int highestMinorVersion = 0;
			// A highest minor version exists only for DB_VER 16. For any other version it stays 0,
			// so the upgrade below is skipped for any non-negative stored DB_UPDATE.
			if (dbVersion == 16)
			{
				highestMinorVersion = DatabaseUpgrade.GetHighestMinorVersionDB16;
			}
			if (minorVersion < highestMinorVersion)
			{
				this.bgwLoadSettings.ReportProgress(30, "Performing minor database upgrade from " + minorVersion + " to " + highestMinorVersion + "...");
				// Returns the minor version reached; only a positive result is written back as
				// DB_UPDATE.
				int newMinorVersion = DBUtil.MinorDatabaseUpgradeDB15(this._dbh, minorVersion, highestMinorVersion, Program.DBHostTopology != Topology.Remote);
				if (newMinorVersion > 0)
				{
					this.bgwLoadSettings.ReportProgress(70, "Updating application settings...");
					sqlCommand.CommandType = CommandType.StoredProcedure;
					sqlCommand.CommandText = "SaveSetting";
					sqlCommand.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 100).Value = "DB_UPDATE";
					sqlCommand.Parameters.Add("@i_vSettingValue", SqlDbType.NVarChar, 255).Value = newMinorVersion;
					sqlCommand.Parameters.Add("@i_vUserID", SqlDbType.NVarChar, 15).Value = "";
					sqlCommand.ExecuteNonQuery();
					// Restores text mode and drops the three stored-procedure parameters, since
					// the same command runs plain queries afterwards.
					sqlCommand.CommandType = CommandType.Text;
					sqlCommand.Parameters.Clear();
					this.bgwLoadSettings.ReportProgress(99, "Upgrade operation successful.");
					this.SleepCurrentThreadThenCheckCancelAction(500);
				}
			}
			this.bgwLoadSettings.ReportProgress(10, "Initializing application settings...");
			RawCompanySetting.Setting.InitSettings();
			this.SleepCurrentThreadThenCheckCancelAction(200);
			this.bgwLoadSettings.ReportProgress(35, "Caching application settings...");
			CachedCompanySetting.Default.InitSettings();
			this.SleepCurrentThreadThenCheckCancelAction(200);
			// An empty current financial year raises a plain Exception, so the dialog closes with
			// DialogResult.Retry.
			if (CachedCompanySetting.Default.CurrentFinancialYear.Length == 0)
			{
				throw new Exception("The company requested to load is not configured correctly\r\n\r\nDescription:\r\nMissing Setting Value for the key CURRENT_FINANCIAL_YEAR");
			}
			if (CachedCompanySetting.Default.IsRestobarModuleEnabled)
			{
				this.bgwLoadSettings.ReportProgress(45, "Caching Restobar settings...");
				RestobarSetting.Default.InitSettings();
				this.SleepCurrentThreadThenCheckCancelAction(200);
			}
			if (CachedCompanySetting.Default.IsFrontDeskModuleEnabled)
			{
				this.bgwLoadSettings.ReportProgress(50, "Caching FrontDesk settings...");
				FrontDeskSettingsRaw.Setting.InitSettings();
				FrontDeskSettings.Default.InitSettings();
				this.SleepCurrentThreadThenCheckCancelAction(200);
			}
			this.bgwLoadSettings.ReportProgress(70, "Caching Terms and Conditions...");
			cmdText = "SELECT vbValue FROM BigSettings WHERE vKey = N'SALE_TERMS_CONDITIONS'";
			sqlCommand.CommandText = cmdText;
			value = sqlCommand.ExecuteScalar();
			// ExecuteScalar returns null when no row matches, leaving the existing terms text
			// untouched; stored bytes are decoded as UTF-16.
			if (value != null)
			{
				byte[] bytes = (byte[])value;
				DataPrinting.SaleDocTermConditon = Encoding.Unicode.GetString(bytes);
			}
			cmdText = "SELECT vbValue FROM BigSettings WHERE vKey = N'ORDER_TERMS_CONDITIONS'";
			sqlCommand.CommandText = cmdText;
			value = sqlCommand.ExecuteScalar();
			if (value != null)
			{
				byte[] bytes = (byte[])value;
				DataPrinting.OrderDocTermCondition = Encoding.Unicode.GetString(bytes);
			}
			SMSHelper.LoadSMSSetting(this._dbh);
			this.SleepCurrentThreadThenCheckCancelAction(200);
			// The balance check runs only when today's financial year equals the company's current
			// financial year.
			if (DateUtil.GetFinancialYear(DateTime.Today, CachedCompanySetting.Default.IsJanuaryDecemberFinancialYear).Equals(CachedCompanySetting.Default.CurrentFinancialYear))
			{
				cmdText = "SELECT DATEDIFF(DAY, CONVERT(SMALLDATETIME, vValue), GETDATE()) AS iDayDiff FROM Settings WHERE vKey = N'[AUTO_UPDATE]BALANCE_UPDATE_SERVER_DATE'";
				sqlCommand.CommandText = cmdText;
				value = sqlCommand.ExecuteScalar();
				// Starts an update when no date is stored, the stored date lies in the future, or
				// its age reaches the sync duration. For example, a date 10 days old with a 7-day
				// duration gives 10 >= 7 and starts the update.
				if (value == null || Convert.ToInt32(value) < 0 || Convert.ToInt32(value) >= CachedCompanySetting.Default.RunningBalanceSyncDurationDay)
				{
					this.bgwLoadSettings.ReportProgress(75, "Initiating running balance update...");
					Thread.Sleep(500);
					// Runs on its own thread without being awaited, so loading continues and the
					// dialog may close before the update ends.
					new Thread(delegate()
					{
						DBOperation.PerformBalanceUpdate();
                    })
					{
						Name = "Running Balance Update"
					}.Start();
				}
			}
			this.bgwLoadSettings.ReportProgress(90, "Initilizing report settings...");
			// Report settings live in a per-user folder created on demand; database SalesDB, for
			// example, gets SalesDB_RptSettings.xml inside it.
			string reportSettingsPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Application.CompanyName + "\\WELMERIO\\Report Settings\\";
			DirectoryInfo directoryInfo = new DirectoryInfo(reportSettingsPath);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
			reportSettingsPath = Path.Combine(directoryInfo.FullName, this._dbh.Database + "_RptSettings.xml");
			ConfigrationSettings.Default.SetConfigFile(reportSettingsPath);
			this.SleepCurrentThreadThenCheckCancelAction(200);
			this.bgwLoadSettings.ReportProgress(100, "Loading Finished");
		}
		private void bgwLoadSettings_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			this.lblMsg.Text = e.UserState.ToString();
			this.progBar.Value = e.ProgressPercentage;
		}
        /// <summary>
        /// Maps the outcome: success gives OK, a DBLibWarning (cancel) gives Cancel with no message
        /// box, and any other error is shown and logged and gives Retry.
        /// </summary>
        private void bgwLoadSettings_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.progBar.Style = ProgressBarStyle.Continuous;
			this.progBar.Value = 100;
			if (e.Error != null)
			{
				Exception error = e.Error;
				if (error is DBLibWarning)
				{
					this.lblMsg.Text = error.Message;
					base.DialogResult = DialogResult.Cancel;
					base.Refresh();
					base.Close();
					return;
				}
				Msg.ShowError(error.Message);
				StringBuilder sb = new StringBuilder(error.Message);
				// Adds the inner exception's message to the logged text only; the user sees only
				// the outer message.
				if (error.InnerException != null)
				{
					sb.AppendLine();
					sb.AppendLine(error.InnerException.Message);
				}
				Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				base.DialogResult = DialogResult.Retry;
			}
			else
			{
				base.DialogResult = DialogResult.OK;
			}
			base.Close();
		}
        /// <summary>
        /// DBUtil.UpgradeDatabase reports failure by returning false, which is turned into an
        /// exception so the completion handler sees it in e.Error.
        /// </summary>
        private void bgwDatabaseUpgrade_DoWork(object sender, DoWorkEventArgs e)
		{
			this.bgwDatabaseUpgrade.ReportProgress(0, "Upgrading database...");
			Thread.Sleep(500);
			if (!DBUtil.UpgradeDatabase(this._dbh, Program.AppShortName, Program.DefaultSupportedDBVersion, Program.DBHostTopology != Topology.Remote))
			{
				throw new Exception("Upgrade operation failed");
			}
			this.bgwDatabaseUpgrade.ReportProgress(0, "Upgrade operation successful.");
			Thread.Sleep(500);
		}

        private void bgwDatabaseUpgrade_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.lblMsg.Text = e.UserState.ToString();
		}

        /// <summary>
        /// Any upgrade error is shown and logged and closes with Cancel; success closes with OK.
        /// </summary>
        private void bgwDatabaseUpgrade_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.progBar.Style = ProgressBarStyle.Continuous;
			this.progBar.Value = 100;
			if (e.Error != null)
			{
				Msg.ShowError(e.Error.Message);
				StringBuilder sb = new StringBuilder(e.Error.Message);
				if (e.Error.InnerException != null)
				{
					sb.AppendLine(e.Error.InnerException.Message);
				}
				Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				base.DialogResult = DialogResult.Cancel;
			}
			else
			{
				base.DialogResult = DialogResult.OK;
			}
			base.Close();
		}
        [DebuggerNonUserCode()]
		private void bgwDropDatabase_DoWork(object sender, DoWorkEventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder();
			SqlCommand sqlCommand = new SqlCommand();
			this.bgwDropDatabase.ReportProgress(0, "Attempting to change connection to master...");
			Thread.Sleep(500);
			// The session moves to master because SQL Server will not drop a database the current
			// connection is using.
			this._dbh.GetConnection().ChangeDatabase("master");
			this.bgwDropDatabase.ReportProgress(0, "Getting open connection details for the target database...");
			Thread.Sleep(500);
			stringBuilder.Length = 0;
			stringBuilder.AppendLine("SELECT COUNT(dbid) AS [Connection-Count],");
			stringBuilder.AppendLine("   RTRIM(hostname) AS [Host-Name],");
			stringBuilder.AppendLine("   RTRIM(loginame) AS [Login-Name],");
			stringBuilder.AppendLine("   RTRIM(program_name) AS Program,");
			stringBuilder.AppendLine("   RTRIM(STATUS) AS [Connection-Status],");
			stringBuilder.AppendLine("   RTRIM(hostprocess) AS [Process-ID]");
			stringBuilder.AppendLine("FROM sys.sysprocesses");
			stringBuilder.AppendLine("WHERE dbid = DB_ID(@DatabaseName)");
			// Connections from this application's own process ID are left out, so only other hosts
			// or programs block the drop.
			stringBuilder.AppendLine("   AND hostprocess <> @HostProcessID");
			stringBuilder.AppendLine("GROUP BY dbid,");
			stringBuilder.AppendLine("   hostname,");
			stringBuilder.AppendLine("   loginame,");
			stringBuilder.AppendLine("   program_name,");
			stringBuilder.AppendLine("   STATUS,");
			stringBuilder.AppendLine("   hostprocess");
			sqlCommand.CommandText = stringBuilder.ToString();
			sqlCommand.Parameters.AddWithValue("@DatabaseName", this._sDatabaseNameToOperate);
			sqlCommand.Parameters.AddWithValue("@HostProcessID", Process.GetCurrentProcess().Id);
			this._dtOpenConDetails = this._dbh.GetInitedDataTableObject(sqlCommand, true);
			if (this._dtOpenConDetails.Rows.Count > 0)
			{
				this.bgwDropDatabase.ReportProgress(0, "Open connection exists!");
				// This marker message is matched by text in bgwDropDatabase_RunWorkerCompleted to
				// show the connection grid, so both strings must stay identical.
				throw new Exception("OPEN_CONNECTION_EXISTS");
			}
			this._dtOpenConDetails.Dispose();
			sqlCommand.Parameters.Clear();
			this.bgwDropDatabase.ReportProgress(0, "Setting Single User Mode with immediate rollback...");
			Thread.Sleep(500);
			// Single-user mode with immediate rollback disconnects other sessions and keeps them
			// from reconnecting between the check above and the drop.
			sqlCommand.CommandText = "ALTER DATABASE [" + QuoteIdentifier(this._sDatabaseNameToOperate) + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
			this._dbh.ExecuteNonQuery(sqlCommand, true);
			this.bgwDropDatabase.ReportProgress(0, "Initiating Auto Backup operation...");
			Thread.Sleep(500);
			string cmdText = "BACKUP DATABASE @DATABASE_NAME TO DISK = @BACKUP_PATH WITH DESCRIPTION = @BACKUP_DESCRIPTION, FORMAT, INIT, NAME = @DATABASE_BACKUP_NAME, SKIP, NOREWIND, NOUNLOAD, STATS = 10";
			sqlCommand.CommandText = cmdText;
			sqlCommand.Parameters.Add("@DATABASE_NAME", SqlDbType.NVarChar).Value = this._sDatabaseNameToOperate;
			sqlCommand.Parameters.Add("@DATABASE_BACKUP_NAME", SqlDbType.NVarChar).Value = this._sDatabaseNameToOperate + " Full Database Backup before Drop";
			sqlCommand.Parameters.Add("@BACKUP_DESCRIPTION", SqlDbType.NVarChar).Value = "Backup taken by WELMERIO before drop database attempt";
			// A bare file name, which the server resolves on its own side rather than on this
			// machine.
			sqlCommand.Parameters.Add("@BACKUP_PATH", SqlDbType.NVarChar).Value = this._sDatabaseNameToOperate + "_Before_Drop.bak";
			this._dbh.ExecuteNonQuery(sqlCommand, true);
			this.bgwDropDatabase.ReportProgress(0, "Deleting the database...");
			Thread.Sleep(500);
			sqlCommand.Parameters.Clear();
			sqlCommand.CommandText = string.Format("DROP DATABASE [{0}]", QuoteIdentifier(this._sDatabaseNameToOperate));
			this._dbh.ExecuteNonQuery(sqlCommand, true);
			Program.LogEvent("Database " + this._sDatabaseNameToOperate + " is dropped as a request by the user", REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
			this.bgwDropDatabase.ReportProgress(0, "Updating Catalog Master...");
            // Runs after the drop, so if this delete fails, the database is already gone while its
            // catalog row remains.
            sqlCommand.CommandText = string.Format("DELETE FROM [{0}].dbo.CatalogMaster WHERE vDatabaseName = @vDatabaseName", Program.CatalogDatabaseName);
			sqlCommand.Parameters.Add("@vDatabaseName", SqlDbType.NVarChar).Value = this._sDatabaseNameToOperate;
			this._dbh.ExecuteNonQuery(sqlCommand, true);
			Thread.Sleep(500);
			this.bgwDropDatabase.ReportProgress(0, "Operation Completed Successfully");
			Thread.Sleep(500);
		}

        private void bgwDropDatabase_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.lblMsg.Text = e.UserState.ToString();
		}

        /// <summary>
        /// The open-connection case shows the captured rows in a DataDialogBox sized to 80 percent
        /// of the screen. Other errors are shown with any inner message and logged. Both close with
        /// Cancel.
        /// </summary>
        private void bgwDropDatabase_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.progBar.Style = ProgressBarStyle.Continuous;
			this.progBar.Value = 100;
			if (e.Error != null)
			{
				if (e.Error.Message == "OPEN_CONNECTION_EXISTS" && this._dtOpenConDetails != null)
				{
					StringBuilder stringBuilder = new StringBuilder("Open connection exists with the target database it cannot be deleted\r\n");
					stringBuilder.Append("You may review the following data and retry after rectification");
					DataDialogBox dataDialogBox = new DataDialogBox(stringBuilder.ToString(), this._dtOpenConDetails, DataDialogBox.MessageType.Information, DataDialogBox.ButtonType.OK, true, false, FormUtil.GetNPercentScreenSize(this, 80), this.Font);
					dataDialogBox.ShowDialog(this);
				}
				else
				{
					StringBuilder sb = new StringBuilder(e.Error.Message);
					if (e.Error.InnerException != null)
					{
						sb.AppendLine();
						sb.AppendLine();
						sb.AppendLine(e.Error.InnerException.Message);
					}
					Msg.ShowError(sb);
					Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
				}
				base.DialogResult = DialogResult.Cancel;
			}
			else
			{
				Msg.ShowInfo("The database is deleted successfully");
				base.DialogResult = DialogResult.OK;
			}
			base.Close();
		}
        /// <summary>
        /// Reads four keys from another database's Settings table through a three-part name and
        /// checks DB_VER against the supported range before filling _companyInfo.
        /// </summary>
        private void bgwGetCompanyInfo_DoWork(object sender, DoWorkEventArgs e)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendLine("SELECT vKey, vValue ");
			stringBuilder.AppendFormat("FROM [{0}].[dbo].[Settings] \r\n", QuoteIdentifier(this._sDatabaseNameToOperate));
			stringBuilder.AppendLine("WHERE vKey ");
			stringBuilder.AppendLine("IN (N'COMPANY_NAME', N'COMPANY_ALIAS', N'COMPANY_ID', N'DB_VER')");
			DataTable settingsTable = this._dbh.GetInitedDataTableObject(stringBuilder.ToString(), true);
            // Column 1 is vValue because of the SELECT order above.
            DataRow[] settingRows = settingsTable.Select("vKey = 'DB_VER'");
            if (settingRows.Length == 0 || settingRows[0][1].ToString().Length == 0)
            {
                throw new Exception("The source database is invalid it does not contain required settings");
            }
            // A non-numeric DB_VER throws here and ends the fetch with Cancel.
            int dbVersion = Convert.ToInt32(settingRows[0][1].ToString());
            // For example, with supported versions 15 and 16, a DB_VER of 17 is rejected as too
            // new and 14 as needing an upgrade.
            if (dbVersion > Program.SupportedDBVersions.Max())
            {
                throw new Exception("The source database is of higher version than supported\r\nYou may require to upgrade the software");
            }
            if (dbVersion < Program.SupportedDBVersions.Min())
            {
                throw new Exception("The source database need to upgrade before considering as copy source");
            }
            this._companyInfo.DBVersion = dbVersion;
            settingRows = settingsTable.Select("vKey = 'COMPANY_NAME'");
            if (settingRows.Length != 0)
            {
                this._companyInfo.Name = settingRows[0][1].ToString();
            }
            else
            {
                this._companyInfo.Name = "Unknown Company Name";
            }
            settingRows = settingsTable.Select("vKey = 'COMPANY_ALIAS'");
            if (settingRows.Length != 0)
            {
                this._companyInfo.Alias = settingRows[0][1].ToString();
            }
            else
            {
                this._companyInfo.Alias = "Unknown";
            }
            settingRows = settingsTable.Select("vKey = 'COMPANY_ID'");
            if (settingRows.Length != 0)
            {
                this._companyInfo.ID = settingRows[0][1].ToString();
                // Returning here skips the placeholder ID below.
                return;
            }
            this._companyInfo.ID = "UNKNOWN-COMPANY";
		}
        /// <summary>
        /// Errors are shown but not logged; the result is Cancel on error and OK otherwise.
        /// </summary>
        private void bgwGetCompanyInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.progBar.Style = ProgressBarStyle.Continuous;
			this.progBar.Value = 100;
			if (e.Error != null)
			{
				StringBuilder stringBuilder = new StringBuilder(e.Error.Message);
				if (e.Error.InnerException != null)
				{
					stringBuilder.AppendLine();
					stringBuilder.AppendLine();
					stringBuilder.AppendLine(e.Error.InnerException.Message);
				}
				Msg.ShowError(stringBuilder.ToString());
				base.DialogResult = DialogResult.Cancel;
			}
			else
			{
				base.DialogResult = DialogResult.OK;
			}
			base.Close();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the controls and wires DoWork, ProgressChanged and RunWorkerCompleted for three
		/// workers; bgwGetCompanyInfo gets no progress handler and does not report progress.
		/// KeyPreview lets Form_KeyDown see Escape.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblMsg = new System.Windows.Forms.Label();
			this.progBar = new System.Windows.Forms.ProgressBar();
			this.bgwLoadSettings = new System.ComponentModel.BackgroundWorker();
			this.bgwDatabaseUpgrade = new System.ComponentModel.BackgroundWorker();
			this.bgwDropDatabase = new System.ComponentModel.BackgroundWorker();
			this.bgwGetCompanyInfo = new System.ComponentModel.BackgroundWorker();
			this.gradientPan1 = new WELMERIO.Controls.Extended.GradientPan(this.components);
			this.gradientPan1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblMsg
			// 
			this.lblMsg.BackColor = System.Drawing.Color.Transparent;
			this.lblMsg.ForeColor = System.Drawing.Color.White;
			this.lblMsg.Location = new System.Drawing.Point(12, 17);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(406, 18);
			this.lblMsg.TabIndex = 0;
			this.lblMsg.Text = "Loading...";
			this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblMsg.UseWaitCursor = true;
			// 
			// progBar
			// 
			this.progBar.Location = new System.Drawing.Point(12, 50);
			this.progBar.Name = "progBar";
			this.progBar.Size = new System.Drawing.Size(406, 10);
			this.progBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progBar.TabIndex = 1;
			this.progBar.UseWaitCursor = true;
			// 
			// bgwLoadSettings
			// 
			this.bgwLoadSettings.WorkerReportsProgress = true;
			this.bgwLoadSettings.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwLoadSettings_DoWork);
			this.bgwLoadSettings.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwLoadSettings_ProgressChanged);
			this.bgwLoadSettings.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwLoadSettings_RunWorkerCompleted);
			// 
			// bgwDatabaseUpgrade
			// 
			this.bgwDatabaseUpgrade.WorkerReportsProgress = true;
			this.bgwDatabaseUpgrade.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDatabaseUpgrade_DoWork);
			this.bgwDatabaseUpgrade.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDatabaseUpgrade_ProgressChanged);
			this.bgwDatabaseUpgrade.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDatabaseUpgrade_RunWorkerCompleted);
			// 
			// bgwDropDatabase
			// 
			this.bgwDropDatabase.WorkerReportsProgress = true;
			this.bgwDropDatabase.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDropDatabase_DoWork);
			this.bgwDropDatabase.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDropDatabase_ProgressChanged);
			this.bgwDropDatabase.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDropDatabase_RunWorkerCompleted);
			// 
			// bgwGetCompanyInfo
			// 
			this.bgwGetCompanyInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetCompanyInfo_DoWork);
			this.bgwGetCompanyInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetCompanyInfo_RunWorkerCompleted);
			// 
			// gradientPan1
			// 
			this.gradientPan1.Controls.Add(this.lblMsg);
			this.gradientPan1.Controls.Add(this.progBar);
			this.gradientPan1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPan1.GradientEndColor = System.Drawing.Color.DodgerBlue;
			this.gradientPan1.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(89)))), ((int)(((byte)(144)))));
			this.gradientPan1.Image = null;
			this.gradientPan1.ImageLocation = new System.Drawing.Point(4, 4);
			this.gradientPan1.Location = new System.Drawing.Point(0, 0);
			this.gradientPan1.Name = "gradientPan1";
			this.gradientPan1.ShadowOffSet = 0;
			this.gradientPan1.Size = new System.Drawing.Size(430, 70);
			this.gradientPan1.TabIndex = 0;
			this.gradientPan1.UseWaitCursor = true;
			// 
			// LoadingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Gray;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(430, 70);
			this.Controls.Add(this.gradientPan1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "LoadingDialog";
			this.Opacity = 0.7D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Loading Dialog";
			this.UseWaitCursor = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Closed);
			this.Shown += new System.EventHandler(this.Form_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
			this.gradientPan1.ResumeLayout(false);
			this.ResumeLayout(false);
			
		}
	}
}
