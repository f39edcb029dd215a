/*
 * Runs the address screen, the block list, the unsubscribed list and the incoming-data jobs
 * through the program's own forms, inside the ProgramFixture of the Program collection and on its
 * UI thread via Ui. Each test writes its rows straight to the program's database with
 * parameterised SQL and opens a screen from a main-window tile after Home has closed every screen.
 * It presses buttons found by their field names, then checks both the database and the counts the
 * screens show. Dialogs.Answer answers the windows a click opens and gives back one text per
 * window, beginning with the window's type name and a colon. Each test marks its data with its own
 * tag, such as J47 or j56.test, so that tests sharing one database don't see each other's rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    // Jobs of the address screen, the block list and the incoming data, run through the program's
    // screens on the stand-ins.
    [Collection("Program")]
    public class AddressJobsTests
    {
        readonly ProgramFixture _program;

        public AddressJobsTests(ProgramFixture program)
        {
            _program = program;
        }

        // ---- helpers -------------------------------------------------------------------------

        static object Scalar(string sql, params object[] values)
        {
            // The command is built on the program's own connection, so the tests read and write
            // exactly the data its screens use. Parameters are named p0, p1 and so on by position,
            // matching @p0, @p1 in the SQL.
            var command = C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.Add(C_DataModul.CreateDbParameter(Program.DataModul.DbConnection, "p" + i, values[i]));
            // ExecuteScalar also serves for inserts, deletes and CREATE TABLE. It returns the
            // first column of the first row, or null when there are no rows.
            return command.ExecuteScalar();
        }

        /// <summary>
        /// Convert accepts whatever numeric type the provider returns for COUNT.
        /// </summary>
        static int Count(string sql, params object[] values) => Convert.ToInt32(Scalar(sql, values));

        /// <summary>
        /// Reads a field of a form by name, public or not. A wrong name makes GetField return null,
        /// and the call then throws.
        /// </summary>
        static T Field<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);

        static void Click(object form, string button)
        {
            // The control is found by its field name and clicked in the way its type allows.
            object control = Field<object>(form, button);
            // Tool strip items and plain buttons have PerformClick; the metro tile instead gets
            // its protected OnClick called through reflection.
            if (control is ToolStripItem)
                ((ToolStripItem)control).PerformClick();
            else if (control is LanraLix.C_MetroButton) // a tile takes no focus, so PerformClick does nothing
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            else
                ((Button)control).PerformClick();
            // DoEvents runs the messages the click posted, so the screens have updated before the
            // test reads them.
            Application.DoEvents();
        }

        /// <summary>
        /// Fields other than the e-mail address live inside panelFields and are found there by
        /// control name, not as form fields.
        /// </summary>
        static TextBox Box(FormAddressEdit edit, string name) => (TextBox)Field<Panel>(edit, "panelFields").Controls[name];

        /// <summary>Picks the item of a key/value combo (filter panel) with the given value.</summary>
        static void Pick(ComboBox combo, string value)
        {
            // Combo items are key/value pairs, and the index of the first item whose Value matches
            // is selected. When nothing matches, FindIndex gives -1, which clears the selection.
            combo.SelectedIndex = combo.Items.Cast<KeyValuePair<string, string>>().ToList().FindIndex(i => i.Value == value);
        }

        /// <summary>Shows the screen's filter panel, sets its first row to "field LIKE %text%" and applies it.</summary>
        static void FilterLike(object form, string panel, string field, string text)
        {
            // The condition is picked by its template value, in which {0} takes the field and {1}
            // the text. So Subs_Email with bob gives Subs_Email LIKE '%bob%'.
            Click(form, "buttonFilterSet");
            var row = (ZalnoLin.C_FilterBoxRow)Field<ZalnoLin.C_FilterPanel>(form, panel).Controls[0];
            Pick(row.comboBoxFields, field);
            Pick(row.comboBoxCondition, "{0} LIKE '%{1}%'");
            row.textBoxValue.Text = text;
            Click(form, "buttonFilterApply");
        }

        /// <summary>The screen on top of the main window.</summary>
        static I_Form Top
        {
            get
            {
                // openFormsOrder holds the screens in the order they opened, so its last entry is
                // the top one; its OpenForm field holds the screen itself.
                object top = I_FormUtils.openFormsOrder[I_FormUtils.openFormsOrder.Count - 1];
                return (I_Form)top.GetType().GetField("OpenForm").GetValue(top);
            }
        }

        /// <summary>Closes every screen, back to the tiles.</summary>
        static void Home()
        {
            // Below the main window's top bar, step panel and licence panel a screen of the
            // window's first size has no room left for its grid; the user makes the window taller.
            Program.FormMain.ClientSize = new System.Drawing.Size(1016, 1350);
            // Each CloseActualForm call closes the top screen, so the loop empties the stack one
            // screen at a time.
            while (I_FormUtils.openFormsOrder.Count > 0)
                I_FormUtils.CloseActualForm();
            Application.DoEvents();
        }

        /// <summary>A new address list with the given addresses (first names a, b, c ...).</summary>
        static Guid NewList(string name, params string[] emails)
        {
            Guid list = Guid.NewGuid();
            // List and subscriber keys are stored as 32 hex digits without dashes (format N), the
            // same form the combos and the later queries use.
            Scalar("INSERT INTO Table_SubscriberList (SubsL_GUID, SubsL_Name) VALUES (@p0, @p1)", list.ToString("N"), name);
            for (int i = 0; i < emails.Length; i++)
            {
                string subscriber = Guid.NewGuid().ToString("N");
                // The i-th address gets first name a, b, c and so on, and a return count equal to
                // i, so four addresses have counts 0 to 3.
                Scalar("INSERT INTO Table_Subscriber (Subs_GUID, Subs_Email, Subs_FirstName, Subs_ReturnCount) VALUES (@p0, @p1, @p2, @p3)",
                    subscriber, emails[i], ((char)('a' + i)).ToString(), i);
                // The bind row makes the subscriber a member of the list; Members counts these
                // rows, not subscribers.
                Scalar("INSERT INTO Table_SubscriberBind (SubsB_Subscriber_GUID, SubsB_SubscriberList_GUID, SubsB_DateSubscribe) VALUES (@p0, @p1, @p2)",
                    subscriber, list.ToString("N"), DateTime.Now);
            }
            return list;
        }

        static int Members(Guid list) =>
            Count("SELECT COUNT(*) FROM Table_SubscriberBind WHERE SubsB_SubscriberList_GUID = @p0", list.ToString("N"));

        /// <summary>Opens the address screen from its tile and picks the list in its combo.</summary>
        static FormAddress OpenAddress(Guid list)
        {
            Home();
            Click(Program.FormMain, "c_MetroButtonAddressList");
            var form = (FormAddress)Top;
            // The combo's values are list keys in N form. DoEvents lets its change handler load
            // the grid before the test reads it.
            form.comboBoxSubscriberList.SelectedValue = list.ToString("N");
            Application.DoEvents();
            return form;
        }

        // ---- address screen ------------------------------------------------------------------

        [Fact]
        public void BrowseAndFilterSubscribersOfAList()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J47", "ann@j47.test", "bob@j47.test", "cid@j47.test");
                FormAddress form = OpenAddress(list);
                Assert.Equal("3", form.labelSubscriberCount.Text);

                // bob matches one address of the three, so the label drops to 1 and the first grid
                // row is that address.
                FilterLike(form, "c_FilterPanelSubscriber", "Subs_Email", "bob");
                Assert.Equal("1", form.labelSubscriberCount.Text);
                Assert.Equal("bob@j47.test", form.dataGridViewSubscriber.Rows[0].Cells["Subs_Email"].Value);
            });
        }

        /// <summary>Selects the grid row of the address (the grid shows the current list).</summary>
        static void SelectRow(DataGridView grid, string column, string value)
        {
            // The static Equals compares the boxed cell value with the text, so rows with null
            // cells simply don't match.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[column].Value, value));
            // Setting CurrentCell first and then selecting only that row makes the current row and
            // the selection point at the same address, whichever of the two a button reads.
            grid.CurrentCell = row.Cells[column];
            grid.ClearSelection();
            row.Selected = true;
            Application.DoEvents();
        }

        [Fact]
        public void AddEditAndCopyASubscriber()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J48", "ann@j48.test");
                FormAddress form = OpenAddress(list);

                // New opens the edit screen on top. Saving must close it and refresh the count on
                // the address screen.
                Click(form, "buttonNew");
                var edit = (FormAddressEdit)Top;
                Field<TextBox>(edit, "textBoxEmail").Text = "new@j48.test";
                Box(edit, "textBoxFirstName").Text = "Neo";
                Click(edit, "buttonSave");
                // Assert.Same shows that the edit screen closed and the same address screen is on
                // top again.
                Assert.Same(form, Top);
                Assert.Equal("2", form.labelSubscriberCount.Text);
                Assert.Equal("Neo", Scalar("SELECT Subs_FirstName FROM Table_Subscriber WHERE Subs_Email = @p0", "new@j48.test"));

                SelectRow(form.dataGridViewSubscriber, "Subs_Email", "ann@j48.test");
                Click(form, "buttonEdit");
                edit = (FormAddressEdit)Top;
                Assert.Equal("ann@j48.test", Field<TextBox>(edit, "textBoxEmail").Text);
                Box(edit, "textBoxCity").Text = "Brno";
                Click(edit, "buttonSave");
                Assert.Equal("Brno", Scalar("SELECT Subs_City FROM Table_Subscriber WHERE Subs_Email = @p0", "ann@j48.test"));

                SelectRow(form.dataGridViewSubscriber, "Subs_Email", "ann@j48.test");
                // Copy opens an edit screen with an empty address. After a new address is typed,
                // the saved copy keeps the city entered earlier.
                Click(form, "buttonCopy");
                edit = (FormAddressEdit)Top;
                Assert.Equal("", Field<TextBox>(edit, "textBoxEmail").Text);
                Field<TextBox>(edit, "textBoxEmail").Text = "copy@j48.test";
                Click(edit, "buttonSave");
                Assert.Equal("Brno", Scalar("SELECT Subs_City FROM Table_Subscriber WHERE Subs_Email = @p0", "copy@j48.test"));
                // ann, Neo's new address and the copy make three members.
                Assert.Equal(3, Members(list));
                Assert.Equal("3", form.labelSubscriberCount.Text);
            });
        }

        [Fact]
        public void DeleteSelectedSubscribersAndAllFiltered()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J49", "ann@j49.test", "bob@j49.test", "cid@j49.test", "dan@j49.test");
                FormAddress form = OpenAddress(list);
                SelectRow(form.dataGridViewSubscriber, "Subs_Email", "ann@j49.test");
                // The Yes press answers the delete confirmation. The asserts show that the
                // subscriber row goes as well as its bind.
                Dialogs.Answer(() => Click(form, "buttonDelete"), Dialogs.Press(DialogResult.Yes));
                Assert.Equal(3, Members(list));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Table_Subscriber WHERE Subs_Email = @p0", "ann@j49.test"));
                Assert.Equal("3", form.labelSubscriberCount.Text);
                // The grid shows the kept three, and Edit opens the one it shows as current.
                Assert.Equal(new[] { "bob@j49.test", "cid@j49.test", "dan@j49.test" },
                    form.dataGridViewSubscriber.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Subs_Email"].Value).OrderBy(e => e));
                // The current row is read after the refresh, and Edit must open exactly that
                // address.
                string current = (string)form.dataGridViewSubscriber.CurrentRow.Cells["Subs_Email"].Value;
                Click(form, "buttonEdit");
                var edit = (FormAddressEdit)Top;
                Assert.Equal(current, Field<TextBox>(edit, "textBoxEmail").Text);
                Click(edit, "buttonCancel");

                // Of bob, cid and dan, only bob contains a b, so deleting everything filtered asks
                // one question and leaves two members.
                FilterLike(form, "c_FilterPanelSubscriber", "Subs_Email", "b");
                var asked = Dialogs.Answer(() => Click(form, "deleteFilteredAddressesToolStripMenuItem"), Dialogs.Press(DialogResult.Yes));
                Assert.Single(asked);
                Assert.Equal(2, Members(list));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Table_Subscriber WHERE Subs_Email = @p0", "bob@j49.test"));
            });
        }

        [Fact]
        public void ManageAddressLists()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J50", "ann@j50.test", "bob@j50.test");
                FormAddress form = OpenAddress(list);
                // The list manager opens on top of the address screen, and each edit screen it
                // opens closes back to it.
                Click(form, "buttonEditSubscribeList");
                var lists = (FormAddressList)Top;

                Click(lists, "buttonNew");
                var edit = (FormAddressListEdit)Top;
                Field<TextBox>(edit, "textBoxName").Text = "J50 new";
                Click(edit, "buttonSave");
                Assert.Same(lists, Top);
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_SubscriberList WHERE SubsL_Name = @p0", "J50 new"));

                var grid = Field<DataGridView>(lists, "dataGridViewSubscriberList");
                SelectRow(grid, "ColListName", "J50");
                Click(lists, "buttonEdit");
                edit = (FormAddressListEdit)Top;
                Field<TextBox>(edit, "textBoxName").Text = "J50 renamed";
                Click(edit, "buttonSave");
                Assert.Equal("J50 renamed", Scalar("SELECT SubsL_Name FROM Table_SubscriberList WHERE SubsL_GUID = @p0", list.ToString("N")));

                SelectRow(grid, "ColListName", "J50 renamed");
                // Copy is answered with no explicit reply. The new list is named with the CopyText
                // resource, a space and the source list's name.
                Dialogs.Answer(() => Click(lists, "buttonCopy"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_SubscriberList WHERE SubsL_Name = @p0", Properties.Resources.CopyText + " J50 renamed"));

                SelectRow(grid, "ColListName", "J50 new");
                // The new, empty list is deleted after a Yes.
                Dialogs.Answer(() => Click(lists, "buttonDelete"), Dialogs.Press(DialogResult.Yes));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Table_SubscriberList WHERE SubsL_Name = @p0", "J50 new"));
            });
        }

        [Fact]
        public void ImportAddressesFromACsvFileAndFromADatabaseTable()
        {
            string file = System.IO.Path.Combine(_program.Root, "j51.csv");
            // The file is semicolon-separated with a header row. The quotes keep the semicolon
            // inside Bob; Jr., and no-address is no e-mail address, so two of the three records
            // join the existing member.
            System.IO.File.WriteAllText(file, "Email;FirstName;City\nann@j51.test;Ann;Brno\n\"bob@j51.test\";\"Bob; Jr.\";Praha\nno-address;X;Y\n");
            _program.Ui(() =>
            {
                Guid list = NewList("J51", "old@j51.test");
                FormAddress form = OpenAddress(list);
                Click(form, "buttonImport");
                var import = (FormImport)Top;
                Field<TextBox>(import, "textBoxFile").Text = file;
                Field<CheckBox>(import, "checkBoxHeader").Checked = true;
                // Load reads the file into the import screen; buttonImport does the import itself.
                Click(import, "buttonLoad");
                var shown = Dialogs.Answer(() => Click(import, "buttonImport"));
                // Exactly one message box appears, and only its type name is compared.
                Assert.Equal(new[] { "I_MessageBox: " }, shown.Select(t => t.Substring(0, t.IndexOf(':') + 2)));
                Assert.Same(form, Top);
                Assert.Equal(3, Members(list));
                Assert.Equal("Bob; Jr.", Scalar("SELECT Subs_FirstName FROM Table_Subscriber WHERE Subs_Email = @p0", "bob@j51.test"));
                Assert.Equal("Brno", Scalar("SELECT Subs_City FROM Table_Subscriber WHERE Subs_Email = @p0", "ann@j51.test"));
                Assert.Equal("3", form.labelSubscriberCount.Text);

                // From a table of a database on the program's server.
                Scalar("CREATE TABLE J51Source (Email nvarchar(100), City nvarchar(50))");
                // A plain table in the program's own database gives a second source for the same
                // import screen.
                Scalar("INSERT INTO J51Source (Email, City) VALUES (@p0, @p1)", "db@j51.test", "Wien");
                Click(form, "buttonImport");
                import = (FormImport)Top;
                Field<RadioButton>(import, "radioButtonDatabase").Checked = true;
                var picker = Field<C_MsSqlTable>(import, "c_MsSqlTable");
                // The picker's combos are set by item, choosing the program's database and the new
                // table.
                picker.comboBoxDatabase.SelectedItem = C_Data.DatabaseName;
                picker.comboBoxTableName.SelectedItem = "J51Source";
                Click(import, "buttonLoad");
                Dialogs.Answer(() => Click(import, "buttonImport"));
                // The single table row adds one member, making four.
                Assert.Equal(4, Members(list));
                Assert.Equal("Wien", Scalar("SELECT Subs_City FROM Table_Subscriber WHERE Subs_Email = @p0", "db@j51.test"));
            });
        }

        [Fact]
        public void ExportAddressesIsRefusedInTheFreeEdition()
        {
            _program.Ui(() =>
            {
                FormAddress form = OpenAddress(NewList("J53", "ann@j53.test"));
                var shown = Dialogs.Answer(() => Click(form, "exportToolStripMenuItem"));
                // Only the limitations form appears and the address screen stays on top, so
                // nothing was exported.
                Assert.Equal(new[] { "FormLimitations" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                Assert.Same(form, Top);
            });
        }

        [Fact]
        public void ViewAndResetReturnedAddresses()
        {
            _program.Ui(() =>
            {
                // Return counts 0, 1, 2, 3.
                Guid list = NewList("J54", "a@j54.test", "b@j54.test", "c@j54.test", "d@j54.test");
                FormAddress form = OpenAddress(list);
                Click(form, "returnedMessagesToolStripMenuItem");
                var returned = (FormAddressReturned)Top;
                // Numbers typed over the boxes' 0, as a user types them.
                Field<NumericUpDown>(returned, "numericUpDownStartCount").Text = "1";
                Application.DoEvents();
                // With the start count at 1 the label shows 2; the updates and deletes below show
                // that these are the addresses with counts 2 and 3.
                Assert.Equal("2", Field<Label>(returned, "labelCountValue").Text);

                Field<NumericUpDown>(returned, "numericUpDownNewValue").Text = "5";
                // The new value goes to those two only: d's count becomes 5, b keeps 1, and the
                // label still shows 2.
                Click(returned, "buttonSetValue");
                Assert.Equal("2", Field<Label>(returned, "labelCountValue").Text);
                Assert.Equal(5, Scalar("SELECT Subs_ReturnCount FROM Table_Subscriber WHERE Subs_Email = @p0", "d@j54.test"));
                Assert.Equal(1, Scalar("SELECT Subs_ReturnCount FROM Table_Subscriber WHERE Subs_Email = @p0", "b@j54.test"));

                // Deleting removes the two shown addresses, c and d, so a and b remain as members.
                Dialogs.Answer(() => Click(returned, "buttonDelete"), Dialogs.Press(DialogResult.Yes));
                Assert.Equal(2, Members(list));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Table_Subscriber WHERE Subs_Email = @p0", "c@j54.test"));
                Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Subscriber WHERE Subs_Email = @p0", "b@j54.test"));
            });
        }

        [Fact]
        public void MassChangeOfAFieldIsRefusedInTheFreeEdition()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J55", "ann@j55.test");
                FormAddress form = OpenAddress(list);
                var shown = Dialogs.Answer(() => Click(form, "massChangeOfFieldToolStripMenuItem"));
                Assert.Equal(new[] { "FormLimitations" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                Assert.Same(form, Top);
            });
        }

        /// <summary>A web server on this machine answering every request with the text given.</summary>
        sealed class WebServer : IDisposable
        {
            /// <summary>
            /// HttpListener needs a prefix with scheme, host, port and a trailing slash. The port
            /// comes from a probe listener that is stopped just before.
            /// </summary>
            readonly System.Net.HttpListener _listener = new System.Net.HttpListener();
            public readonly string Url;

            public WebServer(string text, string contentType)
            {
                var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
                probe.Start();
                Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                _listener.Prefixes.Add(Url);
                _listener.Start();
                new System.Threading.Thread(() =>
                {
                    try
                    {
                        // Every request gets the same body whatever its path. The loop ends when
                        // Dispose closes the listener and GetContext throws, and the catch ends
                        // the thread quietly.
                        while (true)
                        {
                            var context = _listener.GetContext();
                            byte[] body = System.Text.Encoding.UTF8.GetBytes(text);
                            context.Response.ContentType = contentType;
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose() => _listener.Close();
        }

        [Fact]
        public void ImportAddressesFoundOnAWebPage()
        {
            using (var web = new WebServer("<html><body>Write to <a href=\"mailto:sales@j52.test\">sales</a> or info@j52.test.</body></html>", "text/html; charset=utf-8"))
            {
                _program.Ui(() =>
                {
                    Guid list = NewList("J52", "old@j52.test");
                    FormAddress form = OpenAddress(list);
                    Click(form, "importWBToolStripMenuItem");
                    var browser = (FormIEBrowser)Top;
                    Field<TextBox>(browser, "textBoxURL").Text = web.Url;
                    // Refresh loads the local page into the browser screen before the addresses on
                    // it are gathered.
                    Click(browser, "buttonRefresh");
                    var shown = Dialogs.Answer(() => Click(browser, "buttonImportEmails"), f =>
                    {
                        var dlg = (FormImportWebDlg)f;
                        // Both the mailto target and the plain address in the text must be found.
                        // Blank lines are dropped, and the descending sort only fixes the order
                        // for the comparison.
                        Assert.Equal(new[] { "sales@j52.test", "info@j52.test" }, dlg.textBoxEmailAddress.Lines.Where(l => l != "").OrderByDescending(l => l));
                        Field<ComboBox>(dlg, "comboBoxSubscriberList").SelectedValue = list.ToString("N");
                        Click(dlg, "buttonImport");
                        return dlg.DialogResult;
                    });
                    Assert.Equal(new[] { "FormImportWebDlg" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                    Assert.Equal(3, Members(list));
                    // Cancel on the browser returns to the address screen, whose count now
                    // includes the two new members.
                    Click(browser, "buttonCancel");
                    Assert.Same(form, Top);
                    Assert.Equal("3", form.labelSubscriberCount.Text);
                });
            }
        }

        // ---- block list ----------------------------------------------------------------------

        static string Block(string address, bool domain)
        {
            string guid = Guid.NewGuid().ToString("N");
            // Block_Domain marks an entry as a whole domain rather than a single address.
            Scalar("INSERT INTO Table_BlockList (Block_GUID, Block_Address, Block_Domain) VALUES (@p0, @p1, @p2)", guid, address, domain);
            return guid;
        }

        static object BlockGuid(string address) => Scalar("SELECT Block_GUID FROM Table_BlockList WHERE Block_Address = @p0", address);

        static int Blocked(string address) => Count("SELECT COUNT(*) FROM Table_BlockList WHERE Block_Address = @p0", address);

        /// <summary>Opens the block list from its tile, filtered to the addresses holding the text.</summary>
        static FormBlockList OpenBlockList(string like)
        {
            Home();
            Click(Program.FormMain, "c_MetroButtonBlockList");
            var form = (FormBlockList)Top;
            // Filtering on the test's tag hides entries that other tests left in the shared
            // database.
            FilterLike(form, "c_FilterPanelBlock", "Block_Address", like);
            return form;
        }

        static string BlockCount(FormBlockList form) => Field<Label>(form, "labelCount").Text;

        [Fact]
        public void BrowseAndFilterTheBlockList()
        {
            _program.Ui(() =>
            {
                Block("one@j56.test", false);
                Block("two@j56.test", false);
                Block("j56.test", true);
                FormBlockList form = OpenBlockList("j56");
                Assert.Equal("3", BlockCount(form));
                // Index 1 leaves only the domain entry; index 2 below leaves only the two single
                // addresses.
                form.comboBoxBlockFilter.SelectedIndex = 1;
                Application.DoEvents();
                Assert.Equal("1", BlockCount(form));
                Assert.Equal("j56.test", form.dataGridViewBlockList.Rows[0].Cells["Block_Address"].Value);
                form.comboBoxBlockFilter.SelectedIndex = 2;
                Application.DoEvents();
                Assert.Equal("2", BlockCount(form));
            });
        }

        [Fact]
        public void AddAndEditABlockedAddressADomainIsRefusedInTheFreeEdition()
        {
            _program.Ui(() =>
            {
                // The two keys are kept to check that the adds that follow leave these rows
                // unchanged.
                string one = Block("one@j57.test", false), two = Block("two@j57.test", false);
                FormBlockList form = OpenBlockList("j57");
                Click(form, "buttonNew");
                var edit = (FormBlockListEdit)Top;
                Field<TextBox>(edit, "textBoxAddress").Text = "bad@j57.test";
                Click(edit, "buttonSave");
                Assert.Same(form, Top);
                Assert.Equal(1, Blocked("bad@j57.test"));
                Assert.Equal("3", BlockCount(form));

                Click(form, "buttonNew");
                edit = (FormBlockListEdit)Top;
                foreach (string address in new[] { "four@j57.test", "five@j57.test" })
                {
                    Field<TextBox>(edit, "textBoxAddress").Text = address;
                    // Save-and-add stores each address and keeps the same edit screen open for the
                    // next one.
                    Click(edit, "buttonSaveAndAdd");
                    Assert.Equal(1, Blocked(address));
                }
                Click(edit, "buttonCancel");
                // The same keys show that the existing rows were neither replaced nor rewritten.
                Assert.Equal(one, BlockGuid("one@j57.test"));
                Assert.Equal(two, BlockGuid("two@j57.test"));
                Assert.Equal("5", BlockCount(form));

                SelectRow(form.dataGridViewBlockList, "Block_Address", "bad@j57.test");
                Click(form, "buttonEdit");
                edit = (FormBlockListEdit)Top;
                // Editing changes the address of the same entry, so the old address no longer
                // appears.
                Field<TextBox>(edit, "textBoxAddress").Text = "worse@j57.test";
                Click(edit, "buttonSave");
                Assert.Equal(0, Blocked("bad@j57.test"));
                Assert.Equal(1, Blocked("worse@j57.test"));

                Click(form, "buttonNew");
                edit = (FormBlockListEdit)Top;
                // A bare domain is a domain entry, which the free edition refuses. The limitations
                // form shows, the edit screen stays open and nothing is stored.
                Field<TextBox>(edit, "textBoxAddress").Text = "j57.test";
                var shown = Dialogs.Answer(() => Click(edit, "buttonSave"));
                Assert.Equal(new[] { "FormLimitations" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                Assert.Same(edit, Top);
                Assert.Equal(0, Blocked("j57.test"));
                Click(edit, "buttonCancel");
                Assert.Same(form, Top);
            });
        }

        [Fact]
        public void DeleteABlockedEntry()
        {
            _program.Ui(() =>
            {
                Block("a@j58.test", false);
                Block("b@j58.test", false);
                FormBlockList form = OpenBlockList("j58");
                SelectRow(form.dataGridViewBlockList, "Block_Address", "b@j58.test");
                Dialogs.Answer(() => Click(form, "buttonDelete"), Dialogs.Press(DialogResult.Yes));
                Assert.Equal(0, Blocked("b@j58.test"));
                Assert.Equal(1, Blocked("a@j58.test"));
                Assert.Equal("1", BlockCount(form));
            });
        }

        [Fact]
        public void ImportIntoTheBlockList()
        {
            string file = System.IO.Path.Combine(_program.Root, "j59.txt");
            // The file has two addresses, a domain and a line that is no address, and x is already
            // blocked before the import.
            System.IO.File.WriteAllText(file, "x@j59.test\ny@j59.test\nj59.test\nnot an address\n");
            _program.Ui(() =>
            {
                Block("x@j59.test", false);
                FormBlockList form = OpenBlockList("j59");
                Click(form, "buttonImport");
                var import = (FormImport)Top;
                Field<TextBox>(import, "textBoxFile").Text = file;
                Click(import, "buttonLoad");
                var shown = Dialogs.Answer(() => Click(import, "buttonImport"));
                Assert.Single(shown);
                Assert.Same(form, Top);
                // y is added and x is still a single row, so importing an existing address does
                // not duplicate it.
                Assert.Equal(1, Blocked("y@j59.test"));
                Assert.Equal(1, Blocked("x@j59.test"));
                // Domains are left out in the free edition.
                Assert.Equal(0, Blocked("j59.test"));
                // x and y are the two entries shown under the j59 filter.
                Assert.Equal("2", BlockCount(form));
            });
        }

        [Fact]
        public void ExportOfTheBlockListIsRefusedInTheFreeEdition()
        {
            _program.Ui(() =>
            {
                // The j60 tag matches nothing, so the refusal does not depend on any rows
                // existing.
                FormBlockList form = OpenBlockList("j60");
                var shown = Dialogs.Answer(() => Click(form, "buttonExport"));
                Assert.Equal(new[] { "FormLimitations" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                Assert.Same(form, Top);
            });
        }

        [Fact]
        public void ViewAndDeleteUnsubscribedAddresses()
        {
            _program.Ui(() =>
            {
                Guid list = NewList("J61");
                // One unsubscription is tied to the J61 list; the next has no list at all.
                Scalar("INSERT INTO Table_Unsubscribe (Unsub_Guid, Unsub_Email, Unsub_SubsLGuid, Unsub_Date) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid().ToString("N"), "a@j61.test", list.ToString("N"), DateTime.Now);
                Scalar("INSERT INTO Table_Unsubscribe (Unsub_Guid, Unsub_Email, Unsub_Date) VALUES (@p0, @p1, @p2)", Guid.NewGuid().ToString("N"), "b@j61.test", DateTime.Now);
                FormBlockList blockList = OpenBlockList("j61");
                Click(blockList, "buttonUnsubscribed");
                var form = (FormUnsubscribed)Top;
                FilterLike(form, "c_FilterPanelUnsubscribe", "Unsub_Email", "j61");
                Assert.Equal("2", Field<Label>(form, "labelCount").Text);
                // Filtering on the list's name leaves only a, since b has no list.
                FilterLike(form, "c_FilterPanelUnsubscribe", "SubsL_Name", "J61"); // the list's column
                Assert.Equal("1", Field<Label>(form, "labelCount").Text);
                var grid = Field<DataGridView>(form, "dataGridViewUnsubscribe");
                SelectRow(grid, "Unsub_Email", "a@j61.test");
                Assert.Equal("J61", grid.CurrentRow.Cells["ColumnAdressList"].Value);

                Dialogs.Answer(() => Click(form, "buttonDelete"), Dialogs.Press(DialogResult.Yes));
                Assert.Equal(0, Count("SELECT COUNT(*) FROM Table_Unsubscribe WHERE Unsub_Email = @p0", "a@j61.test"));
                // After the delete the filter still applies, and nothing matches it.
                Assert.Equal("0", Field<Label>(form, "labelCount").Text);
            });
        }

        // ---- incoming data -------------------------------------------------------------------

        /// <summary>A command word for the list (Guid.Empty: for all lists).</summary>
        static void Word(string word, string command, Guid list) =>
            Scalar("INSERT INTO Table_Word (Word_GUID, Word_Word, Word_Command, Word_SubjectFormat, Word_SubscriberListGuid, Word_Unlocked) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                Guid.NewGuid().ToString("N"), word, command, word, list == Guid.Empty ? (object)DBNull.Value : list.ToString("N"), true);

        [Fact]
        public void ReadIncomingMailCountsBouncesAndRunsCommandWords()
        {
            // The current date in RFC 1123 form keeps the mails inside the date window the reader
            // uses.
            string date = "Date: " + DateTime.Now.ToString("r") + "\r\n";
            // The test gets a mail server of its own, holding one bounce and three command mails,
            // and disposes it when the test ends.
            using (var dovecot = new DovecotFixture())
            {
                string user = dovecot.AddUser(
                    "From: MAILER-DAEMON@j62.test\r\nTo: news@j62.test\r\nSubject: Undelivered Mail Returned to Sender\r\nMessage-ID: <b1@j62.test>\r\n" + date +
                    "MIME-Version: 1.0\r\nContent-Type: multipart/report; report-type=delivery-status; boundary=\"r1\"\r\n\r\n" +
                    "--r1\r\nContent-Type: text/plain\r\n\r\nYour message could not be delivered.\r\n" +
                    "--r1\r\nContent-Type: message/delivery-status\r\n\r\nReporting-MTA: dns; mx.j62.test\r\n\r\n" +
                    "Final-Recipient: rfc822; gone@j62.test\r\nAction: failed\r\nStatus: 5.1.1\r\n--r1--\r\n",
                    "From: leave@j62.test\r\nTo: news@j62.test\r\nSubject: J62OUT\r\nMessage-ID: <c1@j62.test>\r\n" + date + "\r\nPlease take me off.\r\n",
                    "From: quit@j62.test\r\nTo: news@j62.test\r\nSubject: J62ALL\r\nMessage-ID: <c2@j62.test>\r\n" + date + "\r\nNo more mail.\r\n",
                    "From: join@j62.test\r\nTo: news@j62.test\r\nSubject: J62IN\r\nMessage-ID: <c3@j62.test>\r\n" + date + "\r\nPlease add me.\r\n");
                _program.Ui(() =>
                {
                    Guid list = NewList("J62", "gone@j62.test", "leave@j62.test");
                    // J62OUT unsubscribes from J62, J62ALL from all lists (stored with a null list
                    // key), and J62IN subscribes to J62.
                    Word("J62OUT", "U", list);
                    Word("J62ALL", "U", Guid.Empty);
                    Word("J62IN", "S", list);
                    // An enabled IMAP account for the fixture user's INBOX; its password is stored
                    // encrypted with the program's AES helper.
                    Scalar("INSERT INTO Table_Pop (Pop_Guid, Pop_AccountName, Pop_Email, Pop_Server, Pop_LoginName, Pop_Password, Pop_Port, Pop_ServerType, Pop_Folder, Pop_Enabled) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", Guid.NewGuid().ToString("N"), "J62", "news@j62.test", "127.0.0.1", user,
                        SoldeDex.C_AesEncryption.Encrypt(DovecotFixture.Password), dovecot.ImapPort.ToString(), "IMAP", "INBOX", true);
                    Func<List<string>> read = () =>
                    {
                        Home();
                        // The reader dialog gets auto import switched off, so only mail is read,
                        // and is confirmed with OK. The info window that follows is closed with
                        // OK.
                        return Dialogs.Answer(() => Click(Program.FormMain, "c_MetroButtonIncomingData"), f =>
                        {
                            ((FormEmailReader)f).checkBoxAutoImport.Checked = false;
                            return DialogResult.OK;
                        }, Dialogs.Press(DialogResult.OK));
                    };
                    var shown = read();
                    Assert.Equal(new[] { "FormEmailReader", "FormEmailReaderInfo" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                    // The bounce raises gone's return count from the 0 that NewList gave it to 1.
                    Assert.Equal(1, Scalar("SELECT Subs_ReturnCount FROM Table_Subscriber WHERE Subs_Email = @p0", "gone@j62.test"));
                    for (int i = 0; i < 2; i++)
                    {
                        // A second read handles the command mails of the dialog's date window again: no row is added.
                        if (i == 1) read();
                        // leave gets one unsubscription row tied to J62.
                        Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Unsubscribe WHERE Unsub_Email = @p0 AND Unsub_SubsLGuid = @p1", "leave@j62.test", list.ToString("N")));
                        Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Unsubscribe WHERE Unsub_Email = @p0 AND Unsub_SubsLGuid IS NULL", "quit@j62.test"));
                        // Members stay at three: gone and leave keep their binds, and join is
                        // added.
                        Assert.Equal(3, Members(list));
                    }
                    // Deleting the account keeps it out of later incoming-data runs in the shared
                    // database; its mail server ends with this test.
                    Scalar("DELETE FROM Table_Pop WHERE Pop_AccountName = @p0", "J62");
                });
            }
        }

        [Fact]
        public void AutoImportOfUnsubscribeAndSubscribeRecordsFromAUrl()
        {
            Guid list = Guid.Empty;
            string gone = null;
            // The list and the subscriber's key are made first, because the served text needs that
            // key before the web server starts.
            _program.Ui(() =>
            {
                list = NewList("J63", "gone@j63.test");
                gone = (string)Scalar("SELECT Subs_GUID FROM Table_Subscriber WHERE Subs_Email = @p0", "gone@j63.test");
            });
            // Tab-separated records under a header row. The first unsubscribes by subscriber key,
            // and the second subscribes a new address with its first name given in the Data
            // column.
            string text = "RecordId\tAddressId\tWord\tDate\tData\n" +
                "j63-1\t" + gone + "\tJ63OUT\t\t\n" +
                "j63-2\tnew@j63.test\tJ63IN\t\tFirstName=New\n";
            using (var web = new WebServer(text, "text/plain; charset=utf-8"))
            {
                _program.Ui(() =>
                {
                    Word("J63OUT", "U", list);
                    Word("J63IN", "S", list);
                    // A txt import set reads list.txt from the local server using code page 65001,
                    // which is UTF-8.
                    Scalar("INSERT INTO Table_ImportSet (IMP_GUID, IMP_TYPE, IMP_URI, IMP_CODEPAGE, IMP_ERRORBREAK, IMP_Enabled) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                        Guid.NewGuid().ToString("N"), "txt", web.Url + "list.txt", 65001, false, true);
                    Home();
                    // The reader dialog, the import result and a closing question are answered OK,
                    // OK and No, in that order.
                    var shown = Dialogs.Answer(() => Click(Program.FormMain, "c_MetroButtonIncomingData"),
                        Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.No));
                    // The import set is deleted before the asserts, so a failing assert does not
                    // leave it behind for later runs.
                    Scalar("DELETE FROM Table_ImportSet WHERE IMP_URI = @p0", web.Url + "list.txt");
                    Assert.Equal(new[] { "FormEmailReader", "FormAutoImportResult", "I_MessageBox" }, shown.Select(t => t.Substring(0, t.IndexOf(':'))));
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Unsubscribe WHERE Unsub_Email = @p0 AND Unsub_SubsLGuid = @p1", "gone@j63.test", list.ToString("N")));
                    Assert.Equal(2, Members(list));
                    // Both record ids are kept as imported.
                    Assert.Equal(2, Count("SELECT COUNT(*) FROM Table_Imported WHERE SIM_GUID IN (@p0, @p1)", "j63-1", "j63-2"));
                });
            }
        }

        [Fact]
        public void AutoImportFromTheUnsubscribeWebService()
        {
            // A SOAP reply whose result holds the same tab-separated text. Escape makes that text
            // XML-safe so the envelope stays well formed.
            string soap = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetListResponse xmlns=\"http://tempuri.org/\"><GetListResult>" +
                System.Security.SecurityElement.Escape("RecordId\tAddressId\tWord\tDate\tData\nj63w-1\tweb@j63w.test\tJ63WOUT\t\t\n") +
                "</GetListResult></GetListResponse></s:Body></s:Envelope>";
            using (var service = new WebServer(soap, "text/xml; charset=utf-8"))
            {
                _program.Ui(() =>
                {
                    Guid list = NewList("J63W", "web@j63w.test");
                    Word("J63WOUT", "U", list);
                    // The service address is a user setting, pointed here at the local server.
                    C_Functions.SetUserValue("UrlWebServiceFile", service.Url);
                    Scalar("INSERT INTO Table_ImportSet (IMP_GUID, IMP_TYPE, IMP_Login, IMP_PASSWORD, IMP_CODEPAGE, IMP_ERRORBREAK, IMP_Enabled) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                        Guid.NewGuid().ToString("N"), "web", "acc@j63w.test", "pw", 65001, false, true);
                    Home();
                    var shown = Dialogs.Answer(() => Click(Program.FormMain, "c_MetroButtonIncomingData"),
                        Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.OK), Dialogs.Press(DialogResult.No));
                    Scalar("DELETE FROM Table_ImportSet WHERE IMP_Login = @p0", "acc@j63w.test");
                    Assert.Contains(shown, t => t.StartsWith("FormAutoImportResult"));
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Unsubscribe WHERE Unsub_Email = @p0 AND Unsub_SubsLGuid = @p1", "web@j63w.test", list.ToString("N")));
                    // The account's use of the service is kept (at most two accounts a day).
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM Table_Setting WHERE Set_GroupName = @p0 AND Set_Name = @p1", "AutoImportWebService", "acc@j63w.test"));
                });
            }
        }
    }
}
