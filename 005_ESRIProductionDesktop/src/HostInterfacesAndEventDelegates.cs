using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;

namespace ESRI.Production.Desktop
{
	#region Enumerations

	#endregion

	#region Interfaces


	/// <summary>
	/// Declares a COM interface the add-in calls through; the IID, the IUnknown base and the order
	/// of members must match the native vtable, so moving a method shifts every later slot and
	/// calls land on the wrong native entry.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("546A0DFE-C6D5-46D3-B445-2F5AF287DEC3")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation |
				 TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IDockableWindowNotification
	{
		/// <summary>
		/// InternalCall means the runtime forwards this call to the COM object; a body is never
		/// supplied on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall Register ([in] struct IDockableWindowForm * pForm);
		void Register ([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Desktop.IDockableWindowForm pForm);

		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT _stdcall Unregister ([in] struct IDockableWindowForm * pForm);
		void Unregister ([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Desktop.IDockableWindowForm pForm);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3A5769C3-496F-47C8-9559-63A43DC5DB55")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation |
				 TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IDockingInfo
	{
		/// <summary>
		/// Property accessors take one vtable slot each, which is why the next DispId comes two
		/// higher than this one.
		/// </summary>
		[DispId(1610678272)]
		// esriDockFlags
		ESRI.ArcGIS.Framework.esriDockFlags DockingPosition
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}


		[DispId(1610678274)]
		// struct ICommandBarName *
		ESRI.Production.Engine.ICommandBarName CmdBarName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			// An interface-typed setter takes a COM reference, so the host may keep the passed
			// object alive after the call returns.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}


		[DispId(1610678276)]
		// VARIANT_BOOL
		bool IsReference
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// Holds docking entries by index; RemoveAt and GetAt take a zero-or-more index, and an
	/// out-of-range index comes back from the host as a failed HRESULT, which interop raises as a
	/// COMException.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("E31935D6-4C5A-4042-9E71-2C5546260278")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation |
				 TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IDockingInfoArray
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall Add ([in] struct IDockingInfo * ipDockingInfo);
		void Add ([In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Desktop.IDockingInfo ipDockingInfo);

		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT _stdcall Clear (void);
		void Clear ();

		/// <summary>
		/// Removing an entry can shift the index of every entry after it, so loops that remove
		/// should run from the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall RemoveAt ([in] int lngIndex);
		void RemoveAt ([In] int lngIndex);

		/// <summary>
		/// The [out, retval] pointer in the native signature becomes the managed return value; a
		/// failed HRESULT is thrown as an exception, not returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall GetAt ([in] int lngIndex,[out, retval] 
		//	struct IDockingInfo * * pvarRetVal);
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.Production.Desktop.IDockingInfo GetAt ([In] int lngIndex);
	}

	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("7A5951CA-C4F0-4A50-8634-221EDED71D26")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IDockingManager
	{
		/// <summary>
		/// Hands the host application reference to the docking manager, so it has to be called
		/// before the manager is used for anything else.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall Initialize ([in] struct AppRef * ipApp);
		void Initialize ([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);
	}

	/// <summary>
	/// DefaultMember names AddSelectedRows, so late-bound callers that use the default member reach
	/// that method.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("AEDFF883-FCFD-4B0D-8978-57E04BA1967D")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation |
				 TypeLibTypeFlags.FNonExtensible)]
	[DefaultMember("AddSelectedRows")]
	[ComImport]
	public interface IFeatureManager
	{
		// current template for creating features
		[DispId(1610678272)]
		object CurrentTemplate
		{
			// Returned as IUnknown rather than a typed interface; what to cast it to depends on
			// CurrentTemplateType.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
		}

		// gets the type of the current item selected (GeoData or Query Table)
		[DispId(1610678273)]
		// enum mcsCurrentTemplateType
		mcsCurrentTemplateType CurrentTemplateType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		// whether to show the query tables or not
		[DispId(1610678274)]
		// VARIANT_BOOL
		bool TableNodeVisibility
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		// the editor of the document
		[DispId(1610678276)]
		// class IEditor3 *
		ESRI.ArcGIS.Editor.IEditor3 Editor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// Reads rows from the cursor passed in; the cursor is forward-only, so a caller that needs
		/// those rows again must open a new one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall AddSelectedRows ([in] struct _ICursor * pCursor);
		void AddSelectedRows ([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.ICursor pCursor);

		// a property bag which contains the attributes associated with the
		// current template
		[DispId(1610678279)]
		// class IPropertySet *
		ESRI.ArcGIS.esriSystem.IPropertySet TemplateAttributes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		// a property bag which contains the attributes of the
		// currently selected item
		[DispId(1610678280)]
		// class IPropertySet *
		ESRI.ArcGIS.esriSystem.IPropertySet SelectedItemAttributes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		// whether to populate the update attributes from the
		// current task
		[DispId(1610678281)]
		// VARIANT_BOOL
		bool PopulateTemplateAttributes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Fills a feature that was just created from the template attributes; setting
		/// PopulateTemplateAttributes decides whether those attributes come from the current task.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall PopulateNewFeature ([in] class IFeature * pFeature);
		void PopulateNewFeature ([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature pFeature);

		// the selected feature in the UpdateTreeView
		[DispId(1610678284)]
		// class IFeature *
		ESRI.ArcGIS.Geodatabase.IFeature SelectedFeatureInUpdateTab
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Returns false when the feature could not be selected in the update tree, so callers
		/// should check the result instead of assuming the feature is now selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall SelectFeatureInUpdateTab ([in] class IFeature * pFeature,[out, retval] 
		//	VARIANT_BOOL * pVal);
		bool SelectFeatureInUpdateTab ([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeature pFeature);

		// the selected features in the UpdateTreeView
		[DispId(1610678286)]
		// class ISet *
		ESRI.ArcGIS.esriSystem.ISet SelectedFeaturesInUpdateTab
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// The last parameter keeps its native name m_ipApp; renaming it would not change binding,
		/// which goes by position.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT _stdcall PopulateMetadataAtts ([in] class ISet * pSet,
		//	[in] IPropertySet ipAtts,
		//	[in] ICKBModelVersion * ipCurrentModelVersion,
		//	[in] struct AppRef * m_ipApp);
		void PopulateMetadataAtts (
			[In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ISet pSet, 
			[In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IPropertySet ipAtts, 
			[In, MarshalAs(UnmanagedType.Interface)] ESRI.Production.Engine.ICKBModelVersion ipCurrentModelVersion, 
			[In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef m_ipApp);

		/// <summary>
		/// Rebuilds the update tree; set IgnoreUpdateRefresh first during a delete so the tree does
		/// not refresh against a feature that is going away.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT _stdcall RefreshUpdateTree (void);
		void RefreshUpdateTree ();

		// whether updated should be ignored because of
		// a delete (does not toggle refresh state)
		[DispId(1610678289)]
		// VARIANT_BOOL
		bool IgnoreUpdateRefresh
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		// whether a feature has been deleted
		[DispId(1610678291)]
		// VARIANT_BOOL
		bool FeatureDeleted
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Gets or replaces the property set of fields whose colour changes in the attribute grid;
		/// the setter swaps the whole set.
		/// </summary>
		[DispId(1610678292)]
		// class IPropertySet *
		ESRI.ArcGIS.esriSystem.IPropertySet FieldsToUpdateColorInAttributeGrid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}
	}

	/// <summary>
	/// Wraps one data source for display. Initialize has to run before the name, type and workspace
	/// properties carry values.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("2FA13CB7-6C68-46DB-A2FE-4666E09BE73C")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation |
				 TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IGenericInfo
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall Initialize ([in] IUnknown * ipIUnknown,[in] BSTR strDisplayName,
		//	[in] BSTR strDisplayType,[in] BSTR strSource);
		void Initialize (
			[In, MarshalAs(UnmanagedType.IUnknown)] object ipIUnknown, 
			[In, MarshalAs(UnmanagedType.BStr)] string strDisplayName, 
			[In, MarshalAs(UnmanagedType.BStr)] string strDisplayType, 
			[In, MarshalAs(UnmanagedType.BStr)] string strSource);

		// returns the Workspace Type
		[DispId(1610678273)]
		// enum enumDataSourceType
		enumDataSourceType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678274)]
		// BSTR
		string DisplayType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678275)]
		// BSTR
		string DisplayName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678276)]
		// BSTR
		string VersionName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678277)]
		// BSTR
		string QualifiedName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678278)]
		// BSTR
		string UnQualifiedName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678279)]
		// BSTR
		string Source
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(1610678281)]
		// BSTR
		string WorkspacePath
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678282)]
		// struct IGxObjectFilter *
		ESRI.ArcGIS.Catalog.IGxObjectFilter BrowseFilter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Reloads cached details from the data source; call it after changing Source or
		/// DataSourceName so the derived properties follow.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT _stdcall Update (void);
		void Update ();

		[DispId(1610678284)]
		// VARIANT_BOOL
		bool IsValid
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678285)]
		// struct IName *
		ESRI.ArcGIS.esriSystem.IName DataSourceName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(1610678287)]
		// class IWorkspace *
		ESRI.ArcGIS.Geodatabase.IWorkspace Workspace
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Only tests the given name; Change is the call that switches the source over to it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall ContainsValidDatasource ([in] struct IName * ipName,
		//	[out, retval] VARIANT_BOOL * pVal);
		bool ContainsValidDatasource ([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IName ipName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall Change ([in] struct IName * ipName);
		void Change ([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IName ipName);
	}

	/// <summary>
	/// Enumerates data sources for a page layout; GetGenericInfo indexes run up to Count minus one,
	/// and Initialize must be called first.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("9F07F927-2D2A-47A9-842B-B2B11D047F7B")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation |
				 TypeLibTypeFlags.FNonExtensible)]
	[ComImport]
	public interface IGenericLocator
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall Initialize ([in] struct IExtensionManager * ipExtensionManager,[in] 
		//	struct IPageLayout * ipPageLayout);
		void Initialize (
			[In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IExtensionManager ipExtensionManager, 
			[In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Carto.IPageLayout ipPageLayout);

		[DispId(1610678273)]
		// long
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(1610678274)]
		// BSTR
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall GetGenericInfo ([in] long lngIndex,[out, retval] 
		//	struct IGenericInfo * * pvarRetVal);
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.Production.Desktop.IGenericInfo GetGenericInfo ([In] int lngIndex);
	}

	/// <summary>
	/// Unlike most interfaces here, this one has no FNonExtensible flag, so late-bound callers may
	/// find members beyond those declared.
	/// </summary>
	[Guid("CE424D4D-795C-4D62-B5FA-389372E213AA")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation)]
	[ComImport]
	public interface IGteTableFormat
	{
		[DispId(1610678272)]
		// BSTR
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(1610678273)]
		// BSTR
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// OLE_HANDLE is a 32-bit handle marshalled as int; the picture handle belongs to the host,
		/// and this caller must not free it.
		/// </summary>
		[DispId(1610678274)]
		// OLE_HANDLE
		[System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")]
		int Picture
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall CreateTable ([out, retval] struct IGraphicTable * * ipGraphicTable);
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.Production.Engine.IGraphicTable CreateTable ();

		[DispId(1610678276)]
		// VARIANT_BOOL
		bool HasDialog
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Shows a modal dialog under the given parent window handle; only meaningful when
		/// HasDialog is true, otherwise CreateTable builds the table without one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		// HRESULT 
		// _stdcall DoModalCreate ([in] OLE_HANDLE parent,[out, retval] 
		//	struct IGraphicTable * * ipGraphicTable);
		[return: MarshalAs(UnmanagedType.Interface)]
		ESRI.Production.Engine.IGraphicTable DoModalCreate ([In, ComAliasName("stdole.OLE_HANDLE")] int parent);

		[DispId(1610678278)]
		// VARIANT_BOOL
		bool RequiresDataSources
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}

	#endregion

	#region Delegates

	/// <summary>
	/// Delegates for the host's document and edit events; ComVisible(false) keeps them out of the
	/// exported type library so they remain managed-only sink signatures.
	/// </summary>
	[ComVisible(false)]
	public delegate void IDocumentEvents_ActiveViewChangedEventHandler();

	/// <summary>
	/// The bool returned by a BeforeCloseDocument handler goes back to the host, which uses it to
	/// decide whether the close goes ahead.
	/// </summary>
	[ComVisible(false)]
	public delegate bool IDocumentEvents_BeforeCloseDocumentEventHandler();

	[ComVisible(false)]
	public delegate void IDocumentEvents_CloseDocumentEventHandler();

	[ComVisible(false)]
	public delegate void IDocumentEvents_MapsChangedEventHandler();

	[ComVisible(false)]
	public delegate void IDocumentEvents_NewDocumentEventHandler();

	/// <summary>
	/// Set handled to true so the host skips its own context menu at screen point x, y; as an out
	/// parameter it must be assigned on every path.
	/// </summary>
	[ComVisible(false)]
	public delegate void IDocumentEvents_OnContextMenuEventHandler([In] int x, [In] int y, out bool handled);

	[ComVisible(false)]
	public delegate void IDocumentEvents_OpenDocumentEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_AfterDrawSketchEventHandler([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Display.IDisplay pDpy);

	[ComVisible(false)]
	public delegate void IEditEvents_OnChangeFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

	[ComVisible(false)]
	public delegate void IEditEvents_OnConflictsDetectedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnCreateFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

	[ComVisible(false)]
	public delegate void IEditEvents_OnCurrentLayerChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnCurrentTaskChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnDeleteFeatureEventHandler([In, MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IObject obj);

	[ComVisible(false)]
	public delegate void IEditEvents_OnRedoEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnSelectionChangedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnSketchFinishedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnSketchModifiedEventHandler();

	[ComVisible(false)]
	public delegate void IEditEvents_OnStartEditingEventHandler();

	/// <summary>
	/// save tells whether the edit session ended by saving edits or by discarding them.
	/// </summary>
	[ComVisible(false)]
	public delegate void IEditEvents_OnStopEditingEventHandler([In] bool save);

	[ComVisible(false)]
	public delegate void IEditEvents_OnUndoEventHandler();


	#endregion

}
