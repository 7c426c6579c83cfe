/*
 * Starts the activation tool. It sets a dd/MM/yyyy culture, creates a per-user log, reads up to
 * two command-line arguments and runs one of four forms, first pointing DBH at an XML settings
 * file if one was given. An exception raised while starting or while a form runs is shown to the
 * user, and it is also logged if the log handler exists by then. The class also provides the
 * shared logger, a request identity built from the product version, a fixed title and the build
 * time read from the calling assembly's PE header.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using System.Reflection;

namespace Activator
{
    static class Program
    {
        private static RLogHandler _logHandler;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // The current culture may be read-only, so a writable clone is changed and
                // installed before any form is created.
                CultureInfo uiCulture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
                uiCulture.DateTimeFormat.DateSeparator = "/";
                uiCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
                Application.CurrentCulture = uiCulture;
                // The exit code is set to 1 here, and nothing in Main sets it back.
                Environment.ExitCode = 1;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The resulting path is LocalApplicationData\<CompanyName>\WELMERIO\, and
                // DirectoryInfo.Create also makes any missing parent folders.
                string strFilePath =
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" +
                    Application.CompanyName + "\\WELMERIO\\";
                DirectoryInfo dir = new DirectoryInfo(strFilePath);
                if (!dir.Exists) { dir.Create(); }
                // Logger returns null until this point, so an exception thrown earlier is shown
                // but not logged.
                _logHandler = new RLogHandler(
                    strFilePath + "WELMERIO_ACTIVATION_LOG.rvs",
                    Application.ProductName,
                    Application.ProductVersion.ToString(),
                    false,
                    true,
                    false);

                // An empty argument selects the activation wizard. A single argument is either an
                // existing .xml settings file, in which case the wizard runs with it, or a
                // command. With two arguments, the first must be an existing .xml file and the
                // second is the command.
                string argument = "";
                if (args.Length > 2)
                {
                    ShowArgumentError();
                    return;
                }
                else if (args.Length == 1)
                {
                    if (args[0].EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) && File.Exists(args[0]))
                        DBH.OverwrittenSettingFilePath = args[0];
                    else
                        argument = args[0].ToUpper();
                }
                else if (args.Length == 2)
                {
                    if (args[0].EndsWith(".xml", StringComparison.InvariantCultureIgnoreCase) && File.Exists(args[0]))
                        DBH.OverwrittenSettingFilePath = args[0];
                    else
                    {
                        ShowArgumentError();
                        return;
                    }
                    argument = args[1].ToUpper();
                }

                // Commands are upper-cased first, so "licensesurrender" also matches, and any
                // other word shows the syntax message. The connection application name is set
                // before each form runs.
                if (argument.Length == 0)
                {
                    DBH.ConnectionApplicationName = "WELMERIO Activation Wizard";
                    Application.Run(new ActivatorForm());
                }
                else if (argument == "NODELICENSEREQUEST")
                {
                    DBH.ConnectionApplicationName = "WELMERIO Node License Request";
                    Application.Run(new NodeLicenseRequest());
                }
                else if (argument == "NODELICENSEMANAGEMENT")
                {
                    DBH.ConnectionApplicationName = "WELMERIO Node License Management";
                    Application.Run(new NodeLicenseManagement());
                }
                else if (argument == "LICENSESURRENDER")
                {
                    DBH.ConnectionApplicationName = "WELMERIO License Surrender";
                    Application.Run(new DeactivatorForm());
                }
                else
                    ShowArgumentError();

            }
            catch (Exception ex)
            {
                // If showing or logging the error throws, the original exception is thrown again.
                try
                {
                    Utility.ShowWaringMsg("Critical error encountered, you should note the error\r\n" +
                        "details and notify " + Application.CompanyName + " support cell about it\r\n\r\n" + ex.Message);
                    if (_logHandler != null) { _logHandler.LogEvent(ex.Message + "\r\n\r\n" + ex.StackTrace, REventType.iTError, "Main", "Program"); }
                }
                catch
                {
                    throw ex;
                }
            }
        }

        private static void ShowArgumentError()
        {
            StringBuilder msg = new StringBuilder("Invalid paramter in application call");
            msg.AppendLine();
            msg.AppendLine("Syntax:");
            msg.AppendLine("---------------------");
            msg.AppendLine("Executable [Database Setting XML File Path] [Command]");
            Utility.ShowWaringMsg(msg.ToString());
        }

        public static RLogHandler Logger
        {
            get { return _logHandler; }
        }

        /// <summary>
        /// Returns "WELMERIO Activator v&lt;version&gt;#" followed by the MD5 of the text before
        /// the '#', written as uppercase hex byte pairs joined by dashes, e.g. "...#0A-1B-...".
        /// </summary>
        public static string GetRequestIdentity()
        {
            string text1 = "WELMERIO Activator v" + Application.ProductVersion.ToString();
            StringBuilder builder1 = new StringBuilder(text1);
            builder1.Append("#");
            text1 = BitConverter.ToString(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(text1)));
            builder1.Append(text1);
            return builder1.ToString();
        }

        public static string AppTitle
        {
            get
            {
                return "WELMERIO";
            }
        }

        /// <summary>
        /// Reads the first 2048 bytes of the file of whichever assembly called this method. The int
        /// at offset 60 gives where the PE header starts, and 8 bytes past that lies the linker
        /// timestamp in seconds since 1970 UTC. Only whole hours of the local UTC offset are added,
        /// so at UTC+05:30 the result moves by 5 hours.
        /// </summary>
        public static DateTime RetrieveLinkerTimestamp()
        {
            string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            System.IO.Stream s = null;

            try
            {
                s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            int i = System.BitConverter.ToInt32(b, c_PeHeaderOffset);
            int secondsSince1970 = System.BitConverter.ToInt32(b, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);

            return dt;
        }
    }
}
