/*
 * Declares a COM interface, used through its vtable, whose one method hands a property page the
 * property-sheet helper it should use.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// InterfaceIsIUnknown makes this an early-bound vtable interface with no IDispatch support, so
/// late-bound callers cannot reach it.
/// </summary>
[Guid("EED39C08-E06A-42A9-9398-AF433FAF4EA6")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

[TypeLibType(TypeLibTypeFlags.FNonExtensible)]
[ComImport()]
public interface IBasePropertyPage
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void SetPropertySheetHelper([In, MarshalAs(UnmanagedType.Interface)] IPropertySheetHelper ipHelper);
}
}
