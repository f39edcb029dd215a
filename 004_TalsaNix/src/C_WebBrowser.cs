/*
 * Controls how the embedded browser control renders pages. It writes, reads or removes this
 * program's entry under the per-user FEATURE_BROWSER_EMULATION registry key, and the entry is
 * named after the running executable. Stored values are a browser major version times 1000, so 9
 * becomes 9000; any value below 7000, including the 0 used for the default mode, deletes the entry
 * instead. GetAvailableVersions builds the choices whose values feed SetHtmlCompatibility, and
 * GetEmulationBrowserVersion reads the stored value back as a major version. Registry failures are
 * swallowed, so the setting simply stays as it was.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TalsaNix
{
	/// <summary>
	/// http://stackoverflow.com/questions/17922494/what-webbrowser-document-mode-specify
	/// http://en.wikipedia.org/wiki/Internet_Explorer_8
	/// http://msdn.microsoft.com/en-us/library/ee330730.aspx
    /// </summary>
    public class C_WebBrowser : WebBrowser
    {
        /// <summary>
        /// Designer container, created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Set HTML compatibility for web browser MTML rendering
        /// </summary>
        /// <param name="webBrowserMajorVersion">Internet Explorer version, 7, 8, 9</param>
        /// <param name="setRecommended">true: Recommended version from FEATURE_HTTP_USERAGENT_COMPAT_MODE, else parameter webBrowserMajorVersion</param>
        public static void SetHtmlCompatibility(int webBrowserMajorVersion, bool setRecommended = false)
        {
            try
            {
                // The recommended mode is expressed as 0. SetEmulationFeature treats that as below
                // 7000 and deletes the entry, so the control falls back to its built-in default.
                if (setRecommended)
                {
                    SetEmulationFeature(0);
                }
                else
                {
                    // Major version to registry value, e.g. 8 gives 8000; a version under 7 gives
                    // a value under 7000 and so removes the entry.
                    int emulationFeature = webBrowserMajorVersion * 1000;
                    SetEmulationFeature(emulationFeature);
                }
            }
            catch (Exception ex)
            {
                // Failures are shown through C_Exception rather than rethrown to the caller.
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// For IE80,IE9 set higher emulation mode
        /// (for IE7 emulation mode is making error 0x800A0046 at CallByName(Document,..)
        /// </summary>
        /// <param name="webBrowserControlMajorVersion"></param>
        public static void SetEmulationToHighest(int webBrowserControlMajorVersion)
        {
            try
            {
                //registry path ( copy to registry editor for administrative tools):
                //HKCU\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION
                string applicationName = AppDomain.CurrentDomain.FriendlyName;
                // CreateSubKey opens the key if it exists and creates it otherwise, so the write
                // below always has a key to work on.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    try
                    {
                        // Versions 7 to 11 map to the version times 1000; anything above 11 is
                        // capped at 11000, and anything below 7 removes the entry.
                        switch (webBrowserControlMajorVersion)
                        {
                            case 7:
                                key.SetValue(applicationName, 7000);
                                break;
                            case 8:
                                key.SetValue(applicationName, 8000);
                                break;
                            case 9:
                                key.SetValue(applicationName, 9000);
                                break;
                            case 10:
                                key.SetValue(applicationName, 10000);
                                break;
                            case 11:
                                // http://stackoverflow.com/questions/17808467/webbrowser-control-in-a-new-ie11-get-outdated-version-and-instead-of-the-new-com
                                // http://msdn.microsoft.com/en-us/library/ee330730(v=VS.85).aspx
                                key.SetValue(applicationName, 11000);
                                break;
                            // Reached for versions below 7 or above 11.
                            default:
                                // Je vyšší
                                if (webBrowserControlMajorVersion > 11)
                                {
                                    key.SetValue(applicationName, 11000);
                                }
                                else
                                {
                                    // Odstraním ['FEATURE_BROWSER_EMULATION' je pro IE7 špatně (0x800A0046)], je to správně ale IE9 dává do DocumentTextu <!DOCTYPE>
                                    key.DeleteValue(applicationName);
                                }
                                break;
                        }
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception ex) { /* Nekritické, jdu dál */}
        }

        // Získá aktuální hodnoty registru internet exploreru
        public static int GetEmulationBrowserVersion()
        {
            // Stays 0 when no emulation entry is stored or reading fails.
            int version = 0;

            try
            {
                int emulationFeature = GetEmulationFeature();
                if (emulationFeature > 0)
                {
                    // Integer division drops the minor part, e.g. 11001 gives 11 and 9000 gives 9.
                    version = emulationFeature / 1000;
                }
            }
            catch (Exception ex) { }

            return version;
        }

        /// <summary>
        /// Get current value in registry key
        /// </summary>
        /// <returns></returns>
        public static int GetEmulationFeature()
        {
            // Stays 0 when the entry is missing or cannot be read.
            int emulationFeature = 0;

            try
            {
                //registry path ( copy to registry editor for administrative tools):
                //HKCU\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION
                string applicationName = AppDomain.CurrentDomain.FriendlyName;

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    try
                    {
                        // GetValue returns null for a missing entry, and Convert.ToInt16(null)
                        // yields 0. A stored value outside the Int16 range throws into the catch,
                        // which also leaves 0.
                        emulationFeature = Convert.ToInt16(key.GetValue(applicationName));
                    }
                    catch (Exception ex) { /*not exists*/}
                }
            }
            catch (Exception ex) { }

            return emulationFeature;
        }

        /// <summary>
        /// Set value in registry for browser control to new html standard
        /// Zadávat hodnotu pro FEATURE_BROWSER_EMULATION v rozmezí 7000-11xxx; xxx je minor verze (jako pro IE80, ale i vyšší)
        /// </summary>
        /// <param name="value"></param>
        public static void SetEmulationFeature(int value)
        {
            try
            {
                //registry path ( copy to registry editor for administrative tools):
                //HKCU\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION

                string applicationName = AppDomain.CurrentDomain.FriendlyName;
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    try
                    {
                        // Any value below 7000 means no override, so the entry is deleted. If
                        // there is no entry, DeleteValue throws and the catch below absorbs it.
                        if (value < 7000)
                        {
                            // Odstraním ['FEATURE_BROWSER_EMULATION' je pro IE7 špatně (0x800A0046)], je to správně ale u IE9  se do DocumentTextu zapíše <!DOCTYPE> a já to tam nechci
                            key.DeleteValue(applicationName);
                        }
                        else
                        {
                            // An int argument is stored as a DWORD value.
                            key.SetValue(applicationName, value);
                        }
                    }
                    catch (Exception)
                    {
                        //might fail, but try to continue, this is not critical
                    }
                }
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Creates the control with its own empty designer container.
        /// </summary>
        public C_WebBrowser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the control to a designer-supplied container so it is disposed together with that
        /// container.
        /// </summary>
        public C_WebBrowser(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the container; the base class then releases the
            // browser itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Get available versions
        /// </summary>
        /// <param name="webBrowserControlMajorVersion">Highest Internet Explorer major version offered</param>
        /// <returns>[text],[value]</returns>
        public static Dictionary<string, int> GetAvailableVersions(int webBrowserControlMajorVersion)
        {
            Dictionary<string, int> dicVersions;
            dicVersions = new Dictionary<string, int>();

            // The default entry's text comes from resources and maps to 0. Passed to
            // SetHtmlCompatibility, 0 removes the emulation override.
            dicVersions.Add(Properties.Resources.InternetExplorerModeDefault, 0);
            // One entry per major version from 7 up to the given limit, e.g. limit 9 yields
            // "Internet explorer 7" to 7, 8 to 8 and 9 to 9; a limit under 7 leaves only the
            // default entry.
            for (int i = 7; i <= webBrowserControlMajorVersion; i++)
            {
                dicVersions.Add("Internet explorer " + i.ToString(), i);
            }

            return dicVersions;
        }
        #endregion
    }
}
