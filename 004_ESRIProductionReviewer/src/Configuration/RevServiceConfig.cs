/*
 * Loads and saves the reviewer service settings from XML configuration files. RevServiceConfig
 * reads one section of a main file into a dictionary of lowercased key/value strings. For each
 * entry keyed by the job element name, it builds a RevServiceJobConfig from the referenced file,
 * initializes it, and collects the jobs into one list stored in the same dictionary. Each job file
 * in turn holds its own plain settings plus a list of batch job entries. Typed properties on the
 * three config classes read and write that shared dictionary through base class helpers,
 * WriteConfigString turns it back into add elements, and Utilities finds or strips jobs whose
 * product library batch entries carry a product class.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;
using System.Configuration;
using System.Diagnostics;

using Properties = ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.Configuration
{
    /// <summary>
    /// Holds the main service settings in mDictSettings: ordinary keys map to strings, while the
    /// job element name maps to a List&lt;RevServiceJobConfig&gt;, so any code that casts
    /// dictionary values must treat that one key separately.
    /// </summary>
    public class RevServiceConfig : BaseConfigFile
    {
        #region Instance fields =================================================
        protected List<RevServiceJobConfig> lstJobConfigs;
        protected bool mbCreateContent = false;
        protected bool mbEraseContent = false;
        /// <summary>
        /// Error text gathered by Initialize and the read and lookup steps; each message is
        /// appended with a leading CRLF, so a non-empty value means at least one step reported a
        /// problem.
        /// </summary>
        protected string msLastError = "";


        #region Constructors
        /// <summary>
        /// Uses the revservice section and seeds an empty job list, so RevServiceJobs and
        /// WriteConfigString have a list to work on before any file is read.
        /// </summary>
        public RevServiceConfig()
            : base(ServiceSection)
        {
            mDictSettings = new Dictionary<string, object>();

            mDictSettings.Add(RevServiceJobConfig.ElementName, new List<RevServiceJobConfig>());
        }

        /// <summary>
        /// Same as the default constructor, but reads the named section instead of revservice.
        /// </summary>
        public RevServiceConfig(string sectionName)
            : base(sectionName)
        {
            mDictSettings = new Dictionary<string, object>();
            mDictSettings.Add(RevServiceJobConfig.ElementName, new List<RevServiceJobConfig>());
        }

        /// <summary>
        /// Unlike the other two constructors, this one creates neither the settings dictionary nor
        /// the job list itself; both arguments go straight to the base class.
        /// </summary>
        public RevServiceConfig(string sectionName, string sAppConfigFilePathTag)
            : base(sectionName, sAppConfigFilePathTag)
        { }
        #endregion

        #region Properties ==============================================
        /// <summary>
        /// Read-only view of msLastError; check it after Initialize returns false, because
        /// Initialize itself only reports success or failure.
        /// </summary>
        public string LastError
        {
            get { return msLastError; }
        }

        public string ESRILicenseCode
        {
            get { return GetProperty("esrilicensecode"); }
        }

        public string ESRIExtensionCode
        {
            get { return GetProperty("esriextensioncode"); }
        }

        public string RevServiceLogFolder
        {
            get { return GetProperty("revservicelogfolder"); }
            set { SetProperty("revservicelogfolder", value); }
        }

        /// <summary>
        /// Booleans are stored as Boolean.TrueString or Boolean.FalseString, so the stored text is
        /// what WriteConfigString later writes back for this key.
        /// </summary>
        public bool OverwriteServerStatusOnStartup
        {
            get { return GetBoolProperty("overwriteserverstatusonstartup"); }
            set
            {
                if (value)
                    SetProperty("overwriteserverstatusonstartup", Boolean.TrueString);
                else
                    SetProperty("overwriteserverstatusonstartup", Boolean.FalseString);
            }
        }

        public string RevEngineLogFolder
        {
            get { return GetProperty("revenginelogfolder"); }
            set { SetProperty("revenginelogfolder", value); }
        }

        public string DateTimeFormat
        {
            get { return GetProperty("datetimeformat"); }
            set { SetProperty("datetimeformat", value); }
        }

        /// <summary>
        /// Both accessors create the job list entry on demand, so the getter returns null only if a
        /// caller assigned null; the setter replaces the whole list instance, and WriteConfigString
        /// and Dispose then use the new one.
        /// </summary>
        public List<RevServiceJobConfig> RevServiceJobs
        {
            get
            {
                if (!mDictSettings.ContainsKey(RevServiceJobConfig.ElementName))
                {
                    mDictSettings.Add(RevServiceJobConfig.ElementName, new List<RevServiceJobConfig>());
                }
                return (List<RevServiceJobConfig>)mDictSettings[RevServiceJobConfig.ElementName];
            }
            set
            {
                if (!mDictSettings.ContainsKey(RevServiceJobConfig.ElementName))
                {
                    mDictSettings.Add(RevServiceJobConfig.ElementName, new List<RevServiceJobConfig>());
                }
                mDictSettings[RevServiceJobConfig.ElementName] = value;
            }
        }

        public string ServerLogEntryFormat
        {
            get { return GetProperty("serverlogentryformat"); }
            set { SetProperty("serverlogentryformat", value); }
        }
        /// <summary>
        /// Defaults to true when the key is absent, unlike the other flags, which are left to
        /// GetBoolProperty; the key is also in mNoWriteEntryParams, so a value set here is never
        /// written back.
        /// </summary>
        public bool DoRunServiceJob
        {
            get
            {
                if (!(HasProperty("dorunservicejob")))
                    return true;
                else
                    return GetBoolProperty("dorunservicejob");
            }
            set
            {
                if (value)
                    SetProperty("dorunservicejob", Boolean.TrueString);
                else
                    SetProperty("dorunservicejob", Boolean.FalseString);
            }
        }
        public bool LogToDebugger
        {
            get { return GetBoolProperty("logtodebugger"); }
            set
            {
                if (value)
                    SetProperty("logtodebugger", Boolean.TrueString);
                else
                    SetProperty("logtodebugger", Boolean.FalseString);
            }
        }

        public bool CollectStatistics
        {
            get { return GetBoolProperty("collectstatistics"); }
            set
            {
                if (value)
                    SetProperty("collectstatistics", Boolean.TrueString);
                else
                    SetProperty("collectstatistics", Boolean.FalseString);
            }
        }

        /// <summary>
        /// Falls back to 2000 when unset; a stored value that is not a valid Int32 makes
        /// Int32.Parse throw FormatException or OverflowException out of the getter.
        /// </summary>
        public int ServerPulseRate
        {
            get
            {
                if (HasProperty("serverpulserate"))
                    return Int32.Parse(GetProperty("serverpulserate"));
                else
                    return 2000;
            }
            set { SetProperty("serverpulserate", value.ToString()); }
        }

        public bool ValidateJobsOnly
        {
            get { return GetBoolProperty("validatejobsonly"); }
            set
            {
                if (value)
                    SetProperty("validatejobsonly", Boolean.TrueString);
                else
                    SetProperty("validatejobsonly", Boolean.FalseString);
            }
        }

        public bool ListBatchJobContent
        {
            get { return GetBoolProperty("listbatchjobcontent"); }
            set
            {
                if (value)
                    SetProperty("listbatchjobcontent", Boolean.TrueString);
                else
                    SetProperty("listbatchjobcontent", Boolean.FalseString);
            }
        }

        public bool MergeBatchJobContent
        {
            get { return GetBoolProperty("mergebatchjobcontent"); }
            set
            {
                if (value)
                    SetProperty("mergebatchjobcontent", Boolean.TrueString);
                else
                    SetProperty("mergebatchjobcontent", Boolean.FalseString);
            }
        }

        /// <summary>
        /// Also listed in mNoWriteEntryParams, so, like the neighbouring content flags, it only
        /// affects the running process and is dropped by WriteConfigString.
        /// </summary>
        public string MergeContentOutputFile
        {
            get { return GetProperty("mergecontentoutputfile"); }
            set { SetProperty("mergecontentoutputfile", value); }
        }

        public bool CreateContentOnly
        {
            get { return GetBoolProperty("createcontentonly"); }
            set
            {
                if (value)
                    SetProperty("createcontentonly", Boolean.TrueString);
                else
                    SetProperty("createcontentonly", Boolean.FalseString);
            }
        }

        public bool EraseContent
        {
            get { return GetBoolProperty("erasecontent"); }
            set
            {
                if (value)
                    SetProperty("erasecontent", Boolean.TrueString);
                else
                    SetProperty("erasecontent", Boolean.FalseString);
            }
        }

        /// <summary>
        /// Falls back to CommonDefs.DefaultPortNumber when unset; as with ServerPulseRate, a
        /// non-numeric stored value makes the getter throw.
        /// </summary>
        public int ServicePort
        {
            get
            {
                if (HasProperty("serviceport"))
                    return Int32.Parse(GetProperty("serviceport"));
                else
                    return ESRI.Production.Reviewer.Common.CommonDefs.DefaultPortNumber;
            }
            set { SetProperty("serviceport", value.ToString()); }
        }
        public bool DeleteSession
        {
            get { return GetBoolProperty("deletesession"); }
            set
            {
                if (value)
                    SetProperty("deletesession", Boolean.TrueString);
                else
                    SetProperty("deletesession", Boolean.FalseString);
            }
        }
        #endregion //Properties

        // Constants =======================================================
        public static readonly string ServiceSection = "revservice";

        // Private reference only fields ===================================
        private static readonly string[] DefaultConfigFileNames = {"revservice.config.xml", "revservice_config.xml", "revservice.xml"  };
        /// <summary>
        /// Keys that WriteConfigString skips, so these run-mode switches are not saved into the
        /// file; every other key in the dictionary is written back, including keys with no property
        /// here.
        /// </summary>
        private static readonly string[] mNoWriteEntryParams = {
            "dorunservicejob",         
            "logtodebugger",
            "collectstatistics",         
            "validatejobsonly",
            "listbatchjobcontent",        
            "mergebatchjobcontent",
            "mergecontentoutputfile",         
            "createcontentonly",
            "erasecontent"};
        #endregion //Instance fields

        //public methods ==========================================================
        public override bool Initialize()
        {
            // Resets state first so a repeated call rereads from scratch; the old job list is
            // emptied and a fresh dictionary is created, so the job list entry exists again only
            // once ReadConfigString adds it or RevServiceJobs creates it on demand.
            mbHasBeenInitialized = false;
            mbPropertiesChanged = false;
            msLastError = "";
            // clear old parameters if we are calling after first read
            if (mDictSettings != null)
            {
                if (mDictSettings.ContainsKey(RevServiceJobConfig.ElementName))
                {
                    List<RevServiceJobConfig> lstJobs = this.RevServiceJobs;
                    lstJobs.Clear();
                    lstJobs = null;
                }

                mDictSettings.Clear();
                mDictSettings = null;
                mDictSettings = new Dictionary<string, object>();
            }
            // go get config file
            if (!SetConfigFileName())
            {
                msLastError += "\r\n" + Properties.Resources.ConfigFilePathNotSetError;
                return false;
            }
            // Assume the configuration file is pre-defined or set with the applicationconfig
            if (!File.Exists(mConfigFilePath))
            {
                // A relative path, such as the fallback revservice.config.xml, is checked against
                // the process's current directory.
                msLastError += "\r\n" + string.Format(Properties.Resources.ConfigFileDoesNotExistError, mConfigFilePath);
                return false;
            }

            try
            {
                // The read and parse run under the lock on sync, so another caller locking the
                // same object cannot interleave with the dictionary being filled.
                lock (sync)
                {
                    using (StreamReader sr = new StreamReader(mConfigFilePath))
                    {

                        sr.BaseStream.Seek(0, SeekOrigin.Begin);
                        // mbHasBeenInitialized becomes true only when ReadConfigString reports no
                        // errors; WriteConfigString returns an empty string while it is false.
                        mbHasBeenInitialized = ReadConfigString(sr.ReadToEnd());
                        sr.Close();
                    }
                }
            }
            catch (IOException ioe)
            {
                // IOException also covers the file vanishing or being locked between the existence
                // check and the open; the path and the exception message are both added to
                // LastError.
                msLastError += "\r\n" + string.Format(Properties.Resources.ConfigFileIOError, mConfigFilePath);
                msLastError += "\r\n" + ioe.Message;
                return (false);
            }
            catch (OutOfMemoryException oome)
            {
                // ReadToEnd can throw OutOfMemoryException for a file too large to hold as one
                // string; this is reported the same way as an I/O failure.
                msLastError += "\r\n" + string.Format(Properties.Resources.ConfigFileIOError, mConfigFilePath);
                msLastError += "\r\n" + oome.Message;
                return (false);
            }
            return (mbHasBeenInitialized);
        }



        // protected methods =======================
        // read the configFileContent as xml to properties
        protected override bool ReadConfigString(string configFileContent)
        {
            // Null or empty content fails without adding any error text, so LastError can be empty
            // even though the read failed.
            if (configFileContent == null || configFileContent.Length == 0)
            {
                return false;
            }

            XmlDocument xmlDoc = null;
            try
            {
                // A null result from ReadXMLContent is treated like a parse failure, and
                // XMLFile.LastError is appended to explain it.
                xmlDoc = XMLFile.ReadXMLContent(configFileContent);
                if (xmlDoc == null)
                {
                    msLastError += "\r\n" + string.Format(Properties.Resources.ConfigFileFormatError, mConfigFilePath) + "\r\n" + XMLFile.LastError;
                    return false;
                }
            }
            catch (XmlException xe)
            {
                msLastError += "\r\n" + string.Format(Properties.Resources.ConfigFileFormatError, mConfigFilePath) + "\r\n" + xe.Message;
                return false;
            }

            XmlNode rootNode = xmlDoc.DocumentElement;
            if (rootNode == null)
            {
                msLastError += "\r\n" + Properties.Resources.ConfigFileNoRootNodeError;
                return false;
            }
            // The XPath starts with //, so it finds the first element with the section name
            // anywhere in the document, not only directly under the root; for example, both
            // <configuration><revservice> and <root><a><revservice> match.
            XmlNode sectionNode = rootNode.SelectSingleNode("//" + mSectionName);
            if (sectionNode == null)
            {
                msLastError += "\r\n" + string.Format(Properties.Resources.ConfigFileNoSectionNodeError, mSectionName);
                return false;
            }

            List<RevServiceJobConfig> revServiceJobs = new List<RevServiceJobConfig>();
            
            // Clearing here drops any messages added earlier, including one set by
            // SetConfigFileName, so from this point LastError and the return value reflect only
            // problems found in the section's entries.
            msLastError = "";

            // Only add elements that are direct children of the section and carry both key and
            // value attributes are read; an add element missing either attribute is skipped
            // silently.
            XmlNodeList addList = sectionNode.SelectNodes("add[@key and @value]");
            foreach (XmlNode addNode in addList)
            {
                string paramName = "";
                string paramValue = "";
                RevServiceJobConfig jobConfig = null;
                paramName = XMLFile.SafeGetAttribute(addNode, "key");
                if (paramName.Length > 0)
                {
                    paramValue = XMLFile.SafeGetAttribute(addNode, "value");
                    // The job key is matched exactly, case and spaces included, while other keys
                    // are lowercased and trimmed before storing; each job entry's value is the
                    // path of a separate job file.
                    if (paramName.CompareTo(RevServiceJobConfig.ElementName) == 0)
                    {
                        jobConfig = new RevServiceJobConfig(paramValue);
                        try
                        {
                            // A job that fails to initialize or throws is left out and its path is
                            // recorded in LastError, but the loop continues so the other jobs
                            // still load; any such failure makes the method return false.
                            if (jobConfig.Initialize())
                            {
                                revServiceJobs.Add(jobConfig);
                            }
                            else
                            {
                                msLastError += "\r\n" + string.Format(Properties.Resources.ConfigServiceJobFileFormatError, paramValue);
                            }
                        }
                        catch (Exception e)
                        {
                            msLastError += "\r\n" + string.Format(Properties.Resources.ConfigServiceJobFileFormatError, paramValue) + " " + e.Message;
                        }
                    }
                    else
                    {
                        // For duplicate keys the first occurrence wins and later ones are ignored
                        // without a warning; for example, key="ServerPulseRate" value="3000"
                        // followed by key="serverpulserate" value="500" leaves "3000" under
                        // serverpulserate.
                        if (!mDictSettings.ContainsKey(paramName.ToLower().Trim()))
                        {
                            // call down to base class
                            mDictSettings.Add(paramName.ToLower().Trim(), paramValue);
                        }
                    }
                }
                else
                {
                    // An empty key only adds a warning, but because success means empty LastError,
                    // it still makes the method return false even if every other entry read
                    // correctly.
                    msLastError += "\r\n" + Properties.Resources.ConfigFileNoKeyValueWarning;
                }
            }
            // put jobs list into the settings under the job element name
            mDictSettings.Add(RevServiceJobConfig.ElementName, revServiceJobs);

            // True only when nothing was appended since the reset above.
            return (string.IsNullOrEmpty(msLastError));
        }

        protected override bool SetConfigFileName()
        {
            // A path that is already set, for example by an earlier call, is kept, and the
            // application config is not consulted again.
            if (mConfigFilePath.Length > 0)
            {
                return true;
            }

            try
            {
                // The path comes from appSettings under the key held in mAppConfigTag; a missing
                // key yields null, which is recorded in LastError and turned into an empty string.
                mConfigFilePath = System.Configuration.ConfigurationManager.AppSettings[mAppConfigTag];
                if (mConfigFilePath == null)
                {
                    msLastError = "Please verify application config file exists.";
                    mConfigFilePath = "";
                }
            }
            catch (System.Configuration.ConfigurationErrorsException cee)
            {
                msLastError = "Exception accessing config file: " + cee.Message;
                mConfigFilePath = "";
            }
            catch (Exception se)
            {
                // Any other exception goes to the debug output and the application event log
                // rather than to LastError.
                System.Diagnostics.Debug.WriteLine(se.StackTrace);
                EventLogger.WriteApplicationEntry(se.ToString(), EventLogEntryType.Error);
                if (mConfigFilePath == null)
                {
                    mConfigFilePath = "";
                }
            }
            if (mConfigFilePath.Length == 0)
            {
                // With no configured path, the first default name is used; because it is
                // non-empty, every path through this method that does not throw returns true.
                mConfigFilePath = DefaultConfigFileNames[0];
            }
            return mConfigFilePath.Length > 0;
        }

        /// <summary>
        /// Produces only the section fragment, not a whole document: an opening tag, one add
        /// element per stored setting, and a closing tag, each on its own CRLF-terminated line, in
        /// the dictionary's enumeration order.
        /// </summary>
        public override string WriteConfigString()
        {
            // check if we have been initialized 
            if (!mbHasBeenInitialized)
            {
                // not inited so nothing to write out
                return "";
            }

            // if we have just created the configuration 
            // we will not be saving some parameters
            StringBuilder sb = new StringBuilder();
            sb.Append(" <" + this.mSectionName + ">\r\n");
            // Each ordinary setting is written as an add entry whose value is XML-escaped, so a
            // value containing a quote, "<" or "&" can be read back.
            foreach (string settingName in mDictSettings.Keys)
            {
                // Skipped keys are left out of the output only; they stay in the dictionary and
                // keep their values for the running process.
                if (Array.IndexOf(mNoWriteEntryParams, settingName) >= 0)
                {
                    continue;
                }
                if (settingName.CompareTo(RevServiceJobConfig.ElementName) == 0)
                {
                    // Each job becomes one add entry holding its file path; this method does not
                    // write the job file's own contents.
                    List<RevServiceJobConfig> revServiceJobs = (List<RevServiceJobConfig>)(this.mDictSettings[settingName]);
                    foreach (RevServiceJobConfig revServiceJobConfig in revServiceJobs)
                    {
                        // write only the job file path - the job file itself stays unchanged
                        sb.Append(string.Format("  <add key=\"{0}\" value=\"{1}\" />\r\n", settingName, System.Security.SecurityElement.Escape(revServiceJobConfig.ConfigFilePath)));
                    }
                }
                else
                {
                    // The cast assumes every other value is a string, which holds for values added
                    // by ReadConfigString; a non-string value stored under another key would throw
                    // InvalidCastException here.
                    sb.Append(string.Format("  <add key=\"{0}\" value=\"{1}\" />\r\n", settingName, System.Security.SecurityElement.Escape((string)(this.mDictSettings[settingName]))));
                }
            }

            sb.Append(" </" + mSectionName + ">\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// Lists settings for display with the first letter of each key capitalised, so
        /// serverpulserate with value 2000 gives " Serverpulserate:\t\t2000"; each job is printed
        /// with a running index followed by its own three-space-indented ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (string settingName in mDictSettings.Keys)
            {
                if (settingName.CompareTo(RevServiceJobConfig.ElementName) == 0)
                {
                    List<RevServiceJobConfig> lstRevJobs = (List<RevServiceJobConfig>)(mDictSettings[settingName]);
                    sb.Append(" RevServiceJobs\r\n");
                    int iCnter = 0;
                    foreach (RevServiceJobConfig revJobConfig in lstRevJobs)
                    {
                        sb.Append(" RevJob[" + iCnter++ + "]:\r\n");
                        sb.Append(revJobConfig.ToString("   ") + "\r\n");
                    }
                }
                else
                {
                    sb.Append(" " + settingName.Substring(0, 1).ToUpper() + settingName.Substring(1) + ":\t\t" + (string)(this.mDictSettings[settingName]) + "\r\n");
                }
            }
            return sb.ToString();
        }
        #region IDispose
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// reseting unmanaged resources.
        /// Release references.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            // Only the first call does work: with bDisposing true, each job config is disposed
            // before the list and dictionary are cleared and dropped, while the base Dispose runs
            // on every call.
            if (!(mbIsDisposed))
            {
                // get rid of managed resources
                if (bDisposing)
                {
                    // Dispose static meta properties
                    if (mDictSettings != null)
                    {
                        // dispose items we added
                        if (mDictSettings.ContainsKey(RevServiceJobConfig.ElementName))
                        {
                            List<RevServiceJobConfig> lstJobConfigs = this.RevServiceJobs;
                            foreach (RevServiceJobConfig bjConfig in lstJobConfigs)
                            {
                                bjConfig.Dispose();
                            }
                            lstJobConfigs.Clear();
                            lstJobConfigs = null;
                        }
                        mDictSettings.Clear();
                        mDictSettings = null;
                    }

                }
            }
            base.Dispose(bDisposing);
            mbIsDisposed = true;
        }

        #endregion
    }

    /// <summary>
    /// Holds debug switches from the revservicedebug section; it adds no reading logic of its own,
    /// so loading is left to the base class, and unset numeric values fall back to fixed defaults.
    /// </summary>
    public class RevServiceDebugConfig : BaseConfigFile
    {
        public RevServiceDebugConfig()
            : base(msDefaultSection)
        {
            mDictSettings = new Dictionary<string, object>();
        }
        private static readonly string msDefaultSection = "revservicedebug";
        public static readonly string ServiceSection = "revservicedebug";
        private static readonly string[] DefaultConfigFileNames = { "revservice.debugconfig.xml" };

        public bool DisableTimer
        {
            get { return GetBoolProperty("disabletimer"); }
            // Bool values are passed straight to a SetProperty overload rather than first being
            // turned into Boolean.TrueString or FalseString, as RevServiceConfig does.
            set { SetProperty("disabletimer", value); }
        }
        public bool DisableFileMonitor
        {
            get { return GetBoolProperty("disablefilemonitor"); }
            set { SetProperty("disablefilemonitor", value); }
        }
        public bool DoRunBatchJob
        {
            get { return GetBoolProperty("dorunbatchjob"); }
            set { SetProperty("dorunbatchjob", value); }
        }

        /// <summary>
        /// Defaults to 5000 here, not the 2000 used by RevServiceConfig; a non-numeric stored value
        /// makes the getter throw.
        /// </summary>
        public int ServerPulseRate
        {
            get
            {
                if (HasProperty("serverpulserate"))
                    return Int32.Parse(GetProperty("serverpulserate"));
                else
                    return 5000;
            }
            set { SetProperty("serverpulserate", value.ToString()); }
        }

        /// <summary>
        /// Defaults to 20000 when unset; like the other numeric getters, it throws if the stored
        /// text is not a valid Int32.
        /// </summary>
        public int ThreadSleepTime
        {
            get
            {
                if (HasProperty("threadsleeptime"))
                    return Int32.Parse(GetProperty("threadsleeptime"));
                else
                    return 20000;
            }
            set { SetProperty("threadsleeptime", value.ToString()); }
        }

        /// <summary>
        /// Defaults to true when the key is absent, so pulse logging is off unless the file sets
        /// this key to false.
        /// </summary>
        public bool NoLogServerPulse
        {
            get
            {
                if (!(HasProperty("nologserverpulse")))
                    return true;
                else
                    return GetBoolProperty("nologserverpulse");
            }
            set { SetProperty("nologserverpulse", value); }
        }

        public bool ShowTimerMessages
        {
            get { return GetBoolProperty("showtimermessages"); }
            set { SetProperty("showtimermessages", value); }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// reseting unmanaged resources.
        /// Release references.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            // Adds nothing to disposal and does not set mbIsDisposed itself; all cleanup is left
            // to the base class.
            if (!(mbIsDisposed))
            {
            }
            base.Dispose(bDisposing);
        }
    }

    /// <summary>
    /// Settings of one service job, read from its own file: the file path is given to the
    /// constructor, plain keys become strings, and each batchjobfile entry becomes a
    /// BatchJobConfigEntry in a list kept in the dictionary under that key.
    /// </summary>
    public class RevServiceJobConfig : BaseConfigFile
    {

        #region Constructors
        public RevServiceJobConfig()
            : base(mJobElementName)
        {
            mDictSettings = new Dictionary<string, object>();

            List<BatchJobConfigEntry> lstBatchJobConfigs = new List<BatchJobConfigEntry>();
            mDictSettings.Add(mBatchJobFileElement, lstBatchJobConfigs);
        }
        /// <summary>
        /// Sets the job file path before Initialize runs; the constructor itself does not read the
        /// file.
        /// </summary>
        public RevServiceJobConfig(string fileName)
            : this()
        {
            mConfigFilePath = fileName;
        }
        #endregion


        private static readonly string mJobElementName = "revservicejob";
        private static readonly string mBatchJobFileElement = "batchjobfile";

        #region Properties =======================================================
        public static string ElementName
        { get { return mJobElementName; } }

        public static string BatchJobElementName
        { get { return mBatchJobFileElement; } }

        public string StartTime
        {
            get { return GetProperty("starttime"); }
            set { SetProperty("starttime", value); }
        }

        public string Interval
        {
            get { return GetProperty("interval"); }
            set { SetProperty("interval", value); }
        }


        public bool CheckChangedOnly
        {
            get { return GetBoolProperty("checkchangedonly"); }
            set
            {
                if (value)
                    SetProperty("checkchangedonly", Boolean.TrueString);
                else
                    SetProperty("checkchangedonly", Boolean.FalseString);
            }
        }

        public bool RunDefaultChecksFromSession
        {
            get { return GetBoolProperty("rundefaultchecksfromsession"); }
            set
            {
                if (value)
                    SetProperty("rundefaultchecksfromsession", Boolean.TrueString);
                else
                    SetProperty("rundefaultchecksfromsession", Boolean.FalseString);
            }
        }

        public string Workspace
        {
            get { return GetProperty("workspace"); }
            set { SetProperty("workspace", value); }
        }

        public string Session
        {
            get { return GetProperty("session"); }
            set { SetProperty("session", value); }
        }

        public string SessionVersion
        {
            get { return GetProperty("sessionversion"); }
            set { SetProperty("sessionversion", value); }
        }

        /// <summary>
        /// The getter creates an empty list on demand; the setter swaps in the caller's list
        /// instance, and ReadConfigInner and WriteConfigString then work on that instance.
        /// </summary>
        public List<BatchJobConfigEntry> BatchJobFiles
        {
            get
            {
                if (!mDictSettings.ContainsKey(mBatchJobFileElement))
                {
                    mDictSettings.Add(mBatchJobFileElement, new List<BatchJobConfigEntry>());
                }
                return (List<BatchJobConfigEntry>)(mDictSettings[mBatchJobFileElement]);
            }
            set
            {
                if (!mDictSettings.ContainsKey(mBatchJobFileElement))
                {
                    mDictSettings.Add(mBatchJobFileElement, null);
                }
                mDictSettings[mBatchJobFileElement] = value;
            }
        }

        public string SessionID
        {
            get { return GetProperty("sessionid"); }
            set { SetProperty("sessionid", value); }
        }

        #endregion //Properties
        #region public methods

        public override bool Initialize()
        {
            // Resets flags and rebuilds the dictionary with an empty batch list before the base
            // Initialize runs, so a repeated call does not append to entries from an earlier read.
            mbHasBeenInitialized = false;
            mbPropertiesChanged = false;
            // clear old parameters if we are calling after first read
            if (mDictSettings != null)
            {
                mDictSettings.Clear();
            }
            mDictSettings = null;
            mDictSettings = new Dictionary<string, object>();
            List<BatchJobConfigEntry> lstJobs = new List<BatchJobConfigEntry>();
            mDictSettings.Add(mBatchJobFileElement, lstJobs);

            // now call base to read config file
            return base.Initialize();
        }

        /// <summary>
        /// Fills the dictionary from the add children of the job section: batchjobfile entries are
        /// built from the whole add node, so attributes besides key and value can reach
        /// GetBatchJobConfigEntry, while other keys are lowercased, trimmed and kept on a
        /// first-wins basis.
        /// </summary>
        private bool ReadConfigInner(XmlNode rootJobNode)
        {
            XmlNodeList addList = rootJobNode.SelectNodes("add[@key and @value]");
            // The local refers to the same list instance held in the dictionary, so each Add goes
            // straight into the settings.
            List<BatchJobConfigEntry> batchJobFiles = this.BatchJobFiles;
            foreach (XmlNode addNode in addList)
            {
                string key = XMLFile.SafeGetAttribute(addNode, "key");
                string value = "";
                if (key.Length > 0)
                {
                    // read new REVJob or call down to base class
                    value = XMLFile.SafeGetAttribute(addNode, "value");
                    // The batchjobfile key is matched exactly, and repeats are allowed: each one
                    // is appended in file order, so one job can list several batch files.
                    if (key.CompareTo(mBatchJobFileElement) == 0)
                    {
                        BatchJobConfigEntry paramConfig = BatchJobConfigEntry.GetBatchJobConfigEntry(addNode);
                        batchJobFiles.Add(paramConfig);
                    }
                    else
                    {
                        // call down to base class
                        if (!mDictSettings.ContainsKey(key.ToLower().Trim()))
                        {
                            mDictSettings.Add(key.ToLower().Trim(), value);
                        }
                    }
                }
                else
                {
                    // An empty key is only logged as a warning and does not make the read fail,
                    // unlike in RevServiceConfig.
                    ServerLogging.Log(Properties.Resources.ConfigFileNoKeyValueWarning, LoggerSeverityLevel.Warning);
                }
            }
            // Reading BatchJobFiles above guarantees the batch list entry, so the count is at
            // least one and this returns true whenever the method is reached.
            return (mDictSettings.Count > 0);
        }

        // read the configFileContent as xml to properties
        protected override bool ReadConfigString(string configFileContent)
        {

            // Failures here go to ServerLogging rather than to an error string, so a caller of
            // Initialize sees only false; the checks follow RevServiceConfig: parse, root element,
            // then the first element named after the section anywhere in the document.
            XmlDocument xmlDoc = null;
            try
            {
                xmlDoc = XMLFile.ReadXMLContent(configFileContent);
                if (xmlDoc == null)
                {
                    ServerLogging.Log(string.Format(Properties.Resources.ConfigFileFormatError, mConfigFilePath));
                    return false;
                }
            }
            catch (XmlException xe)
            {
                ServerLogging.Log(string.Format(Properties.Resources.ConfigFileFormatError, mConfigFilePath), xe,
                    LoggerSeverityLevel.Error);
                PLTSLogger.Trace(xe);
                return false;
            }

            XmlNode rootNode = xmlDoc.DocumentElement;
            if (rootNode == null)
            {
                ServerLogging.Log(Properties.Resources.ConfigFileNoRootNodeError, LoggerSeverityLevel.Error);
                return false;
            }
            XmlNode sectionNode = rootNode.SelectSingleNode("//" + mSectionName);
            if (sectionNode == null)
            {
                ServerLogging.Log(string.Format(Properties.Resources.ConfigFileNoSectionNodeError, mSectionName), LoggerSeverityLevel.Error);
                return false;
            }
            return ReadConfigInner(sectionNode);
        }


        /// <summary>
        /// Writes the job section fragment; batch entries are rendered by their own ToXML and
        /// indented by two spaces, and plain settings are escaped the same way as in
        /// RevServiceConfig.
        /// </summary>
        public override string WriteConfigString()
        {
            // check if we have been initialized 
            if (!mbHasBeenInitialized)
            {
                // not inited so nothing to write out
                return "";
            }

            // if we have just created the configuration 
            // we will not be saving some parameters
            StringBuilder sb = new StringBuilder();
            sb.Append(" <" + mSectionName + ">\r\n");
            foreach (string settingName in mDictSettings.Keys)
            {
                if (settingName.CompareTo(mBatchJobFileElement) == 0)
                {
                    List<BatchJobConfigEntry> lstBatchJobConfigs = (List<BatchJobConfigEntry>)(mDictSettings[settingName]);
                    foreach (BatchJobConfigEntry batchJobConfigEntry in lstBatchJobConfigs)
                    {
                        sb.Append("  " + batchJobConfigEntry.ToXML());
                    }
                }
                else
                {
                    // As in RevServiceConfig, every value other than the batch list must be a
                    // string, or the cast throws.
                    sb.Append(string.Format("  <add key=\"{0}\" value=\"{1}\" />\r\n", settingName, System.Security.SecurityElement.Escape((string)(mDictSettings[settingName]))));
                }
            }
            // The closing tag uses mJobElementName while the opening tag uses mSectionName, so
            // both must name the same element for the fragment to be well formed.
            sb.Append(" </" + mJobElementName + ">\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// A null spacer is treated as empty; only the header line is left unindented, and each
        /// batch entry shows just its BatchJobFile value after a running index, as in "
        /// BatchJob[0]:\t\t" followed by the path.
        /// </summary>
        public string ToString(string spacer)
        {
            if (spacer == null)
            {
                spacer = "";
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(" RevServiceJob\r\n");
            foreach (string settingName in mDictSettings.Keys)
            {
                if (settingName.CompareTo(mBatchJobFileElement) == 0)
                {
                    List<BatchJobConfigEntry> lstBatchJobConfigs = (List<BatchJobConfigEntry>)(mDictSettings[settingName]);
                    int iCnter = 0;
                    foreach (BatchJobConfigEntry batchJobConfigEntry in lstBatchJobConfigs)
                    {
                        sb.Append(spacer + " BatchJob[" + iCnter++ + "]:\t\t" + batchJobConfigEntry.BatchJobFile + "\r\n");
                    }
                }
                else
                {
                    sb.Append(spacer + " " + settingName.Substring(0, 1).ToUpper() + settingName.Substring(1) + ":\t\t" + (string)(mDictSettings[settingName]) + "\r\n");
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Uses a three-space indent, the same one RevServiceConfig.ToString passes for each job.
        /// </summary>
        public override string ToString()
        {
            return ToString("   ");
        }


        #endregion //public methods
        #region IDispose
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// reseting unmanaged resources.
        /// Release references.
        /// </summary>
        protected override void Dispose(bool bDisposing)
        {
            // Empties the batch list when disposing managed resources, then hands over to the base
            // Dispose, which runs on every call.
            if (!(mbIsDisposed))
            {
                // get rid of managed resources
                if (bDisposing)
                {
                    List<BatchJobConfigEntry> lstBatchJobConfigs = this.BatchJobFiles;
                    if (lstBatchJobConfigs != null)
                    {
                        lstBatchJobConfigs.Clear();
                    }
                }
            }
            base.Dispose(bDisposing);
        }
        #endregion

        /// <summary>
        /// Linear scan using BatchJobConfigEntry.Equals that stops at the first match, so whether
        /// two separately read entries count as equal depends on that type's Equals.
        /// </summary>
        public bool ContainsBatchJobEntry(BatchJobConfigEntry BatchJobEntry)
        {
            List<BatchJobConfigEntry> lstBatchJobConfigs = this.BatchJobFiles;
            foreach (BatchJobConfigEntry batchJobConfigEntry in lstBatchJobConfigs)
            {
                if (batchJobConfigEntry.Equals(BatchJobEntry))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Helpers that look for batch entries of the product library type whose PLBatchJobConfigEntry
    /// reports HasProductClass; a job with at least one such entry counts as unsupported.
    /// </summary>
    static public class Utilities
    {
        /// <summary>
        /// Returns false for a null config or an empty job list; otherwise it scans every batch
        /// entry of every job without stopping at the first hit.
        /// </summary>
        static public bool HasUnsupportedJobs(RevServiceConfig serviceConfig)
        {
            if (serviceConfig == null)
            {
                return false;
            }

            bool unsupported = false;
            if (serviceConfig.RevServiceJobs != null && 0 < serviceConfig.RevServiceJobs.Count)
            {
                foreach (RevServiceJobConfig job in serviceConfig.RevServiceJobs)
                {
                    foreach (var jcfg in job.BatchJobFiles)
                    {
                        // The as cast relies on entries of the product library type being
                        // PLBatchJobConfigEntry instances.
                        if (jcfg.ConfigEntryType == revserviceBatchjobConfigEntry.revserviceBCEProductLibrary && (jcfg as PLBatchJobConfigEntry).HasProductClass)
                            unsupported = true;
                    }
                }
            }
            return unsupported;
        }

        /// <summary>
        /// Edits the config's own job list in place, so later reads of RevServiceJobs and
        /// WriteConfigString no longer see the removed jobs.
        /// </summary>
        static public void RemoveUnsupportedJobs(RevServiceConfig serviceConfig)
        {
            if (serviceConfig == null)
            {
                return;
            }

            if (serviceConfig.RevServiceJobs != null && 0 < serviceConfig.RevServiceJobs.Count)
            {
                // cannot iterate through the collection and then
                // remove from the collection at the same time
                // create list, then remove that list from the
                // collection
                List<RevServiceJobConfig> removeList = new List<RevServiceJobConfig>();

                // first, traverse the collection looking for jobs to remove
                foreach (RevServiceJobConfig job in serviceConfig.RevServiceJobs)
                {
                    foreach (var jcfg in job.BatchJobFiles)
                    {
                        // A job with two matching batch entries is added to removeList twice; the
                        // second Remove finds nothing and returns false, so the job is still
                        // removed exactly once.
                        if (jcfg.ConfigEntryType == revserviceBatchjobConfigEntry.revserviceBCEProductLibrary && (jcfg as PLBatchJobConfigEntry).HasProductClass)
                            removeList.Add(job);
                    }
                }

                // then, remove the jobs found to be removed
                foreach (RevServiceJobConfig jobToRemove in removeList)
                {
                    serviceConfig.RevServiceJobs.Remove(jobToRemove);
                }
            }
        }
    }


}
