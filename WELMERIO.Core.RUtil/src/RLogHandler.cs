using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Net;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Management;
using System.Windows.Forms;

namespace WELMERIO.Core.RUtil
{
	/// <summary>
	/// Handles both writing native event log, Event Info (*.rvb) file and 
	/// writing on system Event Viewer.
	/// </summary>
	public class RLogHandler
	{
        #region Class level local variable declarations

        private RELWriter relWriter;			
		private string sLogFileName; 
		private string sAppName; 
		private string sAppVersion;
        private string sLogUploadURL;
		private bool bolLogModeBS;
        private DebugLogForm _frmDebugLogForm;
        #endregion
        #region Constructors
        /// <summary>
		/// Constructor, writes into a file named after the assembly product with the '.rvb' extension
		/// </summary>
		public RLogHandler()
		{
			try
			{
                sLogFileName = Referrer.AssemblyProduct + ".rvb";
				sAppName = Referrer.AssemblyProduct;
				sAppVersion = Referrer.AssemblyVersion;
                sLogUploadURL = "http://logserver.example/LogManager.aspx";
				bolLogModeBS = true;
				relWriter = new RELWriter();
                
				// Archiving happens before the upload check, so an oversized file is moved aside
				// first. The size test then sees the fresh file.
				ResolveNWriteInitialLog(sLogFileName);
                TryUploadLogFileIfRequired();
            }
			catch(Exception er)
			{
                // Constructors never throw. Any failure goes to the Windows event log instead, and
                // fields assigned after the failing step stay null.
                LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
            }
		}
		/// <summary>
		/// Constructor, writes into the specified file
		/// </summary>
		/// <param name="sLogFile">LogFile name</param>
		public RLogHandler(string sLogFile)
		{
			try
			{
				sLogFileName = sLogFile;
				sAppName = Referrer.AssemblyProduct;
				sAppVersion = Referrer.AssemblyVersion;
                sLogUploadURL = "http://logserver.example/LogManager.aspx";
				bolLogModeBS = true;
				relWriter = new RELWriter();
                
				ResolveNWriteInitialLog(sLogFile);
                TryUploadLogFileIfRequired();
			}
			catch(Exception er)
			{
				LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sLogFile">LogFile name</param>
		/// <param name="sApplicationName">Application name</param>
		/// <param name="sApplicationVersion">Application Version</param>
		public RLogHandler(string sLogFile, string sApplicationName, string sApplicationVersion)
		{
			try
			{
				sLogFileName = sLogFile;
				sAppName = sApplicationName;
				sAppVersion = sApplicationVersion;
                sLogUploadURL = "http://logserver.example/LogManager.aspx";
				bolLogModeBS = true;
				relWriter = new RELWriter();
                
				ResolveNWriteInitialLog(sLogFile);
                TryUploadLogFileIfRequired();
            }
			catch(Exception er)
			{
				LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sLogFile">LogFile name</param>
		/// <param name="sApplicationName">Application name</param>
		/// <param name="sApplicationVersion">Application Version</param>
		/// <param name="bolBinaryLogMode">Write log file in Binary mode?</param>
		public RLogHandler(string sLogFile, string sApplicationName, string sApplicationVersion, bool bolBinaryLogMode)
		{
			try
			{
				sLogFileName = sLogFile;
				sAppName = sApplicationName;
				sAppVersion = sApplicationVersion;
				bolLogModeBS = bolBinaryLogMode;
                sLogUploadURL = "http://logserver.example/LogManager.aspx";
				relWriter = new RELWriter();
                
				ResolveNWriteInitialLog(sLogFile);
                TryUploadLogFileIfRequired();
            }
			catch(Exception er)
			{
				LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
			}
		}
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sLogFile">LogFile name</param>
		/// <param name="sApplicationName">Application name</param>
		/// <param name="sApplicationVersion">Application Version</param>
		/// <param name="bolBinaryLogMode">Write log file in Binary mode?</param>
        /// <param name="bolResolveNInit">Resolve resolve and write initial log?</param>
		public RLogHandler(string sLogFile, string sApplicationName, string sApplicationVersion, bool bolBinaryLogMode, bool bolResolveNInit)
        {
			try
			{
				sLogFileName = sLogFile;
				sAppName = sApplicationName;
				sAppVersion = sApplicationVersion;
				bolLogModeBS = bolBinaryLogMode;
                sLogUploadURL = "http://logserver.example/LogManager.aspx";
				relWriter = new RELWriter();
                // Passing false skips both the system info entry and the over-size archiving.
                if (bolResolveNInit)
                {
				    ResolveNWriteInitialLog(sLogFile);
                }
                TryUploadLogFileIfRequired();
            }
			catch(Exception er)
			{
				LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
			}
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sLogFile">LogFile name</param>
        /// <param name="sApplicationName">Application name</param>
        /// <param name="sApplicationVersion">Application Version</param>
        /// <param name="bolBinaryLogMode">Write log file in Binary mode?</param>
        /// <param name="bolResolveNInit">Resolve resolve and write initial log?</param>
        /// <param name="bolUploadEnabled">Upload log file to server if required?</param>
		public RLogHandler(string sLogFile, string sApplicationName, string sApplicationVersion, 
			bool bolBinaryLogMode, bool bolResolveNInit, bool bolUploadEnabled)
		{
			try
			{
				sLogFileName = sLogFile;
				sAppName = sApplicationName;
				sAppVersion = sApplicationVersion;
				bolLogModeBS = bolBinaryLogMode;
                sLogUploadURL = "http://logserver.example/LogManager.aspx";
				relWriter = new RELWriter();
				if(bolResolveNInit)
                {
				    ResolveNWriteInitialLog(sLogFile);
                }
                // Passing false disables the upload check entirely for this instance.
                if (bolUploadEnabled)
                {
                    TryUploadLogFileIfRequired();
                }
			}
			catch(Exception er)
			{
				LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
			}
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sLogFile">LogFile name</param>
		/// <param name="sApplicationName">Application name</param>
		/// <param name="sApplicationVersion">Application Version</param>
		/// <param name="bolBinaryLogMode">Write log file in Binary mode?</param>
		/// <param name="bolResolveNInit">Resolve resolve and write initial log?</param>
        /// <param name="bolUploadEnabled">Upload log file to server if required?</param>
        /// <param name="sUploadURL">Log Upload URL</param>
		public RLogHandler(string sLogFile, string sApplicationName, string sApplicationVersion, 
			bool bolBinaryLogMode, bool bolResolveNInit, bool bolUploadEnabled, string sUploadURL)
        {
			try
			{
				sLogFileName = sLogFile;
				sAppName = sApplicationName;
				sAppVersion = sApplicationVersion;
				bolLogModeBS = bolBinaryLogMode;
                // This URL is used as given. It is only contacted when the upload check passes.
                sLogUploadURL = sUploadURL;
                relWriter = new RELWriter();
				if(bolResolveNInit)
                {
				    ResolveNWriteInitialLog(sLogFile);
                }
                if (bolUploadEnabled)
                {
                    TryUploadLogFileIfRequired();
                }
			}
			catch(Exception er)
			{
				LogToSystem("Log handler initialization failed in internal module" + "\r\n" + er.Message, sAppName + " [" + sAppVersion + "]", EventLogEntryType.Warning);
			}
		}
        #endregion end constructors
        /// <summary>
        /// Shows an in-built window to let user view the log as it writing
        /// </summary>
        public void ShowDebugLogWindow()
        {
            // Closing a form disposes it, so a new one is created when the old one is gone.
            if (_frmDebugLogForm == null || _frmDebugLogForm.IsDisposed)
            {
                _frmDebugLogForm = new DebugLogForm(AppNameNVersion);
            }
            _frmDebugLogForm.Show();
        }
        /// <summary>
        /// Append an exception log to the debug window
        /// </summary>
        /// <param name="ex">Exception to append</param>
        public void AppendLogToDebugWindow(Exception ex)
        {
            if(ex == null )
                return;

            // Nothing is buffered while the window is hidden. Text logged then is not shown later.
            if (_frmDebugLogForm == null || _frmDebugLogForm.Visible == false)
            {
                return;
            }

            StringBuilder sbException = new StringBuilder(ex.Message);
            // The whole inner exception chain is shown here. LogException writes at most two inner
            // levels to the file.
            while (ex.InnerException != null)
            {
                ex = ex.InnerException;
                sbException.AppendLine();
                sbException.AppendLine(ex.Message);
            }
            _frmDebugLogForm.AppendLog(sbException.ToString());
        }
        /// <summary>
        /// Append a log to the debug window
        /// </summary>
        /// <param name="sLog">log text</param>
        public void AppendLogToDebugWindow(string sLog)
        {
            if (_frmDebugLogForm == null || _frmDebugLogForm.Visible == false || string.IsNullOrEmpty(sLog))
            {
                return;
            }

            _frmDebugLogForm.AppendLog(sLog);
        }
        /// <summary>
        /// This reflects the mode chosen at construction. There is no setter.
        /// </summary>
        public bool BinaryLogMode
		{
            get { return bolLogModeBS; }
		}
		public string AppNameNVersion
		{
			get{return (sAppName + " [" + sAppVersion + "]");}
		}
		public string LogFileName
		{
			get{return sLogFileName;}
			// Changing the name redirects only later writes. No archiving or upload check is run
			// for the new file.
			set{sLogFileName = value;}
		}
		/// <summary>
		/// Write a structured log to the log file
		/// </summary>
		/// <param name="rlmb">Binary log message</param>
		private void WriteBinaryLog(RLogMsgBin rlmb)
		{
			try
            {
                RLogHeader rlih;
				rlih.sAppName = sAppName;
				rlih.sAppVer = sAppVersion;
				// Both writers are given the same header key.
				rlih.sKey = "Rtns";
				relWriter.RBinLogWriter(sLogFileName, rlih, rlmb);
            }
			catch(Exception er)
            {
				// A write failure goes to the event log and the debug window, never to the file
				// that just failed.
				LogToSystem("REvent Log Writing error! " + "\r\n" + er.Message, AppNameNVersion, EventLogEntryType.Error);
                AppendLogToDebugWindow(er);
            }
		}
		/// <summary>
		/// Write a sequencial log to the log file
		/// </summary>
		/// <param name="rlms">Sequencial log message</param>
		private void WriteSequencialLog(RLogMsgSeq rlms)
		{
			try
            {
                RLogHeader rlih;
				rlih.sAppName = sAppName;
				rlih.sAppVer = sAppVersion;
				rlih.sKey = "Rtns";
				relWriter.RSeqLogWriter(sLogFileName, rlih, rlms);
            }
			catch(Exception er)
            {
                LogToSystem("REvent Log Writing error! " + "\r\n" + er.Message, AppNameNVersion, EventLogEntryType.Error);
                AppendLogToDebugWindow(er);
            }
		}
        /// <summary>
        /// Log the stack trace of the exception
        /// </summary>
        /// <param name="ex">Exception whose stack trace is logged</param>
        public void LogStackTrace(Exception ex)
        {
            // Exceptions that were never thrown have no stack trace, and nothing is logged for
            // them.
            if (ex == null || ex.StackTrace == null)
            {
                return;
            }
            string sSource = "";
            string sModule = "";
            if (ex.TargetSite != null)
            {
                sSource = ex.TargetSite.Name;
                // Reading the module can fail for some methods. The source name is still logged
                // without it.
                try
                {
                    sModule = ex.TargetSite.Module.Name;
                }
                catch
                {
                }
            }
            LogEvent(ex.StackTrace, REventType.iTError, sSource, sModule);
        }
		/// <summary>
		/// Log the exception in to logfile
		/// </summary>
		/// <param name="ex">Exception to log</param>
		public void LogException(Exception ex)
		{
			if(ex == null)
				return;
            // Only the message and up to two inner messages are kept here, each on its own line.
            StringBuilder sbException = new StringBuilder(ex.Message);
			if(ex.InnerException != null)
			{
				sbException.AppendLine();
				sbException.AppendLine(ex.InnerException.Message);
				if(ex.InnerException.InnerException != null)
				{
					sbException.AppendLine();
					sbException.AppendLine(ex.InnerException.InnerException.Message);
				}
			}
            string strSource = "";
            string strModule = "";
            if (ex.TargetSite != null)
            {
                strSource = ex.TargetSite.Name;
                // Same as in LogStackTrace: a failing module lookup leaves the module name empty.
                try
                {
                    strModule = ex.TargetSite.Module.Name;
                }
                catch
                {
                }
            }
            LogEvent(sbException.ToString(), REventType.iTError, strSource, strModule);
		}
		/// <summary>
		/// Log an event into the log file
		/// </summary>
		/// <param name="sLogDetails">Event Description</param>
		public void LogEvent(string sLogDetails)
		{
			LogEvent(sLogDetails, REventType.iTInfo, "", "", 0);
		}
		/// <summary>
		/// Log an event into the log file
		/// </summary>
		/// <param name="sLogDetails">Event Description</param>
		/// <param name="EventType">Type of Event</param>
		public void LogEvent(string sLogDetails, REventType EventType)
		{
			LogEvent(sLogDetails, EventType, "", "", 0);
		}
		/// <summary>
		/// Log an event into the log file
		/// </summary>
		/// <param name="sLogDetails">Event Description</param>
		/// <param name="EventType">Type of Event</param>
		/// <param name="SourceProc">Name of procedure/routine from where the event raised</param>
		public void LogEvent(string sLogDetails, REventType EventType, string SourceProc)
		{
			LogEvent(sLogDetails, EventType, SourceProc, "", 0);
		}
		/// <summary>
		/// Log an event into the log file
		/// </summary>
		/// <param name="sLogDetails">Event Description</param>
		/// <param name="EventType">Type of Event</param>
		/// <param name="SourceProc">Name of procedure/routine from where the event raised</param>
		/// <param name="SourceModule">Name of file/module from where the event raised</param>
		public void LogEvent(string sLogDetails, REventType EventType, string SourceProc, string SourceModule)
		{
            LogEvent(sLogDetails, EventType, SourceProc, SourceModule, 0);
		}
		/// <summary>
		/// Log an event into the log file
		/// </summary>
		/// <param name="sLogDetails">Event Description</param>
		/// <param name="EventType">Type of Event</param>
		/// <param name="SourceProc">Name of procedure/routine from where the event raised</param>
		/// <param name="SourceModule">Name of file/module from where the event raised</param>
		/// <param name="EventNo">Event No/ Error No</param>
		public void LogEvent(string sLogDetails, REventType EventType, string SourceProc, string SourceModule, int EventNo)
		{
			try
			{
                // The debug window gets the text before the file write, so it shows entries even
                // when writing fails.
                AppendLogToDebugWindow(sLogDetails);
				// The mode is fixed at construction. One file should not mix binary and sequential
				// entries.
				if(bolLogModeBS)
				{
					// Starting from default leaves any field not set below at zero or null.
					RLogMsgBin rlmb = default(RLogMsgBin);
					rlmb.iErrNo = EventNo;
					rlmb.sErrDescription = sLogDetails;
					rlmb.iErrType = (int)EventType;
					rlmb.dDateTime = DateTime.Now;
					rlmb.sSourceModule = SourceModule;
					rlmb.sSourceProcedure = SourceProc;
					WriteBinaryLog(rlmb);
				}
				else
				{
					RLogMsgSeq rlms = default(RLogMsgSeq);
					rlms.iErrNo = EventNo;
					rlms.sErrDescription = sLogDetails;
					rlms.dDateTime = DateTime.Now;
					rlms.ErrType = EventType;
					rlms.sSourceModule = SourceModule;
					rlms.sSourceProcedure = SourceProc;
					WriteSequencialLog(rlms);
				}
			}
			catch(Exception er)
			{
				LogToSystem(er.Message, AppNameNVersion, EventLogEntryType.Error);
                AppendLogToDebugWindow(er);
            }
		}
		/// <summary>
		/// Resolve the size of log file and write application setup information
		/// </summary>
		/// <param name="sLogFile">log File name</param>
		private void ResolveNWriteInitialLog(string sLogFile)
		{
			try
            {
				string LogArcName;
				FileInfo fiLog = new FileInfo(sLogFile);
				// System details are gathered only when the log file does not exist yet. The
				// LogEvent calls below are what create it.
				if(fiLog.Exists == false)
				{
                    // log OS information
                    try
                    {
                        ArrayList sysInfo = GetSystemInfo("Win32_OperatingSystem");
                        StringBuilder sbInfo = new StringBuilder();
                        for (int c = 0; c < sysInfo.Count; c++)
                        {
                            PropertyData val = (PropertyData)sysInfo[c];
                            sbInfo.AppendLine(val.Name + " = " + val.Value);
                        }
                        LogEvent(sbInfo.ToString(), REventType.iTInfo, "Win32_OperatingSystem", "System Info");

                        sysInfo = GetSystemInfo("Win32_ComputerSystem");
                        sbInfo = new StringBuilder();
                        for (int c = 0; c < sysInfo.Count; c++)
                        {
                            PropertyData val = (PropertyData)sysInfo[c];
                            sbInfo.AppendLine(val.Name + " = " + val.Value);
                        }
                        LogEvent(sbInfo.ToString(), REventType.iTInfo, "Win32_ComputerSystem", "System Info");
                    }
                    catch
                    {
                    }
                    // A brand new file cannot be over the size limit, so the archive check is
                    // skipped.
                    return;
				}
				// 1048576 bytes is 1 MB. Once the file is larger, it is moved aside and the next
				// write starts a new file under the original name.
				if(fiLog.Length > 1048576)
				{
					// The name joins the log file name and the current local time. '/' and ':' are
					// replaced because Windows does not allow them in file names.
					LogArcName = DateTime.Now.ToString();
					LogArcName = LogArcName.Replace("/", "-");
					LogArcName = LogArcName.Replace(":", "-");
					LogArcName = Path.Combine(fiLog.DirectoryName, Path.GetFileNameWithoutExtension(fiLog.Name) + " " + LogArcName + ".rvb");
					fiLog.MoveTo(LogArcName);
					RegHandler.SaveAppSetting("LogUpload", Path.GetFileName(sLogFile).ToUpper(), 0L);
					// This entry goes into the newly started file and records where the old data
					// went.
					LogEvent("Log file size is about to exceed 1 MB, the old log data saved to a new log file, " + "\r\n" +LogArcName);
				}
			}
			catch(Exception er)
			{
				LogToSystem("Log file size resolving or initial entry failed in internal module! " + "\r\n" + er.Message, AppNameNVersion, EventLogEntryType.Error);
                AppendLogToDebugWindow(er);
            }
		}
		/// <summary>
		/// Gets system information
		/// </summary>
		/// <param name="queryObject">Query Object</param>
		/// <returns>System info array list</returns>
		private ArrayList GetSystemInfo(string queryObject)
        {
            int iIdx = 0;
			ArrayList siInfo = new ArrayList();
            try
            {
				ManagementObjectSearcher mos = new ManagementObjectSearcher("SELECT * FROM " + queryObject);
				foreach (ManagementObject mo in mos.Get())
				{
					iIdx++;
					foreach (PropertyData pd in mo.Properties)
					{
						siInfo.Add(pd);
					}
				}
            }
            catch(Exception er)
            {
				// On failure, the properties collected so far are still returned. An empty list
				// gives an empty system info entry.
				LogEvent("System information retrieving failed!" + "\r\n" + er.Message);
            }
			return (siInfo);
        }
        /// <summary>
        /// Logs to system event viewer
        /// </summary>
        /// <param name="msg">Log message</param>
        /// <param name="sProgramTitle">Source title</param>
        /// <param name="type">Message type</param>
        public static void LogToSystem(string msg, string sProgramTitle, System.Diagnostics.EventLogEntryType type)
        {
            // Any failure here is ignored, including an event source that cannot be written.
            // Reporting a logging error must never throw back into the caller.
            try
            {
                EventLog el = new EventLog();
                // The program title is used as the event source name.
                el.Source = sProgramTitle;
                el.WriteEntry(msg, type);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Upload log file if required.
        /// </summary>
        private void TryUploadLogFileIfRequired()
        {
            try
            {
                FileInfo finLog = new FileInfo(sLogFileName);
                if (!finLog.Exists)
                {
                    return;
                }
                // The registry key is the upper-cased file name without its folder. Log files with
                // the same name in different folders therefore share one upload record.
                string strSettingsKey = finLog.Name.ToUpper();
                Int64 iLastLogUpload = Convert.ToInt64(RegHandler.GetAppSetting("LogUpload", strSettingsKey, 0));
                // An upload starts only once the file has grown more than 100 KB past the size
                // recorded at the last successful upload. For example, with 300000 stored the
                // threshold is 300000 + 102400 = 402400 bytes. With no stored value the default 0
                // applies, so the first upload needs a file over 102400 bytes.
                if (finLog.Length > iLastLogUpload + (100 * 1024))
                {
#pragma warning disable 618
                    // The upload runs on its own thread so construction does not wait on the
                    // network. UploadLogFile catches its own exceptions and writes them to the
                    // log.
                    Thread thdUploadLogFile = new Thread(new ThreadStart(UploadLogFile));
                    thdUploadLogFile.Start();
#pragma warning restore 618
                }
            }
            catch (Exception ex)
            {
                LogEvent("Log file upload failed" + "\r\n" + ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        /// <summary>
        /// Upload log file to server
        /// </summary>
        private void UploadLogFile()
        {
            try
            {
                FileInfo finLog = new FileInfo(sLogFileName);
                if (!finLog.Exists)
                {
                    return;
                }
                string strSettingsKey = finLog.Name.ToUpper();
                // The size is captured before the upload. Entries written afterwards, including
                // the success entry below, count toward the next 100 KB threshold.
                Int64 iLogLastSize = finLog.Length;
                WebClient webClient = new WebClient();
                Assembly asmbl = Assembly.GetExecutingAssembly();
                // The user agent identifies the executing assembly and its version to the server.
                webClient.Headers.Add(HttpRequestHeader.UserAgent, string.Format("{0} v{1}", asmbl.GetName(), asmbl.GetName().Version));
                byte[] buffer = webClient.UploadFile(sLogUploadURL, finLog.FullName);
                // The reply is decoded with the system's default code page before the prefix test.
                string sResult = Encoding.Default.GetString(buffer);
                if (sResult.StartsWith("OK"))
                {
                    // The stored size advances only when the reply starts with "OK". Any other
                    // reply or an exception leaves it unchanged, so the next construction tries
                    // again.
                    RegHandler.SaveAppSetting("LogUpload", strSettingsKey, iLogLastSize);
                    LogEvent("Log file upload successful", REventType.iTInfo, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                }
                else
                {
                    LogEvent("Log file upload failed" + "\r\n" + "Server Returns: " + sResult, REventType.iTWarning, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogEvent("Log file upload failed" + "\r\n" + ex.Message, REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return;
            }
        }
	}
}
