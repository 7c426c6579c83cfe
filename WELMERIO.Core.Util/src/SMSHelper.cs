/*
 * Keeps one shared table of SMS gateway parameters, saves it to and loads it from the database as
 * XML, and sends a text message after a sale on a separate thread. SetSMSParameters or
 * LoadSMSSetting fill the shared table. SendSMSOnSale checks the company settings and that table,
 * then starts a thread that runs SendHTTPSMSOnSale.Send. Send fills the sale message template and
 * works on a copy of the parameters, putting the phone number and message into each value. It then
 * sends them by the configured API type. Errors while starting are shown and logged on the
 * caller's thread, while errors inside the worker are only logged.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Text;

using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using System.Data.SqlClient;
using System.Data;
using System.IO;

using System.Web; 
using System.Net;
using System.Collections.Specialized;



using WELMERIO.Template.Dynamic;

using System.Threading;
using System.Reflection;
using WELMERIO.Core.ServiceClient;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

#endregion

namespace WELMERIO.Core.Util
{
    /// <summary>
    /// This class is used to support sending SMS messages after selling goods
    /// </summary>
    public static class SMSHelper
    {              
        #region Fields

        private static Dictionary<string, string> _dicSMSParam = new Dictionary<string, string>();

        #endregion

        #region Methods
        /// <summary>
        /// Keeps the caller's dictionary by reference, so later edits the caller makes to it are
        /// seen by later sends and by SaveSMSSetting.
        /// </summary>
        public static void SetSMSParameters(Dictionary<string, string> dic)
        {
            _dicSMSParam = dic;
        }

        /// <summary>
        /// Builds a separate dictionary with the same pairs, so the sender can rewrite values (the
        /// service branch assigns into it) without touching the shared table. The enumeration
        /// throws if the shared dictionary is modified while it runs.
        /// </summary>
        public static Dictionary<string, string> GetSMSParametersCopy()
        {
            Dictionary<string, string> dic1 = new Dictionary<string, string>(_dicSMSParam.Count);
            foreach(string key in _dicSMSParam.Keys)
            {
                dic1.Add(key, _dicSMSParam[key]);
            }

            return dic1;
        }

        /// <summary>
        /// Returns silently if sale SMS is disabled, if the base URL, parameter table, message
        /// template or phone number is empty, or if the URL is not absolute. Otherwise it starts
        /// the send and returns without waiting. A null phone number throws at the Length check and
        /// is handled by the catch below.
        /// </summary>
        public static void SendSMSOnSale(RLogHandler logHandler, string sBillNumber, string sBillDate,
            string sBillAmount, string sPhoneNo)
        {            
            try
            {
                if (!WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SaleDocSMSEnabled)
                {
                    return;
                }
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SMSBaseURL.Length == 0)
                {
                    return;
                }
                if (_dicSMSParam.Count == 0)
                {
                    return;
                }
                if (WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SaleDocSMSMessage.Length == 0)
                {
                    return;
                }
                if (sPhoneNo.Length == 0)
                {
                    return;
                }
                // UriKind.Absolute rejects relative text such as "sms/send", so the worker always
                // gets a full URI.
                Uri myUri;
                if (!Uri.TryCreate(WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SMSBaseURL, UriKind.Absolute,
                    out myUri))
                {
                    return;
                }

                // The API type and custom file path are captured now, while the message template
                // is read again inside Send. The thread is a foreground thread, so the process
                // waits for it before exiting, and its name carries the bill number.
                new Thread(new SendHTTPSMSOnSale(logHandler, sBillNumber, sBillDate, sBillAmount, sPhoneNo, myUri,
                    WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SMSAPIType,
                    WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.CustomSMSAPIFile).Send)
                { Name = "SMS Sending on Sale Bill No. " + sBillNumber }.Start();
            }
            catch (Exception ex)
            {
                // This runs on the calling thread, so a message box appears before the message and
                // the first inner exception's message are logged.
                Msg.ShowError(ex.Message);
                StringBuilder sbbMsg = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sbbMsg.AppendLine();
                    sbbMsg.AppendLine(ex.InnerException.Message);
                }
                logHandler.LogEvent(sbbMsg.ToString(),
                     REventType.iTError,
                     System.Reflection.MethodBase.GetCurrentMethod().Name,
                     System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Holds the inputs of one send so that the parameterless Send can serve as the thread
        /// start routine.
        /// </summary>
        private class SendHTTPSMSOnSale
        {
            private string _sBillNumber;
            private string _sBillDate;
            private string _sBillAmount;
            private string _sPhoneNo;
            private Uri _myUri;
            private string _sAPIType;
            private string _ssCustomAPIFile;
            private RLogHandler _logHandler;

            public SendHTTPSMSOnSale(RLogHandler logHandler, string sBillNumber, string sBillDate,
                string sBillAmount, string sPhoneNo, Uri myUri, string sAPIType, string sCustomAPIFile)
            {
                _logHandler = logHandler;

                _sBillNumber = sBillNumber;
                _sBillDate = sBillDate;
                _sBillAmount = sBillAmount;
                _sPhoneNo = sPhoneNo;
                _myUri = myUri;
                _sAPIType = sAPIType;
                _ssCustomAPIFile = sCustomAPIFile;
            }

            public void Send()
            {
                try
                {
                    // Process-wide setting: POST bodies go out without first waiting for a
                    // 100-continue reply.
                    ServicePointManager.Expect100Continue = false;
                    string sMessage = WELMERIO.Core.SettingProvider.CachedCompanySetting.Default.SaleDocSMSMessage;
                    // Replace is ordinal and case-sensitive. For example, "Bill @BILLNO for
                    // @AMOUNT" with bill 42 and amount 150.00 becomes "Bill 42 for 150.00".
                    sMessage = sMessage.Replace("@BILLNO", _sBillNumber);
                    sMessage = sMessage.Replace("@BILLDATE", _sBillDate);
                    sMessage = sMessage.Replace("@AMOUNT", _sBillAmount);

                    // Kept apart because sMessage is reused below as scratch space for each
                    // parameter value.
                    string sReplacedMessage = sMessage;

                    Dictionary<string, string> dicParams = SMSHelper.GetSMSParametersCopy();

                    // The API type strings are compared exactly, case included. Any other value
                    // reaches the final else and is logged as not implemented.
                    if (_sAPIType == "HTTP GET")
                    {
                        string sResponse;

                        StringBuilder strBuilNew = new StringBuilder(_myUri.AbsoluteUri);
                        // A base URI already ending in "?" is used as it is. Otherwise "?" is
                        // added before the first pair.
                        if (!strBuilNew.ToString().EndsWith("?"))
                        {
                            strBuilNew.Append("?");
                        }

                        // Each value gets @PHONE and then @MESSAGE replaced, and is URL-encoded
                        // along with its key. For example, key "to" with value "@PHONE" and phone
                        // 98765 appends "to=98765&".
                        foreach (string key in dicParams.Keys)
                        {
                            sMessage = dicParams[key];
                            sMessage = sMessage.Replace("@PHONE", _sPhoneNo);
                            sMessage = sMessage.Replace("@MESSAGE", sReplacedMessage);
                            sMessage = HttpUtility.UrlEncode(sMessage);

                            strBuilNew.Append(HttpUtility.UrlEncode(key));
                            strBuilNew.Append("=");
                            strBuilNew.Append(sMessage);
                            strBuilNew.Append("&"); 
                        }
                        string sQuery = strBuilNew.ToString();
                        // Removes the "&" left after the last pair, so "?to=1&msg=hi&" becomes
                        // "?to=1&msg=hi".
                        if (sQuery.EndsWith("&"))
                        {
                            sQuery = sQuery.Substring(0, sQuery.Length - 1);
                        }
                        
                        // prepare the web page we will be asking for
                        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(sQuery);
                        request.Method = "GET";
 
                        // execute the request
                        using (StreamReader sr = new StreamReader(((HttpWebResponse)request.GetResponse()).GetResponseStream()))
                        {
                            // The response body only goes to the debug window and is never
                            // checked. A non-success status makes GetResponse throw a
                            // WebException, which the outer catch logs.
                            sResponse = sr.ReadToEnd();
                            sr.Close();
                            _logHandler.AppendLogToDebugWindow(sResponse);
                        }
                    }
                    else if (_sAPIType == "HTTP POST")
                    {
                        using (WebClient client = new WebClient())
                        {
                            NameValueCollection mycol = new NameValueCollection();
                            
                            // The message is placed in the values as it is; UploadValues
                            // form-encodes them.
                            foreach (string key in dicParams.Keys)
                            {
                                sMessage = dicParams[key];
                                sMessage = sMessage.Replace("@PHONE", _sPhoneNo);
                                sMessage = sMessage.Replace("@MESSAGE", sReplacedMessage);

                                mycol.Add(key, sMessage);
                            }
                            // UploadValues sends the collection as a form-encoded POST body to the
                            // base URI. The reply bytes are decoded as UTF-8 whatever charset the
                            // server declares.
                            byte[] bytResPostData = client.UploadValues(_myUri, mycol);
                            string sResponse = Encoding.UTF8.GetString(bytResPostData);

                            _logHandler.AppendLogToDebugWindow(sResponse);
                        }
                    }
                    else if (_sAPIType == "HTTPS GET")
                    {
                        // Both the protocol set and the validation callback are process-wide, so
                        // they also apply to every later HTTPS connection in the process.
                        ServicePointManager.SecurityProtocol =
                            (SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12);
                        ServicePointManager.ServerCertificateValidationCallback +=
                            new RemoteCertificateValidationCallback(ValidateServerCertificate);

                        WebClient client = new WebClient();
                        client.Headers.Add("user-agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");

                        foreach (string key in dicParams.Keys)
                        {
                            sMessage = dicParams[key];
                            sMessage = sMessage.Replace("@PHONE", _sPhoneNo);
                            sMessage = sMessage.Replace("@MESSAGE", sReplacedMessage);
                            
                            // Pairs added to QueryString are appended to the URL when OpenRead
                            // runs.
                            client.QueryString.Add(key, sMessage);
                        }

                        string url = _myUri.AbsoluteUri;

                        Stream strm = null;
                        StreamReader reader = null;
                        // An error while opening or reading is logged here and ends the send. The
                        // finally block closes the stream and reader on either path, and closing
                        // them a second time does nothing.
                        try
                        {
                            strm = client.OpenRead(url);
                            reader = new StreamReader(strm);
                            string pageHTML = reader.ReadToEnd();
                            _logHandler.AppendLogToDebugWindow(pageHTML);
                            strm.Close();
                            reader.Close();
                        }
                        catch(Exception ex)
                        {
                            _logHandler.AppendLogToDebugWindow(ex);
                            return;
                        }
                        finally
                        {
                            if (strm != null)
                            {
                                strm.Close();
                            }
                            if (reader != null)
                            {
                                reader.Close();
                            }
                        }
                    }
                    else if (_sAPIType == "WELMERIO SERVICE")
                    {
                        // This branch substitutes only into a parameter whose whole value is
                        // @PHONE or @MESSAGE, compared without case. If several keys qualify, the
                        // last one wins. Other values are sent unchanged, and all edits touch only
                        // the copy.
                        string sPhoneKeyName = string.Empty, sMessageKeyName = string.Empty;
                        foreach (string key in dicParams.Keys)
                        {
                            sMessage = dicParams[key];
                            if (sMessage.Equals("@PHONE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sPhoneKeyName = key;
                            }
                            else if (sMessage.Equals("@MESSAGE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                sMessageKeyName = key;
                            }
                        }
                        if(sPhoneKeyName.Length > 0)
                        {
                            dicParams[sPhoneKeyName] = dicParams[sPhoneKeyName].Replace("@PHONE", _sPhoneNo);
                        }
                        if(sMessageKeyName.Length > 0)
                        {
                            dicParams[sMessageKeyName] = dicParams[sMessageKeyName].Replace("@MESSAGE", sReplacedMessage);
                        }

                        // Hands the base URI and the adjusted copy of the parameters to the
                        // service client.
                        WELMERIOServiceClient.SendSMS(_myUri.AbsoluteUri, dicParams);
                    }
                    else if (_sAPIType == "CUSTOM ASSEMBLY")
                    {
                        // Loads the type WELMERIO.SMS.API.SMSSender from the configured file into
                        // this domain. A type that is not a CustomGROSSSMSAssembly gives null and
                        // fails below.
                        var apiAss = 
                            AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(_ssCustomAPIFile, "WELMERIO.SMS.API.SMSSender") as 
                            CustomGROSSSMSAssembly;
                        if (apiAss == null)
                        {
                            throw new Exception("Unable to load SMS API assembly " + _ssCustomAPIFile);
                        }
                        // Same substitution as the GET and POST branches, collected for the loaded
                        // sender.
                        NameValueCollection mycol = new NameValueCollection();
                        foreach (string key in dicParams.Keys)
                        {
                            sMessage = dicParams[key];
                            sMessage = sMessage.Replace("@PHONE", _sPhoneNo);
                            sMessage = sMessage.Replace("@MESSAGE", sReplacedMessage);

                            mycol.Add(key, sMessage);
                        }
                        apiAss.GetCustomSMSSender().SendSMS(_myUri.AbsoluteUri, mycol);
                    }
                    else
                    {
                        // For example, "HTTPS POST" lands here, and the exception is only logged
                        // by the catch below.
                        throw new Exception("SMS API " + _sAPIType + " is not implemented");
                    }
                }
                catch (Exception ex)
                {
                    // Joins the message and up to two levels of inner exception messages, one per
                    // line. Nothing reaches the user or SendSMSOnSale, because this runs on the
                    // worker thread.
                    StringBuilder sbbMsg = new StringBuilder(ex.Message);
                    if (ex.InnerException != null)
                    {
                        sbbMsg.AppendLine();
                        sbbMsg.AppendLine(ex.InnerException.Message);

                        if (ex.InnerException.InnerException != null)
                        {
                            sbbMsg.AppendLine();
                            sbbMsg.AppendLine(ex.InnerException.InnerException.Message);
                        }
                    }
                    string s1 = sbbMsg.ToString();
                    
                    _logHandler.AppendLogToDebugWindow(s1);
                }
            }

                /// <summary>
                /// Accepts a server certificate only when there are no policy errors. Otherwise it
                /// logs the error flags and returns false, which makes OpenRead fail into its
                /// catch. Because it is registered process-wide, it also judges other HTTPS
                /// connections.
                /// </summary>
                private bool ValidateServerCertificate(object sender, X509Certificate certificate, 
                    X509Chain chain, SslPolicyErrors sslPolicyErrors)
                {
                    if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                    {
                        return true;
                    }
                    _logHandler.AppendLogToDebugWindow("Certificate error:");
                    _logHandler.AppendLogToDebugWindow(sslPolicyErrors.ToString());
                    return false;
                }
        }

        /// <summary>
        /// Schema shared by save and load: a table named SMSParam with string columns Key and
        /// Value. LoadSMSSetting needs these columns in place before ReadXml so the stored elements
        /// map back onto them.
        /// </summary>
        public static DataTable GetSettingParamEmpyDataTable()
        {
            DataTable dtbl = new DataTable("SMSParam");

            dtbl.Columns.Add("Key", typeof(string));
            dtbl.Columns.Add("Value", typeof(string));

            return dtbl;
        }

        /// <summary>
        /// Serializes the shared table to XML bytes and stores them under the key
        /// SMS_PARAMETERS_XML through the SaveBigSetting procedure, using dbh's connection.
        /// WriteXml writes rows without a schema, which is why loading builds the columns first. An
        /// empty table is still saved.
        /// </summary>
        public static void SaveSMSSetting(DBH dbh)
        {
            DataTable dtbl = GetSettingParamEmpyDataTable();

            foreach (string key in _dicSMSParam.Keys)
            {
                dtbl.Rows.Add(key, _dicSMSParam[key]);
            }

            MemoryStream strm = new MemoryStream();
            dtbl.WriteXml(strm);
            byte[] vbData = strm.ToArray();

            //save to DB
            SqlCommand cmd = new SqlCommand("SaveBigSetting", dbh.GetConnection());
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 255).Value = "SMS_PARAMETERS_XML";
            cmd.Parameters.Add("@i_vDescription", SqlDbType.NVarChar, 255).Value = "SMS Parameters serialized as XML";

            // A byte array passed to AddWithValue is sent as VarBinary.
            cmd.Parameters.AddWithValue("@i_vbSettingValue", vbData);

            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Clears the shared table first. If no stored value is found, the table stays empty and
        /// SendSMSOnSale then does nothing.
        /// </summary>
        public static void LoadSMSSetting(DBH dbh)
        {
            //clear the param
            _dicSMSParam.Clear();

            //Load from DB
            SqlCommand cmdLoad = new SqlCommand();
            cmdLoad.Connection = dbh.GetConnection();
            cmdLoad.CommandText = "SELECT vbValue FROM BigSettings WHERE vKey = N'SMS_PARAMETERS_XML'";
            
            object oResult = cmdLoad.ExecuteScalar();

            // ExecuteScalar gives null when no row matches and DBNull.Value when the column is
            // NULL. DBNull converts to an empty string, so both cases return here.
            if(oResult == null || oResult.ToString().Length == 0)
            {
                return;
            }

            byte[] vbData = (byte[])oResult;

            DataTable dtbl = GetSettingParamEmpyDataTable();

            MemoryStream strm = new MemoryStream(vbData);
            dtbl.ReadXml(strm);

            // Column 0 is Key and column 1 is Value. A duplicate key in the stored XML makes Add
            // throw, leaving the table only partly filled.
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                _dicSMSParam.Add(dtbl.Rows[i][0].ToString(),dtbl.Rows[i][1].ToString());
            }

        }


        #endregion

    }
}
