/*
 * Static helpers that read XML files or strings into XmlDocument objects, write XML text to disk
 * after checking that it parses, read attributes without throwing and wrap text in CDATA. Failures
 * are reported by a null or false result plus a message in the shared static LastError. The next
 * call may overwrite that message, so it must be read straight after the call that failed.
 */
using System;

using System.Xml;
using System.IO;

namespace ESRI.Production.Reviewer.RevUpdateCore
{
    //******************************************************************
    // XMLFile Shared Library
    //
    // Helper functions to read an xml file into an xmldocument
    // and write xml content to a file. 
    //
    //******************************************************************

    public static class XMLFile
    {
        /// <summary>
        /// Reset to empty at the start of ReadXMLContent and WriteXMLFile, but not by
        /// ReadXMLToString, which sets it only for a missing file.
        /// </summary>
        private static string msLastError = "";
        public static string LastError
        {
            get { return msLastError; }
        }

        /// <summary>
        /// Returns the whole file as text, or an empty string when the file does not exist.
        /// </summary>
        public static string ReadXMLToString(string xmlfilename)
        {
            if (File.Exists(xmlfilename) == false)
            {
                msLastError = xmlfilename + " does not exist";
                return "";
            }

            using (StreamReader sr = new StreamReader(xmlfilename))
            {
                sr.BaseStream.Seek(0, SeekOrigin.Begin);
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// A missing file yields an empty string, which fails to parse, so the result is null and
        /// LastError holds the parse message from ReadXMLContent in place of the missing-file text.
        /// </summary>
        public static XmlDocument ReadXMLFile(string xmlfilename)
        {
            return ReadXMLContent(ReadXMLToString(xmlfilename));
        }

        public static XmlDocument ReadXMLContent(string xmlcontent)
        {
            msLastError = "";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.PreserveWhitespace = false;
            // With a null resolver, external entities and DTDs referenced by the content are not
            // fetched.
            xmldoc.XmlResolver = null;
            try
            {
                xmldoc.LoadXml(xmlcontent);
            }
            catch (XmlException e)
            {
                // The message is formatted with line, position, error text and stack trace, and
                // the method returns null on every failure path.
                xmldoc = null;
                msLastError = "The following parse error was encountered loading the xml:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}";
                msLastError = string.Format(msLastError, new object[] { e.LineNumber, e.LinePosition, e.Message, e.StackTrace });
                xmldoc = null;
            }
            catch (Exception e)
            {
                xmldoc = null;
                msLastError = "Exception: " + e.ToString();
                xmldoc = null;
            }
            return xmldoc;
        }

         /// <summary>
         /// The content is parsed before the file is opened, so text that is not well-formed
         /// returns false and leaves any existing file untouched. Once parsing succeeds,
         /// FileMode.Create replaces the file.
         /// </summary>
         public static bool WriteXMLFile(string xmlfilename, string xmlcontent)
        {
            bool bRet = false;
            msLastError = "";
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;

            // Load the xml to check it is valid.
            try
            {
                xmldoc.LoadXml(xmlcontent);
            }
            catch (XmlException e)
            {
                xmldoc = null;
                msLastError = "The following parse error was encountered while loading the xml for write:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}";
                msLastError = string.Format(msLastError, new object[] { e.LineNumber, e.LinePosition, e.Message, e.StackTrace });
                return false;
            }

            // Write out the xml file
            try
            {
                // A null encoding makes XmlTextWriter write UTF-8.
                using (XmlTextWriter xw = new XmlTextWriter(new FileStream(xmlfilename, FileMode.Create), null))
                {
                    xmldoc.Save(xw);
                    xw.Flush();
                    xw.Close();
                    bRet = true;
                }
            }
            catch (XmlException e)
            {
                msLastError = "The following parse error was encountered while writing the xml:\r\nLine: {0}, Pos: {1}\r\n{2}\r\n{3}";
                msLastError = string.Format(msLastError, new object[] { e.LineNumber, e.LinePosition, e.Message, e.StackTrace });
            }
            catch (IOException e)
            {
                msLastError = "IO error: " + e.ToString();
            }
            catch (Exception e)
            {
                msLastError = "System Exception " + e.ToString();
            }
            return bRet;
        }

        /// <summary>
        /// Returns an empty string for a null node, a missing attribute, a null value, or any
        /// exception, such as a node type whose Attributes is null.
        /// </summary>
        public static string SafeGetAttribute(XmlNode node, string attribute)
        {
            if (node == null)
                return "";
            string retstr = "";
            try
            {
                XmlNode n = node.Attributes.GetNamedItem(attribute);
                if (n != null)
                {
                    retstr = n.Value;
                    if (retstr == null)
                        retstr = "";
                }
            }
            catch (Exception)
            {
                retstr = "";
            }
            return retstr;
        }

        /// <summary>
        /// Each "]]&gt;" in the text is split across two sections so it cannot end the CDATA early.
        /// For example, "a]]&gt;b" becomes "&lt;![CDATA[a]]]]&gt;&lt;![CDATA[&gt;b]]&gt;", which
        /// reads back as "a]]&gt;b".
        /// </summary>
        public static string WrapInCData(string rawContent)
        {
            return "<![CDATA[" + rawContent.Replace("]]>", "]]]]><![CDATA[>") + "]]>";
        }
    }
}
