using System;
using System.Data;
using System.Data.Common;

namespace TalsaNix
{
    /// <summary>
    /// Reads and writes the embedded C# scripts ([[cs:name]] tags of the campaigns), kept as the
    /// "EmbeddedScript" group of settings; the same module as C_DataModulScript over its own group.
    /// </summary>
    public class C_DataModulEmbeddedScript : C_DataModulScript
    {
        private const string _embeddedGroupName = "EmbeddedScript";

        public C_DataModulEmbeddedScript(C_Settings settings) : base(settings, _embeddedGroupName)
        {
        }

        /// <summary>
        /// Settings group of the embedded scripts
        /// </summary>
        public static new string GroupName
        {
            get { return _embeddedGroupName; }
        }

        /// <summary>
        /// True when the script list (Camp_Scripts) of any campaign names the script.
        /// </summary>
        public static bool CheckAnyCapmaignContainsScript(string scriptName)
        {
            DbConnection dbConnection = Program.DataModul.DbConnection;
            if (dbConnection.State != ConnectionState.Open)
            {
                dbConnection.Open();
            }
            DbCommand dbCommand = C_DataModul.CreateDbCommand("Select Camp_Scripts From Table_Campaign Where Camp_Scripts Is Not Null", dbConnection);
            using (DbDataReader reader = dbCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    string scripts = reader.IsDBNull(0) ? null : reader.GetString(0);
                    foreach (string name in I_EmbeddedScripts.GetListOfEmbeddedScriptsInString(scripts))
                    {
                        if (string.Equals(name, scriptName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
