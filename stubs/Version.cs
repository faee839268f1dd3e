// Plain stand-in of the GIS host's runtime binding (ESRI.ArcGIS, ESRI.ArcGIS.Version), written from the project's callers.
// Binding to the runtime succeeds: the runtime is this stand-in.
namespace ESRI.ArcGIS
{
    public enum ProductCode { Engine, Desktop, Server }

    public static class RuntimeManager
    {
        private static ESRI.ArcGIS.Version.RuntimeInfo mActive;
        public static ESRI.ArcGIS.Version.RuntimeInfo ActiveRuntime { get { return mActive; } }
        public static bool Bind(ProductCode product)
        {
            mActive = new ESRI.ArcGIS.Version.RuntimeInfo(product, "10.1");
            return true;
        }
    }
}

namespace ESRI.ArcGIS.Version
{
    public class RuntimeInfo
    {
        public RuntimeInfo(ProductCode product, string version) { Product = product; Version = version; }
        public ProductCode Product { get; private set; }
        public string Version { get; private set; }
    }
}
