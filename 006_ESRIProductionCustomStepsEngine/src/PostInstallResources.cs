/*
 * Exposes the set-up pages' texts as static properties. Each property looks its key up through one
 * ResourceManager, created on first use, with the culture held in Culture.
 */
using System.Globalization;
using System.Resources;

namespace ESRI.Production.CustomSteps.Engine
{
    /// <summary>
    ///   The texts the set-up pages show, from PostInstallResources.resx.
    /// </summary>
    internal class PostInstallResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // The base name must match the embedded resource's full name, namespace plus
                    // file name; otherwise GetString throws MissingManifestResourceException.
                    resourceMan = new ResourceManager("ESRI.Production.CustomSteps.Engine.PostInstallResources", typeof(PostInstallResources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// While this is null, lookups use the thread's current UI culture, falling back to the
        /// neutral resources for keys that culture lacks.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each getter does its lookup on every read, so a change to Culture shows on the next
        /// read. The key must match the resource entry exactly, and a key found in no resource set
        /// gives null.
        /// </summary>
        internal static string InfoConnectionSuccess {
            get { return ResourceManager.GetString("InfoConnectionSuccess", Culture); }
        }

        internal static string ErrorInvalidConnection {
            get { return ResourceManager.GetString("ErrorInvalidConnection", Culture); }
        }

        internal static string ErrorInvalidWMX_DB {
            get { return ResourceManager.GetString("ErrorInvalidWMX_DB", Culture); }
        }

        internal static string InfoAddXrefTables {
            get { return ResourceManager.GetString("InfoAddXrefTables", Culture); }
        }

        internal static string InfoUpdateXrefTables {
            get { return ResourceManager.GetString("InfoUpdateXrefTables", Culture); }
        }

        internal static string NoArcAdvancedLicense {
            get { return ResourceManager.GetString("NoArcAdvancedLicense", Culture); }
        }

        internal static string NoArcStandardLicense {
            get { return ResourceManager.GetString("NoArcStandardLicense", Culture); }
        }

        internal static string ArcBasicLicenseError {
            get { return ResourceManager.GetString("ArcBasicLicenseError", Culture); }
        }

        internal static string NoArcLicnese {
            get { return ResourceManager.GetString("NoArcLicnese", Culture); }
        }
    }
}
