/*
 * Exposes a creatable COM menu command through extern stubs that the runtime forwards to the
 * native object with the class GUID. It combines ICommand's display properties and
 * OnCreate/OnClick with two Initialize overloads. One takes only a product library; the other also
 * takes an IPCatEntry, binding the command to a node entry together with its library.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.SystemUI;
    using ESRI.Production.Engine;
    
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so code reaches members
    /// through ICommand, IPNMenuCommand, IPNGenericNodeMenuCommand or ISelectCommand. FCanCreate
    /// lets the COM class be created directly.
    /// </summary>
    [Guid("28D63DA7-A43F-4628-87BC-7F76FDD524D1")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SelectCommandClass : SelectCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNGenericNodeMenuCommand, ISelectCommand
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern bool get_Enabled();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern bool get_Checked();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string get_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string get_Caption();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string get_Tooltip();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string get_Message();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string get_HelpFile();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern int get_HelpContextID();
        /// <summary>
        /// The bitmap is an OLE_HANDLE alias returned as an int, a handle rather than image data.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern int get_Bitmap();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern string get_Category();
        /// <summary>
        /// The hook arrives as an IDispatch pointer. By the ICommand convention, the host passes
        /// itself here when the command is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void OnCreate([MarshalAs(UnmanagedType.IDispatch), In()] object Hook);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void OnClick();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
        /// <summary>
        /// The parameter order is the IPCatEntry first, then the product library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public new virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] IPCatEntry pPCatEntry, [MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
