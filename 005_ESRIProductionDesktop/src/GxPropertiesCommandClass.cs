/*
 * Wraps a native COM command that implements only ICommand and is created through COM from the
 * class GUID. Unlike the catalog menu commands, it has no Initialize step, so OnCreate's hook is
 * its only set-up input. Every member forwards to the native object, and no state is kept in
 * managed code.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Summary description for GxPropertiesCommandClass.
/// </summary>
[Guid("14BB10B8-E60E-41D4-871C-FCBA66E52E25")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport()]
public class GxPropertiesCommandClass : GxPropertiesCommand, ESRI.ArcGIS.SystemUI.ICommand
{
	/// <summary>
	/// Enabled and Checked are managed bools whose values are decided natively.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern bool get_Enabled();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]	
	public virtual extern bool get_Checked();

	/// <summary>
	/// Each text property, from Name down to Category, is returned as a BSTR and converted into a
	/// managed string.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_Name();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_Caption();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_Tooltip();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]	
	public virtual extern string get_Message();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_HelpFile();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern int get_HelpContextID();

	/// <summary>
	/// The bitmap is declared as an OLE_HANDLE but is handed to callers as a plain int rather than
	/// an IntPtr.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern int get_Bitmap();
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_Category();

	/// <summary>
	/// The hook is marshaled as IDispatch, and it is the only context this command receives.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

	/// <summary>
	/// OnClick takes no arguments, so it can act only on what the native object got through
	/// OnCreate.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnClick();
}
}
