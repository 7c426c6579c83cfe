/*
 * Prepares the process-wide culture, visual styles, registry root, log file and
 * database-connection settings, then reads up to four command-line arguments into static fields
 * and starts the DatabaseBackupRestore form. Other code reads these values through the read-only
 * static properties. The fields are filled only inside Main before Application.Run, so they are
 * stable while the form runs. Any exception during startup or escaping the form's message loop
 * ends in an error box instead of an unhandled crash.
 */
namespace DBBackup
{
    using WELMERIO.Core.RUtil;
    using WELMERIO.Shared.SQLClient;   
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Globalization;

    static class Program
    {
        private static RLogHandler _logHandler;

        /// <summary>
        /// Holds the parsed operation number, or -1 when no usable number was given.
        /// </summary>
        private static int _iOperationIndex;
        private static string _sParamDBName;
        private static string _sParamBackupRestorePath;

        [STAThread]
        public static void Main(string[] args)
        {
            try
            {
                // CurrentCulture may be read-only, so a clone is edited and then installed, giving
                // day/month/year short dates with a slash separator.
                CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                ci.DateTimeFormat.DateSeparator = "/";
                ci.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                Application.CurrentCulture = ci;       

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                RegHandler.AppRootKey = @"Software\" + Application.CompanyName + @"\DBBackup\";

                // The log folder sits under the user's local application data, below the Company
                // folder; it is created first because the log file is placed inside it.
                string locaDirPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + Program.Company + @"\WELMERIO\Logs\";
                DirectoryInfo dirInfo = new DirectoryInfo(locaDirPath);
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
                _logHandler = new RLogHandler(locaDirPath + "WELMERIO_DBBackup_LOG.rvs", "WELMERIO", Application.ProductVersion, false, true, false, "");

                // Zero arguments or more than four leave every parameter at its empty or -1
                // default.
                int iArgLen = args.Length;
                _sParamDBName = "";
                _sParamBackupRestorePath = "";
                _iOperationIndex = -1;

                if (iArgLen == 1)
                    {
                        _sParamDBName = args[0];

                        // ToLower makes the check case-insensitive, so "HELP" or a name like
                        // "myhelpdb" shows the syntax box and exits before any form opens.
                        if (_sParamDBName.Contains("?") || _sParamDBName.ToLower().Contains("help"))
                        {
                            StringBuilder arsBuilder = new StringBuilder();
                            arsBuilder.AppendLine("Syntax:");
                            arsBuilder.AppendLine("---------------------");
                            arsBuilder.AppendLine("Executable [Target Database Name] [Operation 0-Backup, 1-Restore] [Backup File Path] [XML Connection setting file path]");
                            Utility.ShowInfoMsg(arsBuilder.ToString());
                            return;
                        }
                    }
                    else if (iArgLen == 2)
                    {
                        _sParamDBName = args[0];
                        // A failed TryParse writes 0 to the out field, so the reset is needed;
                        // "MyDb abc" leaves -1, not 0, which would be a valid operation.
                        if (!int.TryParse(args[1], out _iOperationIndex))
                            _iOperationIndex = -1;
                    }
                    else if (iArgLen == 3)
                    {
                        _sParamDBName = args[0];
                        if (!int.TryParse(args[1], out _iOperationIndex))
                            _iOperationIndex = -1;
                        _sParamBackupRestorePath = args[2];
                    }
                    else if (iArgLen == 4)
                    {
                        _sParamDBName = args[0];
                        if (!int.TryParse(args[1], out _iOperationIndex))
                            _iOperationIndex = -1;
                        _sParamBackupRestorePath = args[2];
                        // The fourth argument is used only if it ends in ".xml" in any case and
                        // the file exists; otherwise it is silently ignored and the default
                        // settings apply.
                        if (args[3].EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) &&
                            File.Exists(args[3]))
                        {
                            DBH.OverwrittenSettingFilePath = args[3];
                        }
                    }
                
                DBH.ConnectionApplicationName = "WELMERIO Backup Restore Utility";
                Application.Run(new DatabaseBackupRestore());
            }
            catch (Exception e)
            {
                // Only the exception message is shown; the stack trace is not logged here.
                Utility.ShowErrMsg(e.Message);
            }
        }

        /// <summary>
        /// Empty string unless at least one argument was passed.
        /// </summary>
        public static string ParamDatabaseName
        {
            get
            {
                return _sParamDBName;
            }
        }

        public static int ParamOperationIndex
        {
            get
            {
                return _iOperationIndex;
            }
        }

        /// <summary>
        /// Empty string unless three or four arguments were passed.
        /// </summary>
        public static string ParamBackupRestorePath
        {
            get
            {
                return _sParamBackupRestorePath;
            }
        }

        public static RLogHandler Logger
        {
            get
            {
                return _logHandler;
            }
        }

        /// <summary>
        /// Fixed value used in the log folder path.
        /// </summary>
        public static string Company
        {
            get { return "Solteren"; }
        }
    }
}
