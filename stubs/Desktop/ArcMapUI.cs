// Plain stand-in of the GIS host's ESRI.ArcGIS.ArcMapUI types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.ArcMapUI
{
    /// <summary>The outgoing events of the map document.</summary>
    public interface IDocumentEvents
    {
        void ActiveViewChanged();
        void MapsChanged();
        void OnContextMenu(int x, int y, ref bool handled);
        void NewDocument();
        void OpenDocument();
        bool BeforeCloseDocument();
        void CloseDocument();
    }

    /// <summary>A view of the table of contents.</summary>
    public interface IContentsView
    {
        string Name { get; }
        int hWnd { get; }
        void Activate(int parentHWnd, IMxDocument Document);
        void Deactivate();
        void Refresh(object item);
        object SelectedItem { get; set; }
        void AddToSelectedItems(object item);
        void RemoveFromSelectedItems(object item);
        object ContextItem { get; set; }
        bool ShowLines { get; set; }
        bool Visible { get; set; }
        bool ProcessEvents { set; }
    }

    public interface IMxDocument { }
}
