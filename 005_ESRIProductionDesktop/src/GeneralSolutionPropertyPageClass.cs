/*
 * Wraps a native COM property page so managed code can drive it. Creating it with new asks COM to
 * build the object registered under the class GUID, and each extern member forwards straight to
 * that native object with no managed body. The members cover the page's title, priority and size,
 * its site, activation, showing and hiding, committing or discarding edits, and error reporting.
 * The wrapper declares no fields, so all page state is held by the native object.
 */
namespace ESRI.Production.Desktop
{
using System;
using System.Runtime.InteropServices;


/// <summary>
/// Summary description for GeneralSolutionPropertyPageClass.
/// </summary>
[Guid("EE1E2822-F3AB-428E-B6D3-4C494B2D413D")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ComImport()]
public class GeneralSolutionPropertyPageClass : GeneralSolutionPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IGeneralSolutionPropertyPage
{
	/// <summary>
	/// The GUID is passed by value as an [In] struct, so the native page gets its own copy and
	/// nothing flows back into the caller's variable.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void AddType([In] System.Guid oNewType);

	/// <summary>
	/// SpecialName marks this and the other get_/set_ methods as accessors of COM properties on the
	/// implemented interfaces. The BSTR result is turned into a managed string.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_Title();

	/// <summary>
	/// For the call, the managed string is marshaled into a newly allocated BSTR.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern void set_Title([In, MarshalAs(UnmanagedType.BStr)] string Title);

	/// <summary>
	/// Priority arrives as a plain 32-bit int, and no range check is made on the managed side.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern int get_Priority();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern void set_Priority([In] int Priority);

	/// <summary>
	/// Width and Height have getters only, so page size can be read here but not set.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern int get_Width();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern int get_Height();

	/// <summary>
	/// The page site has a setter only, so a site given here cannot be read back through this
	/// wrapper. It is passed as a direct interface pointer, not through IDispatch.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern void set_PageSite([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.IComPropertyPageSite p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern bool get_IsPageDirty();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern string get_HelpFile();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern int get_HelpContextID([In] int controlID);

	/// <summary>
	/// ComAliasName records the result as an OLE_HANDLE, but callers receive it as a plain 32-bit
	/// int rather than an IntPtr.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
	public virtual extern int Activate();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Deactivate();

	/// <summary>
	/// The candidate objects arrive as an ISet interface pointer, and the true or false answer is
	/// computed by the native object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

	/// <summary>
	/// SetObjects takes the same ISet type as Applies, so one set can be passed to both calls.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Show();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Hide();

	/// <summary>
	/// Apply and Cancel take no arguments, so whatever they commit or discard must already be held
	/// by the native page.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Apply();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	public virtual extern void Cancel();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern bool get_HaveErrors();

	/// <summary>
	/// The error details come back as an interface pointer wrapped for managed use. HaveErrors
	/// above is the separate yes/no query.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.Interface)]
  [System.Runtime.CompilerServices.SpecialName]
	public virtual extern ESRI.Production.Engine.IErrorInformation get_ErrorInfo();
}
}
