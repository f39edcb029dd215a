/*
 * Wraps WebClient so each HTTP request it creates carries a per-server connection cap, keep-alive
 * and pipelining. GetWebRequest stores the latest request in a shared field, which CancelAsync
 * aborts and Dispose drains before the base cleanup runs.
 */
using System;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public class C_WebClient : WebClient {
    private HttpWebRequest _webRequest;
    /// <summary>
    /// Connection cap per server. The constructor raises any value below 1 to 1, so 0 or -5 becomes
    /// 1.
    /// </summary>
    private int _connectionLimit = 1;
    public C_WebClient(int connectionLimit = 1)
    {
        _connectionLimit = connectionLimit;
        if (_connectionLimit < 1)
        {
            _connectionLimit = 1;
        }
    }

    protected override WebRequest GetWebRequest(Uri address) {
        _webRequest = (HttpWebRequest)base.GetWebRequest(address);
        _webRequest.ServicePoint.ConnectionLimit = _connectionLimit;
        // These settings live on ServicePointManager, so they apply to every request in the
        // process, not only this client's.
        ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(AcceptAllCertifications);
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        SecurityProtocolType theone = ServicePointManager.SecurityProtocol;

        _webRequest.KeepAlive = true;
        _webRequest.Pipelined = true;
        return _webRequest;
    }

    public void CancelAsync() {
        if (_webRequest != null) {
            _webRequest.Abort();
        }
        base.CancelAsync();
    }

    public bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        // Returns true only when validation reported no errors. A name mismatch, for example,
        // gives false, and the connection is refused.
        return sslPolicyErrors == SslPolicyErrors.None;
    }

    protected override void Dispose(bool disposing) {
        try{
            if (_webRequest != null) {
                 WebResponse response = _webRequest.GetResponse();
                _webRequest.Abort();
                if (response != null) {
                    Stream st = response.GetResponseStream();
                    if (st != null) { 
                        st.Close();
                    }
                }
                Application.DoEvents();
            }
        }catch{
            if (_webRequest != null) {
                _webRequest.Abort();
            }
        }
        base.Dispose(disposing);
    }

    public HttpWebRequest WebRequest {
        get { return _webRequest; }
        set { _webRequest = value; }
    }
}
