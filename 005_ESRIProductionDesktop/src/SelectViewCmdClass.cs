/*
 * Wraps a COM coclass that acts both as a command and as a tool control embedded in a command bar,
 * and that also implements _IPSViewsEventHolderEvents with its view callbacks. [ComImport] with
 * the Guid makes construction create the COM object of that CLSID. Every extern InternalCall
 * member forwards to that object, so none of the behavior is defined in managed code. The ICommand
 * members describe and run the command. The IToolControl members (hWnd, OnFocus, OnDrop) let a bar
 * host embed the control's window, and the view members carry view notifications.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7BDCF7C0-FD2B-43F8-9617-0B28EC7FDC5D")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SelectViewCmdClass : SelectViewCmd, ESRI.ArcGIS.SystemUI.ICommand, ESRI.ArcGIS.SystemUI.IToolControl, _IPSViewsEventHolderEvents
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
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
        /// <summary>
        /// Returns the control's window handle as an opaque OLE_HANDLE int.
        /// </summary>
        public virtual extern int hWnd
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
            get;
        }
        /// <summary>
        /// complete is an ICompletionNotify handed over as an interface pointer when the control
        /// receives focus.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnFocus([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.SystemUI.ICompletionNotify complete);
        /// <summary>
        /// Returns whether the control accepts being placed on a bar of the given esriCmdBarType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool OnDrop([In]ESRI.ArcGIS.SystemUI.esriCmdBarType barType);
        /// <summary>
        /// vValue is marshalled as a VARIANT (UnmanagedType.Struct on an object), so it can carry
        /// any automation-compatible value; ViewSelected and ViewChanged take their argument the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ViewCreated([In, MarshalAs(UnmanagedType.Struct)] object vValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ViewSelected([In, MarshalAs(UnmanagedType.Struct)] object vValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ViewChanged([In, MarshalAs(UnmanagedType.Struct)] object vValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateViews();
    }
}
