using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Linq;

namespace TalsaNix
{
    partial class C_Data
    {
        /// <summary>
        /// Server names for the server combo of the login dialogs: the local instances
        /// (HOST\INSTANCE, then the bare host name). With searchNetwork the servers that answer the
        /// SQL Browser broadcast are added. With refresh the local instances are detected again
        /// instead of reusing the list found at start.
        /// </summary>
        public static string[] GetServers(bool searchNetwork, bool refresh)
        {
            List<string> servers = new List<string>();
            string[] local = (refresh || _serverInstances == null) ? GetLocalServerInstances() : _serverInstances;
            if (local != null)
            {
                servers.AddRange(local);
            }
            if (searchNetwork)
            {
                foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
                {
                    string name = row["ServerName"].ToString();
                    string instance = row["InstanceName"] as string;
                    if (!string.IsNullOrEmpty(instance))
                    {
                        name += @"\" + instance;
                    }
                    if (!servers.Contains(name, StringComparer.OrdinalIgnoreCase))
                    {
                        servers.Add(name);
                    }
                }
            }
            return servers.ToArray();
        }
    }
}
