/*
 * Holds one batch job file path with its id, the ids of the workspaces it applies to, a version
 * string and a fixed flag. The Is93, Is10 and IsCurrent flags read and write that one version
 * string, so setting one changes what the others report. Dispose empties and drops the workspace
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Catalog;
using ESRI.Production.Reviewer.Engine;

namespace ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing
{
    public class RevBatchJobItem : DisposableObject 
    {
        
        /// <summary>
        /// Kept free of duplicates by AddWorkspaceId; null after Dispose, so WorkspaceIDS then
        /// returns null.
        /// </summary>
        private List<int> mlstWorkspaceIds;
		private string msBatchJob = "";
        private int mID = -1;
        /// <summary>
        /// The flag setters only write one of four fixed strings, but the Version setter accepts
        /// any string.
        /// </summary>
        private string msVersion = "9.2";
        private bool _wasFixed;

        public RevBatchJobItem(int id, string batchJobFile)
        {
            mlstWorkspaceIds = new List<int>();
            msBatchJob = batchJobFile;
            mID = id;
        }

        public int BatchJobID
        {
            get { return mID; }
        }
        public string BatchJob
        {
            get { return msBatchJob; }
        }
        public string BatchJobName
        {
            // For "C:\jobs\a.rbj" this gives "a.rbj", and Folder gives "C:\jobs".
            get { return System.IO.Path.GetFileName(msBatchJob); }
        }
        public string Folder
        {
            get { return System.IO.Path.GetDirectoryName(msBatchJob); }
        }

        public List<int> WorkspaceIDS
        {
            get { return mlstWorkspaceIds; }
        }

        public string Version
        {
            get { return msVersion; }
            set { msVersion = value; }
        }
        public bool Is93
        {
            // Exact case-insensitive match, so a version of "9.3/10.0" makes Is93 false.
            get { return string.Compare(Version, "9.3", true) == 0; }
            set
            {
                if (value)
                {
                    msVersion = "9.3";
                }
                else
                {
                    // Clearing any flag sets "9.2" whatever the version was, e.g. Is93 = false on
                    // "9.3/10.0" still yields "9.2".
                    msVersion = "9.2";
                }

            }
        }

        public bool Is10
        {
            get { return string.Compare(Version, "9.3/10.0", true) == 0; }
            set
            {
                if (value)
                {
                    msVersion = "9.3/10.0";
                }
                else
                {
                    msVersion = "9.2";
                }

            }
        }
        public bool IsCurrent
        {
            get { return string.Compare(Version, "9.3/10.0/10.1", true) == 0; }
            set
            {
                if (value)
                {
                    msVersion = "9.3/10.0/10.1";
                }
                else
                {
                    msVersion = "9.2";
                }

            }
        }
        public bool WasFixed
        {
            get { return _wasFixed; }
            set
            {
                _wasFixed = value;
            }
        }

        public void AddWorkspaceId(int wid)
        {
            // Adding 5 twice leaves a single 5.
            if (!mlstWorkspaceIds.Contains(wid))
            {
                mlstWorkspaceIds.Add(wid);
            }
        }

        public void RemoveWorkspaceId(int wid)
        {
            if (mlstWorkspaceIds.Contains(wid))
            {
                mlstWorkspaceIds.Remove(wid);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // A second Dispose call skips the clearing, but base.Dispose still runs each time.
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    if (mlstWorkspaceIds != null)
                    {
                        mlstWorkspaceIds.Clear();
                        mlstWorkspaceIds = null;
                    }
                }
            }
            base.Dispose(disposing);
        }

 
    }
}
