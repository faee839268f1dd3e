// Plain stand-in of the GIS host's ESRI.ArcGIS.esriSystem types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>An extension of the desktop, started and shut down with it.</summary>
    public interface IExtension
    {
        void Startup(ref object initializationData);
        void Shutdown();
    }

    /// <summary>Tells whether an interface of the object reports rich errors.</summary>
    public interface ISupportErrorInfo
    {
        void InterfaceSupportsErrorInfo(ref System.Guid riid);
    }

    /// <summary>Finds the application's extensions by name or id.</summary>
    public interface IExtensionManager
    {
        IExtension FindExtension(object NameOrID);
    }
    public interface ITrackCancel { }
}
