/*
 * Turns console arguments into a RevServiceConfig for the reviewer service. The constructor splits
 * each argument on '/', strips quote characters, and stores the tokens. It also records whether
 * any token starts with pl: or type:. ProcessCommandLine maps those tokens onto a ConfigEntry,
 * resolves a v: version against the chosen action, and builds batch job entries before handing off
 * to CreateConfigFromParams. CreateConfigFromParams enforces the rules of each action, may open
 * the product library and production database to check them, and stores the result in
 * ProcessConfig. ProcessConfig stays null until a ProcessCommandLine call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore.Licensing;
using ESRI.Production.Reviewer.ServiceResources;
using ESRI.Production.Engine;
using ESRI.ArcGIS.Geodatabase;
using System.Runtime.InteropServices;
using ESRI.Production.Reviewer.ReviewerServiceLibrary;

namespace ESRI.Production.Reviewer.ReviewerConsole
{
    /// <summary>
    /// Used in three steps: construct with the raw args, call ProcessCommandLine, then read
    /// ProcessConfig only if that call returned true.
    /// </summary>
    public class RevConfigFromCommandLine
    {
        /// <summary>
        /// Each argument may hold several '/'-prefixed tokens, so "/exec/session:\"S1\"" yields
        /// "exec" and "session:S1". Because every '/' separates tokens, a value containing '/' is
        /// cut into pieces.
        /// </summary>
        public RevConfigFromCommandLine(string[] args)
        {
            mlstCommandParams = new List<string>();

            if (null != args && 0 < args.Length)
            {
                char[] commandParamSeparator = new char[] { '/' };
                foreach (string curParam in args)
                {
                    // RemoveEmptyEntries drops the empty piece that comes before the leading '/',
                    // and any piece between doubled slashes.
                    string[] parsedCurParam = curParam.Split(commandParamSeparator, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string curParsedParam in parsedCurParam)
                    {
                        // Double and single quotes are removed anywhere in the token, including
                        // inside a value, not just at its ends.
                        string curParsedParamFormatted = curParsedParam.Trim().Replace("\"", "").Replace("'", "");
                        PLTSLogger.Trace("Param[" + mlstCommandParams.Count + "]: " + curParsedParamFormatted);
                        mlstCommandParams.Add(curParsedParamFormatted);
                    }
                }
            }

            // Computed once, after every token is stored, so ProcessCommandLine already knows the
            // mode before its own parse starts.
            mbIsProductLibraryEntry = IsProductLibraryEntry();
        }

        #region --> Public Method Calls

        /// <summary>
        /// Null until ProcessCommandLine succeeds, and reset to null at the start of each
        /// CreateConfigFromParams call.
        /// </summary>
        public RevServiceConfig ProcessConfig
        {
            get { return mProcessConfig; }
        }

        public bool ShowHelpMessage
        {
            get { return mbShowUsage; }
        }        

        /// <summary>
        /// Parses the command line parameters and creates the RevConFig object based on them if possible.
        /// If errors occur writes an error to the console and returns false.
        /// </summary>
        /// <returns>Returns true if params are valid</returns>
        public bool ProcessCommandLine()
        {
            ConfigEntry configEntry = new ConfigEntry(mlstCommandParams.Count);
            string sessionVersion = "";
            string strBatchJobNames = "";
            foreach (string curParam in mlstCommandParams)
            {
                // The lowered copy is used only to match keywords and prefixes; values are cut
                // from curParam so paths and names keep their case. The prefix matches also ignore
                // case through StartsWith(prefix, true, null).
                string sParam = curParam.ToLower();
                if (sParam == "validate")
                {
                    configEntry.ValidateContent = true;
                }
                else if (sParam == "list")
                {
                    configEntry.ListContent = true;
                }
                else if (sParam == "nodefault")
                {
                    configEntry.DoNotIncludeDefaultChecks = true;
                }
                else if (sParam == "changedonly")
                {
                    configEntry.CheckChangedOnly = true;
                }
                else if (sParam == "create")
                {
                    configEntry.CreateContent = true;
                }
                else if (sParam == "erase")
                {
                    configEntry.EraseContent = true;
                }
                else if (sParam == "exec")
                {
                    configEntry.ExecuteContent = true;
                }
                else if (sParam == "delete")
                {
                    configEntry.Delete = true;
                }
                else if (sParam.StartsWith("wks:", true, null))
                {
                    // Substring(4) skips the four characters of "wks:". Each prefix branch below
                    // skips exactly its own prefix length the same way.
                    configEntry.WorkspaceName = curParam.Substring(4).Trim();
                }
                else if (sParam.StartsWith("session:", true, null))
                {
                    configEntry.SessionName = curParam.Substring(8).Trim();
                }
                else if (sParam.StartsWith("job:", true, null))
                {
                    configEntry.ServiceJobPath = curParam.Substring(4).Trim();
                }
                else if (sParam.StartsWith("rbj:", true, null))
                {
                    // The job list is only held here as text, because the kind of entry built from
                    // it depends on the mode and on pd:, type: and v: values that may come later
                    // on the line.
                    strBatchJobNames = curParam.Substring(4).Trim();
                }
                else if (sParam.StartsWith("v:", true, null))
                {
                    // Only the first v: is accepted; a second one marks the line invalid. Where
                    // the first value goes is decided after the loop, once the action is known.
                    if (string.IsNullOrEmpty(sessionVersion))
                        sessionVersion = curParam.Substring(2).Trim();//this will change if PD versions are specified, don't set InvalidParam yet
                    else
                        configEntry.InvalidParam = true;
                }
                else if (sParam.StartsWith("merge:", true, null))
                {
                    // merge: both turns the merge action on and gives the output file path, e.g.
                    // "merge:C:\out.rbj".
                    configEntry.MergeContent = true;
                    configEntry.OutputBatchFilePathName = curParam.Substring(6).Trim();
                }
                else if (sParam.StartsWith("sessionid:", true, null))
                {
                    configEntry.SessionID = curParam.Substring(10).Trim();
                }
                else if (sParam.StartsWith("pl:", true, null))
                {
                    configEntry.ProductLibrary = curParam.Substring(3).Trim();
                }
                else if (sParam.StartsWith("pd:", true, null))
                {
                    configEntry.ProductionDatabase = curParam.Substring(3).Trim();
                }
                else if (sParam.StartsWith("type:", true, null))
                {
                    configEntry.BatchJobType = curParam.Substring(5).Trim();
                }
                else
                {
                    // Any unrecognised token marks the line invalid and stops the parse, so the
                    // tokens after it are never looked at. CreateConfigFromParams then prints the
                    // usage text.
                    configEntry.InvalidParam = true;
                    break;
                }
            }

            // The version goes to the session only for create with session:, and to the production
            // database only for exec with pd:. For example, "/create/wks:x.sde/session:S/v:Edit"
            // sets SessionVersion to "Edit", while "/list/v:Edit" is invalid.
            if (0 < sessionVersion.Length)
            {
                if (configEntry.CreateContent && (0 < configEntry.SessionName.Length))
                {
                    configEntry.SessionVersion = sessionVersion;
                }
                else if (configEntry.ExecuteContent && (0 < configEntry.ProductionDatabase.Length))
                {
                    configEntry.ProductionDatabaseVersion = sessionVersion;
                }
                else
                {
                    configEntry.InvalidParam = true;
                }
            }

            // In product library mode all three of pl:, type: and pd: are required, even if only
            // one of pl: or type: switched the mode on.
            if (mbIsProductLibraryEntry)
            {
                if (string.IsNullOrEmpty(configEntry.ProductLibrary) || String.IsNullOrEmpty(configEntry.BatchJobType) || String.IsNullOrEmpty(configEntry.ProductionDatabase))
                {
                    configEntry.InvalidParam = true;
                }
            }

            // "rbj:a.rbj, b.rbj," yields two entries, "a.rbj" and "b.rbj". The trailing empty
            // piece is dropped, and Trim removes the space before b.rbj.
            string[] strBatchJobNameArray = strBatchJobNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string batchJobName in strBatchJobNameArray)
            {
                // This runs after the version was resolved, so ProductionDatabaseVersion is
                // already final when it is copied into each entry. Product library entries also
                // carry the library path and job type; file entries carry only the database and
                // its version.
                if (mbIsProductLibraryEntry)
                {
                    PLBatchJobConfigEntry plBatch = new PLBatchJobConfigEntry(batchJobName.Trim());
                    plBatch.ProductLibraryPath = configEntry.ProductLibrary;
                    plBatch.ProductionDatabase = configEntry.ProductionDatabase;
                    plBatch.BatchJobType = configEntry.BatchJobType;
                    plBatch.ProductionDatabaseVersion = configEntry.ProductionDatabaseVersion;
                    configEntry.mBatchJobs.Add(plBatch);
                }
                else
                {
                    FileBatchJobConfigEntry fileBatch = new FileBatchJobConfigEntry(batchJobName.Trim());
                    fileBatch.ProductionDatabase = configEntry.ProductionDatabase;
                    fileBatch.ProductionDatabaseVersion = configEntry.ProductionDatabaseVersion;
                    configEntry.mBatchJobs.Add(fileBatch);
                }
            }

            // The ProcessCommandLine result is whatever CreateConfigFromParams returns, which is
            // true only when a RevServiceConfig was built.
            return CreateConfigFromParams(configEntry);
        }

        /// <summary>
        /// Usage message
        /// </summary>
        public static string Usage()
        {
            // The running executable's file name is put into the resource usage text, so the help
            // shows the name the tool was actually started under.
            string exeName = Path.GetFileName(IntrinsicInformation.GetProcessName());
            return string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleUsageMsg, exeName);
        }

        #endregion
        #region --> Private Properties

        // Turns command line params into string-array
        private List<string> mlstCommandParams = null;

        // flag that specifies that the user wants usage information
        private bool mbShowUsage = false;

        // RevConfig object
        private RevServiceConfig mProcessConfig = null;

        /// <summary>
        /// True when any token starts with pl: or type:, ignoring case. It is set once in the
        /// constructor and selects product library handling in both parse and validation.
        /// </summary>
        private bool mbIsProductLibraryEntry = false;

        #endregion
        #region --> Private Methods

        /// <summary>
        /// Runs only in product library mode and only after every parameter rule has passed. It
        /// checks the library path, the job type, the library workspace, the production database
        /// and the database version in that order. The first failure prints a console message and
        /// returns false.
        /// </summary>
        private bool ValidateProductLibraryInputs(ConfigEntry PLEntry)
        {
            if (null == PLEntry) return false;

            if (0 == PLEntry.ProductLibrary.Length)
            {
                Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.GetProductLibraryErrorInfo);
                return false;
            }

            if (0 == PLEntry.BatchJobType.Length)
            {
                Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.PLBatchJobMissingType);
                return false;
            }
            string lowerBatchJobType = PLEntry.BatchJobType.ToLower();
            // The type check ignores case, so "Spatial" and "SPATIAL" are both accepted. Any other
            // value prints the three allowed names followed by further resource help text.
            if ((lowerBatchJobType != "attribute") && (lowerBatchJobType != "spatial") && (lowerBatchJobType != "reviewer"))
            {
                Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.PLBatchJobInvalidType);
                Console.WriteLine("Attribute");
                Console.WriteLine("Spatial");
                Console.WriteLine("Reviewer");
                Console.WriteLine("");
                Console.WriteLine("");
                Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.PLBatchJobTypeAttribute);
                Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.PLBatchJobTypeSpatial);
                return false;
            }

            // The license is checked out for the whole block, and the using disposes the license
            // manager on every exit, including the early returns.
            using (RevLicenseManager revLicMgr = new RevLicenseManager())
            {
                //keep the license for the duration of the try, hopefully the Dispose will release.
                revLicMgr.CheckoutLicense();

                IProductionAppInitialize productAppInit = new ProductionAppInitializeClass();
                IGPMessages messages = new GPMessagesClass();
                try
                {
                    // An exception from Initialize is swallowed, so the workspace checks below
                    // still run even if this step failed.
                    productAppInit.Initialize(null, messages);
                }
                catch
                {
                    //doesn't matter if this initialize fails
                }

                IPLReviewerUtilities revUtils = new RevUtilsClass();
                IProductLibraryWorkspaceFactory plWksFactory = new ProductLibraryWorkspaceFactoryClass();
                IWorkspace plWks = null;
                IProductLibrary plUsed = null;
                IWorkspace prodWks = null;
                IProductEnvironment prodEnv = null;

                try
                {
                    // The workspace is opened from the given file path. The first owner reported
                    // by the factory, or "" when there is none, is then used for the type check,
                    // the version status check and the open.
                    plWks = (revUtils as IRevUtils).GetWorkspaceFromFile(PLEntry.ProductLibrary);
                    IBSTRArray plWksOwners = plWksFactory.GetProductLibraryWorkspaceOwners(plWks);
                    string plWksVersionedOwnerName = "";
                    if ((null != plWksOwners) && (0 < plWksOwners.Count))
                    {
                        plWksVersionedOwnerName = plWksOwners.GetString(0);
                    }
                    // The workspace is rejected unless it is a product library and its version
                    // status is exactly current. The resulting exception is caught below and
                    // reported together with the library path.
                    if (!plWksFactory.IsProductLibraryWorkspace(plWks, plWksVersionedOwnerName) ||
                        plWksFactory.IsUpToDate(plWks, plWksVersionedOwnerName) != productionWorkspaceVersionStatus.productionWorkspaceVersionStatusCurrent)
                    {
                        throw new Exception(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.PLInvalidWorkspace);
                    }

                    plUsed = plWksFactory.OpenFromWorkspace(plWks, plWksVersionedOwnerName);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.GetProductLibraryError,PLEntry.ProductLibrary) + " : " + ex.Message);
                    Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.GetProductLibraryErrorInfo);
                    return false;
                }

                // Production database checks mirror the library checks, except that
                // IsProductionDatabaseWorkspace is called without the owner name.
                if (0 < PLEntry.ProductionDatabase.Length)
                {
                    try
                    {
                        IProductionDatabaseWorkspaceFactory prodWksFactory = new ProductionDatabaseWorkspaceFactoryClass();
                        prodWks = (revUtils as IRevUtils).GetWorkspaceFromFile(PLEntry.ProductionDatabase);
                        IBSTRArray prodWksOwners = prodWksFactory.GetProductionDatabaseWorkspaceOwners(prodWks);
                        string prodWksVersionedOwnerName = "";
                        if ((null != prodWksOwners) && (0 < prodWksOwners.Count))
                        {
                            prodWksVersionedOwnerName = prodWksOwners.GetString(0);
                        }
                        if (!prodWksFactory.IsProductionDatabaseWorkspace(prodWks) ||
                            prodWksFactory.IsUpToDate(prodWks, prodWksVersionedOwnerName) != productionWorkspaceVersionStatus.productionWorkspaceVersionStatusCurrent)
                        {
                            throw new Exception(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.PDBInvalidWorkspace);
                        }

                        IProductionDatabase prodDB = prodWksFactory.OpenFromWorkspace(prodWks, prodWksVersionedOwnerName);
                        // Kept in prodEnv so the database object is released together with the
                        // other COM objects at the end.
                        prodEnv = prodDB;
                        // The database factory is released here only on the success path; it is a
                        // local and is not part of the cleanup below.
                        Marshal.ReleaseComObject(prodWksFactory);
                        prodWksFactory = null;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.GettingProductionDBError,PLEntry.ProductionDatabase) + " " + ex.Message);
                        Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.GettingProductionDBErrorInfo);
                        return false;
                    }

                    // A version name is looked up only when the workspace is versioned. If
                    // FindVersion yields null, every version name is listed and false is returned.
                    // A database that is not versioned only prints a notice and validation goes
                    // on.
                    if (0 < PLEntry.ProductionDatabaseVersion.Length)
                    {
                        IVersionedWorkspace prodWksVers = prodWks as IVersionedWorkspace;
                        if (null != prodWksVers)
                        {
                            IVersion prodWksFoundVer = prodWksVers.FindVersion(PLEntry.ProductionDatabaseVersion);
                            if (null == prodWksFoundVer)
                            {
                                Console.WriteLine(string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleWorkspaceVersionNotFound, PLEntry.ProductionDatabaseVersion,prodWks.PathName));
                                Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleValidVersionList);
                                IEnumVersionInfo versions = prodWksVers.Versions;
                                // Reset puts the enumerator at the start so that Next walks every
                                // version until it returns null.
                                versions.Reset();
                                IVersionInfo aVersion = versions.Next();
                                while (null != aVersion)
                                {
                                    Console.WriteLine(aVersion.VersionName);
                                    aVersion = versions.Next();
                                }
                                Console.WriteLine("");
                                return false;
                            }
                        }
                        else
                        {
                            Console.WriteLine(string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleProductionDBNotVersioned, prodWks.PathName));
                        }
                    }
                }

                // Cleanup runs only when every check passed. It shuts down the application
                // initialiser first, then releases the factory, the library, the database and both
                // workspaces, and nulls each reference.
                if (null != productAppInit)
                {
                    productAppInit.Shutdown();
                    Marshal.ReleaseComObject(productAppInit);
                }
                productAppInit = null;

                if (null != plWksFactory)
                {
                    Marshal.ReleaseComObject(plWksFactory);
                }
                plWksFactory = null;

                if (null != plUsed)
                {
                    Marshal.ReleaseComObject(plUsed);
                }
                plUsed = null;

                if (null != prodEnv)
                {
                    Marshal.ReleaseComObject(prodEnv);
                }
                prodEnv = null;

                revUtils = null;

                if (null != plWks)
                {
                    Marshal.ReleaseComObject(plWks);
                }
                plWks = null;

                if (null != prodWks)
                {
                    Marshal.ReleaseComObject(prodWks);
                }
                prodWks = null;

                return true;
            }
        }

        /// <summary>
        /// Generates a RevConfig object from the params passed into the constructor
        /// </summary>
        /// <returns>true if parms are valid</returns>
        private bool CreateConfigFromParams( ConfigEntry ce )
        {
            // job is built either from a service job file or from the individual parameters;
            // either way, one job ends up in the config.
            RevServiceJobConfig job = null; 
            // Reset first so that every failure path leaves ProcessConfig null, which the final
            // null check turns into false.
            mProcessConfig = null;

            // An empty or malformed line prints only the usage text, with no specific error
            // message.
            if (ce.HasNoParams || ce.InvalidParam)
            {
                ce.InvalidParam = true;
                Console.Write(Usage());
                return false;
            }

            // When job: is given, the job comes entirely from that file. wks:, session:, v:, rbj:,
            // changedonly and nodefault are then not copied into it, although the action rules
            // below still check the loaded job's values.
            if ( 0 < ce.ServiceJobPath.Length )
            {
                job = new RevServiceJobConfig(ce.ServiceJobPath);
                if ( !job.Initialize() )
                {
                    Console.WriteLine(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConfigServiceJobFileFormatError.Replace("%1%", ce.ServiceJobPath));
                    return false;
                }
            }
            else
            {
                job = new RevServiceJobConfig();
                job.Workspace = ce.WorkspaceName;
                job.Session = ce.SessionName;
                job.SessionVersion = ce.SessionVersion;
                job.CheckChangedOnly = ce.CheckChangedOnly;
                job.RunDefaultChecksFromSession = ! ce.DoNotIncludeDefaultChecks;
                // add the command-line parameters
                if (0 < ce.mBatchJobs.Count)
                {
                    job.BatchJobFiles.AddRange(ce.mBatchJobs);
                }
                job.SessionID = ce.SessionID;
                // Marked as initialized by hand because no file was read for this job.
                job.HasBeenInitialized = true;
            }

            // Actions are checked in precedence order: create/erase, exec, list, validate, merge,
            // delete, then none. Each branch clears the flags of lower actions, so at most one of
            // list, validate, merge or delete reaches the config, although create and erase can
            // stay set together.
            if (ce.EraseContent || ce.CreateContent)
            {
                // Create and erase cannot be combined with batch jobs or with any other action,
                // and they need a workspace.
                if (0 < job.BatchJobFiles.Count)
                {
                    Console.WriteLine( "\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleBadParamsError+ "\r\n");
                    ce.InvalidParam = true;
                }
                else if (ce.ExecuteContent || ce.ListContent || ce.ValidateContent || ce.MergeContent || ce.Delete)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleBadParamsError + "\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 == job.Workspace.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoWorkspaceSpecifiedError +"\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 < ce.SessionVersion.Length)
                {
                    // A version is allowed only when ".sde" or ".gds" appears past the first
                    // character of the workspace, ignoring case. "C:\conn.sde" finds it at index 7
                    // and passes, while "C:\data.gdb" returns -1 for both and is rejected.
                    if (0 >= job.Workspace.IndexOf(".sde", StringComparison.CurrentCultureIgnoreCase) &&
                        0 >= job.Workspace.IndexOf(".gds", StringComparison.CurrentCultureIgnoreCase))
                    {
                        Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.VersionParamInvalidWorkspace, job.Workspace) + "\r\n");
                        ce.InvalidParam = true;
                    }
                }
                ce.ExecuteContent = false;
                ce.ListContent = false;
                ce.ValidateContent = false;
                ce.MergeContent = false;
                ce.Delete = false;
            }
            else if (ce.ExecuteContent)
            {
                // Exec needs at least one batch job, a workspace and a session. A database version
                // further needs a production database path containing .sde or .gds, tested the
                // same way as above.
                if (0 == job.BatchJobFiles.Count)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoBatchJobsSpecifiedError +"\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 == job.Workspace.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoWorkspaceSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 == job.Session.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoSessionSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 < ce.ProductionDatabaseVersion.Length)
                {
                    if (0 >= ce.ProductionDatabase.IndexOf(".sde", StringComparison.CurrentCultureIgnoreCase) &&
                        0 >= ce.ProductionDatabase.IndexOf(".gds", StringComparison.CurrentCultureIgnoreCase))
                    {
                        Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.VersionParamInvalidWorkspace, ce.ProductionDatabase) + "\r\n");
                        ce.InvalidParam = true;
                    }
                }
                ce.ListContent = false;
                ce.ValidateContent = false;
                ce.MergeContent = false;
                ce.Delete = false;
            }
            else if (ce.ListContent)
            {
                // List needs a workspace only when no batch jobs are given; with batch jobs it can
                // list their content without one.
                if (0 == job.BatchJobFiles.Count)
                {
                    if (0 == job.Workspace.Length)
                    {
                        Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoWorkspaceSpecifiedError + "\r\n");
                        ce.InvalidParam = true;
                    }
                }
                ce.MergeContent = false;
                ce.ValidateContent = false;
                ce.Delete = false;
            }
            else if (ce.ValidateContent)
            {
                // Validate has the same three requirements as exec but does not look at the
                // database version.
                if (0 == job.BatchJobFiles.Count)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoBatchJobsSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 == job.Workspace.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoWorkspaceSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 == job.Session.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoSessionSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                ce.MergeContent = false;
                ce.ListContent = false;
                ce.Delete = false;
            }
            else if (ce.MergeContent)
            {
                // Merge needs at least two batch jobs to combine and an output path taken from
                // merge:.
                if (2 > job.BatchJobFiles.Count)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleTwoBatchJobsNotSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                else if (0 == ce.OutputBatchFilePathName.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoMergeFileSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                ce.Delete = false;
            }
            else if (ce.Delete)
            {
                // These checks are separate ifs rather than a chain, so one bad line can print
                // several messages. Exactly one of sessionid: and session: must be given.
                if (string.IsNullOrEmpty(ce.WorkspaceName))
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoWorkspaceSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
                if (string.IsNullOrEmpty(ce.SessionID) && string.IsNullOrEmpty(ce.SessionName))
                {
                    Console.WriteLine("\r\nSessionID or Session parameter is required\r\n");
                    ce.InvalidParam = true;
                }
                if (!string.IsNullOrEmpty(ce.SessionID) && !string.IsNullOrEmpty(ce.SessionName))
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleBadParamsError + "\r\n");
                    ce.InvalidParam = true;
                }
                // The session id text is parsed only when no session name was given. Three forms
                // are accepted: a comma list, a dash range, or a single id.
                if (string.IsNullOrEmpty(ce.SessionName))
                {
                    string inputString = ce.SessionID.Trim();
                    if (-1 < inputString.IndexOf(","))
                    {
                        //First scenario is an array of session ids
                        string[] sessionIDArray = inputString.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries);
                        // Every id in a list such as "3,5,9" must parse as an integer of at least
                        // 1. Each bad id is reported separately, and empty pieces like the one in
                        // "3,,5" are dropped.
                        foreach (string singleSessionID in sessionIDArray)
                        {
                            int sessionID = 0;
                            if (!int.TryParse(singleSessionID, out sessionID) || sessionID < 1)
                            {
                                Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionID, singleSessionID) + "\r\n");
                                ce.InvalidParam = true;
                            }
                        }
                    }
                    else if (-1 < inputString.IndexOf("-"))
                    {
                        //Second scenario a session id range
                        if (inputString.StartsWith("-") || inputString.EndsWith("-"))
                        {
                            Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionRange + "\r\n");
                            ce.InvalidParam = true;
                        }
                        if (!ce.InvalidParam)
                        {
                            // The text is split at the first dash, so "10-20" gives 10 and 20. In
                            // "5-9-12" the upper part "9-12" fails to parse and is reported.
                            string fromID = inputString.Substring(0, inputString.IndexOf("-"));
                            string toID = inputString.Substring(inputString.IndexOf("-") + 1);
                            int fromSession = 0;
                            if (!int.TryParse(fromID, out fromSession) || fromSession < 1)
                            {
                                Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionID, fromID) + "\r\n");
                                ce.InvalidParam = true;
                            }
                            int toSession = 0;
                            if (!int.TryParse(toID, out toSession) || toSession < 1)
                            {
                                Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionID, toID) + "\r\n");
                                ce.InvalidParam = true;
                            }
                            // The order check runs only after both ends have parsed, so "20-10" is
                            // reported as a reversed range rather than as bad ids.
                            if (!ce.InvalidParam && (fromSession > toSession))
                            {
                                Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionRange2, fromSession.ToString(), toSession.ToString()) + "\r\n");
                                ce.InvalidParam = true;
                            }
                            // The difference between the ends may be at most 1000. "1-1001" has a
                            // difference of 1000 and passes, while "1-1002" is rejected.
                            if (!ce.InvalidParam && (1000 < toSession - fromSession))
                            {
                                Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionRange3 + "\r\n");
                                ce.InvalidParam = true;
                            }
                        }
                    }
                    else
                    {
                        //Third scenario is a single session id
                        int sessionID = 0;
                        // A single id only has to parse as an integer; unlike list and range ids,
                        // no lower limit is checked here.
                        if (!int.TryParse(inputString, out sessionID))
                        {
                            Console.WriteLine("\r\n" + string.Format(global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.DeleteSessionInvalidSessionID, inputString) + "\r\n");
                            ce.InvalidParam = true;
                        }
                    }
                }
            }
            else
            {
                // Giving no action flag is allowed only with a service job file, whose content
                // supplies the work to do.
                if (0 == ce.ServiceJobPath.Length)
                {
                    Console.WriteLine("\r\n" + global::ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties.Resources.ConsoleNoActionSpecifiedError + "\r\n");
                    ce.InvalidParam = true;
                }
            }

            // The costly product library check opens workspaces and takes a license, so it runs
            // only once every parameter rule has passed. If it fails, false is returned with
            // ProcessConfig still null.
            if (!ce.InvalidParam)
            {
                if (mbIsProductLibraryEntry)
                {
                    if (!ValidateProductLibraryInputs(ce))
                    {
                        return false;
                    }
                }

                mProcessConfig = new RevServiceConfig();
                mProcessConfig.EraseContent = ce.EraseContent;
                // Exec has no flag of its own here. A config with none of these flags set stands
                // for running the job.
                mProcessConfig.CreateContentOnly = ce.CreateContent;
                mProcessConfig.ValidateJobsOnly = ce.ValidateContent;
                mProcessConfig.ListBatchJobContent = ce.ListContent;
                mProcessConfig.MergeBatchJobContent = ce.MergeContent;
                mProcessConfig.DeleteSession = ce.Delete;
                // The single job built above is the only entry added to RevServiceJobs.
                mProcessConfig.RevServiceJobs.Add( job );
                // The output file is copied only for merge, so it stays unset for every other
                // action.
                if (ce.MergeContent) mProcessConfig.MergeContentOutputFile = ce.OutputBatchFilePathName;
                mProcessConfig.HasBeenInitialized = true;
            }

            return null != mProcessConfig;
        }

        #endregion
        #region Determine if ProductLibrary params passed

        /// <summary>
        /// Matching ignores case, and either prefix alone switches on product library mode.
        /// ProcessCommandLine then requires pl:, type: and pd: together.
        /// </summary>
        private bool IsProductLibraryEntry()
        {
            bool hasPL = false;
            bool hasType = false;
            foreach (string curParam in mlstCommandParams)
            {
                if (curParam.StartsWith("pl:", true, null))
                {
                    hasPL = true;
                }
                else if (curParam.StartsWith("type:", true, null))
                {
                    hasType = true;
                }
            }

            return hasPL || hasType;
        }
        #endregion
    }
}
