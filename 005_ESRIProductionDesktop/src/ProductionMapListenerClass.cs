using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;


namespace ESRI.Production.Desktop
{
	[ComImport]
	[ComSourceInterfaces("ESRI.Production.Desktop.IProductionMapEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("87013424-BB64-47C8-A08B-2DBCE2B48A8D")]
	public partial class ProductionMapListenerClass : ProductionMapListener, IProductionMapListener, IProductionMapEvents_Event, IActiveViewEvents
	{

		/// <summary>
		/// Prepares this extension to get events from the map client it is attached to.
		/// </summary>
		/// <param name="ipFrameworkExtension">Instance of the framework extension.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface)] IFrameworkMxExtension ipFrameworkExtension);

		/// <summary>
		/// Reinitializes the listener when the extension is reinitialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reinitialize();

		/// <summary>
		/// Occurs when the extension is unloaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

		#region IActiveViewEvents Members

		/// <summary>
		/// Invoke when the contents of the active view has been changed.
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
		/// <param name="Item">Layer which was added.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemAdded([In] [MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Occurs when the item is removed from an active view.
		/// </summary>
		/// <param name="Item">Layer which was removed.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ItemDeleted([In] [MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Occurs when the item is rearranged in an active view.
		/// </summary>
		/// <param name="Item">Layer which is rearranged.</param>
		/// <param name="toIndex">Index to which the item is moved.</param>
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
		/// <param name="View">An active view.</param>
		/// <param name="phase">An esriViewDrawPhase.</param>
		/// <param name="Data">The tip text.</param>
		/// <param name="envelope">The tip bounds.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ViewRefreshed([In] [MarshalAs(UnmanagedType.Interface)] IActiveView View, [In] esriViewDrawPhase phase, [In] [MarshalAs(UnmanagedType.Struct)] object Data, [In] [MarshalAs(UnmanagedType.Interface)] IEnvelope envelope);

		/// <summary>
		/// Occurs after each display phase is drawn in ArcMap. 
		/// </summary>
		/// <param name="Display">An IDisplay.</param>
		/// <param name="phase">An esriViewDrawPhase.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterDraw([In] [MarshalAs(UnmanagedType.Interface)] IDisplay Display, [In] esriViewDrawPhase phase);

		/// <summary>
		/// Occurs after each layer is drawn in ArcMap. 
		/// </summary>
		/// <param name="Index">An integer index into the list of Layers.</param>
		/// <param name="Display">An IDisplay.</param>
		/// <param name="phase">An esriDrawPhase.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AfterItemDraw([In] short Index, [In] [MarshalAs(UnmanagedType.Interface)] IDisplay Display, esriDrawPhase phase);

		/// <summary>
		/// Occurs when the focus map is changed
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FocusMapChanged();

		/// <summary>
		/// Occurs when the spatial reference is changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SpatialReferenceChanged();
		#endregion
	}
}
