/*
 * Managed handle for a COM coclass that implements IPNEditExtension, IExtension, the ArcGIS
 * IEditEvents handlers and IPLEvents. Startup, Name and Shutdown come from IExtension, and the
 * On-prefixed methods together with AfterDrawSketch are event handlers. PreProcessMxd and
 * PostProcessMxd each take a path string and boolean flags. Every member is extern, so each call
 * runs in the native instance created from the GUID, and that instance holds all the state.
 */
using ESRI.ArcGIS.esriSystem;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("F8F726C8-53D4-4654-AC79-6C9243541E77")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PNEditExtensionClass : PNEditExtension, IPNEditExtension, IExtension, ESRI.ArcGIS.Editor.IEditEvents, ESRI.Production.Engine.IPLEvents
	{
		/// <summary>
		/// pPCatProduct crosses as an interface pointer and sMxdPath as a BSTR. bCheckoutDatabases
		/// is passed in by value only.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PreProcessMxd([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IPCatProduct pPCatProduct, [MarshalAs(UnmanagedType.BStr), In] string sMxdPath, [In] bool bCheckoutDatabases);

		/// <summary>
		/// This method takes the same path as a BSTR, plus a flag; nothing flows back to the
		/// caller.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PostProcessMxd([MarshalAs(UnmanagedType.BStr), In] string sMxdPath, [In] bool bIsInArcMap);

		public virtual extern string Name
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// initializationData is a VARIANT passed by ref, so any value the native Startup writes
		/// replaces the caller's variable after the call.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Startup([MarshalAs(UnmanagedType.Struct), In] ref object initializationData);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnSelectionChanged();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentLayerChanged();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnCurrentTaskChanged();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnSketchModified();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnSketchFinished();

		/// <summary>
		/// The display arrives as an IDisplay interface pointer for the handler to draw with.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AfterDrawSketch([MarshalAs(UnmanagedType.Interface), In] ESRI.ArcGIS.Display.IDisplay pDpy);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnStartEditing();

		/// <summary>
		/// save is the only argument this handler receives; it is a plain in-only bool.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnStopEditing([In] bool save);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnConflictsDetected();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnUndo();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnRedo();

		/// <summary>
		/// The create, change and delete handlers each take the affected row as an IObject
		/// interface pointer.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnCreateFeature([MarshalAs(UnmanagedType.Interface), In] ESRI.ArcGIS.Geodatabase.IObject obj);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnChangeFeature([MarshalAs(UnmanagedType.Interface), In] ESRI.ArcGIS.Geodatabase.IObject obj);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnDeleteFeature([MarshalAs(UnmanagedType.Interface), In] ESRI.ArcGIS.Geodatabase.IObject obj);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnPLWorkspaceChanged();
	}
}
