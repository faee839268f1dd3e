/*
 * Wraps a COM property page class for managed callers. Each extern InternalCall member forwards to
 * the COM object created from the class GUID, with interop marshalling set by attributes. The
 * interfaces cover multi-item type registration, the property page lifecycle from SetObjects and
 * Activate through Apply or Cancel and Deactivate, and error reporting through the Production
 * engine. The wrapper holds no state itself.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Editor;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
	#region Class GeneralSeriesPropertyPage
	/// <summary>
	/// ComImport with this GUID makes new activate the registered COM class. ClassInterface None
	/// and FCanCreate leave the listed interfaces as the only access path to a creatable object.
	/// </summary>
	[ComImport,
	ClassInterface(ClassInterfaceType.None),
	Guid("0207CD41-A18F-4DC2-A992-4215D0EDB517"),
	TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class GeneralSeriesPropertyPageClass : GeneralSeriesPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IGeneralSeriesPropertyPage
	{
		#region IMutliItemPropertyPage

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddType([In] System.Guid oNewType);
		#endregion

        #region IComPropertyPage
        /// <summary>
        /// Accessors marked SpecialName implement properties such as Title, Priority and HelpFile,
        /// and their strings are marshalled as BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Title();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Title([In, MarshalAs(UnmanagedType.BStr)] string Title);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_Priority();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_Priority([In] int Priority);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_Width();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_Height();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern void set_PageSite([In, MarshalAs(UnmanagedType.Interface)] IComPropertyPageSite p0);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_IsPageDirty();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_HelpFile();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern int get_HelpContextID([In] int controlID);
        /// <summary>
        /// Activate returns a handle carried as an int, which the type library declares as
        /// OLE_HANDLE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// The ISet given to Applies is the same type SetObjects takes, so a host can check a set
        /// of objects and then hand that set over.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Hide();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Apply();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();
        #endregion
        #region IHaveErrorInformation
        /// <summary>
        /// HaveErrors returns a flag and ErrorInfo returns the error details interface. Both are
        /// read from the COM object in separate calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HaveErrors();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Engine.IErrorInformation get_ErrorInfo();

        #endregion
	}
	#endregion
}
