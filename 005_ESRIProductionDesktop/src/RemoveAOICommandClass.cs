/*
 * Exposes a creatable COM menu command through extern stubs that the runtime forwards to the
 * native object created from the class GUID. ICommand supplies the display properties (name,
 * caption, tooltip, message, help, bitmap, category) plus OnCreate and OnClick. Two Initialize
 * overloads supply context. One takes only a product library; the other also takes an IPCatAOI, so
 * the command can be given a specific AOI along with its library.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.SystemUI;
    using ESRI.Production.Engine;
    
    [Guid("81D121FE-885B-4D1F-BE13-D4DA16CFB198")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RemoveAOICommandClass : RemoveAOICommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNAOINodeMenuCommand, IRemoveAOICommand
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern bool get_Enabled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern bool get_Checked();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public new virtual extern string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public new virtual extern string get_Caption();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public new virtual extern string get_Tooltip();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public new virtual extern string get_Message();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public new virtual extern string get_HelpFile();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern int get_HelpContextID();
        /// <summary>
        /// The bitmap comes back as an OLE_HANDLE alias in an int: a handle to an image, not image
        /// data.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern int get_Bitmap();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public new virtual extern string get_Category();
        /// <summary>
        /// The hook is marshaled as IDispatch, so any automation object can be passed. By the
        /// ICommand convention, the host gives itself here when the command is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In()] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void OnClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
        /// <summary>
        /// The AOI comes first and the product library second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] IPCatAOI pPCatAOI, [MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
