using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.ReviewerServiceController.Properties;
using ESRI.ArcGIS.esriSystem;
using ESRI.Production.Reviewer.RevCore;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Engine;

namespace ESRI.Production.Reviewer.ReviewerServiceController
{
    /// <summary>
    /// Convenience Manager for checking batch jobs available for service processing.
    /// </summary>
    public class TreeViewHelper
    {
        private TreeView tvwContent;

        /// <summary>
        /// Create new TreeViewHelper to manager available batch jobs from a TreeView.  Though not
        /// strictly necessary, a TreeView is used so that the batch jobs can be easily deactivated 
        /// by the user if desired.
        /// </summary>
        /// <param name="tvw"></param>
        public TreeViewHelper(TreeView tvw)
        {
            tvwContent = tvw;
        }

        /// <summary>
        /// Remove all nodes
        /// </summary>
        public void Clear()
        {
            tvwContent.Nodes.Clear();
        }

        /// <summary>
        /// Load a list of configured batch jobs
        /// </summary>
        /// <param name="jobEntries">The batch job entries</param>
        /// <param name="clear">Clear current list of nodes?</param>
        public void LoadBatchJobs(List<BatchJobConfigEntry> jobEntries, bool clear)
        {
            // BeginUpdate suspends repainting while many nodes are added; the finally block always
            // pairs it with EndUpdate, even if a job throws, so the tree is never left frozen.
            tvwContent.BeginUpdate();
            if (clear)
                tvwContent.Nodes.Clear();

            try
            {
                foreach (BatchJobConfigEntry b in jobEntries)
                {
                    // Passing false keeps earlier jobs in the list; the clear decision was already
                    // made once above.
                    LoadBatchJob(b, false);
                }
            }
            finally
            {
                tvwContent.ExpandAll();
                // After ExpandAll the view may scroll to the last node, so the first job is
                // scrolled back into view. The count check keeps an empty list from indexing past
                // the end.
                if (tvwContent.Nodes.Count > 0) tvwContent.Nodes[0].EnsureVisible();
                tvwContent.EndUpdate();
            }
        }

        /// <summary>
        /// Load a single batch job to process in the service
        /// </summary>
        /// <param name="BatchJobEntry">The batch job entry</param>
        /// <param name="clear">Clear current list of nodes?</param>
        public bool LoadBatchJob(BatchJobConfigEntry BatchJobEntry, bool clear)
        {
            if (clear)
                tvwContent.Nodes.Clear();

            // Only file entries are checked on disk; other entry types go straight to reading
            // content.
            if (BatchJobEntry.ConfigEntryType == revserviceBatchjobConfigEntry.revserviceBCEFile)
            {
                if (!Utilities.ValidateFile(BatchJobEntry.BatchJobFile, true, Utilities.BatchJobFileSuffix))
                {
                    // The invalid job still gets a node, keyed by its file path like a valid one,
                    // so RemoveBatchJob can find it and the user sees why it was skipped.
                    tvwContent.Nodes.Add(BatchJobEntry.BatchJobFile, String.Format(Resources.TreeViewInvalidBatchJob ,BatchJobEntry.BatchJobFile));
                    return false;
                }
            }
            tvwContent.Cursor = Cursors.WaitCursor;

            // The node key is the batch job file path, which RemoveBatchJob relies on. Two entries
            // with the same file share a key, and RemoveByKey removes only the first match.
            TreeNode tnBatchJob = tvwContent.Nodes.Add(BatchJobEntry.BatchJobFile, BatchJobEntry.Description);
            try
            {
                BatchJobHelper batchJobHelper = new BatchJobHelper();
                batchJobHelper.ReadContent(BatchJobEntry);
                
                Dictionary<string, List<IRevCheck>> dictRuleSets = batchJobHelper.RevChecks();
                TreeNode tnRuleSet;
                foreach (KeyValuePair<string, List<IRevCheck>> keyValuePair in dictRuleSets)
                {
                    tnRuleSet = tnBatchJob.Nodes.Add(keyValuePair.Key);

                    foreach (IRevCheck ipRevCheck in keyValuePair.Value)
                    {
                        TreeNode tnRevCheck = tnRuleSet.Nodes.Add(CommonUtil.SafeGetString(ipRevCheck.Name));
                        // A failure while reading one check's resources is swallowed, so the check
                        // keeps its name node and the remaining checks still load.
                        try
                        {
                            ICheckConfigHelper ipCheckConfigHelper = new CheckConfigHelperClass();
                            IRevResourceCollection ipRevResources;

                            // Get the SecondaryResourceKeys and call GetSecondaryResource(key) for each.
                            ipRevResources = ipCheckConfigHelper.GetResourcesFromCheckConfig(ipRevCheck.Config);
                            if (ipRevResources != null)
                            {
                                IRevResourceName resPrimary = ipRevResources.ResourceToValidate as IRevResourceName;
                                try
                                {
                                    // A missing primary resource is shown as the text "null" with
                                    // an empty type rather than being left out.
                                    string resName = "null";
                                    string resType = "";
                                    if (resPrimary != null)
                                    {
                                        resName = resPrimary.Name;
                                        resType = ((IRevResource)resPrimary).ResourceType.ToString();
                                    }
                                    tnRevCheck.Nodes.Add(string.Format(Resources.TreeViewPrimaryResource, resName, resType));
                                }
                                catch
                                {
                                }

                                IEnumBSTR enumBSTR = null;
                                enumBSTR = ipRevResources.SecondaryResourceKeys;
                                enumBSTR.Reset();
                                string key = enumBSTR.Next();
                                int secondaryresourceindex = 0;
                                // A null or empty key ends the enumeration. The index counts every
                                // key, including ones whose node failed to add, so the numbers
                                // shown can skip values.
                                while (key != null && key.Length > 0)
                                {
                                    IRevResourceName resSecondary = ipRevResources.GetSecondaryResource(key) as IRevResourceName;
                                    try
                                    {
                                        tnRevCheck.Nodes.Add(string.Format(Resources.TreeViewSecondaryResource, secondaryresourceindex, resSecondary.Name, ((IRevResource)resSecondary).ResourceType.ToString()));
                                    }
                                    catch
                                    {
                                    }
                                    secondaryresourceindex++;
                                    key = enumBSTR.Next();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    // A rule group with no checks gets a placeholder child so it still shows as a
                    // branch.
                    if (tnRuleSet.Nodes.Count == 0)
                    {
                        tnRuleSet.Nodes.Add(Resources.TreeViewEmptyChecks);
                    }
                }
                // New jobs start active: the job and every descendant are checked.
                tnBatchJob.Checked = true;
                UpdateChildNodes(tnBatchJob, true);
            }
            catch (Exception ex)
            {
                // Any failure here is logged and reported, but the partly built job node stays in
                // the tree and the method still returns true. False is returned only for an
                // invalid job file.
                PLTSLogger.LogException(ex, "Exception adding batch job to TreeView:");
                MessageBox.Show(Resources.TreeViewErrorJob, Resources.TreeViewErrorJobCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                tvwContent.Cursor = Cursors.Default;
            }
            return true;
        }

        /// <summary>
        /// Clear the nodes
        /// </summary>
        public void RemoveAll()
        {
            Clear();
        }

        /// <summary>
        /// Remove a single batch job node
        /// </summary>
        /// <param name="BatchJobEntry">Batch job to remove</param>
        public void RemoveBatchJob(BatchJobConfigEntry BatchJobEntry)
        {
            tvwContent.Nodes.RemoveByKey(BatchJobEntry.BatchJobFile);
            return;
        }

        /// <summary>
        /// Check or uncheck all inherited nodes.
        /// </summary>
        /// <param name="node">The current node</param>
        /// <param name="bCheck">True, if checked</param>
        public void UpdateChildNodes(TreeNode node, bool bCheck)
        {
            // Recursive: depth equals the tree depth, which here is job, rule group, check,
            // resource.
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                node.Nodes[i].Checked = bCheck;
                UpdateChildNodes(node.Nodes[i], bCheck);
            }
        }

        /// <summary>
        /// Verify if parent nodes should be enabled.
        /// </summary>
        /// <param name="node">The current node</param>
        public void UpdateParentNodes(TreeNode node, bool bCheck)
        {
            // Walks up to the root. A parent stays checked while at least one child is checked, so
            // unchecking the last checked child unchecks its parent, and this repeats up the
            // chain.
            bool bParentChecked = bCheck;
            if (node.Parent != null)
            {
                if (!bParentChecked) bParentChecked = GetSiblingCheckState(node);
                node.Parent.Checked = bParentChecked;
                UpdateParentNodes(node.Parent, bParentChecked);
            }
        }

         /// <summary>
        /// If the node is not checked, check it's siblings to see if any of them are checked. If no siblings of those checked
        /// reset the checkbox state to unchecked.
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool GetSiblingCheckState(TreeNode node)
        {
            // Scans all siblings on both sides without stopping early; the result is true if any
            // sibling other than the node itself is checked.
            bool bChecked = false;
            //check to the left.
            TreeNode tn = node.PrevNode;
            for (; tn != null; tn = tn.PrevNode)
            {
                if (tn.Checked) bChecked = true; ;
            }
            //check to the right
            tn = node.NextNode;
            for (; tn != null; tn = tn.NextNode)
            {
                if (tn.Checked) bChecked = true; ;
            }
            return bChecked;
        }

    }
}
