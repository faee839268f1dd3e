// Plain stand-in of the GIS host's ESRI.ArcGIS.SystemUI types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.SystemUI
{
    /// <summary>A command of the desktop; its properties are written in two forms by the wrappers.</summary>
    public interface ICommand
    {
        void OnCreate(object Hook);
        void OnClick();
    }

    /// <summary>A command with several sub-types.</summary>
    public interface ICommandSubType
    {
        void SetSubType(int SubType);
        int GetCount();
    }

    /// <summary>A command hosting a window control on a toolbar.</summary>
    public interface IToolControl
    {
        int hWnd { get; }
        void OnFocus(ICompletionNotify complete);
        bool OnDrop(esriCmdBarType barType);
    }

    /// <summary>The outgoing events of a property sheet.</summary>
    public interface IComPropertySheetEvents
    {
        void OnApply();
    }

    public interface ICompletionNotify { }
    public enum esriCmdBarType { }
}
