/*
 * Wraps a COM property page for product instance classes, reached through three roles.
 * IComPropertyPage gives the page's lifecycle, from being sited and checked against a set of
 * objects to being shown, applied or cancelled. IMultiItemPropertyPage supplies its title and
 * priority and lets callers add types. IHaveErrorInformation reports errors. Every member is an
 * extern InternalCall forwarded to the COM object, so all page state, including dirtiness and
 * errors, lives there.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Desktop{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("BD9D7B5A-C25C-4158-A9D7-7840F7B6FD7B")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class ProductInstanceClassPropertyPageClass : ProductInstanceClassPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IProductInstanceClassPropertyPage 
	{

		#region IMultiItemPropertyPage Members

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddType([In] Guid oNewType);

		public virtual extern string Title
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Priority is both readable and writable, unlike the read-only page metrics below.
		/// </summary>
		public virtual extern int Priority
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
		#endregion
		#region IComPropertyPage Members
		public virtual extern int Width { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern int Height { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// PageSite is write-only, so the wrapper cannot read back the site it was given.
		/// </summary>
		public virtual extern IComPropertyPageSite PageSite
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}
		public virtual extern bool IsPageDirty { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		public virtual extern string HelpFile { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_HelpContextID([In] int controlID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		public virtual extern int Activate();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ISet objects);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ISet objects);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Show();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Hide();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Apply();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Cancel();
		#endregion
		#region IHaveErrorInformation Members

		public virtual extern bool HaveErrors { [MethodImpl(MethodImplOptions.InternalCall)] get; }
		/// <summary>
		/// ErrorInfo is marshalled back as an interface pointer and pairs with HaveErrors above.
		/// </summary>
		public virtual extern ESRI.Production.Engine.IErrorInformation ErrorInfo { [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
		#endregion
	}
}
