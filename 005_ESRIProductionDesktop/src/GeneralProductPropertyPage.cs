/*
 * Gives managed code access to a COM property page class identified by its GUID. None of the
 * extern members has a body, so the runtime routes each call through interop to the COM object,
 * marshalling strings as BSTR and interfaces as COM interfaces. Together the interfaces let a host
 * add item types, drive the framework property page lifecycle, and read error information
 * afterwards. All state stays inside the COM object.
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
	#region Class GeneralProductPropertyPage
	/// <summary>
	/// Creating this ComImport class with new starts the COM class registered under this GUID.
	/// ClassInterface None means callers go only through the listed interfaces.
	/// </summary>
	[ComImport,
	TypeLibType(TypeLibTypeFlags.FCanCreate),
	ClassInterface(ClassInterfaceType.None),
	Guid("0055B67A-EA3C-43FE-A838-8E11C594DE5C")]
	public class GeneralProductPropertyPageClass : GeneralProductPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IGeneralProductPropertyPage
	{
		#region IMutliItemPropertyPage

		/// <summary>
		/// AddType passes a GUID by value. What the page does with that type is up to the COM
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddType([In] System.Guid oNewType);
		#endregion

        #region IComPropertyPage
        /// <summary>
        /// The SpecialName get_ and set_ pairs serve as property accessors, and string values
        /// travel as BSTR.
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
        /// Activate returns the page's handle as an int that the type library types as OLE_HANDLE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// Applies receives the same kind of ISet as SetObjects, so a host can test a set of
        /// objects before passing it to the page.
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
        /// The error flag and the IErrorInformation details come from two separate calls into the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        public virtual extern bool get_HaveErrors();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ESRI.Production.Engine.IErrorInformation get_ErrorInfo();
        #endregion
	}
	#endregion
}
