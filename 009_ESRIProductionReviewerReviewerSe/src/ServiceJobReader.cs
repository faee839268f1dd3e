/*
 * Loads a service job configuration from an XML file. The file must exist and parse as XML before
 * a RevServiceJobConfig is built from the same path and initialized. Parse errors come back as an
 * ApplicationException with line and position, and a failed initialization returns null.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using ESRI.Production.Reviewer.Configuration;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    public class ServiceJobReader
    {

        public RevServiceJobConfig ReadServiceJobFromFile(string sFileName)
        {
            
            if(!File.Exists(sFileName)){
                // A missing file is reported as an exception, not as a null result.
                throw new ApplicationException("The file '" + sFileName + "' does not exist.");
            }
            try
            {

                
                
                this.LoadDom(sFileName, true);
                // The document was loaded only to check the XML; the config reads the file itself.
                RevServiceJobConfig jobCfg = new RevServiceJobConfig(sFileName);
                if (jobCfg.Initialize())
                {
                    return jobCfg;
                }
                
            }
            catch { throw; }
            // Reached only when Initialize returns false.
            return null;
            
        }
        private XmlDocument LoadDom(string sContent, bool bIsFileName)
        {
            XmlDocument xDoc = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities.
            xDoc.XmlResolver = null;

            try
            {
                // The flag selects between a path and raw XML text; ReadServiceJobFromFile always
                // passes a path.
                if (bIsFileName)
                {
                    xDoc.Load(sContent);
                }
                else
                {
                    xDoc.LoadXml(sContent);
                }
            }
            catch (XmlException e)
            {
                string errMsg;
                errMsg = "The following parse error was encountered loading the xml \r\n" +
                    "Line " + e.LineNumber + ", Pos: " + e.LinePosition + ", " + e.Message +
                    "\r\n" + e.StackTrace;

                // Wraps the parse error with its line, position and stack trace, keeping the
                // original as the inner exception.
                throw new ApplicationException(errMsg, e);
            }
            catch (Exception)
            {
                throw;
            }
            return xDoc;
        }
    }
}
