// Plain stand-in of the GIS desktop application and of the Reviewer engine extension, written from
// the project's callers (the commit errors dialog, part 001): the application finds the extensions
// added to it by their id; the engine extension holds the Reviewer session it was given.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Framework
{
    /// <summary>The running application and its extension manager.</summary>
    public class AppRefClass : AppRef, IExtensionManager
    {
        private readonly Dictionary<string, IExtension> mExtensions = new Dictionary<string, IExtension>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Adds an extension under its id ("{guid}"), as the desktop does when it starts it.</summary>
        public void AddExtension(string id, IExtension extension) { mExtensions[id] = extension; }

        /// <summary>The extension added under this id, or null when there is none.</summary>
        public IExtension FindExtension(object NameOrID)
        {
            IExtension extension;
            return mExtensions.TryGetValue(Convert.ToString(NameOrID), out extension) ? extension : null;
        }
    }
}

namespace ESRI.Production.Engine
{
    /// <summary>The Reviewer engine extension working in the session it was given.</summary>
    public class RevEngineExtensionClass : IRevEngineExtension
    {
        public RevEngineExtensionClass(IRevSession session) { ReviewerSession = session; }
        public IRevSession ReviewerSession { get; private set; }
    }
}
