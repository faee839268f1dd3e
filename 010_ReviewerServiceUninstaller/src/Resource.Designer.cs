namespace ReviewerServiceUninstaller {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ReviewerServiceUninstaller.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The install folder of the Reviewer Service could not be found..
        /// </summary>
        internal static string PLTSInstallDirError {
            get {
                return ResourceManager.GetString("PLTSInstallDirError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to An install file could not be deleted: %0%.
        /// </summary>
        internal static string FileDeleteError {
            get {
                return ResourceManager.GetString("FileDeleteError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The install folder of the .NET Framework could not be found..
        /// </summary>
        internal static string FrameworkInstallDirError {
            get {
                return ResourceManager.GetString("FrameworkInstallDirError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Reviewer Service has been uninstalled..
        /// </summary>
        internal static string ServiceUninstallMsg {
            get {
                return ResourceManager.GetString("ServiceUninstallMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Reviewer Service is not installed..
        /// </summary>
        internal static string ServiceNotInstalledMsg {
            get {
                return ResourceManager.GetString("ServiceNotInstalledMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The registry key {0} could not be opened..
        /// </summary>
        internal static string OpenRegSubKeyError {
            get {
                return ResourceManager.GetString("OpenRegSubKeyError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Stopping the Reviewer Service....
        /// </summary>
        internal static string StopServiceAttemptMsg {
            get {
                return ResourceManager.GetString("StopServiceAttemptMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Reviewer Service has been stopped..
        /// </summary>
        internal static string StopServiceMsg {
            get {
                return ResourceManager.GetString("StopServiceMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Reviewer Service could not be stopped: {0}.
        /// </summary>
        internal static string StopServiceError {
            get {
                return ResourceManager.GetString("StopServiceError", resourceCulture);
            }
        }
    }
}
