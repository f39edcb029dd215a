/*
 * SOAP client of the licence web service (ASMX, SOAP 1.1). Its address is the user setting
 * LicenseServerUrl (the same server the licence client C_UsLib asks), so runs and tests point it
 * at this machine; the licence-server stand-in there refuses every request.
 */
using System.ServiceModel;

namespace TalsaNix.WebServiceLicense
{
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "WebServiceLicense.WebServiceLicenseSoap")]
    public interface WebServiceLicenseSoap
    {
        [OperationContract(Action = "http://tempuri.org/LogError", ReplyAction = "*")]
        void LogError(string inputKey, string message);
    }

    public class WebServiceLicenseSoapClient : ClientBase<WebServiceLicenseSoap>, WebServiceLicenseSoap
    {
        public WebServiceLicenseSoapClient()
            : base(new BasicHttpBinding { MaxReceivedMessageSize = 1 << 20 },
                   new EndpointAddress(C_Functions.GetUserValueString("LicenseServerUrl", "http://localhost/")))
        {
        }

        /// <summary>
        /// Stores an error report (both arguments encoded by the caller).
        /// </summary>
        public void LogError(string inputKey, string message)
        {
            Channel.LogError(inputKey, message);
        }
    }
}
