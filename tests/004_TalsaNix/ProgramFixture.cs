using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TalsaNix.Tests
{
    [CollectionDefinition("Program", DisableParallelization = true)]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }

    /// <summary>
    /// The program started as Program.Main starts it, up to (not into) Application.Run(FormMain):
    /// the SQL Server stand-in on a free port with a temp data folder and the licence stand-in,
    /// the settings pointed at them, then Main's start steps on a UI thread of its own, whose
    /// message loop then serves the tests (Ui). Dialogs the program shows and no test answers
    /// within a second are noted in Dialogs and answered (Yes, else OK, else closed), as a user
    /// clicking through would.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        const string InstanceKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";
        public readonly string Root = Path.Combine(Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N"));
        public readonly int SqlPort = FreePort();
        public readonly int LicensePort = FreePort();
        readonly int _updatePort = FreePort();
        readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;
        /// <summary>Type and text of each dialog the program showed, in order.</summary>
        public readonly List<string> Dialogs = new List<string>();
        readonly string _repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        readonly List<Process> _servers = new List<Process>();
        Control _ui;
        Thread _thread;
        volatile bool _stopped;
        bool _addedInstance;

        public ProgramFixture()
        {
            GiveDomainAnEntryAssembly();
            Directory.CreateDirectory(Root);
            StartSqlServer();
            _servers.Add(StartServer("python3", Quote(Path.Combine(_repo, "stubs/LicenseServer/license_server.py")) + " " + LicensePort, LicensePort));
            WriteSettings();
            // The updater (FormMain_Shown: C_UpdateProgram.AutoUpdate) asks its fixed addresses
            // through the machine's HTTP proxy: the update-server stand-in, with no update list.
            string site = Directory.CreateDirectory(Path.Combine(Root, "update")).FullName;
            _servers.Add(StartServer("python3", Quote(Path.Combine(_repo, "stubs/UpdateServer/update_server.py")) + " " + _updatePort + " " + Quote(site), _updatePort));
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + _updatePort + "/", true);

            Exception error = null;
            var ready = new ManualResetEvent(false);
            _thread = new Thread(() =>
            {
                _ui = new Control();
                // BeginInvoke needs the handle, made on this thread.
                GC.KeepAlive(_ui.Handle);
                // Under Mono the WinForms context posts to the first thread that used WinForms (maybe a test's);
                // async completions (the updater's download) must come back to this thread.
                SynchronizationContext.SetSynchronizationContext(new UiContext(_ui));
                var watch = new System.Windows.Forms.Timer { Interval = 100 };
                watch.Tick += delegate { AnswerDialogs(); };
                watch.Start();
                try
                {
                    Start();
                }
                catch (Exception e)
                {
                    error = e;
                }
                ready.Set();
                // Application.Run's quit message would reach another thread's queue under Mono.
                while (!_stopped)
                {
                    Application.DoEvents();
                    Thread.Sleep(5);
                }
            });
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.IsBackground = true;
            _thread.Start();
            if (!ready.WaitOne(TimeSpan.FromMinutes(3)))
                throw new TimeoutException("The program's start steps did not end; dialogs: " + string.Join(" || ", Dialogs));
            if (error != null)
                throw new Exception("The program's start steps failed", error);
        }

        sealed class UiContext : SynchronizationContext
        {
            readonly Control _control;
            public UiContext(Control control) { _control = control; }
            public override void Post(SendOrPostCallback d, object state) { _control.BeginInvoke(d, state); }
            public override void Send(SendOrPostCallback d, object state) { _control.Invoke(d, state); }
            public override SynchronizationContext CreateCopy() { return this; }
        }

        /// <summary>Runs the function on the program's UI thread (at most two minutes).</summary>
        public T Ui<T>(Func<T> func)
        {
            IAsyncResult call = _ui.BeginInvoke(func);
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("The program's UI thread did not come back; dialogs: " + string.Join(" || ", Dialogs));
            return (T)_ui.EndInvoke(call);
        }

        public void Ui(Action action)
        {
            Ui<object>(() => { action(); return null; });
        }

        /// <summary>
        /// Program.Main's start steps for the Professional path (Program.cs), from the culture to
        /// FormMain made visible; returns the start state Main ends with.
        /// </summary>
        internal Program.AfterStartState Start()
        {
            if (Program.FormMain != null)
                Program.FormMain.Dispose();
            Program.AfterStartStateActual = Program.AfterStartState.UnknownError;
            C_Data.ConnectionError = null;
            // Main: every language but Czech and Slovak runs as en-US.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
            C_Data.Culture = Thread.CurrentThread.CurrentCulture;
            C_Data.CultureUI = Thread.CurrentThread.CurrentUICulture;
            C_Data.ApplicationType = C_Data.ApplicationTypeEnum.Professional;
            Program.FormMain = new FormMain();
            Application.DoEvents();
            Program.FormWait = new FormWait();
            Program.FormWait.Visible = true;
            Program.FormWait.Update();

            bool autoSelectDatabase;
            if (!C_Data.CheckDatabase(out autoSelectDatabase))
            {
                Program.AfterStartStateActual = Program.AfterStartState.BadConnection;
                return Program.AfterStartStateActual;
            }
            Program.DataModul = new C_DataModul(C_Data.ConnectionString);
            Program.DataModul.DbConnection.Open();
            typeof(Program).GetMethod("GetServerVersion", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Program.AfterStartStateActual = Program.AfterStartState.OK;

            if (C_Data.ConnectionError == null)
            {
                Program.FormMain.BindDataModul();
                bool result = Program.FormMain.BindData();
                Application.DoEvents();
                if (result) C_DataModul.ImportFactorySettingsIfNeeded(Program.DataModul.DbConnection);
                typeof(Program).GetField("_options", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new C_Options());
                Program.GetRights();
                C_Data.FirstTime = false;
                Program.Options.LoadOptions();
            }

            Program.FormWait.Visible = false;
            if (Program.Options != null && Program.Options.UserRights != null)
                Program.FormMain.labelCurrentUser.Text = Program.Options.UserRights.UserLogin;
            Program.FormMain.CheckScheduler();
            Program.FormMain.Visible = !Program.FormMain.c_EmaScheduler.IsScheduler;
            Application.DoEvents();
            return Program.AfterStartStateActual;
        }

        void StartSqlServer()
        {
            string dll = new[] { "Debug", "Release" }.Select(c => Path.Combine(_repo, "stubs/SqlServer/bin", c, "net10.0/SqlServer.dll")).First(File.Exists);
            _servers.Add(StartServer("dotnet", Quote(dll) + " --port " + SqlPort + " --data " + Quote(Path.Combine(Root, "sql")), SqlPort));
        }

        // Under the test runner the domain has no entry assembly, and the program names its
        // registry branch after it (C_Functions.GetAppName, Application.CompanyName). A small exe
        // made here, with the program's company and version, is run once so that it becomes the
        // entry assembly: the program's settings then live under a key of their own
        // (HKCU\Software\<company>\TalsaNix.Tests.Host).
        void GiveDomainAnEntryAssembly()
        {
            if (Assembly.GetEntryAssembly() != null)
                return;
            Assembly program = typeof(Program).Assembly;
            string dir = Path.Combine(Root, "host");
            Directory.CreateDirectory(dir);
            var name = new AssemblyName("TalsaNix.Tests.Host") { Version = program.GetName().Version };
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, dir);
            foreach (Type attribute in new[] { typeof(AssemblyCompanyAttribute), typeof(AssemblyProductAttribute) })
            {
                var value = Attribute.GetCustomAttribute(program, attribute);
                string text = value is AssemblyCompanyAttribute ? ((AssemblyCompanyAttribute)value).Company : "TalsaNix.Tests";
                builder.SetCustomAttribute(new CustomAttributeBuilder(attribute.GetConstructor(new[] { typeof(string) }), new object[] { text }));
            }
            ModuleBuilder module = builder.DefineDynamicModule(name.Name + ".exe", name.Name + ".exe");
            TypeBuilder type = module.DefineType("TalsaNixTestsHost.Host", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            builder.SetEntryPoint(main, PEFileKinds.ConsoleApplication);
            builder.Save(name.Name + ".exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(dir, name.Name + ".exe"));
        }

        // As Windows, SQL Server setup (the local instance, HKLM) and the user (the program's connection
        // string with a SQL login, its AES password, the licence server) would leave them.
        void WriteSettings()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstanceKey))
            {
                if (key.GetValue("SQLEXPRESS") == null)
                {
                    key.SetValue("SQLEXPRESS", "MSSQL15.SQLEXPRESS");
                    _addedInstance = true;
                }
            }
            C_Functions.SetUserValue("ConnectionString", "Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=" + C_Data.DatabaseName + ";User ID=sa");
            C_Functions.SetUserValue("ConnectionPassword", SoldeDex.C_AesEncryption.Encrypt("x"));
            C_Functions.SetUserValue("LicenseServerUrl", "http://localhost:" + LicensePort + "/");
            // Windows has this key; the program adds its scheduler's start there.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").Close();
        }

        readonly Dictionary<Form, DateTime> _dialogSeen = new Dictionary<Form, DateTime>();

        // Each modal window still open after a second (a test answering it itself comes first).
        void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || !form.Modal)
                    continue;
                // A test answering the dialog itself comes first.
                DateTime seen;
                if (!_dialogSeen.TryGetValue(form, out seen))
                    _dialogSeen[form] = seen = DateTime.Now;
                if (DateTime.Now - seen < TimeSpan.FromSeconds(1))
                    continue;
                _dialogSeen.Remove(form);
                var texts = new List<string> { form.Text };
                Collect(form, texts);
                lock (Dialogs)
                    Dialogs.Add(form.GetType().Name + ": " + string.Join(" | ", texts.Where(t => !string.IsNullOrEmpty(t))));
                var buttons = new List<Button>();
                CollectButtons(form, buttons);
                Button answer = buttons.FirstOrDefault(b => b.Visible && b.DialogResult == DialogResult.Yes)
                    ?? buttons.FirstOrDefault(b => b.Visible && b.DialogResult == DialogResult.OK);
                if (answer != null)
                    answer.PerformClick();
                else
                    form.Close();
            }
        }

        static void Collect(Control parent, List<string> texts)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is System.Windows.Forms.Label || c is TextBox)
                    texts.Add(c.Text);
                Collect(c, texts);
            }
        }

        static void CollectButtons(Control parent, List<Button> buttons)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button)
                    buttons.Add((Button)c);
                CollectButtons(c, buttons);
            }
        }

        Process StartServer(string file, string arguments, int port)
        {
            var process = Process.Start(new ProcessStartInfo(file, arguments)
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            process.OutputDataReceived += delegate { };
            process.ErrorDataReceived += delegate { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            for (int i = 0; i < 150 && !Listening(port); i++)
                Thread.Sleep(100);
            return process;
        }

        internal static bool Listening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string Quote(string path)
        {
            return "\"" + path + "\"";
        }

        public void Dispose()
        {
            try
            {
                Ui(() =>
                {
                    if (Program.FormMain != null && !Program.FormMain.IsDisposed)
                        Program.FormMain.Dispose();
                });
            }
            catch { }
            _stopped = true;
            _thread.Join(TimeSpan.FromSeconds(10));
            WebRequest.DefaultWebProxy = _proxy;
            foreach (Process server in _servers)
            {
                try
                {
                    if (!server.HasExited) server.Kill();
                }
                catch { }
            }
            if (_addedInstance)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InstanceKey, true))
                    key.DeleteValue("SQLEXPRESS", false);
            }
            try
            {
                Directory.Delete(Root, true);
            }
            catch { }
        }
    }
}
