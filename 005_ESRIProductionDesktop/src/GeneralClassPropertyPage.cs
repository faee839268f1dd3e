/*
 * Wraps a COM-created property page so managed code can call it through its interfaces. Every
 * member is an extern InternalCall declaration, so the runtime marshals each call across to the
 * COM object named by the GUID, and no logic runs here. The interfaces cover registering extra
 * item types, the framework property page lifecycle from activation through apply or cancel, and
 * querying collected errors. All page state is held by the COM object.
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
	#region Class GeneralClassPropertyPage
	/// <summary>
	/// ComImport with this GUID makes new create the registered COM class. ClassInterface None
	/// means the listed interfaces are the only way in, and FCanCreate marks the class as
	/// creatable.
	/// </summary>
	[ComImport,
	TypeLibType(TypeLibTypeFlags.FCanCreate),
	ClassInterface(ClassInterfaceType.None),
	Guid("0D79AEFA-B401-414F-9471-5993FFCD6B5F")]
	public class GeneralClassPropertyPageClass : GeneralClassPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IGeneralClassPropertyPage
	{
		#region IMutliItemPropertyPage
        /// <summary>
        /// The GUID is passed by value, and how the page uses the added type is decided by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddType([In] System.Guid oNewType);
		#endregion

        #region IComPropertyPage
        /// <summary>
        /// The get_ and set_ methods carry SpecialName so they act as property accessors. Title and
        /// help file strings cross the boundary as BSTR.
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
        /// Activate returns a handle typed OLE_HANDLE in the type library, carried here as a 32-bit
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
        public virtual extern int Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// A host can call Applies with a set of objects to check whether the page fits, then pass
        /// the same kind of ISet to SetObjects.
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
        /// HaveErrors and ErrorInfo are separate calls into the COM object: one returns a flag and
        /// the other returns the error details interface.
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
