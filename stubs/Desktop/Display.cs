// Plain stand-in of the GIS host's ESRI.ArcGIS.Display types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Display
{
    public interface IDisplay { }
    public enum esriDrawPhase { }
}
