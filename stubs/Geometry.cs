// Plain stand-in of the GIS host's ESRI.ArcGIS.Geometry types, written from the project's callers.
namespace ESRI.ArcGIS.Geometry
{
    public enum esriGeometryType { esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryMultipoint = 2, esriGeometryPolyline = 3, esriGeometryPolygon = 4 }
}
