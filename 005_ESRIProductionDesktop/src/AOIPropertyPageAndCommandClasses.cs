/*
 * Declares managed wrappers for three COM coclasses: a property page for AOI classes and two menu
 * commands for AOI nodes. Each class is marked ComImport with a fixed Guid, so creating an
 * instance activates the registered COM object with that class ID. Every member is an extern
 * InternalCall, which the runtime forwards to the matching method on the COM object's interfaces.
 * The wrappers keep no managed state, because all state lives in the COM object. Strings cross as
 * BSTRs, handles as ints tagged OLE_HANDLE, and interface arguments as COM interface pointers.
 */
namespace ESRI.Production.Desktop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Framework;
    using ESRI.Production.Engine;

    /// <summary>The class wrapper representing the coclass <see cref="T:ESRI.Production.Desktop.AOIClassPropertyPage" /> defined in its primary interface <see cref="T:ESRI.Production.Desktop.IAOIClassPropertyPage" />.</summary>
    [TypeLibType((short) 2)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F2A22E86-A9BA-48A7-A9EA-3914A622C599")]
    [ComImport]
    public class AOIClassPropertyPageClass : IMultiItemPropertyPage, IComPropertyPage, IHaveErrorInformation, IAOIClassPropertyPage, AOIClassPropertyPage
    {
        /// <summary>
        /// There is no managed body, so the runtime dispatches the call to the COM object and
        /// passes the Guid by value as an input-only argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void AddType([In] Guid oNewType);
        
        /// <summary>
        /// The Title setter and getter form one interface property, and the string is marshalled to
        /// and from a BSTR in each direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_Title([MarshalAs(UnmanagedType.BStr), In] string Title);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName]
        public extern virtual string get_Title();

        /// <summary>
        /// Priority is passed by value as a 32-bit integer, and how it ranks this page is decided
        /// inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual void set_Priority([In] int Priority);
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_Priority();
        
        /// <summary>
        /// Width and Height have only getters here, so managed code can read the page size but
        /// cannot set it through this wrapper.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_Width();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_Height();
        
        /// <summary>
        /// The page site is passed in as a COM interface pointer. Only a setter is declared, so the
        /// site cannot be read back through this wrapper.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void set_PageSite([MarshalAs(UnmanagedType.Interface), In] IComPropertyPageSite p0);
        
        /// <summary>
        /// The COM boolean result is converted to a managed bool by the marshaller.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_IsPageDirty();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_HelpFile();
        
        /// <summary>
        /// Unlike the parameterless HelpContextID on the command wrappers, this getter takes a
        /// control ID and returns the context for that control.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_HelpContextID([In] int controlID);
        
        /// <summary>
        /// The handle comes back as an int carrying the OLE_HANDLE alias rather than as an IntPtr,
        /// so callers convert it themselves if they need a window handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public extern virtual int Activate();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Deactivate();
        
        /// <summary>
        /// Applies and SetObjects both receive the objects as an ISet interface pointer, and
        /// whether the page accepts that set is decided inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool Applies([MarshalAs(UnmanagedType.Interface), In] ISet objects);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void SetObjects([MarshalAs(UnmanagedType.Interface), In] ISet objects);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Show();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Hide();
        
        /// <summary>
        /// Apply and Cancel take no arguments and return nothing. A failing HRESULT from the COM
        /// object surfaces as a managed exception, because these signatures do not preserve the
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Apply();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Cancel();
        
        /// <summary>
        /// HaveErrors and ErrorInfo come from IHaveErrorInformation, and ErrorInfo is returned as
        /// an IErrorInformation interface pointer that the runtime wraps.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_HaveErrors();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName]
        public extern virtual IErrorInformation get_ErrorInfo();
    }

    /// <summary>The class wrapper representing the coclass <see cref="T:ESRI.Production.Desktop.AOIPropertiesCommand" /> defined in its primary interface <see cref="T:ESRI.Production.Desktop.IAOIPropertiesCommand" />.</summary>
    [TypeLibType((short) 2)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F9E023AF-D541-45F8-A44F-929D8A6F3B49")]
    [ComImport]
    public class AOIPropertiesCommandClass : IAOIPropertiesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNAOINodeMenuCommand, AOIPropertiesCommand
    {
        /// <summary>
        /// Enabled and Checked are queried from the COM object on every call, and the wrapper
        /// caches nothing between calls.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_Enabled();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual bool get_Checked();
        
        /// <summary>
        /// Name, Caption, Tooltip, Message, HelpFile and Category are all returned as BSTRs, which
        /// the marshaller converts into managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Name();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Caption();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Tooltip();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Message();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_HelpFile();
        
        /// <summary>
        /// This HelpContextID takes no control ID, unlike the property page's version, so it yields
        /// one context for the whole command.
        /// </summary>
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual int get_HelpContextID();
        
        /// <summary>
        /// Bitmap returns its handle as an int with the OLE_HANDLE alias, in the same way that
        /// Activate returns its handle on the property page wrapper.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_Bitmap();

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Category();
        
        /// <summary>
        /// The hook is marshalled as an IDispatch pointer, so any object passed must be exposable
        /// to COM through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void OnCreate([MarshalAs(UnmanagedType.IDispatch), In] object Hook);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void OnClick();
        
        /// <summary>
        /// This Initialize overload takes only the product library, while the next overload also
        /// takes an IPCatAOI. The compiler picks between them by argument count and type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Initialize([MarshalAs(UnmanagedType.Interface), In] IProductLibrary ipProductLibrary);

        /// <summary>
        /// Both arguments cross as COM interface pointers, with the AOI first and the library
        /// second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Initialize([MarshalAs(UnmanagedType.Interface), In] IPCatAOI pPCatAOI, [MarshalAs(UnmanagedType.Interface), In] IProductLibrary ipProductLibrary);
    }

    /// <summary>The class wrapper representing the coclass <see cref="T:ESRI.Production.Desktop.AssignToExtentAOICommand" /> defined in its primary interface <see cref="T:ESRI.Production.Desktop.IAssignToExtentAOICommand" />.</summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("82E0C9BE-FD98-45C1-BB47-1B36561B09CB")]
    [TypeLibType((short) 2)]
    public class AssignToExtentAOICommandClass : IAssignToExtentAOICommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNAOINodeMenuCommand, AssignToExtentAOICommand
    {
        /// <summary>
        /// The member signatures match AOIPropertiesCommandClass. Only the Guid and the primary
        /// interface differ, so a different COM object carries out the work.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual bool get_Enabled();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual bool get_Checked();
        
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Name();

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Caption();
        
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual string get_Tooltip();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Message();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_HelpFile();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_HelpContextID();
        
        /// <summary>
        /// The bitmap handle is an int tagged OLE_HANDLE, and callers convert it themselves if they
        /// need a native handle.
        /// </summary>
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public extern virtual int get_Bitmap();
        
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual string get_Category();
        
        /// <summary>
        /// As in the other command wrapper, the hook is marshalled as IDispatch, so the object
        /// passed must be reachable from COM through that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void OnCreate([MarshalAs(UnmanagedType.IDispatch), In] object Hook);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void OnClick();
        
        /// <summary>
        /// This overload passes only the product library as an interface pointer, and the COM
        /// object decides what it does without an AOI.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Initialize([MarshalAs(UnmanagedType.Interface), In] IProductLibrary ipProductLibrary);
        
        /// <summary>
        /// The AOI and library are passed in that order as COM interface pointers, and the overload
        /// is chosen by its two-argument signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern virtual void Initialize([MarshalAs(UnmanagedType.Interface), In] IPCatAOI pPCatAOI, [MarshalAs(UnmanagedType.Interface), In] IProductLibrary ipProductLibrary);
    }
}
