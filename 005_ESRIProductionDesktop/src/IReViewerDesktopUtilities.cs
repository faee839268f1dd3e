/*
 * Declares a COM utility interface for reviewer work in the desktop application. It is initialized
 * with the application reference and turns a bitmap handle into an OLE picture. It also writes
 * reviewer results for a session and looks up feature subtypes, layers and datasets in maps and
 * workspaces. Calls bind by vtable slot, so members must stay in this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{

	[Guid("01886FEE-A3BB-4D99-9113-E63F564E194A"),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IReViewerDesktopUtilities
	{
		/// <summary>
		/// The bitmap handle is passed as a 32-bit int, and the result is a stdole IPicture.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		stdole.IPicture BitmapHandleToScaledIPicture([In] int lngHwnd);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteErrorHelper([In, MarshalAs(UnmanagedType.Interface)] IRevSession ipRevSession, [In, MarshalAs(UnmanagedType.Interface)] IRevResultEnum ipRevErrors);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetFeatureSubtypeString([In, MarshalAs(UnmanagedType.Interface)] IFeature ipFeature);

		/// <summary>
		/// The layer is found from a dataset name and a workspace string, both passed as BSTRs,
		/// against the given application.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer GetFeatureLayer([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp, [In, MarshalAs(UnmanagedType.BStr)] string bstrDatasetName, [In, MarshalAs(UnmanagedType.BStr)] string bstrWorkspaceString);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISet Workspace_GetVersionedDatasets([In, MarshalAs(UnmanagedType.Interface)] IWorkspace ipWorkspace);
		
		/// <summary>
		/// The two bool flags restrict the result to visible layers and to datasets registered as
		/// versioned; the source workspace is passed in as well.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ISet Map_GetUniqueDatasets([In, MarshalAs(UnmanagedType.Interface)] IMap ipMap, [In] bool vblnVisibleOnly, [In] bool vblnRegisteredVersionedOnly, [In, MarshalAs(UnmanagedType.Interface)] IWorkspace ipSourceWorkspace);
	}
}
