/*
 * Declares a COM-imported interface with a single modal edit call; TypeLibType 256 is
 * FOleAutomation alone. DoModalEdit takes a parent handle and any COM object as pSource,
 * marshalled as IUnknown, and returns a Boolean.
 */
#pragma warning disable 1591

namespace ESRI.Production.Desktop
{
  [System.Runtime.InteropServices.ComImport]
  [System.Runtime.InteropServices.TypeLibType(((System.Int16)(256)))]
  [System.Runtime.InteropServices.Guid("7D5896BA-2170-4594-9FF0-AB66876CB34D")]
  [System.Runtime.InteropServices.InterfaceType(((System.Int16)(1)))]
  public interface IPLTSSQLStatementEdit
  {
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
   System.Boolean DoModalEdit([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] int hParent, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pSource);
  }
}
#pragma warning restore 1591
