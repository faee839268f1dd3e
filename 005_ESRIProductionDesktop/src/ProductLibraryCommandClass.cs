/*
 * Wraps a COM-creatable product library command that exposes only ICommand, with no Initialize
 * method. Any context it needs therefore reaches it only through the hook passed to OnCreate. Each
 * member is an extern InternalCall forwarded to the COM class under this Guid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop{
	/// <summary>
	/// With ClassInterfaceType.None, ICommand is the only interface through which COM callers reach
	/// these members.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5D164857-B084-4545-B729-48999B1E3971")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductLibraryCommandClass : ProductLibraryCommand, ESRI.ArcGIS.SystemUI.ICommand 
	{

		#region Public Properties

		public virtual extern bool Enabled { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern bool Checked { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Caption { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Tooltip { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string Message { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern int HelpContextID { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// The int is an OLE_HANDLE to a bitmap, not a count.
		/// </summary>
		public virtual extern int Bitmap { [MethodImpl(MethodImplOptions.InternalCall)][return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }

		public virtual extern string Category { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		#endregion
		#region Public Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();
		#endregion
	}
}
