/*
 * Declares a COM hub for property change notifications. A sink registers with Subscribe and
 * receives an int cookie, and UnSubscribe with that cookie returns a bool. NotifyPropertyChanged
 * sends page and property names as BSTRs and the old and new values as VARIANTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ESRI.Production.Desktop
{
	[Guid("13EE32CE-4585-40C2-A5CB-3BC472A13C98"),
	ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	public interface IPropertySheetHelper
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Subscribe([MarshalAs(UnmanagedType.Interface), In] IPropertyChangeNotifySink ipNotifySink);

		[MethodImpl(MethodImplOptions.InternalCall)]
		bool UnSubscribe([In] int Cookie);

		/// <summary>
		/// The trailing Cookie argument ties the notification to one subscription.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void NotifyPropertyChanged([MarshalAs(UnmanagedType.BStr), In] string PageName, [MarshalAs(UnmanagedType.BStr), In] string PropertyName, [MarshalAs(UnmanagedType.Struct), In] object oldValue, [MarshalAs(UnmanagedType.Struct), In] object newValue, [In] int Cookie);
	}
}
