/*
 * Declares a COM property sheet interface. Objects are added one at a time as IUnknown, pages are
 * chosen by a component category UID, and Show displays the sheet.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop
{
	[Guid("89139AB6-53CE-46F4-A055-470A889AA825"),
	ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IPropertySheet
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddObject([MarshalAs(UnmanagedType.IUnknown), In] object pUnk);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetCategory([MarshalAs(UnmanagedType.Interface), In] UID pCatID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Show();
	}
}
