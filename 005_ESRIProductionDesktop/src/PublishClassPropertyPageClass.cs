/*
 * Exposes a creatable COM property page to .NET. Every member is an extern InternalCall stub, so
 * the runtime forwards each call to the native object created from the class GUID and no managed
 * logic runs here. A host sets the page site and asks Applies whether the page handles a set of
 * objects. It passes those objects through SetObjects, calls Activate for the page window, then
 * Show or Hide, and ends with Apply or Cancel. AddType, Title and Priority configure the page,
 * while HaveErrors and ErrorInfo report problems through the Production Engine error interface.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geometry;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.ArcMapUI;
    using ESRI.ArcGIS.Catalog;
    using ESRI.ArcGIS.Editor;
    using ESRI.ArcGIS.Framework;
    
    /// <summary>
    /// The GUID is the CLSID used to create the native object. ClassInterfaceType.None means no
    /// class interface is generated, so callers reach members through the listed interfaces.
    /// FCanCreate marks the class as directly creatable.
    /// </summary>
    [Guid("FD5D504D-DE46-4718-8ADE-86EFDD894B10")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class PublishClassPropertyPageClass : PublishClassPropertyPage, IMultiItemPropertyPage, IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IPublishClassPropertyPage
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddType([In()] Guid oNewType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Title([MarshalAs(UnmanagedType.BStr), In()] string Title);
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Title();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Priority([In()] int Priority);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Priority();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Width();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Height();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_PageSite([MarshalAs(UnmanagedType.Interface), In()] IComPropertyPageSite p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsPageDirty();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_HelpFile();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_HelpContextID([In()] int controlID);
        /// <summary>
        /// The int is an OLE_HANDLE alias carrying the page's window handle, so treat it as a
        /// handle, not as a count or status code.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// Applies and SetObjects both receive the objects as an esriSystem ISet marshaled as an
        /// interface pointer; Applies returns a bool saying whether the page accepts that set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([MarshalAs(UnmanagedType.Interface), In()] ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([MarshalAs(UnmanagedType.Interface), In()] ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Hide();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Apply();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();
        /// <summary>
        /// HaveErrors is the bool companion to ErrorInfo, which returns the detail as an
        /// IErrorInformation interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HaveErrors();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ESRI.Production.Engine.IErrorInformation get_ErrorInfo();
    }
}
