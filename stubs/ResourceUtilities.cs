// Plain stand-in of the GIS host's ESRI.Production.Engine.ResourceUtilities, written from its callers:
// the host's user-interface language is the machine's.
using System.Globalization;

namespace ESRI.Production.Engine
{
    public static class ResourceUtilities
    {
        /// <summary>The name of the user-interface culture ("" for the invariant culture).</summary>
        public static string GetCurrentUICulture()
        {
            return CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>A folder of the product's installation: here every one is the running program's folder.</summary>
        public static string GetDirectoryPath(productionDirectoryPath directory)
        {
            return System.AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
