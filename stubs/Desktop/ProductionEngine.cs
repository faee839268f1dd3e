// Plain stand-in of the GIS host's production engine types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace ESRI.Production.Engine
{
    /// <summary>A modal or modeless dialog of the desktop.</summary>
    public interface IDialog
    {
        bool WasCanceled { get; }
        void DoModal(int Hwnd);
        string DialogText { get; set; }
        void DoModeless();
    }

    /// <summary>An extension of the desktop framework that finds production databases.</summary>
    public interface IFrameworkExtension
    {
        IProductionDatabase GetProductionDatabaseByWorkspaceName(ESRI.ArcGIS.esriSystem.IName ipWorkspaceName);
        IProductionDatabase GetProductionDatabaseByWorkspace(ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace);
        IProductionDatabase GetProductionDatabaseByWorkspaceAndOwner(ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace, string strOwner);
    }

    /// <summary>A step of a production process that can run and be rolled back.</summary>
    public interface IMVPCommand
    {
        void Execute(ESRI.ArcGIS.Geodatabase.IGPMessages ipGPMessages, ESRI.ArcGIS.esriSystem.ITrackCancel ipTrackCancel);
        void Rollback();
    }

    /// <summary>Told when the product library's workspace changes.</summary>
    public interface IPLEvents
    {
        void OnPLWorkspaceChanged();
    }

    public interface IHaveErrorInformation { }
    public interface IErrorInformation { }
    public interface IProductionDataManager { }
    public interface IProductionAppProperties { }
    public interface IProductionDataWorkspace { }
    public interface IPCatEntry { }
    public interface IPCatSolution { }
    public interface IPCatClass { }
    public interface IPCatSeries { }
    public interface IPCatProduct { }
    public interface IPCatInstance { }
    public interface IPCatAOI { }
    public interface IPCatProductCollection { }
    public interface ICommandBarName { }
    public interface IGraphicTable { }
    public interface IRevTableRow { }
    /// <summary>The Reviewer engine extension: the session it works in.</summary>
    public interface IRevEngineExtension
    {
        IRevSession ReviewerSession { get; }
    }
    public interface IRevResourceFilterSet { }

    public enum reviewerFeaturesSelection { }
}
