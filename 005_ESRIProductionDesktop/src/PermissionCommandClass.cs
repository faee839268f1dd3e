/*
 * Managed handle for a COM coclass that implements ICommand, several menu-command interfaces and
 * IPermissionCommand. The properties have getters only, and each read goes to the native object.
 * OnCreate hands the native object a hook as IDispatch. The two Initialize overloads take a
 * product library, and one also takes an IPCatSeries. All state lives in the native instance
 * behind the GUID.
 */
using ESRI.ArcGIS.ArcMapUI;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("B19638B7-BEBB-40CB-AD66-DD5F4C3DD420")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PermissionCommandClass : PermissionCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNSeriesNodeMenuCommand, IPermissionCommand
	{
		/// <summary>
		/// There is no backing field, so each read makes a new call to the native instance.
		/// </summary>
		public virtual extern bool Enabled
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern bool Checked
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Name
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Caption
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Tooltip
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string Message
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern string HelpFile
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		public virtual extern int HelpContextID
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The image comes back as a raw OLE_HANDLE-aliased int, not a managed image.
		/// </summary>
		public virtual extern int Bitmap
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
			get;
		}

		public virtual extern string Category
		{
			[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The hook is marshaled as IDispatch, so a plain managed object is accepted only if COM
		/// can expose it through that interface.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In] object Hook);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// The compiler selects this overload when a series and a library are both supplied;
		/// pPCatSeries comes first.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IPCatSeries pPCatSeries, [MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
	}
}
