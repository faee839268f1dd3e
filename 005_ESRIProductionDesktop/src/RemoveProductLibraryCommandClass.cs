/*
 * Exposes a creatable COM menu command that implements ICommand and IPNMenuCommand through extern
 * stubs. The runtime forwards these stubs to the native object with the class GUID. Beyond the
 * ICommand members, its only method is Initialize, which takes a product library. Unlike the AOI
 * and select commands in this namespace, it has no overload that binds it to a particular node.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.SystemUI;
    using ESRI.Production.Engine;
    
    [Guid("98536405-315F-4A30-B4C4-07E9FF4AF298")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RemoveProductLibraryCommandClass : RemoveProductLibraryCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand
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
        /// The bitmap is an OLE_HANDLE alias returned as an int, a handle to an image rather than
        /// image data.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Bitmap();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Category();
        /// <summary>
        /// By the ICommand convention, the host passes itself as the hook here before the command
        /// is used, and OnClick carries out the command.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In()] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
