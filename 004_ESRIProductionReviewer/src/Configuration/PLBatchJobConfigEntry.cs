/*
 * Describes a batch job held inside a Product Library rather than in a loose file, read from an
 * XML add element with "pl" and "type" attributes, plus either "dmv" or "pc". GetBatchJob
 * initializes the production application and opens the Product Library workspace and the
 * production database workspace, rejecting either one if it is not a valid, up-to-date workspace
 * of its kind. It then picks a data model version, either the stored ID or the database's active
 * one, and fetches the job from the library by type and name. It points the job's resources at the
 * production database, or at a named version of it, and finally releases the COM objects. ToXML
 * writes the entry back as attributes, and Equals compares those serialized strings.
 */
namespace ESRI.Production.Reviewer.Configuration
{
	using System;
	using System.Text;

	using System.Xml;
	using System.IO;

	using ESRI.ArcGIS.Geodatabase;
	using ESRI.Production.Engine;
	using ESRI.Production.Reviewer.RevCore.GDB;
	using ESRI.ArcGIS.esriSystem;

	using ESRI.Production.Reviewer.Engine;

	using Properties = ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

	/// <summary>
	/// PLBatchJobConfigEntry:
	/// </summary>
	public class PLBatchJobConfigEntry : BatchJobConfigEntry
	{
		/// <summary>
		/// These attribute names are looked up when reading a node, while ToXML writes "type", "pl"
		/// and "dmv" as literal text, so renaming one means changing both places.
		/// </summary>
		public static readonly string ProductLibraryAttribute = "pl";
		public static readonly string ModelVersionAttribute = "dmv";
		public static readonly string BatchJobTypeAttribute = "type";

		/// <summary>
		/// Set only by the XmlNode constructor when a "pc" attribute is present; in that case "dmv"
		/// is not required and the model version stays empty.
		/// </summary>
		private bool m_bContainsProductClass = false;

		private string m_strProductLibPath = "";
		private string m_strBatchJobType = "";
		private string m_strModelVersionID = "";

		/// <summary>
		/// The "pc" attribute is read by the XmlNode constructor, but ToXML does not write it.
		/// </summary>
		private readonly string m_strProductClassAttribute = "pc";
		private string m_strProductClass = "";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="strBatchJobFile"></param>
		public PLBatchJobConfigEntry(string strBatchJobFile) : base(strBatchJobFile, revserviceBatchjobConfigEntry.revserviceBCEProductLibrary)
		{
		
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="node"></param>
		public PLBatchJobConfigEntry(XmlNode node) : base(node, revserviceBatchjobConfigEntry.revserviceBCEProductLibrary)
		{
			// Each required attribute is checked in turn, so the exception names the first
			// attribute that is missing.
			if (node.Attributes.GetNamedItem(ProductLibraryAttribute) == null)
			{
				throw new Exception("XmlNode is not a valid Product Library batch job configuration entry. \"" + ProductLibraryAttribute + "\" attribute is missing.");
			}

			// "pc" is read before the "dmv" check because its presence decides whether "dmv" is
			// mandatory.
			if (node.Attributes.GetNamedItem(m_strProductClassAttribute) != null)
			{
				m_bContainsProductClass = true;
				m_strProductClass = node.Attributes.GetNamedItem(m_strProductClassAttribute).InnerText;
			}

			if (node.Attributes.GetNamedItem(BatchJobTypeAttribute) == null)
			{
				throw new Exception("XmlNode is not a valid Product Library batch job configuration entry. \"" + BatchJobTypeAttribute + "\" attribute is missing.");
			}

			// E.g. a node with pl, type and pc but no dmv is accepted, while the same node without
			// pc throws here.
			if (m_bContainsProductClass == false)
			{
				if (node.Attributes.GetNamedItem(ModelVersionAttribute) == null)
				{
					throw new Exception("XmlNode is not a valid Product Library batch job configuration entry. \"" + ModelVersionAttribute + "\" attribute is missing.");
				}
			}

			this.m_strProductLibPath = node.Attributes.GetNamedItem(ProductLibraryAttribute).InnerText;
			this.m_strBatchJobType = node.Attributes.GetNamedItem(BatchJobTypeAttribute).InnerText;
			if (m_bContainsProductClass == false)
			{
				this.m_strModelVersionID = node.Attributes.GetNamedItem(ModelVersionAttribute).InnerText;
			}
		}

		#region "Properties Section"
		/// <summary>
		/// Get/Set the Product Library path.
		/// </summary>
		public string ProductLibraryPath
		{
			get { return m_strProductLibPath; }
			set { m_strProductLibPath = value; }
		}

		/// <summary>
		/// Get/Set the Batch Job type.
		/// </summary>
		public string BatchJobType
		{
			get { return m_strBatchJobType; }
			set { m_strBatchJobType = value; }
		}

		/// <summary>
		/// Get/Set the Model Version ID.
		/// </summary>
		public string DataModelVersionID
		{
			get { return m_strModelVersionID; }
			set { m_strModelVersionID = value; }
		}

		/// <summary>
		/// True only for an entry built from XML that carried a "pc" attribute; the string
		/// constructor leaves it false.
		/// </summary>
		public bool HasProductClass
		{
			get { return m_bContainsProductClass; }
		}

		public override string Description
		{
			get
			{
				// Unlike file entries, the description shows the localized Product Library label
				// instead of a path.
				return this.BatchJobName + " (" + 
					Properties.Resources.ProductLibrary + ")";
			}
		}
		#endregion

		#region "Operations Section"
		public override IRevBatchJob GetBatchJob()
		{
			// With no library path set, none of the steps below run and the method throws
			// PLBatchJobMissingPLEntry at the end.
			if (m_strProductLibPath.Length > 0)
			{
				// Initialize the production app.
				IProductionAppInitialize pProductionInitialize = new ProductionAppInitializeClass();
				IGPMessages pMessages = new GPMessagesClass();
				try
				{
					// A failed initialization is ignored and the remaining steps are still
					// attempted.
					pProductionInitialize.Initialize(null, pMessages);
				}
				catch
				{
					// Try it anyway.
				}

				// Open up the workspaces involved.
				IProductLibraryWorkspaceFactory pPLFact = new ProductLibraryWorkspaceFactoryClass();
				IProductionDatabaseWorkspaceFactory pProdDBFact = new ProductionDatabaseWorkspaceFactoryClass();
				IPLReviewerUtilities pPLUtil = new RevUtilsClass();

				// First the Product Library.
				IWorkspace pWorkspace = null;
				try
				{
					// The library path is resolved to a workspace; a failure is rethrown with the
					// path in the message.
					pWorkspace = (pPLUtil as IRevUtils).GetWorkspaceFromFile(m_strProductLibPath);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.GettingProductLibraryError, new object[] { m_strProductLibPath }) + " " + ex.Message);
				}

				IProductLibrary pProdLib = null;
				try
				{
					// The workspace must be a Product Library and report pwvsUpToDate. The
					// PLInvalidWorkspace exception thrown here is caught just below and wrapped
					// again with the workspace path.
					if (pPLFact.IsProductLibraryWorkspace(pWorkspace, "") == false || productionWorkspaceVersionStatus.pwvsUpToDate != pPLFact.IsUpToDate(pWorkspace, ""))
					{
						throw new Exception(Properties.Resources.PLInvalidWorkspace);
					}

					string strOwner = "";
					// The first owner returned is used; with no owners, or a null array, the
					// library is opened with an empty owner string.
					IBSTRArray pOwners = pPLFact.GetProductLibraryWorkspaceOwners(pWorkspace);
					if (pOwners != null)
					{
						if (0 < pOwners.Count)
						{
							strOwner = pOwners.GetString(0);
						}
					}

					pProdLib = pPLFact.OpenFromWorkspace(pWorkspace, strOwner);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.GetProductLibraryError, new object[] { pWorkspace.PathName }) + " " + ex.Message);
				}

				IWorkspace pPDBWorkspace = null;
				try
				{
					// The production database is opened at its base workspace here; switching to a
					// named version happens only after the job has been fetched.
					pPDBWorkspace = (pPLUtil as IRevUtils).GetWorkspaceFromFile(ProductionDatabase);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.GettingProductionDBError, new object[] { ProductionDatabase }) + " " + ex.Message);
				}

				IProductionDatabase pProdDB = null;
				try
				{
					// Applies the same kind-and-up-to-date test as the library, and the same
					// first-owner rule below.
					if (pProdDBFact.IsProductionDatabaseWorkspace(pPDBWorkspace) == false
						|| productionWorkspaceVersionStatus.pwvsUpToDate != pProdDBFact.IsUpToDate(pPDBWorkspace, ""))
					{
						throw new Exception(Properties.Resources.PDBInvalidWorkspace);
					}

					string strOwner = "";
					IBSTRArray pOwners = pProdDBFact.GetProductionDatabaseWorkspaceOwners(pPDBWorkspace);
					if (pOwners != null)
					{
						if (0 < pOwners.Count)
						{
							strOwner = pOwners.GetString(0);
						}
					}

					pProdDB = pProdDBFact.OpenFromWorkspace(pPDBWorkspace, strOwner);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.GettingProductionDBError, new object[] { pPDBWorkspace.PathName }) + " " + ex.Message);
				}

				UID pModelVerID = null;
				// An empty stored ID falls back to the database's active model version, and a null
				// result throws. Otherwise the stored string becomes the value of a new UID.
				if (string.IsNullOrEmpty(m_strModelVersionID))
				{
					// use the active data model.
					pModelVerID = ProductionDatabaseEngineUtilities.ProductionDatabase_GetActiveModelVersionID(pProdDB);
					if (pModelVerID == null)
					{
						throw new Exception(Properties.Resources.GetActiveModelVersion);
					}
				}
				else
				{
					UID theUID = new UIDClass();
					theUID.Value = m_strModelVersionID;
					pModelVerID = theUID;
				}

				// The model version must exist in the Product Library; if the lookup returns null,
				// the error names the UID value that was tried.
				ICKBModelVersion pModelVersion = ProductLibraryEngineUtilities.ProductLibrary_GetCKBModelVersionById(pProdLib, pModelVerID);
				if (pModelVersion == null)
				{
					throw new Exception(string.Format(Properties.Resources.GetDataModelVersion, new object[] { pModelVerID.Value.ToString() }));
				}

				// Load up the batch job.
				IRevBatchJob pRBJ = null;
				try
				{
					// The library is passed as an IProductEnvironment, and the job is selected by
					// BatchJobType and the BatchJobFile value.
					pRBJ = pPLUtil.GetBatchJobFromProductLibrary((IProductEnvironment)pProdLib, pModelVersion, BatchJobType, BatchJobFile);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.GettingBatchJobFromPLError, new object[] { BatchJobFile }) + ": " + ex.Message);
				}

				// update the resources for this batch job.
				if (ProductionDatabaseVersion.Length > 0)
				{
					// A version name is applied only to a versioned workspace; for any other
					// workspace the name is ignored and the base workspace is used.
					IVersionedWorkspace pVWorkspace = pPDBWorkspace as IVersionedWorkspace;
					if (pVWorkspace != null)
					{
						IWorkspace pSWorkspace = null;
						try
						{
							// Errors are swallowed so that a missing version reaches the null
							// check and raises the message naming both the version and the
							// database.
							pSWorkspace = pVWorkspace.FindVersion(ProductionDatabaseVersion) as IWorkspace;
						}
						catch
						{
						}
						if (pSWorkspace == null)
						{
							throw new Exception(string.Format(Properties.Resources.VersionNotFoundInWorkspace, new object[] { ProductionDatabaseVersion, ProductionDatabase }));
						}

						pPDBWorkspace = pSWorkspace;
					}
				}

				try
				{
					// Rebinds the fetched job's resources to the final workspace, which is either
					// the base or the version.
					pPLUtil.UpdateBatchJobResource(pRBJ, pPDBWorkspace);
				}
				catch (Exception ex)
				{
					throw new Exception(string.Format(Properties.Resources.UpdatingRBJResourcesError, new object[] { ProductionDatabase }) + " " + ex.Message);
				}

				//release and unload the app.
				if (pProductionInitialize != null)
				{
					// Cleanup is reached only when every step above succeeded, and shutdown comes
					// before the initializer is released.
					pProductionInitialize.Shutdown();
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pProductionInitialize);
				}
				pProductionInitialize = null;

				if (pProdLib != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pProdLib);
				}
				pProdLib = null;

				if (pProdDB != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pProdDB);
				}
				pProdDB = null;

				if (pPLFact != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pPLFact);
				}
				pPLFact = null;

				if (pProdDBFact != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pProdDBFact);
				}
				pProdDBFact = null;

				if (pWorkspace != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pWorkspace);
				}
				pWorkspace = null;

				if (pPDBWorkspace != null)
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(pPDBWorkspace);
				}
				pPDBWorkspace = null;

				pPLUtil = null;

				return pRBJ;
			}

			// Reached only when ProductLibraryPath is empty.
			throw new Exception(Properties.Resources.PLBatchJobMissingPLEntry);
		}
		#endregion


		#region "BatchJobConfigEntry Members"

		public override bool Equals(BatchJobConfigEntry OtherConfigEntry)
		{
			// Compares the full ToXML strings ignoring case, so the same job with a different
			// pdbversion or dmv is a different entry, while a difference only in "pc" is not seen.
			return ToXML().Equals(OtherConfigEntry.ToXML(), StringComparison.InvariantCultureIgnoreCase);
		}

		public override string BatchJobName
		{
			get
			{
				return System.IO.Path.GetFileNameWithoutExtension(BatchJobFile);
			}
		}

		public override string ToString()
		{
			// Shows the localized Product Library label in place of the library path.
			return BatchJobFile + " (" + Properties.Resources.ProductLibrary + ")";
		}

		public override string ToXML()
		{
			// The job name, the library path and the database path pass through
			// SecurityElement.Escape, so characters such as & or quotes become XML entities; type
			// and dmv are inserted as stored.
			string strResult = string.Format("<add key=\"{0}\" value=\"{1}\" type=\"{2}\" pl=\"{3}\" pdb=\"{4}\" dmv=\"{5}\"", RevServiceJobConfig.BatchJobElementName, System.Security.SecurityElement.Escape(BatchJobFile), m_strBatchJobType, System.Security.SecurityElement.Escape(m_strProductLibPath), System.Security.SecurityElement.Escape(ProductionDatabase), m_strModelVersionID);
			// The pdbversion attribute appears only when a version is set, and the element is
			// self-closed in both branches.
			if (0 < ProductionDatabaseVersion.Length)
			{
				strResult += string.Format(" pdbversion=\"{0}\" />\r\n", ProductionDatabaseVersion);
			}
			else
			{
				strResult += " />\r\n";
			}

			return strResult;
		}
		#endregion
	}
}
