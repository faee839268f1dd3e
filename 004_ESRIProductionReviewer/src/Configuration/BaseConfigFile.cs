/*
 * Loads one named section of key/value settings from an XML file, keeps them in a dictionary with
 * lowercased keys, and writes them back as a full document. Initialize finds the path (preset, or
 * from application settings), reads the file under a lock shared by all instances, and hands the
 * text to ReadConfigString, which fills the dictionary from the section's "add" elements.
 * WriteConfigString renders only the section, and WriteConfigFile wraps it in the root header and
 * footer, parses it through XMLFile.ReadXMLContent as a check, then writes it. The initialized
 * flag gates every read and write, so Initialize or SetProperty must run first.
 * BaseConfigFileRemote reads and writes through WebRequest instead, so a file, http or https
 * address works the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Net;

using System.Configuration;

using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.Common;
using Properties = ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.Configuration
{
    /// <summary>
    /// Base class for ArcGIS Server configuration files
    /// </summary>
    public class BaseConfigFile : DisposableObject
    {
        /// <summary>
        /// Document element name; the header and footer are built from it, so every written file
        /// wraps its section in this element.
        /// </summary>
        public static readonly string RootNode = "reviewerconfig";
        /// <summary>
        /// Together with sFOOTER this turns section text into a full document, e.g. "&lt;?xml
        /// version=\"1.0\"?&gt;\r\n&lt;reviewerconfig&gt;\r\n
        /// &lt;general&gt;...&lt;/general&gt;\r\n&lt;/reviewerconfig&gt;".
        /// </summary>
        protected static readonly string sHEADER = "<?xml version=\"1.0\"?>\r\n" + "<" + RootNode + ">\r\n";
        protected static readonly string sFOOTER = "</" + RootNode + ">";

        /// <summary>
        /// Default application-settings key that holds the config file path, used when no tag is
        /// passed to the constructor.
        /// </summary>
        protected static readonly string msAppConfigFilePathTag = "RevConfigFilePath";
        /// <summary>
        /// Set by SetProperty; cleared by Initialize and by the remote WriteConfigFile, but not by
        /// the base WriteConfigFile.
        /// </summary>
        protected bool mbPropertiesChanged;
        // derived class must provide AppConfigTag for BaseConfigFile.SetConfigFileName
        protected string mAppConfigTag = "";
        /// <summary>
        /// Used as an XPath relative to the root when reading and as a literal element name when
        /// writing, so it must be a plain element name for a round trip to work.
        /// </summary>
        protected string mSectionName;
        protected string mConfigFilePath = "";
        /// <summary>
        /// Keys are lowercased (and trimmed when read from the file); values are always stored as
        /// strings although typed Object, which is why GetProperty and WriteConfigString cast them
        /// to String.
        /// </summary>
        protected Dictionary<String, Object> mDictSettings;

        // indicates whether the configuration information is ready
        protected bool mbHasBeenInitialized;

        /// <summary>
        /// thread synchronization object
        /// </summary>
        protected static readonly object sync = new object();


        /// <summary>
        /// Used only by the base WriteConfigFile; the remote class writes raw text instead.
        /// </summary>
        private XmlWriterSettings settingsXML = null;

        #region Constructors

        /// <summary>
        /// Leaves the path empty and the dictionary null, so the first Initialize resolves the path
        /// through SetConfigFileName and builds the dictionary.
        /// </summary>
        public BaseConfigFile(string sectionName)
        {
            mbPropertiesChanged = false;
            mConfigFilePath = "";
            mbHasBeenInitialized = false;
            mDictSettings = null;
            mSectionName = sectionName;
            mAppConfigTag = msAppConfigFilePathTag;

            settingsXML = new XmlWriterSettings(); // to hold xml content settings
            settingsXML.OmitXmlDeclaration = false;
            // With CloseOutput set, closing the XmlWriter in WriteConfigFile also closes the
            // FileStream under it.
            settingsXML.CloseOutput = true;
            settingsXML.Encoding = Encoding.UTF8;
            settingsXML.Indent = true;
            settingsXML.IndentChars = "   ";
        }

        /// <summary>
        /// Runs the one-argument constructor first, then replaces the default application-settings
        /// key with the given one.
        /// </summary>
        public BaseConfigFile(string sectionName, string sAppConfigFilePathTag)
            : this(sectionName)
        {
            mAppConfigTag = sAppConfigFilePathTag;
        }

        #endregion

        #region Attributes

        ///<summary>Is the base configuration fully initialized
        ///</summary>
        public bool HasBeenInitialized
        {
            get { return mbHasBeenInitialized; }
            // Setting this to true lets callers enable writes without reading a file.
            set { mbHasBeenInitialized = value; }
        }
        ///<summary>Content of the associated configuration file
        ///</summary>
        public string ConfigFileContent
        {
            get
            {
                // Returns only the section text, not the header and footer that WriteConfigFile
                // adds.
                if (!mbHasBeenInitialized) return "";
                return WriteConfigString();
            }
        }

        // Properties
        public string ConfigFilePath { get { return mConfigFilePath; } set { mConfigFilePath = value; mbHasBeenInitialized = false; } }
        public string SectionName { get { return mSectionName; } set { mSectionName = value; } }
        public string ConfigFileTagName { get { return mAppConfigTag; } set { mAppConfigTag = value; } }
        public bool PropertiesChanged { get { return mbPropertiesChanged; } }

        #endregion

        #region Handlers

        ///<summary>Tells whether this BaseConfigFile contains the property designated by propertyName.
        ///propertyName is case-insensitive.
        ///</summary>
        public bool HasProperty(string propertyName)
        {
            // Verify that Initialize() has been called (at least once)
            if (!mbHasBeenInitialized)
            {
                // Before Initialize or SetProperty every property reads as absent, so GetProperty
                // gives "" and GetBoolProperty gives false.
                return false;
            }
            // Lowercasing makes lookups case-insensitive: "LogPath" and "logpath" find the same
            // entry.
            return mDictSettings.ContainsKey(propertyName.ToLower());
        }

        ///<summary>Sets the value propertyValue associated widht a property named propertyName
        ///of this BaseConfigFile
        ///</summary>
        public virtual void SetProperty(string propertyName, Object propertyValue)
        {
            // Null and DBNull are both stored as an empty string; other values go through
            // ToString, e.g. true becomes "True", which GetBoolProperty parses back.
            string propertyValueString = "";
            if (propertyValue != null && propertyValue != System.DBNull.Value)
            {
                propertyValueString = propertyValue.ToString();
            }
            // Replaces an existing value or adds a new one; the key is lowercased but not trimmed,
            // while keys read from the file are trimmed too.
            if (HasProperty(propertyName))
            {
                mDictSettings[propertyName.ToLower()] = propertyValueString;
            }
            else
            {
                mDictSettings.Add(propertyName.ToLower(), propertyValueString);
            }
            // set changed flag
            mbPropertiesChanged = true;
            // set has been initialized flag
            mbHasBeenInitialized = true;
        }

        ///<summary>Gets the value(string) associated widht a property named propertyName
        ///of this BaseConfigFile. If the property does not exist returns string.Empty
        ///</summary>
        public virtual string GetProperty(string propertyName)
        {
            if (!HasProperty(propertyName))
            {
                return "";
            }
            // The cast holds because SetProperty and ReadConfigString store only strings.
            return (String)mDictSettings[propertyName.ToLower()];
        }

        ///<summary>Gets the value(bool) associated widht a property named propertyName
        ///of this BaseConfigFile. If the property does not exist or is not a boolean returns false
        ///</summary>
        public virtual bool GetBoolProperty(string propertyName)
        {
            if (!HasProperty(propertyName))
            {
                return false;
            }
            string propValue = GetProperty(propertyName);
            bool boolVal = false;
            try
            {
                // bool.Parse accepts "true" or "false" in any case; a value such as "1" or "yes"
                // throws, the exception is swallowed, and the result stays false.
                boolVal = bool.Parse(propValue);
            }
            catch
            {
            }
            return (boolVal);
        }

        ///<summary>This initializes the configuration by reading the configuration information
        /// and adding the configuration key/value pair to the base class.
        ///</summary>
        ///<returns>Returns true if configuration file content is read successfully.</returns>
        public virtual bool Initialize()
        {
            // Flags are cleared first so that a failed or throwing Initialize leaves the object
            // reported as uninitialized.
            mbHasBeenInitialized = false;
            mbPropertiesChanged = false;

            // ensure dictionary is ready
            if (mDictSettings != null)
                mDictSettings.Clear();
            mDictSettings = null;
            // A fresh dictionary discards all earlier settings, including SetProperty changes that
            // were never written.
            mDictSettings = new Dictionary<string, object>();

            if (!SetConfigFileName())
            {
                // A missing path throws instead of returning false; only read errors, empty
                // content and parse failures return false.
                throw new ArgumentException(Properties.Resources.ConfigFilePathNotSetError);
            }

            if (!File.Exists(mConfigFilePath))
            {
                throw new ArgumentException(string.Format(Properties.Resources.ConfigFileDoesNotExistError, mConfigFilePath));
            }

            string configFileContent = "";

            // Open the file as a normal stream and get its contents
            StreamReader sr = null;
            // The lock is static, so reads and writes of config files are serialized across every
            // instance in the process.
            lock (sync)
            {

                try
                {
                    sr = new StreamReader(mConfigFilePath);
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    configFileContent = sr.ReadToEnd();
                }
                catch (IOException ioEx)
                {
                    // Read errors are logged and Initialize returns false with the initialized
                    // flag still false.
                    ServerLogging.Log(string.Format(Properties.Resources.ConfigFileIOError, mConfigFilePath), ioEx, LoggerSeverityLevel.Error);
                    return false;
                }
                catch (OutOfMemoryException outMemEx)
                {
                    ServerLogging.Log(string.Format(Properties.Resources.ConfigFileIOError, mConfigFilePath), outMemEx, LoggerSeverityLevel.Error);
                    return false;
                }
                finally
                {
                    // The finally block closes the reader on every path, including the early
                    // returns from the catch blocks.
                    if (sr != null)
                    {
                        sr.Close();
                        sr = null;
                    }
                }
            }
            // An empty file is reported to the event log; whitespace-only content gets past this
            // check and fails later in parsing.
            if (configFileContent == null || configFileContent.Length == 0)
            {
                EventLogger.WriteApplicationEntry(Properties.Resources.ConfigFileEmptyError, EventLogEntryType.Error);
                return false;
            }
            // The parse result becomes the initialized flag, so a file without the expected
            // section leaves the object uninitialized.
            mbHasBeenInitialized = ReadConfigString(configFileContent);
            return mbHasBeenInitialized;
        }

        /// <summary>
        /// Fills the dictionary from the "add" children of the section under the root; a missing
        /// value attribute gives "", since SafeGetAttribute returns "" for absent attributes.
        /// </summary>
        protected virtual bool ReadConfigString(string configFileContent)
        {
            XmlDocument xmlDoc = null;
            try
            {
                // ReadXMLContent catches XmlException itself and returns null instead. That case
                // is handled by the null check below, not through this catch.
                xmlDoc = XMLFile.ReadXMLContent(configFileContent);
            }
            catch (XmlException xmlEx)
            {
                ServerLogging.Log(string.Format(Properties.Resources.ConfigFileFormatError, mConfigFilePath), xmlEx, LoggerSeverityLevel.Error);
                PLTSLogger.Trace(xmlEx);
                return false;
            }
            if (xmlDoc == null)
            {
                ServerLogging.Log(string.Format(Properties.Resources.ConfigFileFormatError, mConfigFilePath), LoggerSeverityLevel.Error);
                return false;
            }
            XmlNode root = xmlDoc.DocumentElement;
            if (root == null)
            {
                ServerLogging.Log( Properties.Resources.ConfigFileNoRootNodeError, LoggerSeverityLevel.Error);
                return false;
            }

            // SelectSingleNode takes the first match only, so a repeated section element is
            // ignored.
            XmlNode section = root.SelectSingleNode(mSectionName);
            if (section == null)
            {
                ServerLogging.Log(string.Format(Properties.Resources.ConfigFileNoSectionNodeError, mSectionName),
                    LoggerSeverityLevel.Error);
                return false;
            }

            // Only direct "add" children are read; any other element in the section is skipped.
            XmlNodeList nodes = section.SelectNodes("add");
            foreach (XmlNode node in nodes)
            {
                string key = XMLFile.SafeGetAttribute(node, "key");
                string value = "";
                // An entry with an empty or missing key is logged as a warning and skipped; the
                // remaining entries are still read.
                if (key.Length > 0)
                {
                    value = XMLFile.SafeGetAttribute(node, "value");
                    // Keys are normalized before the duplicate check: "Path" and " path " both
                    // become "path", and the first entry's value is kept.
                    if (!mDictSettings.ContainsKey(key.ToLower().Trim()))
                        mDictSettings.Add(key.ToLower().Trim(), value);
                }
                else
                {
                    ServerLogging.Log(Properties.Resources.ConfigFileNoKeyValueWarning, 
                        LoggerSeverityLevel.Warning);
                }
            }
            // Returns true even for a section with no "add" entries, leaving an empty but
            // initialized dictionary.
            return true;
        }

        /// <summary>
        /// Round trip: render the current dictionary as section text, then wrap, check and write
        /// it.
        /// </summary>
        public virtual bool WriteConfigFile() { return WriteConfigFile(WriteConfigString()); }

        /// <summary>
        /// Values are escaped but keys are written as stored; e.g. section "general" with logpath =
        /// "a&amp;b" gives " &lt;general&gt;\r\n  &lt;add key=\"logpath\" value=\"a&amp;amp;b\"
        /// /&gt;\r\n &lt;/general&gt;\r\n".
        /// </summary>
        public virtual string WriteConfigString()
        {
            if (!mbHasBeenInitialized) return "";

            StringBuilder configFileContent = new StringBuilder();
            configFileContent.Append(String.Format(" <{0}>\r\n", mSectionName));
            foreach (string key in mDictSettings.Keys)
            {
                // Values are XML-escaped so that quotes, ampersands and angle brackets stay valid.
                configFileContent.Append(String.Format("  <add key=\"{0}\" value=\"{1}\" />\r\n", 
                    key, System.Security.SecurityElement.Escape((String)mDictSettings[key])));
            }
            configFileContent.Append(String.Format(" </{0}>\r\n", mSectionName));
            return configFileContent.ToString();
        }

        /// <summary>
        /// The given text must be section content only; it is wrapped in the root and parsed first,
        /// and a parse failure returns false without touching the file.
        /// </summary>
        public virtual bool WriteConfigFile(string configFileContent)
        {
            bool success = false;

            if (!mbHasBeenInitialized) return false;

            // verify that the file is ready to be written to (valid xml format)
            if (configFileContent == null || configFileContent.Length == 0)
            {
                ServerLogging.Log(Properties.Resources.ConfigFileEmptyError, LoggerSeverityLevel.Warning);
                return (false);
            }

            StringBuilder sBuffer = new StringBuilder();
            sBuffer.Append(sHEADER);
            sBuffer.Append(configFileContent);
            sBuffer.Append(sFOOTER);

            // On failure ReadXMLContent logs the error and stores it in XMLFile.LastError before
            // returning null.
            XmlDocument xmlDoc = XMLFile.ReadXMLContent(sBuffer.ToString());
            if (xmlDoc == null) return false;

            // Open the file as a normal stream and write it out as xml document

            lock (sync)
            {
                FileStream fileStm = null;
                XmlWriter xmlWriter = null;
                try
                {
                    // FileMode.Create replaces the whole file, so the file ends up holding only
                    // this one section under the root.
                    fileStm = new FileStream(mConfigFilePath, FileMode.Create);
                    // The output is UTF-8 with a declaration and three-space indentation, whatever
                    // spacing the section text had.
                    xmlWriter = XmlWriter.Create(fileStm, settingsXML);

                    //Write the document out onto an XmlWriter
                    try
                    {
                        xmlDoc.WriteContentTo(xmlWriter);
                        success = true;
                    }
                    finally
                    {
                        if (xmlWriter != null)
                        {
                            fileStm.Flush();
                            xmlWriter.Close();
                            xmlWriter = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any write error is logged and rethrown as an ApplicationException, so
                    // callers get an exception here rather than false.
                    PLTSLogger.Trace(ex, "Exception accessing '" + mConfigFilePath + "' for write");
                    throw new ApplicationException(string.Format(Properties.Resources.ConfigFileWriteIOError, mConfigFilePath), ex);
                }
            }
            return (success);
        }

        /// <summary>
        /// A path that is already set always wins; otherwise the path is read from application
        /// settings under mAppConfigTag, and the result says whether a path is now known.
        /// </summary>
        protected virtual bool SetConfigFileName()
        {
            //A derived class may have set the configuration file name property.
            // Do not update it if not necessary.
            if (mConfigFilePath.Length > 0) return true;

            string path = "";
            try
            {
                // A missing key gives null, which is turned into "" so that the length checks
                // below hold.
                path = ConfigurationManager.AppSettings[mAppConfigTag];
                if (path == null) path = "";
            }
            catch (ConfigurationErrorsException)
            {
                ServerLogging.Log(Properties.Resources.ConfigFileAppConfigError, LoggerSeverityLevel.Error);
                path = "";
            }
            finally
            {
                // Place setting in mConfigFilePath if there is a new value
                if (path.Length > 0) mConfigFilePath = path;
            }
            // Returns true only if a path was found, either set earlier or read just now.
            return mConfigFilePath.Length > 0;
        }

        /// <summary>
        /// Implements ToString, returns each key/value pair
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            StringBuilder dictEntries = new StringBuilder();
            foreach (String key in mDictSettings.Keys)
            {
                // Capitalizes the first letter of each stored key, e.g. "logpath" with value
                // "C:\\logs" gives " Logpath:\t\tC:\\logs\r\n".
                dictEntries.Append(" " + key.Substring(0, 1).ToUpper() + key.Substring(1) + ":\t\t" + (String)mDictSettings[key] + "\r\n");
            }
            return dictEntries.ToString();
        }
        #endregion

        #region DisposableObject
        // Surrender any expensive resources here
        protected override void Dispose(bool bDisposing)
        {
            // Only the dictionary is released, and only on managed disposal; the base Dispose is
            // called in every case.
            if (!mbIsDisposed)
            {
                // Get rid of the managed components
                if (bDisposing)
                {
                    if (mDictSettings != null)
                    {
                        mDictSettings.Clear();
                        mDictSettings = null;
                    }
                }
            }
            // Call base class's Dispose if Necessary
            base.Dispose(bDisposing);
        }
        #endregion
    }

    /// <summary>
    /// Treats the config path as a URI so that settings can be read from and written to a local
    /// file or an http or https address.
    /// </summary>
    public class BaseConfigFileRemote : BaseConfigFile
    {
        /// <summary>
        /// This constructor leaves the path empty, so Initialize throws until ConfigFilePath is
        /// set.
        /// </summary>
        public BaseConfigFileRemote(string sectionName)
            : base(sectionName)
        {
        }

        /// <summary>
        /// Passes sectionName to the base constructor and stores fileNameOrURL as the config file
        /// path.
        /// </summary>
        public BaseConfigFileRemote(string sectionName, string fileNameOrURL)
            : base(sectionName) { mConfigFilePath = fileNameOrURL; }

        /// <summary>
        /// Unlike the base version it never reads application settings and takes no lock; the path
        /// must already be set.
        /// </summary>
        public override bool Initialize()
        {
            mbHasBeenInitialized = false;
            mbPropertiesChanged = false;

            // ensure dictionary is ready
            if (mDictSettings != null)
                mDictSettings.Clear();
            mDictSettings = null;
            mDictSettings = new Dictionary<string, object>();

            if ((mConfigFilePath == null) || (mConfigFilePath.Length == 0))
            {
                throw new ArgumentException("The configuration file path has not been set");
            }

            // The Uri constructor needs an absolute address: "C:\\cfg\\rev.xml" becomes a file
            // URI, while a relative "rev.xml" throws UriFormatException.
            Uri configUri = new Uri(mConfigFilePath);
            if ((configUri.Scheme != Uri.UriSchemeFile) && (configUri.Scheme != Uri.UriSchemeHttp) && (configUri.Scheme != Uri.UriSchemeHttps))
            {
                throw new FormatException("The format of the config file path is NOT supported." + " Only UriSchemeFile, UriSchemeHttp, or UriSchemeHttps are supported");
            }

            // File.Exists is applied only to file addresses, using their local path.
            if (configUri.IsFile && !File.Exists(configUri.LocalPath))
            {
                throw new ArgumentException("The configuration file '" + mConfigFilePath + "' does not exist.");
            }
            string configFileContent = "";
            try
            {
                // WebRequest.Create picks a file or HTTP request by scheme, so the same code reads
                // local and remote files.
                WebRequest webRequest = WebRequest.Create(configUri);
                StreamReader streamReader = new StreamReader(webRequest.GetResponse().GetResponseStream());
                configFileContent = streamReader.ReadToEnd();

                streamReader.Close();
                streamReader = null;
                webRequest = null;
            }
            catch (IOException ioEx)
            {
                // Only IOException and OutOfMemoryException become false; a WebException from an
                // unreachable server is not an IOException and reaches the caller.
                PLTSLogger.LogException(ioEx, "Exception accessing '" + mConfigFilePath + "'");
                return false;
            }
            catch (OutOfMemoryException outMemEx)
            {
                PLTSLogger.LogException(outMemEx, "Exception accessing '" + mConfigFilePath + "'");
                return false;
            }

            if (configFileContent == null || configFileContent.Length == 0)
            {
                PLTSLogger.Log("Empty configuration file. No content read.");
                return false;
            }
            mbHasBeenInitialized = ReadConfigString(configFileContent);
            return mbHasBeenInitialized;
        }

        public override bool WriteConfigFile(string configFileContent)
        {
            bool success = false;

            if (!mbHasBeenInitialized) return false;

            // verify that the file is ready to be written to (valid xml format)
            if (configFileContent == null || configFileContent.Length == 0)
            {
                PLTSLogger.Log("Empty configuration file content.");
                return (false);
            }

            StringBuilder sBuffer = new StringBuilder();
            sBuffer.Append(sHEADER);
            sBuffer.Append(configFileContent);
            sBuffer.Append(sFOOTER);

            XmlDocument xmlDoc = XMLFile.ReadXMLContent(sBuffer.ToString());
            if (xmlDoc == null) return false;
            // Open the file as a normal stream and write it out as xml document
            Uri configUri = new Uri(mConfigFilePath);
            HttpWebResponse httpWebResponse = null;
            WebRequest webRequest = null;
            try
            {
                webRequest = WebRequest.Create(configUri);
                // PUT is used for both schemes; for a file URI, writing to the request stream
                // writes the file.
                webRequest.Method = "PUT";
                if ((configUri.Scheme == Uri.UriSchemeHttp) || (configUri.Scheme == Uri.UriSchemeHttps))
                {
                    // Content type and length are set only for http and https.
                    webRequest.ContentType = "text/xml";
                    // Counts UTF-8 bytes, matching the StreamWriter encoding.
                    webRequest.ContentLength = Encoding.UTF8.GetByteCount(sBuffer.ToString());
                }
                StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream());
                streamWriter.Write(sBuffer.ToString());
                streamWriter.Flush();
                streamWriter.Close();
                if ((configUri.Scheme == Uri.UriSchemeHttp) || (configUri.Scheme == Uri.UriSchemeHttps))
                {
                    httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
                    // Only 200 and 202 count as success, so for example 201 or 204 returns false.
                    if ((httpWebResponse.StatusCode == HttpStatusCode.Accepted) ||
                            (httpWebResponse.StatusCode == HttpStatusCode.OK))
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                    httpWebResponse.Close();
                    httpWebResponse = null;
                }
                else
                {
                    // For a file URI no response is read; closing the request stream completes the
                    // write.
                    success = true;
                }
                streamWriter = null;
                webRequest = null;
                // The changed flag is cleared whenever no exception occurred, whatever status code
                // came back.
                mbPropertiesChanged = false;
            }
            catch (WebException webEx)
            {
                // A WebException, which HttpWebRequest throws for error status codes, is logged
                // and swallowed, so the method returns false.
                PLTSLogger.LogException(webEx, "Web Exception writing to '" + mConfigFilePath + "'");
            }
            catch (Exception ex)
            {
                // Any other exception closes an open response, is logged, and is rethrown wrapped
                // in an ApplicationException.
                if (webRequest != null)
                {
                    webRequest = null;
                }
                if (httpWebResponse != null)
                {
                    try
                    {
                        httpWebResponse.Close();
                    }
                    catch
                    { }
                    httpWebResponse = null;
                }
                PLTSLogger.LogException(ex, "Exception accessing '" + mConfigFilePath + "' for write");
                throw new ApplicationException("Exception accessing '" + mConfigFilePath + "' for write", ex);
            }
            return (success);
        }
    }

}
