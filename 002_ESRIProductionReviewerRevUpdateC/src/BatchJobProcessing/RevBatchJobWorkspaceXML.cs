using System;
using System.Xml;

namespace ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing
{
    /// <summary>
    /// The workspace references of one batch job file. The file is read the way XMLFile.ReadXMLFile
    /// reads it, so the nodes' XML text matches the lookup keys made from it elsewhere. The version
    /// is the schema version of the file's typens namespace, for example "9.3" or "10.1"; a file
    /// that declares none is current.
    /// </summary>
    public class RevBatchJobWorkspaceXML
    {
        private const string msSchemaBase = "http://www.esri.com/schemas/ArcGIS/";
        private const string msCurrentVersion = "10.1";

        private static string msLastError = "";
        private string msBatchJob = "";
        private string msVersion = "";

        public RevBatchJobWorkspaceXML(string batchJobFile)
        {
            msBatchJob = batchJobFile;
            XmlDocument xmlDocument = ReadBatchJob();
            if (xmlDocument != null)
            {
                // The workspace elements may declare the namespace themselves; otherwise the root does.
                XmlNode wksNode = xmlDocument.DocumentElement.SelectSingleNode(WorkspaceXPath);
                string typens = (wksNode != null) ? wksNode.GetNamespaceOfPrefix("typens") : "";
                if (typens.Length == 0)
                    typens = xmlDocument.DocumentElement.GetNamespaceOfPrefix("typens");
                // A file without the namespace is one the current engine wrote.
                msVersion = typens.StartsWith(msSchemaBase) ? typens.Substring(msSchemaBase.Length) : msCurrentVersion;
            }
        }

        /// <summary>
        /// The error of the last read or write, of any instance.
        /// </summary>
        public static string LastError
        {
            get { return msLastError; }
        }

        public bool Is93
        {
            get { return msVersion == "9.3"; }
        }

        public bool IsCurrent
        {
            get { return msVersion == msCurrentVersion; }
        }

        public string WorkspaceXPath
        {
            get { return "//WorkspaceName"; }
        }

        /// <summary>
        /// The relationship classes that checks use: a name, the workspace location and the
        /// persisted class. Used without a namespace manager.
        /// </summary>
        public string GetWorkspaceXPathRelationShipCheck
        {
            get { return "//RevCheckConfig//RelationshipClassInfo"; }
        }

        public string WorkspaceElementBegin
        {
            get { return "<WorkspaceName xsi:type=\"typens:WorkspaceName\">"; }
        }

        public string WorkspaceElementEnd
        {
            get { return "</WorkspaceName>"; }
        }

        /// <summary>
        /// Null when the file cannot be read or parsed, with the reason in LastError.
        /// </summary>
        public XmlDocument ReadBatchJob()
        {
            XmlDocument xmlDocument = XMLFile.ReadXMLFile(msBatchJob);
            msLastError = XMLFile.LastError;
            return xmlDocument;
        }

        public XmlNamespaceManager ConstructNamespaces(XmlNameTable nameTable)
        {
            XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(nameTable);
            xmlnsManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            xmlnsManager.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
            xmlnsManager.AddNamespace("esri", msSchemaBase + "9.0");
            xmlnsManager.AddNamespace("typens", msSchemaBase + (msVersion.Length > 0 ? msVersion : msCurrentVersion));
            return xmlnsManager;
        }

        public XmlNodeList SelectWorkspaces()
        {
            XmlDocument xmlDocument = ReadBatchJob();
            if (xmlDocument == null)
                return null;
            return xmlDocument.DocumentElement.SelectNodes(WorkspaceXPath, ConstructNamespaces(xmlDocument.NameTable));
        }

        public XmlNodeList GetWorkspaceNodesForRelationShipCheck()
        {
            XmlDocument xmlDocument = ReadBatchJob();
            if (xmlDocument == null)
                return null;
            return xmlDocument.DocumentElement.SelectNodes(GetWorkspaceXPathRelationShipCheck);
        }

        /// <summary>
        /// False when the XML does not parse or the file cannot be written; LastError says why.
        /// </summary>
        public static bool WriteBatchJobFile(string path, string xml)
        {
            bool bRet = XMLFile.WriteXMLFile(path, xml);
            msLastError = XMLFile.LastError;
            return bRet;
        }

        /// <summary>
        /// The text of the RelationshipClassName element, or "" when there is none.
        /// </summary>
        public static string GetRelationshipClassName(string xml)
        {
            int iStart = xml.IndexOf("<RelationshipClassName>", StringComparison.OrdinalIgnoreCase);
            if (iStart < 0)
                return "";
            iStart += "<RelationshipClassName>".Length;
            int iEnd = xml.IndexOf("</RelationshipClassName>", iStart, StringComparison.OrdinalIgnoreCase);
            return (iEnd < 0) ? "" : xml.Substring(iStart, iEnd - iStart);
        }
    }
}
