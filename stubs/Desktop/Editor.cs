// Plain stand-in of the GIS host's ESRI.ArcGIS.Editor types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Editor
{
    /// <summary>The editor's outgoing events.</summary>
    public interface IEditEvents
    {
        void OnSelectionChanged();
        void OnCurrentLayerChanged();
        void OnCurrentTaskChanged();
        void OnSketchModified();
        void OnSketchFinished();
        void AfterDrawSketch(ESRI.ArcGIS.Display.IDisplay pDpy);
        void OnStartEditing();
        void OnStopEditing(bool save);
        void OnConflictsDetected();
        void OnUndo();
        void OnRedo();
        void OnCreateFeature(ESRI.ArcGIS.Geodatabase.IObject obj);
        void OnChangeFeature(ESRI.ArcGIS.Geodatabase.IObject obj);
        void OnDeleteFeature(ESRI.ArcGIS.Geodatabase.IObject obj);
    }

    public interface IEditor { }
    public interface IEditor3 { }
}
