/*
 * Wraps a COM object that serves both as a command and as a product-library options page. Every
 * member is an extern InternalCall method with no managed body, so the runtime forwards each call
 * to the underlying COM instance, and all state lives in that object. The ICommand accessors
 * describe and run the command. Initialize, Apply, Cancel and get_EnvironmentChanged drive the
 * options side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.SystemUI;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
 

  /// <summary>
  /// Because of ComImport, constructing this class asks COM to create the object registered under
  /// the Guid above, and an unregistered CLSID makes construction throw a COMException.
  /// ClassInterfaceType.None means callers reach the members only through the interfaces listed on
  /// the class.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("5DB7F770-0B65-412A-8010-100ECE1E1C87")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport()]
  public class CKBDataModelToolOptionsCommandClass : CKBDataModelToolOptionsCommand, ICommand, IProductLibraryToolOptions, ICKBDataModelToolOptionsCommand
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_Enabled();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_Checked();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Name();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Caption();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Tooltip();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Message();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_HelpFile();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_HelpContextID();

    /// <summary>
    /// The bitmap comes back as a plain int handle under the OLE_HANDLE alias, not as a managed
    /// image.
    /// </summary>
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Bitmap();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Category();

    /// <summary>
    /// The hook crosses the boundary as an IDispatch pointer rather than a typed interface, so the
    /// COM side gets only late-bound access to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void OnClick();

    /// <summary>
    /// Takes the product library as an interface pointer and a window handle as a plain int under
    /// the stdole OLE_HANDLE alias.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary, [In, ComAliasName("stdole.OLE_HANDLE")] int Hwnd);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Apply();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cancel();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_EnvironmentChanged();
  }
}
