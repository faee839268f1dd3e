/*
 * Managed handle for a COM coclass that implements IPropertySheet and IPNPropertySheet; AddObject,
 * SetCategory and Show each run in the native instance created from the GUID.
 */
using ESRI.ArcGIS.esriSystem;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{



	[Guid("2019A28D-0F13-46D4-8868-9E9AA047E0D3")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class PNPropertySheetClass : PNPropertySheet, IPropertySheet, IPNPropertySheet
	{
		/// <summary>
		/// pUnk crosses as a bare IUnknown, so any COM-visible object can be added.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void AddObject([MarshalAs(UnmanagedType.IUnknown), In] object pUnk);

		/// <summary>
		/// The category identifier is passed as a UID interface pointer.
		/// </summary>
		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SetCategory([MarshalAs(UnmanagedType.Interface), In] UID pCatID);

		[MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Show();
	}
}
