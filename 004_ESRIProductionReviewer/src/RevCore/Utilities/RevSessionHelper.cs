/*
 * Opens a geodatabase named by a path or connection string, resolves and checks its version,
 * prepares it for Reviewer sessions and, when a session name was given, makes that session active.
 * Initialize and Erase each start by clearing the workspace, session and message buffer, so
 * nothing from an earlier call carries over. Both stop at the first failure, return false, and
 * leave the reason in LastMessage. SessionsFromWorkspace needs mipWorkspace to have been set
 * already, by Initialize, Erase or the ReviewerWorkspace setter; without it, it returns an empty
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;


using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Engine;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore.GDB;
using Properties = ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

namespace ESRI.Production.Reviewer.RevCore.Utilities
{
    /// <summary>
    /// The workspace and session found by the last call stay in fields for later use, and the
    /// message buffer collects text only for the current call.
    /// </summary>
    public class RevSessionHelper
      : DisposableObject
    {
        //
        //  Private members
        //
        private IWorkspace mipWorkspace = null;
        /// <summary>
        /// Null until Initialize activates a named session, or the setter assigns one.
        /// </summary>
        private IRevSession  mipActiveSession = null;

        private string msWorkspaceName = "";
        private string msSessionName = "";
        /// <summary>
        /// An empty version means Initialize fills it in from the workspace when the workspace is
        /// versioned.
        /// </summary>
        private string msSessionVersion = "";

        private StringBuilder mMessage = null;

        //
        //  Public Methods
        //
        public RevSessionHelper(string workspace) : this(workspace, "") { }

        /// <summary>
        /// An empty session name makes Initialize prepare the workspace without activating any
        /// session.
        /// </summary>
        public RevSessionHelper(string workspace, string session)
        {
            msWorkspaceName = workspace;
            msSessionName = session;
            mMessage = new StringBuilder();
        }

        public RevSessionHelper(string workspace, string session, string sessionVersion)
            : this(workspace, session)
        {
            msSessionVersion = sessionVersion;
        }


        public IWorkspace ReviewerWorkspace
        {
            get
            {
                return mipWorkspace;
            }

            set
            {
                mipWorkspace = value;
            }
        }


        public IRevSession ReviewerSession
        {
            get
            {
                return mipActiveSession;
            }

            set
            {
                mipActiveSession = value;
            }
        }

	
        /// <summary>
        /// Empty after construction, and otherwise holds the text written by the latest Initialize
        /// or Erase call.
        /// </summary>
        public string LastMessage
        {
            get { return mMessage.ToString(); }
        }

        /// <summary>
        /// createIfDoesNotExist lets the session manager create missing session tables and a
        /// missing session; eraseWks is passed through to InitializeWorkspaceForSessions.
        /// </summary>
        public bool Initialize(bool createIfDoesNotExist , bool eraseWks)
        {
            //  Create a new Message and set up the working objects.
            //
            mMessage = null;
            mipWorkspace = null;
            mipActiveSession = null;

            mMessage = new StringBuilder();

            //  Open a Session Manager
            //
            using (ReviewerSessionManager sessionManager = new ReviewerSessionManager())
            {
                //  Opent the Enterprise Geodatabase specified
                //
                PLTSLogger.Trace(@"Connecting to workspace " + msWorkspaceName);
                // A null result is the only signal that the connection failed; no exception is
                // expected here.
                mipWorkspace = GDBWorkspaceConnection.GetWorkspace(msWorkspaceName);

                //  If the workspace open was not successful, exit
                //
                if (mipWorkspace == null)
                {
                    mMessage.Append(string.Format(Properties.Resources.RevJobCreateWksOpenError, msWorkspaceName));
                    return false;
                }

                //  Validate the version 
                //
                IVersionedWorkspace ipVersionedWorkspace = mipWorkspace as IVersionedWorkspace;
                // A non-versioned workspace skips the whole version check, so msSessionVersion
                // goes on unchanged, possibly as "".
                if (ipVersionedWorkspace != null)
                {
                    // Get the version if it is empty
                    //
                    if (string.IsNullOrEmpty(msSessionVersion))
                    {
                        try
                        {
                            // The VERSION connection property is tried first; if it is absent or
                            // unreadable, the workspace's own current version name is used.
                            msSessionVersion = mipWorkspace.ConnectionProperties.GetProperty("VERSION").ToString();
                        }
                        catch
                        {
                            msSessionVersion = (ipVersionedWorkspace as IVersion).VersionInfo.VersionName;
                        }
                    }

                    // Get the version
                    //
                    IVersion ipVersion = null;
                    try
                    {
                        ipVersion = ipVersionedWorkspace.FindVersion(msSessionVersion);
                    }
                    catch { }

                    // A failed lookup is retried in upper case; for example, "sde.default" can be
                    // found as "SDE.DEFAULT".
                    if (ipVersion == null)
                    {
                        try
                        {
                            ipVersion = ipVersionedWorkspace.FindVersion(msSessionVersion.ToUpper());
                        }
                        catch { }
                    }

                    if (ipVersion != null)
                    {
                        // The name is replaced by the version's own spelling, so SetActiveSession
                        // receives the exact name the geodatabase reports.
                        msSessionVersion = ipVersion.VersionName;
                    }
                    else
                    {
                        // The message lists every version in the workspace, one per line and
                        // indented with a tab, so the caller can pick a valid name.
                        mMessage.Append("Invalid version. List of valid versions:\r\n");

                        IEnumVersionInfo ipVersions = ipVersionedWorkspace.Versions;
                        ipVersions.Reset();
                        IVersionInfo aVersion = ipVersions.Next();
                        //
                        //  Loop over the existing versions found in this workspace
                        //
                        while (aVersion != null)
                        {
                            //  Add the version name to the message
                            //
                            mMessage.Append("\t" + aVersion.VersionName+"\r\n");
                            aVersion = ipVersions.Next();
                        }

                        return false;                   
                    }
                }

                //  Setup workspace intializing
                //
                sessionManager.InitNewWorkspaces = createIfDoesNotExist;

                //  Init the tables and datasets if they do not exist.
                //
                PLTSLogger.Trace(@"Initializing workspace for sessions");
                string sMessage = "";
                if (!sessionManager.InitializeWorkspaceForSessions(mipWorkspace, eraseWks, out sMessage))
                {
                    mMessage.Append(sMessage + "\r\n");
                    // The session manager's own text comes first, then the resource message with
                    // only the file-name part of the workspace path.
                    mMessage.Append(string.Format(Properties.Resources.RevJobCreateWksNoSessionError, System.IO.Path.GetFileName(msWorkspaceName)));
                    return false;
                }
                else
                {
                    // if workspace is initialized and messgae is not empty, show in the output message
                    //
                    if (createIfDoesNotExist && sMessage.Length > 0)
                    {
                        mMessage.Append(sMessage + "\r\n");
                    }

                    // Find or create session if it is not empty
                    //
                    if (msSessionName.Length > 0)
                    {
                        PLTSLogger.Trace(@"Setting session '" + msSessionName + "' active");
                        // With createIfDoesNotExist false, a session that does not exist comes
                        // back as null and fails below.
                        mipActiveSession = sessionManager.SetActiveSession(msSessionName, msSessionVersion, createIfDoesNotExist);

                        //  If thet Session is not valid, exit
                        if (mipActiveSession == null)
                        {
                            // This resource marks its slot with %1%, so it is filled by Replace
                            // rather than string.Format.
                            mMessage.Append(Properties.Resources.RevJobCreateSetSessionError.Replace(@"%1%", msSessionName));
                            return false;
                        }
                    }
                }
            }

            //  Return sucess.
            //
            return true;
        }


        /// <summary>
        /// Erase opens the workspace with creation turned off and removes the session tables and
        /// the session dataset, without touching the version.
        /// </summary>
        public bool Erase()
        {
            //  Create a new Message and set up the working objects.
            //
            mMessage = null;
            mipWorkspace = null;
            mipActiveSession = null;

            mMessage = new StringBuilder();

            //  Open a Session Manager
            //
            ReviewerSessionManager sessionManager = new ReviewerSessionManager();

            //  Opent the Enterprise Geodatabase specified
            //
            PLTSLogger.Trace(@"Connecting to workspace " + msWorkspaceName);
            mipWorkspace = GDBWorkspaceConnection.GetWorkspace(msWorkspaceName);

            //  If the workspace open was not successful, exit
            //
            if (mipWorkspace == null)
            {
                mMessage.Append(string.Format(Properties.Resources.RevJobCreateWksOpenError, 
                                System.IO.Path.GetFileName(msWorkspaceName)));
                return false;
            }
 
            //  Setup workspace intializing
            //
            sessionManager.InitNewWorkspaces = false;

            //  Remove the session tables and datasets.
            //
            PLTSLogger.Trace(@"erasing workspace of any sessions");

            bool bfTables = false;
            bool bfDatasets = false;
            bool bfT = false;   // return value from deleting the session tables
            bool bfD = false;   // return value from deleting the session dataset
            // Both deletions run whatever the first one returns; each return value reports
            // success, and each out flag reports whether there was anything to delete.
            bfT = sessionManager.DeleteSessionTables(mipWorkspace, out bfTables);
            bfD = sessionManager.DeleteSessionDataset(mipWorkspace, out bfDatasets);
            // Failure of either deletion fails the whole erase.
            bool bfWksClean = (bfT && bfD) ? true : false;
            if (!bfWksClean)
            {
                mMessage.Append(string.Format(Properties.Resources.RevJobWksErasedError, System.IO.Path.GetFileName(msWorkspaceName)));
                return false;
            }
            else
            {
                // The message depends on what existed: deleted tables or datasets give the
                // "erased" text, and a workspace with neither gives the "no content" text.
                if (bfTables || bfDatasets)
                {
                    mMessage.Append(string.Format(Properties.Resources.RevJobWksErasedOkMsg, System.IO.Path.GetFileName(msWorkspaceName)));
                }
                else
                {
                    mMessage.Append(string.Format(Properties.Resources.RevJobWksErasedNoContentMsg, System.IO.Path.GetFileName(msWorkspaceName))); 
                }
            }

            //  Return sucess.
            //
            return true;
        }


        public Dictionary<int, string> SessionsFromWorkspace()
        {
            if (mipWorkspace == null)
            {
                return new Dictionary<int, string>();
            }

            ReviewerSessionManager sessionManager = new ReviewerSessionManager();
            // The dictionary comes straight from the session manager for the stored workspace; its
            // keys and values are whatever the manager reports.
            return sessionManager.SessionsFromWorkspace(mipWorkspace);
        }


        //
        //  Free any managed and unmanaged resources.
        //
        protected override void Dispose(bool disposing)
        {
            // Disposal only drops the references to the workspace and session; the message buffer
            // is left as it is.
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    //
                    //  Free managed resources
                    //
                    mipWorkspace = null;
                    mipActiveSession = null;
                }
            }

            //  Always call base.
            //
            base.Dispose(disposing);
        }


    }
}
