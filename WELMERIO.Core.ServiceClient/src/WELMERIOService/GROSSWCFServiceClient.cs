using System.Diagnostics;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace WELMERIO.Core.ServiceClient.WELMERIOService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class GROSSWCFServiceClient : System.ServiceModel.ClientBase<IGROSSWCFService>, IGROSSWCFService
    {
        public GROSSWCFServiceClient()
        {
        }
        
        public GROSSWCFServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public GROSSWCFServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public GROSSWCFServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public GROSSWCFServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public void SendSMS(string sBaseURL, System.Collections.Generic.Dictionary<string, string> webParam)
        {
            base.Channel.SendSMS(sBaseURL, webParam);
        }
        
        public void SendEmailDocumentVoucher(string sCompanyDBName, string sRecordTableName, string sKeyFieldName, long iKeyValue, string sReportFieldName, string sRecipient, string sMailSubject, string sMessage, bool bolHTMLMsg, string sAttachmentFile)
        {
            base.Channel.SendEmailDocumentVoucher(sCompanyDBName, sRecordTableName, sKeyFieldName, iKeyValue, sReportFieldName, sRecipient, sMailSubject, sMessage, bolHTMLMsg, sAttachmentFile);
        }
    }
}
