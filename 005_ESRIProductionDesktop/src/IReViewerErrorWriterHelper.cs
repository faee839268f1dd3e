/*
 * Declares a COM helper that writes reviewer results for a session once it has been given the
 * application reference through Initialize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;

namespace ESRI.Production.Desktop
{
	[Guid("F03B312F-198D-42F6-9644-1A257327DA1C"),
	ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FNonExtensible),
	InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IReViewerErrorWriterHelper
	{
		/// <summary>
		/// Four bools and a results context control one write: whether a progress bar, the results
		/// and the errors are shown, and whether duplicates are checked.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WriteErrorHelper_2([In, MarshalAs(UnmanagedType.Interface)] IRevSession ipRevSession, [In, MarshalAs(UnmanagedType.Interface)] IRevResultEnum ipRevErrors, [In] bool vblnShowProgressBar, [In] bool vblnShowResults, [In] bool vblnShowErrors, [In] bool vblnCheckForDuplicates, [In] reviewerResultsContext eResultsContext);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] AppRef ipApp);
	}
}
