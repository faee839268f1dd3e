// Plain stand-in of the GIS host's ESRI.ArcGIS.Geodatabase types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface IObject { }
    public interface IEnumFeature { }
}
