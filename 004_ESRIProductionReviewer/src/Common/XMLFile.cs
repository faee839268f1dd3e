using System;
using System.Text;
using System.Xml;
using System.IO;


using ESRI.Production.Reviewer.Logging;

namespace ESRI.Production.Reviewer.Common
{
    /// <summary>
    /// Helper functions for manipulating XML streams or files, by reading or writing them as required.
    /// </summary>
    public static class XMLFile
    {
        /// <summary>
        /// Both writers indent saved XML by this many spaces per nesting level.
        /// </summary>
        private static readonly int INDENT = 4;

        /// <summary>
        /// Shared by every method and every thread, so it holds whichever call set it last.
        /// ReadXMLFile sets it on a missing file without clearing it first.
        /// </summary>
        private static string msLastError = "";
        /// <summary>
        /// The last error message set by one of the functions in this class
        /// </summary>
        public static string LastError { get { return msLastError; } }

        /// <summary>
        /// Reads an XML file and returns an XMLDocument object of its contents.
        /// </summary>
        /// <param name="xmlfilename">The name (optionally with path) of the xml file to read.</param>
        /// <returns>If successful, returns the XmlDocument object of the contents of the XMl file.</returns>
        public static XmlDocument ReadXMLFile(string xmlfilename)
        {
            // Verify the file exists
            if (!File.Exists(xmlfilename))
            {
                msLastError = xmlfilename + " does not exist";
                return null;
            }
            // The whole file is read into a string before parsing, so parse errors and LastError
            // come only from ReadXMLContent.
            string sXmlContent;
            using (StreamReader sr = new StreamReader(xmlfilename))
            {
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                //load the file into the XmlDocument object
                sXmlContent = sr.ReadToEnd();
            }
            return ReadXMLContent(sXmlContent);
        }

        /// <summary>
        /// Converts the raw xml content into an XMLDocument object.
        /// </summary>
        /// <param name="xmlcontent">The raw xml content</param>
        /// <returns>The XMLDocument object</returns>
        public static XmlDocument ReadXMLContent(string xmlcontent)
        {
            // Cleared on every call, so after a successful parse LastError is empty again.
            msLastError = "";
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlcontent);
            }
            catch (XmlException xmlEx)
            {
                xmlDoc = null;
                // Parse failures are logged and reported through LastError and a null return. No
                // exception reaches the caller.
                msLastError = string.Format("The following parse error was encountered loading the xml:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}", 
                    xmlEx.LineNumber, xmlEx.LinePosition, xmlEx.Message, xmlEx.StackTrace);
                PLTSLogger.Log(msLastError);
                xmlDoc = null;
            }
            catch (Exception ex)
            {
                xmlDoc = null;
                msLastError = "Exception: " + PLTSLogger.WriteInnerExToOuterEx(ex);
                PLTSLogger.Log(msLastError);
                xmlDoc = null;
            }
            // Null exactly when parsing failed. Callers must check for null before using the
            // document.
            return xmlDoc;
        }

        /// <summary>
        /// Update the given xml document to the given file name.
        /// </summary>
        /// <param name="xmlDoc">XmlDocument to be saved.</param>
        /// <param name="fileName">Name of file with path where XmlDocument will be saved.</param>
        /// <returns>Boolean representing success of Update</returns>
        public static bool UpdateXMLDocument(XmlDocument xmlDoc, string fileName)
        {
            // Bad arguments throw before anything is written. Only failures during the save are
            // turned into a false return with LastError set.
            bool result = false;
            if (xmlDoc == null)
            {
                throw new ArgumentNullException("xmlDoc", "XmlDocument cannot be null.");
            }
            if ((fileName == null) || (fileName.Length == 0))
            {
                throw new ArgumentNullException("fileName", "Name of file cannot be empty.");
            }
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("File " + fileName + " does not exist.");
            }
            XmlTextWriter xmlTxtWriter = null;

            try
            {
                // The writer replaces the whole file. A failure partway through the save can leave
                // the file truncated.
                xmlTxtWriter = new XmlTextWriter(fileName, Encoding.UTF8);
                xmlTxtWriter.Formatting = System.Xml.Formatting.Indented;
                xmlTxtWriter.Indentation = INDENT;
                xmlDoc.Save(xmlTxtWriter);
                xmlTxtWriter.Flush();
                result = true;
            }
            catch (XmlException xmlEx)
            {
                result = false;
                xmlDoc = null;
                msLastError = string.Format("The following parse error was encountered while writing the xml:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}", 
                    xmlEx.LineNumber, xmlEx.LinePosition, xmlEx.Message, xmlEx.StackTrace);
                PLTSLogger.Trace(msLastError);
            }
            catch (IOException ioex)
            {
                result = false;
                xmlDoc = null;
                msLastError = string.Format("The following io error was encountered while writing the xml:\r\n" + 
                    PLTSLogger.WriteInnerExToOuterEx(ioex));
                PLTSLogger.Trace(msLastError);
            }
            catch (Exception ex)
            {
                xmlDoc = null;
                msLastError = "Exception: " + PLTSLogger.WriteInnerExToOuterEx(ex);
                PLTSLogger.Trace(msLastError);
                result = false;
            }
            finally
            {
                // The writer is closed on every path so the file handle is released even after a
                // failed save.
                if (xmlTxtWriter != null)
                {
                    xmlTxtWriter.Close();
                }
                xmlTxtWriter = null;
            }
            return result;
        }

        /// <summary>
        /// Writes the raw xml content into an XML file. Verifies the content is valid xml before writing.
        /// </summary>
        /// <param name="xmlfilename">The name (optionally with path) of the xml file to create.</param>
        /// <param name="xmlcontent">The raw xml content</param>
        /// <returns>Boolean representing success of Write</returns>
        public static bool WriteXMLFile(string xmlfilename, string xmlcontent)
        {
            // Unlike UpdateXMLDocument, this method creates the file and its folder when they are
            // missing.
            bool bResult = false;
            msLastError = "";
            // verify that the xmlcontent is a valid xml document
            string directory = Path.GetDirectoryName(xmlfilename);
            DirectoryInfo dirInfo;
            // A bare file name gives an empty directory name, which means the current folder,
            // so no folder is created for it.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                dirInfo = Directory.CreateDirectory(directory);
                if (!dirInfo.Exists)
                {
                    msLastError = "The folder '" + directory + "' containing the xml file does not exist and cannot be created.";
                    PLTSLogger.Log(msLastError);
                    return (false);
                }
            }

            // The content is parsed before the file is opened, so invalid XML leaves any existing
            // file untouched.
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(xmlcontent);
            }
            catch (XmlException xmlEx)
            {
                xmlDoc = null;
                msLastError = string.Format("The following parse error was encountered while loading the xml for write:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}", 
                    xmlEx.LineNumber, xmlEx.LinePosition, xmlEx.Message, xmlEx.StackTrace);
                PLTSLogger.Trace(msLastError);
                return false;
            }

            XmlTextWriter xmlTxtWriter = null;
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8 with no encoding attribute in
                // the declaration.
                xmlTxtWriter = new XmlTextWriter(xmlfilename, null);
                xmlTxtWriter.Formatting = System.Xml.Formatting.Indented;
                xmlTxtWriter.Indentation = INDENT;
                xmlDoc.Save(xmlTxtWriter);
                xmlTxtWriter.Flush();
                bResult = true;
            }
            catch (XmlException xmlEx)
            {
                bResult = false;
                xmlDoc = null;
                msLastError = string.Format("The following parse error was encountered while writing the xml:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}", 
                    xmlEx.LineNumber, xmlEx.LinePosition, xmlEx.Message, xmlEx.StackTrace);
                PLTSLogger.Trace(msLastError);
            }
            catch (IOException ioex)
            {
                bResult = false;
                xmlDoc = null;
                msLastError = string.Format("The following io error was encountered while writing the xml:\r\n" + 
                    PLTSLogger.WriteInnerExToOuterEx(ioex));
                PLTSLogger.Trace(msLastError);
            }
            catch (Exception ex)
            {
                xmlDoc = null;
                msLastError = "Exception: " + PLTSLogger.WriteInnerExToOuterEx(ex);
                PLTSLogger.Trace(msLastError);
                bResult = false;
            }
            finally
            {
                if (xmlTxtWriter != null)
                {
                    xmlTxtWriter.Close();
                }
                xmlTxtWriter = null;
            }
            return bResult;
        }

        /// <summary>
        /// Helper function to safely retrieve an attribute value from the given node.
        /// </summary>
        /// <param name="node">The node containing the attribute</param>
        /// <param name="attribute">The attribute name</param>
        /// <returns>The attribute value.</returns>
        public static string SafeGetAttribute(XmlNode node, string attribute)
        {
            // A null node, a missing attribute and a failed lookup all give an empty string, never
            // null.
            if (node == null) return "";
            string sValue = "";
            try
            {
                XmlNode valueNode = node.Attributes.GetNamedItem(attribute);
                if (valueNode != null)
                {
                    sValue = valueNode.Value;
                    if (sValue == null) sValue = "";
                }
            }
            catch (Exception ex)
            {
                PLTSLogger.Trace(ex, "Exception reading xml attribute '" + attribute + "' from node '" + node.Name + "'");
                sValue = "";
            }
            return sValue;
        }

        /// <summary>
        /// Ends the CDATA section at every "]]&gt;" and reopens it, so the content survives. For
        /// example "a]]&gt;b" becomes "&lt;![CDATA[a]]]]&gt;&lt;![CDATA[&gt;b]]&gt;".
        /// </summary>
        public static string WrapInCData(string rawContent)
        {
            string cData = "<![CDATA[";
            cData += rawContent.Replace("]]>", "]]]]><![CDATA[>");
            cData += "]]>";
            return cData;

        }
    }
}
