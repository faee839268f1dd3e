using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ArcMapUI;


namespace ESRI.Production.Desktop
{
	[ComImport]
	[Guid("12CAF6B0-A96F-42DB-95BD-36AED75F6B28")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("ESRI.Production.Desktop.IProductionDocumentEvents\0\0")]
	public partial class ProductionDocumentListenerClass : ProductionDocumentListener, IProductionDocumentListener, IProductionDocumentEvents_Event, IDocumentEvents
	{

		/// <summary>
		/// Initializes necessary parameters for the document events.
		/// </summary>
		/// <param name="ipFrameworkExtension">Instance of the framework extension.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface)] IFrameworkMxExtension ipFrameworkExtension);

		/// <summary>
		/// Occurs when the extension is unloaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Shutdown();

		/// <summary>
		/// Occurs when data sources are repaired.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FireDataSourcesRepaired();

		#region DocumentEvents

		/// <summary>
		/// Occurs when the active view is changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ActiveViewChanged();

		/// <summary>
		/// Occurs when the maps of the document are changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MapsChanged();

		/// <summary>
		/// Occurs when the context menu is opened.
		/// </summary>
		/// <param name="x">X coordinate for the context menu.</param>
		/// <param name="y">Y coordinate for the context menu.</param>
		/// <param name="handled">True if the context menu is handled, otherwise false.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnContextMenu([In] int x, [In] int y, ref bool handled);

		/// <summary>
		/// Occurs when the document is newly created.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void NewDocument();

		/// <summary>
		/// Occurs when the document is open.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenDocument();

		/// <summary>
		/// Occurs when a document is about to be closed.
		/// </summary>
		/// <returns>True if the document is closed, false if the document is not closed.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool BeforeCloseDocument();

		/// <summary>
		/// Occurs when a document is closing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CloseDocument();

		#endregion
	}
}
