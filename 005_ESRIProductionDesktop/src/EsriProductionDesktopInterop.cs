/*
 * Declares .NET wrappers for COM coclasses in the production desktop library: four menu commands,
 * one command driven through Execute and Rollback, and a file-link property page. Each class
 * carries ComImport and a GUID, so constructing one with new makes the runtime create the
 * registered COM object with that class ID. Every extern member then forwards to that object
 * through the interface it implements. ClassInterfaceType.None means no class interface is
 * generated, so callers reach members through the listed interfaces. Arguments and results are
 * marshaled as BSTR, IDispatch or interface pointers, as each attribute states.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.Production.Desktop;
using ESRI.Production.Engine;
using System.Collections.Generic;

namespace ESRI.Production.Desktop
{
	/// <summary>
	/// CoClass wrapper class for NewSolutionCommandClass. a CoClass ()
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("93F4C4DE-0C1C-48F7-A745-CAC0660C6F43")]
	[ClassInterface(ClassInterfaceType.None)]
	public class NewSolutionCommandClass : NewSolutionCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, INewSolutionCommand
	{
		#region ICommand Members
		/// <summary>
		/// No bodies live here: each extern getter is served by the COM object, so Enabled and
		/// Checked reflect its state at the moment of the call rather than any value held in .NET.
		/// </summary>
		public virtual extern bool Enabled { get; }
		public virtual extern bool Checked { get; }
		/// <summary>
		/// BStr return marshaling converts the COM BSTR into a managed string; each read is a
		/// separate call across the COM boundary.
		/// </summary>
		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern int HelpContextID { get; }

		/// <summary>
		/// The value is an int tagged with ComAliasName as an OLE_HANDLE, so treat it as a handle
		/// to hand on to code that expects one, not as a number to compute with.
		/// </summary>
		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }
		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// Hook crosses the boundary as an IDispatch pointer, so any object passed must be
		/// exposable to COM through IDispatch.
		/// </summary>
		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		/// <summary>
		/// OnClick takes no arguments and returns nothing; a failing HRESULT from the COM object
		/// reaches the caller as a .NET exception rather than a return value.
		/// </summary>
		public virtual extern void OnClick();
		#endregion
		#region INewSolutionCommand and inherited interfaces Members
		/// <summary>
		/// Takes the product library as a COM interface pointer; this class declares only this one
		/// Initialize.
		/// </summary>
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] IProductLibrary ipProductLibrary);
		#endregion
	}
	/// <summary>
	/// CoClass wrapper class for NewProductCommandClass. a CoClass ()
	/// </summary>
	[ComImport]
	[Guid("EB5A4B2C-DBB6-4A4E-8BFE-4D3B22BA56BD")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class NewProductCommandClass : NewProductCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, INewProductCommand, IPNSeriesNodeMenuCommand
	{
		#region ICommand Members
		/// <summary>
		/// Same ICommand surface as the solution command above, but it is forwarded to the object
		/// created from this class's own GUID.
		/// </summary>
		public virtual extern bool Enabled { get; }
		public virtual extern bool Checked { get; }
		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern int HelpContextID { get; }

		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }
		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] get; }

		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		public virtual extern void OnClick();
		#endregion
		#region INewProductCommand and inherited interfaces Members

		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		/// <summary>
		/// Overload that takes a series entry before the library; C# matches each overload to an
		/// interface method by its parameter list.
		/// </summary>
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatSeries pPCatSeries, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}


	/// <summary>
	/// CoClass wrapper class for NewSeriesCommandClass. a CoClass ()
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5A5631C4-3678-4380-BEFA-50C1F0D28C99")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class NewSeriesCommandClass : NewSeriesCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, INewSeriesCommand, IPNClassNodeMenuCommand
	{
		#region ICommand Members
		/// <summary>
		/// This class also implements IPNClassNodeMenuCommand, and its ICommand members are
		/// declared as in the two classes above.
		/// </summary>
		public virtual extern bool Enabled { get; }
		public virtual extern bool Checked { get; }
		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern int HelpContextID { get; }

		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }
		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] get; }

		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		public virtual extern void OnClick();
		#endregion
		#region INewSeriesCommand Members

		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		/// <summary>
		/// Takes a class entry before the library, parallel to the series overload on the product
		/// command.
		/// </summary>
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatClass pPCatClass, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}

	/// <summary>
	/// CoClass wrapper class for OpenProductMxdCommandClass. a CoClass ()
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DE588C41-DF95-4E26-8868-DFD33FE5DDB7")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class OpenProductMxdCommandClass : OpenProductMxdCommand, IMVPCommand, IOpenProductMxdCommand
	{
		#region IMVPCommand Members

		/// <summary>
		/// Unlike the menu commands, this class is driven through Execute, which receives a
		/// geoprocessing message collection and a cancel tracker, both passed as interface pointers
		/// to the COM object.
		/// </summary>
		public virtual extern void Execute([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IGPMessages ipGPMessages, [In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel ipTrackCancel);
		/// <summary>
		/// Rollback takes no arguments, so any state it acts on must already be held by the COM
		/// object.
		/// </summary>
		public virtual extern void Rollback();
		#endregion
		#region IOpenProductMxdCommand and inherited interfaces Members

		/// <summary>
		/// The only Initialize here takes four arguments: the application reference, the product
		/// library, a product entry and a checkout path string marshaled as BSTR.
		/// </summary>
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApplication, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatProduct ipPCatProduct, [In, MarshalAs(UnmanagedType.BStr)] string bstrCheckoutPath);
		#endregion
	}

	/// <summary>
	/// CoClass wrapper class for OverviewWindowCommandClass. a CoClass ()
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("6BD8D4B9-4589-433D-A219-92D1CBB35398")]
	[ClassInterface(ClassInterfaceType.None)]
	public class OverviewWindowCommandClass : OverviewWindowCommand, ESRI.ArcGIS.SystemUI.ICommand, IPNMenuCommand, IPNSolutionNodeMenuCommand, IOverviewWindowCommand
	{
		#region ICommand Members
		/// <summary>
		/// Same ICommand members again; this class also implements the solution-node menu
		/// interface.
		/// </summary>
		public virtual extern bool Enabled { get; }
		public virtual extern bool Checked { get; }
		public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Tooltip { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string Message { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern int HelpContextID { get; }

		public virtual extern int Bitmap { [return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")] get; }
		public virtual extern string Category { [return: MarshalAs(UnmanagedType.BStr)] get; }

		public virtual extern void OnCreate([In, MarshalAs(UnmanagedType.IDispatch)] object Hook);
		public virtual extern void OnClick();
		#endregion
		#region IOverviewWindowCommand and inherited interfaces Members

		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		/// <summary>
		/// Overload taking a solution entry before the library, matching the series and class
		/// overloads above.
		/// </summary>
		public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IPCatSolution pPCatSolution, [In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.IProductLibrary ipProductLibrary);
		#endregion
	}

	/// <summary>
	/// CoClass wrapper class for PCatEntryFileLinkPropertyPageClass. a CoClass ()
	/// </summary>
	[ComImport]
	[Guid("9D256E9A-14CE-47C3-B082-5EEFB5160D75")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class PCatEntryFileLinkPropertyPageClass : PCatEntryFileLinkPropertyPage, IMultiItemPropertyPage, ESRI.ArcGIS.Framework.IComPropertyPage, ESRI.Production.Engine.IHaveErrorInformation, IPCatEntryFileLinkPropertyPage
	{
		#region IMultiItemPropertyPage Members
		/// <summary>
		/// The Guid is passed by value into the COM object, so the caller's copy is unaffected.
		/// </summary>
		public virtual extern void AddType([In] Guid oNewType);
		#endregion
		#region IComPropertyPage Members
		/// <summary>
		/// Title and Priority have both setters and getters; setter arguments are marked In, so
		/// values flow only into the COM object.
		/// </summary>
		public virtual extern string Title { [param: In, MarshalAs(UnmanagedType.BStr)] set; [return: MarshalAs(UnmanagedType.BStr)] get; }
		public virtual extern int Priority { [param: In] set; get; }
		public virtual extern int Width { get; }
		public virtual extern int Height { get; }
		/// <summary>
		/// PageSite is write-only: the page receives its site, but a caller cannot read it back
		/// through this wrapper.
		/// </summary>
		public virtual extern ESRI.ArcGIS.Framework.IComPropertyPageSite PageSite { [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		public virtual extern bool IsPageDirty { get; }
		public virtual extern string HelpFile { [return: MarshalAs(UnmanagedType.BStr)]get; }
		/// <summary>
		/// A COM property that takes an argument; C# has no named indexed properties, so it appears
		/// as a get_ method taking the control ID.
		/// </summary>
		public virtual extern int get_HelpContextID([In] int controlID);
		/// <summary>
		/// Activate returns an int marked as an OLE_HANDLE, so it carries the same handle caveat as
		/// Bitmap on the commands.
		/// </summary>
		[return: ComAliasName("ESRI.ArcGIS.esriSystem.OLE_HANDLE")]
		public virtual extern int Activate();
		public virtual extern void Deactivate();
		/// <summary>
		/// Applies and SetObjects both take an esriSystem ISet as an interface pointer; Applies
		/// returns a plain bool.
		/// </summary>
		public virtual extern bool Applies([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
		public virtual extern void SetObjects([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet objects);
		public virtual extern void Show();
		public virtual extern void Hide();
		public virtual extern void Apply();
		public virtual extern void Cancel();
		#endregion
		#region IHaveErrorInformation Members
		/// <summary>
		/// HaveErrors is a bool flag, while ErrorInfo returns an interface pointer to an
		/// IErrorInformation object.
		/// </summary>
		public virtual extern bool HaveErrors { get; }
		public virtual extern ESRI.Production.Engine.IErrorInformation ErrorInfo { [return: MarshalAs(UnmanagedType.Interface)] get; }

		#endregion
	}
}
