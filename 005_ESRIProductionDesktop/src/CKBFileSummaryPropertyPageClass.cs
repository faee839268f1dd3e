/*
 * Makes a COM property page callable from managed code. Every member is an extern InternalCall
 * declaration, so each call goes straight to the COM instance and the wrapper holds no state or
 * logic. The members serve three roles: a multi-item page through AddType, a standard page through
 * title, priority, size, site, dirty flag, help, activation, object selection, show and hide,
 * apply and cancel, and error reporting through get_HaveErrors and get_ErrorInfo. Only Title and
 * Priority can be both set and read.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
  /// <summary>
  /// Since the class is ComImport, a new instance is the COM object registered under this Guid. If
  /// that CLSID is not registered, construction throws a COMException.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport()]
  [Guid("61409178-E78B-4AF2-B21D-44739CDF4233")]
  public class CKBFileSummaryPropertyPageClass : CKBFileSummaryPropertyPage, IMultiItemPropertyPage, IComPropertyPage, IHaveErrorInformation, ICKBFileSummaryPropertyPage
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddType([In] Guid oNewType);

    /// <summary>
    /// The title is marshalled as a BSTR both when set here and when read by the getter below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_Title([In, MarshalAs(UnmanagedType.BStr)] string Title);

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_Title();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_Priority([In] int Priority);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Priority();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Width();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_Height();

    /// <summary>
    /// The site is write-only from managed code, since no getter is declared for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_PageSite([In, MarshalAs(UnmanagedType.Interface)] IComPropertyPageSite p0);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_IsPageDirty();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern string get_HelpFile();

    /// <summary>
    /// Returns an int help context for a given control id, unlike the parameterless form on the
    /// command classes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_HelpContextID([In] int controlID);

    /// <summary>
    /// Returns the page's window handle as an int under the OLE_HANDLE alias.
    /// </summary>
    [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int Activate();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Deactivate();

    /// <summary>
    /// Applies returns a bool for an esriSystem ISet, and SetObjects gives that kind of set to the
    /// page. Both marshal it as an interface pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Hide();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Apply();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Cancel();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool get_HaveErrors();

    /// <summary>
    /// Error information is returned as an ESRI.Production.Engine IErrorInformation interface
    /// pointer, and get_HaveErrors above reports the bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern ESRI.Production.Engine.IErrorInformation get_ErrorInfo();
  }
}
