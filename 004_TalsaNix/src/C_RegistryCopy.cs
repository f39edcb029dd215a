/*
 * Extension method that copies a registry key deeply. It writes every source value to the
 * destination with its original value kind, then creates each subkey under the destination and
 * fills it by calling itself recursively.
 */
using Microsoft.Win32;

namespace TalsaNix
{
    /// <summary>
    /// Kopírování klíčů registru včetně podklíčů
    /// </summary>
    public static class C_RegistryCopy
    {
        public static void CopyTo(this RegistryKey src, RegistryKey dst)
        {
            // Kopírování hodnot
            foreach (string valueName in src.GetValueNames())
            {
                // A destination value with the same name is overwritten.
                dst.SetValue(valueName, src.GetValue(valueName), src.GetValueKind(valueName));
            }

            // Kopírování podklíčů
            foreach (string subKeyName in src.GetSubKeyNames())
            {
                // Source subkeys are opened read-only and closed once their branch has been
                // copied.
                using (RegistryKey srcSubKey = src.OpenSubKey(subKeyName, false))
                {
                    using (RegistryKey dstSubKey = dst.CreateSubKey(subKeyName))
                    {
                        CopyTo(srcSubKey, dstSubKey);
                    }
                }
            }
        }
    }
}
