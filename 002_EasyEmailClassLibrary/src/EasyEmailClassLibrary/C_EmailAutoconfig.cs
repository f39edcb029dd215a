/*
 * Looks up mail server settings for an email address by trying four URL templates in turn, each
 * filled with the full address and its domain, and parsing the first XML reply that loads.
 * GetSettings starts each download asynchronously but waits for it by pumping the Windows Forms
 * message loop until the completion handler clears _downloading. The handler stores the reply in
 * _xmlConfig at the template's index and sets _found once a reply parses, which stops further
 * downloads. GetSettings then reads incomingServer and outgoingServer nodes from the first stored
 * reply that parses, and GetServerSettings fills one C_EmailServer per node.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace EasyEmailClassLibrary
{
    public class C_EmailAutoconfig
    {
        /// <summary>
        /// One slot per URL template, indexed like _urlMasks; GetSettings clears it before each
        /// lookup and the completion handler fills the slot named by the download's user token.
        /// </summary>
        private string[] _xmlConfig;

        /// <summary>
        /// Incremented once per finished or cancelled download.
        /// </summary>
        private int _downloaded;
        /// <summary>
        /// Set before each download starts and cleared by the completion handler; GetSettings waits
        /// in a loop on this flag.
        /// </summary>
        private bool _downloading;
        /// <summary>
        /// Set by the completion handler when a reply parses as XML with child nodes; GetSettings
        /// resets it per lookup and stops downloading once it is set.
        /// </summary>
        private bool _found;


        private System.Net.WebClient _webClient = new System.Net.WebClient();

        /// <summary>
        /// Placeholder {0} takes the full address and {1} its domain; the order here is the order
        /// in which sources are tried.
        /// </summary>
        private string[] _urlMasks = new string[]
        {
            "http://www.evralia.example/email-settings/v1.1/{1}.xml",
            "http://autoconfig.{1}/mail/config-v1.1.xml?emailaddress={0}",
            "http://{1}/.well-known/autoconfig/mail/config-v1.1.xml",
            "https://autoconfig.thunderbird.net/v1.1/{1}"
        };

        /// <summary>
        /// Milliseconds allowed per URL, so one lookup can wait up to four times this value before
        /// giving up.
        /// </summary>
        int _timeout = 30000;

        public C_EmailAutoconfig()
        {
            _xmlConfig = new string[_urlMasks.Length];

            // The handler is attached to this instance only; a client assigned later through
            // WebClient gets no handler from this class.
            _webClient.DownloadStringCompleted += _webClient_DownloadStringCompleted;
        }

        public int Timeout { get { return _timeout; } set { _timeout = value; } }

        private void _webClient_DownloadStringCompleted(object sender, System.Net.DownloadStringCompletedEventArgs e)
        {
            try
            {
                // The user token is the template index that GetSettings passed to
                // DownloadStringAsync.
                int index = (int)e.UserState;

                if(e.Error == null)
                {
                    // The reply is stored before parsing, so a slot can hold text that is not
                    // valid XML; the second loop in GetSettings skips such slots.
                    _xmlConfig[index] = e.Result;

                    try
                    {
                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.LoadXml(e.Result);

                        if (xmlDoc.HasChildNodes)
                        {
                            _found = true;
                        }
                    }
                    catch { }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs for success, error and cancellation alike, so the waiting loop in
                // GetSettings always ends once the event is raised.
                _downloaded++;
                _downloading = false;
            }
        }

        public System.Net.WebClient WebClient
        {
            get { return _webClient; }
            set { _webClient = value; }
        }

        public C_EmailSettings GetSettings(string emailAddr)
        {
            C_EmailSettings er = new C_EmailSettings();

            string emailAddress = null;          
            string emailDomain = null;
            string emailLocal = null;
            System.Net.Mail.MailAddress emailMailAddr;
            int ampersannPos;

            try
            {
                // MailAddress validates the input; an invalid address ends the lookup here with
                // the exception recorded and no servers.
                emailMailAddr = new MailAddress(emailAddr);
                emailAddress = emailMailAddr.Address;
                emailDomain = emailMailAddr.Host;

                ampersannPos = emailAddress.IndexOf("@");

                // there is @ char.
                if (ampersannPos >= 0)
                {
                    emailLocal = emailAddress.Substring(0, ampersannPos);
                }
            }
            catch (System.Exception x)
            {
                er.Exception = x;
                return er;
            }

            // We don't know email domain setting format, check all possible.
            int i = 0;           
            _found = false;
            // Clears replies from any earlier lookup, since the second loop reads every slot.
            Array.Clear(_xmlConfig, 0, _xmlConfig.Length);
            foreach (string urlMask in _urlMasks)
            {
                try
                {
                    string url = string.Format(urlMask, emailAddress, emailDomain);

                    Uri uri = new Uri(url);

                    _downloading = true;
                    // Passing i as the token lets the handler store the reply in the slot matching
                    // this template.
                    _webClient.DownloadStringAsync(uri, i);

                    DateTime dt = DateTime.Now;

                    while(_downloading)
                    {
                        // Keeps the message loop running so the completion event can be delivered
                        // while this method waits.
                        System.Windows.Forms.Application.DoEvents();

                        // Once the per-URL timeout passes, cancellation is requested; the
                        // completion handler then clears _downloading and the loop exits.
                        if(DateTime.Now > dt.AddMilliseconds(_timeout))
                        {
                            _webClient.CancelAsync();
                        }
                    }

                    if(_found)
                    {
                        break;
                    }
                }
                catch{}

                // Outside the try so the index stays aligned with _urlMasks even when building the
                // URL or starting the download throws.
                i++;
            }

            // Get XML which is good.

            foreach (string xmlStr in _xmlConfig)
            {
                System.IO.StringReader sr = null;

                try
                {
                    // The lists are reset for every slot, so servers from a reply that failed
                    // partway are discarded and an empty result remains if no reply parses.
                    er.IncomingServers = new List<C_EmailServer>();
                    er.OutgoingServers = new List<C_EmailServer>();

                    if (xmlStr != null)
                    {
                        // An exception recorded from an earlier slot is cleared only when a later
                        // stored reply is tried.
                        er.Exception = null;
                        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                        xmlDoc.LoadXml(xmlStr);

                        if (xmlDoc.HasChildNodes)
                        {
                            er.XmlString = xmlStr;

                            #region incomingServer

                            // Requires a clientConfig root with an emailProvider child; if either
                            // is missing, the exception is recorded and the next slot is tried.
                            foreach (System.Xml.XmlNode serverNode in xmlDoc["clientConfig"]["emailProvider"].SelectNodes("incomingServer"))
                            {
                                C_EmailServer server = new C_EmailServer(emailAddress);

                                GetServerSettings(xmlDoc, server, serverNode, emailAddress, emailDomain, emailLocal);

                                er.IncomingServers.Add(server);
                            }

                            #endregion

                            #region outgoingServer

                            foreach (System.Xml.XmlNode serverNode in xmlDoc["clientConfig"]["emailProvider"].SelectNodes("outgoingServer"))
                            {
                                C_EmailServer server = new C_EmailServer(emailAddress);

                                GetServerSettings(xmlDoc, server, serverNode, emailAddress, emailDomain, emailLocal);

                                er.OutgoingServers.Add(server);

                            }

                            #endregion


                            // Only the first reply that parses is used.
                            break;
                        }
                    }
                }
                catch (System.Exception x)
                {
                    er.Exception = x;
                }
                finally
                {
                    try
                    {
                        if (sr != null)
                        {
                            sr.Close();
                            sr.Dispose();
                        }
                    }
                    catch { }
                }
            }

            return er;
        }

        /// <summary>
        /// Copies one server node into server; type, socket type, port and the pop3 flag fall back
        /// to existing values when absent or unparsable, while a missing hostname, username or
        /// authentication element throws to GetSettings.
        /// </summary>
        static private void GetServerSettings(System.Xml.XmlDocument xmlDocument, C_EmailServer server, System.Xml.XmlNode node, string emailAddress, string domain, string emailLocal)
        {
            #region type

            try
            {
                // Enum.Parse is case-sensitive here, so the attribute must match a member name
                // such as "imap" or "smtp".
                server.ServerType = (C_EmailServer.TServerType)Enum.Parse(typeof(C_EmailServer.TServerType), node.Attributes["type"].Value);
            }
            catch
            {
            }

            #endregion

            #region socketType

            try
            {
                server.SocketType = (C_EmailServer.TSocketType)Enum.Parse(typeof(C_EmailServer.TSocketType), node["socketType"].InnerText);
            }
            catch
            {
            }

            #endregion
            #region hostname

            server.HostName = node["hostname"].InnerText;

            #endregion

            #region port

            // Falls back to 110 whenever the port element is missing or not an integer, whatever
            // the server type.
            int port = 110;
            try
            {
                int parsedPort;
                if (int.TryParse(node["port"].InnerText, out parsedPort))
                {
                    port = parsedPort;
                }
            }
            catch
            {
            }

            server.Port = port;

            #endregion
            #region username

            string username = node["username"].InnerText;

            // Replace username template.
            try
            {
                username = Replace(username, "%EMAILADDRESS%", emailAddress, StringComparison.CurrentCultureIgnoreCase);
                username = Replace(username, "%EMAILLOCALPART%", emailLocal, StringComparison.CurrentCultureIgnoreCase);
                username = Replace(username, "%EMAILDOMAIN%", domain, StringComparison.CurrentCultureIgnoreCase);
                username = Replace(username, "%REALNAME%", "", StringComparison.CurrentCultureIgnoreCase);
            }
            catch { }

            server.UserName = username;

            #endregion
            #region authentication

            string authentication = node["authentication"].InnerText;
            if (authentication != null)
            {
                // Lower-cased so the case labels match regardless of the reply's casing.
                authentication = authentication.ToLower();
                switch (authentication)
                {
                    case "password-cleartext":
                    case "plain": server.Authentication = C_EmailServer.TAuthentication.passwordClearText; break;
                    case "password-encrypted":
                    case "secure": server.Authentication = C_EmailServer.TAuthentication.passwordEncrypted; break;
                    case "ntlm": server.Authentication = C_EmailServer.TAuthentication.NTLM; break;
                    case "gssapi": server.Authentication = C_EmailServer.TAuthentication.GSSAPI; break;
                    case "client-ip-address": server.Authentication = C_EmailServer.TAuthentication.IpAddress; break;
                    case "tls-client-cert": server.Authentication = C_EmailServer.TAuthentication.TLS_Cert; break;
                    case "none": server.Authentication = C_EmailServer.TAuthentication.none; break;
                    // Any unrecognised value is treated as cleartext password.
                    default: server.Authentication = C_EmailServer.TAuthentication.passwordClearText; break;
                }
            }

            #endregion

            #region pop3LeaveMessageOnSrv

            try
            {
                // Only the exact text "true" (any case) sets the flag; a missing pop3 element
                // leaves the default of true.
                server.LeaveMessagesOnServer = node["pop3"]["leaveMessagesOnServer"].InnerText.ToLower() == "true";
            }
            catch
            {
            }

            #endregion
        }


        /// <summary>
        /// Replaces specified text with specified value.
        /// </summary>
        /// <param name="text">Text where to replace text.</param>
        /// <param name="what">Text what to replace.</param>
        /// <param name="replacement">New value for text which is replaced.</param>
        /// <returns>Returns replaced string.</returns>
        public static string Replace(string text, string what, string replacement, StringComparison stringComparison = StringComparison.CurrentCultureIgnoreCase)
        {
            string retVal = text;

            try
            {
                // Returns text unchanged when it or the search text is null, or when the search
                // text is not found.
                if (retVal != null && what != null)
                {
                    // Only the first match is replaced; e.g. replacing "%X%" in "a%x%b%X%" gives
                    // "a" + replacement + "b%X%".
                    int index = retVal.IndexOf(what, stringComparison);
                    if (index >= 0)
                    {
                        retVal = retVal.Remove(index, what.Length);
                        retVal = retVal.Insert(index, replacement);
                    }
                }
            }
            catch { }

            return retVal;
        }

        /// <summary>
        /// Result of GetSettings: the XML used, the servers read from it, and the last exception
        /// recorded during the lookup.
        /// </summary>
        public class C_EmailSettings
        {
            private string _xmlString;
            private List<C_EmailServer> _incomingServers = new List<C_EmailServer>();
            private List<C_EmailServer> _outgoingServers = new List<C_EmailServer>();
            private System.Exception _exception;

            public string XmlString { get { return _xmlString; } set { _xmlString = value; } }

            public List<C_EmailServer> IncomingServers { get { return _incomingServers; } set { _incomingServers = value; } }

            public List<C_EmailServer> OutgoingServers { get { return _outgoingServers; } set { _outgoingServers = value; } }

            public System.Exception Exception { get { return _exception; } set { _exception = value; } }
        }

        /// <summary>
        /// Settings for one server; defaults are pop3, port 110, cleartext password and leaving
        /// messages on the server.
        /// </summary>
        public class C_EmailServer
        {
            public enum TAuthentication
            {
                none,
                passwordClearText,
                passwordEncrypted,
                NTLM,
                GSSAPI,
                IpAddress,
                TLS_Cert,
                /// <summary>
                /// These names alias earlier members and share their values, so either spelling
                /// parses to the same value.
                /// </summary>
                None = none,
                Password = passwordClearText,
                EncryptedPassword = passwordEncrypted,
                GssApi = GSSAPI,
                CramMd5,
                Google_Oauth,
                Light
            }

            public enum TServerType
            {
                imap,
                pop3,
                smtp
            }

            public enum TSocketType
            {
                plain,
                SSL,
                STARTTLS,
                /// <summary>
                /// Aliases of the first three members; note SslTls shares the value of STARTTLS.
                /// </summary>
                None = plain,
                Ssl = SSL,
                SslTls = STARTTLS
            }

            private TServerType _serverType = TServerType.pop3;
            private string _hostName;
            private TSocketType _socketType;
            private int _port = 110;
            private TAuthentication _authentication = TAuthentication.passwordClearText;
            private string _userName;
            private bool _leaveMessagesOnServer = true;

            public C_EmailServer(string emailAddr)
            {
                string domain = null;

                try
                {
                    // Only the host is used; an invalid address leaves domain null.
                    System.Net.Mail.MailAddress addr = new System.Net.Mail.MailAddress(emailAddr);

                    string emailAddress = addr.Address;
                    domain = addr.Host;
                }
                catch { }

                HostName = "mail." + domain;
                Authentication = TAuthentication.passwordClearText;
            }


            public bool LeaveMessagesOnServer { get { return _leaveMessagesOnServer; } set { _leaveMessagesOnServer = value; } }

            public TAuthentication Authentication { get { return _authentication; } set { _authentication = value; } }

            public string UserName { get { return _userName; } set { _userName = value; } }

            public TSocketType SocketType { get { return _socketType; } set { _socketType = value; } }

            public int Port { get { return _port; } set { _port = value; } }

            public TServerType ServerType { get { return _serverType; } set { _serverType = value; } }

            public string HostName { get { return _hostName; } set { _hostName = value; } }
        }
    }


}
