// Plain stand-in of the GIS host's ESRI.ArcGIS.Geometry types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Geometry
{
    public interface IEnvelope { }
    public interface IGeometry { }
}
