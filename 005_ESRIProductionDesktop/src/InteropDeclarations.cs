using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    /// <summary>A command of the product library's tree.</summary>
    public interface IPNMenuCommand
    {
        void Initialize(IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of a solution node of the product library's tree.</summary>
    public interface IPNSolutionNodeMenuCommand
    {
        void Initialize(IPCatSolution pPCatSolution, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of a class node of the product library's tree.</summary>
    public interface IPNClassNodeMenuCommand
    {
        void Initialize(IPCatClass pPCatClass, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of a series node of the product library's tree.</summary>
    public interface IPNSeriesNodeMenuCommand
    {
        void Initialize(IPCatSeries pPCatSeries, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of a product node of the product library's tree.</summary>
    public interface IPNProductNodeMenuCommand
    {
        void Initialize(IPCatProduct pPCatProduct, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of an instance node of the product library's tree.</summary>
    public interface IPNInstanceNodeMenuCommand
    {
        void Initialize(IPCatInstance pPCatInstance, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of an area of interest node of the product library's tree.</summary>
    public interface IPNAOINodeMenuCommand
    {
        void Initialize(IPCatAOI pPCatAOI, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command of any entry node of the product library's tree.</summary>
    public interface IPNGenericNodeMenuCommand
    {
        void Initialize(IPCatEntry pPCatEntry, IProductLibrary ipProductLibrary);
    }

    /// <summary>A command run on several products at once.</summary>
    public interface IProductBatchCommand
    {
        void InitializeBatchCommand(IPCatProductCollection pPCatProductColl);
    }

    /// <summary>A command given its context object before it is created.</summary>
    public interface ICommandInitialize
    {
        void Initialize(object pUnknown);
    }

    /// <summary>A property page that shows several types of items.</summary>
    public interface IMultiItemPropertyPage
    {
        void AddType(System.Guid oNewType);
    }

    /// <summary>A page of the product library's tool options.</summary>
    public interface IProductLibraryToolOptions
    {
        void Initialize(IProductLibrary ipProductLibrary, int Hwnd);
        void Apply();
        void Cancel();
        bool get_EnvironmentChanged();
    }

    /// <summary>What the commit errors dialog gives back to the desktop that shows it.</summary>
    public interface IRevCommitErrorDialog : IDialog
    {
        void Initialize(AppRef ipApp);
        bool Cancelled { get; }
        string CommitString { get; }
        int Severity { get; }
        string Notes { get; }
    }

    // The outgoing interfaces the sink helpers implement.
    public interface IPMEditingEvents
    {
        void OnUpdateTabSelectionChange();
    }

    public interface IProductionDocumentEvents { }
    public interface IProductionMapEvents { }
    public interface IProductionPageLayoutEvents { }

    public interface _IPSViewsEventHolderEvents
    {
        void ViewCreated(object vValue);
        void ViewSelected(object vValue);
        void ViewChanged(object vValue);
        void UpdateViews();
    }

    // The event interfaces of the classes that raise events: the providers write add_X/remove_X
    // methods and the wrappers declare no events, so nothing is shared.
    public interface IComPropertySheetEvents_Event { }
    public interface IDocumentEvents_Event { }
    public interface IEditEvents_Event { }
    public interface IPMEditingEvents_Event { }
    public interface IProductionDocumentEvents_Event { }
    public interface IProductionMapEvents_Event { }
    public interface IProductionPageLayoutEvents_Event { }

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IComPropertySheetEvents_OnApplyEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPMEditingEvents_OnUpdateTabSelectionChangeEventHandler();

    // Types named by the interfaces and wrappers only.
    public interface IFrameworkMxExtension { }
    public interface IDockableWindowForm { }
    public interface IPNTreeViewControl { }
    public interface ILayerRendererSettings { }

    public enum enumDataSourceType { }
    public enum mcsCurrentTemplateType { }
}
