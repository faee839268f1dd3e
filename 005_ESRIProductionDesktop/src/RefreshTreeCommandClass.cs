/*
 * Exposes a creatable COM command whose single extern method, Initialize, hands it a product
 * library and an IPNTreeViewControl. The runtime forwards the call to the native object identified
 * by the class GUID.
 */
namespace ESRI.Production.Desktop
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System;
    using ESRI.ArcGIS.Framework;
    using ESRI.ArcGIS.SystemUI;
    
    [Guid("C5DA500A-465E-48D9-875C-4F12A97E27C7")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RefreshTreeCommandClass : RefreshTreeCommand, IRefreshTreeCommand
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([MarshalAs(UnmanagedType.Interface), In()] ESRI.Production.Engine.IProductLibrary ipProductLibrary, [MarshalAs(UnmanagedType.Interface), In()] IPNTreeViewControl pPNTreeViewControl);
    }
}
