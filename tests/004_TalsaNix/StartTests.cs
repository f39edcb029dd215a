using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    // Issue 8: the program's start on the SQL Server stand-in (Program.Main's steps, ProgramFixture)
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
            });
        }

        [Fact]
        public void EachTileOpensItsScreenInTheMainWindowAndBackClosesIt()
        {
            _program.Ui(() =>
            {
                FormMain main = Program.FormMain;
                var tiles = new[]
                {
                    Tuple.Create("c_MetroButtonCampaign", typeof(FormCampaign)),
                    Tuple.Create("c_MetroButtonAddressList", typeof(FormAddress)),
                    Tuple.Create("c_MetroButtonBlockList", typeof(FormBlockList)),
                    Tuple.Create("c_MetroButtonStatistics", typeof(FormStatistics)),
                    Tuple.Create("c_MetroButtonSettings", typeof(FormSetting)),
                };
                int dialogs = _program.Dialogs.Count;
                foreach (var tile in tiles)
                {
                    Click(main, tile.Item1);
                    Assert.True(I_FormUtils.openFormsOrder.Count == 1, tile.Item1 + ": " + string.Join(" || ", _program.Dialogs.Skip(dialogs)));
                    Assert.IsType(tile.Item2, main.panelMain.Controls.OfType<I_Form>().Single(f => f.Visible));
                    Click(main, "buttonTopBack");
                    Assert.Empty(I_FormUtils.openFormsOrder);
                    Assert.Empty(main.panelMain.Controls.OfType<I_Form>().Where(f => f.Visible));
                }
                Assert.Equal(new string[0], _program.Dialogs.Skip(dialogs));
            });
        }
    }
}
