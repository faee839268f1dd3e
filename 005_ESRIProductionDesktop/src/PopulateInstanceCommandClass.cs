/*
 * Wraps a COM-creatable menu command for a catalog instance node so managed code can call it.
 * Every member is an extern InternalCall, so the runtime forwards each call to the COM class
 * registered under this Guid, and no managed body runs. Display text, state and bitmap come from
 * the ICommand getters, and OnCreate and OnClick carry the host's hook and the user's click. The
 * two Initialize overloads both take a product library, and one of them also takes an
 * IPCatInstance. Whatever Initialize stores is held by the COM object, not by this wrapper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop{
	/// <summary>
	/// ClassInterfaceType.None means no class interface is exposed, so COM callers reach these
	/// members only through the listed interfaces, and FCanCreate marks the class as creatable.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("51E1FACE-A2AC-4F22-AFED-060F64B6E7D1")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PopulateInstanceCommandClass : PopulateInstanceCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNInstanceNodeMenuCommand, IPopulateInstanceCommand 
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
		/// The int is an OLE_HANDLE, so it is a bitmap handle owned by the COM side, not an index
		/// or a size.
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
		#region IPopulateInstanceCommand Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// This overload takes the same library as the one above and also binds the command to one
		/// instance node.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatInstance pPCatInstance, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}
}
