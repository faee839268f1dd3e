/*
 * Saves a service job configuration as an indented XML file. It wraps the job's XML fragment in
 * the configuration root element, parses the result, and writes it with two-space indentation.
 */
using System;
using System.Xml;
using ESRI.Production.Reviewer.Configuration;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    public class ServiceJobWriter
    {
        public void WriteServiceJobToFile(RevServiceJobConfig jobConfig, string sFileName)
        {
            try
            {
                XmlDocument xDocToSave = new XmlDocument();

                string sContent = "<" + BaseConfigFile.RootNode + ">\r\n" +
                    jobConfig.WriteConfigString() + "\r\n</" + BaseConfigFile.RootNode + ">";

                // Parsing first means malformed fragment text surfaces as an XmlException,
                // reported with line and position, before the target file is created.
                xDocToSave.LoadXml(sContent);

                XmlTextWriter xmlWriter = new XmlTextWriter(sFileName, null);

                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.Indentation = 2;

                try
                {
                    xDocToSave.Save(xmlWriter);
                    
                    xmlWriter.Flush();
                }
                catch (Exception te)
                {
                    // Write failures are rethrown as ApplicationException carrying only the
                    // message, without the inner exception.
                    throw new ApplicationException("There was an exception writing to '" + sFileName + "': " + te.Message);
                }
                finally
                {
                    // Closes the file even when saving fails.
                    xmlWriter.Close();
                    xmlWriter = null;
                }

                
                

            }
            catch (XmlException e)
            {
                string errMsg;
                errMsg = "The following parse error was encountered: \r\n" +
                    "Line " + e.LineNumber + ", Pos: " + e.LinePosition + ", " + e.Message +
                    "\r\n" + e.StackTrace;

                throw new ApplicationException("Error writing content : " + errMsg);
            }
            catch
            {
                throw;
            }
        }
    }
}
