/*
 * Checks the event provider for the document events interface by giving it a managed connection
 * point container in place of a desktop document. Source records the interface id it is asked for
 * and hands out cookies counting up from 1 as sinks are advised, storing each sink under its
 * cookie. NewProvider creates the provider type, found by name, around a Source, and Call invokes
 * its add_ and remove_ accessors with a delegate. The tests then call methods on the stored sinks
 * directly, as a document raising events would.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.Production.Desktop;
using Xunit;

namespace ReviewerTests.Desktop
{
    public class InteropEventTests
    {
        /// <summary>A managed connection point container: what the desktop's document would be.</summary>
        private sealed class Source : IConnectionPointContainer, IConnectionPoint
        {
            /// <summary>
            /// Set by FindConnectionPoint and given back by GetConnectionInterface.
            /// </summary>
            internal Guid AskedFor;
            /// <summary>
            /// Sinks are kept by cookie. Unadvise asserts that the cookie is present, so removing
            /// one that was never advised fails the test.
            /// </summary>
            internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            private int m_nextCookie = 1;

            public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { AskedFor = riid; ppCP = this; }
            public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = m_nextCookie++; Sinks.Add(pdwCookie, pUnkSink); }
            public void Unadvise(int dwCookie) { Assert.True(Sinks.Remove(dwCookie)); }
            public void GetConnectionInterface(out Guid pIID) { pIID = AskedFor; }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }
            public void EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }
        }

        private static object NewProvider(Source source)
        {
            Type provider = typeof(IDocumentEvents_SinkHelper).Assembly.GetType("ESRI.Production.Desktop.IDocumentEvents_EventProvider");
            return Activator.CreateInstance(provider, source);
        }

        private static void Call(object provider, string method, Delegate handler)
        {
            provider.GetType().GetMethod(method).Invoke(provider, new object[] { handler });
        }

        [Fact]
        public void ProviderAdvisesEachHandlerAndUnadvisesTheOneRemoved()
        {
            Source source = new Source();
            object provider = NewProvider(source);
            List<string> calls = new List<string>();
            IDocumentEvents_ActiveViewChangedEventHandler first = () => calls.Add("first");
            IDocumentEvents_ActiveViewChangedEventHandler second = () => calls.Add("second");

            Call(provider, "add_ActiveViewChanged", first);
            Call(provider, "add_ActiveViewChanged", second);
            Call(provider, "remove_ActiveViewChanged", first);

            Assert.Equal(new Guid("6DB7C4BD-0A7C-11D1-86AA-0000F8751720"), source.AskedFor);
            // The two handlers were advised under cookies 1 and 2. Removing the first unadvised
            // cookie 1, so firing the remaining sink calls only the second handler.
            Assert.Equal(new[] { 2 }, source.Sinks.Keys);
            ((IDocumentEvents)source.Sinks[2]).ActiveViewChanged();
            Assert.Equal(new[] { "second" }, calls);
        }

        [Fact]
        public void SinkForwardsTheEventCallToItsHandler()
        {
            Source source = new Source();
            object provider = NewProvider(source);
            // The handler sets its out flag from the coordinates, and the sink passes that flag
            // back through its ref parameter.
            IDocumentEvents_OnContextMenuEventHandler handler = (int x, int y, out bool handled) => handled = x == 10 && y == 20;
            Call(provider, "add_OnContextMenu", handler);
            IDocumentEvents sink = (IDocumentEvents)source.Sinks[1];

            bool wasHandled = false;
            sink.OnContextMenu(10, 20, ref wasHandled);

            Assert.True(wasHandled);
            // An event with no handler added still goes through the sink without throwing.
            sink.MapsChanged();
        }
    }
}
