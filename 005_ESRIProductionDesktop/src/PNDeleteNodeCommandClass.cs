/*
 * Managed handle for a COM coclass that implements the ArcGIS ICommand contract together with
 * several menu-command interfaces. Its properties are read-only, and every read calls the native
 * object. OnCreate receives the hook as IDispatch. Two Initialize overloads pass in a product
 * library, and one of them also takes an IPCatEntry. Nothing is stored on the managed side.
 */
using ESRI.ArcGIS.ArcMapUI;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("F97E7696-4338-4423-BD6F-733593C8166D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PNDeleteNodeCommandClass : PNDeleteNodeCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNGenericNodeMenuCommand, IPNDeleteNodeCommand
	{
		/// <summary>
		/// There is no managed field behind this property, so each read makes a fresh call to the
		/// native object.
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
		/// The bitmap comes back as an int with the OLE_HANDLE alias, a raw handle, not a managed
		/// image object.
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
		/// Hook is marshaled as IDispatch, so the object passed must be reachable through COM late
		/// binding.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In] object Hook);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// Overload resolution picks the form by argument count and type; this form passes
		/// pPCatEntry ahead of the same library argument.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IPCatEntry pPCatEntry, [MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
	}
}
