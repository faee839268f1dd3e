/*
 * Wraps a native COM menu command whose constructor asks COM to create the object registered under
 * the class GUID. Every member forwards to that object, and the wrapper itself keeps no fields.
 * Its members cover the command's display text, state, help, icon and category, plus two ways to
 * initialize it before OnCreate and OnClick.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Summary description for GetLocalCopyClassTemplateCommandClass.
/// </summary>
[Guid("2DB6F004-176A-4C05-B99A-D9F65B8ED2CA")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport()]
public class GetLocalCopyClassTemplateCommandClass : GetLocalCopyClassTemplateCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNClassNodeMenuCommand, IGetLocalCopyClassTemplateCommand
{
	/// <summary>
	/// This overload takes a catalog class and a product library. Both are passed as interface
	/// pointers, and whatever they set up lives in the native object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatClass pPCatClass, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);

	/// <summary>
	/// Enabled and Checked come back as managed bools. Any state behind them is decided natively.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern bool get_Enabled();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]	
	public virtual extern bool get_Checked();

	/// <summary>
	/// Name, Caption, Tooltip, Message, HelpFile and Category are each returned as a BSTR and
	/// converted into a managed string.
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
	/// The bitmap is typed as an OLE_HANDLE but reaches callers as a plain int, not an IntPtr.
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
	/// The hook is marshaled as IDispatch, so the object passed in must support that interface.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void OnClick();

  /// <summary>
  /// This second Initialize takes only the product library. C# chooses between the two overloads by
  /// argument count, and both go to the native object.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
}
}
