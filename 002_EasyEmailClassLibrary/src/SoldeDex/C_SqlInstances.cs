using System.Collections.Generic;
using Microsoft.Win32;

namespace SoldeDex
{
    /// <summary>
    /// SQL Server instances installed on this computer, as SQL Server records them in the registry.
    /// </summary>
    public static class C_SqlInstances
    {
        private const string InstanceNamesKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";

        /// <summary>
        /// Instance names such as "SQLEXPRESS" ("MSSQLSERVER" for the default instance); 64-bit and
        /// 32-bit registry views both. Empty when none is installed. The caller
        /// (C_Data.GetLocalServerInstances) qualifies them with the machine name.
        /// </summary>
        public static IList<string> GetLocalSqlServerInstanceNames()
        {
            List<string> names = new List<string>();
            foreach (RegistryView view in new RegistryView[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                try
                {
                    using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                    using (RegistryKey key = baseKey.OpenSubKey(InstanceNamesKey))
                    {
                        if (key == null)
                            continue;
                        foreach (string instance in key.GetValueNames())
                        {
                            string name = instance;
                            if (!names.Contains(name))
                                names.Add(name);
                        }
                    }
                }
                catch
                {
                }
            }
            return names;
        }
    }
}
