namespace SoldeDex.Properties {

    /// <summary>
    ///   The messages 002 shows or puts in exceptions (Properties/Resources.resx).
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SoldeDex.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ConnectionError {
            get {
                return ResourceManager.GetString("ConnectionError", resourceCulture);
            }
        }

        internal static string ConnectionNotAuthenticated {
            get {
                return ResourceManager.GetString("ConnectionNotAuthenticated", resourceCulture);
            }
        }

        internal static string ConnectionNotConnected {
            get {
                return ResourceManager.GetString("ConnectionNotConnected", resourceCulture);
            }
        }

        internal static string ConnectionOk {
            get {
                return ResourceManager.GetString("ConnectionOk", resourceCulture);
            }
        }

        internal static string FileExists {
            get {
                return ResourceManager.GetString("FileExists", resourceCulture);
            }
        }

        internal static string FileExistsTitle {
            get {
                return ResourceManager.GetString("FileExistsTitle", resourceCulture);
            }
        }

        internal static string IncomingAccountError {
            get {
                return ResourceManager.GetString("IncomingAccountError", resourceCulture);
            }
        }

        internal static string IncomingEmailException {
            get {
                return ResourceManager.GetString("IncomingEmailException", resourceCulture);
            }
        }

        internal static string PrintError {
            get {
                return ResourceManager.GetString("PrintError", resourceCulture);
            }
        }

        internal static string SaveToMimeError {
            get {
                return ResourceManager.GetString("SaveToMimeError", resourceCulture);
            }
        }
    }
}
