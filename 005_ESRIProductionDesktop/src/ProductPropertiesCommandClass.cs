/*
 * Exposes a COM-created command to .NET. Every member is an extern InternalCall stub, so the
 * runtime forwards each call to the COM object and no logic runs in managed code. The properties
 * supply the button state, text, help and icon that the host UI reads. OnCreate, OnClick and the
 * two Initialize overloads pass in the hook, the product library and, optionally, a catalog
 * product.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.SystemUI;
using ESRI.Production.Engine;


namespace ESRI.Production.Desktop
{
	/// <summary>
	/// ComImport with this Guid makes new ProductPropertiesCommandClass() create the COM class
	/// registered under that CLSID, rather than a managed object.
	/// </summary>
	[ComImport]
	[Guid("C6F74B24-02EC-45C2-823B-018C5B605B8E")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class ProductPropertiesCommandClass : ProductPropertiesCommand, ICommand, IPNMenuCommand, IProductPropertiesCommand, IPNProductNodeMenuCommand
	{
		/// <summary>
		/// Read-only from .NET, so the COM object alone decides when the command is available.
		/// </summary>
		public virtual extern bool Enabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool Checked
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// BStr marshaling turns the returned COM string into a .NET string on each read.
		/// </summary>
		public virtual extern string Caption
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Tooltip
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string Message
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern string HelpFile
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		public virtual extern int HelpContextID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The int is a handle to the command's image, typed as OLE_HANDLE in the type library.
		/// </summary>
		public virtual extern int Bitmap
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
			get;
		}

		public virtual extern string Category
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Occurs when this command is created.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In] [MarshalAs(UnmanagedType.IDispatch)] object Hook);

		/// <summary>
		/// Occurs when this command is clicked.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();

		#region IProductPropertiesCommand Members

		/// <summary>
		/// Initializes necessary parameters for the command.
		/// </summary>
		/// <param name="ipProductLibrary">Instance of the product library.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

		/// <summary>
		/// Initializes necessary parameters for the command.
		/// </summary>
		/// <param name="pPCatProduct">Instance of the catalog product.</param>
		/// <param name="ipProductLibrary">Instance of the product library.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In] [MarshalAs(UnmanagedType.Interface)] IPCatProduct pPCatProduct, [In] [MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);
		#endregion
	}
}
