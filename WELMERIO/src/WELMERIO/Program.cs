/*
 * Starts the desktop application, then keeps its global state in static fields. Main takes an
 * optional settings XML path from the first argument and uses it to name a system-wide mutex and a
 * registry root. It then sets a day-first culture, creates a log file named after the version and
 * configures DBH before running MainMDIForm. Afterwards the static properties expose the values
 * fixed during startup, while the license state, node privilege, topology, host and sleep time can
 * still be changed through setters. The log helpers forward to the handler that Main creates, so
 * they depend on Main having reached that step.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

using System.Diagnostics;
using System.Threading;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.Util;
using System.Reflection;
using WELMERIO.Classes;
using WELMERIO.Core.License;
using WELMERIO.Windows.Native;
using WELMERIO.Forms;

namespace WELMERIO
{
	static class Program
	{
        

        /// <summary>
        /// Assigned in Main before the log handler is built, because the Version property passed to
        /// RLogHandler reads this field.
        /// </summary>
        private static Version _verAssemblyVersion;

		///<summary>
		///MDI
		///</summary>
		private static MainMDIForm _mdiForm;

		///<summary>
		///Declare the log handler for this application
		///</summary>
		private static RLogHandler _logHandler;

        /// <summary>
        /// Set in Main to 0 when a debugger is attached and to 50 otherwise. The ThreadSleepTime
        /// setter can change it later.
        /// </summary>
        private static int _iThreadSleepTime;

        private static UserPrivilege _upCurrentUser;

		///<summary>
		///Is the database to be hosted in a network (means 
		///that the workstation hosting it would be a server)?
		///</summary>
		private static WELMERIO.Core.License.Topology _tplgDBHostTopology;

		///<summary>
		///Name of the server computer or the workstation where your <br />
		///application database to be hosted 
		///</summary>
		private static string _sHost;

		///<summary>
		///Program Culture
		///</summary>
		private static CultureInfo _ciCulture;

        /// <summary>
        /// Is program license invalid
        /// </summary>
        private static bool _bolLicenseInvalid;

        /// <summary>
        /// Starts as false and changes only through SetNodePrivilege.
        /// </summary>
        private static bool _bolNodePrivilegeValid;

        ///<summary>
        ///Ex : <path to Appln>\Settings\DBSetting#<Company.xml>
        ///</summary>
        static private string _sConnectionSettingXMLFilePath;


        /// <summary>
        /// Starts as an empty string and is filled in through the SQLServerVersionDetails setter.
        /// </summary>
        static private string _sSQLServerVersionDetails;

        static private string _sCatalogDatabaseName;

        /// <summary>
        /// Kept in a static field for the life of the process, so the named mutex that reports a
        /// running instance stays open while this instance runs.
        /// </summary>
        static private Mutex _mtxInstance;

		//The main entry point for the application
		[STAThread]
		static void Main(string[] args)
		{
            try
            {
                _sSQLServerVersionDetails = "";
                _sConnectionSettingXMLFilePath = "";
                // The first argument is used only if it ends in .xml (case-insensitive) and names
                // a file that exists. In every other case the path stays empty.
                if (args.Length > 0 && args[0].EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) && File.Exists(args[0]))
                    _sConnectionSettingXMLFilePath = args[0];

                // This sanitized form of the settings path is reused below in the mutex name and
                // the registry key. As a result, instances opened with different settings files
                // stay separate.
                string sNSCompPort = Core.Util.GenUtil.GetUpperCaseAlphaNumberUnderscoreOnly(_sConnectionSettingXMLFilePath);
                bool bolFirstTime = false;//Note: We would like to have multiple instances of WELMERIO

                string sAppName;

                try
                {
                    // The Global\ prefix makes the mutex name visible across all sessions on the
                    // machine, not just the current logon session.
                    sAppName = @"Global\WELMERIO_SOLTEREN#" + sNSCompPort;
                    //Creation of mutex
                    _mtxInstance = new Mutex(false, sAppName, out bolFirstTime);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\n\n" + ex.StackTrace + "\n\nApplication Exiting...", "Exception thrown");
                    Application.Exit();
                    return;
                }

                // bolFirstTime is false when a mutex with this name already exists, which means
                // another instance is running with the same settings path.
                if (!bolFirstTime)
                {
                    // Choosing Yes lets this instance carry on alongside the other one. No and
                    // Cancel both end up at the activation-and-exit path, and No is the default
                    // button.
                    if (Msg.AskQuestion("WELMERIO is already running\r\n\r\nWould you like to open another instance?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                    {
                        #region Activate the already running window

                        try
                        {
                            //Activate the window of another running instance
                            Process currentProc = Process.GetCurrentProcess();
                            // Matches only by process name, then brings forward the first process
                            // found that is not this one.
                            Process[] runningProc = Process.GetProcessesByName(currentProc.ProcessName);
                            if (runningProc.Length > 1)
                            {
                                for (int i = 0; i < runningProc.Length; i++)
                                {
                                    if (runningProc[i].Id != currentProc.Id)
                                    {
                                        NativeMethods.ActivateProcess(runningProc[i].MainWindowHandle);
                                        break;
                                    }
                                }
                            }
                        }
                        catch { }
                        

                        #endregion

                        Application.Exit();
                        return;
                    }
                }

                // The license starts out invalid until SetProgramInvalidLicenseState changes it,
                // so Title and IsProgramReadOnly reflect an unlicensed state until then.
                _bolLicenseInvalid = true;
                _bolNodePrivilegeValid = false;

                if (Debugger.IsAttached)
                    _iThreadSleepTime = 0;
                else
                    _iThreadSleepTime = 50;


                _tplgDBHostTopology = Topology.ThreeTier;
                _sHost = "Localhost";
                
                // The current culture is cloned first, so the day-first date pattern changes a
                // private copy rather than the shared culture object.
                _ciCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                _ciCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                _ciCulture.DateTimeFormat.DateSeparator = "/";
                Application.CurrentCulture = _ciCulture;
                // Mono's Application.CurrentCulture leaves the thread's culture as it was (.NET's sets
                // it), so dates would show month first where they are read day first.
                Thread.CurrentThread.CurrentCulture = _ciCulture;

                // Enables Visual Styles
                Application.EnableVisualStyles();
                //Used to correctly Render Text
                Application.SetCompatibleTextRenderingDefault(false);

                // The version is read before it is needed below for the registry key, the log file
                // name and the connection application name.
                _verAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // For example, with sanitized path ABC and major version 3 this gives
                // Software\<CompanyName>\WELMERIO\ABC\v3\.
                RegHandler.AppRootKey = @"Software\" + Application.CompanyName + @"\WELMERIO" + (sNSCompPort.Length > 0 ? "\\" + sNSCompPort : "") + @"\v" + _verAssemblyVersion.Major + @"\";



                #region Register Log 

                //Register Log
                string sLogURL = "http://www.vendor.example/LogManager.aspx";
                // When the registry has no value, the default of true turns log upload on.
                bool bolLogUploadEnabled = Convert.ToBoolean(RegHandler.GetAppSetting("Log", "UploadEnabled", true, Microsoft.Win32.RegistryHive.CurrentUser));

                string sLogFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Application.CompanyName + "\\WELMERIO\\Logs\\";

                DirectoryInfo dirLogFilePath = new DirectoryInfo(sLogFilePath);
                // The log folder is created if it is missing, so the handler below gets a
                // directory that exists.
                if (!dirLogFilePath.Exists)
                    dirLogFilePath.Create();

                // There is one log file per major.minor.build; version 3.1.7 writes
                // WELMERIO_LOG_v3_1_7.rvs.
                sLogFilePath = sLogFilePath + "WELMERIO_LOG_v" + _verAssemblyVersion.Major + "_" + _verAssemblyVersion.Minor + "_" + _verAssemblyVersion.Build + ".rvs";
                _logHandler = new RLogHandler(sLogFilePath, AppShortName, Version.ToString(), false, true, bolLogUploadEnabled, sLogURL);
                #endregion

                // The connection application name carries all four version parts, e.g. WELMERIO
                // v3.1.7.0.
                DBH.ConnectionApplicationName = string.Format("WELMERIO v{0}.{1}.{2}.{3}", _verAssemblyVersion.Major, _verAssemblyVersion.Minor, _verAssemblyVersion.Build, _verAssemblyVersion.Revision);
                // DBH is redirected to the settings file only when a valid XML argument was
                // supplied.
                if (_sConnectionSettingXMLFilePath.Length > 0)
                    DBH.OverwrittenSettingFilePath = _sConnectionSettingXMLFilePath;
                _sCatalogDatabaseName = DBH.InitialCatalogNoOverwrite;

                _upCurrentUser = new UserPrivilege();
                _mdiForm = new MainMDIForm();
                // Blocks until the main window closes, so every line before this is one-time
                // startup work.
                Application.Run(_mdiForm);
            }
            catch (Exception ex)
            {
                // An exception thrown before the handler is created leaves _logHandler null, so in
                // that case the error is only shown and not logged.
                try
                {
                    Msg.ShowError("Critical error encountered, you should note the error" +
                                                    "\r\ndetails and notify " + Application.CompanyName + " support cell about it" +
                                                    "\r\n\r\n" + ex.Message);
                    if (_logHandler != null)
                        _logHandler.LogEvent(ex.Message + "\r\n\r\n" + ex.StackTrace, REventType.iTError, "Main", "Program");
                }
                catch
                {
                    // If showing or logging the error fails, the original exception is rethrown
                    // rather than the secondary one.
                    throw ex;
                }
            }
		}

        #region Read-Only Properties

        internal static int DefaultSupportedDBVersion
        {
            get { return 16; }
        }

        internal static int[] SupportedDBVersions
        {
            // Returns a new one-element array on every call, holding only the default version 16.
            get { return new int[] { Program.DefaultSupportedDBVersion }; }
        }


        /// <summary>
        /// Catalog database name of the connection settings, needed for database creation and in migration assistance
        /// </summary>
        internal static string CatalogDatabaseName
        {
            get { return _sCatalogDatabaseName; }
        }

        internal static string ConnectionSettingXMLFilePath
        {
            get { return _sConnectionSettingXMLFilePath; }
        }

        internal static UserPrivilege CurrentUser
        {
            get { return _upCurrentUser; }
        }

		internal static CultureInfo Culture
		{
			get { return _ciCulture; }
		}

        /// <summary>
        /// Returns
        /// True: If program is in read only mode
        /// False: If program is not in read only mode
        /// </summary>
        internal static bool IsProgramReadOnly
        {
            get
            {
                // The program is read-only until the cached company settings are initialized.
                // After that, a valid demo license allows writing, and otherwise the
                // license-invalid flag decides.
                if (!CachedCompanySetting.IsDefaultSettingInitialized)
                    return true;
                else if (CachedCompanySetting.Default.IsDemoLicenseValid)
                    return false;
                else
                    return _bolLicenseInvalid;
            }
        }

        internal static bool IsNodePrivilegeValid
        {
            get { return _bolNodePrivilegeValid; }
        }

        internal static bool IsLicenseValid
        {
            get { return !_bolLicenseInvalid; }
        }

		/// <summary>
		/// Is the current database is hosted in Database Server?
		/// </summary>
		internal static Topology DBHostTopology
		{
			get { return _tplgDBHostTopology; }
			set { _tplgDBHostTopology = value; }
		}


        internal static int CacheSize
        {
            // The cache size comes from current-user settings and is looked up for the current
            // topology, so changing DBHostTopology can change the result.
            get { return CacheProvidersSetting.HKCU.GetCacheSize(Program.DBHostTopology); }
        }

		/// <summary>
		/// Sets or gets the IP address or the name of the host where the data set to be used
		/// </summary>
		internal static string DBHost
		{
			get { return _sHost; }
			set { _sHost = value;}
		}

        internal static int ThreadSleepTime
        {
            get { return _iThreadSleepTime; }
            set { _iThreadSleepTime = value; }
        }

        internal static string AppShortName
        {
            get { return "WELMERIO"; }//Needed by the Logger
        }

        internal static RLogHandler Logger
        {
            get { return _logHandler; }
        }
        #endregion

        #region Read-Only Properties

        /// <summary>
        /// Both toolbar defaults are fixed strings separated by backticks, and the value 0 occurs
        /// more than once in them.
        /// </summary>
        internal static String DefaultSelectedToolBarItemList
        {
            get
            {
                return "23`0`19`0`1`22`11`0`9`18`10`0`2`12`0`8`6`4`5`0`20`21";
            }
        }


        internal static String DefaultUnSelectedToolBarItemList
        {
            get
            {
                return "0`30`24`13`14`16`31`32`15`3`17`7`26`25`27`28`29`33";
            }
        }

        #endregion

        internal static WELMERIO.Forms.MainMDIForm MDI
        {
            get { return _mdiForm; }
        }

        internal static void ShowDebugLogWindow()
        {
            // Like the log methods below, this uses _logHandler without a null check, so calling
            // it before Main creates the handler throws a NullReferenceException.
            _logHandler.ShowDebugLogWindow();
        }

        internal static string Title
        {
            // The suffix appears only while the license is flagged as invalid, which is the case
            // from startup until it is cleared.
            get { return Application.ProductName + ((_bolLicenseInvalid) ? " (Unregistered Copy)" : ""); }
        }

        internal static Version Version
        {
            get { return _verAssemblyVersion; }
        }

        internal static string SQLServerVersionDetails
        {
            get { return _sSQLServerVersionDetails; }
            set { _sSQLServerVersionDetails = value; }
        }

		internal static string Path
		{
			get { return System.Windows.Forms.Application.StartupPath; }
		}

        internal static string ProductSupportURL
        {
            get { return "http://www.vendor.example/Product.aspx?"; }
        }

        internal static void SetProgramInvalidLicenseState(bool bolInvalidLicense)
        {
            // Because the flag is stored inverted, true means invalid. It also controls Title,
            // IsLicenseValid and part of IsProgramReadOnly.
            _bolLicenseInvalid = bolInvalidLicense;
        }


        internal static void SetNodePrivilege(bool bolValid)
        {
            _bolNodePrivilegeValid = bolValid;
        }

        #region Log Methods

        internal static void LogEvent(string sLogDetails, REventType EventType, string SourceProc, string SourceModule)
        {
            // Logs with event number 0.
            LogEvent(sLogDetails, EventType, SourceProc, SourceModule, 0); 
        }

        internal static void LogEvent(string sLogDetails, REventType EventType, string SourceProc, string SourceModule, int EventNo)
        {
            _logHandler.LogEvent(sLogDetails, EventType, SourceProc, SourceModule, EventNo); 
        }

        internal static void LogException(Exception ex)
        {
            _logHandler.LogException(ex);
        }

        internal static void LogStackTrace(Exception ex)
        {
            _logHandler.LogStackTrace(ex);
        }

        internal static void AppendLogToDebugWindow(Exception ex)
        {
            _logHandler.AppendLogToDebugWindow(ex);
        }

        internal static void AppendLogToDebugWindow(string log)
        {
            _logHandler.AppendLogToDebugWindow(log);
        }
        #endregion
    }

	
}
