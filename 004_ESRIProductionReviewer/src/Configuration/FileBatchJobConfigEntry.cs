namespace ESRI.Production.Reviewer.Configuration
{
	using System;
	using System.Xml;
	using System.IO;

	using ESRI.ArcGIS.Geodatabase;
	using ESRI.Production.Reviewer;
	using ESRI.Production.Engine;
	using ESRI.Production.Reviewer.RevCore;
	using ESRI.Production.Reviewer.RevCore.GDB;
	using ESRI.Production.Reviewer.Engine;
	using ESRI.ArcGIS.esriSystem;

	using Properties = ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

	/// <summary>
	/// FileBatchJobConfigEntry.
	/// </summary>
	public class FileBatchJobConfigEntry : BatchJobConfigEntry
	{

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strBatchJobfile"></param>
		public FileBatchJobConfigEntry(string strBatchJobfile) : base(strBatchJobfile, revserviceBatchjobConfigEntry.revserviceBCEFile)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="node"></param>
		public FileBatchJobConfigEntry(XmlNode node) : base(node, revserviceBatchjobConfigEntry.revserviceBCEFile)
		{
		}

		#region "Properties Section"
		public override string Description
		{
			get
			{
				return this.BatchJobName + " (" + BatchJobFile + ")";
			}
		}
		#endregion

		#region "Operations Section"
		/// <summary>
		/// Returns an IRevBatchJob object.
		/// </summary>
		/// <returns></returns>
		public override IRevBatchJob GetBatchJob()
		{
			RevBatchJobUtil pUtil = new RevBatchJobUtil();
			IRevBatchJob pNewRBJ = null;

			IWorkspace pWorkspace = null;

			// Get the geodatabase.
			if (0 < ProductionDatabase.Length)
			{
				try
				{
					pWorkspace = GDBWorkspaceConnection.GetWorkspace(ProductionDatabase);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.GettingProductionDBError, new object[] { ProductionDatabase }) + ex.Message);
				}

				// see if we need to get a different version of it.
				IVersionedWorkspace pVWorkspace = pWorkspace as IVersionedWorkspace;
				// A workspace that is not versioned is used as opened, and any configured version
				// name is then ignored.
				if (pVWorkspace != null)
				{
					IWorkspace pSWorkspace = null;
					if (0 < ProductionDatabaseVersion.Length)
					{
						try
						{
							// Exceptions from FindVersion are swallowed so that a missing version
							// ends in the single not-found message below.
							pSWorkspace = pVWorkspace.FindVersion(ProductionDatabaseVersion) as IWorkspace;
						}
						catch
						{
						}
						if (pSWorkspace == null)
						{
							throw new Exception(string.Format(Properties.Resources.VersionNotFoundInWorkspace, new object[] { ProductionDatabaseVersion, ProductionDatabase }));
						}
					}
					else
					{
						// Use the default version.
						pSWorkspace = pVWorkspace.DefaultVersion as IWorkspace;
					}
					// If DefaultVersion yields no workspace, the workspace opened from the
					// connection is kept.
					if (pSWorkspace != null)
					{
						pWorkspace = pSWorkspace;
					}
				}
			}

			// Try loading the job.
			try
			{
				// Without a production database the workspace stays null, and the job opens from
				// the file alone, with no database bound.
				if (pWorkspace != null)
				{
					IPLTSProcessingErrorCollection pPLTSProcErrColl = new PLTSProcessingErrorCollectionClass();

					pNewRBJ = pUtil.Open(BatchJobFile, "", pWorkspace, pPLTSProcErrColl);
				}
				else
				{
					pNewRBJ = pUtil.Open(BatchJobFile, false);
				}
			}
			catch
			{
				throw;
			}
			// Open can report failure through ErrorOnLastOperation rather than throwing, so the
			// flag is checked after either branch.
			if (pUtil.ErrorOnLastOperation)
			{
				throw new Exception(pUtil.LastError);
			}

			return pNewRBJ;
		}
		#endregion

		#region "BatchJobConfigEntry Members"
		public override string BatchJobName
		{
			get
			{
				// The name is the file name without its folder or extension, e.g.
				// "C:\jobs\roads.rbj" gives "roads".
				return System.IO.Path.GetFileNameWithoutExtension(BatchJobFile);
			}
		}

		public override bool Equals(BatchJobConfigEntry OtherConfigEntry)
		{
			// Entries match on the exact, case-sensitive file path and the entry type; the
			// database and version are not compared.
			if (BatchJobFile == OtherConfigEntry.BatchJobFile)
				if (ConfigEntryType == OtherConfigEntry.ConfigEntryType)
					return true;
			return false;
		}

		public override string ToString()
		{
			return BatchJobFile;
		}

		public override string ToXML()
		{
			// The database and version are written only when set, as the reader takes them as optional.
			string strResult = string.Format("<add key=\"{0}\" value=\"{1}\"", RevServiceJobConfig.BatchJobElementName, System.Security.SecurityElement.Escape(BatchJobFile));
			if (0 < ProductionDatabase.Length)
				strResult += string.Format(" {0}=\"{1}\"", ProductionDatabaseAttribute, System.Security.SecurityElement.Escape(ProductionDatabase));
			if (0 < ProductionDatabaseVersion.Length)
				strResult += string.Format(" {0}=\"{1}\"", ProductionDatabaseVersionAttribute, System.Security.SecurityElement.Escape(ProductionDatabaseVersion));
			return strResult + " />\r\n";
		}
		#endregion
	}
}
