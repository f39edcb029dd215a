/*
 * Drives the start-up services, statistics screen and settings screen through the program's real
 * forms, mostly inside `_program.Ui`. Reflection helpers call private event handlers and read
 * private fields, `Scalar`/`Exec` seed and check the program's database over its own connection,
 * and `Dialogs.Answer` answers the modal dialogs a step opens. Most tests open a page with
 * `OpenSettings`, which first closes whatever screens are open, and end with `CloseScreens`, so
 * each test starts from the main form. External servers are started as needed: a Python SMTP
 * server, a Python update server, or the in-process `Web` listener. Process-wide state the tests
 * change (user settings, registry keys, `WebRequest.DefaultWebProxy`, the current directory) is
 * put back in `finally` blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TalsaNix.Tests
{
    // Jobs of the start-up services, the statistics screen and the settings screen, run through the
    // program's screens on the stand-ins. The web links have no test: they go to Process.Start(url)
    // alone, and Mono here has no browser to hand them to.
    [Collection("Program")]
    public class SettingJobsTests : IClassFixture<DovecotFixture>
    {
        /// <summary>
        /// The program fixture is shared through the "Program" collection. It supplies the root
        /// folder, free ports, the Ui runner and the list of recorded dialogs.
        /// </summary>
        readonly ProgramFixture _program;
        /// <summary>
        /// Class fixture that creates mail users and exposes the IMAP port and password used by the
        /// account test.
        /// </summary>
        readonly DovecotFixture _mail;

        /// <summary>
        /// xUnit injects both fixtures: the collection fixture through [Collection("Program")] and
        /// the class fixture through IClassFixture.
        /// </summary>
        public SettingJobsTests(ProgramFixture program, DovecotFixture mail)
        {
            _program = program;
            _mail = mail;
        }

        // ---- helpers -------------------------------------------------------------------------

        static object Invoke(object target, string method, params object[] args)
        {
            // A Type as target means a static call, made with a null instance below. Anything else
            // is searched on its runtime type.
            Type type = target as Type ?? target.GetType();
            // Picks the first method with the given name and the same parameter count, public or
            // not, static or instance. Argument types are not compared, so overloads with equal
            // counts are not told apart. Private methods of base classes are not returned by
            // GetMethods, and First throws when nothing matches.
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                return m.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                // Unwraps the reflection wrapper so the test sees the handler's own exception
                // type, including assertion failures thrown inside it.
                throw e.InnerException;
            }
        }

        static void Click(object form, string handler)
        {
            // Event handlers take (sender, EventArgs), and the form itself is passed as sender.
            Invoke(form, handler, form, EventArgs.Empty);
        }

        /// <summary>A button's click as the button makes it: its DialogResult goes to the form first.</summary>
        static void Press(Form form, string button, string handler)
        {
            // Copies the button's DialogResult to the form before calling the handler, as a real
            // button click does. Handlers that check or close on the form's DialogResult then see
            // the same value.
            DialogResult result = Field<Button>(form, button).DialogResult;
            if (result != DialogResult.None)
                form.DialogResult = result;
            Click(form, handler);
        }

        /// <summary>
        /// Yields every descendant control depth-first, each parent before its children.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        /// <summary>Answers a file dialog with the given path, as typed into its name box.</summary>
        static Func<Form, DialogResult> FileAnswer(string path)
        {
            // The returned function answers a file dialog shown as a form. It puts the path into
            // the first control of exactly type ComboBox (subclasses excluded) with DropDown
            // style, clicks Save or Open, and reports OK to Dialogs.Answer.
            return f =>
            {
                All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                return DialogResult.OK;
            };
        }

        static T Field<T>(object target, string name)
        {
            // Reads an instance field, public or not, by name. A missing field makes GetField
            // return null and the call throw NullReferenceException; a field of another type
            // throws InvalidCastException.
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static System.Data.Common.DbCommand Command(string sql, object[] values)
        {
            // Builds the command on the program's own open connection. Argument i is bound as
            // "@pi", so SQL text must name @p0, @p1, … in argument order.
            var command = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.Add(C_DataModul.CreateDbParameter(Program.DataModul.DbConnection, "@p" + i, values[i] ?? DBNull.Value));
            return command;
        }

        static object Scalar(string sql, params object[] values)
        {
            // Returns the first column of the first row, or null when the query finds no row.
            return Command(sql, values).ExecuteScalar();
        }

        static void Exec(string sql, params object[] values)
        {
            Command(sql, values).ExecuteNonQuery();
        }

        /// <summary>Settings tile, then the group's button on the left, as a user opens a page.</summary>
        static FormSetting OpenSettings(string groupButton = null)
        {
            // Closes screens first, so the settings form is the top screen when it is fetched
            // below.
            CloseScreens();
            Click(Program.FormMain, "c_MetroButtonSettings_Click");
            Application.DoEvents();
            var form = (FormSetting)TopScreen();
            if (groupButton != null)
                form.ChoiceSettingGroup(Field<Button>(form, groupButton));
            Application.DoEvents();
            return form;
        }

        static I_Form TopScreen()
        {
            // The top screen is the last entry in openFormsOrder, and an empty list throws. Each
            // entry keeps the form in a public field "OpenForm", read by reflection.
            object top = I_FormUtils.openFormsOrder[I_FormUtils.openFormsOrder.Count - 1];
            return (I_Form)top.GetType().GetField("OpenForm").GetValue(top);
        }

        static void CloseScreens()
        {
            // At most ten closes, so a screen that stays in the list cannot loop forever. Events
            // are pumped after each close so the list is updated before the next check.
            for (int i = 0; i < 10 && I_FormUtils.openFormsOrder.Count > 0; i++)
            {
                I_FormUtils.CloseForm(TopScreen());
                Application.DoEvents();
            }
        }

        /// <summary>A one-shot HTTP server answering every request (also as a proxy) with 200.</summary>
        sealed class Web : IDisposable
        {
            /// <summary>
            /// Listens on loopback. Port 0 lets the system choose a free port, which the
            /// constructor reads back for the proxy address.
            /// </summary>
            readonly TcpListener _listener;
            /// <summary>
            /// Request lines in arrival order, written by the serving thread under a lock on this
            /// list.
            /// </summary>
            public readonly List<string> Requests = new List<string>();
            /// <summary>
            /// The process-wide default proxy captured at construction, put back in Dispose.
            /// </summary>
            readonly IWebProxy _proxy = WebRequest.DefaultWebProxy;

            public Web(int port = 0)
            {
                _listener = new TcpListener(IPAddress.Loopback, port);
                _listener.Start();
                // A background thread, so a listener still blocked in Accept does not keep the
                // test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
                // Every WebRequest that uses the default proxy is now sent here. With
                // bypass-on-local false, loopback addresses go through this proxy too.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)_listener.LocalEndpoint).Port + "/", false);
            }

            void Serve()
            {
                try
                {
                    while (true)
                    {
                        // One connection at a time: each is read, answered and closed before the
                        // next is accepted.
                        using (TcpClient client = _listener.AcceptTcpClient())
                        using (NetworkStream stream = client.GetStream())
                        {
                            var reader = new StreamReader(stream, Encoding.ASCII);
                            // Keeps only the request line, e.g. "GET /path HTTP/1.1". The loop
                            // after it reads header lines until the blank line that ends them. The
                            // body is not read.
                            string line = reader.ReadLine();
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            lock (Requests) Requests.Add(line);
                            // A fixed reply whose Content-Length of 2 matches the body "ok".
                            // "Connection: close" tells the client the socket ends after it.
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch { }
            }

            public void Dispose()
            {
                // Restores the proxy before stopping. Stopping makes the blocked AcceptTcpClient
                // throw, which the empty catch turns into the end of Serve.
                WebRequest.DefaultWebProxy = _proxy;
                _listener.Stop();
            }
        }

        [Fact]
        public void MigrationCopiesTheOlderEditionsDataButKeepsCurrentSettings()
        {
            // The older edition's data folder holds one file, Images/logo.png, that the migration
            // should copy into the current data folder.
            string older = Path.Combine(_program.Root, "older-data");
            string current = Path.Combine(_program.Root, "current-data");
            Directory.CreateDirectory(Path.Combine(older, "Images"));
            System.IO.File.WriteAllText(Path.Combine(older, "Images", "logo.png"), "logo");
            string oldKey = @"Software\" + Application.CompanyName + @"\TalsaNix\Settings";
            // Records whether the older key already existed, so cleanup removes only what this
            // test added.
            bool hadKey = Registry.CurrentUser.OpenSubKey(oldKey) != null;
            string dataPath = C_Data.DataPath, dataPathEma = C_Data.DataPathEma;
            // The current value of the program's own ConnectionString setting, compared after the
            // migration.
            string connection = C_Functions.GetUserValueString("ConnectionString", null);
            try
            {
                // Writes a different ConnectionString under the older edition's key. The migration
                // must not carry it over.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(oldKey))
                    key.SetValue("ConnectionString", "older edition");
                // Points the older and current data paths at the test folders. The original values
                // are put back in finally.
                C_Data.DataPathEma = older;
                C_Data.DataPath = current;

                C_MelreNo.UpdateToMelreNo();

                Assert.Equal("logo", System.IO.File.ReadAllText(Path.Combine(current, "Images", "logo.png")));
                // The program's own settings (more than one value) are not overwritten.
                Assert.Equal(connection, C_Functions.GetUserValueString("ConnectionString", null));
            }
            finally
            {
                C_Data.DataPath = dataPath;
                C_Data.DataPathEma = dataPathEma;
                // An existing older key loses only the value written here. Otherwise the whole
                // TalsaNix subtree created by this test is removed.
                if (hadKey)
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(oldKey, true)) key.DeleteValue("ConnectionString", false);
                else
                    Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + Application.CompanyName + @"\TalsaNix", false);
            }
        }

        // The browser control under Mono reports version 4, so the only mode offered is the default.
        [Fact]
        public void AutomaticIeModeClearsTheEmulationEntryAtStartAndManualModeKeepsIt()
        {
            _program.Ui(() =>
            {
                try
                {
                    // With automatic mode on (the default), start-up is expected to clear a stored
                    // emulation value of 9000, reading back 0.
                    C_WebBrowser.SetEmulationFeature(9000);
                    Invoke(typeof(Program), "SetWebBrowserMode");
                    Assert.Equal(0, C_WebBrowser.GetEmulationFeature());

                    FormSetting form = OpenSettings("buttonBasicSetting");
                    Field<CheckBox>(form, "checkBoxHtmlCompatibilityAuto").Checked = false;
                    // Saves the unchecked box, which the next assertion reads back as
                    // HtmlCompatibilityAuto = false.
                    form.SaveHtmlCompatibility();
                    Assert.False(C_Functions.GetUserValueBoolean("HtmlCompatibilityAuto", true));
                    // In manual mode the same 9000 survives start-up and reads back as browser
                    // version 9.
                    C_WebBrowser.SetEmulationFeature(9000);
                    Invoke(typeof(Program), "SetWebBrowserMode");
                    Assert.Equal(9, C_WebBrowser.GetEmulationBrowserVersion());
                }
                finally
                {
                    // Puts automatic mode back and clears the emulation value, so later tests
                    // start from the default.
                    C_Functions.SetUserValue("HtmlCompatibilityAuto", true);
                    C_WebBrowser.SetEmulationFeature(0);
                    CloseScreens();
                }
            });
        }

        // The page is opened with Process.Start(url), which has no browser here: the test sees the
        // check that the page can be reached. The vendor URLs name this machine (localhost), which
        // the framework asks without a proxy: the page is answered on port 80.

        [Fact]
        public void NewInstallationChecksTheWelcomePage()
        {
            // CheckNewInstallation is true for an exe not yet seen and false on the second call
            // below. The first call records the installation.
            string exe = Path.Combine(_program.Root, "installed.exe");
            System.IO.File.WriteAllText(exe, "");
            Assert.True(C_Data.CheckNewInstallation(exe));
            // The listener binds port 80 because the welcome page's URL names this machine and is
            // fetched without a proxy.
            using (var web = new Web(80))
            {
                _program.Ui(() => Program.FormMain.ShowWebPage(Properties.Resources.URL_PressRelease, "welcome"));
                // The request line recorded by Web must carry the path of the press-release URL.
                Assert.Contains("GET " + new Uri(Properties.Resources.URL_PressRelease).AbsolutePath + " HTTP/1.1", web.Requests);
            }
            Assert.False(C_Data.CheckNewInstallation(exe));
        }

        [Fact]
        public void RefusedLicenceGivesFreeWithUsageStatisticsAndAdsEnabled()
        {
            _program.Ui(() =>
            {
                FormMain main = Program.FormMain;
                // With the licence refused, the program runs in the Free edition.
                Assert.Equal(C_Data.ApplicationTypeEnum.Free, C_Data.ApplicationType);
                // The usage statistics value is not valid but still carries application details,
                // including the database version the client requires.
                C_UsLib.C_AppInfo.TStatValue stat = main.GetStatValue();
                Assert.False(stat.Valid);
                Assert.False(string.IsNullOrEmpty(stat.ApplicationDetails));
                Assert.Contains(C_Database.VersionRequiredByClient.ToString(), stat.ApplicationDetails);

                FenmeDor.C_Adwords adwords = Field<FenmeDor.C_Adwords>(main, "adwords");
                Assert.True(adwords.Enabled);
                // The ads component holds the very statistics object the main form returns, not a
                // copy.
                Assert.Same(stat, adwords.StatValue);
                var timer = Field<System.Windows.Forms.Timer>(main, "timerAdwords");
                Assert.True(timer.Enabled);
                // The ads timer runs with an interval of 240000 to 900000 ms, that is 4 to 15
                // minutes.
                Assert.InRange(timer.Interval, 240000, 900000);
            });
        }

        [Fact]
        public void ErrorDialogShowsTheErrorSavesItAndItsLinkReportsIt()
        {
            _program.Ui(() =>
            {
                string details = null;
                // Clearing the clipboard first means the later equality shows that the Send button
                // copied the details.
                Clipboard.Clear();
                Dialogs.Answer(() => C_Exception.ShowException(new InvalidOperationException("J13 failure")), f =>
                {
                    // The details are read before Send is clicked, and they begin with the
                    // exception's message.
                    details = Field<TextBox>(f, "textBoxDetails").Text;
                    Click(f, "buttonSend_Click");
                    return DialogResult.OK;
                });
                Assert.StartsWith("J13 failure", details);
                Assert.Equal(details, Clipboard.GetText());
                // The error is also saved, and GetLastException returns text containing its
                // message.
                Assert.Contains("J13 failure", C_Exception.GetLastException());
            });
        }

        static void Keys2(Control form, Keys first, Keys second)
        {
            // A hidden command is a chord of two successive KeyDown events on the main form's
            // handler.
            Invoke(form, "FormMain_KeyDown", form, new KeyEventArgs(first));
            Invoke(form, "FormMain_KeyDown", form, new KeyEventArgs(second));
        }

        [Fact]
        public void HiddenChordsAnalyseBouncesResizeAndShowTheDbVersion()
        {
            _program.Ui(() =>
            {
                FormMain main = Program.FormMain;
                string analysed = null;
                // Ctrl+E then Ctrl+A opens the bounce analyser, answered below by filling in its
                // source box.
                Dialogs.Answer(() => Keys2(main, Keys.Control | Keys.E, Keys.Control | Keys.A), f =>
                {
                    var source = Field<TextBox>(f, "textBoxEmailSource");
                    source.Text = "From: MAILER-DAEMON@example.test\r\nSubject: Undelivered Mail\r\nMIME-Version: 1.0\r\n" +
                        "Content-Type: multipart/report; report-type=delivery-status; boundary=\"r1\"\r\n\r\n" +
                        "--r1\r\nContent-Type: message/delivery-status\r\n\r\nReporting-MTA: dns; mx.example.test\r\n\r\n" +
                        "Final-Recipient: rfc822; lost@example.test\r\nAction: failed\r\nStatus: 5.1.1\r\n--r1--\r\n";
                    analysed = Field<Label>(f, "labelIsReturnBack").Text + " " + Field<Label>(f, "labelReturnBackEmail").Text;
                    return DialogResult.OK;
                });
                Assert.Equal("IsReturnedMessage=True Return back email=lost@example.test", analysed);

                // Ctrl+Y followed by a digit resizes the main form: 2 gives 854×480 and 1 gives
                // 1280×720.
                Keys2(main, Keys.Control | Keys.Y, Keys.Control | Keys.D2);
                Assert.Equal(new System.Drawing.Size(854, 480), main.Size);
                Keys2(main, Keys.Control | Keys.Y, Keys.Control | Keys.D1);
                Assert.Equal(new System.Drawing.Size(1280, 720), main.Size);

                string box = null;
                Dialogs.Answer(() => Keys2(main, Keys.Control | Keys.Alt | Keys.D, Keys.Control | Keys.Alt | Keys.V), f =>
                {
                    // The message box keeps its text in the private field msgbox_text. If that
                    // field is absent, box stays null and the assertion fails.
                    box = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) as string;
                    return DialogResult.OK;
                });
                // The box shows the DatabaseVersion resource text followed by the required
                // database version.
                Assert.Equal(Properties.Resources.DatabaseVersion + C_Database.VersionRequiredByClient, box);
            });
        }

        [Fact]
        public void StatisticsScreenCountsSentFailedAndTestMessagesPerCampaign()
        {
            _program.Ui(() =>
            {
                // A new campaign GUID per run, so rows from other tests do not enter the counts.
                string camp = Guid.NewGuid().ToString("N");
                Exec("INSERT INTO Table_Campaign (Camp_GUID, Camp_Name) VALUES (@p0, @p1)", camp, "J64 campaign");
                // Four rows: three of type "F" with error null, "" and "refused", and one of type
                // "T". The expected counts 2/1/1 mean null and empty errors count as sent,
                // "refused" as failed, and "T" as a test message.
                foreach (var row in new[] { new[] { "F", null }, new[] { "F", "" }, new[] { "F", "refused" }, new[] { "T", null } })
                    Exec("INSERT INTO Table_SentMessage (SentM_Guid, SentM_CampaignGUID, SentM_SentType, SentM_ErrorMessage) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid().ToString("N"), camp, row[0], row[1]);
                CloseScreens();
                Click(Program.FormMain, "c_MetroButtonStatistics_Click");
                Application.DoEvents();
                var grid = Field<DataGridView>(TopScreen(), "dataGridViewStatistics");
                // The grid's data source is a DataTable with one row per campaign, picked here by
                // name. Single fails if the name appears twice.
                DataRow stats = ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Single(r => (string)r["Campaign"] == "J64 campaign");
                Assert.Equal(new[] { 2, 1, 1 }, new[] { "Sent", "Failed", "Test" }.Select(c => Convert.ToInt32(stats[c])));
                CloseScreens();
            });
        }

        [Fact]
        public void LogScreenShowsTheLogAndClearsIt()
        {
            _program.Ui(() =>
            {
                // Writes the entry through the program's own log class, so it reaches the table
                // the log screen reads.
                new C_Log(Program.DataModul).Add("Test", "J73", "J73 entry");
                FormSetting setting = OpenSettings();
                Click(setting, "buttonLog_Click");
                I_Form log = TopScreen();
                Assert.IsType<FormLog>(log);
                // The entry is in the screen's table, and its command shows in the grid's
                // ColumnLogCommand cell.
                Assert.Contains(Field<DataTable>(log, "tableLog").Rows.Cast<DataRow>(), r => (string)r["Log_Message"] == "J73 entry");
                Assert.Contains(Field<DataGridView>(log, "dataGridViewLog").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["ColumnLogCommand"].Value == "J73");

                // Delete asks for confirmation, answered Yes. After it Table_Log is empty, so
                // delete clears every entry, not only this one.
                Dialogs.Answer(() => Click(log, "buttonDelete_Click"), Dialogs.Press(DialogResult.Yes));
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_Log")));
                CloseScreens();
            });
        }
    
        // Settings > Licence > Check for update, against the update-server stand-in reached through
        // the machine's proxy: a newer version is offered, accepted and its installer downloaded.
        // The list names no installer to run, so the program is not closed for the install.
        [Fact]
        public void CheckForUpdateOffersTheNewerVersionAndDownloadsItsInstaller()
        {
            var v = new Version(Application.ProductVersion);
            var offered = new Version(v.Major + 1, v.Minor, v.Build, v.Revision);
            string setup = "Setup_" + offered.ToString().Replace('.', '_') + ".exe";
            string site = Path.Combine(_program.Root, "update-site");
            Directory.CreateDirectory(Path.Combine(site, "download"));
            // update.xml offers the newer version for this product code and the current runtime
            // version. Its Run entry names a file that is not in the list, so no install is
            // started after the download.
            System.IO.File.WriteAllText(Path.Combine(site, "update.xml"),
                "<DsUpdate><Update><ProductCode>EM</ProductCode><Enabled>true</Enabled><Status>true</Status><Language></Language>" +
                "<FrameworkVersion>" + Environment.Version.ToString(2) + "</FrameworkVersion><Version>" + offered + "</Version>" +
                "<Message>{standard}</Message><Download>http://www.evralia.example/download/Setup_{version}.exe</Download>" +
                "<Run>NotInTheList.exe</Run></Update></DsUpdate>");
            System.IO.File.WriteAllText(Path.Combine(site, "download", setup), "installer");
            string installer = Path.Combine(Path.GetTempPath(), "EvraLia", "Download", "Update", Application.ProductName, setup);
            // Any installer left by an earlier run is deleted, so the final read proves a fresh
            // download. File.Delete does not throw when the file is absent.
            System.IO.File.Delete(installer);

            int port = ProgramFixture.FreePort();
            // Starts the update server on the free port with the site folder as its content. The
            // path is resolved from the test output folder.
            Process server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/UpdateServer/update_server.py")) + "\" " + port + " \"" + site + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            try
            {
                // Blocks until the server prints its first line, taken as the sign it is ready.
                server.StandardOutput.ReadLine();
                // The update server doubles as the proxy, so the program's requests for its update
                // list and download reach it.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port + "/", false);
                _program.Ui(() =>
                {
                    FormSetting form = OpenSettings("buttonLicense");
                    // The offer is answered OK. The first dialog shown must be FormUpdateProgram;
                    // entries are "TypeName:…", so the part before ':' is the type.
                    var shown = Dialogs.Answer(() => Click(form, "buttonCheckForUpdate_Click"), Dialogs.Press(DialogResult.OK));
                    Assert.Equal("FormUpdateProgram", shown[0].Split(':')[0]);
                    // Progress forms are closed by hand because they are not part of
                    // openFormsOrder.
                    foreach (Form f in Application.OpenForms.OfType<FenmeDor.FormUpdateProgress>().ToList()) f.Close();
                    CloseScreens();
                });
                // The downloaded file has the content placed on the site.
                Assert.Equal("installer", System.IO.File.ReadAllText(installer));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                server.Kill();
            }
        }

        [Fact]
        public void SaveStoresTheGeneralOptionsAndClosesSettings()
        {
            _program.Ui(() =>
            {
                try
                {
                    FormSetting form = OpenSettings("buttonBasicSetting");
                    // Both options are unchecked here and read back as false, although their saved
                    // default is true.
                    Field<CheckBox>(form, "checkBoxShowCloseDialog").Checked = false;
                    Field<CheckBox>(form, "checkBoxSavePositions").Checked = false;
                    // Save opens one dialog, answered Cancel. Afterwards no screen remains open,
                    // so saving also closes the settings screen.
                    Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));
                    Assert.False(C_Functions.GetUserValueBoolean("ShowCloseDialog", true));
                    // "FormSavePostion" is the key the checkbox is stored under, spelled as it
                    // stands.
                    Assert.False(C_Functions.GetUserValueBoolean("FormSavePostion", true));
                    Assert.Empty(I_FormUtils.openFormsOrder);
                }
                finally
                {
                    C_Functions.SetUserValue("ShowCloseDialog", true);
                    C_Functions.SetUserValue("FormSavePostion", true);
                    CloseScreens();
                }
            });
        }

        [Fact]
        public void SmtpSettingsSendTheTestMailAndAreSaved()
        {
            string maildir = Path.Combine(_program.Root, "smtp-" + Guid.NewGuid().ToString("N"));
            int port = ProgramFixture.FreePort();
            Process smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox \"" + maildir + "\"") { UseShellExecute = false });
            // Only the SmtpServer setting is saved for restoring in finally.
            string saved = Program.Options.Settings.GetValue("SmtpServer");
            try
            {
                // Waits up to about 10 seconds for the SMTP server to accept connections.
                for (int i = 0; i < 100 && !ProgramFixture.Listening(port); i++) Thread.Sleep(100);
                _program.Ui(() =>
                {
                    FormSetting form = OpenSettings("buttonSMTPSetting");
                    Field<TextBox>(form, "textBoxSMTPServerName").Text = "127.0.0.1";
                    Field<ComboBox>(form, "comboBoxSMTPPort").Text = ""; // emptied before the port is typed
                    Field<ComboBox>(form, "comboBoxSMTPPort").Text = port.ToString();
                    Field<TextBox>(form, "textBoxEmailFrom").Text = "sender@example.test";
                    Field<TextBox>(form, "textBoxToEmail").Text = "tester@example.test";
                    // Pace numbers typed into the boxes, as a user types them.
                    Field<NumericUpDown>(form, "numericUpDownInterval").Text = "3";
                    // The group interval is typed as text, like the send interval above it, and
                    // read back after saving as 5.
                    Field<NumericUpDown>(form, "numericUpDownGroupInterval").Text = "5";
                    // No answer function is given. The step must show exactly one dialog, a
                    // message box, while the test mail is sent.
                    var shown = Dialogs.Answer(() => Click(form, "buttonTestEmail_Click"));
                    Assert.StartsWith("I_MessageBox", Assert.Single(shown));
                    Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));
                    // Options are reloaded from storage, so the assertions check saved values
                    // rather than the form's state.
                    Program.Options.LoadOptions();
                    Assert.Equal("127.0.0.1", Program.Options.SmtpOptions.Host);
                    Assert.Equal(port, Program.Options.SmtpOptions.Port);
                    Assert.Equal(3, Program.Options.SmtpOptions.MessageSendInterval);
                    Assert.Equal(5, Program.Options.SmtpOptions.GroupInterval);
                    Assert.Equal("tester@example.test", Program.Options.TestEmailAddress);
                });
                // Exactly one mail arrived, addressed to the test address with the program's test
                // subject.
                string mail = System.IO.File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
                Assert.Contains("To: tester@example.test", mail);
                Assert.Contains("Subject: " + Properties.Resources.TestEmailSubject, mail);
            }
            finally
            {
                smtp.Kill();
                _program.Ui(() =>
                {
                    // Restores the SMTP server and reloads options. The port, sender, intervals
                    // and test address saved above are left as they are.
                    Program.Options.Settings.SetValue("SmtpServer", saved, 0);
                    Program.Options.LoadOptions();
                    CloseScreens();
                });
            }
        }

        /// <summary>Inc Server Add on the account page: the new account's screen with server 127.0.0.1 and the login typed.</summary>
        static FormSettingPop3Imap AddAccount(FormSetting form, string login)
        {
            // Add opens the account screen as the new top screen. Its server is set to loopback
            // and its login to the given name.
            Click(form, "buttonIncServerAdd_Click");
            var account = (FormSettingPop3Imap)TopScreen();
            Field<TextBox>(account, "textBoxServer").Text = "127.0.0.1";
            Field<TextBox>(account, "textBoxLoginName").Text = login;
            return account;
        }

        [Fact]
        public void AddedImapAccountTestsItsLoginAndIsSaved()
        {
            // A new mail user per run, so the login is unique in Table_Pop.
            string user = _mail.AddUser();
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonPopImapSetting");
                var account = AddAccount(form, user);
                // Index 1 is the server type stored as "IMAP", as the database check below shows.
                Field<ComboBox>(account, "comboBoxServerType").SelectedIndex = 1;
                Field<ComboBox>(account, "comboBoxPort").Text = _mail.ImapPort.ToString();
                Field<TextBox>(account, "textBoxPassword").Text = DovecotFixture.Password;
                // TestConnection is called directly with false and must report a working login to
                // the IMAP server.
                Assert.Equal(SoldeDex.C_EmailRead.TConnectionStatus.ConnectionOk, Invoke(account, "TestConnection", false));
                // Saving the account returns to the settings screen. The account reaches the
                // database only with the settings Save that follows.
                Press(account, "buttonSave", "buttonSave_Click");
                Assert.Same(form, TopScreen());
                Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));

                Assert.Equal("IMAP", Scalar("SELECT Pop_ServerType FROM Table_Pop WHERE Pop_LoginName = @p0", user));
                // The password is stored encrypted and decrypts to the one typed.
                Assert.Equal(DovecotFixture.Password, SoldeDex.C_AesEncryption.Decrypt((string)Scalar("SELECT Pop_Password FROM Table_Pop WHERE Pop_LoginName = @p0", user)));
                CloseScreens();
            });
        }

        /// <summary>
        /// Logins in the grid's display order, read from each row's bound DataRowView, so indexes
        /// match grid row indexes.
        /// </summary>
        static string[] AccountLogins(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem)["Pop_LoginName"] as string).ToArray();

        [Fact]
        public void AnImapAccountStaysImapAndADeletedAccountLeavesTheGrid()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonPopImapSetting");
                var grid = Field<DataGridView>(form, "dataGridViewAccount");
                // Two accounts: "j67-imap" of type 1 (IMAP) and "j67-pop" of type 0.
                foreach (var (login, type) in new[] { ("j67-imap", 1), ("j67-pop", 0) })
                {
                    var account = AddAccount(form, login);
                    Field<ComboBox>(account, "comboBoxServerType").SelectedIndex = type;
                    Press(account, "buttonSave", "buttonSave_Click");
                }
                // Edit on the IMAP account shows IMAP; Cancel, then Save keeps it.
                grid.CurrentCell = grid.Rows[Array.IndexOf(AccountLogins(grid), "j67-imap")].Cells[1];
                // Edit opens on the current row, set to the IMAP account just above.
                Click(form, "buttonIncServerEdit_Click");
                var edit = (FormSettingPop3Imap)TopScreen();
                Assert.Equal("IMAP", Field<ComboBox>(edit, "comboBoxServerType").Text);
                Press(edit, "buttonCancel", "buttonCancel_Click");
                // Cancel on the edit screen and then the settings Save must leave the stored type
                // at "IMAP".
                Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));
                Assert.Equal("IMAP", Scalar("SELECT Pop_ServerType FROM Table_Pop WHERE Pop_LoginName = @p0", "j67-imap"));

                // Delete removes the selected account from the grid too; a second Delete removes only the other.
                form = OpenSettings("buttonPopImapSetting");
                grid = Field<DataGridView>(form, "dataGridViewAccount");
                // The page is reopened and the IMAP account made current again before deleting.
                grid.CurrentCell = grid.Rows[Array.IndexOf(AccountLogins(grid), "j67-imap")].Cells[1];
                // The second Delete acts on the row the grid shows as current after the first.
                foreach (string login in new[] { "j67-imap", "j67-pop" })
                {
                    // Before each Delete, the current row is the account the loop expects. After
                    // the first delete the grid's current row must have moved to "j67-pop".
                    Assert.Equal(login, AccountLogins(grid)[grid.CurrentCell.RowIndex]);
                    string[] kept = AccountLogins(grid).Where(l => l != login).ToArray();
                    Dialogs.Answer(() => Click(form, "buttonIncServerDelete_Click"), Dialogs.Press(DialogResult.Yes));
                    // After a delete, both the grid and the main form's account binding source
                    // list exactly the remaining logins in the same order.
                    Assert.Equal(kept, AccountLogins(grid));
                    Assert.Equal(kept, Program.FormMain.bindingSourceAccount.List.Cast<DataRowView>().Select(r => r["Pop_LoginName"] as string));
                }
                CloseScreens();
            });
        }

        [Fact]
        public void SettingsOpenWithoutErrorAfterTheSecondAccountWasSelected()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonPopImapSetting");
                // Adds accounts until there are three. Each login takes the current count, e.g.
                // "j67-2" when two accounts exist.
                while (Program.FormMain.bindingSourceAccount.Count < 3)
                {
                    Press(AddAccount(form, "j67-" + Program.FormMain.bindingSourceAccount.Count), "buttonSave", "buttonSave_Click");
                }
                // The user selects the second of three accounts (not the last) and goes back.
                var grid = Field<DataGridView>(form, "dataGridViewAccount");
                // Selecting grid row 1 moves the main form's binding source to position 1, so the
                // two share one position.
                grid.CurrentCell = grid.Rows[1].Cells[1];
                Assert.Equal(1, Program.FormMain.bindingSourceAccount.Position);
                CloseScreens();

                // Reopening the page after that selection must show no dialog, and the word grid
                // still has rows.
                var shown = Dialogs.Answer(() => form = OpenSettings("buttonPopImapSetting"));
                Assert.Empty(shown);
                Assert.NotEqual(0, Field<DataGridView>(form, "i_DataGridViewWord").RowCount);
                CloseScreens();
            });
        }

        [Fact]
        public void AutoImportSourceIsAddedEditedAndSaved()
        {
            _program.Ui(() =>
            {
                string old = Guid.NewGuid().ToString("N");
                // A source that existed before the test. The Save below must leave its URI
                // unchanged.
                Exec("INSERT INTO Table_ImportSet (IMP_GUID, IMP_TYPE, IMP_URI, IMP_CODEPAGE, IMP_ERRORBREAK, IMP_Enabled) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    old, "txt", "http://www.example.test/j68-old.txt", 65001, false, false);
                FormSetting form = OpenSettings("buttonAutoImport");
                // Two sources added one after the other, each in a new row.
                foreach (var (uri, enabled) in new[] { ("http://www.example.test/j68.txt", true), ("http://www.example.test/j68-2.txt", false) })
                {
                    // button4 is the page's add button. Each press opens a new FormAutoImport
                    // screen, and OK returns to the settings screen.
                    Click(form, "button4_Click");
                    I_Form edit = TopScreen();
                    Assert.IsType<FormAutoImport>(edit);
                    Field<TextBox>(edit, "textBoxUri").Text = uri;
                    Field<CheckBox>(edit, "checkBoxEnabled").Checked = enabled;
                    Click(edit, "buttonOK_Click");
                    Assert.Same(form, TopScreen());
                }
                Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));
                // Each new URI is stored once, with its Enabled flag as set on the edit screen.
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_ImportSet WHERE IMP_URI = @p0 AND IMP_Enabled = 1", "http://www.example.test/j68.txt")));
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_ImportSet WHERE IMP_URI = @p0 AND IMP_Enabled = 0", "http://www.example.test/j68-2.txt")));
                Assert.Equal("http://www.example.test/j68-old.txt", Scalar("SELECT IMP_URI FROM Table_ImportSet WHERE IMP_GUID = @p0", old));
                CloseScreens();
            });
        }

        [Fact]
        public void CommandWordIsAddedAndSaved()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonWordSetting");
                // Adds a word with its beginning typed and saves. The settings Save then stores
                // it.
                Click(form, "buttonAddWord_Click");
                var edit = (FormCommandWordsEdit)TopScreen();
                Field<TextBox>(edit, "textBoxWordBegin").Text = "J69STOP";
                Press(edit, "buttonSave", "buttonSave_Click");
                Assert.Same(form, TopScreen());
                Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));
                // A new word with only its beginning typed is stored with the command "U".
                Assert.Equal("U", Scalar("SELECT Word_Command FROM Table_Word WHERE Word_SubjectFormat = @p0", "J69STOP"));
                CloseScreens();
            });
        }

        // Users and their passwords are kept in the Enterprise editions: the Free edition the refused
        // licence gives shows the limitation instead of the users page.
        [Fact]
        public void UserSettingsAreRefusedInTheFreeEdition()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings();
                // Choosing the users group in the Free edition shows exactly one dialog,
                // FormLimitations, and the selected group stays as it was.
                var shown = Dialogs.Answer(() => form.ChoiceSettingGroup(Field<Button>(form, "buttonUserSetting")));
                Assert.StartsWith("FormLimitations", Assert.Single(shown));
                Assert.NotEqual(settingGroup.UserSetting, form.SelectedSettingGroup);

                // The pages' tab headers are no way round the button: a click on the header's place
                // leaves the page unselected.
                var tabs = Field<TabControl>(form, "c_NBTabControlSettings");
                var users = Field<TabPage>(form, "tabPageUserSetting");
                // Clicks the middle of the users tab's header by calling the tab control's
                // protected OnMouseDown through Invoke.
                System.Drawing.Rectangle header = tabs.GetTabRect(tabs.TabPages.IndexOf(users));
                Invoke(tabs, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0));
                Assert.NotSame(users, tabs.SelectedTab);
                CloseScreens();
            });
        }

        [Fact]
        public void ScriptSnippetAndSpamModeAreSaved()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings();
                Click(form, "buttonAdvancedSettings_Click");
                I_Form scripts = TopScreen();
                Assert.IsType<FormScriptSetting>(scripts);
                // New starts an empty snippet. Its value and name are typed with focus moved onto
                // and off each box.
                Click(scripts, "buttonNew_Click");
                // Typed into each box in turn: a box's value is taken when the user leaves it.
                foreach (var typed in new[] { Tuple.Create("textBoxValue", "<b>J71</b>"), Tuple.Create("textBoxName", "J71 snippet") })
                {
                    var box = Field<TextBox>(scripts, typed.Item1);
                    scripts.ActiveControl = box;
                    box.Text = typed.Item2;
                    scripts.ActiveControl = Field<Button>(scripts, "buttonSave");
                }
                // Save writes the snippet, and the setting table then holds its value under its
                // name.
                Click(scripts, "buttonSave_Click");
                Click(scripts, "buttonClose_Click");
                Assert.Equal("<b>J71</b>", Scalar("SELECT Set_Value FROM Table_Setting WHERE Set_Name = @p0", "J71 snippet"));
                // Edited, the snippet keeps its name; deleted, it is gone.
                Click(form, "buttonAdvancedSettings_Click");
                scripts = TopScreen();
                var source = Program.FormMain.bindingSourceScript;
                // Selects the snippet through the main form's script binding source. The screen
                // edits the current row.
                source.Position = source.Find("Set_Name", "J71 snippet");
                var value = Field<TextBox>(scripts, "textBoxValue");
                scripts.ActiveControl = value;
                value.Text = "<i>J71</i>";
                scripts.ActiveControl = Field<Button>(scripts, "buttonSave");
                Click(scripts, "buttonSave_Click");
                Assert.Equal("<i>J71</i>", Scalar("SELECT Set_Value FROM Table_Setting WHERE Set_Name = @p0", "J71 snippet"));
                // Delete is confirmed with Yes and written by Save. Afterwards no row has that
                // name, so Scalar returns null.
                Dialogs.Answer(() => Click(scripts, "buttonDelete_Click"), Dialogs.Press(DialogResult.Yes));
                Click(scripts, "buttonSave_Click");
                Click(scripts, "buttonClose_Click");
                Assert.Null(Scalar("SELECT Set_Value FROM Table_Setting WHERE Set_Name = @p0", "J71 snippet"));

                // The spam-control group is shown on the advanced settings tab.
                form.ChoiceSettingGroup(Field<Button>(form, "buttonSpamControl"));
                Assert.Same(Field<TabPage>(form, "tabPageAdvancedSetting"), Field<TabControl>(form, "c_NBTabControlSettings").SelectedTab);
                Click(form, "buttonSpamControlSetting_Click");
                I_Form spam = TopScreen();
                // Selecting the online option and saving stores the mode read back as "ONLINE".
                Field<RadioButton>(spam, "radioButtonOnline").Checked = true;
                Click(spam, "buttonSave_Click");
                Program.Options.LoadOptions();
                Assert.Equal("ONLINE", Program.Options.AntispamMode);
                CloseScreens();
            });
        }

        [Fact]
        public void BackupAndRestoreTheDatabaseAndSaveAutoBackupOptions()
        {
            // The backup folder is created under the fixture root. The path is both typed into the
            // box and given to the file dialog.
            string backup = Path.Combine(Directory.CreateDirectory(Path.Combine(_program.Root, "backup")).FullName, "j72.BAK");
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonBackupRestoreSetting");
                Field<TextBox>(form, "textBoxBackupPath").Text = backup;
                var shown = Dialogs.Answer(() => Click(form, "buttonBackup_Click"), FileAnswer(backup));
                // On failure, the message lists the dialogs shown in this step and those the
                // fixture recorded.
                Assert.True(System.IO.File.Exists(backup), string.Join("; ", shown.Concat(_program.Dialogs)));

                // A log row added after the backup must be gone after the restore, which shows the
                // restore replaced the data with the backup's.
                Exec("INSERT INTO Table_Log (Log_Guid, Log_Message) VALUES (@p0, @p1)", Guid.NewGuid().ToString("N"), "J72 after backup");
                Dialogs.Answer(() => Click(form, "buttonRestore_Click"), FileAnswer(backup));
                Assert.Equal(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_Log WHERE Log_Message = @p0", "J72 after backup")));

                Field<CheckBox>(form, "checkBoxAutoBackup").Checked = true;
                // The limit of 7 and the enabled flag are read back after LoadAutobackup. The
                // backup path is saved as a user value too.
                Field<NumericUpDown>(form, "numericUpDownBackupLimit").Value = 7;
                Dialogs.Answer(() => Click(form, "buttonSave_Click"), Dialogs.Press(DialogResult.Cancel));
                Program.Options.LoadAutobackup();
                Assert.True(Program.Options.AutoBackup.Enabled, "auto backup");
                Assert.Equal(7, Program.Options.AutoBackup.BackupLimit);
                Assert.Equal(backup, C_Functions.GetUserValueString("BackupPath", null));
                CloseScreens();
            });
        }

        [Fact]
        public void ThePageGeneratorWritesASubscribePageFromItsTemplate()
        {
            _program.Ui(() =>
            {
                // The AppData folder is installed beside the program (here: the test host exe).
                string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppData");
                // Copies the AppData tree beside Application.StartupPath. Substring(source.Length
                // + 1) drops the source folder and its separator and keeps each file's relative
                // path.
                foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(Application.StartupPath, "AppData", file.Substring(source.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
                FormSetting setting = OpenSettings();
                Click(setting, "buttonPageGenerator_Click");
                var generator = (FormWebPageGenerator)TopScreen();
                // Index 1 selects the subscribe page type. Next then loads the form's fields from
                // that template.
                Field<ComboBox>(generator, "comboBoxWebPageType").SelectedIndex = 1;
                Click(generator, "buttonNext_Click");
                // The form's texts come from the template; changed ones go into the written page.
                Assert.Equal("Newsletter", Field<TextBox>(generator, "textBox_pageTitle").Text);
                Field<TextBox>(generator, "textBox_pageTitle").Text = "J74 news";
                Field<TextBox>(generator, "textBox_recipientAddress").Text = "list@j74.test";
                // What Create page writes to the file the user picks (its save dialog is left out).
                Invoke(generator, "SaveTextToResultPage");
                // The page text is read from the private field _pageResult, filled by
                // SaveTextToResultPage.
                string page = Field<string>(generator, "_pageResult");
                Assert.Contains("$pageTitle = \"J74 news\";", page);
                Assert.Contains("$recipientAddress = \"list@j74.test\";", page);
                Assert.Contains("include \"email_functions.php\";", page);
                // Create page into a new folder: the page without a byte-order mark (PHP would print
                // it), beside it the shared files and the picture code's folder.
                string folder = Path.Combine(_program.Root, "web");
                Directory.CreateDirectory(folder);
                // The save dialog opens in the new folder, and FileAnswer types the page's full
                // path.
                Field<SaveFileDialog>(generator, "saveFileDialog").InitialDirectory = folder; // the folder the user goes to
                var shown = Dialogs.Answer(() => Click(generator, "buttonCreatePage_Click"), FileAnswer(Path.Combine(folder, "en_subscribe.php")));
                // Creating the page shows one dialog, the save dialog.
                Assert.Single(shown);
                // The first byte is '<'. A UTF-8 byte-order mark would have made it 0xEF.
                Assert.Equal((byte)'<', File.ReadAllBytes(Path.Combine(folder, "en_subscribe.php"))[0]);
                // The shared include file and the captcha folder are written beside the page.
                Assert.True(File.Exists(Path.Combine(folder, "inc_captcha.php")), "inc_captcha.php");
                Assert.True(File.Exists(Path.Combine(folder, "captcha", "captcha.php")), "captcha/captcha.php");
                Click(generator, "buttonClose_Click");
                Assert.Same(setting, TopScreen());
                CloseScreens();
            });
        }

        [Fact]
        public void AboutShowsTheFreeEditionAndActivationIsRefused()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonLicense");
                string title = null;
                // The About dialog's title ends with " - Free".
                Dialogs.Answer(() => Click(form, "buttonAboutApp_Click"), f => { title = f.Text; return DialogResult.OK; });
                Assert.EndsWith(" - Free", title);

                string refusal = null;
                Dialogs.Answer(() => Click(form, "buttonLicenseActivation_Click"), f =>
                {
                    // Fills the first editable text box of the activation dialog and presses
                    // Activate. The nested Answer catches the refusal message box that follows.
                    All(f).OfType<TextBox>().First(t => !t.ReadOnly).Text = "J75-LICENCE";
                    Dialogs.Answer(() => All(f).OfType<Button>().First(b => b.Text == "Activate").PerformClick(),
                        m => { refusal = m.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(m) as string; return DialogResult.OK; });
                    // The activation dialog itself is answered Cancel once the refusal has been
                    // read.
                    return DialogResult.Cancel;
                });
                // The refusal text is the other assembly's "ActivationRefused" resource, and no
                // licence number is stored.
                Assert.Equal(FenmeDorResources("ActivationRefused"), refusal);
                Assert.Equal(C_Data.ApplicationTypeEnum.Free, C_Data.ApplicationType);
                Assert.Null(C_Functions.GetUserValueString("LicenseNumber", null));
                CloseScreens();
            });
        }

        static string FenmeDorResources(string name)
        {
            // Reads a static resource property, public or not, from the Resources class of the
            // assembly that holds FormActivation.
            return (string)typeof(FenmeDor.FormActivation).Assembly.GetType("FenmeDor.Properties.Resources")
                .GetProperty(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void HiddenToolsExportAndImportTemplatesAndImportFactoryData()
        {
            _program.Ui(() =>
            {
                FormSetting form = OpenSettings("buttonLicense");
                var hidden = Field<GroupBox>(form, "groupBoxHiddenFeatures");
                Assert.False(hidden.Visible);
                // Ctrl+Alt+S then Ctrl+Alt+T on the settings form shows the hidden group.
                Invoke(form, "FormSetting_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.S));
                Invoke(form, "FormSetting_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.T));
                Assert.True(hidden.Visible);

                string template = Guid.NewGuid().ToString("N");
                Exec("INSERT INTO Table_Template (Eml_Guid, Eml_Name) VALUES (@p0, @p1)", template, "J76 template");
                // Export writes template files into DataPath/DbTemplates.
                Dialogs.Answer(() => Click(form, "buttonExportTemplates_Click"));
                Assert.NotEmpty(Directory.GetFiles(C_Data.DataPath + "/DbTemplates"));
                // The row is deleted so that the import below must bring it back from XML, with
                // the same GUID and name.
                Exec("DELETE FROM Table_Template WHERE Eml_Guid = @p0", template);
                Click(form, "buttonImportFromXml_Click");
                Assert.Equal("J76 template", Scalar("SELECT Eml_Name FROM Table_Template WHERE Eml_Guid = @p0", template));

                // With Table_Word emptied, the factory import must add at least one word.
                Exec("DELETE FROM Table_Word");
                Click(form, "buttonImportFactory_Click");
                Assert.NotEqual(0, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_Word")));
                CloseScreens();
            });
        }

        [Fact]
        public void CreateDbRunsItsShippedScript()
        {
            _program.Ui(() =>
            {
                // The shipped script is the program's own create script for a new database beside the
                // open one, each statement ended with ";" as the button sends it in one batch.
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Sql", "CreateDb.sql"));
                string name = C_Data.DatabaseName;
                C_Data.DatabaseName = "EvraLiaEmaDBNew";
                // The script is generated for the new database name, with ";" added before each
                // "GO" separator to match the shipped file. The name is set back right after.
                string own = C_Database.CreateDatabaseSql("").Replace("\r\nGO\r\n", ";\r\nGO\r\n");
                C_Data.DatabaseName = name;
                // Both scripts are compared from their first ";\r\nGO" to the end, so any text
                // before that point is not compared.
                Assert.Equal(own.Substring(own.IndexOf(";\r\nGO")), script.Substring(script.IndexOf(";\r\nGO")));

                FormSetting form = OpenSettings("buttonLicense");
                // The hidden features are shown first, as the create button sits among them.
                Invoke(form, "FormSetting_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.S));
                Invoke(form, "FormSetting_KeyDown", form, new KeyEventArgs(Keys.Control | Keys.Alt | Keys.T));
                string folder = Environment.CurrentDirectory;
                // The click runs with the current directory set to the program's folder. It is put
                // back in finally even if the click throws.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory; // as ./start runs the exe
                try
                {
                    // Creating the database must show no dialog.
                    Assert.Empty(Dialogs.Answer(() => Click(form, "buttonCreateDb_Click")));
                }
                finally
                {
                    Environment.CurrentDirectory = folder;
                }
                // Connects to the new database by changing only the catalog of the program's
                // connection string. Its version table must hold the create script's version.
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(Program.DataModul.DbConnection.ConnectionString) { InitialCatalog = "EvraLiaEmaDBNew" };
                using (var connection = new System.Data.SqlClient.SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    Assert.Equal(C_Database.VersionOfCreateScript.ToString(), new System.Data.SqlClient.SqlCommand("SELECT VerDB_VersionDB FROM Table_VersionDB", connection).ExecuteScalar());
                }
                CloseScreens();
            });
        }
    }
}
