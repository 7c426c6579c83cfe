/*
 * Gives the rest of the program static entry points that forward SMS and document-voucher email
 * requests to a remote WCF service. Each call creates a fresh proxy that reads its endpoint from
 * configuration, makes one request-reply call, then closes it, so no channel is shared between
 * calls.
 */
using WELMERIO.Core.ServiceClient.WELMERIOService;
using System.Collections.Generic;

namespace WELMERIO.Core.ServiceClient
{
    public class WELMERIOServiceClient
    {
        public static void EmailDocumentVoucher(string sDatabaseName, string sVoucherTableName,
                                           string sVoucherIDFieldName, long iVoucherID,
                                           string sResultUpdateFieldName,
                                           string sRecipient, string sMailSubject, string sMessage, bool bolHTMLMsg,
                                           string sAttachmentFile)
        {
            using (var client = new GROSSWCFServiceClient())
            {
                // Blocks until the service replies; a fault or communication error surfaces here
                // as an exception and skips Close.
                client.SendEmailDocumentVoucher(sDatabaseName, sVoucherTableName, sVoucherIDFieldName, iVoucherID,
                    sResultUpdateFieldName, sRecipient, sMailSubject, sMessage, bolHTMLMsg, sAttachmentFile);
                client.Close();
            }
        }

        public static void SendSMS(string sBaseURL, Dictionary<string, string> webParam)
        {
            using (var client = new GROSSWCFServiceClient())
            {
                client.SendSMS(sBaseURL, webParam);
                // Close ends the channel after the reply; leaving the using block then disposes
                // the proxy.
                client.Close();
            }
        }
    }
}
