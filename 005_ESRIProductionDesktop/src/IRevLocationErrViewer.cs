/*
 * Declares a COM location error viewer that is initialized with the application reference. Its
 * LocationImage property takes an int and declares no getter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
	[Guid("0A22D32A-9775-4CD1-95B4-F8ABA7E6B744"),
	ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IRevLocationErrViewer
	{
		[DispId(1610678272)]
		int LocationImage { [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([MarshalAs(UnmanagedType.Interface), In] AppRef ipApp);
	}
}
