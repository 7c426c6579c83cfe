/*
 * Starts external programs through System.Diagnostics.Process, either waiting and returning the
 * exit code or handing the started process back to the caller. It also builds quoted argument
 * strings and paths relative to the program's startup folder. Failures are reported through
 * Msg.ShowError only when the caller asks.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace WELMERIO.Core.Util
{
    [DebuggerNonUserCode()]
    public static class OSUtil
    {
        /// <summary>
        /// Blocks until the program exits and returns its exit code; any failure returns -1
        /// instead.
        /// </summary>
        public static int ExecuteFile(string sFileToExecute, string sArgument, bool bolUseOS, string sWorkingDirectory, bool bolShowErrorDialog)
        {
            Process pro = null;
            try
            {
                pro = new Process();

                pro.StartInfo.FileName = sFileToExecute;
                pro.StartInfo.Arguments = sArgument;
                pro.StartInfo.UseShellExecute = bolUseOS;
                pro.StartInfo.WorkingDirectory = sWorkingDirectory;
                // The Windows error dialog is always off; reporting is left to bolShowErrorDialog.
                pro.StartInfo.ErrorDialog = false;

                pro.StartInfo.WindowStyle = ProcessWindowStyle.Normal;

                pro.Start();

                pro.WaitForExit();

                return pro.ExitCode;
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // For native error 1223 the message is suppressed even when requested, but -1 is
                // still returned.
                if (e.NativeErrorCode != 1223) //user cancelled 
                {
                    if (bolShowErrorDialog) Msg.ShowError(e.Message);
                }

                return -1;
            }
            catch (Exception e)
            {
                if (bolShowErrorDialog) Msg.ShowError(e.Message);

                return -1;
            }
            finally
            {
                // The finally block runs after ExitCode has been read into the return value, so
                // closing here does not lose it.
                if (pro != null) pro.Close();
            }
        }

        public static void ExecuteFile(string sFileToExecute, string sArgument, bool bolUseOS, string sWorkingDirectory, bool bolShowErrorDialog, ProcessWindowStyle pwsWindowStyle)
        {
            Process pro;
            ExecuteFile(sFileToExecute, sArgument, bolUseOS, sWorkingDirectory, bolShowErrorDialog, pwsWindowStyle, out pro);
        }

        /// <summary>
        /// Does not wait for the program. On success pro is the running process and the caller must
        /// close it; on failure pro is null.
        /// </summary>
        public static void ExecuteFile(string sFileToExecute, string sArgument, bool bolUseOS, string sWorkingDirectory, bool bolShowErrorDialog, ProcessWindowStyle pwsWindowStyle, out Process pro)
        {
            pro = null;
            try
            {
                pro = new Process();

                // Windows' shell finds a bare file name in the working folder too (Notepad.exe, a print batch file);
                // Mono's looks only in the current folder and on PATH.
                if (bolUseOS && Path.GetFileName(sFileToExecute) == sFileToExecute && File.Exists(Path.Combine(sWorkingDirectory, sFileToExecute)))
                    sFileToExecute = Path.Combine(sWorkingDirectory, sFileToExecute);

                pro.StartInfo.FileName = sFileToExecute;
                pro.StartInfo.Arguments = sArgument;
                pro.StartInfo.UseShellExecute = bolUseOS;
                pro.StartInfo.WorkingDirectory = sWorkingDirectory;
                pro.StartInfo.ErrorDialog = false;

                pro.StartInfo.WindowStyle = pwsWindowStyle;

                pro.Start();
            }
            catch (Exception e)
            {
                if (bolShowErrorDialog) Msg.ShowError(e.Message);

                if (pro != null) pro.Close();
                pro = null;
            }
        }

        /// <summary>
        /// Trims each argument, skips blank ones and wraps those containing spaces in quotes unless
        /// they already start with one. For example, ("a b", "", "c") gives "a b" in quotes
        /// followed by c.
        /// </summary>
        public static string GetFormattedArgument(params string[] arg)
        {
            System.Text.StringBuilder sbr = new System.Text.StringBuilder();

            string sTemp;

            foreach (string s in arg)
            {
                sTemp = s.Trim();

                if (sTemp.Length == 0) continue; // leave it

                if (sTemp.Contains(" ") && (!sTemp.StartsWith("\"")))
                {
                    sbr.AppendFormat(" \"{0}\"", sTemp);
                }
                else
                {
                    sbr.Append(" ");
                    sbr.Append(sTemp);
                }
            }

            return sbr.ToString().Trim();
        }

        public static string GetProgramRelativePath(string path)
        {
            // Both sides are upper-cased for the check, so case is ignored, while the returned
            // remainder keeps the path's own casing. With startup folder C:\App,
            // "c:\app\Data\x.db" gives "Data\x.db".
            string sStartupPath = System.Windows.Forms.Application.StartupPath.ToUpper() + "\\";

            if (path.ToUpper().StartsWith(sStartupPath))
            {
                return path.Substring(sStartupPath.Length);
            }

            return path;
        }
    }
}
