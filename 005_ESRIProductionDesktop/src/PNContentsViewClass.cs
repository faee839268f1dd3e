/*
 * Managed handle for a COM coclass that implements IContentsView and IPNContentsView, so managed
 * code can work with the native object through either interface. Each property and method is
 * extern and has no body, and the runtime routes every call to the instance created from this
 * GUID. Strings cross as BSTRs and item arguments cross as VARIANTs, so the native side receives
 * boxed values rather than typed objects. No state is kept on the managed side.
 */
using ESRI.ArcGIS.ArcMapUI;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("83CFBE76-CD0A-4D8D-A7D1-5271468B6DAC")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PNContentsViewClass : PNContentsView, IContentsView, IPNContentsView
	{
#pragma warning disable 0108
		public virtual extern string Name
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The handle comes back as an int tagged with the OLE_HANDLE alias, which COM uses for
		/// window handles.
		/// </summary>
		public virtual extern int hWnd
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: ComAliasName("stdole.OLE_HANDLE")]
			get;
		}

		/// <summary>
		/// parentHWnd uses the same OLE_HANDLE alias, while Document is marshaled as a typed
		/// interface pointer rather than a VARIANT.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Activate([ComAliasName("stdole.OLE_HANDLE"), In] int parentHWnd, [MarshalAs(UnmanagedType.Interface), In] IMxDocument Document);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

		/// <summary>
		/// item is marshaled as a VARIANT, so a null argument reaches the native side as an empty
		/// VARIANT.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Refresh([MarshalAs(UnmanagedType.Struct), In] object item);

		/// <summary>
		/// Both accessors marshal through VARIANT, so the getter can return any boxed COM value or
		/// null, and callers must cast the result.
		/// </summary>
		public virtual extern object SelectedItem
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;

			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct), In]
			set;
		}

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddToSelectedItems([MarshalAs(UnmanagedType.Struct), In] object item);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void RemoveFromSelectedItems([MarshalAs(UnmanagedType.Struct), In] object item);

		/// <summary>
		/// This property is marshaled the same way as SelectedItem, so both reads and writes cross
		/// as VARIANTs.
		/// </summary>
		public virtual extern object ContextItem
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;

			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.Struct), In]
			set;
		}

		public virtual extern bool ShowLines
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		public virtual extern bool Visible
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;

			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// This property has no getter, so its current value cannot be read back through this
		/// wrapper.
		/// </summary>
		public virtual extern bool ProcessEvents
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
#pragma warning restore 0108
	}
}
