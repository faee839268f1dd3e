/*
 * Declares a managed proxy for a COM property page class whose implementation lives entirely in
 * the registered COM object. Each extern member forwards through COM interop with the marshalling
 * given by its attributes. The calls group into adding item types, the ArcGIS property page cycle
 * of setting objects, activating, showing, hiding, applying or cancelling, and reading error
 * information. The wrapper keeps no state of its own.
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
	#region Class GeneralInstancePropertyPage
	/// <summary>
	/// With ComImport and this GUID, new activates the COM class, and ClassInterface None leaves
	/// the listed interfaces as the only entry points.
	/// </summary>
	[ComImport,
	TypeLibType(TypeLibTypeFlags.FCanCreate),
	ClassInterface(ClassInterfaceType.None),
	Guid("087970CD-4AEE-4375-A918-77C4494BFA1A")]
	public class GeneralInstancePropertyPageClass : GeneralInstancePropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IGeneralInstancePropertyPage
	{
		#region IMutliItemPropertyPage

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddType([In] System.Guid oNewType);
		#endregion

        #region IComPropertyPage
        /// <summary>
        /// SpecialName accessors expose properties such as Title and Priority. Title is marshalled
        /// as a BSTR in both the getter and the setter.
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
        /// The int returned by Activate is declared as OLE_HANDLE in the type library, so it is a
        /// handle value rather than a count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// Applies and SetObjects take the same ISet type, which lets a host check a set of objects
        /// and then hand that set to the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Show();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Hide();
        /// <summary>
        /// Apply and Cancel have no managed body, so committing or discarding edits happens inside
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Apply();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Cancel();
        #endregion
        #region IHaveErrorInformation
        /// <summary>
        /// Errors are exposed as two calls, a boolean flag and an IErrorInformation object, both
        /// read from the COM object.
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
