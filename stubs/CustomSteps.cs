// Plain stand-in of the host's enterprise workspace, written from the callers of part 006 (the set-up
// wizard's connection page). The enterprise workspace factory opens the file workspace (FileWorkspace)
// that the DATABASE connection property names (a folder ending .gdb); its table names are that
// workspace's tables, and its versions are SDE.DEFAULT plus the NAME rows of its table SDE_VERSIONS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IPropertySet2 : IPropertySet { }
}

namespace ESRI.ArcGIS.DataSourcesGDB
{
    public partial class SdeWorkspaceFactoryClass
    {
        /// <summary>The host's error when the connection's VERSION is not in the database.</summary>
        public const int VersionNotFound = unchecked((int)0x80041583);

        /// <summary>Opens the file workspace of DATABASE at the connection's VERSION (SDE.DEFAULT when none
        /// is given); no workspace, or an unknown version, throws a COMException as the host does.</summary>
        public override IWorkspace Open(IPropertySet connectionProperties, int hWnd)
        {
            string database = (string)connectionProperties.GetProperty("DATABASE");
            if (!database.TrimEnd('/', '\\').EndsWith(".gdb", StringComparison.OrdinalIgnoreCase) || !Directory.Exists(database))
            {
                throw new COMException("No database at '" + database + "'");
            }
            SdeWorkspace workspace = new SdeWorkspace(new FileWorkspace(database), connectionProperties);
            object version = SdeWorkspace.DefaultName;
            try { version = connectionProperties.GetProperty("VERSION"); } catch (COMException) { }
            IVersion found = workspace.FindVersion(version as string);
            if (found == null) throw new COMException("Version '" + version + "' not found", VersionNotFound);
            workspace.ConnectionProperties.SetProperty("VERSION", found.VersionName);
            return workspace;
        }
    }

    /// <summary>An enterprise workspace over a file workspace: its tables, versions and SQL name syntax.</summary>
    public class SdeWorkspace : IWorkspace, IDataset, IName, ISQLSyntax, IVersionedWorkspace
    {
        internal const string DefaultName = "SDE.DEFAULT";
        private readonly FileWorkspace mFile;
        private readonly IPropertySet mProperties = new PropertySetClass();

        internal SdeWorkspace(FileWorkspace file, IPropertySet connectionProperties)
        {
            mFile = file;
            object names, values;
            connectionProperties.GetAllProperties(out names, out values);
            for (int i = 0; i < ((object[])names).Length; i++) mProperties.SetProperty((string)((object[])names)[i], ((object[])values)[i]);
        }

        public string PathName { get { return mFile.PathName; } }
        public esriWorkspaceType Type { get { return esriWorkspaceType.esriRemoteDatabaseWorkspace; } }
        public IPropertySet ConnectionProperties { get { return mProperties; } }
        public IEnumDatasetName get_DatasetNames(esriDatasetType datasetType) { return mFile.get_DatasetNames(datasetType); }
        public IEnumDataset get_Datasets(esriDatasetType datasetType) { return mFile.get_Datasets(datasetType); }

        public string Name { get { return mFile.Name; } }
        public string BrowseName { get { return mFile.Name; } }
        public IName FullName { get { return this; } }
        public IWorkspace Workspace { get { return this; } }
        esriDatasetType IDataset.Type { get { return esriDatasetType.esriDTContainer; } }
        public string NameString { get { return mFile.PathName; } }
        public object Open() { return this; }

        /// <summary>"database.owner.table", "owner.table" or "table" into its parts ("" for a missing part).</summary>
        public void ParseTableName(string fullName, out string dbName, out string ownerName, out string tableName)
        {
            List<string> parts = new List<string>(fullName.Split('.'));
            while (parts.Count < 3) parts.Insert(0, "");
            tableName = parts[parts.Count - 1];
            ownerName = parts[parts.Count - 2];
            dbName = string.Join(".", parts.GetRange(0, parts.Count - 2).ToArray());
        }

        public string QualifyTableName(string dbName, string ownerName, string tableName)
        {
            List<string> parts = new List<string>();
            foreach (string part in new string[] { dbName, ownerName, tableName }) if (!string.IsNullOrEmpty(part)) parts.Add(part);
            return string.Join(".", parts.ToArray());
        }

        public IVersion DefaultVersion { get { return new SdeVersion(DefaultName); } }

        public IVersion FindVersion(string name)
        {
            foreach (SdeVersion version in VersionList())
            {
                if (string.Equals(version.VersionName, name, StringComparison.OrdinalIgnoreCase)) return version;
            }
            return null;
        }

        public IEnumVersionInfo Versions { get { return new SdeVersionEnum(VersionList()); } }

        private List<SdeVersion> VersionList()
        {
            List<SdeVersion> versions = new List<SdeVersion> { new SdeVersion(DefaultName) };
            if (!mFile.get_NameExists(esriDatasetType.esriDTTable, "SDE_VERSIONS")) return versions;
            ICursor cursor = mFile.OpenTable("SDE_VERSIONS").Search(null, false);
            int name = cursor.FindField("NAME");
            for (IRow row = cursor.NextRow(); row != null; row = cursor.NextRow()) versions.Add(new SdeVersion(Convert.ToString(row.get_Value(name))));
            return versions;
        }
    }

    public class SdeVersion : IVersion, IVersionInfo
    {
        internal SdeVersion(string name) { VersionName = name; }
        public string VersionName { get; private set; }
        public IVersionInfo VersionInfo { get { return this; } }
        public esriVersionAccess Access { get { return esriVersionAccess.esriVersionAccessPublic; } }
        public bool IsOwner() { return true; }
    }

    public class SdeVersionEnum : IEnumVersionInfo
    {
        private readonly List<SdeVersion> mVersions;
        private int mPos;
        internal SdeVersionEnum(List<SdeVersion> versions) { mVersions = versions; }
        public void Reset() { mPos = 0; }
        public IVersionInfo Next() { return mPos < mVersions.Count ? mVersions[mPos++] : null; }
    }
}
