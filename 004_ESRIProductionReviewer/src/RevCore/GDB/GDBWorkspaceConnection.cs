/*
 * Opens geodatabase workspaces either from one path or connection string, or from explicit SDE
 * connection parameters. GetWorkspace chooses the factory by testing the string for ".sde",
 * ".gds", ".mdb" and ".gdb" in that order, and treats any other existing directory as a coverage
 * workspace. Path-based opens go through OpenWorkspaceFromFile, which logs and returns null when
 * the path is missing or the factory throws a COMException. If a .sde or .gds file does not exist,
 * it is looked for again by its bare file name in the ArcCatalog folder under the application data
 * path, and workgroup .gds files are opened through a data server manager.
 */
using System;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore.GDB
{
    public static class GDBWorkspaceConnection
    {
        /// <summary>
        /// Returns null for a null or empty string, and logs an error and returns null for a string
        /// that fits none of the branches.
        /// </summary>
        public static IWorkspace GetWorkspace(string sdefile_or_path)
        {
            if (sdefile_or_path == null || sdefile_or_path.Length == 0)
            {
                return null;
            }
            IWorkspace ipWks = null; 
            // IndexOf > 0 matches the extension anywhere except position 0, and the tests run in
            // this order, so a string containing both ".sde" and ".gdb" is opened as SDE.
            if (sdefile_or_path.ToLower().IndexOf(".sde") > 0)
            {
                ipWks = GetRemoteWorkspace(sdefile_or_path);
            }
            else if (sdefile_or_path.ToLower().IndexOf(".gds") > 0)
            {
                //Workgroup gds file - database [version]
                //gds file must be valid
                int iSep = sdefile_or_path.IndexOf("\\", sdefile_or_path.ToLower().IndexOf(".gds"));
                if(iSep < 0)
                {
                    ServerLogging.Log(Resources.GDBWksBadGDSConnectionStringError, LoggerSeverityLevel.Error);
                    return null; 
                }
                // The text after the first backslash following ".gds" holds the database and an
                // optional version, e.g. "C:\wg\srv.gds\mydb\dbo.DEFAULT" splits into file
                // "C:\wg\srv.gds", database "mydb" and version "dbo.DEFAULT".
                String database = sdefile_or_path.Substring(iSep + 1);
                sdefile_or_path = sdefile_or_path.Substring(0, iSep);
                String version = "";
                int iVersion = database.IndexOf("\\");
                // A backslash only counts after position 0; when no version is found it stays
                // empty, and OpenWorkspaceFromWorkgroupFile then uses its default.
                if(iVersion > 0)
                {
                    version = database.Substring(iVersion + 1);
                    database = database.Substring(0, iVersion );
                }
                else
                {
                    // Second accepted form, e.g. database "mydb (VERSION:v1)": "(VERSION:" is at
                    // 5, so version starts as "(VERSION:v1)", with the colon at 8 and the last ")"
                    // at 11. The length is 11-1-9+1 = 2, giving "v1", and the database is cut to
                    // "mydb " and trimmed to "mydb".
                    iVersion = database.IndexOf("(VERSION:");
                    if(iVersion > 0)
                    {
                        version = database.Substring(iVersion);
                        int verLen = version.LastIndexOf(")") - 1 - (version.IndexOf(":") + 1) + 1;
                        version = version.Substring(version.IndexOf(":") + 1, verLen);
                        database = database.Substring(0, iVersion).Trim();
                    }
                }
                ipWks = OpenWorkspaceFromWorkgroupFile(sdefile_or_path, database, version); 
            }
            else if (sdefile_or_path.ToLower().IndexOf(".mdb") > 0)
            {
                ipWks = GetAccessWorkspace(sdefile_or_path);
            }
            else if (sdefile_or_path.ToLower().IndexOf(".gdb") > 0)
            {
                ipWks = GetFileWorkspace(sdefile_or_path);
            }
            else if (Directory.Exists(sdefile_or_path))
            {
                // Any other existing folder is tried as an ArcInfo coverage workspace; if the
                // factory throws a COMException, it is logged and null is returned.
                ipWks = GetCoverageWorkspace(sdefile_or_path);
            }
            else
            {
                ServerLogging.Log(string.Format(Resources.GDBWksConnectionError, sdefile_or_path), LoggerSeverityLevel.Error);
            }
            return ipWks;
        }

        /// <summary>
        /// Accepts only a path containing ".mdb" after position 0 and opens it with the Access
        /// workspace factory.
        /// </summary>
        public static IWorkspace GetAccessWorkspace(string pgdbFile)
        {
            if (pgdbFile == null || pgdbFile.Length == 0)
            {
                return null; 
            }
            if (pgdbFile.ToLower().IndexOf(".mdb") <= 0)
            {
                return null; 
            }
            return OpenWorkspaceFromFile(pgdbFile, new AccessWorkspaceFactoryClass()); 
        }
        public static IWorkspace GetRemoteWorkspace(string sdefile)
        {
            if (sdefile == null || sdefile.Length == 0)
            {
                return null;
            }
            if(sdefile.ToLower().IndexOf(".sde") <= 0)
            {
                return null; 
            }
            // For a missing .sde file, only the file name is kept and looked for in "ESRI\Desktop"
            // plus the active runtime version plus "\ArcCatalog" under the application data path,
            // e.g. "D:\x\prod.sde" becomes that folder's "prod.sde".
            if (!File.Exists(sdefile))
            {
                if (Path.GetDirectoryName(sdefile).Length > 0)
                {
                    sdefile = sdefile.Substring(sdefile.LastIndexOf("\\") + 1);
                }
                //If the file isn't in ..\Windows\Application Data\ESRI\Desktop\ArcCatalog, then fail
                string sArcCatalogFolder = "ESRI\\Desktop" + ESRI.ArcGIS.RuntimeManager.ActiveRuntime.Version + "\\ArcCatalog";
                string sbasePath = Path.Combine(Production.Reviewer.ServiceResources.IntrinsicInformation.AppDataPath, sArcCatalogFolder);
                sdefile = Path.Combine(sbasePath, sdefile);
            }
            // If the resolved file is still missing, OpenWorkspaceFromFile logs it and returns
            // null.
            return OpenWorkspaceFromFile(sdefile, new SdeWorkspaceFactoryClass()); 
        }
        /// <summary>
        /// Opens a path containing ".gdb" after position 0; because OpenWorkspaceFromFile accepts
        /// an existing directory as well as a file, a folder path passes its existence check.
        /// </summary>
        public static IWorkspace GetFileWorkspace(string gdbFile)
        {
            if (gdbFile == null || gdbFile.Length == 0)
            {
                return null;
            }
            if (gdbFile.ToLower().IndexOf(".gdb") <= 0)
            {
                return null;
            }
            return OpenWorkspaceFromFile(gdbFile, new FileGDBWorkspaceFactoryClass()); 
        }
        /// <summary>
        /// Existence is checked here and again in OpenWorkspaceFromFile; an empty or missing folder
        /// returns null without logging here.
        /// </summary>
        public static IWorkspace GetCoverageWorkspace(string folder)
        {
            if (folder == null || folder.Length == 0)
            {
                return null;
            }
            if(!System.IO.Directory.Exists(folder))
            {
                return null;
            }

            return OpenWorkspaceFromFile(folder, new ArcInfoWorkspaceFactoryClass());
        }
        /// <summary>
        /// Connects with AUTHENTICATION_MODE set to "OSA" and sends no user or password; exceptions
        /// from Open are not caught here.
        /// </summary>
        public static IWorkspace GetWorkgroupWorkspace(
            string server,
            string instance,
            string database,
            string version)
        {
            IPropertySet propSet = new PropertySetClass();
            propSet.SetProperty("SERVER", server);
            propSet.SetProperty("INSTANCE", instance);
            propSet.SetProperty("DATABASE", database);
            propSet.SetProperty("AUTHENTICATION_MODE", "OSA");
            propSet.SetProperty("VERSION", version);
            IWorkspaceFactory ipWksFact = new SdeWorkspaceFactoryClass();
            return ipWksFact.Open(propSet, 0);
        }
        /// <summary>
        /// Database, user and password are added only when non-empty, while VERSION is always set,
        /// even when it is null or empty; exceptions from Open reach the caller.
        /// </summary>
        public static IWorkspace GetRemoteWorkspace(
            string server,
            string instance,
            string user,
            string password,
            string database,
            string version)
        {
            IPropertySet propSet = new PropertySetClass();
            propSet.SetProperty("SERVER", server);
            propSet.SetProperty("INSTANCE", instance);
            if (database != null && database.Length > 0)
            {
                propSet.SetProperty("DATABASE", database);
            }
            if (user != null && user.Length > 0)
            {
                propSet.SetProperty("USER", user);
            }
            if (password != null && password.Length > 0)
            {
                propSet.SetProperty("PASSWORD", password);
            }
            propSet.SetProperty("VERSION", version);
            IWorkspaceFactory ipWksFact = new SdeWorkspaceFactoryClass();
            return ipWksFact.Open(propSet, 0);
        }
        /// <summary>
        /// The path must exist as either a file or a directory. A missing path is logged and gives
        /// null, and a COMException from OpenFromFile is logged and gives null, while other
        /// exception types propagate.
        /// </summary>
        private static IWorkspace OpenWorkspaceFromFile(string path, IWorkspaceFactory ipWksFact)
        {
            if (!File.Exists(path)
                &&
                !Directory.Exists(path))
            {
                ServerLogging.Log(
                    string.Format(Resources.GDBWksFileConnectionError, path));

                return null; 
            }

            IWorkspace ipWks = null;
            try
            {
                ipWks = ipWksFact.OpenFromFile(path, 0);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                ServerLogging.Log(
                    string.Format(Resources.GDBWksOpenFromFileError, path), e, 
                    LoggerSeverityLevel.Error);
                ipWks = null;
            }

            return ipWks;
        }
        /// <summary>
        /// Returns null for a null or empty name, a name without ".gds" after position 0, an empty
        /// database name, a file found neither directly nor in the ArcCatalog folder, or a failed
        /// server connection. An empty version becomes "dbo.DEFAULT".
        /// </summary>
        public static IWorkspace OpenWorkspaceFromWorkgroupFile(string gdsFile, string databaseName, string version)
        {
            if (gdsFile == null || gdsFile.Length == 0)
            {
                return null;
            }
            if (gdsFile.ToLower().IndexOf(".gds") <= 0)
            {
                return null;
            }
            if (databaseName == null || databaseName.Length == 0)
            {
                return null;
            }
            if (version == null || version.Length == 0)
            {
                version = "dbo.DEFAULT";
            }
            if (!File.Exists(gdsFile))
            {
                if (Path.GetDirectoryName(gdsFile).Length > 0)
                {
                    gdsFile = gdsFile.Substring(gdsFile.LastIndexOf("\\") + 1);
                }
                //If the file isn't in ..\Windows\Application Data\ESRI\Desktop\ArcCatalog, then fail
                string sArcCatalogFolder = "ESRI\\Desktop" + ESRI.ArcGIS.RuntimeManager.ActiveRuntime.Version + "\\ArcCatalog";
                string sbasePath = Path.Combine(Production.Reviewer.ServiceResources.IntrinsicInformation.AppDataPath, sArcCatalogFolder);
                gdsFile = Path.Combine(sbasePath, gdsFile);
            }
            if (!File.Exists(gdsFile))
            {
                return null;
            }
            // The data server manager has to be initialised from the file and connected before it
            // can create workspace names.
            IDataServerManager ipSDM = new DataServerManagerClass();
            try
            {
                ipSDM.InitFromFile(gdsFile);
                ipSDM.Connect();
            }
            catch(System.Runtime.InteropServices.COMException)
            {
                ipSDM = null;
                return null;
            }
            // The workspace name carries the database and the version as its "VERSION" property.
            IWorkspaceName ipWksName = ((IDataServerManagerAdmin)ipSDM).CreateWorkspaceName(databaseName, "VERSION", version);
            IWorkspace ipWks = null;
            try
            {
                ipWks = (IWorkspace)((IName)ipWksName).Open();
            }
            catch(System.Runtime.InteropServices.COMException)
            {
                // If opening through the name throws, a second try passes the name's connection
                // properties directly to a new SDE factory; null if that also throws.
                IWorkspaceFactory ipWksFact = new SdeWorkspaceFactoryClass();
                
                try
                {
                    ipWks = ipWksFact.Open(ipWksName.ConnectionProperties, 0);
                }
                catch(System.Runtime.InteropServices.COMException)
                {
                    ipWks = null;
                }
            }
            return ipWks;
        }

        /// <summary>
        /// Passes an empty version, which the main overload turns into "dbo.DEFAULT".
        /// </summary>
        public static IWorkspace OpenWorkspaceFromWorkgroupFile(string gdsFile, string databaseName)
        {
            return OpenWorkspaceFromWorkgroupFile(gdsFile, databaseName, "");
        }
    }
}
