/*
 * Managed handle for a COM coclass that implements ICommand, several menu-command interfaces and
 * ICommandInitialize. The read-only properties query the native object on every access. OnCreate
 * takes the hook as IDispatch. Three Initialize overloads cover a product library alone, an
 * IPCatClass with the library, and a bare IUnknown. The runtime forwards each call to the instance
 * created from this GUID.
 */
using ESRI.ArcGIS.ArcMapUI;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("FAC00856-8A37-4775-9786-C8A4FF7FA98D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PNEntryTypeEditorCommandClass : PNEntryTypeEditorCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNEntryTypeEditorCommand, IPNClassNodeMenuCommand, ICommandInitialize
	{
		/// <summary>
		/// This property has no setter and no managed backing field, so every read calls into the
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
		/// The image is returned as an int handle tagged OLE_HANDLE rather than as a managed
		/// bitmap.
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
		/// Hook crosses as IDispatch, so the argument must be a COM object that supports late
		/// binding.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In] object Hook);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void OnClick();

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// This overload passes pPCatClass ahead of the same product library taken by the
		/// one-argument form.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IPCatClass pPCatClass, [MarshalAs(UnmanagedType.Interface), In] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

		/// <summary>
		/// This overload accepts any COM object as IUnknown. For example, a variable typed object
		/// binds here, because it has no implicit conversion to IProductLibrary, while a variable
		/// typed IProductLibrary binds to the more specific overload.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Initialize([MarshalAs(UnmanagedType.IUnknown), In] object pUnknown);
	}
}
