/*
 * Declares a COM property sheet dialog. The category is passed as a plain Guid, not as a UID
 * object, and the objects are passed together as one ISet.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop
{

	[Guid("50CB6E7F-F203-4432-B801-A0D2C219F6D6"),
	ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IPropertySheetDialog
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetCategory([In] Guid guidPropertySheetCATID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetObjects([MarshalAs(UnmanagedType.Interface), In] ISet ipObjects);

		/// <summary>
		/// Takes the same kind of set as SetObjects but returns a bool about it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool Applies([MarshalAs(UnmanagedType.Interface), In] ISet ipObjects);
	}
}
