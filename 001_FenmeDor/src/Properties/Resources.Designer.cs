namespace FenmeDor.Properties {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("FenmeDor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string UpdateProgramBytes {
            get {
                return ResourceManager.GetString("UpdateProgramBytes", resourceCulture);
            }
        }

        internal static string UpdateStandard {
            get {
                return ResourceManager.GetString("UpdateStandard", resourceCulture);
            }
        }

        internal static string UpdateRecommended {
            get {
                return ResourceManager.GetString("UpdateRecommended", resourceCulture);
            }
        }

        internal static string UpdateImportant {
            get {
                return ResourceManager.GetString("UpdateImportant", resourceCulture);
            }
        }

        internal static string UpdateCritical {
            get {
                return ResourceManager.GetString("UpdateCritical", resourceCulture);
            }
        }

        internal static string UpdateSecurity {
            get {
                return ResourceManager.GetString("UpdateSecurity", resourceCulture);
            }
        }

        internal static string DownloadError {
            get {
                return ResourceManager.GetString("DownloadError", resourceCulture);
            }
        }

        internal static string RunOlderVersion {
            get {
                return ResourceManager.GetString("RunOlderVersion", resourceCulture);
            }
        }

        internal static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        internal static string ActivationDone {
            get {
                return ResourceManager.GetString("ActivationDone", resourceCulture);
            }
        }

        internal static string ActivationRefused {
            get {
                return ResourceManager.GetString("ActivationRefused", resourceCulture);
            }
        }

        internal static string Time15Minutes {
            get {
                return ResourceManager.GetString("Time15Minutes", resourceCulture);
            }
        }

        internal static string Time1Hour {
            get {
                return ResourceManager.GetString("Time1Hour", resourceCulture);
            }
        }

        internal static string Time4Hours {
            get {
                return ResourceManager.GetString("Time4Hours", resourceCulture);
            }
        }

        internal static string Time1Day {
            get {
                return ResourceManager.GetString("Time1Day", resourceCulture);
            }
        }

        internal static string Time1Week {
            get {
                return ResourceManager.GetString("Time1Week", resourceCulture);
            }
        }

        internal static string TimeNever {
            get {
                return ResourceManager.GetString("TimeNever", resourceCulture);
            }
        }
    }
}
