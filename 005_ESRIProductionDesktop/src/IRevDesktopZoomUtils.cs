/*
 * Declares a COM interface for map navigation in the reviewer, set up by Initialize with the
 * application reference. It clears selections, zooms to an envelope, a scale or the extent of a
 * layer's selection, and pans to a geometry. It selects or fetches features by dataset name and
 * ID, and draws or clears a temporary graphic. Calls bind by vtable slot, so members must stay in
 * this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.Production.Desktop
{
	
	[Guid("5AB1EEC4-D2AC-4D9C-82B6-222C39DAD809"),
	ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRevDesktopZoomUtils
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearAllSelections();

		/// <summary>
		/// The envelope and a double ratio are passed together in one call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ZoomToExtentScale([In, MarshalAs(UnmanagedType.Interface)] IEnvelope ipEnvelope, [In] double dblRatio);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ZoomToScale([In] double dblScale);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void PanToGeometry([MarshalAs(UnmanagedType.Interface), In] IGeometry ipGeometry);

		/// <summary>
		/// Names the feature by dataset name and an int ID, and returns the selected feature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFeature SelectFeature([MarshalAs(UnmanagedType.BStr), In] string bstrDatasetName, [In] int lngFeatureID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisplayGeometryAsGraphic([MarshalAs(UnmanagedType.Interface), In] IGeometry ipGeometry);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClearDisplayedGraphic();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([MarshalAs(UnmanagedType.Interface), In] AppRef ipApp);

		/// <summary>
		/// Unlike SelectFeature, this variant also takes a connection string for the workspace.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFeature SafeSelectFeature([MarshalAs(UnmanagedType.BStr), In] string bstrDatasetName, [In] int lngFeatureID, [MarshalAs(UnmanagedType.BStr), In] string bstrConnectionString);

		/// <summary>
		/// Takes a feature layer in place of a dataset name and returns no feature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SafeSelectFeature_2([In, MarshalAs(UnmanagedType.Interface)]IFeatureLayer ipFeatureLayer, [In] int lngFeatureID);

		/// <summary>
		/// Uses the same three arguments as SafeSelectFeature and returns the feature.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IFeature SafeGetFeature([MarshalAs(UnmanagedType.BStr), In] string bstrDatasetName, [In] int lngFeatureID, [MarshalAs(UnmanagedType.BStr), In] string bstrConnectionString);

		/// <summary>
		/// Despite its name, the first parameter is an IActiveView; vblnPanOnly chooses panning
		/// over zooming.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ZoomToExtentOfSelectedFeatures([MarshalAs(UnmanagedType.Interface), In] IActiveView ipApp, [MarshalAs(UnmanagedType.Interface), In] IFeatureLayer ipFeatureLayer, [In] bool vblnPanOnly);

		/// <summary>
		/// Returns the extent of the given layer's selected features as an envelope.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IEnvelope ExtentOfSelectedFeatures([MarshalAs(UnmanagedType.Interface), In] IFeatureLayer ipFeatureLayer);
	}
}
