/*
 * Checks that the autoconfig lookup turns a provider's XML into incoming and outgoing server
 * settings. A one-shot TCP server on a free loopback port answers the first HTTP request it gets
 * with the fixed XML. The lookup's WebClient is given that port as its proxy, so the request for
 * the fixed address lands there. The test then checks the request line and each parsed server
 * field.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using EasyEmailClassLibrary;
using Xunit;

namespace TalsaNix.Tests
{
    public class EmailAutoconfigTests
    {
        /// <summary>
        /// The XML has one IMAP server and one SMTP server. Its user-name placeholders let the test
        /// check that names are filled in from the address passed to GetSettings.
        /// </summary>
        const string Config =
            "<?xml version=\"1.0\"?><clientConfig version=\"1.1\"><emailProvider id=\"example.test\">" +
            "<incomingServer type=\"imap\"><hostname>imap.example.test</hostname><port>993</port><socketType>SSL</socketType>" +
            "<username>%EMAILADDRESS%</username><authentication>password-cleartext</authentication></incomingServer>" +
            "<outgoingServer type=\"smtp\"><hostname>smtp.example.test</hostname><port>587</port><socketType>STARTTLS</socketType>" +
            "<username>%EMAILLOCALPART%</username><authentication>password-encrypted</authentication></outgoingServer>" +
            "</emailProvider></clientConfig>";

        // The settings are asked at fixed addresses; the HTTP proxy of the lookup's WebClient points
        // at a local HTTP listener that serves the provider's autoconfig XML.
        [Fact]
        public void GetSettings_ReadsServersFromAutoconfigXml()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string requested = null;
            // The server runs on a task so that the lookup can block on this thread while the
            // request is answered.
            Task server = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    // Keeps the request line so the test can check that the address asked for
                    // named the provider's domain.
                    requested = reader.ReadLine();
                    // Skips the request headers up to the blank line that ends them; a null line
                    // at end of stream also ends the loop.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    byte[] body = Encoding.UTF8.GetBytes(Config);
                    // Content-Length is the UTF-8 byte count of the body, and Connection: close
                    // tells the client that nothing more comes on this socket.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            });

            C_EmailAutoconfig autoconfig = new C_EmailAutoconfig();
            // The proxy port is the listener's own, read from its endpoint after Start.
            autoconfig.WebClient.Proxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
            C_EmailAutoconfig.C_EmailSettings settings = autoconfig.GetSettings("jane@example.test");
            // The wait is bounded, so a lookup that never connects fails the asserts instead of
            // hanging the run.
            server.Wait(5000);
            listener.Stop();

            Assert.Contains("example.test", requested);
            Assert.Null(settings.Exception);
            C_EmailAutoconfig.C_EmailServer incoming = Assert.Single(settings.IncomingServers);
            Assert.Equal(C_EmailAutoconfig.C_EmailServer.TServerType.imap, incoming.ServerType);
            Assert.Equal("imap.example.test", incoming.HostName);
            Assert.Equal(993, incoming.Port);
            Assert.Equal(C_EmailAutoconfig.C_EmailServer.TSocketType.SSL, incoming.SocketType);
            Assert.Equal("jane@example.test", incoming.UserName);
            C_EmailAutoconfig.C_EmailServer outgoing = Assert.Single(settings.OutgoingServers);
            Assert.Equal("jane", outgoing.UserName);
            Assert.Equal(C_EmailAutoconfig.C_EmailServer.TAuthentication.passwordEncrypted, outgoing.Authentication);
        }
    }
}
