/*
 * Carries data files, settings files and the registry branch from the older edition's locations to
 * the current program's locations, and does this only when the database type is MsSqlServer.
 * Folders are copied only if the target folder does not exist yet, so a later run leaves earlier
 * copies untouched. The registry branch is copied only while the current program's Settings key
 * holds at most one value. All failures are swallowed, so the update never stops the program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

namespace TalsaNix
{
    class C_MelreNo
    {

        /// <summary>
        /// Provede update aplikace a dat (data, nastavení)
        /// </summary>
        public static void UpdateToMelreNo()
        {
            // Vše se kopíruje z délší cesty na kratší (tzn. ze senderu do melreno)

            if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.MsSqlServer)
            {
                // Kopírování dat
                CopyDir(C_Data.DataPathEma, C_Data.DataPath);

                // Kopírování nastavení programu
                CopyDir(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Application.CompanyName + "\\TalsaNix", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Application.CompanyName + "\\" + Application.ProductName);

                // Kopírování registrů
                try
                {
                    // Jestliže existuje poddklíč netřeba kopírovat
                    AppDomain ad = AppDomain.CurrentDomain;
                    // Name of the current program's registry branch under the company key.
                    string AppName = C_Functions.GetAppName();

                    // The current program's Settings key, opened read-only. If it is missing,
                    // mozna is null, the next call throws into the catch, and nothing is copied.
                    Microsoft.Win32.RegistryKey mozna = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\" + Application.CompanyName + "\\" + AppName + "\\Settings\\", false);
                    string[] AppNameValues = mozna.GetValueNames();
                    mozna.Close();
                    // With zero or one value the old branch is copied over; with two or more, the
                    // current registry settings are left as they are.
                    if (AppNameValues.Length <= 1)
                    {
                        Microsoft.Win32.RegistryKey k_TalsaNix = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\" + Application.CompanyName + "\\TalsaNix\\");
                        // Opened writable because CopyTo writes values and subkeys into it.
                        Microsoft.Win32.RegistryKey k_ProductName = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\" + Application.CompanyName + "\\" + AppName + "\\", true);
                        // If the older edition's branch is absent, there is nothing to copy.
                        try
                        {
                            if (k_TalsaNix != null)
                            {
                                k_TalsaNix.CopyTo(k_ProductName);
                            }
                        }
                        finally
                        {
                            if (k_TalsaNix != null) k_TalsaNix.Close();
                            if (k_ProductName != null) k_ProductName.Close();
                        }
                    }

                }
                catch (Exception ex)
                { }

            }
        }

        //Kopírování adresářů
        private static void CopyDir(string sourcePath, string targetPath) 
        { 
            try 
            { 
                // The whole copy runs only when the target folder is absent. Once the target has
                // been created, every later call skips it, even if some files failed to copy.
                if (!Directory.Exists(targetPath)) 
                { 
                    Directory.CreateDirectory(targetPath); 
                    // Lists files in all subfolders. A missing source folder throws here into the
                    // outer catch, after the target folder has already been created.
                    string[] files = Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories); 
                    foreach (string fileName in files)
                    {
                        try
                        {
                            // Takes the relative part by stripping the source prefix, e.g. source
                            // C:\A and file C:\A\x\y.txt give \x\y.txt, which is then appended to
                            // the target path.
                            string buildFilePath = fileName.Substring(sourcePath.Length);
                            string newFilePath = targetPath + buildFilePath;
                            string directoryToCheck = Path.GetDirectoryName(newFilePath);
                            if (!Directory.Exists(directoryToCheck))
                            {
                                Directory.CreateDirectory(directoryToCheck);
                            }
                            // Existing files are never overwritten, and a failure skips only this
                            // one file.
                            File.Copy(fileName, newFilePath, false);
                        }
                        catch (Exception ex)
                        {
                            // Někdy se nechce zapisovat na cílové místo (Disk je plný, ale vůbec to nevadí nastavením)
                            // I tak se provede UPDATE
                        }
                    }
                } 
            } 
            catch (Exception ex) 
            {
                // Někdy se nechce zapisovat na cílové místo (Disk je plný, ale vůbec to nevadí nastavením)
                // I tak se provede UPDATE
            } 
        } 



    }
}
