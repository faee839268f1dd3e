using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;


namespace ESRI.Production.Desktop
{
	/// <summary>
	/// Class declared with ComImport, so creating it asks COM for the coclass with this Guid; the
	/// Guid must match the registered component or creation fails. ClassInterfaceType.None means
	/// callers reach it only through the listed interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("D9F94AC7-DEE1-43CA-894F-B21822F12155")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductLibraryDockableWindowClass : ProductLibraryDockableWindow, ISupportErrorInfo, IActiveViewEvents, IDockableWindowDef
	{
		/// <summary>
		/// Marked InternalCall with no body: the runtime forwards the call to the COM object, so
		/// each signature and its marshaling attributes must match the native interface exactly or
		/// calls will misroute or corrupt arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterfaceSupportsErrorInfo([In] ref Guid riid);

		#region IActiveViewEvents Members

		/// <summary>
		/// Occurs when the content of the map is changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsChanged();

		/// <summary>
		/// Occurs when all the layers are removed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContentsCleared();

		/// <summary>
		/// Occurs when the item is added into an active view.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemAdded([In] [MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Occurs when the item is removed from an active view.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemDeleted([In] [MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Occurs when the item is rearranged in an active view.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemReordered([In] [MarshalAs(UnmanagedType.Struct)] object Item, [In] int toIndex);

		/// <summary>
		/// Occurs when the selection is changed in an active view.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SelectionChanged();

		/// <summary>
		/// Occurs when the view is refreshed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ViewRefreshed([In] [MarshalAs(UnmanagedType.Interface)] IActiveView View, [In] esriViewDrawPhase phase, [In] [MarshalAs(UnmanagedType.Struct)] object Data, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope envelope);

		/// <summary>
		/// Occurs after each display phase is drawn in ArcMap.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDraw([In] [MarshalAs(UnmanagedType.Interface)] IDisplay Display, [In] esriViewDrawPhase phase);

		/// <summary>
		/// Occurs after each layer is drawn in ArcMap.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterItemDraw([In] short Index, [In] [MarshalAs(UnmanagedType.Interface)] IDisplay Display, esriDrawPhase phase);

		/// <summary>
		/// Occurs when the focus map is changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FocusMapChanged();

		/// <summary>
		/// Occurs after a spatial reference is changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SpatialReferenceChanged();

		#endregion

		/// <summary>
		/// Occurs when this object is created.
		/// </summary>
		/// <param name="hook">Instance of the application.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.IDispatch)] object hook);

		/// <summary>
		/// Gets the window handle of the window control.
		/// </summary>
		public virtual extern int ChildHWND
		{
			// The handle is returned as an int aliased to OLE_HANDLE; treat it as an opaque window
			// handle, not a number to compute with.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
			get;
		}

		/// <summary>
		/// Gets the name of the dockable window.
		/// </summary>
		public virtual extern string Name
		{
			// Marshaled as a BSTR, which the interop layer turns into a managed string and frees
			// afterwards.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Gets the caption of the dockable window.
		/// </summary>
		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Occurs when this object is destroyed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnDestroy();

		/// <summary>
		/// Gets the user data.
		/// </summary>
		public virtual extern object UserData
		{
			// Marshaled as Struct, meaning a VARIANT; the managed value can be any type the native
			// side packs into it, including null.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}
	}
}
