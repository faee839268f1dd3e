/*
 * Managed handle for a COM coclass: creating it with new makes the runtime create the class
 * registered under this GUID, and DoModalEdit runs in that native object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{

	[Guid("712C5903-71EC-4E90-A5B1-3E4C4FA6E1A6")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PLTSSQLStatementEditClass : PLTSSQLStatementEdit, IPLTSSQLStatementEdit
	{
		/// <summary>
		/// The window handle crosses as an int carrying the OLE_HANDLE alias, and pSource crosses
		/// as a bare IUnknown pointer.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool DoModalEdit([ComAliasName("stdole.OLE_HANDLE"), In] int hParent, [MarshalAs(UnmanagedType.IUnknown), In] object pSource);
	}
}
