/*
 * Converts geodatabase workspaces and relationship classes to XML text and back, so that a
 * connection can be kept in a string or a file and reopened later. A workspace is saved through
 * its full name object and the ArcObjects XML serializer. Reading it back loads that name and
 * opens it. The file methods only wrap the string methods with a stream writer or reader, and they
 * turn IO errors into ApplicationException. A relationship class is written as a name element, a
 * connection-string element and the serialized persisted name. Reading one expects serializer XML
 * that holds a persisted relationship class name, then opens its workspace and the class inside
 * it.
 */
using System;
using System.Xml;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.Reviewer.RevUpdateCore.Workspace
{
    public static class GDBSerialize
    {
        public static string SaveWorkspaceToString(IWorkspace ipWks)
        {
            // A null workspace gives an empty string, and ReadWorkspaceFromString maps empty text
            // back to null.
            if (ipWks == null) { return ""; }

            // The full name object, cast to IWorkspaceName, is what gets serialized, not the open
            // workspace itself.
            IWorkspaceName pWksName = ((IDataset)ipWks).FullName as IWorkspaceName;

            IXMLSerializer pSerializer = new XMLSerializerClass();
            return pSerializer.SaveToString(((IXMLSerialize)pWksName), null, null);
        }

        public static void SaveWorkspaceToFile(IWorkspace ipWks, string fileName)
        {
            if (ipWks == null)
            {
                return;
            }

            string strXml = SaveWorkspaceToString(ipWks);
            System.IO.StreamWriter sw = null;
            try
            {
                // Passing false means an existing file is overwritten rather than appended to.
                sw = new System.IO.StreamWriter(fileName, false);
                sw.Write(strXml);
                sw.Flush();
            }
            catch (System.IO.IOException ioEx)
            {
                throw new System.ApplicationException("Save Workspace, IO Exception writing '" + fileName + "':", ioEx);
            }
            finally
            {
                // Closing in finally releases the file even when the write throws.
                if (sw != null)
                {
                    sw.Close();
                }
                sw = null;
            }
        }
        public static IWorkspace ReadWorkspaceFromString(string workspaceXML)
        {
            // Empty text stands for "no workspace", matching what SaveWorkspaceToString returns
            // for a null workspace.
            if (workspaceXML.Length == 0) { return null; }

            IXMLSerializer pSerializer = new XMLSerializerClass();
            object obj = pSerializer.LoadFromString(workspaceXML, null, null);

            IXMLSerialize pSerialize = obj as IXMLSerialize;
            if (pSerialize == null)
                throw new System.ApplicationException("Read Workspace: cannot make the serializer");

            IName pName = pSerialize as IName;
            if (pName == null)
                throw new System.ApplicationException("Read Workspace: cannot make the workspace: Cannot cast object to IName");

            IWorkspace pWks = null;
            // Only a workspace name is opened; any other IName falls through, and the method
            // returns null without an error.
            IWorkspaceName pWksName = pName as IWorkspaceName;

            if (pWksName != null)
            {
                try
                {
                    // Opening the name connects to the data, so COM failures here are wrapped in
                    // ApplicationException.
                    pWks = pName.Open() as IWorkspace;
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    pWks = null;
                    throw new System.ApplicationException("ReadWorkspaceFromFile: cannot make the workspace: Arcobject exception", comEx);
                }
            }
            return pWks;
        }

        public static IWorkspace ReadWorkspaceFromFile(string fileName)
        {
            // A missing file returns null instead of throwing.
            if (!System.IO.File.Exists(fileName))
            {
                return null;
            }
            System.IO.StreamReader sr = null;
            string strXml = "";

            try
            {
                sr = new System.IO.StreamReader(fileName);
                strXml = sr.ReadToEnd();
                // ApplicationExceptions raised while parsing pass through unchanged; only
                // IOException is wrapped below.
                return ReadWorkspaceFromString(strXml);
            }
            catch (System.IO.IOException ioEx)
            {
                throw new System.ApplicationException("Read Workspace, IO Exception reading '" + fileName + "':", ioEx);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                sr = null;
            }
        }

        /// <summary>
        /// xmlKey gets a readable key. For a class named Roads_Rel it reads "Roads_Rel
        /// &lt;connection string&gt;, Type: esriDTRelationshipClass".
        /// </summary>
        public static string SaveRelationshipClassToString(IRelationshipClassName relClassName, out string xmlKey)
        {
            xmlKey = "";
            IDatasetName datasetName = relClassName as IDatasetName;
            // Escape keeps characters such as < and & in names or connection strings from breaking
            // the XML fragment.
            string xmlName = "<RelationshipClassName>" + System.Security.SecurityElement.Escape(datasetName.Name) + "</RelationshipClassName>";
            string workspaceInfo = "<LocationName>" + System.Security.SecurityElement.Escape(((IWorkspaceName2)datasetName.WorkspaceName).ConnectionString) + "</LocationName>";
            string xml = "";
            string xmlInner = "";
            // The name is wrapped in a persisted object so that the serializer writes it together
            // with its type.
            IXMLPersistedObject persistenceObject = new XMLPersistedObjectClass();
            persistenceObject.Object = relClassName;
            IXMLSerializer pSer = null;

            try
            {
                pSer = new XMLSerializerClass();
                string xmlString = pSer.SaveToString(persistenceObject as IXMLSerialize, null, null);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);
                // Only the inner XML of the serializer's root is kept, and it is re-wrapped in the
                // RelationshipClass element built in finally.
                xmlInner = xmlDoc.DocumentElement.InnerXml;
            }
            catch (Exception e)
            {
                // Any failure, including an XML parse error, is rethrown as ApplicationException
                // carrying only the message text.
                throw new System.ApplicationException("Error serializing Relationship Class " + datasetName.Name + ". " + e.Message);
            }
            finally
            {
                pSer = null;
                xml = string.Format("<RelationshipClass xsi:type='esri:XMLPersistedObject'>\r\n{0}\r\n</RelationshipClass>", xmlInner);
            }

            // The three fragments are joined with CRLF and no enclosing root element.
            string allXml = string.Format("{0}\r\n{1}\r\n{2}", xmlName, workspaceInfo, xml);
            xmlKey = string.Format("{0} {1}, Type: {2}", datasetName.Name, ((IWorkspaceName2)datasetName.WorkspaceName).ConnectionString, esriDatasetType.esriDTRelationshipClass);

            return allXml;
        }

        public static IRelationshipClass ReadRelationshipClassFromString(string relClassXML)
        {
            IXMLSerializer pSerializer = new XMLSerializerClass();
            object obj = pSerializer.LoadFromString(relClassXML, null, null);
            if (obj == null)
                throw new System.ApplicationException("Cannot deserialize relationship class xml");
            IXMLSerialize pSerialize = obj as IXMLSerialize;
            // The loaded object must be a persisted object whose Object is a relationship class
            // name; each failed cast gives its own ApplicationException.
            IXMLPersistedObject pPersistedObject = pSerialize as IXMLPersistedObject;
            if (pPersistedObject == null)
                throw new System.ApplicationException("Cannot retrieve the persisted object from the xml");

            IRelationshipClassName pRelClassName = pPersistedObject.Object as IRelationshipClassName;
            if (pRelClassName == null)
                throw new System.ApplicationException("Cannot retrieve the relationship class from the xml");

            IDatasetName relClassName = pRelClassName as IDatasetName;

            IRelationshipClass oRelClass = null;


            // The ApplicationExceptions thrown inside this block pass straight through, since the
            // outer handler only catches COMException.
            try
            {
                // Opening the workspace name connects to the database; a COMException from it
                // reaches the outer handler.
                object obj2 = (relClassName.WorkspaceName as IName).Open();
                if (obj2 == null)
                    throw new System.ApplicationException("The workspace cannot be opened");
                IFeatureWorkspace pWks = obj2 as IFeatureWorkspace;
                if (pWks == null)
                    throw new System.ApplicationException("The workspace is not a feature workspace");
                try
                {
                    // The class is opened by the name stored in the XML, so it must exist under
                    // that name in the reopened workspace.
                    oRelClass = pWks.OpenRelationshipClass(relClassName.Name);
                }
                catch (System.Runtime.InteropServices.COMException comEx)
                {
                    throw new System.ApplicationException("Cannot open the RelationshipClass " + relClassName.Name + " from the workspace", comEx);
                }
            }
            catch (System.Runtime.InteropServices.COMException comEx)
            {
                pRelClassName = null;
                oRelClass = null;
                throw new System.ApplicationException("Cannot open the workspace for the relationship class: Arcobject exception", comEx);
            }

            return oRelClass;
        }
    }
}
