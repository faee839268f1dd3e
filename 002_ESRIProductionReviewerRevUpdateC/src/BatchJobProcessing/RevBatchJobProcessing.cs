using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using ESRI.Production.Core;
using ESRI.Production.Reviewer.Engine;
using ESRI.Production.Reviewer.RevUpdateCore.Workspace;
using UpdateResources = ESRI.Production.Reviewer.BatchJobUpdaterLibrary.UpdateResources;

namespace ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing
{
    /// <summary>
    /// Collects batch job files, records every workspace they reference, then rewrites those
    /// references with replacement XML and optionally converts the jobs to the current format.
    /// Results and errors accumulate in the dictionaries and lists exposed below until disposal.
    /// </summary>
    public class RevBatchJobProcessing : DisposableObject
    {
        /// <summary>
        /// Appended to the file name without its extension when a converted job is written beside
        /// the source instead of over it.
        /// </summary>
        private const string _versionSuffix = "_10.rbj";

        public delegate void RevBatchJobProcessingHandler(object sender, RevBatchJobProcessingEventArgs e);

        public event RevBatchJobProcessingHandler RevBatchJobProcessingEvent;

        /// <summary>
        /// Keyed by workspace lookup key, so each distinct workspace appears once however many jobs
        /// reference it.
        /// </summary>
        private Dictionary<string, GDBWorkspaceInfo> mdictWorksUpdate;
        /// <summary>
        /// Keyed by the numeric workspace id assigned while reading jobs for conversion.
        /// </summary>
        private Dictionary<int, GDBWorkspaceInfo> mdictWorksConversion;
        
        private Dictionary<string, RevBatchJobItem> mdictBatchJobs;
        private Dictionary<string, List<string>> mdictBatchJobLoadErrors;
        private Dictionary<string, List<string>> mdictDepCheckSaveWarnings;

        private List<string> mlst93BatchJobs;
        private List<string> mlstNoneFoundBatchJobs;
        private List<string> mlstErrorBatchJobs;
        private List<string> mlstBadWksBatchJobs;

        /// <summary>
        /// When false, ReadBatchFileForFixing registers workspaces without validating them.
        /// </summary>
        private bool mValidateWks;

        public RevBatchJobProcessing(bool validate)
        {
            mdictWorksUpdate = new Dictionary<string, GDBWorkspaceInfo>();
            mdictWorksConversion = new Dictionary<int, GDBWorkspaceInfo>();
            mdictBatchJobs = new Dictionary<string, RevBatchJobItem>();
            mdictBatchJobLoadErrors = new Dictionary<string, List<string>>();
            mdictDepCheckSaveWarnings = new Dictionary<string, List<string>>();
            mlstNoneFoundBatchJobs = new List<string>();
            mlstErrorBatchJobs = new List<string>();
            mlst93BatchJobs = new List<string>();
            mlstBadWksBatchJobs = new List<string>();
            mValidateWks = validate;
        }
        public Dictionary<string, GDBWorkspaceInfo> WorksUpdateInfo
        {
            get { return mdictWorksUpdate; }
        }
        public Dictionary<int, GDBWorkspaceInfo> WorksConversionInfo
        {
            get { return mdictWorksConversion; }
        }

        public Dictionary<string, RevBatchJobItem> BatchJobItems
        {
            get { return mdictBatchJobs; }
        }
        public Dictionary<string, List<string>> BatchJobLoadErrors
        {
            get { return mdictBatchJobLoadErrors; }
        }
        public Dictionary<string, List<string>> DepCheckSaveWarnings
        {
            get { return mdictDepCheckSaveWarnings; }
        }
        public List<string> BatchJobsNoWorkspace
        {
            get { return mlstNoneFoundBatchJobs; }
        }
        public List<string> BatchJobsWksErrors
        {
            get { return mlstErrorBatchJobs; }
        }
        public List<string> BatchJobs93
        {
            get { return mlst93BatchJobs; }
        }
        public List<string> BatchJobsBadWks
        {
            get { return mlstBadWksBatchJobs; }
        }
        public Dictionary<int, GDBWorkspaceInfo> ConversionWorkspaces
        {
            get { return mdictWorksConversion; }
        }
        public string LoadStats
        {
            get
            {
                string strtext = "";
                // Only jobs that could not be loaded count as skipped. For example, 2 with no
                // workspace, 1 with errors and 7 loaded give a total of 10 and 3 skipped.
                int iCount = mlstNoneFoundBatchJobs.Count + mlstErrorBatchJobs.Count;
                int iTotal = iCount + mdictBatchJobs.Count;

                strtext = string.Format(UpdateResources.Resources.LoadResultsSummaryMsg,iTotal.ToString());
                string strtext1 = "";
                if (iCount > 0)
                {
                    strtext1 = "\r\n" + string.Format(UpdateResources.Resources.LoadUpdateResultsMsg, iTotal, iCount, mlstNoneFoundBatchJobs.Count, mlstErrorBatchJobs.Count);
                    strtext += "\r\n" + strtext1;
                }
                return strtext;
            }
        }

        public string LoadConvStats
        {
            get
            {
                string strtext = "";
                string strtext1 = "";
                // Jobs already in the current format and jobs with an invalid workspace also count
                // as skipped here. For example, 1 + 1 + 2 + 0 skipped plus 6 loaded give a total
                // of 10 and 4 skipped.
                int iCount = mlstNoneFoundBatchJobs.Count + mlstErrorBatchJobs.Count + mlst93BatchJobs.Count + mlstBadWksBatchJobs.Count;
                int iTotal = iCount - mlstBadWksBatchJobs.Count + mdictBatchJobs.Count;

                strtext = string.Format(UpdateResources.Resources.LoadResultsSummaryMsg, iTotal.ToString());

                if (iCount > 0)
                {
                    strtext1 = string.Format("\r\n" + UpdateResources.Resources.LoadConversionResultsSkippedMsg, iTotal, iCount);
                    if (mlst93BatchJobs.Count > 0)
                    {
                        strtext1 = string.Format("{0}\r\n{1}", strtext1, string.Format(UpdateResources.Resources.LoadConversionResultsWrongJobMsg, mlst93BatchJobs.Count));
                    }
                    if (mlstNoneFoundBatchJobs.Count > 0)
                    {
                        strtext1 = string.Format("{0}\r\n{1}", strtext1, string.Format(UpdateResources.Resources.LoadConversionResultsNoWksMsg, mlstNoneFoundBatchJobs.Count));
                    }
                    if (mlstErrorBatchJobs.Count > 0)
                    {
                        strtext1 = string.Format("{0}\r\n{1}", strtext1, string.Format(UpdateResources.Resources.LoadConversionResultsErrorWksMsg, mlstErrorBatchJobs.Count));
                    }
                    strtext += "\r\n" + strtext1;
                }

                // Jobs with an invalid workspace are reported even when they are the only skipped
                // kind, so this line is outside the iCount block.
                if (mlstBadWksBatchJobs.Count > 0)
                {
                    strtext += string.Format("\r\n" + UpdateResources.Resources.LoadConversionInvalidWksMsg, mlstBadWksBatchJobs.Count);
                }
                return strtext;
            }
        }

        #region methods
        protected virtual void OnRevBatchJobProcessingEvent(string msg)
        {
            RevBatchJobProcessingEventArgs args = new RevBatchJobProcessingEventArgs(msg);

            // Raised only when something is subscribed, so progress messages are optional.
            if (RevBatchJobProcessingEvent != null)
            {
                RevBatchJobProcessingEvent(this, args);
            }
        }

        /// <summary>
        /// This is a linear search, because mdictWorksUpdate is keyed by lookup key rather than by
        /// id. Returns null when no entry has that id.
        /// </summary>
        public GDBWorkspaceInfo GetWorkspaceUpdateInfo(int wid)
        {
            GDBWorkspaceInfo gdbInfo = null;

            foreach (KeyValuePair<string, GDBWorkspaceInfo> kvp in mdictWorksUpdate)
            {
                if (kvp.Value.WorkspaceID == wid)
                {
                    gdbInfo = kvp.Value;
                    break;
                }
            }
            return gdbInfo;
        }

        public GDBWorkspaceInfo GetWorkspaceConversionInfo(int wid)
        {
            if (mdictWorksConversion.ContainsKey(wid))
                return mdictWorksConversion[wid];

            return null; 
        }

        public RevBatchJobItem GetBatchJobItem(string batchJob)
        {
            RevBatchJobItem rbji = null;

            if (mdictBatchJobs.ContainsKey(batchJob))
            {
                rbji = mdictBatchJobs[batchJob];
            }
            return rbji;
        }

        /// <summary>
        /// This is a linear search by id. Returns null when no loaded job has that id.
        /// </summary>
        public RevBatchJobItem GetBatchJobItem(int batchjobId)
        {
            RevBatchJobItem rbji = null;
            foreach (KeyValuePair<string, RevBatchJobItem> kvp in mdictBatchJobs)
            {
                RevBatchJobItem item = kvp.Value;
                if (item.BatchJobID == batchjobId)
                {
                    rbji = item;
                    break;
                }
            }
            return rbji;
        }

        /// <summary>
        /// Registers a job and all its workspace references for repair. A job whose workspace XML
        /// cannot be selected goes to the error list, and a job with no workspace references at all
        /// goes to the no-workspace list. Only the rest enter BatchJobItems.
        /// </summary>
        public void ReadBatchFileForFixing(string batchFile)
        {
            RevBatchJobWorkspaceXML rbjwxml = new RevBatchJobWorkspaceXML(batchFile);
            // The job id is the number of jobs loaded so far. Rejected jobs are never added, so
            // ids stay dense: 0, 1, 2 and so on.
            RevBatchJobItem rbji = new RevBatchJobItem(mdictBatchJobs.Count, batchFile);
            rbji.Is93 = rbjwxml.Is93;
            if (rbjwxml.IsCurrent) rbji.IsCurrent = true;
            XmlNodeList wsNodes = rbjwxml.SelectWorkspaces();
            if (wsNodes == null)
            {
                mlstErrorBatchJobs.Add(batchFile);
                return; //return here because you don't have valid workspaceXml!
            }

            int foundWorkSpaces = wsNodes.Count;

            GDBWorkspaceInfo gdbwi;
            foreach (XmlNode node in wsNodes)
            {
                // The new workspace gets the next sequential id. If its lookup key is already
                // known, this object and its id are discarded and the existing entry's id is used
                // instead.
                gdbwi = new GDBWorkspaceInfo(node.InnerXml, false, mdictWorksUpdate.Count, false);
                if (!mdictWorksUpdate.ContainsKey(gdbwi.LookupKey))
                {
                    // Validation runs once per distinct workspace, the first time its lookup key
                    // is seen.
                    if (mValidateWks == true)
                    {
                        OnRevBatchJobProcessingEvent(UpdateResources.Resources.ValidatingMsg + GDBWorkspaceInfo.GetDisplayName(node.InnerXml) + "...");
                        gdbwi.Validate();
                    }
                    gdbwi.AddBatchJob(batchFile);
                    mdictWorksUpdate.Add(gdbwi.LookupKey, gdbwi);
                    rbji.AddWorkspaceId(gdbwi.WorkspaceID);
                }
                else
                {
                    mdictWorksUpdate[gdbwi.LookupKey].AddBatchJob(batchFile);
                    rbji.AddWorkspaceId(mdictWorksUpdate[gdbwi.LookupKey].WorkspaceID);
                }
            }
            // When the relationship-check selection fails, the job is taken off the workspaces of
            // the first pass, which stay registered, and goes to the error list.
            wsNodes = null;
            wsNodes = rbjwxml.GetWorkspaceNodesForRelationShipCheck();
            if (wsNodes == null)
            {
                foreach (int wid in rbji.WorkspaceIDS)
                {
                    GetWorkspaceUpdateInfo(wid).BatchJobs.Remove(batchFile);
                }
                mlstErrorBatchJobs.Add(batchFile);
                return; //return here because you don't have valid workspaceXml!
            }
            foundWorkSpaces += wsNodes.Count;

            GDBWorkspaceInfo gdbwirel;
            foreach (XmlNode relNode in wsNodes)
            {
                // The true flag marks a workspace taken from relationship-check nodes. These are
                // registered but never validated.
                gdbwirel = new GDBWorkspaceInfo(relNode.InnerXml, false, mdictWorksUpdate.Count, true);
                if (!mdictWorksUpdate.ContainsKey(gdbwirel.LookupKey))
                {
                    gdbwirel.AddBatchJob(batchFile);
                    mdictWorksUpdate.Add(gdbwirel.LookupKey, gdbwirel);
                    rbji.AddWorkspaceId(gdbwirel.WorkspaceID);
                }
                else
                {
                    mdictWorksUpdate[gdbwirel.LookupKey].AddBatchJob(batchFile);
                    rbji.AddWorkspaceId(mdictWorksUpdate[gdbwirel.LookupKey].WorkspaceID);
                }
            }

            // Workspaces from both passes count, so a job is treated as empty only when neither
            // pass found any.
            if (foundWorkSpaces == 0)
            {
                mlstNoneFoundBatchJobs.Add(batchFile);
            }
            else
            {
                mdictBatchJobs.Add(batchFile, rbji);
            }
        }

        /// <summary>
        /// Registers an older-format job for repair and conversion. Every workspace reference is
        /// validated once per distinct lookup key, across all jobs read.
        /// </summary>
        public void Read92BatchFileForFixingAndConversion(string batchFile)
        {
            RevBatchJobWorkspaceXML rbjwxml = new RevBatchJobWorkspaceXML(batchFile);
            // Jobs already in the current format are skipped and reported as the wrong job type.
            if (rbjwxml.IsCurrent == true)
            {
                mlst93BatchJobs.Add(batchFile);
                return;
            }

            XmlNodeList wsNodes = rbjwxml.SelectWorkspaces();
            if (wsNodes == null)
            {
                mlstErrorBatchJobs.Add(batchFile);
                return; //return here because you don't have valid workspaceXml!
            }

            if (wsNodes.Count == 0)
            {
                mlstNoneFoundBatchJobs.Add(batchFile);
                return;
            }

            // The job is added before its workspaces are read, so it stays loaded even when some
            // of them fail validation.
            RevBatchJobItem rbji = new RevBatchJobItem(mdictBatchJobs.Count, batchFile);
            mdictBatchJobs.Add(batchFile, rbji);

            Dictionary<string, GDBWorkspaceInfo> dictWksPerBatchJob = new Dictionary<string, GDBWorkspaceInfo>();
            GDBWorkspaceInfo gdbInfo;

            foreach (XmlNode node in wsNodes)
            {
                //create a GDBWorkspaceInfo object
                gdbInfo = new GDBWorkspaceInfo(node.InnerXml, false, mdictWorksConversion.Count, false);
                gdbInfo.AddBatchJob(batchFile);
                // A workspace repeated within the same job is registered only once for that job.
                if (!dictWksPerBatchJob.ContainsKey(gdbInfo.LookupKey))
                {
                    if (!mdictWorksUpdate.ContainsKey(gdbInfo.LookupKey))
                    {
                        OnRevBatchJobProcessingEvent(UpdateResources.Resources.ValidatingMsg + GDBWorkspaceInfo.GetDisplayName(node.InnerXml) + "...");
                        // A job is listed as having a bad workspace at most once, however many of
                        // its workspaces fail.
                        if ((gdbInfo.Validate() != WorkspaceIsValid.ValidateOK) && (!mlstBadWksBatchJobs.Contains(batchFile)))
                        {
                            mlstBadWksBatchJobs.Add(batchFile);
                        }
                        mdictWorksUpdate.Add(gdbInfo.LookupKey, gdbInfo);
                    }
                    else
                    {
                        // A workspace already validated for an earlier job reuses that result
                        // instead of validating again.
                        gdbInfo.IsValid = (mdictWorksUpdate[gdbInfo.LookupKey].IsValid);
                    }
                    dictWksPerBatchJob.Add(gdbInfo.LookupKey, gdbInfo);
                    rbji.AddWorkspaceId(gdbInfo.WorkspaceID);
                    mdictWorksConversion.Add(gdbInfo.WorkspaceID, gdbInfo);
                }
            }
        }

        /// <summary>
        /// The first pass rewrites the workspace references of every job that has replacement XML.
        /// The optional second pass converts every loaded job and reports checks that are no longer
        /// supported. Errors are collected per job, never thrown.
        /// </summary>
        public void FixAndConvert92BatchJobs(bool doConversion) 
        {
            XmlDocument xmlDocument = null;
            // Load errors from earlier runs are dropped, so the dictionary holds only this run's
            // results.
            mdictBatchJobLoadErrors.Clear();
            

            foreach (KeyValuePair<string, RevBatchJobItem> kvp in mdictBatchJobs)
            {
                RevBatchJobItem rbji = kvp.Value;
                OnRevBatchJobProcessingEvent(UpdateResources.Resources.ConvertingMsg + rbji.BatchJobName + "...");

                //does this batch file need repairing
                bool doSave = false;
                // A job is rewritten only if at least one of its workspaces has replacement XML.
                // Otherwise the file is left untouched.
                foreach (int wid in rbji.WorkspaceIDS)
                {
                    // Every id in WorkspaceIDS is expected to come from
                    // Read92BatchFileForFixingAndConversion, so it has an entry in
                    // mdictWorksConversion.
                    GDBWorkspaceInfo gdbInfo = GetWorkspaceConversionInfo(wid);
                    if (gdbInfo.ReplacementXML.Length > 0)
                    {
                        doSave = true;
                        break;
                    }
                }

                if (doSave == true)
                {
                    RevBatchJobWorkspaceXML rbjwxml = new RevBatchJobWorkspaceXML(rbji.BatchJob);
                    //Load DOM
                    try
                    {
                        xmlDocument = XMLFile.ReadXMLFile(rbji.BatchJob);

                        XmlNamespaceManager xmlnsManager = rbjwxml.ConstructNamespaces(xmlDocument.NameTable);
                        XmlParserContext context = new XmlParserContext(xmlDocument.NameTable, xmlnsManager, null, XmlSpace.None);

                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.IgnoreWhitespace = true;
                        // Fragment conformance allows a single workspace element to be parsed
                        // without a document around it.
                        settings.ConformanceLevel = ConformanceLevel.Fragment;

                        //to cache our replacement xmlnode
                        Dictionary<string, XmlNode> dictXmlNodes = new Dictionary<string, XmlNode>();

                        // The replacement is looked up by the original node's lookup key in
                        // mdictWorksUpdate, not by conversion id.
                        foreach (XmlNode xmlNode in xmlDocument.DocumentElement.SelectNodes(rbjwxml.WorkspaceXPath, xmlnsManager))
                        {
                            //replace this node with our new xnlNode, then save!
                            if (!mdictWorksUpdate.ContainsKey(GDBWorkspaceInfo.GetLookupKey(xmlNode.InnerXml, false)))
                            {
                                // An unknown workspace aborts the whole job. The catch below
                                // records it, and the file is not written.
                                throw new System.ApplicationException(string.Format(UpdateResources.Resources.WorkspaceInfoNotFoundError, xmlNode.InnerXml));
                            }
                            GDBWorkspaceInfo gdbwi = mdictWorksUpdate[GDBWorkspaceInfo.GetLookupKey(xmlNode.InnerXml, false)];
                            if (gdbwi.ReplacementXML.Length != 0)
                            {
                                XmlNode newNode = null;
                                // Each distinct replacement is parsed only once per job and then
                                // reused.
                                if (dictXmlNodes.ContainsKey(GDBWorkspaceInfo.GetLookupKey(gdbwi.ReplacementXML, false)))
                                {
                                    newNode = dictXmlNodes[GDBWorkspaceInfo.GetLookupKey(gdbwi.ReplacementXML, false)];
                                }
                                else
                                {
                                    // The replacement XML is inner content, so it is wrapped in
                                    // the workspace element. The parser context supplies the
                                    // document's namespaces, so prefixes in the fragment resolve.
                                    string str = rbjwxml.WorkspaceElementBegin + "\r\n" + gdbwi.ReplacementXML + rbjwxml.WorkspaceElementEnd;
                                    using (StringReader sr = new StringReader(str))
                                    {
                                        using (XmlReader reader = XmlReader.Create(sr, settings, context))
                                        {
                                            newNode = xmlDocument.ReadNode(reader);
                                            dictXmlNodes.Add(GDBWorkspaceInfo.GetLookupKey(gdbwi.ReplacementXML, false), newNode);
                                        }
                                    }
                                }
                                // A node can have only one parent, so each occurrence receives its
                                // own clone of the cached node.
                                xmlNode.ParentNode.ReplaceChild(newNode.Clone(), xmlNode);
                            }
                        }

                        dictXmlNodes.Clear();
                        dictXmlNodes = null;

                        //Mark the batchjobitem as changed
                        rbji.WasFixed = true;

                        // WasFixed is already set at this point. It stays true even when writing
                        // the file fails.
                        if (!RevBatchJobWorkspaceXML.WriteBatchJobFile(rbji.BatchJob, xmlDocument.InnerXml))
                        {
                            AddConversionError(rbji.BatchJob, string.Format(UpdateResources.Resources.SavingBatchJobError, rbji.BatchJob) + RevBatchJobWorkspaceXML.LastError);
                        }
                    }
                    catch (Exception ex)
                    {
                        AddConversionError(rbji.BatchJob, string.Format(UpdateResources.Resources.ProcessingBatchJobError, rbji.BatchJob) + ex.Message);
                    }
                }
            } //batchfilelist foreach

            // Conversion runs for every loaded job, whether or not it was repaired or its repair
            // failed.
            if (doConversion == true)
            {
                foreach (KeyValuePair<string, RevBatchJobItem> kvp in mdictBatchJobs)
                {
                    RevBatchJobItem rbji = kvp.Value;
                    try
                    {
                        OnRevBatchJobProcessingEvent(string.Format(UpdateResources.Resources.ConvertBatchJobMsg, rbji.BatchJobName));
                        // With overWrite false, the converted job goes to a new file named with
                        // the _10.rbj suffix, and the source file is kept.
                        ConvertBatchJobToCurrentVersion(rbji.BatchJob, false);
                        // Unsupported checks are listed even when conversion succeeds, as a
                        // warning alongside any load errors.
                        List<string> unsupported = UnsupportedChecks(rbji);
                        string errString = "";
                        if (unsupported.Count > 0)
                        {
                            // The names are joined after the message. For example, the message
                            // followed by " Valid Vertex Count Check, Condition Table (CNT)
                            // Check".
                            errString = UpdateResources.Resources.DepChecksMigrationWarningMsg2;
                            string separator = " ";
                            foreach (string unsup in unsupported)
                            {
                                errString = errString + separator + unsup;
                                separator = ", ";
                            }
                            AddConversionError(rbji.BatchJob, errString);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unsupported checks are still read from the source file, so the warning
                        // appears even when conversion fails.
                        AddConversionError(rbji.BatchJob, string.Format(UpdateResources.Resources.OpenBatchJobExceptionMsg, ex.Message));
                        List<string> unsupported = UnsupportedChecks(rbji);
                        string errString = "";
                        if (unsupported.Count > 0)
                        {
                            errString = UpdateResources.Resources.DepChecksMigrationWarningMsg2;
                            string separator = " ";
                            foreach (string unsup in unsupported)
                            {
                                errString = errString + separator + unsup;
                                separator = ", ";
                            }
                            AddConversionError(rbji.BatchJob, errString);
                        }
                    }
                } //batchFileLoop
            } //doConversion == true
        }

        /// <summary>
        /// Rewrites workspace references in every job that has replacement XML. It then rebuilds
        /// mdictWorksUpdate so that it holds the new workspaces and the unchanged ones, with job
        /// ids pointing at the merged entries.
        /// </summary>
        public void FixBatchJobs()
        {
            XmlDocument xmlDocument = null;
            // From here on the error list holds error messages, not job paths, and load-time
            // entries are dropped.
            mlstErrorBatchJobs.Clear();

            //dictionary for collecting new GDBWorkspaceInfo from repaired batch jobs
            Dictionary<string, GDBWorkspaceInfo > dictNewWorkspaceInfos = new Dictionary<string, GDBWorkspaceInfo>();

            foreach (KeyValuePair<string, RevBatchJobItem> kvp in mdictBatchJobs)
            {
                RevBatchJobItem rbji = kvp.Value;
                OnRevBatchJobProcessingEvent(UpdateResources.Resources.ProcessingMsg + rbji.BatchJobName + "...");

                //does this batch file need repairing
                bool doSave = false;
                // Every id in WorkspaceIDS is expected to be present in mdictWorksUpdate.
                // GetWorkspaceUpdateInfo returns null otherwise.
                GDBWorkspaceInfo gdbInfo = null; 
                foreach (int wid in rbji.WorkspaceIDS)
                {
                    gdbInfo = GetWorkspaceUpdateInfo(wid);
                    if (gdbInfo.ReplacementXML.Length > 0)
                    {
                        doSave = true;
                        break;
                    }
                }

                if (doSave == true)
                {
                    RevBatchJobWorkspaceXML rbjwxml = new RevBatchJobWorkspaceXML(rbji.BatchJob);
                    //Load DOM
                    try
                    {
                        xmlDocument = rbjwxml.ReadBatchJob();

                        XmlNamespaceManager xmlnsManager = rbjwxml.ConstructNamespaces(xmlDocument.NameTable);
                        XmlParserContext context = new XmlParserContext(xmlDocument.NameTable, xmlnsManager, null, XmlSpace.None);

                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.IgnoreWhitespace = true;
                        settings.ConformanceLevel = ConformanceLevel.Fragment;

                        //to cache our replacement xmlnode
                        Dictionary<string, XmlNode> dictXmlNodes = new Dictionary<string, XmlNode>();

                        //next, all workspaces references
                        XmlNode newNode = null;
                        foreach (XmlNode xmlNode in xmlDocument.DocumentElement.SelectNodes(rbjwxml.WorkspaceXPath, xmlnsManager))
                        {
                            //replace this node with our new xnlNode, then save!
                            if (!mdictWorksUpdate.ContainsKey(GDBWorkspaceInfo.GetLookupKey(xmlNode.InnerXml, false)))
                            {
                                throw new System.ApplicationException(string.Format(UpdateResources.Resources.WorkspaceInfoNotFoundError, xmlNode.InnerXml));
                            }

                            GDBWorkspaceInfo gdbwi = mdictWorksUpdate[GDBWorkspaceInfo.GetLookupKey(xmlNode.InnerXml, false)];
                            if (gdbwi.ReplacementXML.Length != 0)
                            {
                                if (dictXmlNodes.ContainsKey(GDBWorkspaceInfo.GetLookupKey(gdbwi.ReplacementXML, false)))
                                {
                                    newNode = dictXmlNodes[GDBWorkspaceInfo.GetLookupKey(gdbwi.ReplacementXML, false)];
                                }
                                else
                                {
                                    string str = rbjwxml.WorkspaceElementBegin + "\r\n" + gdbwi.ReplacementXML + rbjwxml.WorkspaceElementEnd;
                                    using (StringReader sr = new StringReader(str))
                                    {
                                        using (XmlReader reader = XmlReader.Create(sr, settings, context))
                                        {
                                            newNode = xmlDocument.ReadNode(reader);
                                            dictXmlNodes.Add(GDBWorkspaceInfo.GetLookupKey(gdbwi.ReplacementXML, false), newNode);
                                        }
                                    }
                                }
                                xmlNode.ParentNode.ReplaceChild(newNode.Clone(), xmlNode);

                                //collect new GDBWorkspaceInfo
                                GDBWorkspaceInfo gdbInfo2 = null;
                                //step 1: find it if we already have it
                                if (!dictNewWorkspaceInfos.ContainsKey(GDBWorkspaceInfo.GetLookupKey(newNode.InnerXml, false)))
                                {
                                    // The new workspace keeps the id of the one it replaces. It is
                                    // marked valid without running validation.
                                    gdbInfo2 = new GDBWorkspaceInfo(newNode.InnerXml, false, gdbwi.WorkspaceID, false);
                                    gdbInfo2.IsValid = WorkspaceIsValid.ValidateOK;
                                    gdbInfo2.BatchJobs.AddRange(gdbwi.BatchJobs);
                                    dictNewWorkspaceInfos.Add(gdbInfo2.LookupKey, gdbInfo2);
                                }
                                else // already have a new GDBWorkspaceInfo
                                {
                                    // Two old workspaces with the same replacement merge into one
                                    // entry. The merged ids are swapped for this entry's id in
                                    // each job afterwards.
                                    gdbInfo2 = dictNewWorkspaceInfos[GDBWorkspaceInfo.GetLookupKey(newNode.InnerXml, false)];
                                    gdbInfo2.AddWorkspaceId(gdbwi.WorkspaceID);
                                    foreach (string sz in gdbwi.BatchJobs)
                                    {
                                        gdbInfo2.AddBatchJob(sz);
                                    }
                                }
                            }
                        }

                        dictXmlNodes.Clear();
                        dictXmlNodes = null;
                        
                        //next, checks, filters, filterparameters and relationshipclasses in checks
                        foreach (XmlNode xmlWksNode in xmlDocument.DocumentElement.SelectNodes(rbjwxml.GetWorkspaceXPathRelationShipCheck))
                        {
                            // Relationship-check workspaces use the true flag, so their lookup
                            // keys match those registered by the second pass of
                            // ReadBatchFileForFixing.
                            if (!mdictWorksUpdate.ContainsKey(GDBWorkspaceInfo.GetLookupKey(xmlWksNode.InnerXml, true)))
                            {
                                throw new System.ApplicationException(string.Format(UpdateResources.Resources.WorkspaceInfoNotFoundError, xmlWksNode.InnerXml));
                            }
                            GDBWorkspaceInfo gdbwi = mdictWorksUpdate[GDBWorkspaceInfo.GetLookupKey(xmlWksNode.InnerXml, true)];
                            if (gdbwi.ReplacementXML.Length != 0)
                            {
                                //need the orginal path as well
                                string origrelpath = RevBatchJobWorkspaceXML.GetRelationshipClassName(xmlWksNode.InnerXml);
                                string newrelpath = RevBatchJobWorkspaceXML.GetRelationshipClassName(gdbwi.ReplacementXML);

                                //set our new Path
                                xmlWksNode.InnerXml = gdbwi.ReplacementXML;

                                //now, update all checks referencing this workspace
                                string orignamevalue = "(" + origrelpath + ")";
                                // Checks cache the relationship class name in parentheses. For
                                // example, "(OldRel)" becomes "(NewRel)" wherever the whole cached
                                // text matches exactly.
                                string orignamexpath = string.Format("//RevCheckConfig//ResourceStringCache[. = '{0}']", orignamevalue);
                                foreach (XmlNode chkrelnode in xmlDocument.DocumentElement.SelectNodes(orignamexpath))
                                {
                                    chkrelnode.InnerXml = "(" + newrelpath + ")";
                                }

                                //collect new GDBWorkspaceInfo
                                GDBWorkspaceInfo gdbInfo2 = null;
                                //step 1: find it if we already have it
                                if (!dictNewWorkspaceInfos.ContainsKey(GDBWorkspaceInfo.GetLookupKey(xmlWksNode.InnerXml, true)))
                                {
                                    gdbInfo2 = new GDBWorkspaceInfo(xmlWksNode.InnerXml, false, gdbwi.WorkspaceID, true);
                                    gdbInfo2.IsValid = WorkspaceIsValid.ValidateOK;
                                    gdbInfo2.BatchJobs.AddRange(gdbwi.BatchJobs);
                                    dictNewWorkspaceInfos.Add(gdbInfo2.LookupKey, gdbInfo2);
                                }
                                else // already have a new GDBWorkspaceInfo
                                {
                                    gdbInfo2 = dictNewWorkspaceInfos[GDBWorkspaceInfo.GetLookupKey(xmlWksNode.InnerXml, true)];
                                    gdbInfo2.AddWorkspaceId(gdbwi.WorkspaceID);
                                    foreach (string sz in gdbwi.BatchJobs)
                                    {
                                        gdbInfo2.AddBatchJob(sz);
                                    }
                                }
                            }
                        }

                        //Save the changes
                        if (!RevBatchJobWorkspaceXML.WriteBatchJobFile(rbji.BatchJob, xmlDocument.InnerXml))
                        {
                            // A failed write leaves the file unchanged. The job's workspace ids
                            // are still remapped below.
                            mlstErrorBatchJobs.Add(string.Format(UpdateResources.Resources.SavingBatchJobError, rbji.BatchJob) + RevBatchJobWorkspaceXML.LastError);
                        }

                    }
                    catch (Exception ex)
                    {
                        mlstErrorBatchJobs.Add(string.Format(UpdateResources.Resources.ProcessingBatchJobError, rbji.BatchJob) + ex.Message);
                    }
                }
            } //batchfilelist foreach

            //NOW, fix the references to the new workspace infos
            if (dictNewWorkspaceInfos.Count > 0)
            {
                foreach (KeyValuePair<string, GDBWorkspaceInfo> kvp in dictNewWorkspaceInfos)
                {
                    GDBWorkspaceInfo gdbInfo = kvp.Value;
                    // Only entries that absorbed other workspace ids need their jobs remapped. An
                    // entry built from a single old workspace kept that id.
                    if (gdbInfo.WorkspaceIdsFromConversion.Count > 0)
                    {
                        foreach (string batchJob in gdbInfo.BatchJobs)
                        {
                            RevBatchJobItem rbji = GetBatchJobItem(batchJob);
                            foreach (int wid in gdbInfo.WorkspaceIdsFromConversion)
                            {
                                rbji.RemoveWorkspaceId(wid);
                            }
                            rbji.AddWorkspaceId(gdbInfo.WorkspaceID);
                        }
                    }
                }
            }

            //Take care of the workspaces that were not changed in fixbatchjobs
            foreach (KeyValuePair<string, GDBWorkspaceInfo> kvp in mdictWorksUpdate)
            {
                GDBWorkspaceInfo gdbInfo = kvp.Value;
                if (gdbInfo.ReplacementXML.Length == 0)
                {
                    GDBWorkspaceInfo gdbInfoClone = new GDBWorkspaceInfo(gdbInfo);
                    if (dictNewWorkspaceInfos.ContainsKey(gdbInfoClone.LookupKey))
                    {
                        foreach (string batchJob in gdbInfoClone.BatchJobs)
                        {
                            RevBatchJobItem rbji = GetBatchJobItem(batchJob);
                            rbji.RemoveWorkspaceId(gdbInfoClone.WorkspaceID);
                            rbji.AddWorkspaceId(dictNewWorkspaceInfos[gdbInfoClone.LookupKey].WorkspaceID);
                            dictNewWorkspaceInfos[gdbInfoClone.LookupKey].AddBatchJob(batchJob);
                        }
                    }
                    else
                    {
                        dictNewWorkspaceInfos.Add(gdbInfoClone.LookupKey, gdbInfoClone);
                    }
                }
            }

            //then rebuild the mdictWorksUpdate dictionary!
            mdictWorksUpdate.Clear();
            foreach (KeyValuePair<string, GDBWorkspaceInfo> kvp in dictNewWorkspaceInfos)
            {
                GDBWorkspaceInfo gdbInfo = kvp.Value;
                mdictWorksUpdate.Add(gdbInfo.LookupKey, gdbInfo);
            }

        } //fix batchjobs

        /// <summary>
        /// Same as ConvertBatchJobToCurrentVersion, but the copy is written with an _93.rbj suffix.
        /// </summary>
        private void ConvertBatchJobTo93(string batchJobFile, bool overWrite)
        {
            string sOriginalName = batchJobFile;
            string sNewName = batchJobFile;
            if (overWrite == false)
            {
                sNewName = Path.GetFileNameWithoutExtension(batchJobFile) + "_93.rbj";
                sNewName = Path.Combine(Path.GetDirectoryName(batchJobFile), sNewName);
            }

            RevBatchJobUtil rbju = new RevBatchJobUtil();
            // The job is opened from the source path. Renaming it afterwards decides where the
            // save goes.
            ESRI.Production.Engine.IRevBatchJob rbj = rbju.Open(batchJobFile, true);
            if (overWrite == false)
            {
                rbj.Info.BatchJobName = sNewName;
            }

            //Collect Errors
            ESRI.Production.Engine.IRevBatchJobLoadError obj = rbj as ESRI.Production.Engine.IRevBatchJobLoadError;
            ESRI.Production.Engine.IPLTSProcessingErrorCollection errs = obj.LoadingErrors;
            if (errs != null)
            {
                RevPLTSErrorHelper pltserrHelper = new RevPLTSErrorHelper(errs);

                //errors
                List<string> errList = null;
                if (pltserrHelper.HasErrors)
                {
                    errList = new List<string>(pltserrHelper.Errors);
                }

                //fatal error
                if (pltserrHelper.HasFatalError)
                {
                    if (errList == null) errList = new List<string>();
                    errList.Add(pltserrHelper.FatalErrorMessage);
                }

                //warnings
                if (pltserrHelper.HasWarnings)
                {
                    if (errList == null)
                    {
                        errList = new List<string>(pltserrHelper.Warnings);
                    }
                    else
                    {
                        foreach (string sz in pltserrHelper.Warnings)
                        {
                            errList.Add(sz);
                        }
                    }
                }

                //save to the cache
                if (errList != null)
                {
                    // Dictionary.Add throws if this job already has an entry, for example one
                    // added by AddConversionError during repair.
                    mdictBatchJobLoadErrors.Add(sOriginalName, errList);
                }
            }

            // Only a job that holds at least one item is saved.
            if (rbj.Count > 0)
            {
                rbju.Save(rbj);
            }
        }

        /// <summary>
        /// Returns the distinct names of checks that cannot be migrated. Any read or parse failure
        /// yields the names collected up to that point, usually none.
        /// </summary>
        private List<string> UnsupportedChecks(RevBatchJobItem rbji)
        {
            List<string> unsupportedchecks = new List<string>();
            XmlDocument xd = null;
            try
            {
                string str = XMLFile.ReadXMLToString(rbji.BatchJob);
                xd = XMLFile.ReadXMLContent(str);
                string namequery = "//RevBatchJob/RevCheck/Name[. = 'Valid Vertex Count Check'] | " +
                    "//RevBatchJob/RevCheck/Name[. = 'Valid Value Table (VVT) Check'] | " +
                    "//RevBatchJob/RevCheck/Name[. = 'Condition Table (CNT) Check']";

                XmlNamespaceManager xmlnsManager = new XmlNamespaceManager(xd.NameTable);

                xmlnsManager.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                xmlnsManager.AddNamespace("xs", "http://www.w3.org/2001/XMLSchema");
                xmlnsManager.AddNamespace("esri", "http://www.esri.com/schemas/ArcGIS/9.0");
                xmlnsManager.AddNamespace("typens", "http://www.esri.com/schemas/ArcGIS/9.2");
                XmlNodeList nodelist = xd.SelectNodes(namequery, xmlnsManager);
                if (nodelist.Count > 0)
                {
                    foreach (XmlNode node in nodelist)
                    {
                        // A check used several times is reported once.
                        if (!unsupportedchecks.Contains(node.InnerText))
                            unsupportedchecks.Add(node.InnerText);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                xd = null;
            }
            return unsupportedchecks;
        }

        private void ConvertBatchJobToCurrentVersion(string batchJobFile, bool overWrite)
        {
            string sOriginalName = batchJobFile;
            string sNewName = batchJobFile;
            if (!overWrite)
            {
                sNewName = Path.GetFileNameWithoutExtension(batchJobFile) + _versionSuffix;
                sNewName = Path.Combine(Path.GetDirectoryName(batchJobFile), sNewName);
            }

            RevBatchJobUtil rbju = new RevBatchJobUtil();
            // Load errors, the fatal error and warnings are merged into one list per source path.
            // Nothing is stored when there are none.
            ESRI.Production.Engine.IRevBatchJob rbj = rbju.Open(batchJobFile, true);
            if (!overWrite)
            {
                rbj.Info.BatchJobName = sNewName;
            }

            //Collect Errors
            ESRI.Production.Engine.IRevBatchJobLoadError obj = rbj as ESRI.Production.Engine.IRevBatchJobLoadError;
            ESRI.Production.Engine.IPLTSProcessingErrorCollection errs = obj.LoadingErrors;
            if (errs != null)
            {
                RevPLTSErrorHelper pltserrHelper = new RevPLTSErrorHelper(errs);

                //errors
                List<string> errList = null;
                if (pltserrHelper.HasErrors)
                {
                    errList = new List<string>(pltserrHelper.Errors);
                }

                //fatal error
                if (pltserrHelper.HasFatalError)
                {
                    if (errList == null) errList = new List<string>();
                    errList.Add(pltserrHelper.FatalErrorMessage);
                }

                //warnings
                if (pltserrHelper.HasWarnings)
                {
                    if (errList == null)
                    {
                        errList = new List<string>(pltserrHelper.Warnings);
                    }
                    else
                    {
                        foreach (string sz in pltserrHelper.Warnings)
                        {
                            errList.Add(sz);
                        }
                    }
                }

                //save to the cache
                if (errList != null)
                {
                    foreach (string err in errList) AddConversionError(sOriginalName, err);
                }
            }
            
            // Only a job that holds at least one item is saved, so no empty converted file is
            // written.
            if (rbj.Count > 0)
            {
                rbju.Save(rbj);
            }
        }
        #endregion

        #region helper methods
        /// <summary>
        /// Creates the job's list on first use, so errors from repair and conversion accumulate
        /// under the same key.
        /// </summary>
        private void AddConversionError(string batchJob, string error)
        {
            if (!mdictBatchJobLoadErrors.ContainsKey(batchJob))
            {
                mdictBatchJobLoadErrors.Add(batchJob, new List<string>());
            }
            (mdictBatchJobLoadErrors[batchJob]).Add(error);
        }

        /// <summary>
        /// Clears the collections only on an explicit dispose. After that, the properties return
        /// null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.mbIsDisposed == false)
            {
                if (disposing == true)
                {
                    if (mdictWorksUpdate != null)
                    {
                        mdictWorksUpdate.Clear();
                        mdictWorksUpdate = null;
                    }

                    if (mdictWorksConversion != null)
                    {
                        mdictWorksConversion.Clear();
                        mdictWorksConversion = null;
                    }
                    
                    if (mdictBatchJobs != null)
                    {
                        mdictBatchJobs.Clear();
                        mdictBatchJobs = null;
                    }
                    if (mdictBatchJobLoadErrors != null)
                    {
                        mdictBatchJobLoadErrors.Clear();
                        mdictBatchJobLoadErrors = null;
                    }
                    if (mlstNoneFoundBatchJobs != null)
                    {
                        mlstNoneFoundBatchJobs.Clear();
                        mlstNoneFoundBatchJobs = null;
                    }
                    if (mlst93BatchJobs != null)
                    {
                        mlst93BatchJobs.Clear();
                        mlst93BatchJobs = null;
                    }
                    if (mlstErrorBatchJobs != null)
                    {
                        mlstErrorBatchJobs.Clear();
                        mlstErrorBatchJobs = null;
                    }
                    if (mlstBadWksBatchJobs != null)
                    {
                        mlstBadWksBatchJobs.Clear();
                        mlstBadWksBatchJobs = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
