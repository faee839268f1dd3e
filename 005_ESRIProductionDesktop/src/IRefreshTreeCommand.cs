/*
 * Declares a COM command interface whose only member, Initialize, receives a product library and a
 * tree view control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.Production.Engine;



namespace ESRI.Production.Desktop
{
	[Guid("4E133B3F-414B-473D-8417-03B3B90629B4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport(),
	TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible)]
	public interface IRefreshTreeCommand
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary, [In, MarshalAs(UnmanagedType.Interface)] IPNTreeViewControl pPNTreeViewControl);
	}
}
