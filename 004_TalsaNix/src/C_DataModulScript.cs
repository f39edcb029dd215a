/*
 * Reads and writes the entries of one settings group through C_Settings, with Script as the
 * default group. GetScript returns the group's values as a table, and Update passes each added,
 * modified or deleted row of such a table back to SetValue.
 */
using System.Data;
using System.Data.Common;

namespace TalsaNix
{
    /// <summary>
    /// Class C_DataModulScript
    /// </summary>
    public class C_DataModulScript
    {
        private C_Settings _settings;
        /// <summary>
        /// Group whose entries this module reads and writes; the protected constructor lets a
        /// derived module use another group.
        /// </summary>
        private string _groupName = "Script";
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="settings"></param>
        public C_DataModulScript(C_Settings settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// Constructor for a module over another settings group
        /// </summary>
        protected C_DataModulScript(C_Settings settings, string groupName)
        {
            _settings = settings;
            _groupName = groupName;
        }

        /// <summary>
        /// GroupName
        /// </summary>
        public string GroupName
        {
            get
            {
                return _groupName;
            }
        }

        /// <summary>
        /// GetScript
        /// </summary>
        /// <returns></returns>
        public DataTable GetScript()
        {
            return _settings.GetValues(_groupName, null);
        }

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="tableScript"></param>
        /// <returns></returns>
        public int Update(DataTable tableScript)
        {
            int rows = 0;
            if (tableScript != null)
            {
                // Unchanged and detached rows are skipped. The returned count is the number of
                // rows handed to SetValue, not a count confirmed by the store.
                foreach (DataRow row in tableScript.Rows)
                {
                    switch (row.RowState)
                    { 
                        case DataRowState.Added:
                            _settings.SetValue(row);
                            rows++;
                            break;
                        case DataRowState.Modified:
                            _settings.SetValue(row);
                            rows++;
                            break;
                        case DataRowState.Deleted:
                            _settings.SetValue(row);
                            rows++;
                            break;
                    }
                }
            }
            return rows;
        }
    }
}
