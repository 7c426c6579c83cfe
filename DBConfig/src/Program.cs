/*
 * Starts a Windows Forms utility that either configures a database connection or runs database
 * maintenance, as chosen by the command line. Main checks the arguments, then stores the short
 * name, expected database version and optional XML settings path in static fields and on DBH. It
 * then sets a day-first date format, creates a per-user folder with a log file, runs one form and
 * returns Rv as the exit code.
 */
using System;
using System.Windows.Forms;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;

namespace DBConfig
{
    static class Program
    {
        /// <summary>
        /// Set in Main before any form runs, so Logger returns null until then.
        /// </summary>
        static RLogHandler _logHandler;
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                bool bIsRequestToMaintainDatabase = false;
                // Argument count picks the mode: 0 configures, 1 must be MAINTAIN, 2 shows help,
                // and 3 or more is the caller form with the security string, version and short
                // name.
                if (args.Length == 0)
                {
                    MainProjectShortName = "WELMERIO";
                    DBH.ConnectionApplicationName = "WELMERIO Database Configuration Utility";
                }
                else if (args.Length == 1)
                {
                    // ToUpper makes the keyword case-insensitive, so "maintain" also works.
                    if (args[0].ToUpper() == "MAINTAIN")
                    {
                        bIsRequestToMaintainDatabase = true;
                        MainProjectShortName = "WELMERIO";
                        DBH.ConnectionApplicationName = "WELMERIO Database Configuration Utility";
                    }
                    else
                    {
                        ShowSyntaxHelp();
                        return 1;
                    } 
                }
                else if (args.Length < 3)
                {
                    ShowSyntaxHelp();
                    return 1;
                }
                else
                {
                    // The first argument must match this literal exactly, including case, or the
                    // utility warns and exits with 1.
                    if (args[0] != "support@vendor.example")
                    {
                        Utility.ShowWaringMsg("Invalid first parameter in the application call\n\nCall the utility from the main program");
                        return 1;
                    }
                    // TryParse writes straight into the static field, so a failed parse leaves it
                    // at 0 before the exit with 1.
                    if (!int.TryParse(args[1], out CallerSupportedDatabaseVersion))
                    {
                        Utility.ShowWaringMsg("Invalid second parameter in the application call\n\nCall the utility from the main program");
                        return 1;
                    }
                    if (args[2].Length == 0)
                    {
                        Utility.ShowWaringMsg("Invalid third parameter in the application call\n\nCall the utility from the main program");
                        return 1;
                    }
                    MainProjectShortName = args[2];
                    DBH.ConnectionApplicationName = "WELMERIO Database Configuration Utility";

                    // Only the last argument is tried as the settings path, at whatever position
                    // it sits. It is used only if it ends in .xml and the file exists; otherwise
                    // it is silently ignored, as with "… WELMERIO MAINTAIN".
                    string sOverwrittenSettingFilePath = args[args.Length - 1];
                    if (sOverwrittenSettingFilePath.EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (System.IO.File.Exists(sOverwrittenSettingFilePath))
                        {
                            DBH.OverwrittenSettingFilePath = sOverwrittenSettingFilePath;
                        }
                    }

                    // Only the fourth argument is checked for MAINTAIN, so an XML path must come
                    // after it, as the help text shows.
                    if (args.Length >= 4)
                    {
                        if (args[3].ToUpper() == "MAINTAIN")
                        {
                            bIsRequestToMaintainDatabase = true;
                        }
                    }

                }

                // The clone gives a writable copy, since the current culture object may be
                // read-only; only the date separator and short date pattern change.
                System.Globalization.CultureInfo culture = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.CurrentCulture.Clone();
                culture.DateTimeFormat.DateSeparator = "/";
                culture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                Application.CurrentCulture = culture;

                // These must run before any window is created; SetCompatibleTextRenderingDefault
                // throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Per-user folder, e.g. LocalApplicationData\<Company>\WELMERIO\. Create also makes
                // any missing parent folders.
                string sFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + Company + @"\" + MainProjectShortName + @"\";
                System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(sFolderPath);
                if (!dInfo.Exists)
                {
                    dInfo.Create();
                }
                // The log file is named after the short name and placed in the folder above.
                _logHandler = new RLogHandler(sFolderPath + MainProjectShortName + "_DBConfig_LOG.rvs", MainProjectShortName, Application.ProductVersion, false, true, false, "");

                if (bIsRequestToMaintainDatabase)
                {
                    Application.Run(new DatabaseMaintenance());
                }
                else
                {
                    Application.Run(new DatabaseConfiguration());
                }

                // Rv is read after the form closes, so a value stored in it while the form runs
                // becomes the exit code.
                return Rv;
            }
            catch
            {
                // Any exception, including failure to create the folder or log, ends with exit
                // code 1 and no message.
                return 1;
            }
        }

        /// <summary>
        /// Lists both call forms for each mode and shows them in a warning box; the callers then
        /// return 1.
        /// </summary>
        static void ShowSyntaxHelp()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
            sb.AppendLine("DBConfig Utility Help");
            sb.AppendLine("");
            sb.AppendLine("Syntax:");
            sb.AppendLine("---------------------");
            sb.AppendLine("To configure connection:");
            sb.AppendLine("execute without parameter");
            sb.AppendLine("  or with parameter as ");
            sb.AppendLine("executable security_string expected_db_version app_short_name [XML Setting file]");
            sb.AppendLine("");
            sb.AppendLine("To maintain database:");
            sb.AppendLine("executable MAINTAIN");
            sb.AppendLine("  or ");
            sb.AppendLine("executable security_string expected_db_version app_short_name Maintain [XML Setting file]");
            sb.AppendLine("");
            sb.AppendLine("e.g.,");
            sb.AppendLine("dbconfig MAINTAIN");
            sb.AppendLine("dbconfig secret123456789 14 WELMERIO");
            sb.AppendLine("dbconfig secret123456789 14 WELMERIO MAINTAIN");
            sb.AppendLine("dbconfig secret123456789 14 WELMERIO \"D:\\DBProfiles\\DBLibSetting.xml\"");

            Utility.ShowWaringMsg(sb.ToString());
        }

        public static RLogHandler Logger { get { return _logHandler; } }
        public static string Company { get { return "Solteren"; } }
        public static int Rv = 0;
        /// <summary>
        /// Holds the parsed second argument; stays 0 when no caller arguments are given.
        /// </summary>
        public static int CallerSupportedDatabaseVersion = 0;

        /// <summary>
        /// This is needed to identify the name of the data application the DBConfig will access
        /// </summary>
        public static string MainProjectShortName = "";
    }

}
