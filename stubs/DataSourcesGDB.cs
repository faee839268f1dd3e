// Plain stand-in of the GIS host's ESRI.ArcGIS.DataSourcesGDB types, written from the project's callers.
// The workspace factories find no workspace engine here: opening one fails with the host's COMException,
// except file workspaces (FileGDBWorkspaceFactoryClass, in FileWorkspace.cs).
using System;
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>Common body of the stand-in's workspace factories.</summary>
    public abstract class WorkspaceFactoryBase : IWorkspaceFactory2
    {
        /// <summary>
        /// Every open throws a COMException in this stub, whatever the connection properties hold,
        /// whereas the ArcObjects factories open the workspace the properties describe.
        /// </summary>
        public virtual IWorkspace Open(IPropertySet connectionProperties, int hWnd)
        {
            throw new COMException(GetType().Name + ": no workspace can be opened from connection properties");
        }
        public virtual IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            throw new COMException(GetType().Name + ": cannot open workspace '" + fileName + "'");
        }
        public virtual IWorkspaceName Create(string parentDirectory, string name, IPropertySet connectionProperties, int hWnd)
        {
            throw new COMException(GetType().Name + ": cannot create workspace '" + name + "'");
        }
        /// <summary>
        /// Always false in this stub; the ArcObjects factories check whether the file is a
        /// workspace of their kind.
        /// </summary>
        public virtual bool IsWorkspace(string fileName) { return false; }
    }

    public partial class AccessWorkspaceFactoryClass : WorkspaceFactoryBase { }
    public partial class FileGDBWorkspaceFactoryClass : WorkspaceFactoryBase { }
    public partial class SdeWorkspaceFactoryClass : WorkspaceFactoryBase { }

    public interface IDataServerManager
    {
        void InitFromFile(string fileName);
        void Connect();
    }
    public interface IDataServerManagerAdmin
    {
        IWorkspaceName CreateWorkspaceName(string databaseName, string key, object value);
    }
    public class DataServerManagerClass : IDataServerManager, IDataServerManagerAdmin
    {
        public void InitFromFile(string fileName)
        {
            if (!File.Exists(fileName)) throw new COMException("Server file not found: " + fileName);
        }
        /// <summary>
        /// Always throws here, so CreateWorkspaceName can never succeed in this stub.
        /// </summary>
        public void Connect() { throw new COMException("No database server is reachable from the stand-in"); }
        public IWorkspaceName CreateWorkspaceName(string databaseName, string key, object value)
        {
            throw new COMException("Not connected");
        }
    }
}
