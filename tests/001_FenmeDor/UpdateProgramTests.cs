/*
 * Runs the updater against a local HTTP server started from a Python script, which serves a
 * temporary folder holding an update list and an installer. Each test first writes that folder
 * with Offer, then calls StartServer, which points the process-wide default web proxy at the
 * server, and only then builds the updater. Dispose puts the proxy back, stops the server, closes
 * any progress forms and deletes the folder. The tests check the status returned when the offered
 * version is newer, equal or older, the contents of the downloaded installer, a check made after a
 * failed download, and the status when the server has stopped.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using FenmeDor;
using Xunit;
using static FenmeDor.C_UpdateProgram;

namespace TalsaNix.Tests
{
    /// <summary>
    /// DisableParallelization keeps these tests from running beside any other test, since the
    /// default web proxy they swap is shared by the whole process.
    /// </summary>
    [CollectionDefinition("Machine proxy", DisableParallelization = true)]
    public class MachineProxyCollection { }

    // The updater asks its fixed addresses through the HTTP proxy, here the update-server stand-in;
    // the proxy is process-wide, so these tests run alone.
    [Collection("Machine proxy")]
    public class UpdateProgramTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh folder named with a GUID without dashes, so tests never
        /// share or overwrite each other's served files.
        /// </summary>
        readonly string _site = Path.Combine(Path.GetTempPath(), "update-site-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// This is the proxy in effect before the test. Dispose puts it back so that later tests in
        /// the process reach the network as before.
        /// </summary>
        readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        Process _server;

        // The update list offers the running version changed by step, and its installer. Under the
        // test runner there is no entry assembly, so Application.ProductVersion is FenmeDor's own.
        Version Offer(int step)
        {
            var v = typeof(C_UpdateProgram).Assembly.GetName().Version;
            var offered = new Version(v.Major + step, v.Minor, v.Build, v.Revision);
            Directory.CreateDirectory(Path.Combine(_site, "download"));
            File.WriteAllText(Path.Combine(_site, "update.xml"),
                "<DsUpdate><Update><ProductCode>EM</ProductCode><Enabled>true</Enabled><Status>true</Status><Language></Language>" +
                "<FrameworkVersion>" + Environment.Version.ToString(2) + "</FrameworkVersion><Version>" + offered + "</Version>" +
                "<Message>{standard}</Message><Download>http://www.evralia.example/download/Setup_{version}.exe</Download>" +
                "<Run>Setup_" + offered.ToString().Replace('.', '_') + ".exe</Run></Update></DsUpdate>");
            // The installer's body is the version text, so the download test can tell that it
            // received this exact file.
            File.WriteAllText(Path.Combine(_site, "download", "Setup_" + offered.ToString().Replace('.', '_') + ".exe"), "installer " + offered);
            return offered;
        }

        void StartServer()
        {
            // Port 0 lets the system pick a free loopback port. The listener is stopped at once so
            // the script can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/UpdateServer/update_server.py"));
            // Directory.CreateDirectory returns the folder even when Offer has already made it, so
            // the script gets an absolute path to serve.
            _server = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" {port} \"{Directory.CreateDirectory(_site).FullName}\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard error is drained asynchronously so the script cannot stall on a full pipe.
            _server.BeginErrorReadLine();
            // This waits for the script's first output line before any request is made.
            _server.StandardOutput.ReadLine();
            // The second argument bypasses the proxy for local addresses. Other requests go to the
            // script's port.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/", true);
            // Mono's WinForms context posts to the thread that made the first control, which need not be
            // this test's thread; without one, the updater's download completions run on the pool.
            SynchronizationContext.SetSynchronizationContext(null);
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = _proxy;
            // _server is null when StartServer never ran or failed before the process started.
            if (_server != null && !_server.HasExited) _server.Kill();
            // ToList copies the open forms first, because closing a form changes
            // Application.OpenForms while it is being enumerated.
            foreach (var form in Application.OpenForms.OfType<FormUpdateProgress>().ToList()) form.Close();
            Directory.Delete(_site, true);
        }

        [Fact]
        public void NewerVersionNeedsUpdateAndItsInstallerIsDownloaded()
        {
            var offered = Offer(1);
            StartServer();
            var update = new C_UpdateProgram(null, "EM", null);

            // Because the offered Major is one higher than the running one, the served list must
            // give NeedUpdate.
            Assert.Equal(UpdateStatEnum.NeedUpdate, update.CheckUpdate());
            Assert.True(update.DownloadFiles());
            // The expected download path is built from the temp folder, the product name and the
            // installer name from the Run element.
            string installer = Path.Combine(Path.GetTempPath(), "EvraLia", "Download", "Update", Application.ProductName, "Setup_" + offered.ToString().Replace('.', '_') + ".exe");
            Assert.Equal("installer " + offered, File.ReadAllText(installer));
        }

        [Theory]
        [InlineData(0, UpdateStatEnum.IsCurrentVersion)]
        [InlineData(-1, UpdateStatEnum.IsNewest)]
        public void SameOrOlderVersionNeedsNoUpdate(int step, UpdateStatEnum expected)
        {
            Offer(step);
            StartServer();
            Assert.Equal(expected, new C_UpdateProgram(null, "EM", null).CheckUpdate());
        }

        [Fact]
        public void AFailedDownloadLeavesTheUpdaterFreeForTheNextCheck()
        {
            Offer(1);
            StartServer();
            var update = new C_UpdateProgram(null, "EM", null);
            // A target that is not a URL makes DownloadFile return false. The CheckUpdate after it
            // must still give NeedUpdate.
            Assert.False(update.DownloadFile("no url", Path.Combine(_site, "setup.exe")));
            Assert.Equal(UpdateStatEnum.NeedUpdate, update.CheckUpdate());
        }

        [Fact]
        public void StoppedServerGivesNotConnected()
        {
            Offer(1);
            StartServer();
            // Waiting for the exit makes sure nothing answers on the port anymore before the check
            // runs.
            _server.Kill();
            _server.WaitForExit();
            Assert.Equal(UpdateStatEnum.NotConnected, new C_UpdateProgram(null, "EM", null).CheckUpdate());
        }
    }
}
