/*
 * Wraps a native COM menu command for catalog series, created through COM from the class GUID with
 * no managed fields. Its members expose the command's text, state, help, bitmap and category, and
 * two Initialize overloads, one taking a series with a library and one taking only a library.
 * Every call forwards to the native object.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Summary description for GetLocalCopySeriesTemplateCommandClass.
/// </summary>
[Guid("23BB1003-C901-4632-AD55-270FCD188CBC")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport()]
public class GetLocalCopySeriesTemplateCommandClass : GetLocalCopySeriesTemplateCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNSeriesNodeMenuCommand, IGetLocalCopySeriesTemplateCommand
{
	/// <summary>
	/// This overload pairs a catalog series with a product library, both passed as interface
	/// pointers.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatSeries pPCatSeries, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

	/// <summary>
	/// Enabled and Checked are returned as managed bools. Their values come from the native
	/// command.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern bool get_Enabled();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]	
	public virtual extern bool get_Checked();

	/// <summary>
	/// Name, Caption, Tooltip, Message, HelpFile and Category each come back as a BSTR turned into
	/// a managed string.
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
	/// The bitmap is declared as an OLE_HANDLE but surfaces here as a plain 32-bit int, not an
	/// IntPtr.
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
	/// The hook is marshaled as IDispatch, so the argument must support that interface.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnClick();

  /// <summary>
  /// This overload takes only the library. Overload choice is by argument count, and both go to the
  /// native object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
}
}
