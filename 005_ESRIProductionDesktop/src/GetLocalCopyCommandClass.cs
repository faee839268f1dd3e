/*
 * Wraps a native COM menu command for catalog products, created through COM from the class GUID
 * with no managed state of its own. Besides the usual command members it has three set-up entry
 * points: one takes a single product with a library, one takes just a library, and one takes a
 * product collection for batch use. All calls, including the choice among these entry points, are
 * handled by the native object.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Summary description for GetLocalCopyCommandClass.
/// </summary>
[Guid("0C4857AF-2B21-4023-9325-ED1E1AFBE13E")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport()]
public class GetLocalCopyCommandClass : GetLocalCopyCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNProductNodeMenuCommand, IGetLocalCopyCommand, IProductBatchCommand
{
	/// <summary>
	/// This overload binds one catalog product together with a product library. Both are passed as
	/// interface pointers.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatProduct pPCatProduct, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

	/// <summary>
	/// Enabled and Checked arrive as managed bools, computed by the native command.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern bool get_Enabled();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]	
	public virtual extern bool get_Checked();

	/// <summary>
	/// Each text property here, through Category, is returned as a BSTR and converted into a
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
	/// The bitmap is typed as an OLE_HANDLE but reaches callers as a plain int.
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
	/// The hook is marshaled as IDispatch, so whatever is passed must expose that interface.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnClick();

  /// <summary>
  /// This overload takes only the library. C# picks it over the two-argument Initialize by argument
  /// count.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

  /// <summary>
  /// Batch set-up takes a whole product collection instead of one product. It belongs to the
  /// batch-command interface listed on the class, so it is a separate entry point from either
  /// Initialize overload.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void InitializeBatchCommand([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatProductCollection pPCatProductColl);
}
}
