/*
 * Appends one error record per call to a log file, either as quoted text lines or as BinaryWriter
 * fields. Both writers open the file for append with read sharing. Each writes the three header
 * fields only while the file is still empty, so the header appears once at the start. Any failure
 * is reported to the system event log through RLogHandler.LogToSystem as a warning and is not
 * rethrown.
 */
using System; 
using System.IO; 
using System.Diagnostics; 


namespace WELMERIO.Core.RUtil 
{ 

    [DebuggerNonUserCode ]
	class RELWriter
    {

        public void RSeqLogWriter(string sLogFile, RLogHeader rlh, RLogMsgSeq rlm)
        {
            try
            {
                string sLine;
                FileInfo objFileInfo = new FileInfo(sLogFile);
                using (var objFileStream = objFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                StreamWriter objStreamWriter = new StreamWriter(objFileStream);
                // A stream opened with FileMode.Append starts at the existing size, so a length of
                // 0 means a new or empty file that still needs its header.
                if (objFileStream.Length == 0)
                {
                    //write header
                    sLine = "\"{0}\",\"{1}\",\"{2}\"";
                    objStreamWriter.WriteLine(sLine, rlh.sKey, rlh.sAppName, rlh.sAppVer);
                }

                // The date and time are wrapped in #...# and the text fields in double quotes.
                // Both use short culture-dependent formats.
                sLine = "{0},#{1}#,#{2}#,{3},\"{4}\",\"{5}\",\"{6}\"";
                objStreamWriter.WriteLine(sLine, (int)rlm.ErrType,
                    rlm.dDateTime.ToShortDateString(), rlm.dDateTime.ToShortTimeString(), rlm.iErrNo,
                    rlm.sSourceModule, rlm.sSourceProcedure, rlm.sErrDescription.Replace('"', '\''));
                // Closing the writer flushes it and closes the stream under it; the using block
                // then disposes the stream again.
                objStreamWriter.Close();
                objStreamWriter = null;
                }
            }
            catch (Exception ex)
            {
                //write to (system) event log in case of an exception
                RLogHandler.LogToSystem("Sequencial log writing failed in internal module\r\n" + ex.Message, rlh.sAppName + " [" + rlh.sAppVer + "]", EventLogEntryType.Warning);
            }
        }

        public void RBinLogWriter(string sLogFile, RLogHeader rlh, RLogMsgBin rlm)
        {            
            try
            {
                FileInfo objFileInfo = new FileInfo(sLogFile);
                using (var objBinStream = objFileInfo.Open(FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                // Strings are written with a length prefix, so a reader must read the fields in
                // exactly this order: the three header strings, then the type, the date, the time,
                // the number, the module, the procedure and the description.
                BinaryWriter objBinWriter = new BinaryWriter(objBinStream);
                if (objFileInfo.Length == 0)
                {
                    //write header
                    objBinWriter.Write(rlh.sKey);
                    objBinWriter.Write(rlh.sAppName);
                    objBinWriter.Write(rlh.sAppVer);
                }

                objBinWriter.Write(rlm.iErrType);
                objBinWriter.Write(rlm.dDateTime.ToShortDateString());
                objBinWriter.Write(rlm.dDateTime.ToShortTimeString());
                objBinWriter.Write(rlm.iErrNo);
                objBinWriter.Write(rlm.sSourceModule);
                objBinWriter.Write(rlm.sSourceProcedure);
                // Unlike the text format, quotes are left as they are, because the length prefix
                // marks where each string ends.
                objBinWriter.Write(rlm.sErrDescription);

                objBinWriter.Close();
                objBinWriter = null;
                }
            }
            catch (Exception ex)
            {
                //write to (system) event log in case of an exception
                RLogHandler.LogToSystem("Binary log writing failed in internal module\r\n" + ex.Message, rlh.sAppName + " [" + rlh.sAppVer + "]", EventLogEntryType.Warning);
            }
        }
        
    } 
} 
