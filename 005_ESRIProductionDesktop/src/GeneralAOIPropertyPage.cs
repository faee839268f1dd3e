/*
 * Exposes a COM property page class to managed code. The runtime creates the underlying COM object
 * from the class GUID and forwards every call on these extern members to it, since none of them
 * has a managed body. The members fall into three interface groups: adding item types for a
 * multi-item page, the ArcGIS framework property page lifecycle, and reporting errors through the
 * Production engine error interface. State such as title, priority, dirty flag and errors lives in
 * the COM object, not in this wrapper.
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
	#region Class GeneralAOIPropertyPage
	/// <summary>
	/// Because the class is ComImport with ClassInterface None, creating it with new activates the
	/// COM class registered under this GUID. Callers then use only the interfaces listed on this
	/// declaration, because no managed class interface is generated.
	/// </summary>
	[ComImport,
	ClassInterface(ClassInterfaceType.None),
	Guid("07AB03B5-5F83-4E71-BC4B-7735DAE3B452"),
	TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class GeneralAOIPropertyPageClass : GeneralAOIPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IGeneralAOIPropertyPage
	{
		#region IMutliItemPropertyPage

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddType([In] System.Guid oNewType);
		#endregion

        #region IComPropertyPage
        /// <summary>
        /// Accessors marked SpecialName back properties such as Title, Priority, Width and Height.
        /// Strings are marshalled as COM BSTR values in both directions.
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
        /// The page's handle comes back as an int that the type library declares as OLE_HANDLE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// Applies takes the same kind of ISet that SetObjects receives, so a host can test a set
        /// of objects before handing that set to the page.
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
        /// Error state is read through two separate calls, a flag and an error information object,
        /// and the COM object keeps both.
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
