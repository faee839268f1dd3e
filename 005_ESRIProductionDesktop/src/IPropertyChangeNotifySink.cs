/*
 * Declares a COM callback sink that receives one property change: page and property names arrive
 * as BSTRs, and the old and new values arrive as VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.Production.Desktop
{

	[Guid("2115B2BE-A139-430C-9C19-A1FE06309D28"), ComImport(),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IPropertyChangeNotifySink
	{
		/// <summary>
		/// IPropertySheetHelper.Subscribe takes objects of this type, and their changes reach this
		/// method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PropertyChanged([MarshalAs(UnmanagedType.BStr)] string PageName, [MarshalAs(UnmanagedType.BStr)] string PropertyName, [MarshalAs(UnmanagedType.Struct)] object oldValue, [MarshalAs(UnmanagedType.Struct)] object newValue);
	}
}
