/*
 * Declares the managed side of a COM editor extension, identified by its GUID, whose extern
 * methods handle per-layer renderer settings and Z snapping natively. Through the event source
 * attribute and IEditEvents_Event, .NET code can subscribe to the editor's edit events as
 * delegates on this class. As an IExtension it is started with Startup and ended with Shutdown.
 */
namespace ESRI.Production.Desktop
{
    using ESRI.ArcGIS.esriSystem;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember makes EnableZSnapping the member used when a late-bound call names none.
    /// </summary>
    [ComSourceInterfaces("ESRI.ArcGIS.Editor.IEditEvents, ESRI.ArcGIS.Editor, Version=10.1.0.0, Culture=neutral, PublicKeyToken=8fc3cc631e44ad86\0\0"), ClassInterface((short) 0), Guid("570A23BD-BE00-4C86-AB1E-B8D6809BC577"), ComImport, TypeLibType((short) 2), DefaultMember("EnableZSnapping")]
    public class PLTSEditorClass : PLTSEditor, IPLTSEditor, IEditEvents_Event, IExtension
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void ClearLayerRendererSettings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void DummyFeatureModified(bool bDummyFeatureModified);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void EnableZSnapping(int lngIndex, bool vblnEnabled);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern ILayerRendererSettings GetLayerRendererSettings([MarshalAs(UnmanagedType.BStr)] string pLayerName);
        /// <summary>
        /// SpecialName marks this as the getter of the extension's Name property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), SpecialName]
        public virtual extern string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void SetLayerRendererSettings([MarshalAs(UnmanagedType.BStr)] string pLayerName, bool bDangle, bool bPseudo, bool bNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void Shutdown();
        /// <summary>
        /// initializationData travels by reference as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern void Startup([MarshalAs(UnmanagedType.Struct)] ref object initializationData);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native)]
        public virtual extern bool ToggleZSnapWindow();
    }
}
