// Plain stand-in of the GIS host's ESRI.ArcGIS.Framework types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.Framework
{
    /// <summary>A page of a property sheet; its properties are written in two forms by the wrappers.</summary>
    public interface IComPropertyPage
    {
        int get_HelpContextID(int controlID);
        int Activate();
        void Deactivate();
        bool Applies(ESRI.ArcGIS.esriSystem.ISet objects);
        void SetObjects(ESRI.ArcGIS.esriSystem.ISet objects);
        void Show();
        void Hide();
        void Apply();
        void Cancel();
    }

    /// <summary>A property sheet that shows the pages of its categories.</summary>
    public interface IComPropertySheet
    {
        string Title { get; set; }
        short ActivePage { get; set; }
        bool DisableCancelButton { get; set; }
        bool HideApplyButton { get; set; }
        bool HideHelpButton { get; set; }
        void AddCategoryID(ESRI.ArcGIS.esriSystem.UID Category);
        void ClearCategoryIDs();
        void AddPage(object Page);
        bool CanEdit(ESRI.ArcGIS.esriSystem.ISet objects);
        bool EditProperties(ESRI.ArcGIS.esriSystem.ISet objects, int hWnd);
    }

    /// <summary>The definition of a dockable window.</summary>
    public interface IDockableWindowDef
    {
        void OnCreate(object hook);
        int ChildHWND { get; }
        string Name { get; }
        string Caption { get; }
        void OnDestroy();
        object UserData { get; }
    }

    public interface AppRef { }
    public interface IComPropertyPageSite { }
    public interface IDocument { }
    public interface ICommandBars { }
    public interface ICommandBar { }
    public interface ICommandItem { }
    public enum esriDockFlags { }
}
