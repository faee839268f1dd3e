/*
 * Turns a batch job into a map from group name to the IRevCheck objects in that group, and finds a
 * single check by group and name. ReadContent must run first. It replaces the stored map, walks
 * the job's group names until a null or empty name, and copies each group's set members that are
 * IRevCheck. RevChecks and FindRevCheck only read that map, so before ReadContent they give null.
 */
namespace ESRI.Production.Reviewer.ReviewerServiceController
{
  using System;
  using System.Collections.Generic;
  using ESRI.ArcGIS.esriSystem;
  using ESRI.Production.Engine;
  using ESRI.Production.Reviewer.Configuration;
  using ESRI.Production.Reviewer.Logging;
  using System.Runtime.InteropServices;

  public class BatchJobHelper
  {
    #region Public Members

    public BatchJobHelper()
    {
    }

    ///<summary>Return the list of GroupName and List<RevChecks> for this batch job file</summary>
    public Dictionary<string, List<IRevCheck>> RevChecks()
    {
      // Returns the stored dictionary itself, so the caller sees whatever ReadContent last built.
      return mDictRevChecks;
    }
    ///<summary>Use Engine code to parse the Batch job file into a set of remote 
    ///database(s) with group names and the list of RevChecks associated with that group. </summary>
    public void ReadContent(BatchJobConfigEntry BatchJobEntry)
    {
      msFileName = BatchJobEntry.BatchJobFile;
      // The old map is cleared before it is replaced, so a dictionary handed out earlier by
      // RevChecks becomes empty instead of keeping the previous job's groups.
      if (mDictRevChecks != null)
      {
        mDictRevChecks.Clear();
        mDictRevChecks = null;
      }
      mDictRevChecks = new Dictionary<string,List<IRevCheck>>();

      // COM and other exceptions are logged and swallowed; the map then holds only the groups read
      // before the failure, or none.
      try
      {
        ///<remarks>Parse the file</remarks>
        IRevBatchJob job = BatchJobEntry.GetBatchJob();
        if (job != null)
        {
          IEnumBSTR enumBstr = null;
          job.Groups(out enumBstr);
          enumBstr.Reset();
          string sGroup = enumBstr.Next();
          // Enumeration stops at the first null or empty group name, so no group listed after such
          // a name is read.
          while (sGroup != null && sGroup.Length > 0)
          {
            List<IRevCheck> listRevChecks = new List<IRevCheck>();
            ISet pSet = job.GetCheckGroup(sGroup);
            pSet.Reset();
            // Count bounds the loop while Next advances through the set; members that are not
            // IRevCheck are skipped, so a group can map to an empty list.
            for (int cnt = 0; cnt < pSet.Count; cnt++)
            {
              IRevCheck revCheck = pSet.Next() as IRevCheck;
              if (revCheck != null)
              {
                listRevChecks.Add(revCheck);
              }
            }
            // A group name that appears twice has its checks appended to the existing list rather
            // than replacing it.
            if (mDictRevChecks.ContainsKey(sGroup))
            {
              mDictRevChecks[sGroup].AddRange(listRevChecks);
            }
            else
              mDictRevChecks.Add(sGroup, listRevChecks);
            sGroup = enumBstr.Next();
          }
        }
      }
      catch (COMException ex)
      {
        PLTSLogger.Trace(ex, "Arcobjects Exception reading batch job");
      }
      catch (Exception ex)
      {
        PLTSLogger.Trace(ex, "System Exception reading batch job");
      }
    }
    ///<summary>Return an engine RevCheck for the specified group and check</summary>
    public IRevCheck FindRevCheck(string sGroup, string sCheck)
    {
      if (mDictRevChecks == null)
        return null;
      // Names from Utilities.RevCheckToString are compared after lower-casing both sides, so "ABC"
      // matches "abc". The first match in list order is returned, and an unknown group or name
      // gives null.
      if (mDictRevChecks.ContainsKey(sGroup))
      {
        List<IRevCheck> pList = mDictRevChecks[sGroup];
        for (int i = 0; i < pList.Count; i++)
        {
          IRevCheck pRevCheck = pList[i];
          string sCheckName = Utilities.RevCheckToString(pRevCheck);
          if ((sCheckName.ToLower()).CompareTo(sCheck.ToLower()) == 0)
            return pRevCheck;
        }
      }
      return null;
    }

    #endregion

    #region Private Members
    private string msFileName = "";
    private Dictionary<string, List<IRevCheck>> mDictRevChecks;
    #endregion
  }
}
