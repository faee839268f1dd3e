/*
 * Wraps the SolutionPropertiesCommand COM coclass: constructing it creates the COM object with the
 * given CLSID, and every extern InternalCall member forwards to that object. It presents ICommand
 * for the bar host, along with IPNMenuCommand, IPNSolutionNodeMenuCommand and
 * ISolutionPropertiesCommand. Initialize comes in two overloads, one taking only an
 * IProductLibrary and one taking an IPCatSolution followed by the IProductLibrary, matching the
 * pair on the series command.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{
    [ComImport]
    [Guid("54E738F7-70B9-4E98-8BFD-51AE49530B3E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SolutionPropertiesCommandClass : SolutionPropertiesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, ISolutionPropertiesCommand, IPNSolutionNodeMenuCommand
    {
        public virtual extern bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern bool Checked
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern string Caption
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern string Tooltip
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern string HelpFile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        public virtual extern int HelpContextID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Bitmap returns an OLE_HANDLE, an opaque handle value kept in an int.
        /// </summary>
        public virtual extern int Bitmap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
            get;
        }
        public virtual extern string Category
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
        /// <summary>
        /// A call with two arguments binds to this overload, and both cross as [In] COM interface
        /// pointers, solution first and library second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatSolution pPCatSolution, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
