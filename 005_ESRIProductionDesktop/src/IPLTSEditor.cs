#pragma warning disable 1591

namespace ESRI.Production.Desktop
{
	/// <summary>
	/// DefaultMember makes EnableZSnapping the default member for late-bound callers. The IUnknown
	/// layout ties each method to its position in the declaration.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Reflection.DefaultMember("EnableZSnapping")]
	[System.Runtime.InteropServices.TypeLibType(((System.Int16)(384)))]
	[System.Runtime.InteropServices.Guid("48B9B75E-9EB0-4F2B-B891-DD7533FD0828")]
	[System.Runtime.InteropServices.InterfaceType(((System.Int16)(1)))]
	public interface IPLTSEditor
	{
		/// <summary>
		/// lngIndex is an Int32 and vblnEnabled a VARIANT_BOOL, both passed in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void EnableZSnapping([System.Runtime.InteropServices.In] System.Int32 lngIndex, [System.Runtime.InteropServices.In] System.Boolean vblnEnabled);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		System.Boolean ToggleZSnapWindow();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ILayerRendererSettings GetLayerRendererSettings([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String pLayerName);

		/// <summary>
		/// bDangle, bPseudo and bNode are all Booleans in a fixed order, so the compiler cannot
		/// catch a swapped pair.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void SetLayerRendererSettings([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String pLayerName, [System.Runtime.InteropServices.In] System.Boolean bDangle, [System.Runtime.InteropServices.In] System.Boolean bPseudo, [System.Runtime.InteropServices.In] System.Boolean bNode);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void ClearLayerRendererSettings();

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		void DummyFeatureModified([System.Runtime.InteropServices.In] System.Boolean bDummyFeatureModified);
	}
}
#pragma warning restore 1591
