using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    // The program's start on the SQL Server stand-in (Program.Main's steps, ProgramFixture)
    // and the main window's tiles.
    [Collection("Program")]
    public class StartTests
    {
        readonly ProgramFixture _program;

        public StartTests(ProgramFixture program)
        {
            _program = program;
        }

        static object Scalar(string sql)
        {
            return C_DataModul.CreateDbCommand(sql, Program.DataModul.DbConnection).ExecuteScalar();
        }

        // A click on the main window's button (its Click handlers run as the program joins them).
        static void Click(FormMain main, string button)
        {
            object control = typeof(FormMain).GetField(button, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        // A mouse click on a tile's text: the title label gets MouseDown (the tile opens its screen
        // there), and the label's Click of the mouse-up comes as the next message, handled when the
        // program next pumps messages (the Address List's first open does, while it saves the default list).
        static void ClickTileText(FormMain main, string tile)
        {
            var title = ((Control)typeof(FormMain).GetField(tile, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).Controls.Find("_labelTitle", true)[0];
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            title.BeginInvoke((Action)(() => onClick.Invoke(title, new object[] { EventArgs.Empty })));
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(title, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Application.DoEvents();
        }

        [Fact]
        public void StartCreatesTheDatabaseAndTheNextStartShowsTheBoundWindow()
        {
            _program.Ui(() =>
            {
                Assert.Equal(Program.AfterStartState.OK, Program.AfterStartStateActual);
                // The first start on the empty stand-in asked to create the database.
                Assert.Contains(_program.Dialogs, d => d.Contains(C_Data.DatabaseName));
                Assert.Equal(C_Database.VersionRequiredByClient.ToString(), Scalar("SELECT MAX(VerDB_VersionDB) FROM Table_VersionDB"));
                Assert.Equal("Admin", Scalar("SELECT User_Login FROM Table_User WHERE User_Admin = 1"));
                Assert.True(Program.Options.UserRights.IsAuthenticated);
                Assert.NotNull(Program.Options.SmtpOptions);

                Assert.Equal(Program.AfterStartState.OK, _program.Start());
                Assert.Equal(1, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM Table_User")));
                Assert.Equal("Admin", Program.FormMain.labelCurrentUser.Text);
                Assert.True(Program.FormMain.Visible);

                // The default string names the program's database, not master, which the first start
                // created it from; a detected string is stored without its password.
                Assert.Equal(C_Data.DatabaseName, new System.Data.SqlClient.SqlConnectionStringBuilder(C_Data.GetDefaultConnectionString()).InitialCatalog);
                C_Data.AutoDetectConnectionString(C_Data.ConnectionString);
                Assert.DoesNotContain("Password", C_Functions.GetUserValueString("ConnectionString", null), StringComparison.OrdinalIgnoreCase);
            });
        }

        [Fact]
        public void EachTileOpensItsScreenOnceByItsTextAndBackClosesIt()
        {
            _program.Ui(() =>
            {
                // As on a new database, no address list yet: the Address List screen makes the default one.
                Scalar("DELETE FROM Table_SubscriberListBind");
                Scalar("DELETE FROM Table_SubscriberBind");
                Scalar("DELETE FROM Table_SubscriberList");
                FormMain main = Program.FormMain;
                var tiles = new[]
                {
                    Tuple.Create("c_MetroButtonAddressList", typeof(FormAddress)),
                    Tuple.Create("c_MetroButtonCampaign", typeof(FormCampaign)),
                    Tuple.Create("c_MetroButtonBlockList", typeof(FormBlockList)),
                    Tuple.Create("c_MetroButtonStatistics", typeof(FormStatistics)),
                    Tuple.Create("c_MetroButtonSettings", typeof(FormSetting)),
                };
                int dialogs = _program.Dialogs.Count;
                foreach (var tile in tiles)
                {
                    var button = (Control)typeof(FormMain).GetField(tile.Item1, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    int clicks = 0;
                    EventHandler count = (s, e) => clicks++;
                    button.Click += count;
                    ClickTileText(main, tile.Item1);
                    button.Click -= count;
                    Assert.True(clicks == 1 && I_FormUtils.openFormsOrder.Count == 1, tile.Item1 + ": " + clicks + " clicks; " + string.Join(" || ", _program.Dialogs.Skip(dialogs)));
                    Assert.IsType(tile.Item2, main.panelMain.Controls.OfType<I_Form>().Single(f => f.Visible));
                    Assert.DoesNotContain(main.Controls.OfType<FormLoadWait>(), f => f.Visible);
                    Click(main, "buttonTopBack");
                    Assert.Empty(I_FormUtils.openFormsOrder);
                    Assert.Empty(main.panelMain.Controls.OfType<I_Form>().Where(f => f.Visible));
                }
                Assert.Equal(new string[0], _program.Dialogs.Skip(dialogs));
            });
        }
    }
}
