/*
 * Declares the coclass interfaces of the desktop wrapper classes together with their default
 * interfaces. Most coclass interfaces extend exactly one default interface, so a reference typed
 * by the class name reaches exactly the members that interface declares. Eleven extend nothing and
 * carry no members. Most default interfaces are empty. Nine declare members: initialization and
 * shutdown of listeners, event firing, modal display, mxd pre- and post-processing, and a
 * parameterless Execute, taking ArcGIS framework and Production engine types. None of these
 * interfaces hold code.
 */
using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
    // The coclass interfaces the wrapper classes derive from: each extends the class's default
    // interface where the class names one.
    public interface CKBDataModelToolOptionsCommand : ICKBDataModelToolOptionsCommand { }
    /// <summary>
    /// Like most coclass interfaces here, this one extends an empty default interface, so it
    /// declares no members. It still gives a distinct type that code can test or cast for.
    /// </summary>
    public interface CKBFileGeneralPropertyPage : ICKBFileGeneralPropertyPage { }
    public interface CKBFileHistoryPropertyPage : ICKBFileHistoryPropertyPage { }
    public interface CKBFileSummaryPropertyPage : ICKBFileSummaryPropertyPage { }
    public interface CheckInClassTemplateCommand : ICheckInClassTemplateCommand { }
    public interface AOIClassPropertyPage : IAOIClassPropertyPage { }
    public interface AOIPropertiesCommand : IAOIPropertiesCommand { }
    public interface AssignToExtentAOICommand : IAssignToExtentAOICommand { }
    public interface NewSolutionCommand : INewSolutionCommand { }
    public interface NewProductCommand : INewProductCommand { }
    public interface NewSeriesCommand : INewSeriesCommand { }
    /// <summary>
    /// Through its base interface, this exposes the four-argument Initialize declared by
    /// IOpenProductMxdCommand.
    /// </summary>
    public interface OpenProductMxdCommand : IOpenProductMxdCommand { }
    public interface OverviewWindowCommand : IOverviewWindowCommand { }
    public interface PCatEntryFileLinkPropertyPage : IPCatEntryFileLinkPropertyPage { }
    public interface CheckInCommand : ICheckInCommand { }
    public interface CheckInSeriesTemplateCommand : ICheckInSeriesTemplateCommand { }
    public interface CheckOutClassTemplateCommand : ICheckOutClassTemplateCommand { }
    public interface CheckOutCommand : ICheckOutCommand { }
    public interface CheckOutSeriesTemplateCommand : ICheckOutSeriesTemplateCommand { }
    /// <summary>
    /// Exposes IChooseWriteLocationDialog's Initialize, which takes only the application reference.
    /// </summary>
    public interface ChooseWriteLocationDialog : IChooseWriteLocationDialog { }
    public interface GeneralAOIPropertyPage : IGeneralAOIPropertyPage { }
    public interface GeneralClassPropertyPage : IGeneralClassPropertyPage { }
    public interface GeneralInstancePropertyPage : IGeneralInstancePropertyPage { }
    public interface GeneralProductPropertyPage : IGeneralProductPropertyPage { }
    public interface GeneralSeriesPropertyPage : IGeneralSeriesPropertyPage { }
    public interface GeneralSolutionPropertyPage : IGeneralSolutionPropertyPage { }
    public interface GetLocalCopyClassTemplateCommand : IGetLocalCopyClassTemplateCommand { }
    public interface GetLocalCopyCommand : IGetLocalCopyCommand { }
    public interface GetLocalCopySeriesTemplateCommand : IGetLocalCopySeriesTemplateCommand { }
    /// <summary>
    /// Has no base interface, so a reference of this type reaches no members at all. The same holds
    /// for ten others below.
    /// </summary>
    public interface GxPropertiesCommand { }
    public interface GxPropertiesExtension : IGxPropertiesExtension { }
    public interface PCatMapPropertyPage { }
    public interface PLTSComPropertySheet { }
    public interface PLTSDesktopUtils : IPLTSDesktopUtils { }
    public interface PLTSEditor : IPLTSEditor { }
    public interface PLTSSQLStatementEdit : IPLTSSQLStatementEdit { }
    /// <summary>
    /// Its only member, through its base interface, is FireUpdateTabSelectionChange.
    /// </summary>
    public interface PMEditingEventManager : IPMEditingEventManager { }
    public interface PNContentsView : IPNContentsView { }
    public interface PNDeleteNodeCommand : IPNDeleteNodeCommand { }
    /// <summary>
    /// Gives access to IPNEditExtension's two mxd calls.
    /// </summary>
    public interface PNEditExtension : IPNEditExtension { }
    public interface PNEntryTypeEditorCommand : IPNEntryTypeEditorCommand { }
    public interface PNPropertySheet : IPNPropertySheet { }
    public interface PermissionCommand : IPermissionCommand { }
    public interface PopulateInstanceCommand : IPopulateInstanceCommand { }
    public interface PopulateInstancesCommand : IPopulateInstancesCommand { }
    public interface ProductInstanceClassPropertyPage : IProductInstanceClassPropertyPage { }
    public interface ProductLibraryBrowser : IProductLibraryBrowser { }
    public interface ProductLibraryCleanupCommand : IProductLibraryCleanupCommand { }
    public interface ProductLibraryCommand { }
    public interface ProductLibraryConfigureCommand { }
    public interface ProductLibraryDockableWindow { }
    public interface ProductPropertiesCommand : IProductPropertiesCommand { }
    public interface ProductionDBConfigureCommand { }
    /// <summary>
    /// The three listener coclass interfaces each extend a listener interface that takes an
    /// IFrameworkMxExtension in Initialize.
    /// </summary>
    public interface ProductionDocumentListener : IProductionDocumentListener { }
    public interface ProductionMapListener : IProductionMapListener { }
    public interface ProductionPageLayoutListener : IProductionPageLayoutListener { }
    public interface PublishClassPropertyPage : IPublishClassPropertyPage { }
    public interface ReViewerDesktopUtilities : IReViewerDesktopUtilities { }
    public interface RefreshTreeCommand : IRefreshTreeCommand { }
    public interface RemoveAOICommand : IRemoveAOICommand { }
    public interface RemoveProductLibraryCommand { }
    public interface ReviewerCheckPropertyPageHelper : IReviewerCheckPropertyPageHelper { }
    public interface SelectCommand : ISelectCommand { }
    public interface SelectProductLibraryCommand : ISelectProductLibraryCommand { }
    public interface SelectViewCmd { }
    public interface SeriesPropertiesCommand : ISeriesPropertiesCommand { }
    public interface SetDataModelVersionAsActiveCommand : ISetDataModelVersionAsActiveCommand { }
    public interface SetDataSourceCommand { }
    public interface SolutionPropertiesCommand : ISolutionPropertiesCommand { }
    public interface ImplementInstancesCommand : IImplementInstancesCommand { }
    public interface InstancePropertiesCommand : IInstancePropertiesCommand { }
    /// <summary>
    /// Exposes only the parameterless Execute of IMBRCalculatorLite.
    /// </summary>
    public interface MBRCalculatorLite : IMBRCalculatorLite { }
    public interface ManageFilesCommand : IManageFilesCommand { }
    public interface ImplementInstanceCommand : IImplementInstanceCommand { }
    public interface MxPropertiesCommand { }
    public interface MxPropertiesExtension : IMxPropertiesExtension { }

    // The default interfaces of the wrapper classes. Each holds the members of its class that no
    // other interface of the class holds; the rest come from the shared interfaces.
    public interface ICKBDataModelToolOptionsCommand { }
    public interface ICKBFileGeneralPropertyPage { }
    public interface ICKBFileHistoryPropertyPage { }
    public interface ICKBFileSummaryPropertyPage { }
    public interface ICheckInClassTemplateCommand { }
    public interface IAOIClassPropertyPage { }
    public interface IAOIPropertiesCommand { }
    public interface IAssignToExtentAOICommand { }
    public interface INewSolutionCommand { }
    public interface INewProductCommand { }
    public interface INewSeriesCommand { }
    public interface IOpenProductMxdCommand
    {
        /// <summary>
        /// Receives the application reference, the product library, the catalog product and a
        /// checkout path string in one call. No other member is declared.
        /// </summary>
        void Initialize(AppRef ipApplication, IProductLibrary ipProductLibrary, IPCatProduct ipPCatProduct, string bstrCheckoutPath);
    }
    public interface IOverviewWindowCommand { }
    public interface IPCatEntryFileLinkPropertyPage { }
    public interface ICheckInCommand { }
    public interface ICheckInSeriesTemplateCommand { }
    public interface ICheckOutClassTemplateCommand { }
    public interface ICheckOutCommand { }
    public interface ICheckOutSeriesTemplateCommand { }
    public interface IChooseWriteLocationDialog
    {
        /// <summary>
        /// Takes an AppRef and nothing else. This is the only member of the dialog's interface.
        /// </summary>
        void Initialize(AppRef ipApp);
    }
    public interface IGeneralAOIPropertyPage { }
    public interface IGeneralClassPropertyPage { }
    public interface IGeneralInstancePropertyPage { }
    public interface IGeneralProductPropertyPage { }
    public interface IGeneralSeriesPropertyPage { }
    public interface IGeneralSolutionPropertyPage { }
    public interface IGetLocalCopyClassTemplateCommand { }
    public interface IGetLocalCopyCommand { }
    public interface IGetLocalCopySeriesTemplateCommand { }
    public interface IGxPropertiesExtension { }
    public interface IPMEditingEventManager
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so callers only signal the change and pass no
        /// data with it.
        /// </summary>
        void FireUpdateTabSelectionChange();
    }
    public interface IPNContentsView { }
    public interface IPNDeleteNodeCommand { }
    public interface IPNEditExtension
    {
        /// <summary>
        /// Takes a catalog product, an mxd path and a flag for checking out databases.
        /// </summary>
        void PreProcessMxd(IPCatProduct pPCatProduct, string sMxdPath, bool bCheckoutDatabases);
        /// <summary>
        /// Takes the mxd path and a flag for whether it runs in ArcMap. The interface sets no
        /// required order between this and PreProcessMxd.
        /// </summary>
        void PostProcessMxd(string sMxdPath, bool bIsInArcMap);
    }
    public interface IPNEntryTypeEditorCommand { }
    public interface IPNPropertySheet { }
    public interface IPermissionCommand { }
    public interface IPopulateInstanceCommand { }
    public interface IPopulateInstancesCommand { }
    public interface IProductInstanceClassPropertyPage { }
    public interface IProductLibraryBrowser
    {
        /// <summary>
        /// Takes one int, hWnd, and returns nothing.
        /// </summary>
        void DoModal(int hWnd);
    }
    public interface IProductLibraryCleanupCommand { }
    public interface IProductPropertiesCommand { }
    public interface IProductionDocumentListener
    {
        /// <summary>
        /// All three listener interfaces share Initialize(IFrameworkMxExtension) and Shutdown. This
        /// one adds FireDataSourcesRepaired instead of Reinitialize.
        /// </summary>
        void Initialize(IFrameworkMxExtension ipFrameworkExtension);
        void Shutdown();
        void FireDataSourcesRepaired();
    }
    public interface IProductionMapListener
    {
        /// <summary>
        /// The map listener and the page-layout listener declare the same three members with the
        /// same signatures.
        /// </summary>
        void Initialize(IFrameworkMxExtension ipFrameworkExtension);
        void Reinitialize();
        void Shutdown();
    }
    public interface IProductionPageLayoutListener
    {
        void Initialize(IFrameworkMxExtension ipFrameworkExtension);
        void Reinitialize();
        void Shutdown();
    }
    public interface IPublishClassPropertyPage { }
    public interface IRemoveAOICommand { }
    public interface ISelectCommand { }
    public interface ISelectProductLibraryCommand { }
    public interface ISeriesPropertiesCommand { }
    public interface ISetDataModelVersionAsActiveCommand { }
    public interface ISolutionPropertiesCommand { }
    public interface IImplementInstancesCommand { }
    public interface IInstancePropertiesCommand { }
    public interface IMBRCalculatorLite
    {
        /// <summary>
        /// Takes no input and returns nothing, so any result must be read through other members of
        /// the implementing class.
        /// </summary>
        void Execute();
    }
    public interface IManageFilesCommand { }
    public interface IImplementInstanceCommand { }
    public interface IMxPropertiesExtension { }
}
