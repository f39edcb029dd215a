/*
 * WCF client of the unsubscribe-list web service (contract IService, SOAP 1.1 over HTTP). The
 * parameterless client takes its address from the user setting UrlWebServiceFile (default: the
 * resource of that name); the other one is given the address.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TalsaNix.ServiceReferenceUnsubscribe
{
    public class ServiceClient : ClientBase<IService>
    {
        public ServiceClient()
            : base(CreateBinding(), CreateAddress(C_Functions.GetUserValueString("UrlWebServiceFile", Properties.Resources.UrlWebServiceFile)))
        {
        }

        /// <summary>
        /// The program has no configuration file, so the endpoint name only names the client; the
        /// binding is always the one of CreateBinding.
        /// </summary>
        public ServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(CreateBinding(), CreateAddress(remoteAddress))
        {
        }

        static Binding CreateBinding()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            // Lists of records can be long.
            binding.MaxReceivedMessageSize = 64L * 1024 * 1024;
            binding.ReaderQuotas.MaxStringContentLength = 64 * 1024 * 1024;
            return binding;
        }

        /// <summary>
        /// An address given without a scheme ("host/path") is taken as http.
        /// </summary>
        static EndpointAddress CreateAddress(string address)
        {
            if (address != null && address.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                address = "http://" + address;
            }
            return new EndpointAddress(address);
        }



        public string GetList(string ownerEn, string password, string hashCode, DateTime fromDate, string mode, int maxCount)
        {
            return Channel.GetList(ownerEn, password, hashCode, fromDate, mode, maxCount);
        }

        public string GetAccessCode(string data, bool changeAccessCode)
        {
            return Channel.GetAccessCode(data, changeAccessCode);
        }




        public string GetCount(string listEn)
        {
            return Channel.GetCount(listEn);
        }
    }
}
