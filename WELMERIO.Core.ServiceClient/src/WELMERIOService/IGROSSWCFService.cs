namespace WELMERIO.Core.ServiceClient.WELMERIOService
{
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://WELMERIO.Windows.Service", ConfigurationName="WELMERIOService.IGROSSWCFService")]
    internal interface IGROSSWCFService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://WELMERIO.Windows.Service/IGROSSWCFService/SendSMS", ReplyAction="http://WELMERIO.Windows.Service/IGROSSWCFService/SendSMSResponse")]
        void SendSMS(string sBaseURL, System.Collections.Generic.Dictionary<string, string> webParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://WELMERIO.Windows.Service/IGROSSWCFService/SendEmailDocumentVoucher", ReplyAction="http://WELMERIO.Windows.Service/IGROSSWCFService/SendEmailDocumentVoucherRespon" +
            "se")]
        void SendEmailDocumentVoucher(string sCompanyDBName, string sRecordTableName, string sKeyFieldName, long iKeyValue, string sReportFieldName, string sRecipient, string sMailSubject, string sMessage, bool bolHTMLMsg, string sAttachmentFile);
    }
}
