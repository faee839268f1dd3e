/*
 * Connects .NET event subscriptions for seven document events to a COM connection point found on
 * the object passed to the constructor. Each add_ method looks up the connection point through
 * Init the first time it is needed, advises a new sink helper carrying the handler, and stores
 * that helper with its cookie in one list that all seven events share. Each remove_ method scans
 * that list for the first helper whose delegate for its event equals the handler and unadvises it
 * by cookie. When the removed helper was the only entry, the connection point is released and the
 * list dropped. All add and remove methods lock on the instance, so they run one at a time.
 */
namespace ESRI.Production.Desktop
{
    internal sealed partial class IDocumentEvents_EventProvider : IDocumentEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor and never cleared. Init queries it each time the connection
        /// point has to be looked up again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list of sink helpers for every event type, not one list per event. It is null until
        /// the first Init and becomes null again after the last helper is removed. Its Count
        /// therefore mixes helpers of all events.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null before the first add and again after the last remove. The add methods test it to
        /// decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the document-events interface and starts a fresh,
        /// empty helper list. It is called only from the add methods, under the lock, and only when
        /// m_ConnectionPoint is null, so it never replaces a list that still holds helpers.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The interface identifier is built from a fixed 16-byte array. The array must stay
            // exactly 16 bytes, because the Guid(byte[]) constructor rejects any other length.
            System.Guid IID_IDocumentEvents = new System.Guid(new byte[] { 189, 196, 183, 109, 124, 10, 209, 17, 134, 170, 0, 0, 248, 117, 23, 32 });
            // If the constructor was given null, the container field is null and this call throws
            // NullReferenceException on the first add. That exception leaves through the finally
            // of the calling add method, which still releases the lock.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref IID_IDocumentEvents, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            // Created after the lookup succeeds. If FindConnectionPoint throws, the list keeps its
            // previous value.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes a handler for ActiveViewChanged. Each call creates its own sink helper and
        /// its own Advise cookie, even if the same handler was added before. Adding one handler
        /// twice therefore needs two removes to detach it completely.
        /// </summary>
        public void add_ActiveViewChanged(IDocumentEvents_ActiveViewChangedEventHandler handler)
        {
            // Locks on this instance. Every add and remove method takes the same lock, so Init,
            // Advise and the list updates never interleave between threads.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: the first subscription, or the first one after every helper was
                // removed, looks up the connection point again.
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                // Each subscription gets its own helper. Remove detaches one exact registration by
                // matching the delegate stored on that helper, and Unadvise needs that helper's
                // own cookie.
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                // Registers the helper as a sink and receives a cookie. If Advise throws, the
                // steps below do not run, so no helper is recorded, and the finally still releases
                // the lock.
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                // The cookie is the only handle Unadvise accepts. The remove methods read it back
                // from this field.
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_ActiveViewChangedDelegate = handler;
                // The helper is added to the list only after Advise succeeds, so every list entry
                // has a live registration and a valid cookie.
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                // Runs on success and on exception, so a failing Advise or Init never leaves the
                // lock held.
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches at most one registration per call: the first helper in list order whose
        /// ActiveViewChanged delegate equals the handler. Delegate Equals compares target and
        /// method, so a new delegate built from the same method and target matches. If the list is
        /// null or nothing matches, the method changes nothing.
        /// </summary>
        public void remove_ActiveViewChanged(IDocumentEvents_ActiveViewChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The list is null before any add and after the last helper is removed. In both
                // cases there is nothing to detach.
                if (this.m_aEventSinkHelpers != null)
                {
                    // The count is captured before any removal, and it includes helpers of every
                    // event. The loop breaks straight after RemoveAt, so the shifted list is never
                    // indexed with this stale bound.
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Helpers created by other add methods have a null delegate here and
                            // are skipped. This lets one shared list serve all seven events.
                            if (pSinkHelper.m_ActiveViewChangedDelegate != null && pSinkHelper.m_ActiveViewChangedDelegate.Equals(handler))
                            {
                                // Removing by index before Unadvise keeps the list from holding a
                                // helper whose registration is being torn down. If Unadvise
                                // throws, the helper is already gone from the list.
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                // Tests the count from before the removal. Example: one
                                // MapsChanged helper and one ActiveViewChanged helper give a count
                                // of 2, so removing the ActiveViewChanged one breaks and the
                                // connection stays open for the other. Only a count of 1, where
                                // this helper was the last entry of any kind, falls through to the
                                // teardown.
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    // With no sinks left, the COM reference to the connection
                                    // point is released. Setting the field to null afterwards
                                    // makes the next add run Init and look it up again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    // Dropping the list matches the null connection point. Both
                                    // are rebuilt together by Init on the next add, which keeps
                                    // the invariant that a non-null list always comes with a
                                    // connection point.
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            // Reached only when the helper at i did not match. A match always
                            // breaks out of the loop, so at most one helper is removed per call.
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe sequence as for ActiveViewChanged: lazy Init, a new helper, Advise, then
        /// the cookie and handler are stored and the helper is added to the shared list. Only the
        /// MapsChanged delegate field is set, so other events' remove methods skip this helper.
        /// </summary>
        public void add_MapsChanged(IDocumentEvents_MapsChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_MapsChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first helper whose MapsChanged delegate equals the handler. The shared-count
        /// rule applies: the connection point is released only if this helper was the single entry
        /// in the whole list.
        /// </summary>
        public void remove_MapsChanged(IDocumentEvents_MapsChangedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (pSinkHelper.m_MapsChangedDelegate != null && pSinkHelper.m_MapsChangedDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OnContextMenu handler using the same lock, lazy lookup and
        /// Advise-then-record order as the other add methods.
        /// </summary>
        public void add_OnContextMenu(IDocumentEvents_OnContextMenuEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_OnContextMenuDelegate = handler;
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one OnContextMenu registration by delegate equality. An unknown handler or a
        /// null list leaves all state unchanged.
        /// </summary>
        public void remove_OnContextMenu(IDocumentEvents_OnContextMenuEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (pSinkHelper.m_OnContextMenuDelegate != null && pSinkHelper.m_OnContextMenuDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a NewDocument handler. A second add of the same delegate creates a second
        /// helper with its own cookie.
        /// </summary>
        public void add_NewDocument(IDocumentEvents_NewDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_NewDocumentDelegate = handler;
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first matching NewDocument helper. If it was the last helper of any event,
        /// the connection point is released and both fields are cleared.
        /// </summary>
        public void remove_NewDocument(IDocumentEvents_NewDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (pSinkHelper.m_NewDocumentDelegate != null && pSinkHelper.m_NewDocumentDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an OpenDocument handler. This stores the handler in the helper's OpenDocument
        /// delegate field.
        /// </summary>
        public void add_OpenDocument(IDocumentEvents_OpenDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_OpenDocumentDelegate = handler;
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one OpenDocument registration. Only the first match in list order is removed,
        /// even if the handler was added more than once.
        /// </summary>
        public void remove_OpenDocument(IDocumentEvents_OpenDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (pSinkHelper.m_OpenDocumentDelegate != null && pSinkHelper.m_OpenDocumentDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BeforeCloseDocument handler through the same shared connection point and
        /// helper list.
        /// </summary>
        public void add_BeforeCloseDocument(IDocumentEvents_BeforeCloseDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_BeforeCloseDocumentDelegate = handler;
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first matching BeforeCloseDocument helper. Teardown happens only when the
        /// count before removal was 1.
        /// </summary>
        public void remove_BeforeCloseDocument(IDocumentEvents_BeforeCloseDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (pSinkHelper.m_BeforeCloseDocumentDelegate != null && pSinkHelper.m_BeforeCloseDocumentDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a CloseDocument handler. It follows the same Advise-before-record order, so a
        /// failing Advise leaves the list unchanged.
        /// </summary>
        public void add_CloseDocument(IDocumentEvents_CloseDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (null == this.m_ConnectionPoint)
                {
                    this.Init();
                }
                ESRI.Production.Desktop.IDocumentEvents_SinkHelper pNewSinkHelper = new ESRI.Production.Desktop.IDocumentEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(pNewSinkHelper, out pdwCookie);
                pNewSinkHelper.m_dwCookie = pdwCookie;
                pNewSinkHelper.m_CloseDocumentDelegate = handler;
                this.m_aEventSinkHelpers.Add(pNewSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first matching CloseDocument helper. Like the other remove methods, it does
        /// nothing when the list is null or no delegate matches.
        /// </summary>
        public void remove_CloseDocument(IDocumentEvents_CloseDocumentEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int local_cookieCount = this.m_aEventSinkHelpers.Count;
                    int i = 0;
                    if (0 < local_cookieCount)
                    {
                        do
                        {
                            ESRI.Production.Desktop.IDocumentEvents_SinkHelper pSinkHelper = (ESRI.Production.Desktop.IDocumentEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (pSinkHelper.m_CloseDocumentDelegate != null && pSinkHelper.m_CloseDocumentDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                                if (local_cookieCount > 1)
                                {
                                    break;
                                }
                                else
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                            }
                            i++;
                        } while (i < local_cookieCount);
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        ///Initializes a new instance of the <see cref="IDocumentEvents_EventProvider"/> class.
        /// </summary>
        public IDocumentEvents_EventProvider(object cpc)
        {
            // The cast throws InvalidCastException if the object does not implement
            // IConnectionPointContainer. A null argument passes the cast and fails later, in Init.
            // No lookup happens here: it is deferred to the first add.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)cpc;
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only suppresses finalization. It does not unadvise helpers or release the connection
            // point; that happens only through the remove methods when the last helper goes.
            System.GC.SuppressFinalize(this);
        }
    }
}
