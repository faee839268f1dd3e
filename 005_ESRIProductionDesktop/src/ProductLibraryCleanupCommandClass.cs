/*
 * Wraps a COM-creatable cleanup command for the product library so managed code can call it. All
 * members are extern InternalCall, and each forwards to the COM class registered under this Guid.
 * The ICommand members give its display text, enabled and checked state, and the OnCreate and
 * OnClick entry points. IPNMenuCommand lets it take part as a menu command. Its only Initialize
 * overload takes a product library, and the COM object keeps that reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop{
	/// <summary>
	/// No class interface is generated and FCanCreate permits creation, so callers go through the
	/// listed interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DB59CD7D-4F5B-4EF7-BB3E-2D7E74FC5E87")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductLibraryCleanupCommandClass : ProductLibraryCleanupCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IProductLibraryCleanupCommand 
	{

		#region ICommand Members

		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// The value is an OLE_HANDLE for the command's bitmap.
		/// </summary>
		public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)][return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }
		public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
		#endregion
		#region IProductLibraryCleanupCommand Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}
}
