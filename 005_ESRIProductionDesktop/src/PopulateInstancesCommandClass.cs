/*
 * Wraps a COM-creatable menu command for a catalog product node so managed code can call it. Each
 * member is an extern InternalCall that the runtime forwards to the COM class registered under
 * this Guid. It has the same ICommand surface as the instance command, with
 * IPNProductNodeMenuCommand in place of the instance-node interface. Of its two Initialize
 * overloads, one takes only a product library and the other also takes an IPCatProduct. State set
 * through Initialize is kept inside the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop{
	/// <summary>
	/// No class interface is generated, so callers use the listed interfaces, and FCanCreate lets
	/// the class be instantiated.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5BDC8FCF-3EEB-4B91-B8B6-E8CF536F4B69")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PopulateInstancesCommandClass : PopulateInstancesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNProductNodeMenuCommand, IPopulateInstancesCommand 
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
		/// The return value is an OLE_HANDLE to a bitmap, not a numeric value to do arithmetic on.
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
		#region IPopulateInstancesCommand Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatProduct pPCatProduct, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}
}
