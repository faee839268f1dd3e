// Plain stand-in of the GIS host's ESRI.ArcGIS.Catalog types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Catalog
{
    public interface IGxObject
    {
        ESRI.ArcGIS.esriSystem.IName InternalObjectName { get; }
    }
    public interface IGxObjectFilter { }
    public interface IGxObjectFilterCollection
    {
        void AddFilter(IGxObjectFilter filter, bool isDefault);
    }
}
