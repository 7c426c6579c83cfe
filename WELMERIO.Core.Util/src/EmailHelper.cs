/*
 * Emails a sale bill as a PDF attachment, using a message body stored for each company database.
 * SendEmailSaleDocumentVoucher exports the bill to a PDF named after the document id. It then gets
 * the body through GetCurrentSaleEmailMessageBody, optionally replaces placeholders with values
 * read from SaleBill, and passes everything to the service client. The three static fields act as
 * one shared cache: LoadSaleEmailMessageBody and SaveSaleEmailMessageBody both set the body, the
 * database it belongs to and the placeholder flag. The flag tested while sending therefore
 * reflects the last load or save.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Reflection;
//
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.License;
using WELMERIO.Core.ServiceClient;

namespace WELMERIO.Core.Util
{
    public static class EmailHelper
    {
        /// <summary>
        /// Name of the setting database the cached body came from; compared with
        /// DBH.OverwrittenSettingDBName so that switching company forces a reload.
        /// </summary>
        private static string _sLoadedCompanyDB = string.Empty;
        private static string _sSaleEmailMessage = string.Empty;
        /// <summary>
        /// True when the cached body contains at least one entry of _AllowedVariables, so sending
        /// can skip the lookup query when there is nothing to replace.
        /// </summary>
        private static bool _bolRequireVariableSubtitution = false;
        /// <summary>
        /// The same five tokens are replaced in GetSaleEmailMessageBodyWithSubstitution; a token
        /// added here but not there would set the flag without being substituted.
        /// </summary>
        private static string[] _AllowedVariables = new string[] { "@BILLNO", "@REFNO", "@BILLDATE", "@AMOUNT", "@PARTYNAME" };

        /// <summary>
        /// Any exception from export, body lookup or sending is shown to the user and logged with
        /// its inner message rather than rethrown, so callers get no failure signal.
        /// </summary>
        public static void SendEmailSaleDocumentVoucher(RLogHandler logHandler, long iDocID, string sCrystalTemplatePath, string sProgramIdentity, string sRecipient)
        {
            try
            {
                // The file name is the document id padded to six digits, e.g. 42 becomes
                // 000042.pdf; ids above 999999 keep all their digits.
                string sPDFPath = Path.Combine(CachedCompanySetting.Default.EmailAttachmentServerPath, iDocID.ToString("000000") + ".pdf");
                DataPrinting.ExportPDFSaleBill(iDocID, sCrystalTemplatePath, sProgramIdentity, sPDFPath);

                string sEmailSubject = CachedCompanySetting.Default.SaleDocEmailSubject;
                // The body must be read before the flag is tested, because a reload here also
                // refreshes _bolRequireVariableSubtitution for the current database.
                string sMessage = GetCurrentSaleEmailMessageBody();
                if (_bolRequireVariableSubtitution)
                {
                    sMessage = GetSaleEmailMessageBodyWithSubstitution(sMessage, iDocID);
                }
                // A body whose first character is '<' is sent as HTML, otherwise as plain text;
                // leading whitespace before a tag makes it plain text.
                bool bolIsHtmlMessageBody = sMessage.StartsWith("<");
                // Only the bare file name is passed on, not the server path used for the export.
                string sAttachmentFileName = Path.GetFileName(sPDFPath);

                // The table name, key column and key value identify the bill for the service;
                // vResvTag1 is named as the column holding its GUID.
                WELMERIOServiceClient.EmailDocumentVoucher(
                    DBH.OverwrittenSettingDBName, 
                    "SaleBill", 
                    "iDocNo", 
                    iDocID,
                    "vResvTag1",    //GUID saved in this field
                    sRecipient,
                    sEmailSubject,
                    sMessage, 
                    bolIsHtmlMessageBody,
                    sAttachmentFileName
                    );
            }
            catch (System.Exception ex)
            {
                Msg.ShowError(ex.Message);
                // The dialog shows only the outer message, while the log line also gets the inner
                // exception's message on a new line.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                logHandler.LogEvent(sb.ToString(),
                        REventType.iTError,
                        MethodBase.GetCurrentMethod().Name,
                        MethodBase.GetCurrentMethod().DeclaringType.Name);                
            }
        }

        /// <summary>
        /// Reads bill number, date, reference, net balance and party contact for the document in
        /// one query, then replaces every occurrence of each placeholder.
        /// </summary>
        private static string GetSaleEmailMessageBodyWithSubstitution(string sMessage, long iDocID)
        {
            using (DBH dbh = new DBH(true))
            {
                // Style 103 makes SQL Server format the bill date as dd/mm/yyyy.
                string sVariableSubstitutionQuery = @"SELECT SB.iShowID,
       CONVERT(NVARCHAR, SB.dteDocDate, 103) AS vBillDate,
       SB.vRefNo,
       SB.dNetBalance,
       PT.vContactName
FROM SaleBill AS SB
INNER JOIN GLedger AS PT ON SB.iDRLedgerID = PT.iLedgerID
WHERE(SB.iDocNo = {0}); 
";
                string sQuery = string.Format(sVariableSubstitutionQuery, iDocID);
                SqlCommand cmd = new SqlCommand(sQuery);

                DataTable dtb = dbh.GetInitedDataTableObject(cmd, true);
                // With no matching row, the body is returned with its placeholders left in place.
                if (dtb.Rows.Count == 0)    //should never happen
                {
                    return sMessage;
                }

                // Bill number is iShowID padded to six digits, e.g. 57 gives 000057; the amount is
                // fixed to two decimals, e.g. 1234.5 gives 1234.50.
                sMessage = sMessage.Replace("@BILLNO", Convert.ToInt64(dtb.Rows[0]["iShowID"]).ToString("000000"));
                sMessage = sMessage.Replace("@REFNO", dtb.Rows[0]["vRefNo"].ToString());
                sMessage = sMessage.Replace("@BILLDATE", dtb.Rows[0]["vBillDate"].ToString());
                sMessage = sMessage.Replace("@AMOUNT", Convert.ToDecimal(dtb.Rows[0]["dNetBalance"]).ToString("0.00"));
                sMessage = sMessage.Replace("@PARTYNAME", dtb.Rows[0]["vContactName"].ToString());

                return sMessage;
            }
        }

        /// <summary>
        /// Returns the cached body when it belongs to the current setting database and is
        /// non-empty; otherwise it loads the body, which also refreshes the cache fields and the
        /// flag.
        /// </summary>
        public static string GetCurrentSaleEmailMessageBody()
        {
            string sMessage;
            // An empty cached body always causes a database read, so a body saved as empty is
            // reread on every call.
            if (DBH.OverwrittenSettingDBName != _sLoadedCompanyDB || string.IsNullOrEmpty(_sSaleEmailMessage))
            {
                using (DBH dbh = new DBH(true))
                {
                    sMessage = LoadSaleEmailMessageBody(dbh);
                }
            }
            else
            {
                return _sSaleEmailMessage;
            }
            return sMessage;
        }

        /// <summary>
        /// Stores the body as UTF-8 bytes through the SaveBigSetting procedure on the caller's
        /// connection, then updates the cache so the next send uses it without rereading.
        /// </summary>
        public static void SaveSaleEmailMessageBody(DBH dbh, string sMessage)
        {
            byte[] bytBlobData = Encoding.UTF8.GetBytes(sMessage);
            
            using (SqlCommand cmd = new SqlCommand("SaveBigSetting", dbh.GetConnection()) { CommandType = CommandType.StoredProcedure })
            {
                cmd.Parameters.Add("@i_vSettingKey", SqlDbType.NVarChar, 255).Value = "SALE_EMAIL_MESSAGE";
                cmd.Parameters.Add("@i_vDescription", SqlDbType.NVarChar, 255).Value = "Email message body saved in UTF-8 encoding";
                cmd.Parameters.AddWithValue("@i_vbSettingValue", bytBlobData);
                cmd.ExecuteNonQuery();
            }
            // The cache changes only after ExecuteNonQuery succeeds; a failing save throws before
            // the cache is touched.
            _sSaleEmailMessage = sMessage;
            _sLoadedCompanyDB = DBH.OverwrittenSettingDBName;

            //Check and set the variable substitution required flag
            _bolRequireVariableSubtitution = false;
            // The flag was reset just above and is set on the first placeholder found; the return
            // ends the method, so code added after this loop would be skipped in that case.
            foreach (string sVariable in _AllowedVariables)
            {
                if (_sSaleEmailMessage.Contains(sVariable))
                {
                    _bolRequireVariableSubtitution = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Reads the raw setting for the active database. A missing row, or a value whose string
        /// form is empty such as DBNull, falls back to default text without placeholders; any other
        /// value is decoded as UTF-8.
        /// </summary>
        private static string LoadSaleEmailMessageBody(DBH dbh)
        {
            SqlCommand cmd = new SqlCommand()
            {
                Connection = dbh.GetConnection(),
                CommandText = "SELECT vbValue FROM BigSettings WHERE vKey = N'SALE_EMAIL_MESSAGE'"
            };
            object oRet = cmd.ExecuteScalar();
            if (oRet == null || oRet.ToString().Length == 0)
            {
                _sSaleEmailMessage = "Please find sale bill attached";
                _sLoadedCompanyDB = DBH.OverwrittenSettingDBName;
                _bolRequireVariableSubtitution = false;                
            }
            else
            {
                // The cast expects the byte array form that SaveSaleEmailMessageBody writes into
                // vbValue.
                byte[] bytBinaryData = (byte[])oRet;
                _sSaleEmailMessage = Encoding.UTF8.GetString(bytBinaryData);
                _sLoadedCompanyDB = DBH.OverwrittenSettingDBName;
                _bolRequireVariableSubtitution = false;

                //Check and set the variable substitution required flag
                foreach (string sVariable in _AllowedVariables)
                {
                    if (_sSaleEmailMessage.Contains(sVariable))
                    {
                        _bolRequireVariableSubtitution = true;
                        break;
                    }
                }
            }
            // Returns the field just set, so the caller's value and the cache match.
            return _sSaleEmailMessage;
        }
    }
}
