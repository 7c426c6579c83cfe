/*
 * Holds state shared across the POS module: the signed-in user's privileges, one log handler and
 * the window title taken from Application.ProductName, which Msg uses as the caption of every box.
 * InitProgram must run before Logger or CurrentUser is used. ResetProgram clears only the user, so
 * the logger stays alive across sign-ins.
 */
using System;
using System.IO;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;

namespace WELMERIO.Module.POS
{
    /// <summary>
    /// Start of Program.
    /// Stores all program required variables.
    /// </summary>
    class Program
    {
        private static RLogHandler _logHandler;
        private static UserPrivilege _upCurrentUser;

        internal static UserPrivilege CurrentUser { get { return _upCurrentUser; } }
        internal static RLogHandler Logger { get { return _logHandler; } }
        internal static string Title { get { return Application.ProductName; } }

        /// <summary>
        /// Initialises Pogram
        /// </summary>
        /// <param name="userPrivilege"></param>
        internal static void InitProgram(UserPrivilege userPrivilege)
        {
            _upCurrentUser = userPrivilege;
            // The log handler is built only once; a repeat call just swaps the current user.
            if (_logHandler == null)
            {
                // Builds a per-user path under local application data, for example
                // "...\AppData\Local\<CompanyName>\WELMERIO\Logs\".
                string programDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Application.CompanyName + "\\WELMERIO\\Logs\\";
                DirectoryInfo dir = new DirectoryInfo(programDataPath);
                // The folder is created first so that the log file can be opened inside it.
                if (!dir.Exists)
                {
                    dir.Create();
                }
                // Log file "WELMERIO_POS_LOG.rvs" is tagged with the product name and version.
                _logHandler = new RLogHandler(programDataPath + "WELMERIO_POS_LOG.rvs", Application.ProductName, Application.ProductVersion.ToString(), false, true, false);
            }
        }

        /// <summary>
        /// Reset Program
        /// </summary>
        internal static void ResetProgram()
        {
            // Only the user is cleared; Logger keeps pointing at the same handler.
            _upCurrentUser = null;
        }
    }
}
