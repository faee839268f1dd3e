/*
 * Wraps a creatable COM utility object for the Reviewer desktop, with each extern stub forwarded
 * by the runtime to native code. The calls turn a bitmap handle into a scaled picture, pass a
 * session and a result enumeration to WriteErrorHelper, and build a subtype string for a feature.
 * Others find a layer from dataset and workspace strings and collect datasets from a workspace or
 * a map. Initialize and GetFeatureLayer both take the ArcGIS application reference.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.Catalog;
    using ESRI.ArcGIS.Editor;
    using ESRI.ArcGIS.Framework;
    
    
    [Guid("D6DE1F8E-72A4-4293-831A-F0F582D1BBB1")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class ReViewerDesktopUtilitiesClass : ReViewerDesktopUtilities, IReViewerDesktopUtilities
    {
        /// <summary>
        /// The result is an stdole IPicture returned as an interface pointer, built from the handle
        /// passed in lngHwnd.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern stdole.IPicture BitmapHandleToScaledIPicture([In()] int lngHwnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Framework.AppRef ipApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void WriteErrorHelper([MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IRevSession ipRevSession, [MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IRevResultEnum ipRevErrors);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string GetFeatureSubtypeString([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IFeature ipFeature);
        /// <summary>
        /// Both names are marshaled as BSTRs. The result is typed as the general ILayer interface,
        /// so query it for a feature layer interface if one is needed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern ESRI.ArcGIS.Carto.ILayer GetFeatureLayer([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Framework.AppRef ipApp, [MarshalAs(UnmanagedType.BStr), In()] string bstrDatasetName, [MarshalAs(UnmanagedType.BStr), In()] string bstrWorkspaceString);
        /// <summary>
        /// Results come back as an untyped esriSystem ISet, so each element must be queried for the
        /// dataset interface the caller needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern ESRI.ArcGIS.esriSystem.ISet Workspace_GetVersionedDatasets([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IWorkspace ipWorkspace);
        /// <summary>
        /// The two bools and ipSourceWorkspace shape which datasets of the map are gathered; like
        /// the workspace variant, the result is an untyped ISet.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern ESRI.ArcGIS.esriSystem.ISet Map_GetUniqueDatasets([MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Carto.IMap ipMap, [In()] bool vblnVisibleOnly, [In()] bool vblnRegisteredVersionedOnly, [MarshalAs(UnmanagedType.Interface), In()] ESRI.ArcGIS.Geodatabase.IWorkspace ipSourceWorkspace);
    }
}
