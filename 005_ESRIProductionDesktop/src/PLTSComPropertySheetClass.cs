#pragma warning disable 1591

namespace ESRI.Production.Desktop
{

    /// <summary>
    /// ComSourceInterfaces takes a null-separated list of event interface names, written here with
    /// a double null at the end. The runtime uses it to connect handlers added through
    /// IComPropertySheetEvents_Event to the native object's COM connection points.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.ComSourceInterfaces("ESRI.ArcGIS.SystemUI.IComPropertySheetEvents, ESRI.ArcGIS.SystemUI, Version=" +
        "10.1.0.0, Culture=neutral, PublicKeyToken=8fc3cc631e44ad86\0\0")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("C15D9F13-DB99-4E15-9553-B94E423DE092")]
    public class PLTSComPropertySheetClass : PLTSComPropertySheet, ESRI.ArcGIS.Framework.IComPropertySheet, IComPropertySheetEvents_Event
    {
        /// <summary>
        /// The BStr attributes convert the title between a .NET string and a COM BSTR in both
        /// directions.
        /// </summary>
        public virtual extern string Title
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The active page is passed as a 16-bit short, which matches the COM SHORT type.
        /// </summary>
        public virtual extern short ActivePage
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// These three flags use the default COM marshaling for bool, which is VARIANT_BOOL.
        /// </summary>
        public virtual extern bool DisableCancelButton
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Write and read access both go straight to the native sheet; nothing is cached on the
        /// managed side.
        /// </summary>
        public virtual extern bool HideApplyButton
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This flag works the same way as the other two, read and written on the native sheet.
        /// </summary>
        public virtual extern bool HideHelpButton
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The UID is passed as a COM interface pointer, and ClearCategoryIDs removes everything
        /// these calls have added.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddCategoryID([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.UID Category);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ClearCategoryIDs();

        /// <summary>
        /// Struct marshaling wraps the managed object in a COM VARIANT, so any object can be passed
        /// and the native sheet decides what it accepts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddPage([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Page);

        /// <summary>
        /// CanEdit receives the same ISet that EditProperties takes, so a caller can check the
        /// object set before opening the sheet.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool CanEdit([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);

        /// <summary>
        /// hWnd is an OLE_HANDLE carried as an int, naming the native window the sheet opens
        /// against. The bool result is converted back from the native return value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool EditProperties([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] int hWnd);
    }
}
