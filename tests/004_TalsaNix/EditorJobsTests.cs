/*
 * Drives the campaign message editor on the program's UI thread and checks what it stores. It goes
 * through the editor's buttons, its private handlers and methods, and the child dialogs. Each test
 * runs inside _program.Ui and gets a fresh campaign from Edit. It then uses the helpers imported
 * from CampaignJobsTests and answers every modal window through Dialogs.Answer, so the clicks
 * return instead of blocking. The "Program" collection shares one started program and one database
 * across all these tests, so each test uses its own campaign name and address. Tests that do not
 * save end with Leave.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static TalsaNix.Tests.CampaignJobsTests;

namespace TalsaNix.Tests
{
    // Jobs of the campaign message editor (FormCampaignEdit), run through its buttons and
    // dialogs on the stand-ins. Every test leaves the editor with Cancel, so no question stays open.
    [Collection("Program")]
    public class EditorJobsTests
    {
        /// <summary>
        /// The one program instance shared by the collection; its Ui method runs a delegate on the
        /// program's UI thread and waits for it.
        /// </summary>
        readonly ProgramFixture _program;

        /// <summary>
        /// xUnit passes in the collection's fixture, the same instance for every test class in
        /// "Program".
        /// </summary>
        public EditorJobsTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>A new campaign, opened again in the editor, the plain-text tab selected.</summary>
        static FormCampaignEdit Edit(string name, out string campaign)
        {
            campaign = CreateCampaign(name, NewList(name, "ann@" + name.Replace(" ", "") + ".test"));
            FormCampaign form = OpenCampaigns();
            Select(form, campaign);
            // Edit opens the editor, and the editor is then the topmost form read through Top.
            Click(form, "buttonEdit");
            var edit = (FormCampaignEdit)Top;
            Field<TabControl>(edit, "tabControlContent").SelectedTab = Field<TabPage>(edit, "tabPagePlainText");
            return edit;
        }

        /// <summary>Closes the editor without saving (what stays open, the next test's OpenCampaigns closes).</summary>
        static void Leave(FormCampaignEdit edit)
        {
            // Every window the close opens is answered No, so nothing typed in the test is written
            // to the database.
            Dialogs.Answer(() => I_FormUtils.CloseForm(edit), Dialogs.Press(DialogResult.No));
        }

        static string Text(FormCampaignEdit edit, string box) => Field<TextBox>(edit, box).Text;

        static string Camp(string column, string campaign) =>
            Convert.ToString(Scalar("SELECT " + column + " FROM Table_Campaign WHERE Camp_GUID = @p0", campaign));

        [Fact]
        public void TheTextBoxesEditTheMessageAndSaveStoresIt()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J25 campaign", out string campaign);
                // Typed where a user sees the boxes: the settings tab, then the editor tab.
                var tabs = Field<TabControl>(edit, "tabControlCampaig");
                tabs.SelectedTab = Field<TabPage>(edit, "tabPageEmailSetting");
                // DoEvents processes the messages from the tab change before the box on that page
                // is written.
                Application.DoEvents();
                Field<TextBox>(edit, "textBoxSubject").Text = "Typed subject";
                tabs.SelectedTab = Field<TabPage>(edit, "tabPageEmailEditor");
                Application.DoEvents();
                Field<TextBox>(edit, "textBoxPlainText").Text = "Typed body";
                Click(edit, "buttonSave");
                // Save closes the editor, so the campaigns window is on top again before the
                // stored row is read.
                Assert.IsType<FormCampaign>(Top);
                Assert.Equal("Typed subject", Camp("Camp_Subject", campaign));
                Assert.Equal("Typed body", Camp("Camp_BodyText", campaign));
            });
        }

        [Fact]
        public void TheSavedCampaignReopensAsWrittenThreeTimes()
        {
            _program.Ui(() =>
            {
                const string html = "<html><head><title>News</title></head><body><p>Dear [[Address_Name]], our news.</p></body></html>";
                var edit = Edit("J25 reopened", out string campaign);
                AttachList(edit, NewList("J25 second", "bob@j25.test"));
                // Typed where a user types them: the Number box and the HTML source.
                Field<TabControl>(edit, "tabControlCampaig").SelectedTab = Field<TabPage>(edit, "tabPageEmailSetting");
                Application.DoEvents();
                Field<TextBox>(edit, "textBoxNumber").Text = "A-12";
                Field<TabControl>(edit, "tabControlCampaig").SelectedTab = Field<TabPage>(edit, "tabPageEmailEditor");
                Field<TabControl>(edit, "tabControlContent").SelectedTab = Field<TabPage>(edit, "tabPageHtmlSource");
                Application.DoEvents();
                Field<TextBox>(edit, "textBoxHtmlSource").Text = html;
                // Each round stores the message, reads the stored bytes back as UTF-8 MIME, and
                // reopens the campaign. The HTML must come back unchanged in both the database and
                // the editor, with trailing whitespace ignored.
                for (int i = 0; i < 3; i++)
                {
                    // Save & Close: both lists attached, so it validates and closes.
                    Click(edit, "buttonSave");
                    Assert.IsType<FormCampaign>(Top);
                    var stored = new EasyEmailClassLibrary.C_Mime((byte[])Scalar("SELECT Camp_Mime FROM Table_Campaign WHERE Camp_GUID = @p0", campaign), System.Text.Encoding.UTF8);
                    Assert.Equal(html, stored.BodyHtml.TrimEnd());
                    Select(OpenCampaigns(), campaign);
                    Click(Top, "buttonEdit");
                    // The reopened editor is a new form, and the next round saves and reopens this
                    // one.
                    edit = (FormCampaignEdit)Top;
                    Assert.Equal(html, Field<SoldeDex.C_EmailEditor>(edit, "c_EmailEditor").DocumentHtml.TrimEnd());
                }
                Assert.Equal("A-12", Camp("Camp_Number", campaign));
                // The names are sorted before comparing, so the order of the items in the list box
                // does not matter.
                Assert.Equal(new[] { "J25 reopened", "J25 second" }, Field<ListBox>(edit, "listBoxSubscribeList").Items.Cast<DataRowView>().Select(r => r["SubsL_Name"].ToString()).OrderBy(n => n));
                // Leave closes the editor opened by the last round.
                Leave(edit);
            });
        }

        [Fact]
        public void AListIsAttachedAndDetached()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J26 campaign", out string campaign);
                var attached = Field<ListBox>(edit, "listBoxSubscribeList");
                // The list box's Text is its selected item, here the list that CreateCampaign
                // bound to the campaign.
                Assert.Equal("J26 campaign", attached.Text);
                AttachList(edit, NewList("J26 second", "bob@j26.test"));
                Assert.Equal(2, attached.Items.Count);
                Click(edit, "buttonRemoveSubscribeList");
                Assert.Equal(1, attached.Items.Count);
                Click(edit, "buttonSave");
                // Only the one remaining list binding is stored for the campaign after Save.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_SubscriberListBind WHERE SubsLB_Campaign_GUID = @p0", campaign));
            });
        }

        [Fact]
        public void NewMessageEmptyOrFromASavedTemplate()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J28 campaign", out string campaign);
                // Save as template, named in the name dialog.
                Dialogs.Answer(() => Handler(edit, "toolStripMenuItemSaveAsTemplate_Click"), f =>
                {
                    ((FormTemplateName)f).textBoxTemplateName.Text = "J28 template";
                    return DialogResult.OK;
                });
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Template WHERE Eml_Name = @p0", "J28 template"));

                // New message: empty, confirmed.
                Dialogs.Answer(() => Click(edit, "buttonNewEmail"), f =>
                {
                    if (f is FormNewEmail) Handler(f, "buttonEmpty_Click");
                    return f is FormNewEmail ? DialogResult.OK : DialogResult.Yes;
                });
                var row = (DataRowView)edit.BindingSourceCampaign.Current;
                // After an empty new message the subject in the bound row is DBNull, not an empty
                // string.
                Assert.Equal(DBNull.Value, row["Camp_Subject"]);
                Assert.Equal("", Text(edit, "textBoxPlainText"));

                // From the template: chosen in the template list, overwrite confirmed.
                Dialogs.Answer(() => Click(edit, "buttonTemplate"), f =>
                {
                    if (f is FormEmailTemplate)
                    {
                        // The template window picks its row from FormMain's template binding
                        // source, so the position is moved there. FindIndex gives -1 if the name
                        // is missing.
                        var bs = Program.FormMain.bindingSourceTemplates;
                        bs.Position = bs.List.Cast<DataRowView>().ToList().FindIndex(r => r["Eml_Name"].ToString() == "J28 template");
                        return DialogResult.OK;
                    }
                    return DialogResult.Yes;
                });
                // The template was saved from this campaign's message, so its "Hello" text comes
                // back after the message was emptied.
                Assert.Contains("Hello", row["Camp_BodyText"].ToString());
                Leave(edit);
            });
        }

        [Fact]
        public void TheMessageIsExportedAsEmlAndHtmlAndImportedBack()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J30 campaign", out string campaign);
                // The folder lies under the fixture's Root, which the fixture deletes on Dispose.
                string dir = Directory.CreateDirectory(Path.Combine(_program.Root, "j30")).FullName;
                string eml = Path.Combine(dir, "message.eml"), html = Path.Combine(dir, "message.html");
                Invoke(edit, "ExportToEmlFile", eml, false);
                Invoke(edit, "ExportToHtmlFile", html);
                // "Subject of J30 campaign" is the subject the new campaign was created with.
                Assert.Contains("Subject: Subject of J30 campaign", File.ReadAllText(eml));
                Assert.True(File.Exists(html));

                var row = (DataRowView)edit.BindingSourceCampaign.Current;
                // The subject and the text are changed first, so the assertions below can only
                // pass if LoadFromMime wrote them back.
                row["Camp_Subject"] = "Other";
                Field<TextBox>(edit, "textBoxPlainText").Text = "";
                Invoke(edit, "LoadFromMime", true, File.ReadAllBytes(eml));
                Assert.Equal("Subject of J30 campaign", row["Camp_Subject"]);
                Assert.Contains("Hello", Text(edit, "textBoxPlainText"));
                Leave(edit);
            });
        }

        static void Invoke(object o, string method, params object[] args)
        {
            try
            {
                // GetMethod returns null for a name with no match, and the call then throws
                // NullReferenceException; an overloaded name makes GetMethod throw.
                o.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(o, args);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // The inner exception is rethrown so the test reports the editor's own error, not
                // the reflection wrapper.
                throw e.InnerException;
            }
            // Messages the call queued are processed before the test reads the controls.
            Application.DoEvents();
        }

        [Fact]
        public void ADataFieldAndTheUnsubscribeLinkAreInsertedAtTheCursor()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J31 campaign", out string campaign);
                var text = Field<TextBox>(edit, "textBoxPlainText");
                // The box is emptied first, so after the insert it must hold exactly the inserted
                // script text.
                text.Text = "";
                string inserted = null;
                Dialogs.Answer(() => Handler(edit, "insertFieldToolStripMenuItem_Click"), f =>
                {
                    var list = ((FormCampaignInsertField)f).listBoxDataField;
                    // With no data fields the dialog is cancelled, and `inserted` stays null,
                    // which fails the next assertion.
                    if (list.Items.Count == 0)
                        return DialogResult.Cancel;
                    list.SelectedIndex = 0;
                    inserted = ((KeyValuePair<string, FormCampaignInsertField.C_FieldData>)list.SelectedItem).Value.ScriptText;
                    return DialogResult.OK;
                });
                Assert.False(string.IsNullOrEmpty(inserted));
                Assert.Equal(inserted, text.Text);

                text.Text = "";
                Dialogs.Answer(() => Handler(edit, "insertLinkForUnsubscribeToolStripMenuItem_Click"), Dialogs.Press(DialogResult.OK));
                Assert.EndsWith("\">Unsubscribe</a>", text.Text); // the default link text is the word
                Leave(edit);
            });
        }

        [Fact]
        public void AStoredSnippetIsInserted()
        {
            _program.Ui(() =>
            {
                // A snippet stored as the snippet settings (FormScriptSetting) store it.
                Scalar("INSERT INTO Table_Setting (Set_GUID, Set_GroupName, Set_Name, Set_Value, Set_DataType) VALUES (@p0, 'Script', 'J32 share', @p1, 'System.String')",
                    Guid.NewGuid().ToString("N"), "<a href=\"http://share.test/\">Share</a>");
                var edit = Edit("J32 campaign", out string campaign);
                var text = Field<TextBox>(edit, "textBoxPlainText");
                text.Text = "";
                object chosen = null;
                Dialogs.Answer(() => Click(edit, "buttonFacebook"), f =>
                {
                    // The selection is read, not changed. The assertion below relies on the new
                    // snippet being the combo's selection when the dialog opens.
                    chosen = ((FormScriptInsert)f).comboBoxScript.SelectedValue;
                    return DialogResult.OK;
                });
                Assert.NotNull(chosen);
                Assert.Equal("<a href=\"http://share.test/\">Share</a>", text.Text);
                Leave(edit);
            });
        }

        [Fact]
        public void AnImageGoesIntoTheHtmlAndItsTextIntoThePlainText()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J34 campaign", out string campaign);
                string image = Path.Combine(_program.Root, "j34.png");
                // A 4×4 PNG written to disk is enough for the insert-image dialog's path box.
                using (var bitmap = new System.Drawing.Bitmap(4, 4))
                    bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
                var editor = Field<SoldeDex.C_EmailEditor>(edit, "c_EmailEditor");
                // The second paragraph has a double space, to check how runs of whitespace are
                // carried into the plain text.
                editor.BodyHtml = "<html><body><p>Shop news</p><p>Spring  sale</p></body></html>";
                Dialogs.Answer(() => Click(edit, "buttonInsertImage"), f =>
                {
                    ((FormInsertImage)f).textBoxPath.Text = image;
                    return DialogResult.OK;
                });
                Assert.Contains("<img", editor.BodyHtml, StringComparison.OrdinalIgnoreCase);

                Dialogs.Answer(() => Click(edit, "buttonTextFromHtml"), Dialogs.Press(DialogResult.Yes));
                // Lines are split on '\n' with any '\r' trimmed. Exactly two lines are expected,
                // so the image yields no line and "Spring  sale" collapses to one space.
                Assert.Equal(new[] { "Shop news", "Spring sale" }, Text(edit, "textBoxPlainText").Split('\n').Select(line => line.TrimEnd('\r'))); // one line a paragraph
                Leave(edit);
            });
        }

        [Fact]
        public void AnAttachmentIsRemovedFromTheMessage()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J36 campaign", out string campaign);
                string file = Path.Combine(_program.Root, "j36.txt");
                File.WriteAllText(file, "attached");
                var panel = Field<EasyEmailClassLibrary.C_AttachmentsPanel>(edit, "c_AttachmentsPanel");
                // A file attachment is added directly to the panel, so there is exactly one before
                // the delete.
                panel.AddFromAttachment(new System.Net.Mail.Attachment(file), true);
                Assert.Single(panel.Attachments);
                // No attachment selected: the question whether to remove all is answered Yes.
                Dialogs.Answer(() => Click(edit, "buttonDeleteAttachment"), Dialogs.Press(DialogResult.Yes));
                Assert.Empty(panel.Attachments);
                Leave(edit);
            });
        }

        [Fact]
        public void ThePreviewShowsTheMessageAsARecipientGetsIt()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J37 campaign", out string campaign);
                var tabs = Field<TabControl>(edit, "tabControlCampaig");
                // The preview tab is filled from the campaign when it is shown, which DoEvents
                // lets happen before the labels are read.
                tabs.SelectedTab = Field<TabPage>(edit, "tabPagePreview");
                Application.DoEvents();
                Assert.Equal("Subject of J37 campaign", Field<Label>(edit, "labelSubjectPreview").Text);
                Assert.Contains("Hello", Field<TextBox>(edit, "textBoxPlainTextPreview").Text);

                Click(edit, "buttonPreview");
                var recipients = (FormCampaignAddressPrev)Top;
                // The grid is searched through nested controls, since it may sit inside a
                // container of the recipients window.
                var grid = recipients.Controls.Find("dataGridViewSubscriber", true).OfType<DataGridView>().Single();
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == "ann@J37campaign.test"));
                Assert.Equal("1", Field<Label>(recipients, "labelSubscriberCount").Text);
                I_FormUtils.CloseActualForm();

                // The recipient filter (Email Setting tab) on the e-mail field leaves no one.
                var row = (ZalnoLin.C_FilterBoxRow)Field<ZalnoLin.C_FilterPanel>(edit, "c_FilterPanelEmail").Controls[0];
                row.comboBoxFields.SelectedIndex = row.comboBoxFields.Items.Cast<KeyValuePair<string, string>>().ToList().FindIndex(i => i.Value == "Subs_Email");
                row.comboBoxCondition.SelectedValue = "{0} LIKE '%{1}%'";
                row.textBoxValue.Text = "bob@";
                Click(edit, "buttonPreview");
                // The recipients window opened by the second preview is again the topmost form.
                Assert.Equal("0", Field<Label>(Top, "labelSubscriberCount").Text);
                I_FormUtils.CloseActualForm();
                Leave(edit);
            });
        }

        [Fact]
        public void TheSpamTestShowsTheCheckersScoreHigherForASpammyMessage()
        {
            _program.Ui(() =>
            {
                // Debian's spamassassin (CI installs it), put where the program looks for its checker.
                string checker = Path.Combine(Application.StartupPath, "SpamAssassin", "spamassassin.exe");
                Directory.CreateDirectory(Path.GetDirectoryName(checker));
                // PATH is split on ':', the Unix separator, and First throws if no directory holds
                // spamassassin.
                string installed = Environment.GetEnvironmentVariable("PATH").Split(':').Select(d => Path.Combine(d, "spamassassin")).First(File.Exists);
                // A symbolic link is made at the path the program checks, replacing any earlier
                // link, and the test waits for ln to finish.
                System.Diagnostics.Process.Start("ln", "-sf \"" + installed + "\" \"" + checker + "\"").WaitForExit();
                var edit = Edit("J39 campaign", out string campaign);
                // The resource text is escaped, then its escaped "{0}" is swapped for a group
                // capturing a signed number with dots or commas. That group is the score the
                // message window shows.
                var scoreLine = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(Properties.Resources.AntispamScore).Replace(@"\{0}", @"(-?[0-9.,]+)"));
                // Sets the subject and text, runs the spam check, and reads the label of whichever
                // window it opens. If no window appeared, shown stays null and the match fails
                // with that message.
                decimal Score(string subject, string text)
                {
                    Field<TextBox>(edit, "textBoxSubject").Text = subject;
                    Field<TextBox>(edit, "textBoxPlainText").Text = text;
                    string shown = null;
                    Dialogs.Answer(() => Click(edit, "buttonSpamControl"), f =>
                    {
                        shown = f.Controls.Find("labelMessage", true).Single().Text;
                        return DialogResult.OK;
                    });
                    var score = scoreLine.Match(shown ?? "");
                    Assert.True(score.Success, shown);
                    // A comma is turned into a dot and parsed with the invariant culture, so "5,3"
                    // and "5.3" both read as 5.3.
                    return decimal.Parse(score.Groups[1].Value.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                }
                decimal plain = Score("Our news", "Hello, here is our news of the month.");
                decimal spammy = Score("FREE MONEY!!! Act now, you WON", "You have been selected to receive $1,000,000 USD. 100% FREE, no risk!\r\n"
                    + "Buy cheap viagra online, no prescription needed. Lowest price guaranteed!!!\r\nLose weight fast.");
                // The spammy message must score more than three points above the plain one, and
                // both scores go into the failure message.
                Assert.True(spammy > plain + 3, plain + " / " + spammy);
                Leave(edit);
            });
        }

        [Fact]
        public void TheSendTimeIsScheduledAndCleared()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J40 campaign", out string campaign);
                Field<TextBox>(edit, "textBoxPlainText").Text = "Hello {Unsubscribe}";
                DateTime when = DateTime.Now.AddDays(2);
                // FormScheduler gets the date two days ahead and OK. Any other window the
                // scheduler opens gets Yes.
                Dialogs.Answer(() => Click(edit, "buttonScheduler"), f =>
                {
                    if (f is FormScheduler s)
                        s.dateTimePickerDate.Value = when;
                    return f is FormScheduler ? DialogResult.OK : DialogResult.Yes;
                });
                var row = (DataRowView)edit.BindingSourceCampaign.Current;
                // Only the dates are compared, since the stored time of day may differ from the
                // picker's.
                Assert.Equal(when.Date, ((DateTime)row["Camp_DateSchedule"]).Date);
                Click(edit, "buttonSave");
                Assert.Equal(when.Date, ((DateTime)Scalar("SELECT Camp_DateSchedule FROM Table_Campaign WHERE Camp_GUID = @p0", campaign)).Date);
            });
        }

        [Fact]
        public void TrackingTagsAreAddedToLinksAndTextIsReplaced()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J41 campaign", out string campaign);
                var editor = Field<SoldeDex.C_EmailEditor>(edit, "c_EmailEditor");
                // The second link has a port and a fragment, to check that the tags go before the
                // fragment and the port is kept.
                editor.BodyHtml = "<html><body><p>See <a href=\"http://shop.test/page\">the shop</a> and <a href=\"http://shop.test:8080/sale#top\">the sale</a></p></body></html>";
                Dialogs.Answer(() => Click(edit, "buttonGoogleAnalytics"), f =>
                {
                    var ga = (FormGoogleAnalytics)f;
                    ga.textBoxCampaignSource.Text = "newsletter";
                    ga.textBoxCampaignName.Text = "j41";
                    return DialogResult.Yes;
                });
                Assert.Contains("http://shop.test/page?utm_source=newsletter", editor.BodyHtml);
                Assert.Contains("utm_campaign=j41", editor.BodyHtml);
                Assert.Contains("http://shop.test:8080/sale?utm_source=newsletter", editor.BodyHtml); // port and fragment stay
                Assert.Contains("#top\"", editor.BodyHtml);

                var text = Field<TextBox>(edit, "textBoxPlainText");
                text.Text = "See the shop for more";

                // The search window works on SearchedTextBox, so the plain-text box is set there
                // before Replace is clicked.
                edit.SearchedTextBox = text;
                Click(edit, "buttonReplace");
                // The search window stays open after Click returns, so it is found among the open
                // forms as the visible one rather than answered.
                var replace = Application.OpenForms.OfType<FormSearchReplace>().Single(f => f.Visible);
                replace.Controls.Find("textBoxFind", true).Single().Text = "more";
                replace.Controls.Find("textBoxReplace", true).Single().Text = "less";
                Handler(replace, "buttonReplaceAll_Click");
                Assert.Contains("for less", text.Text);
                replace.Close();
                Leave(edit);
            });
        }

        [Fact]
        public void TheDebugChordTurnsOnTheEditorsEventLog()
        {
            _program.Ui(() =>
            {
                var edit = Edit("J43 campaign", out string campaign);
                var editor = Field<SoldeDex.C_EmailEditor>(edit, "c_EmailEditor");
                var shown = Dialogs.Answer(() =>
                {
                    // The two key events form a chord, Ctrl+Alt+L then Ctrl+Alt+E, sent straight
                    // to the form's KeyDown handler.
                    Handler(edit, "FormCampaignEdit_KeyDown", new KeyEventArgs(Keys.L | Keys.Control | Keys.Alt));
                    Handler(edit, "FormCampaignEdit_KeyDown", new KeyEventArgs(Keys.E | Keys.Control | Keys.Alt));
                });
                Assert.True(editor.LogEvents);
                // With no answers given, Dialogs.Answer presses OK, and exactly one modal window
                // is expected during the chord.
                Assert.Single(shown);
                Leave(edit);
            });
        }
    }
}
