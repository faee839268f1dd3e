#pragma warning disable 1591

namespace ESRI.Production.Desktop
{
	/// <summary>
	/// ComImport together with InterfaceType 1 (InterfaceIsIUnknown) binds calls to vtable slots in
	/// declaration order. Reordering, inserting or removing a method shifts every later slot, and
	/// calls then land on the wrong native function. The Guid is the interface ID that
	/// QueryInterface uses when a COM object is cast to this type. TypeLibType 384 is 256
	/// (FOleAutomation) plus 128 (FNonExtensible).
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.TypeLibType(((System.Int16)(384)))]
	[System.Runtime.InteropServices.Guid("04BCF5B7-51C3-4F89-B890-40B2EB59D839")]
	[System.Runtime.InteropServices.InterfaceType(((System.Int16)(1)))]
	public interface IPLTSDesktopUtils
	{
		/// <summary>
		/// PreserveSig is not set, so a failing HRESULT from any member here is thrown as an
		/// exception, and the C# return value is the native retval. sMapName crosses as a BSTR and
		/// bCaseSensitive as a VARIANT_BOOL, the default for bool in COM interfaces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Carto.IMap MxDoc_GetMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sMapName, [System.Runtime.InteropServices.In] System.Boolean bCaseSensitive);

		/// <summary>
		/// Takes the document, the bPagelayout flag and a BSTR name, and returns an IGroupElement
		/// interface reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Carto.IGroupElement MxDoc_GroupSelectedElements([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument, [System.Runtime.InteropServices.In] System.Boolean bPagelayout, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sElementName);

		/// <summary>
		/// Has no return value, so success shows only as the absence of an exception. The four
		/// doubles dxMin, dyMin, dWidth and dHeight are passed by value in that order, and the
		/// compiler cannot catch two of them being swapped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void MxDoc_AddDataFrame([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sMapName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sElementName, [System.Runtime.InteropServices.In] System.Double dxMin, [System.Runtime.InteropServices.In] System.Double dyMin, [System.Runtime.InteropServices.In] System.Double dWidth, [System.Runtime.InteropServices.In] System.Double dHeight);

		/// <summary>
		/// The ISet result does not fix its element type. Callers read items as object and cast
		/// each one, and every such cast is a QueryInterface that throws InvalidCastException on a
		/// mismatch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.esriSystem.ISet MxDoc_GetDocWorkspaces([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDocument);

		/// <summary>
		/// Takes the same single document argument as MxDoc_GetDocWorkspaces and also returns an
		/// ISet, so the same per-item casting applies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.esriSystem.ISet MxDocument_GetFeatureLayers([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDocument);

		/// <summary>
		/// Parallels MxDocument_GetFeatureLayers. Each call returns its own ISet, so a caller that
		/// wants both layers and tables makes two calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.esriSystem.ISet MxDocument_GetStandaloneTables([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDocument);

		/// <summary>
		/// Returns an IMap, as MxDoc_GetMap does, but takes no name and therefore no case flag.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Carto.IMap MxDocument_GetFocusMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDoc);

		/// <summary>
		/// Takes only the document and returns nothing, so any failure surfaces solely as a thrown
		/// exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void MxDocument_SwitchActiveViewToPageLayout([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDoc);

		/// <summary>
		/// Looks up by name through an IEditor rather than a document. bCaseSensitive is passed
		/// through exactly as in MxDoc_GetMap.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Carto.ILayer Editor_GetLayerFromName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sLayerName, [System.Runtime.InteropServices.In] System.Boolean bCaseSensitive);

		/// <summary>
		/// lObjPtr is a 32-bit integer passed by value, and the native side receives exactly those
		/// 32 bits.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Carto.ILayer Editor_GetLayerFromObjectPointer([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor, [System.Runtime.InteropServices.In] System.Int32 lObjPtr);

		/// <summary>
		/// The IFeatureClass returned here can be handed to Editor_DeleteFeatures together with an
		/// IEnumFeature.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.IFeatureClass Editor_GetFeatureClass([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sClassName);

		/// <summary>
		/// Returns a plain Int32 by value rather than an interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Int32 Editor_GetCurrentSubtypeCode([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor);

		/// <summary>
		/// A native VARIANT_TRUE (-1) arrives in C# as true, and 0 arrives as false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean Editor_IsEditing([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor);

		/// <summary>
		/// The Boolean result is separate from HRESULT failure. A false return and a thrown
		/// exception are two distinct outcomes that callers handle separately.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean Editor_DeleteFeatures([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Editor.IEditor pEditor, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IFeatureClass ipFeatureClass, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Geodatabase.IEnumFeature ipEnumFeatures);

		/// <summary>
		/// Takes no arguments, so nothing the caller holds, such as an editor or application
		/// reference, is passed to it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean Editor_UsingTemplates();

		/// <summary>
		/// The extension name comes first and the AppRef second, the reverse of
		/// GetFrameworkExtension. Because the two types differ, the compiler catches a swapped
		/// call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean Extension_IsEnabled([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String strExtensionName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);

		/// <summary>
		/// The only browse method that takes a single IGxObjectFilter.
		/// BrowseForObjectWithFilterCollection takes a filter collection instead and otherwise has
		/// the same four leading arguments.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Catalog.IGxObject BrowseForObject([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Catalog.IGxObjectFilter pGxFilter);

		/// <summary>
		/// Returns a BSTR, and a null BSTR marshals to a null string. Callers should therefore test
		/// the result for null as well as for empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		System.String BrowseForTextFile([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation);

		/// <summary>
		/// Takes the same four inputs as BrowseForTextFile but returns an IWorkspace interface
		/// instead of a string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.IWorkspace BrowseForWorkspace([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation);

		/// <summary>
		/// Shares its argument list with the other BrowseFor methods and differs only in returning
		/// an ITable.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.ITable BrowseForTable([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation);

		/// <summary>
		/// Has the same signature as BrowseForGDBFeatureClass, so the compiler will not flag a call
		/// to one where the other was meant.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.IFeatureClass BrowseForFeatureClass([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation);

		/// <summary>
		/// Returns an IFeatureClass, like BrowseForFeatureClass, from identical inputs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Geodatabase.IFeatureClass BrowseForGDBFeatureClass([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation);

		/// <summary>
		/// Returns a string, like BrowseForTextFile, so the same null-versus-empty check applies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		System.String BrowseForDirectory([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation);

		/// <summary>
		/// Takes an IGxObjectFilterCollection in place of the single filter that BrowseForObject
		/// uses, and returns an IGxObject in the same way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Catalog.IGxObject BrowseForObjectWithFilterCollection([System.Runtime.InteropServices.In] System.Int32 lHwnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sButtonCaption, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sStartingLocation, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Catalog.IGxObjectFilterCollection pGxFilterCollection);

		/// <summary>
		/// Has the same signature as Application_ShowCommandBarIfAvailable, so choosing the wrong
		/// one compiles without complaint.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Application_ShowCommandBar([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrCLSIDorPROGID);

		/// <summary>
		/// The parameter is named bstrProgIDorCLSID, not bstrCLSIDorPROGID, yet it has the same
		/// BSTR type and position as in Application_ShowCommandBar. A caller can therefore pass one
		/// identifier string to both.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean Application_DoesCommandBarExist([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrProgIDorCLSID);

		/// <summary>
		/// Takes only the AppRef and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Application_HideAllCommandBars([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);

		/// <summary>
		/// Has the same argument list and return type as Application_ShowCommandBar.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void Application_ShowCommandBarIfAvailable([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrCLSIDorPROGID);

		/// <summary>
		/// Returns the IEditor that every Editor_ method here takes as its first argument.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Editor.IEditor Application_GetEditor([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);

		/// <summary>
		/// Takes an AppRef, whereas Editor_IsEditing asks through an IEditor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean Application_InEditSession([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);

		/// <summary>
		/// Returns a BSTR name, so a null result is possible and should be checked before use.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		System.String Application_TargetLayerName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApp);

		/// <summary>
		/// Returns an AppRef that can feed Application_, Extension_IsEnabled and
		/// GetFrameworkExtension calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Framework.AppRef GetCurrentApplication();

		/// <summary>
		/// Returns an IDocument, while the MxDoc_ and MxDocument_ methods take IMxDocument. A C#
		/// cast between them performs a QueryInterface, which throws InvalidCastException if the
		/// object lacks that interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Framework.IDocument GetCurrentDocument();

		/// <summary>
		/// AppRef comes first and the extension name second. The result is an esriSystem IExtension
		/// reference.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.esriSystem.IExtension GetFrameworkExtension([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.AppRef ipApplication, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrExtensionName);

		/// <summary>
		/// Takes no arguments and returns a BSTR, so the null check from the other string results
		/// applies.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		System.String GetCurrentDocumentPath();

		/// <summary>
		/// Takes no arguments and returns nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CloseCurrentDocument();

		/// <summary>
		/// Searches a single ICommandBar by a GUID string. bIsRecursive is passed as given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Framework.ICommandItem CommandBar_FindCommandItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.ICommandBar ipCommandBar, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sGUID, [System.Runtime.InteropServices.In] System.Boolean bIsRecursive);

		/// <summary>
		/// Works on an ICommandBars collection rather than a single bar, and adds the bNoCreate
		/// flag that CommandBar_FindCommandItem lacks.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.Framework.ICommandItem CommandBars_FindCommandItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.ICommandBars ipCommandBars, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sGUID, [System.Runtime.InteropServices.In] System.Boolean bIsRecursive, [System.Runtime.InteropServices.In] System.Boolean bNoCreate);

		/// <summary>
		/// Both identifiers are BSTRs, bar first and command second. The compiler cannot catch them
		/// being swapped. lngIndex is a 32-bit position passed by value.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void CommandBars_AddCommandItemToBar([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.Framework.ICommandBars ipCommandBars, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrBarCLSID, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String bstrCommandCLSID, [System.Runtime.InteropServices.In] System.Int32 lngIndex);

		/// <summary>
		/// Another ISet result, so items are read with per-item casts as with the other document
		/// queries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.esriSystem.ISet MxDocument_GetActiveDataframeWorkspaces([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.ArcMapUI.IMxDocument ipMxDocument);

		/// <summary>
		/// hWnd is typed as OLE_HANDLE and held in 32 bits. lNumSteps is an Int32 count, and the
		/// result is an ITrackCancel interface.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel_CreateTrackCancelAndProgress([System.Runtime.InteropServices.In, System.Runtime.InteropServices.ComAliasName("stdole.OLE_HANDLE")] System.Int32 hWnd, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sTitle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String sInitialMessage, [System.Runtime.InteropServices.In] System.Int32 lNumSteps);

		/// <summary>
		/// Takes no arguments and returns a BSTR path that may be null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		System.String Registry_GetArcInfo8InstallPath();

		/// <summary>
		/// Takes no arguments and returns a VARIANT_BOOL marshalled to a C# bool.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean ArcMapSettings_GetLayerVisibility();
	}
}
#pragma warning restore 1591
