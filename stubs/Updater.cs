// Plain stand-in of the GIS host's types that the batch-job updater (part 002) calls, written from its callers:
// workspace and relationship-class names and their XML form, the Catalog dialog, and a batch job's load errors.
// A workspace name opens through the workspace factories (a .gdb folder is the file workspace of FileWorkspace.cs);
// a relationship class of a file workspace is the table that relates its two sides. The Catalog dialog has no
// catalog to browse here: it shows nothing and returns as cancelled.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.Core
{
    /// <summary>The project imports this namespace and uses nothing from it; a namespace exists only through a type.</summary>
    public interface ICoreNamespace { }
}

namespace ESRI.Production.Engine
{
    public interface IRevBatchJobLoadError
    {
        IPLTSProcessingErrorCollection LoadingErrors { get; }
    }

    /// <summary>The load errors of a batch job: what each check's validation finds wrong, named by check.</summary>
    internal static class RevBatchJobLoadErrors
    {
        internal static IPLTSProcessingErrorCollection Of(IRevBatchJob job)
        {
            IPLTSProcessingErrorCollection errors = new PLTSProcessingErrorCollectionClass();
            foreach (KeyValuePair<string, IRevCheck> pair in RevBatchJobFile.Checks(job))
            {
                RevTableCheckClass check = pair.Value as RevTableCheckClass;
                if (check == null) continue;
                IPLTSProcessingErrorCollection found = check.ValidateConfig(check.Config);
                IEnumBSTR list = found.Errors;
                for (string s = list.Next(); s != null; s = list.Next()) errors.AddError("Check '" + check.Name + "': " + s);
                list = found.Warnings;
                for (string s = list.Next(); s != null; s = list.Next()) errors.AddWarning("Check '" + check.Name + "': " + s);
            }
            return errors;
        }
    }
}

namespace ESRI.ArcGIS.Catalog
{
    public interface IEnumGxObject
    {
        void Reset();
        IGxObject Next();
    }
}

namespace ESRI.ArcGIS.CatalogUI
{
    public interface IGxDialog
    {
        IGxObjectFilter ObjectFilter { get; set; }
        string Title { get; set; }
        string ButtonCaption { get; set; }
        object StartingLocation { get; set; }
        bool DoModalOpen(int parentWindow, out IEnumGxObject selection);
    }

    /// <summary>The Catalog dialog: there is no catalog here, so nothing is chosen and DoModalOpen returns false.</summary>
    public class GxDialogClass : IGxDialog, IGxObjectFilterCollection
    {
        private readonly List<IGxObjectFilter> mFilters = new List<IGxObjectFilter>();
        public IGxObjectFilter ObjectFilter
        {
            get { return mFilters.Count > 0 ? mFilters[0] : null; }
            set { mFilters.Clear(); mFilters.Add(value); }
        }
        public string Title { get; set; }
        public string ButtonCaption { get; set; }
        public object StartingLocation { get; set; }
        public void AddFilter(IGxObjectFilter filter, bool isDefault) { mFilters.Add(filter); }
        public bool DoModalOpen(int parentWindow, out IEnumGxObject selection)
        {
            selection = null;
            return false;
        }
    }

    public class GxFilterWorkspacesClass : IGxObjectFilter { }
    public class GxFilterRelationshipClassesClass : IGxObjectFilter { }
}

namespace ESRI.ArcGIS.esriSystem
{
    public interface IXMLPersistedObject
    {
        object Object { get; set; }
    }

    /// <summary>Holds an object so that the XML serializer writes it as bytes.</summary>
    public class XMLPersistedObjectClass : IXMLPersistedObject, IXMLSerialize
    {
        public object Object { get; set; }
    }
}

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IWorkspaceName2 : IWorkspaceName
    {
        string ConnectionString { get; }
    }

    public interface IRelationshipClass { }
    public interface IRelationshipClassName { }

    /// <summary>A workspace name: its path, factory and connection properties; Open opens it through its factory.</summary>
    public class WorkspaceNameClass : IWorkspaceName2, IName, IXMLSerialize
    {
        public WorkspaceNameClass()
        {
            PathName = "";
            WorkspaceFactoryProgID = "";
            ConnectionProperties = new PropertySetClass();
        }

        public string PathName { get; set; }
        public string WorkspaceFactoryProgID { get; set; }
        public IPropertySet ConnectionProperties { get; set; }

        /// <summary>"KEY=value" pairs joined by ';', for example "DATABASE=/data/a.gdb".</summary>
        public string ConnectionString
        {
            get
            {
                object names, values;
                ConnectionProperties.GetAllProperties(out names, out values);
                List<string> pairs = new List<string>();
                for (int i = 0; i < ((object[])names).Length; i++) pairs.Add(((object[])names)[i] + "=" + ((object[])values)[i]);
                return string.Join(";", pairs.ToArray());
            }
        }

        public string NameString { get { return PathName.Length > 0 ? PathName : ConnectionString; } }

        public object Open()
        {
            IWorkspaceFactory factory = NameXml.Factory(WorkspaceFactoryProgID);
            return PathName.Length > 0 ? factory.OpenFromFile(PathName, 0) : factory.Open(ConnectionProperties, 0);
        }
    }

    /// <summary>The name of a relationship class in a workspace; Open opens the workspace and the class.</summary>
    public class RelationshipClassNameClass : IRelationshipClassName, IDatasetName, IName, IXMLSerialize
    {
        public RelationshipClassNameClass(string name, IWorkspaceName workspaceName)
        {
            Name = name;
            WorkspaceName = workspaceName;
        }

        public string Name { get; private set; }
        public esriDatasetType Type { get { return esriDatasetType.esriDTRelationshipClass; } }
        public IWorkspaceName WorkspaceName { get; private set; }
        public IEnumDatasetName SubsetNames { get { return null; } }
        public string NameString { get { return Name; } }

        public object Open()
        {
            IFeatureWorkspace workspace = (IFeatureWorkspace)((IName)WorkspaceName).Open();
            return workspace.OpenRelationshipClass(Name);
        }
    }

    /// <summary>A relationship class of a file workspace: the table relating its two sides.</summary>
    public class FileRelationshipClass : IRelationshipClass, IDataset
    {
        private readonly ITable mTable;

        internal FileRelationshipClass(ITable table) { mTable = table; }

        public string Name { get { return ((IDataset)mTable).Name; } }
        public string BrowseName { get { return Name; } }
        public IWorkspace Workspace { get { return ((IDataset)mTable).Workspace; } }
        public esriDatasetType Type { get { return esriDatasetType.esriDTRelationshipClass; } }

        public IName FullName
        {
            get
            {
                WorkspaceNameClass workspaceName = new WorkspaceNameClass();
                workspaceName.PathName = Workspace.PathName;
                workspaceName.WorkspaceFactoryProgID = NameXml.ProgID(Workspace.PathName);
                workspaceName.ConnectionProperties = Workspace.ConnectionProperties;
                return new RelationshipClassNameClass(Name, workspaceName);
            }
        }
    }

    /// <summary>
    /// The XML form of workspace names and persisted relationship-class names: a WorkspaceName element with a
    /// PathName, a WorkspaceFactoryProgID and the connection properties as Key/Value pairs; an XMLPersistedObject
    /// whose Bytes hold the class name and its workspace name.
    /// </summary>
    internal static class NameXml
    {
        private const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        private const string Xs = "http://www.w3.org/2001/XMLSchema";
        private const string Typens = "http://www.esri.com/schemas/ArcGIS/10.1";

        internal static string ProgID(string pathName)
        {
            string ext = Path.GetExtension(pathName ?? "").ToLowerInvariant();
            if (ext == ".gdb") return "esriDataSourcesGDB.FileGDBWorkspaceFactory";
            if (ext == ".mdb") return "esriDataSourcesGDB.AccessWorkspaceFactory";
            return "esriDataSourcesGDB.SdeWorkspaceFactory";
        }

        internal static IWorkspaceFactory Factory(string progID)
        {
            if (progID.IndexOf("FileGDB", StringComparison.OrdinalIgnoreCase) >= 0) return new ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass();
            if (progID.IndexOf("Access", StringComparison.OrdinalIgnoreCase) >= 0) return new ESRI.ArcGIS.DataSourcesGDB.AccessWorkspaceFactoryClass();
            return new ESRI.ArcGIS.DataSourcesGDB.SdeWorkspaceFactoryClass();
        }

        /// <summary>The XML of a workspace name or a persisted object, or null for an object it does not know.</summary>
        internal static string Save(object obj)
        {
            IXMLPersistedObject persisted = obj as IXMLPersistedObject;
            if (persisted != null && persisted.Object is IDatasetName)
            {
                IDatasetName name = (IDatasetName)persisted.Object;
                string bytes = Convert.ToBase64String(Encoding.UTF8.GetBytes(name.Name + "\n" + Save(name.WorkspaceName)));
                return Write("XMLPersistedObject", w => w.WriteElementString("Bytes", bytes));
            }
            IWorkspaceName wksName = obj as IWorkspaceName;
            if (wksName == null) return null;
            WorkspaceNameClass known = wksName as WorkspaceNameClass;
            string progID = (known != null && known.WorkspaceFactoryProgID.Length > 0) ? known.WorkspaceFactoryProgID : ProgID(wksName.PathName);
            return Write("WorkspaceName", w =>
            {
                w.WriteElementString("PathName", wksName.PathName ?? "");
                w.WriteElementString("WorkspaceFactoryProgID", progID);
                w.WriteStartElement("ConnectionProperties");
                w.WriteAttributeString("xsi", "type", Xsi, "typens:PropertySet");
                w.WriteStartElement("PropertyArray");
                w.WriteAttributeString("xsi", "type", Xsi, "typens:ArrayOfPropertySetProperty");
                object names, values;
                wksName.ConnectionProperties.GetAllProperties(out names, out values);
                for (int i = 0; i < ((object[])names).Length; i++)
                {
                    w.WriteStartElement("PropertySetProperty");
                    w.WriteAttributeString("xsi", "type", Xsi, "typens:PropertySetProperty");
                    w.WriteElementString("Key", Convert.ToString(((object[])names)[i]));
                    w.WriteStartElement("Value");
                    w.WriteAttributeString("xsi", "type", Xsi, "xs:string");
                    w.WriteString(Convert.ToString(((object[])values)[i]));
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        private static string Write(string root, Action<XmlWriter> body)
        {
            StringBuilder sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement(root);
                w.WriteAttributeString("xsi", "type", Xsi, "typens:" + root);
                w.WriteAttributeString("xmlns", "xs", null, Xs);
                w.WriteAttributeString("xmlns", "typens", null, Typens);
                body(w);
                w.WriteEndElement();
            }
            return sb.ToString();
        }

        /// <summary>Reads what Save writes; a workspace name may hold its PathName alone. Other XML throws.</summary>
        internal static object Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement root = doc.DocumentElement;
            if (root.LocalName == "XMLPersistedObject")
            {
                XmlNode bytes = root.SelectSingleNode("Bytes");
                if (bytes == null) throw new COMException("The persisted object has no bytes");
                string text = Encoding.UTF8.GetString(Convert.FromBase64String(bytes.InnerText.Trim()));
                int sep = text.IndexOf('\n');
                XMLPersistedObjectClass persisted = new XMLPersistedObjectClass();
                persisted.Object = new RelationshipClassNameClass(text.Substring(0, sep), (IWorkspaceName)Load(text.Substring(sep + 1)));
                return persisted;
            }
            if (root.LocalName != "WorkspaceName") throw new COMException("Cannot read an object from element '" + root.LocalName + "'");
            WorkspaceNameClass name = new WorkspaceNameClass();
            XmlNode node = root.SelectSingleNode("PathName");
            name.PathName = node == null ? "" : node.InnerText.Trim();
            node = root.SelectSingleNode("WorkspaceFactoryProgID");
            name.WorkspaceFactoryProgID = node == null ? ProgID(name.PathName) : node.InnerText.Trim();
            foreach (XmlNode property in root.SelectNodes("ConnectionProperties/PropertyArray/PropertySetProperty"))
            {
                name.ConnectionProperties.SetProperty(property.SelectSingleNode("Key").InnerText, property.SelectSingleNode("Value").InnerText);
            }
            if (name.PathName.Length > 0 && name.ConnectionProperties.Count == 0) name.ConnectionProperties.SetProperty("DATABASE", name.PathName);
            return name;
        }
    }
}
