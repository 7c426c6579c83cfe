using System.Runtime.Serialization;

namespace Activator
{
    /// <summary>
    /// The licence service's JSON reply: Result is the activation code or the message, Error tells which.
    /// </summary>
    [DataContract]
    public class RWebResponse
    {
        public RWebResponse(string sResult, bool bolError)
        {
            Result = sResult;
            Error = bolError;
        }

        [DataMember]
        public string Result { get; set; }

        [DataMember]
        public bool Error { get; set; }
    }
}
