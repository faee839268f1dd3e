/*
 * Provides a creatable managed proxy for the SetDataModelVersionAsActiveCommand coclass.
 * [ComImport] plus the Guid make new create the COM object of that CLSID, and each extern
 * InternalCall member is forwarded to it. Callers drive it through ICommand (the properties,
 * OnCreate and OnClick) and through ISetDataModelVersionAsActiveCommand, whose Initialize supplies
 * the IProductLibrary. The class also implements IPNMenuCommand.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{
    [ComImport]
    [Guid("97F63125-6795-4756-AFFA-4059ABFCAF45")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SetDataModelVersionAsActiveCommandClass : SetDataModelVersionAsActiveCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, ISetDataModelVersionAsActiveCommand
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
        /// <summary>
        /// Name, Caption, Tooltip, Message, HelpFile and Category all return BSTRs, which the
        /// marshaller converts to managed strings.
        /// </summary>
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
        /// <summary>
        /// OnCreate's hook is passed as an IDispatch pointer, so the host object must support
        /// dispatch-based access.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
        /// <summary>
        /// The product library is passed as a COM interface pointer, and [In] means nothing is
        /// marshalled back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
