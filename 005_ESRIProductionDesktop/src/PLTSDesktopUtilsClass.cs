/*
 * Declares the managed side of a COM class of desktop helpers, identified by its GUID. The helpers
 * cover browse dialogs, command-bar and application lookups, editor queries and map-document
 * operations. Every member is an extern method with no managed body, so creating the class with
 * new activates the COM object and the runtime forwards each call to its native implementation.
 * Every string argument is marshaled as a BSTR. The methods share no managed state; callers chain
 * them through their types, for example the AppRef from GetCurrentApplication feeds the
 * Application_ methods, and the IEditor from Application_GetEditor feeds the Editor_ methods.
 */
namespace ESRI.Production.Desktop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the CLSID the runtime uses when it creates the native object behind this class.
    /// </summary>
    [ComImport, Guid("199C184C-4250-4F85-85CF-BF4D10843C5A"), TypeLibType((short) 2), ClassInterface((short) 0)]
    public class PLTSDesktopUtilsClass : PLTSDesktopUtils, IPLTSDesktopUtils
    {
        /// <summary>
        /// The int handle, title, button caption and starting location are passed through as given;
        /// BrowseForTable, BrowseForTextFile, BrowseForWorkspace, BrowseForGDBFeatureClass and
        /// BrowseForDirectory take the same four arguments and differ only in what they return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IFeatureClass BrowseForFeatureClass(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation);
        /// <summary>
        /// Adds one IGxObjectFilter to limit what can be picked; the returned IGxObject is generic,
        /// so callers cast it to the concrete type they expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Catalog.IGxObject BrowseForObject(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation, ESRI.ArcGIS.Catalog.IGxObjectFilter pGxFilter);
        /// <summary>
        /// Same as BrowseForObject, but takes a collection of filters instead of a single one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Catalog.IGxObject BrowseForObjectWithFilterCollection(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation, ESRI.ArcGIS.Catalog.IGxObjectFilterCollection pGxFilterCollection);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Geodatabase.ITable BrowseForTable(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation);
        /// <summary>
        /// Returns the chosen location as a plain string rather than as a geodatabase object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern string BrowseForTextFile(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IWorkspace BrowseForWorkspace(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation);
        /// <summary>
        /// Shares its signature and return type with BrowseForFeatureClass, so any difference in
        /// what each dialog offers lies in the native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IFeatureClass BrowseForGDBFeatureClass(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation);
        /// <summary>
        /// The BSTR that comes back is converted by the marshaler into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string BrowseForDirectory(int lHwnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sButtonCaption, [MarshalAs(UnmanagedType.BStr)] string sStartingLocation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool ArcMapSettings_GetLayerVisibility();
        /// <summary>
        /// Takes the application as an AppRef; Application_ShowCommandBar and
        /// Application_ShowCommandBarIfAvailable take the same AppRef plus a CLSID or ProgID string
        /// naming one bar.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void Application_HideAllCommandBars(ESRI.ArcGIS.Framework.AppRef ipApp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void Application_ShowCommandBar(ESRI.ArcGIS.Framework.AppRef ipApp, [MarshalAs(UnmanagedType.BStr)] string bstrCLSIDorPROGID);
        /// <summary>
        /// Answers for a bar named by CLSID or ProgID, the same identifier forms the show methods
        /// accept.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool Application_DoesCommandBarExist(ESRI.ArcGIS.Framework.AppRef ipApp, [MarshalAs(UnmanagedType.BStr)] string bstrProgIDorCLSID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void Application_ShowCommandBarIfAvailable(ESRI.ArcGIS.Framework.AppRef ipApp, [MarshalAs(UnmanagedType.BStr)] string bstrCLSIDorPROGID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void CloseCurrentDocument();
        /// <summary>
        /// Bars and commands are both named by CLSID strings; lngIndex is the position within the
        /// bar that is passed to the native insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void CommandBars_AddCommandItemToBar(ESRI.ArcGIS.Framework.ICommandBars ipCommandBars, [MarshalAs(UnmanagedType.BStr)] string bstrBarCLSID, [MarshalAs(UnmanagedType.BStr)] string bstrCommandCLSID, int lngIndex);
        /// <summary>
        /// Searches a single command bar for the item with the given GUID string, with bIsRecursive
        /// passed through; CommandBars_FindCommandItem searches a whole ICommandBars collection and
        /// adds the bNoCreate flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Framework.ICommandItem CommandBar_FindCommandItem(ESRI.ArcGIS.Framework.ICommandBar ipCommandBar, [MarshalAs(UnmanagedType.BStr)] string sGUID, bool bIsRecursive);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Framework.ICommandItem CommandBars_FindCommandItem(ESRI.ArcGIS.Framework.ICommandBars ipCommandBars, [MarshalAs(UnmanagedType.BStr)] string sGUID, bool bIsRecursive, bool bNoCreate);
        /// <summary>
        /// Returns the base IExtension, so callers cast it to the interface of the extension they
        /// asked for by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.esriSystem.IExtension GetFrameworkExtension(ESRI.ArcGIS.Framework.AppRef ipApplication, [MarshalAs(UnmanagedType.BStr)] string bstrExtensionName);
        /// <summary>
        /// Takes no arguments, so the native side finds the application itself; the AppRef it
        /// returns is what the Application_ methods, GetFrameworkExtension and Extension_IsEnabled
        /// expect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Framework.AppRef GetCurrentApplication();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Framework.IDocument GetCurrentDocument();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern string GetCurrentDocumentPath();
        /// <summary>
        /// The features come as an IEnumFeature together with their feature class and the editor;
        /// the bool carries the native result back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool Editor_DeleteFeatures(ESRI.ArcGIS.Editor.IEditor pEditor, ESRI.ArcGIS.Geodatabase.IFeatureClass ipFeatureClass, ESRI.ArcGIS.Geodatabase.IEnumFeature ipEnumFeatures);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Geodatabase.IFeatureClass Editor_GetFeatureClass(ESRI.ArcGIS.Editor.IEditor pEditor, [MarshalAs(UnmanagedType.BStr)] string sClassName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern int Editor_GetCurrentSubtypeCode(ESRI.ArcGIS.Editor.IEditor pEditor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Carto.ILayer Editor_GetLayerFromName(ESRI.ArcGIS.Editor.IEditor pEditor, [MarshalAs(UnmanagedType.BStr)] string sLayerName, bool bCaseSensitive);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Carto.ILayer Editor_GetLayerFromObjectPointer(ESRI.ArcGIS.Editor.IEditor pEditor, int lObjPtr);
        /// <summary>
        /// Supplies the IEditor that every Editor_ method except Editor_UsingTemplates takes as its
        /// first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Editor.IEditor Application_GetEditor(ESRI.ArcGIS.Framework.AppRef ipApp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool Application_InEditSession(ESRI.ArcGIS.Framework.AppRef ipApp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Application_TargetLayerName(ESRI.ArcGIS.Framework.AppRef ipApp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool Editor_IsEditing(ESRI.ArcGIS.Editor.IEditor pEditor);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool Editor_UsingTemplates();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool Extension_IsEnabled([MarshalAs(UnmanagedType.BStr)] string strExtensionName, ESRI.ArcGIS.Framework.AppRef ipApp);
        /// <summary>
        /// The handle is typed as the OLE_HANDLE alias; the returned ITrackCancel is the object
        /// callers keep for progress and cancel checks, with lNumSteps passed as its step count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel_CreateTrackCancelAndProgress([ComAliasName("stdole.OLE_HANDLE")] int hWnd, [MarshalAs(UnmanagedType.BStr)] string sTitle, [MarshalAs(UnmanagedType.BStr)] string sInitialMessage, int lNumSteps);
        /// <summary>
        /// Returns an ISet, which callers walk with Reset and Next and cast each element;
        /// MxDocument_GetFeatureLayers, MxDocument_GetStandaloneTables and MxDoc_GetDocWorkspaces
        /// return sets the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.esriSystem.ISet MxDocument_GetActiveDataframeWorkspaces(ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDocument);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Carto.IMap MxDocument_GetFocusMap(ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDoc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.esriSystem.ISet MxDocument_GetFeatureLayers(ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDocument);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.esriSystem.ISet MxDocument_GetStandaloneTables(ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDocument);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void MxDocument_SwitchActiveViewToPageLayout(ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDoc);
        /// <summary>
        /// The frame is placed by its corner dxMin, dyMin and sized by dWidth and dHeight; for
        /// example 1, 1, 4, 3 spans 1 to 5 on x and 1 to 4 on y.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void MxDoc_AddDataFrame(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument, [MarshalAs(UnmanagedType.BStr)] string sMapName, [MarshalAs(UnmanagedType.BStr)] string sElementName, double dxMin, double dyMin, double dWidth, double dHeight);
        /// <summary>
        /// bPagelayout selects which view the selected elements are grouped in, and sElementName is
        /// passed for the new group.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Carto.IGroupElement MxDoc_GroupSelectedElements(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument, bool bPagelayout, [MarshalAs(UnmanagedType.BStr)] string sElementName);
        /// <summary>
        /// bCaseSensitive decides whether sMapName must match the map's name exactly in case.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.Carto.IMap MxDoc_GetMap(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument, [MarshalAs(UnmanagedType.BStr)] string sMapName, bool bCaseSensitive);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ESRI.ArcGIS.esriSystem.ISet MxDoc_GetDocWorkspaces(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern string Registry_GetArcInfo8InstallPath();
    }
}
