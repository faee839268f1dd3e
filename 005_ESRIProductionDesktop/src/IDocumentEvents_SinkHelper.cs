using System;
using System.Runtime.InteropServices;

namespace ESRI.Production.Desktop {
  /// <summary>
  /// Helper class containing logic to associate/remove event handlers to/from the IDocumentEvents_Event interface.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
  [System.Runtime.InteropServices.TypeLibTypeAttribute(
      System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
  public sealed class IDocumentEvents_SinkHelper : ESRI.ArcGIS.ArcMapUI.IDocumentEvents {

    /// <summary>
    /// Cookie value returned by IConnectionPoint::Advise.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Delegate instance that is invoked by the ActiveViewChanged event.
    /// </summary>
    public IDocumentEvents_ActiveViewChangedEventHandler m_ActiveViewChangedDelegate;

    /// <summary>
    /// Delegate instance that is invoked by the MapsChanged event.
    /// </summary>
    public IDocumentEvents_MapsChangedEventHandler m_MapsChangedDelegate;

    /// <summary>
    /// Delegate instance that is invoked by the OnContextMenu event.
    /// </summary>
    public IDocumentEvents_OnContextMenuEventHandler m_OnContextMenuDelegate;

    /// <summary>
    /// Delegate instance that is invoked by the NewDocument event.
    /// </summary>
    public IDocumentEvents_NewDocumentEventHandler m_NewDocumentDelegate;

    /// <summary>
    /// Delegate instance that is invoked by the OpenDocument event.
    /// </summary>
    public IDocumentEvents_OpenDocumentEventHandler m_OpenDocumentDelegate;

    /// <summary>
    /// Delegate instance that is invoked by the BeforeCloseDocument event.
    /// </summary>
    public IDocumentEvents_BeforeCloseDocumentEventHandler m_BeforeCloseDocumentDelegate;

    /// <summary>
    /// Delegate instance that is invoked by the CloseDocument event.
    /// </summary>
    public IDocumentEvents_CloseDocumentEventHandler m_CloseDocumentDelegate;

    /// <summary>
    /// Each notification reads its delegate field once for the null check and again for the call,
    /// so a handler cleared in between would raise a NullReferenceException.
    /// </summary>
    public void ActiveViewChanged() {
      if (this.m_ActiveViewChangedDelegate != null) {
        this.m_ActiveViewChangedDelegate();
      }
    }

    public void MapsChanged() {
      if (this.m_MapsChangedDelegate != null) {
        this.m_MapsChangedDelegate();
      }
    }

    /// <summary>
    /// Passes the caller's flag as an out argument, so a set handler must assign it and its value
    /// replaces whatever the caller passed in. With no handler the flag is left as received.
    /// </summary>
    public void OnContextMenu(int a, int b, ref bool c) {
      if (this.m_OnContextMenuDelegate != null) {
        this.m_OnContextMenuDelegate(a, b, out c);
      }
    }

    public void NewDocument() {
      if (this.m_NewDocumentDelegate != null) {
        this.m_NewDocumentDelegate();
      }
    }

    public void OpenDocument() {
      if (this.m_OpenDocumentDelegate != null) {
        this.m_OpenDocumentDelegate();
      }
    }

    /// <summary>
    /// Returns false when no close handler is set, so closing the document is approved only when a
    /// handler is set and it returns true.
    /// </summary>
    public bool BeforeCloseDocument() {
      return ((this.m_BeforeCloseDocumentDelegate != null) && this.m_BeforeCloseDocumentDelegate());
    }

    public void CloseDocument() {
      if (this.m_CloseDocumentDelegate != null) {
        this.m_CloseDocumentDelegate();
      }
    }

    /// <summary>
    /// Internal, so instances are created only within this assembly. Every handler starts as null,
    /// so each notification is ignored until its delegate field is set.
    /// </summary>
    internal IDocumentEvents_SinkHelper() {
      // Zero means no connection cookie has been stored yet.
      this.m_dwCookie = 0;
      this.m_ActiveViewChangedDelegate = null;
      this.m_MapsChangedDelegate = null;
      this.m_OnContextMenuDelegate = null;
      this.m_NewDocumentDelegate = null;
      this.m_OpenDocumentDelegate = null;
      this.m_BeforeCloseDocumentDelegate = null;
      this.m_CloseDocumentDelegate = null;
    }
  }
} // namespace ESRI.Production.Desktop
