/*
 * Wraps a COM command object that also implements the menu-command interfaces listed on the class.
 * Each extern InternalCall member forwards straight to the COM instance, so no managed code runs
 * and all state stays in that object. The ICommand accessors supply its name, caption, tooltip,
 * message, help, bitmap and category, while OnCreate and OnClick run it. Two Initialize overloads
 * bind it either to a product library alone or to an IPCatClass together with a product library.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.SystemUI;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
  /// <summary>
  /// Because of ComImport, constructing this class creates the COM object registered under the Guid
  /// above. An unregistered CLSID makes construction throw a COMException.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("97770B05-B31D-4EDB-8A49-5CC4F9A4E9AC")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport()]
  public class CheckInClassTemplateCommandClass : CheckInClassTemplateCommand, ICommand, IPNMenuCommand, IPNClassNodeMenuCommand, ICheckInClassTemplateCommand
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
    /// The bitmap is returned as an int handle under the OLE_HANDLE alias.
    /// </summary>
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Bitmap();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Category();

    /// <summary>
    /// The hook is marshalled as IDispatch, so the COM side sees it only through late binding.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void OnClick();

    /// <summary>
    /// This overload takes only the product library. The one below adds an IPCatClass first, and
    /// both pass their arguments as COM interface pointers.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IPCatClass pPCatClass, [In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);
  }
}
