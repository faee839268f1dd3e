namespace ESRI.Production.Desktop.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ESRI.Production.Desktop.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to &lt;Custom explanation&gt;.
        /// </summary>
        internal static string StringCustomItem {
            get {
                return ResourceManager.GetString("StringCustomItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to [user input].
        /// </summary>
        internal static string ReviewerDescStringTokenAddUserInput {
            get {
                return ResourceManager.GetString("ReviewerDescStringTokenAddUserInput", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No explanation or no severity was chosen. Commit the errors anyway?.
        /// </summary>
        internal static string CommitErrorsDialogNotCompleteMsg {
            get {
                return ResourceManager.GetString("CommitErrorsDialogNotCompleteMsg", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Commit Errors.
        /// </summary>
        internal static string CommitErrorsDialogNotCompleteCaption {
            get {
                return ResourceManager.GetString("CommitErrorsDialogNotCompleteCaption", resourceCulture);
            }
        }
    }
}
