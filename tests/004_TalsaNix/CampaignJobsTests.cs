/*
 * Drives the campaign screen, the campaign editor, sending and the scheduling mode through the
 * program's own form event handlers, called by reflection, and checks the results in the program's
 * database and in the mail stored by an aiosmtpd process. The static helpers set the path most
 * tests follow: NewList writes an address list straight into the tables, CreateCampaign fills and
 * saves a campaign through the editor and returns its GUID, and Select makes that campaign the
 * current row before a button is clicked. The tests share the program's one database and open
 * forms, so they give their campaigns distinct names and look rows up by GUID. The quota test's
 * filler send rows, the scheduler test's extra computer row and scheduling mode itself are undone
 * in finally blocks. Dialogs raised along the way are answered through Dialogs.Answer, whose
 * returned list names each dialog shown.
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
using Xunit;

namespace TalsaNix.Tests
{
    // Jobs of the campaign screen and the scheduling mode, run through the program's screens on the
    // stand-ins; mail goes to Debian's aiosmtpd on a loopback port.
    [Collection("Program")]
    public class CampaignJobsTests : IDisposable
    {
        /// <summary>
        /// Shared fixture from the "Program" collection; each test body is passed to its Ui method,
        /// and its Root folder receives the image file one test writes.
        /// </summary>
        readonly ProgramFixture _program;
        /// <summary>
        /// A fresh folder name per test instance, since xUnit builds a new instance for every test;
        /// StartSmtp hands it to the Mailbox handler and Received reads from it.
        /// </summary>
        readonly string _maildir = Path.Combine(Path.GetTempPath(), "talsanix-smtp-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Null until StartSmtp runs, so Dispose kills a process only in the tests that started
        /// one.
        /// </summary>
        Process _smtp;

        public CampaignJobsTests(ProgramFixture program)
        {
            _program = program;
        }

        public void Dispose()
        {
            // Stops the SMTP server a test started; HasExited avoids killing a process that has
            // already ended.
            if (_smtp != null && !_smtp.HasExited) _smtp.Kill();
            // Failures are swallowed because the folder may not exist, for example when StartSmtp
            // never ran.
            try { Directory.Delete(_maildir, true); } catch { }
        }

        // ---- helpers -------------------------------------------------------------------------

        internal static object Scalar(string sql, params object[] values)
        {
            // Runs the statement on the program's open connection; parameters are named p0, p1 and
            // so on in argument order, so the SQL refers to them as @p0, @p1. The helper is also
            // used for INSERT, UPDATE and DELETE, and callers drop the returned value.
            var command = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.Add(C_DataModul.CreateDbParameter(Program.DataModul.DbConnection, "p" + i, values[i]));
            return command.ExecuteScalar();
        }

        /// <summary>
        /// COUNT(*) may come back as a provider-specific integer type, so it is converted rather
        /// than cast.
        /// </summary>
        internal static int Count(string sql, params object[] values) => Convert.ToInt32(Scalar(sql, values));

        /// <summary>
        /// Reads an instance field by name, public or not, so tests can reach a form's
        /// designer-generated controls.
        /// </summary>
        internal static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        /// <summary>Runs a form's event handler as its control would.</summary>
        internal static void Handler(object form, string name, EventArgs e = null)
        {
            try
            {
                // The form itself is passed as sender, matching the (sender, EventArgs) signature
                // that every handler named here must have.
                form.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                    .Invoke(form, new object[] { form, e ?? EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                // Unwraps the reflection wrapper so a test fails on the handler's own exception.
                throw ex.InnerException;
            }
            // Lets messages posted by the handler, such as a form opening or closing, be processed
            // before the caller inspects Top or the database.
            Application.DoEvents();
        }

        /// <summary>
        /// Button handlers follow the name_Click pattern: "buttonSave" runs buttonSave_Click.
        /// </summary>
        internal static void Click(object form, string button) => Handler(form, button + "_Click");

        internal static void Pump(int ms)
        {
            // Keeps the message loop running for ms milliseconds in 20 ms sleeps, so timers and
            // Shown events fire while the test waits; Pump(500) gives about 25 rounds.
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static I_Form Top
        {
            get
            {
                Application.DoEvents();
                // The last entry of openFormsOrder is the most recently opened screen; its
                // OpenForm field holds the form and is read by reflection.
                object top = I_FormUtils.openFormsOrder[I_FormUtils.openFormsOrder.Count - 1];
                return (I_Form)top.GetType().GetField("OpenForm").GetValue(top);
            }
        }

        /// <summary>Back to the tiles, then the Campaigns tile.</summary>
        internal static FormCampaign OpenCampaigns()
        {
            // A screen left open (by a failed test) is closed without saving.
            Dialogs.Answer(() =>
            {
                // Closes at most five screens, and only while any remain; each save question is
                // answered No so that no half-edited data is stored.
                for (int i = 0; i < 5 && I_FormUtils.openFormsOrder.Count > 0; i++)
                    I_FormUtils.CloseActualForm();
            }, Dialogs.Press(DialogResult.No));
            // Runs the Campaigns tile's handler on the main form, which is expected to leave the
            // campaign screen on top.
            Handler(Program.FormMain, "c_MetroButtonCampaign_Click");
            return (FormCampaign)Top;
        }

        internal static Guid NewList(string name, params string[] emails)
        {
            // GUIDs are stored in the 32-digit "N" form without hyphens, which is why callers
            // compare against list.ToString("N").
            Guid list = Guid.NewGuid();
            Scalar("INSERT INTO Table_SubscriberList (SubsL_GUID, SubsL_Name) VALUES (@p0, @p1)", list.ToString("N"), name);
            foreach (string email in emails)
            {
                string subscriber = Guid.NewGuid().ToString("N");
                // Each address becomes its own subscriber with a return count of 0 and is joined
                // to the list through Table_SubscriberBind.
                Scalar("INSERT INTO Table_Subscriber (Subs_GUID, Subs_Email, Subs_ReturnCount) VALUES (@p0, @p1, 0)", subscriber, email);
                Scalar("INSERT INTO Table_SubscriberBind (SubsB_Subscriber_GUID, SubsB_SubscriberList_GUID) VALUES (@p0, @p1)",
                    subscriber, list.ToString("N"));
            }
            return list;
        }

        /// <summary>
        /// A campaign created as a user does it: New on the campaign screen (the new-message wizard is answered),
        /// name, subject, sender and body filled in, the address list attached, Save.
        /// </summary>
        internal static string CreateCampaign(string name, Guid list)
        {
            FormCampaign form = OpenCampaigns();
            Click(form, "buttonNew");
            var edit = (FormCampaignEdit)Top;
            // The editor's Shown handling needs the message loop to run before any field is set.
            Pump(500); // Shown: the new-message wizard
            // The values go into the edited row, where the text boxes' bindings put them.
            var row = (System.Data.DataRowView)edit.BindingSourceCampaign.Current;
            row["Camp_Name"] = name;
            row["Camp_Subject"] = "Subject of " + name;
            row["Camp_FromEmail"] = "sender@campaign.test";
            row["Camp_BodyText"] = "Hello";
            AttachList(edit, list);
            Click(edit, "buttonSave");
            // Save is expected to close the editor and leave the campaign screen on top.
            Assert.IsType<FormCampaign>(Top);
            // The campaign is found by its name, so campaign names must be unique in the shared
            // database.
            return (string)Scalar("SELECT Camp_GUID FROM Table_Campaign WHERE Camp_Name = @p0", name);
        }

        /// <summary>A list attached as a user does it: the address lists opened from the editor, the list ticked, Select.</summary>
        internal static void AttachList(FormCampaignEdit edit, Guid list)
        {
            Click(edit, "buttonAddSubscribeList");
            var lists = (FormAddressList)Top;
            // The grid and its page navigator are private fields of the address-list screen.
            DataGridView grid = Field<DataGridView>(lists, "dataGridViewSubscriberList");
            var pages = Field<I_DBNavigator>(lists, "i_DBNavigator1");
            DataGridViewRow row;
            // Pages forward until the row with the list's GUID is on the current page or the last
            // page is reached; with the list on page 3, Next is clicked twice. SingleOrDefault
            // expects the GUID at most once per page.
            while ((row = grid.Rows.Cast<DataGridViewRow>().SingleOrDefault(r => Convert.ToString(r.Cells["ColSubsL_GUID"].Value) == list.ToString("N"))) == null
                && !pages.PageIsLast)
                Click(pages, "buttonNext");
            // Ticking the selection cell and pressing Select hands the ticked list to the editor,
            // which is expected back on top.
            row.Cells["ColSelected"].Value = true;
            Click(lists, "buttonSelection");
            Assert.Same(edit, Top);
        }

        /// <summary>Makes the grid row of the campaign the current one.</summary>
        internal static void Select(FormCampaign form, string campaign)
        {
            // Positions the main form's campaign binding source, which the campaign screen's grid
            // shows; Find gives the row index of the GUID.
            var view = Program.FormMain.bindingSourceCampaignView;
            view.Position = view.Find("Camp_GUID", campaign);
            // Confirms the campaign was found and is now current, so a following Edit, Delete or
            // Copy acts on it.
            Assert.Equal(campaign, ((System.Data.DataRowView)view.Current)["Camp_GUID"]);
        }

        // ---- campaign screen -----------------------------------------------------------------

        [Fact]
        public void CreateACampaign()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J18", "a@j18.test");
                string campaign = CreateCampaign("J18 campaign", list);
                Assert.Equal("Subject of J18 campaign", Scalar("SELECT Camp_Subject FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));
                Assert.Equal("sender@campaign.test", Scalar("SELECT Camp_FromEmail FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));
                // Saving also stores the built message as MIME bytes in Camp_Mime.
                Assert.NotNull(Scalar("SELECT Camp_Mime FROM Table_Campaign WHERE Camp_GUID = @p0", campaign) as byte[]);

                // New, then Cancel with nothing filled in: the editor closes and nothing is stored.
                int before = Count("SELECT COUNT(*) FROM Table_Campaign");
                Click(OpenCampaigns(), "buttonNew");
                var edit = (FormCampaignEdit)Top;
                Pump(500);
                // Cancel is clicked through the real button, so whatever the form wires to its
                // Click event runs.
                Field<Button>(edit, "buttonCancel").PerformClick();
                Assert.IsType<FormCampaign>(Top);
                // Only the row count can be compared, because a cancelled new campaign has no GUID
                // to look up.
                Assert.Equal(before, Count("SELECT COUNT(*) FROM Table_Campaign"));
            });
        }

        [Fact]
        public void BrowseAndFilterCampaigns()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J17", "a@j17.test");
                CreateCampaign("J17 alpha", list);
                CreateCampaign("J17 beta", list);
                FormCampaign form = OpenCampaigns();
                // labelCount shows the number of campaigns in the unfiltered view, as text, which
                // is compared with the database count.
                Assert.Equal(Count("SELECT COUNT(*) FROM Table_Campaign").ToString(), Field<Label>(form, "labelCount").Text);

                Click(form, "buttonFilterSet");
                // buttonFilterSet adds a filter row as the panel's first control.
                var row = (ZalnoLin.C_FilterBoxRow)Field<ZalnoLin.C_FilterPanel>(form, "c_FilterPanelBlock").Controls[0];
                // The field combo holds KeyValuePair items whose Value is the column name; the
                // index of Camp_Name is selected.
                row.comboBoxFields.SelectedIndex = row.comboBoxFields.Items.Cast<System.Collections.Generic.KeyValuePair<string, string>>()
                    .ToList().FindIndex(i => i.Value == "Camp_Name");
                // The condition is a format string: {0} takes the column and {1} the typed value,
                // giving a LIKE test on "%J17 b%".
                row.comboBoxCondition.SelectedValue = "{0} LIKE '%{1}%'";
                row.textBoxValue.Text = "J17 b";
                Click(form, "buttonFilterApply");
                // Of the J17 campaigns only "J17 beta" contains "J17 b", and no other test's
                // campaign name does, so one row remains.
                Assert.Equal("1", Field<Label>(form, "labelCount").Text);
                Assert.Equal("J17 beta", ((System.Data.DataRowView)Program.FormMain.bindingSourceCampaignView[0])["Camp_Name"]);
                Click(form, "buttonFilterCancel");
                // Cancelling the filter brings back the full count.
                Assert.Equal(Count("SELECT COUNT(*) FROM Table_Campaign").ToString(), Field<Label>(form, "labelCount").Text);
            });
        }

        [Fact]
        public void EditACampaign()
        {
            _program.Ui(() =>
            {
                string campaign = CreateCampaign("J19 campaign", NewList("J19", "a@j19.test"));
                FormCampaign form = OpenCampaigns();
                Select(form, campaign);
                Click(form, "buttonEdit");
                var edit = (FormCampaignEdit)Top;
                // Edit opens the editor in Edit state, with the bound text box showing the stored
                // name.
                Assert.Equal(formOpenState.Edit, edit.FormOpenState);
                Assert.Equal("J19 campaign", Field<TextBox>(edit, "textBoxCampaignName").Text);
                ((System.Data.DataRowView)edit.BindingSourceCampaign.Current)["Camp_Subject"] = "Changed subject";
                Click(edit, "buttonSave");
                Assert.IsType<FormCampaign>(Top);
                Assert.Equal("Changed subject", Scalar("SELECT Camp_Subject FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));
            });
        }

        [Fact]
        public void DeleteACampaignOnlyWhenConfirmed()
        {
            _program.Ui(() =>
            {
                string campaign = CreateCampaign("J20 campaign", NewList("J20", "a@j20.test"));
                FormCampaign form = OpenCampaigns();
                Select(form, campaign);
                // Answering No to the confirmation must leave the row in place.
                Dialogs.Answer(() => Click(form, "buttonDelete"), Dialogs.Press(DialogResult.No));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));
                // The current row is set again, so the second Delete targets this campaign
                // whatever the first attempt did to the position.
                Select(form, campaign);
                var asked = Dialogs.Answer(() => Click(form, "buttonDelete"), Dialogs.Press(DialogResult.Yes));
                // Exactly one question is asked before the row is deleted.
                Assert.Single(asked);
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));
            });
        }

        [Fact]
        public void CopyACampaignWithItsLists()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J21", "a@j21.test");
                string campaign = CreateCampaign("J21 campaign", list);
                FormCampaign form = OpenCampaigns();
                Select(form, campaign);
                Dialogs.Answer(() => Click(form, "buttonCopy"), Dialogs.Press(DialogResult.Yes));
                // The pattern matches names that end in " J21 campaign" after other text, so it
                // finds the copy's name but not the original "J21 campaign", which has no leading
                // space.
                string copy = (string)Scalar("SELECT Camp_GUID FROM Table_Campaign WHERE Camp_Name LIKE @p0", "% J21 campaign");
                Assert.NotNull(copy);
                Assert.NotEqual(campaign, copy);
                Assert.Equal("Subject of J21 campaign", Scalar("SELECT Camp_Subject FROM Table_Campaign WHERE Camp_GUID = @p0", copy));
                // The copy carries the attached list: one binding row ties the copy's GUID to the
                // list's.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_SubscriberListBind WHERE SubsLB_Campaign_GUID = @p0 AND SubsLB_SubscriberList_GUID = @p1",
                    copy, list.ToString("N")));
            });
        }

        [Fact]
        public void CampaignGroupsAreRefusedByTheFreeEdition()
        {
            _program.Ui(() =>
            {
                FormCampaign form = OpenCampaigns();
                // No responder is passed; the single dialog shown must be the limitations form,
                // and the campaign screen stays on top.
                var shown = Dialogs.Answer(() => Click(form, "buttonEditCampaignGroup"));
                Assert.StartsWith("FormLimitations", Assert.Single(shown));
                Assert.IsType<FormCampaign>(Top);
            });
        }

        [Fact]
        public void MovingToAnotherGroupIsRefusedByTheFreeEdition()
        {
            _program.Ui(() =>
            {
                string campaign = CreateCampaign("J23 campaign", NewList("J23", "a@j23.test"));
                FormCampaign form = OpenCampaigns();
                Select(form, campaign);
                // The menu's move command shows the same limitations dialog, and the campaign
                // screen stays on top.
                var shown = Dialogs.Answer(() => Click(form, "importWBToolStripMenuItem"));
                Assert.StartsWith("FormLimitations", Assert.Single(shown));
                Assert.IsType<FormCampaign>(Top);
            });
        }

        /// <summary>aiosmtpd on a free loopback port saving to a maildir; the program's SMTP options
        /// (as Settings saves them) point at it.</summary>
        void StartSmtp()
        {
            // Binding to port 0 lets the system pick a free loopback port, which is released at
            // once so aiosmtpd can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // aiosmtpd runs with its Mailbox handler, which stores each message it receives as a
            // file in the maildir at _maildir.
            _smtp = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + _maildir) { UseShellExecute = false });
            // Waits up to 100 tries of 100 ms, about ten seconds, until a connection succeeds and
            // the server is known to be listening.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { Thread.Sleep(100); }
            }
            // SaveOptions stores the host, port and test address where the program reads its SMTP
            // settings; test sends go to TestEmailAddress.
            Program.Options.SmtpOptions.Host = "127.0.0.1";
            Program.Options.SmtpOptions.Port = port;
            Program.Options.TestEmailAddress = "tester@campaign.test";
            Program.Options.SaveOptions();
        }

        /// <summary>The messages aiosmtpd has stored, waited for up to ten seconds.</summary>
        string[] Received(int expected)
        {
            // New messages land in the maildir's new subfolder.
            string folder = Path.Combine(_maildir, "new");
            // Pumps in 100 ms steps, up to 100 times, until the folder exists and holds at least
            // the expected number of files; pumping keeps the program's message loop running while
            // its send proceeds.
            for (int i = 0; i < 100 && (!Directory.Exists(folder) || Directory.GetFiles(folder).Length < expected); i++)
                Pump(100);
            // Returns every stored message, which may be more than expected, or none if nothing
            // arrived; callers assert the count.
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToArray() : new string[0];
        }

        /// <summary>Start on the campaign screen, the start dialog answered with button (OK = send,
        /// Yes = test), incoming mail not read first, blockSize typed as the messages to send;
        /// other questions answered Yes.</summary>
        static System.Collections.Generic.List<string> Send(string campaign, DialogResult button, string blockSize = null)
        {
            FormCampaign form = OpenCampaigns();
            Select(form, campaign);
            // Every dialog other than the start dialog is answered Yes.
            return Dialogs.Answer(() => Click(form, "buttonStart"), f =>
            {
                var start = f as FormCampaignStart;
                if (start == null)
                    return DialogResult.Yes;
                // Unchecking this box skips reading incoming mail before the send.
                start.checkBoxCheckAddresses.Checked = false;
                if (blockSize != null)
                    start.numericUpDownBlockSize.Text = blockSize;
                // OK starts a real send and Yes a test send.
                return button;
            });
        }

        /// <summary>
        /// Counts a campaign's stored send records by type: the tests expect F rows after a real
        /// send and T rows after a test send.
        /// </summary>
        static int Sent(string campaign, string type) =>
            Count("SELECT COUNT(*) FROM Table_SentMessage WHERE SentM_CampaignGUID = @p0 AND SentM_SentType = @p1", campaign, type);

        /// <summary>A received message: merge fields filled with the recipient's address in subject and
        /// both bodies, the inserted image as a related part the HTML refers to, a List-Unsubscribe header.</summary>
        static void AssertMessageFor(string received, string email)
        {
            // MimeKit parses the stored file from its UTF-8 bytes.
            var mail = MimeKit.MimeMessage.Load(new MemoryStream(Encoding.UTF8.GetBytes(received)));
            Assert.Equal("News for " + email, mail.Subject);
            Assert.Contains("Hello " + email, mail.TextBody);
            Assert.Contains("Hello " + email, mail.HtmlBody);
            Func<MimeKit.MimeEntity, IEnumerable<MimeKit.MimeEntity>> all = null;
            // all flattens the MIME tree: each entity followed, recursively, by the entities of
            // any multipart beneath it.
            all = e => new[] { e }.Concat(e is MimeKit.Multipart m ? m.SelectMany(all) : Enumerable.Empty<MimeKit.MimeEntity>());
            // Exactly one multipart/related part must exist, and it must hold exactly one image
            // part.
            var image = Assert.Single(all(mail.Body).OfType<MimeKit.MultipartRelated>().Single().OfType<MimeKit.MimePart>(), p => p.ContentType.MediaType == "image");
            // The HTML must refer to that image by its Content-ID.
            Assert.Contains("cid:" + image.ContentId, mail.HtmlBody);
            // The header holds the unsubscribe link in angle brackets, with the recipient's
            // address merged in.
            Assert.Equal("<http://unsubscribe.test/?UnsubscribeEmail=" + email + "&UnsubscribeWord=STOP>", mail.Headers["List-Unsubscribe"]);
        }

        [Fact]
        public void SendACampaignAndATestOverSmtp()
        {
            _program.Ui(() =>
            {
                StartSmtp();
                // Turns on the List-Unsubscribe header that AssertMessageFor checks.
                Program.Options.SmtpOptions.ListUnsubscribe = true;
                string campaign = CreateCampaign("J24 campaign", NewList("J24", "ann@j24.test", "bob@j24.test", "cy@j24.test"));
                // The message with merge fields, an inserted image and the unsubscribe link in both bodies.
                FormCampaign form = OpenCampaigns();
                Select(form, campaign);
                Click(form, "buttonEdit");
                var edit = (FormCampaignEdit)Top;
                ((DataRowView)edit.BindingSourceCampaign.Current)["Camp_Subject"] = "News for [[Address_Email]]";
                // A 4 by 4 PNG is written into the fixture's folder to be inserted into the
                // message.
                string image = Path.Combine(_program.Root, "j24.png");
                using (var bitmap = new System.Drawing.Bitmap(4, 4))
                    bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
                Field<SoldeDex.C_EmailEditor>(edit, "c_EmailEditor").BodyHtml = "<html><body><p>Hello [[Address_Email]]</p>" +
                    "<a href=\"http://unsubscribe.test/?UnsubscribeEmail=[[Address_Email]]&UnsubscribeWord=STOP\">Leave</a></body></html>";
                // The insert-image dialog is given the file's path and confirmed with OK.
                Dialogs.Answer(() => Click(edit, "buttonInsertImage"), f => { ((FormInsertImage)f).textBoxPath.Text = image; return DialogResult.OK; });
                // The plain-text tab is selected before its text box is filled.
                Field<TabControl>(edit, "tabControlContent").SelectedTab = Field<TabPage>(edit, "tabPagePlainText");
                // The plain text holds the link as a bare URL, with no href before it.
                Field<TextBox>(edit, "textBoxPlainText").Text = "Hello [[Address_Email]] http://unsubscribe.test/?UnsubscribeEmail=[[Address_Email]]&UnsubscribeWord=STOP";
                Click(edit, "buttonSave");

                // Block size 2 limits this send to two of the three addresses.
                var shown = Send(campaign, DialogResult.OK, "2"); // two of the three, typed over the 0
                Assert.Contains(shown, d => d.StartsWith("FormCampaignStart"));
                Assert.Contains(shown, d => d.StartsWith("FormLimitations")); // the Free edition's daily quota
                Assert.DoesNotContain(shown, d => d.StartsWith("I_MessageBox")); // both bodies hold the unsubscribe link
                string[] mails = Received(2);
                Assert.Equal(2, mails.Length);
                // Which two addresses receive mail is not fixed, so the recipients are found from
                // the To lines; exactly two of the three must match.
                string[] to = new[] { "ann@j24.test", "bob@j24.test", "cy@j24.test" }.Where(e => mails.Any(m => m.Contains("\nTo: " + e))).ToArray();
                Assert.Equal(2, to.Length);
                foreach (string email in to)
                    AssertMessageFor(mails.Single(m => m.Contains("\nTo: " + email)), email);
                Assert.Equal(2, Sent(campaign, "F"));
                // A real send stamps the campaign's last-run time.
                Assert.NotEqual(DBNull.Value, Scalar("SELECT Camp_DateLastRun FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));

                Send(campaign, DialogResult.Yes);
                // The maildir keeps the two earlier messages, so the test message makes three.
                mails = Received(3);
                Assert.Equal(3, mails.Length);
                AssertMessageFor(mails.Single(m => m.Contains("\nTo: tester@campaign.test")), "ann@j24.test"); // the first recipient's values
                // The test send is recorded once, as type T.
                Assert.Equal(1, Sent(campaign, "T"));
            });
        }

        [Fact]
        public void TheFreeEditionsAdGoesInsideTheBodyWhenTheHtmlTagHasAttributes()
        {
            // The ad goes just before </body> even though <html> carries a lang attribute, so "Hi
            // " and "AD" sit together inside the body.
            Assert.Equal("<html lang=\"en\"><body>Hi AD</body></html>", C_HtmlAd.InsertAdToHtml("<html lang=\"en\"><body>Hi </body></html>", "AD"));
        }

        [Fact]
        public void TheFreeDailyQuotaNarrowsThenRefusesASend()
        {
            _program.Ui(() =>
            {
                StartSmtp();
                string campaign = CreateCampaign("J24 quota", NewList("J24 quota", "ann@quota.test", "bob@quota.test"));
                // Today's final sends made up to one short of the Free edition's 250 a day.
                string series = Guid.NewGuid().ToString("N");
                // Today's real sends are counted from midnight across all campaigns, because the
                // quota covers the whole database.
                int today = Count("SELECT COUNT(*) FROM Table_SentMessage WHERE SentM_SentType = 'F' AND SentM_Time >= @p0", DateTime.Today);
                // Filler rows bring the total to one below the daily maximum: with 10 already sent
                // and a maximum of M, M − 11 rows are added. All of them share one series GUID, so
                // the finally block can remove them together.
                for (int i = today; i < C_Data.C_Limitations.MaxEmailsPerDay - 1; i++)
                    Scalar("INSERT INTO Table_SentMessage (SentM_Guid, SentM_SeriesGuid, SentM_SentType, SentM_Time) VALUES (@p0, @p1, 'F', @p2)",
                        Guid.NewGuid().ToString("N"), series, DateTime.Now);
                try
                {
                    // One slot remains, so only one of the two addresses receives mail, giving one
                    // message and one F record.
                    Send(campaign, DialogResult.OK);
                    Assert.Single(Received(1));
                    Assert.Equal(1, Sent(campaign, "F"));

                    // With the quota used up, the send ends on the limitations dialog.
                    var shown = Send(campaign, DialogResult.OK);
                    Assert.Equal("FormLimitations", shown.Last().Split(':')[0]);
                    // The pause gives a late message time to arrive before the count is checked
                    // again.
                    Pump(500);
                    Assert.Single(Received(1));
                    Assert.Equal(1, Sent(campaign, "F"));
                }
                finally
                {
                    // Removes the fillers so that later tests start below the quota; the one real
                    // send record stays.
                    Scalar("DELETE FROM Table_SentMessage WHERE SentM_SeriesGuid = @p0", series);
                }
            });
        }

        // ---- scheduling mode -----------------------------------------------------------------

        static object SchedulingEnabled() =>
            Scalar("SELECT Pc_SchedulingEnabled FROM Table_Computer WHERE Pc_ComputerGuid = @p0", C_Functions.GetUserValueString("ComputerGuid", null));

        [Fact]
        public void SchedulingModeFromTheTileAndBackFromTheTrayMenu()
        {
            _program.Ui(() =>
            {
                FormMain main = Program.FormMain;
                // The scheduler tile asks one question, and Yes switches the main form into
                // scheduling mode.
                var asked = Dialogs.Answer(() => Handler(main, "c_MetroButtonScheduler_Click"), Dialogs.Press(DialogResult.Yes));
                try
                {
                    Assert.Single(asked);
                    Assert.True(main.SchedulingMode);
                    Assert.False(main.Visible);
                    // The computer's row holds a time while scheduling is enabled.
                    Assert.IsType<DateTime>(SchedulingEnabled());
                    // The scheduled-tasks list is shown while the main form is hidden.
                    Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is FormScheduledTasks && f.Visible);
                    // The tray icon that carries the menu (Windows shows no NotifyIcon without an Icon).
                    var tray = (NotifyIcon)typeof(FormMain).GetField("notifyIconEma", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    // The private tray icon must be visible and must have an icon.
                    Assert.True(tray.Visible && tray.Icon != null);

                    // Tray menu: hide the task list, then back to normal mode.
                    Handler(main, "showHideScheduledCampaignsToolStripMenuItem_Click");
                    // The tray command hides the task list.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FormScheduledTasks && f.Visible);
                }
                finally
                {
                    // Normal mode is restored even when an assertion fails, so later tests find
                    // the main form visible.
                    Handler(main, "setToNormalModeToolStripMenuItem_Click");
                }
                Assert.False(main.SchedulingMode);
                Assert.True(main.Visible);
                // Leaving scheduling mode clears the enabled time.
                Assert.Equal(DBNull.Value, SchedulingEnabled());
            });
        }

        [Fact]
        public void TheSchedulerPcSendsACampaignWhenItIsDue()
        {
            _program.Ui(() =>
            {
                StartSmtp();
                string campaign = CreateCampaign("J45 campaign", NewList("J45", "ann@j45.test"));
                // The send time as the scheduler dialog stores it, a few seconds ahead.
                Scalar("UPDATE Table_Campaign SET Camp_DateSchedule = @p0 WHERE Camp_GUID = @p1", Program.DataModul.GetServerTime().AddSeconds(4), campaign);
                // Another scheduler PC, enabled later but silent for ten minutes (over two 3-minute
                // polls): it is not elected, this PC runs the task.
                string stale = Guid.NewGuid().ToString("N");
                // Pc_Guid and Pc_ComputerGuid share one new GUID, which the finally block uses to
                // delete the row.
                Scalar("INSERT INTO Table_Computer (Pc_Guid, Pc_ComputerGuid, Pc_SchedulingEnabled, Pc_CheckInterval, Pc_LastTimeCheck) VALUES (@p0, @p0, @p1, 180, @p2)",
                    stale, Program.DataModul.GetServerTime().AddMinutes(1), Program.DataModul.GetServerTime().AddMinutes(-10));
                FormMain main = Program.FormMain;
                // Switching to scheduling mode starts the scheduler on this computer.
                Dialogs.Answer(() => Handler(main, "c_MetroButtonScheduler_Click"), Dialogs.Press(DialogResult.Yes));
                try
                {
                    // The scheduler is expected to hold exactly one item, this campaign.
                    Assert.Equal("J45 campaign", Assert.Single(main.c_EmaScheduler.ScheduledItems.Values).CampaignName);
                    // Received waits up to about ten seconds, which covers the four-second delay
                    // before the send time.
                    Assert.Single(Received(1));
                    Assert.Equal(1, Sent(campaign, "F"));
                    // The last-run time may be stamped after the message arrives, so it is polled
                    // for up to 50 rounds of 100 ms.
                    for (int i = 0; i < 50 && Scalar("SELECT Camp_DateLastRun FROM Table_Campaign WHERE Camp_GUID = @p0", campaign) == DBNull.Value; i++)
                        Pump(100);
                    Assert.NotEqual(DBNull.Value, Scalar("SELECT Camp_DateLastRun FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));
                }
                finally
                {
                    // Normal mode is restored and the extra computer row removed, whatever the
                    // outcome.
                    Handler(main, "setToNormalModeToolStripMenuItem_Click");
                    Scalar("DELETE FROM Table_Computer WHERE Pc_Guid = @p0", stale);
                }
            });
        }
    }
}
