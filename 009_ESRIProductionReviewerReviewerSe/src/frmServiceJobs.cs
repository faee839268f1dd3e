/*
 * Edits one service-job file in a form. NewJob resets every control and the backing lists. LoadJob
 * reads a file through ServiceJobReader and fills the controls. SaveJob validates the controls,
 * copies them into the held RevServiceJobConfig and writes it with ServiceJobWriter. The batch
 * jobs live twice: mBatchJobs holds the entries, and the tree view holds one top-level node per
 * entry whose Name is the entry's file path. AddBatchJob and the remove button keep both in step,
 * and SaveJob pairs them by that key to keep only the checked jobs. After a save, jobs of the
 * shared service configuration that point to the same file are initialized again.
 */
namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.Production.Reviewer.Configuration;
    using ESRI.Production.Reviewer.Common.DateAndTime;
    using ESRI.Production.Reviewer.Logging;
    using ESRI.Production.Reviewer.RevCore;
    using ESRI.Production.Reviewer.RevCore.GDB;
    using ESRI.Production.Reviewer.WinCommon;
    using ESRI.Production.Reviewer.WinCommon.Forms;
    using ESRI.Production.Reviewer.ReviewerServiceController.Properties;

    /// <summary>
    /// The service-job editor: one service-job file with its workspace, session, schedule,
    /// options and batch jobs. The batch jobs show as a tree of checks; unchecking a batch job
    /// leaves it out of the saved job.
    /// </summary>
    public partial class frmServiceJobs : WinBaseForm
    {
        /// <summary>
        /// Set from outside through ServiceConfiguration; while it is null, SaveJob skips
        /// refreshing the shared jobs.
        /// </summary>
        private RevServiceConfig mServiceConfig;
        /// <summary>
        /// The object SaveJob writes. LoadJob keeps the object it read, so properties the form does
        /// not set are written back as they were read.
        /// </summary>
        private RevServiceJobConfig mJobConfig;
        /// <summary>
        /// Empty means the job has never been saved or loaded; Save then falls through to Save As,
        /// and the title shows no file.
        /// </summary>
        private string msJobFile = "";
        /// <summary>
        /// Holds the designer title without a file name, so UpdateTitle can rebuild the caption
        /// each time.
        /// </summary>
        private string msTitle;
        private TreeViewHelper mTreeHelper;
        /// <summary>
        /// Entries in the order they were added; each one matches a top-level tree node whose Name
        /// equals its BatchJobFile.
        /// </summary>
        private List<BatchJobConfigEntry> mBatchJobs = new List<BatchJobConfigEntry>();

        public frmServiceJobs()
        {
            InitializeComponent();
            // Read right after InitializeComponent, before UpdateTitle appends any file name.
            msTitle = Text;
            mTreeHelper = new TreeViewHelper(tvBatchJobs);
            // SaveJob reads Utilities.msIntervals at the combo's selected index, so the localized
            // list and that array must keep the same order.
            cmbInterval.Items.AddRange(Utilities.LocalizedIntervals);
            // The form starts in the empty state, so every control holds a value before anything
            // is loaded.
            NewJob();
        }

        /// <summary>
        /// The service configuration the tray shares: not disposed here.
        /// </summary>
        internal RevServiceConfig ServiceConfiguration
        {
            get { return mServiceConfig; }
            set { mServiceConfig = value; }
        }

        /// <summary>
        /// Loads the service-job file and shows the form.
        /// </summary>
        public void EditJob(string sFile)
        {
            // The result of LoadJob is ignored: on failure the form still shows, keeping its
            // previous job.
            LoadJob(sFile);
            if (!Visible)
                Show();
        }

        /// <summary>
        /// Starts an empty service job: start now, daily.
        /// </summary>
        internal void NewJob()
        {
            // A fresh config, so a later save does not carry hidden values of the previous job.
            mJobConfig = new RevServiceJobConfig();
            msJobFile = "";
            txtWorkspace.Text = "";
            cmbSession.Items.Clear();
            cmbSession.Text = "";
            txtStartTime.Text = "now";
            rbInterval.Checked = true;
            cmbInterval.SelectedIndex = 0;
            txtOtherInterval.Text = "";
            chkCheckChangedOnly.Checked = false;
            chkRunDefaultChecks.Checked = false;
            mBatchJobs.Clear();
            mTreeHelper.Clear();
            errorProvider1.Clear();
            UpdateTitle();
        }

        /// <summary>
        /// Reads a service-job file into the form; false, with a message, when it cannot be read.
        /// </summary>
        internal bool LoadJob(string sFile)
        {
            RevServiceJobConfig jobConfig = null;
            string sError = "";
            try
            {
                jobConfig = new ServiceJobReader().ReadServiceJobFromFile(sFile);
            }
            catch (Exception ex)
            {
                // jobConfig stays null both when the reader throws and when it returns null; in
                // the second case sError is empty and the message shows no detail.
                sError = ex.Message;
            }
            if (jobConfig == null)
            {
                MessageBox.Show(this, Resources.ServiceJobLoadError + "\r\n" + sError, Resources.ServiceJobLoadErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Clears the controls, lists and tree first; NewJob also replaces mJobConfig, so the
            // loaded config must be assigned after it.
            NewJob();
            mJobConfig = jobConfig;
            msJobFile = sFile;

            txtWorkspace.Text = jobConfig.Workspace;
            // If the workspace cannot be opened, the session list stays empty, yet the stored
            // session name is still put in the box.
            LoadSessions(GetWorkspace(jobConfig.Workspace));
            cmbSession.Text = jobConfig.Session;
            txtStartTime.Text = jobConfig.StartTime;
            // Compares the first letter of each interval name with the whole stored interval,
            // lowercased, so only a one-letter value matches. For example, "D" gives "d" and finds
            // the name starting with d, while "2d" matches none, gives -1 and lands in the
            // free-text box.
            int iInterval = Array.FindIndex(Utilities.msIntervals, delegate(string s) { return IntervalCode(s) == jobConfig.Interval.ToLower(); });
            rbInterval.Checked = iInterval >= 0;
            rbOtherInterval.Checked = iInterval < 0;
            // An index of -1 clears the combo's selection.
            cmbInterval.SelectedIndex = iInterval;
            txtOtherInterval.Text = iInterval < 0 ? jobConfig.Interval : "";
            chkCheckChangedOnly.Checked = jobConfig.CheckChangedOnly;
            chkRunDefaultChecks.Checked = jobConfig.RunDefaultChecksFromSession;
            mBatchJobs.AddRange(jobConfig.BatchJobFiles);
            mTreeHelper.LoadBatchJobs(mBatchJobs, true);
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// Adds a batch job file to the tree; false when it is no batch job or already listed.
        /// </summary>
        internal bool AddBatchJob(string sFile)
        {
            BatchJobConfigEntry entry = new FileBatchJobConfigEntry(sFile);
            foreach (BatchJobConfigEntry b in mBatchJobs)
            {
                // Plain string equality: the same file written with different case or path form
                // counts as a new job.
                if (b.BatchJobFile == sFile)
                    return false;
            }
            try
            {
                // On false, the add button is marked, and any node already added under the file
                // key is removed so the tree and list stay in step.
                if (!mTreeHelper.LoadBatchJob(entry, false))
                {
                    errorProvider1.SetError(btnAddBatchJob, Resources.ErrorProviderBatchJobStatusMessage);
                    tvBatchJobs.Nodes.RemoveByKey(sFile);
                    return false;
                }
            }
            catch (Exception ex)
            {
                PLTSLogger.LogException(ex, "Exception adding batch job:");
                MessageBox.Show(this, Resources.ErrorAddBatchJob, Resources.TreeViewErrorJobCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Clears a mark left by an earlier failed add.
            errorProvider1.SetError(btnAddBatchJob, "");
            mBatchJobs.Add(entry);
            return true;
        }

        /// <summary>
        /// Writes the form into the service-job file; false, with a message, when the job is
        /// incomplete or cannot be written.
        /// </summary>
        internal bool SaveJob(string sFile)
        {
            // Clears all marks first, so only this attempt's problems are shown.
            errorProvider1.Clear();
            if (txtWorkspace.Text.Length == 0)
            {
                errorProvider1.SetError(txtWorkspace, Resources.ErrorAddServiceJob2);
                MessageBox.Show(this, Resources.ErrorAddServiceJob2, Resources.SaveServiceJobCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            string sStart = txtStartTime.Text.Trim();
            // In preset mode the stored value is the first letter of the selected interval name,
            // or "" with no selection, which the next check rejects; otherwise it is the trimmed
            // free text.
            string sInterval = rbInterval.Checked ? (cmbInterval.SelectedIndex < 0 ? "" : IntervalCode(Utilities.msIntervals[cmbInterval.SelectedIndex])) : txtOtherInterval.Text.Trim();
            // The start time is checked in both modes; in preset mode the mark goes on the
            // interval combo, whichever of the two checks failed.
            if (!ValidateDateAndTimeFormat.IsValidDate(sStart) || (rbInterval.Checked && sInterval.Length == 0))
            {
                errorProvider1.SetError(rbInterval.Checked ? (Control)cmbInterval : txtStartTime, Resources.ErrorTimeInterval);
                MessageBox.Show(this, Resources.ErrorTimeInterval, Resources.ErrorSetIntervalCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Free-text intervals get their own format check, only in that mode.
            if (rbOtherInterval.Checked && !ValidateDateAndTimeFormat.IsValidInterval(sInterval))
            {
                errorProvider1.SetError(txtOtherInterval, Resources.ErrorProviderIntervalMessage);
                MessageBox.Show(this, Resources.ErrorOtherInterval, Resources.ErrorSetIntervalCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Checked state is read from the tree by key; an entry whose node is missing or
            // unchecked is left out of the file but stays in mBatchJobs and the tree.
            List<BatchJobConfigEntry> checkedJobs = new List<BatchJobConfigEntry>();
            foreach (BatchJobConfigEntry b in mBatchJobs)
            {
                TreeNode[] nodes = tvBatchJobs.Nodes.Find(b.BatchJobFile, false);
                if (nodes.Length > 0 && nodes[0].Checked)
                    checkedJobs.Add(b);
            }
            if (checkedJobs.Count == 0)
            {
                errorProvider1.SetError(tvBatchJobs, Resources.ErrorProviderBatchJobMessage);
                MessageBox.Show(this, Resources.ErrorProviderBatchJobMessage, Resources.SaveServiceJobErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The config is updated before writing; if the write throws, it keeps the new values
            // while ConfigFilePath and msJobFile keep the old file.
            mJobConfig.Workspace = txtWorkspace.Text;
            mJobConfig.Session = cmbSession.Text;
            mJobConfig.StartTime = sStart;
            mJobConfig.Interval = sInterval;
            mJobConfig.CheckChangedOnly = chkCheckChangedOnly.Checked;
            mJobConfig.RunDefaultChecksFromSession = chkRunDefaultChecks.Checked;
            mJobConfig.BatchJobFiles = checkedJobs;
            try
            {
                new ServiceJobWriter().WriteServiceJobToFile(mJobConfig, sFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, Resources.SaveServiceJobError + "\r\n" + ex.Message, Resources.SaveServiceJobErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Set only after a successful write, so the next Save targets the last file actually
            // written.
            mJobConfig.ConfigFilePath = sFile;
            msJobFile = sFile;
            // A job of the shared service configuration is read again, so it shows the saved file.
            if (mServiceConfig != null)
            {
                foreach (RevServiceJobConfig job in mServiceConfig.RevServiceJobs)
                {
                    // Exact path match; every matching job of the shared configuration is
                    // reinitialized, not just the first.
                    if (job.ConfigFilePath == sFile)
                        job.Initialize();
                }
            }
            UpdateTitle();
            return true;
        }

        /// <summary>
        /// Stored form of an interval name: its first letter, "d", "w" or "m".
        /// </summary>
        private static string IntervalCode(string sInterval)
        {
            // For example, a name starting with "W" gives "w". An empty name would throw
            // ArgumentOutOfRangeException.
            return sInterval.Substring(0, 1).ToLower();
        }

        private IWorkspace GetWorkspace(string sWorkspace)
        {
            // Empty text returns null with no mark; a failed open is traced, the workspace box is
            // marked, and null is returned.
            if (sWorkspace.Length == 0)
                return null;
            IWorkspace ipWks = null;
            try
            {
                ipWks = GDBWorkspaceConnection.GetWorkspace(sWorkspace);
            }
            catch (Exception ex)
            {
                PLTSLogger.Trace(ex, Resources.ErrorLoadingWorkspace + sWorkspace);
            }
            if (ipWks == null)
                errorProvider1.SetError(txtWorkspace, Resources.ErrorProviderSessionWksMessage + sWorkspace);
            return ipWks;
        }

        /// <summary>
        /// Lists the sessions of the workspace in the session box.
        /// </summary>
        private void LoadSessions(IWorkspace ipWks)
        {
            // Cleared before the null check, so an unreadable workspace leaves no stale sessions.
            cmbSession.Items.Clear();
            if (ipWks == null)
                return;
            // The manager is disposed once listing ends; only the Values of the returned
            // collection are shown.
            using (ReviewerSessionManager sessionManager = new ReviewerSessionManager())
            {
                foreach (string sSession in sessionManager.SessionsFromWorkspace(ipWks).Values)
                    cmbSession.Items.Add(sSession);
            }
        }

        private void UpdateTitle()
        {
            // For example, a title of "Jobs" with a loaded file shows "Jobs - " followed by the
            // file path.
            Text = msTitle + (msJobFile.Length > 0 ? " - " + msJobFile : "");
        }

        private void btnBrowseWorkspace_Click(object sender, EventArgs e)
        {
            using (GDBBrowseForWorkspace browse = new GDBBrowseForWorkspace(Handle))
            {
                IWorkspace ipWks = browse.Open(Resources.SelectWorkspace);
                if (ipWks == null)
                    return;
                // Removes a mark left by a workspace that failed to open before.
                errorProvider1.SetError(txtWorkspace, "");
                txtWorkspace.Text = ipWks.PathName;
                LoadSessions(ipWks);
            }
        }

        private void txtWorkspace_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError(txtWorkspace, "");
            // Runs each time the box is validated, opening the workspace again and rebuilding the
            // session list.
            LoadSessions(GetWorkspace(txtWorkspace.Text));
        }

        private void btnAddBatchJob_Click(object sender, EventArgs e)
        {
            string sFile = CommonDlgSupport.OpenFile(this, Resources.SelectBatchJob, Resources.DialogFilterForRBJAndAllFiles);
            if (sFile.Length > 0)
                AddBatchJob(sFile);
        }

        private void btnRemoveBatchJob_Click(object sender, EventArgs e)
        {
            TreeNode node = tvBatchJobs.SelectedNode;
            // Climbs to the top-level node, because only those carry the batch-job file as Name;
            // selecting any node inside a job removes the whole job.
            while (node != null && node.Parent != null)
                node = node.Parent;
            if (node == null)
                return;
            BatchJobConfigEntry entry = mBatchJobs.Find(delegate(BatchJobConfigEntry b) { return b.BatchJobFile == node.Name; });
            if (entry != null)
            {
                // The tree node goes through the helper, then the entry leaves the list, keeping
                // both in step.
                mTreeHelper.RemoveBatchJob(entry);
                mBatchJobs.Remove(entry);
            }
        }

        private void tvBatchJobs_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only the user's clicks propagate: the checks set below come back here as Unknown.
            if (e.Action == TreeViewAction.Unknown)
                return;
            mTreeHelper.UpdateChildNodes(e.Node, e.Node.Checked);
            mTreeHelper.UpdateParentNodes(e.Node, e.Node.Checked);
        }

        private void rbInterval_CheckedChanged(object sender, EventArgs e)
        {
            // Enables only the input matching the chosen mode.
            cmbInterval.Enabled = rbInterval.Checked;
            txtOtherInterval.Enabled = rbOtherInterval.Checked;
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            NewJob();
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            string sFile = CommonDlgSupport.OpenFile(this, Resources.SelectServiceJob, Resources.DialogFilterForServiceJobs);
            if (sFile.Length > 0)
                LoadJob(sFile);
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // With no file yet, Save goes through the Save As dialog.
            if (msJobFile.Length == 0)
                mnuSaveAs_Click(sender, e);
            else
                SaveJob(msJobFile);
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            string sFile = CommonDlgSupport.SaveFile(this, Resources.SaveServiceJobCaption, Resources.DialogFilterForServiceJobs);
            // An empty dialog result saves nothing.
            if (sFile.Length > 0)
                SaveJob(sFile);
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
