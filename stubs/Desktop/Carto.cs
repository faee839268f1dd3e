// Plain stand-in of the GIS host's ESRI.ArcGIS.Carto types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Carto
{
    /// <summary>The outgoing events of a map or page layout view.</summary>
    public interface IActiveViewEvents
    {
        void ContentsChanged();
        void ContentsCleared();
        void ItemAdded(object Item);
        void ItemDeleted(object Item);
        void ItemReordered(object Item, int toIndex);
        void SelectionChanged();
        void ViewRefreshed(IActiveView View, esriViewDrawPhase phase, object Data, ESRI.ArcGIS.Geometry.IEnvelope envelope);
        void AfterDraw(ESRI.ArcGIS.Display.IDisplay Display, esriViewDrawPhase phase);
        void AfterItemDraw(short Index, ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.Display.esriDrawPhase phase);
        void FocusMapChanged();
        void SpatialReferenceChanged();
    }

    public interface IActiveView { }
    public interface IMap { }
    public interface ILayer { }
    public interface IFeatureLayer { }
    public interface IGroupElement { }
    public interface IPageLayout { }
    public enum esriViewDrawPhase { }
}
