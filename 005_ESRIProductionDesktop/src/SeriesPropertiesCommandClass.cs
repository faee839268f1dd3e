/*
 * Declares the managed face of the SeriesPropertiesCommand COM coclass, which is created through
 * its CLSID and forwards every extern InternalCall member to the COM object. It implements
 * ICommand for the bar host, along with IPNMenuCommand, IPNSeriesNodeMenuCommand and
 * ISeriesPropertiesCommand. Initialize has two overloads: one takes only an IProductLibrary, and
 * the other takes an IPCatSeries plus an IProductLibrary. C# picks between them by the arguments
 * given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace ESRI.Production.Desktop
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C43DDE34-F2D3-481E-BC35-35510F6ED291")]
    public class SeriesPropertiesCommandClass : SeriesPropertiesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, ISeriesPropertiesCommand, IPNSeriesNodeMenuCommand
    {
        /// <summary>
        /// Enabled and Checked are getter-only, and their values come entirely from the COM object.
        /// </summary>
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
        /// Bitmap is an OLE_HANDLE, an opaque handle stored in an int.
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
        /// Both arguments cross as [In] COM interface pointers, series first and library second, so
        /// nothing is marshalled back through them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatSeries pPCatSeries, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
    }
}
