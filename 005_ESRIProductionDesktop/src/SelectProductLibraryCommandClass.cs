/*
 * Exposes a COM command coclass to managed code as a creatable proxy. Because the class carries
 * [ComImport] and a Guid, constructing it makes the runtime create the COM object registered under
 * that CLSID. Each extern InternalCall member is then sent to that object's implementation rather
 * than to managed code. A command bar host uses the ICommand members: it reads the properties to
 * present the command, calls OnCreate with its hook and calls OnClick when the command is picked.
 * Initialize hands the command an IProductLibrary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("52EBD0D4-23AE-4649-B384-AD89E674E576")]
    public class SelectProductLibraryCommandClass : SelectProductLibraryCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, ISelectProductLibraryCommand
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
        /// Hook is marshalled as IDispatch, so the object passed must expose a COM dispatch
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
