using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;

namespace ESRI.Production.Desktop
{
    /// <summary>
    /// Represents an interface to define initial layer information when the "Add Classified Feature Layer" dialog is opened. 
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FOleAutomation)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("EA69E836-409F-4C11-A442-6457AC4D7895")]
    public interface ISetDataSourceDlg
    {
        /// <summary>
        /// Initialize the set data source dialog.
        /// </summary>
        /// <param name="ipApp">AppRef to Production AE.</param>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp);
    }
}
