using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    // The database jobs of the start (upgrade branch, factory data) on the SQL Server
    // stand-in of the program's start (ProgramFixture).
    [Collection("Program")]
    public class DatabaseJobsTests
    {
        readonly ProgramFixture _program;

        public DatabaseJobsTests(ProgramFixture program)
        {
            _program = program;
        }

        static object Scalar(SqlConnection connection, string sql)
        {
            return new SqlCommand(sql, connection).ExecuteScalar();
        }

        [Fact]
        public void OlderDatabaseIsBackedUpAndBroughtToTheRequiredVersion()
        {
            _program.Ui(() =>
            {
                string databaseName = C_Data.DatabaseName;
                C_DataModul dataModul = Program.DataModul;
                try
                {
                    // A second database on the same server, made by the create script and then
                    // taken back to 0.0.0.11: Table_Pop without the columns of the 0.0.0.13 script,
                    // and addresses not yet unique.
                    C_Data.DatabaseName = "Upgrade" + Guid.NewGuid().ToString("N").Substring(0, 8);
                    var builder = new SqlConnectionStringBuilder(dataModul.ConnectionString) { InitialCatalog = C_Data.DatabaseName };
                    var connection = new SqlConnection(builder.ConnectionString);
                    Assert.True(C_Data.CreateDatabase(connection));
                    foreach (string column in new[] { "Pop_FolderId", "Pop_Enabled", "Pop_IsDefault", "Pop_EncryptionType" })
                        Scalar(connection, "ALTER TABLE Table_Pop DROP COLUMN " + column);
                    Scalar(connection, "UPDATE Table_VersionDB SET VerDB_VersionDB = '0.0.0.11'");
                    Scalar(connection, "DROP INDEX IX_SubsEmail ON Table_Subscriber");
                    // a: two rows; b: an older row on a's newest date; c: two rows of one date.
                    foreach (string row in new[] { "'a1','a@x','2020-01-01'", "'a2','a@x','2020-01-02'", "'b1','b@x','2020-01-02'",
                                                   "'b2','b@x','2020-01-03'", "'c1','c@x','2020-01-04'", "'c2','c@x','2020-01-04'" })
                        Scalar(connection, "INSERT INTO Table_Subscriber (Subs_GUID, Subs_Email, Subs_DateAdded) VALUES (" + row + ")");
                    Program.DataModul = new C_DataModul(builder.ConnectionString);
                    Program.DataModul.Open();
                    // As Program.Main sets it; the upgrade thread runs in this culture.
                    Program.CurrentCulture = Application.CurrentCulture;

                    var upgrade = new I_Upgrade();
                    Assert.Equal(I_Upgrade.dbVersionState.older, upgrade.DBVersionCheck());
                    string result = null;
                    upgrade.OnStopUpgrade += r => result = r ?? "";
                    upgrade.DoUpgrade();
                    DateTime end = DateTime.Now.AddMinutes(1);
                    while (result == null && DateTime.Now < end)
                        Application.DoEvents();

                    Assert.Equal("", result);
                    Assert.Equal(I_Upgrade.dbVersionState.equal, upgrade.DBVersionCheck());
                    Assert.Equal(DBNull.Value, Scalar(connection, "SELECT MAX(Pop_EncryptionType) FROM Table_Pop"));
                    // One row stays for each address: the newest, and of one date the highest GUID.
                    Assert.Equal(3, Scalar(connection, "SELECT COUNT(*) FROM Table_Subscriber WHERE Subs_Email IN ('a@x','b@x','c@x')"));
                    Assert.Equal(3, Scalar(connection, "SELECT COUNT(*) FROM Table_Subscriber WHERE Subs_GUID IN ('a2','b2','c2')"));
                }
                finally
                {
                    Program.DataModul = dataModul;
                    C_Data.DatabaseName = databaseName;
                }
            });
        }

        [Fact]
        public void FactoryDataIsImportedOnceAndItsVersionRecorded()
        {
            _program.Ui(() =>
            {
                // The Factory folder is installed beside the program (here: the test host exe).
                string factory = Path.Combine(Application.StartupPath, "Factory");
                Directory.CreateDirectory(factory);
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Factory")))
                    File.Copy(file, Path.Combine(factory, Path.GetFileName(file)), true);
                var connection = (SqlConnection)Program.DataModul.DbConnection;

                C_DataModul.ImportFactorySettingsIfNeeded(connection);
                C_DataModul.ImportFactorySettingsIfNeeded(connection);

                Assert.Equal(C_Database.VersionFactoryRequiredByClient.ToString(), Scalar(connection, "SELECT VerDB_VersionFactory FROM Table_VersionDB"));
                Assert.Equal(1, Convert.ToInt32(Scalar(connection, "SELECT COUNT(*) FROM Table_Word WHERE Word_SubjectFormat = 'UNSUBSCRIBE' AND Word_Unlocked = 0")));
            });
        }
    }
}
