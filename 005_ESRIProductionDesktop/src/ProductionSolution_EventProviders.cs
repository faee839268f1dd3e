/*
 * Bridges .NET event subscription to COM connection points for several event interfaces. Each
 * provider keeps the connection point container it was built with and, on the first handler added,
 * finds the connection point for one fixed interface id. Each added handler gets its own sink
 * helper, which is advised on that point; the returned cookie is stored with the delegate.
 * Removing a handler unadvises its sink, and removing the last one releases the point so a later
 * add starts over. All of this shared state is changed only while holding a lock on the provider
 * instance.
 */
namespace ESRI.Production.Desktop
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;

	internal sealed class IComPropertySheetEvents_EventProvider : IComPropertySheetEvents_Event, IDisposable
	{
		/// <summary>
		/// Held from construction; nothing is queried from it until the first add.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sink helpers in the order they were added, each carrying its cookie and delegate; null
		/// before the first add and after the last remove or Dispose.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means not yet connected or already released, and add uses that to decide whether to
		/// call Init.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;
		
		/// <summary>
		/// Looks up the connection point and replaces the helper list with a new empty one, so it
		/// must run only while no sinks are advised.
		/// </summary>
		void Init()
		{
			IConnectionPoint connectionPoint = null;
			// Fixed interface id of the event interface this provider connects to.
			Guid iid = new Guid(new byte[] { 0xf8, 0x57, 0x7b, 0x6b, 0x65, 0x57, 0xd0, 0x11, 0x92, 0xd9, 0, 0x80, 0x5f, 0x7c, 0x28, 0xb0 });
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// A delegate added twice gets two sinks with separate cookies, and its events are
		/// delivered to it twice.
		/// </summary>
		public void add_OnApply(IComPropertySheetEvents_OnApplyEventHandler h)
		{
			Monitor.Enter(this);
			try
			{
				// True on the first add and again after the last handler was removed or Dispose
				// ran, so the point is looked up anew.
				if ((m_ConnectionPoint == null))
				{
					this.Init();
				}
				IComPropertySheetEvents_SinkHelper sinkHelper = new IComPropertySheetEvents_SinkHelper();
				int dwCookie = 0;
				// The cookie from Advise is the only handle Unadvise accepts, so it is stored on
				// the helper.
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnApplyDelegate = h;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

        /// <summary>
        /// Scans in insertion order and removes only the first helper whose delegate equals h; an
        /// unknown handler, or no helpers at all, leaves everything unchanged.
        /// </summary>
        public void remove_OnApply(IComPropertySheetEvents_OnApplyEventHandler h)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < cnt)
					{
						do
						{
							IComPropertySheetEvents_SinkHelper sinkHelper = ((IComPropertySheetEvents_SinkHelper)(m_aEventSinkHelpers[index]));
							// Delegate equality matches a handler built from the same target and
							// method, not only the same instance.
							if (((sinkHelper.m_OnApplyDelegate != null) && sinkHelper.m_OnApplyDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// cnt is the count taken before RemoveAt, so this holds when the
								// list is now empty. Example: with two helpers, removing the
								// second gives cnt 2 and keeps the point; with one, cnt is 1 and
								// the point is released.
								if (cnt <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers=null;
								}
								// Stopping here also keeps the index from running past the now
								// shorter list.
								break;
							}
							index = (index + 1);
						}
						while ((index < cnt));
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

        /// <summary>
        /// The cast fails with InvalidCastException if the object does not expose
        /// IConnectionPointContainer.
        /// </summary>
        public IComPropertySheetEvents_EventProvider(object pConnectionPointContainer)
		{
			this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pConnectionPointContainer));
		}

		#region "IDispose Support"
		/// <summary>
		/// Unadvises every stored cookie, releases the connection point and clears both fields; a
		/// second call finds the point null and does nothing.
		/// </summary>
		public void Dispose()
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
					{
						m_ConnectionPoint.Unadvise(((IComPropertySheetEvents_SinkHelper)(m_aEventSinkHelpers[i])).m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Holds the same fields and Init as the property sheet provider; its Dispose touches none of
	/// that state.
	/// </summary>
	internal sealed class IProductionPageLayoutEvents_EventProvider : IProductionPageLayoutEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid iid = new Guid(new byte[] { 0xf7, 0x9f, 0x3e, 0x60, 0x16, 0x4, 0xb3, 0x42, 0xa7, 0xaa, 0xd8, 0x7a, 0xfc, 0x5b, 0x2c, 0x7a});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public IProductionPageLayoutEvents_EventProvider(object pConnectionPointContainer)
		{
			this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pConnectionPointContainer));
		}

		#region "IDispose Support"
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Follows the same advise, remove and release pattern as the property sheet provider, for the
	/// OnUpdateTabSelectionChange event.
	/// </summary>
	internal sealed class IPMEditingEvents_EventProvider : IPMEditingEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint connectionPoint = null;
            Guid iid = new Guid(new byte[] { 0x5f, 0xb1, 0x79, 0xcd, 0xfc, 0xb6, 0x17, 0x42, 0x8c, 0xc2, 0x47, 0xaf, 0xd9, 0x31, 0x40, 0xba});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Initializes lazily, then advises a new sink helper per call and records its cookie and
		/// delegate.
		/// </summary>
		public void add_OnUpdateTabSelectionChange(IPMEditingEvents_OnUpdateTabSelectionChangeEventHandler h)
		{
			Monitor.Enter(this);
			try
			{
				if ((m_ConnectionPoint == null))
				{
					this.Init();
				}
				IPMEditingEvents_SinkHelper sinkHelper = new IPMEditingEvents_SinkHelper();
				int dwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
				sinkHelper.m_dwCookie = dwCookie;
				sinkHelper.m_OnUpdateTabSelectionChangeDelegate = h;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes the first matching helper; when it was the last one, releases the point and
		/// nulls the list.
		/// </summary>
		public void remove_OnUpdateTabSelectionChange(IPMEditingEvents_OnUpdateTabSelectionChangeEventHandler h)
		{
			Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int cnt = m_aEventSinkHelpers.Count;
					int index = 0;
					if (0 < cnt)
					{
						do
						{
							IPMEditingEvents_SinkHelper sinkHelper = ((IPMEditingEvents_SinkHelper)(m_aEventSinkHelpers[index]));
							if (((sinkHelper.m_OnUpdateTabSelectionChangeDelegate != null) && sinkHelper.m_OnUpdateTabSelectionChangeDelegate.Equals(h)))
							{
								m_aEventSinkHelpers.RemoveAt(index);
								m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (cnt <= 1)
								{
									Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers=null;
								}
								break;
							}
							index = (index + 1);
						}
						while ((index < cnt));
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public IPMEditingEvents_EventProvider(object pConnectionPointContainer)
		{
			this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pConnectionPointContainer));
		}

		#region "IDispose Support"
		/// <summary>
		/// Unadvises all sinks and releases the point under the same lock used by add and remove.
		/// </summary>
		public void Dispose()
		{
			Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
					{
						m_ConnectionPoint.Unadvise(((IPMEditingEvents_SinkHelper)(m_aEventSinkHelpers[i])).m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
			GC.SuppressFinalize(this);
		}
        #endregion
	}

	/// <summary>
	/// Same fields and lazy Init as the other providers; Dispose only suppresses finalization.
	/// </summary>
	internal sealed class IProductionMapEvents_EventProvider : IProductionMapEvents_Event, IDisposable	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint connectionPoint = null;
			Guid iid = new Guid(new byte[] { 0x9e, 0x65, 0xbe, 0x85, 0x2e, 0x70, 0x7b, 0x48, 0xbc, 0x56, 0x5f, 0xae, 0x32, 0xbc, 0x60, 0x47});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);
			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public IProductionMapEvents_EventProvider(object pConnectionPointContainer)
		{
			this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pConnectionPointContainer));
		}

		#region "IDispose Support"
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		#endregion
	}

	/// <summary>
	/// Same fields and lazy Init as the other providers; Dispose only suppresses finalization.
	/// </summary>
	internal sealed class IProductionDocumentEvents_EventProvider : IProductionDocumentEvents_Event, IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		void Init()
		{
			IConnectionPoint connectionPoint = null;
            Guid iid = new Guid(new byte[] { 0x4e, 0x1, 0x13, 0x77, 0xd2, 0x56, 0xfb, 0x45, 0x82, 0xd3, 0xb7, 0xe5, 0x9d, 0x2f, 0x1, 0x5e});
			this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out connectionPoint);

			m_ConnectionPoint = connectionPoint;
			m_aEventSinkHelpers = new ArrayList();
		}

		public IProductionDocumentEvents_EventProvider(object pConnectionPointContainer)
		{
			this.m_ConnectionPointContainer = ((IConnectionPointContainer)(pConnectionPointContainer));
		}

		#region "IDispose Support"
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
