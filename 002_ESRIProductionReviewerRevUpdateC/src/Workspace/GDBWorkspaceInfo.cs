using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

using ESRI.Production.Reviewer.RevUpdateCore;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.Reviewer.RevUpdateCore.Workspace
{
	public class GDBWorkspaceInfo : DisposableObject, System.IComparable
	{
        public static readonly string ms93WorksHeader = "<WorkspaceName xsi:type=\"typens:WorkspaceName\" "
                + "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" "
                + "xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" "
                + "xmlns:typens=\"http://www.esri.com/schemas/ArcGIS/9.3\">";
		public static readonly string msWorksHeader = "<WorkspaceName xsi:type=\"typens:WorkspaceName\" "
													+ "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" "
													+ "xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" "
													+ "xmlns:typens=\"http://www.esri.com/schemas/ArcGIS/10.0\">";
		public static readonly string ms101WorksHeader = "<WorkspaceName xsi:type=\"typens:WorkspaceName\" "
																+ "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" "
																+ "xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" "
																+ "xmlns:typens=\"http://www.esri.com/schemas/ArcGIS/10.1\">";
		public static readonly string msWorksFooter = "</WorkspaceName>";

        public static readonly string ms93RelClassHeader = "<XMLPersistedObject xsi:type='typens:XMLPersistedObject' xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:typens='http://www.esri.com/schemas/ArcGIS/9.3'>";
        public static readonly string ms93RelClassFooter = "</XMLPersistedObject>";

		private bool _isFrom93RelCheck;
		private int mWID;
		private string msInnerXML = "";
		private string msReplacementXML = "";
		private WorkspaceIsValid mbIsValid = WorkspaceIsValid.ValidateUnknown;
		private List<string> mlstBatchJobs = new List<string>();
		private List<int> mWIDsFromConversion = new List<int>();
		
		#region GDBWorkspaceInfo Constructors
		
		public GDBWorkspaceInfo(string xml, bool validate, int id, bool isFrom93RelCheck)
		{
			_isFrom93RelCheck = isFrom93RelCheck;
			msInnerXML = xml;
			mWID = id;
			if( validate )
				Validate();
		}

		public GDBWorkspaceInfo(GDBWorkspaceInfo wiCopy)
		{
			msInnerXML = wiCopy.InnerXML;
			msReplacementXML = wiCopy.ReplacementXML;
			mbIsValid = wiCopy.IsValid;
			mWID = wiCopy.WorkspaceID;
			_isFrom93RelCheck = wiCopy.Is93RelationshipClass;
			mlstBatchJobs.AddRange(wiCopy.BatchJobs);

			if (wiCopy.mWIDsFromConversion.Count > 0)
				mWIDsFromConversion.AddRange(wiCopy.mWIDsFromConversion);
		}
		#endregion

		#region Misc. Helper Methods

		/// <summary>
		/// Returns the children of the root element, so the caller can wrap the body in a different
		/// header later. Null or empty input gives "", and malformed XML throws from LoadXml.
		/// </summary>
		public static string StripOffWorkspaceHeader(string xml)
		{
			if (xml == null || xml.Length == 0)
				return "";

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);

			return doc.DocumentElement.InnerXml;
		}

		public static string GetDisplayName(string xmlWks)
		{
			int iEndBlock = -1;
			string sName = "";

			// look for the path name in the xml
			int iStartBlock = xmlWks.IndexOf("PathName>", 0, StringComparison.CurrentCultureIgnoreCase);
			// The test is "> 0" rather than ">= 0", so a tag found at index 0 is treated as
			// missing. Every lookup below follows the same rule.
			if (iStartBlock > 0)
			{
				iEndBlock = xmlWks.IndexOf("</PathName", 0, StringComparison.CurrentCultureIgnoreCase);
				if (iEndBlock > 0)
				{
					sName = xmlWks.Substring(iStartBlock + "PathName>".Length,
											 iEndBlock - (iStartBlock + "PathName>".Length));

					// For an .sde connection file, use just the file name
					if (Path.GetExtension(sName).ToLower() == ".sde")
					{
						// For example, "C:\conn\prod.sde" becomes "prod.sde", while other paths
						// are shown in full.
						sName = Path.GetFileName(sName);
					}
				}
			}

			// if sName is not yet populated by PathName, look for the SERVER and INSTANCE
			if (sName.Length == 0)
			{
				iStartBlock = xmlWks.IndexOf(
					"SERVER</Key><Value xsi:type=\"xs:string\">",
					0,
					StringComparison.CurrentCultureIgnoreCase);

				if (iStartBlock > 0)
				{
					iEndBlock = xmlWks.IndexOf("</Value>", iStartBlock, StringComparison.CurrentCultureIgnoreCase);
					if (iEndBlock > 0)
					{
						string serverName = xmlWks.Substring(
							iStartBlock + "SERVER</Key><Value xsi:type=\"xs:string\">".Length,
							iEndBlock - (iStartBlock + "SERVER</Key><Value xsi:type=\"xs:string\">".Length));

						sName = serverName;

						// Now get instance
						string instanceName = "";
						// If INSTANCE is absent, the name is the server alone. The search starts at
						// the end of the SERVER value, so an INSTANCE key that comes before SERVER
						// is not found.
						iStartBlock = xmlWks.IndexOf(
							"INSTANCE</Key><Value xsi:type=\"xs:string\">",
							iEndBlock,
							StringComparison.CurrentCultureIgnoreCase);

						iEndBlock = (iStartBlock < 0) ? -1 : xmlWks.IndexOf("</Value>", iStartBlock, StringComparison.CurrentCultureIgnoreCase);
						if (iEndBlock > 0)
						{
							instanceName = xmlWks.Substring(
								iStartBlock + "INSTANCE</Key><Value xsi:type=\"xs:string\">".Length,
								iEndBlock - (iStartBlock + "INSTANCE</Key><Value xsi:type=\"xs:string\">".Length));

							// For example, server "gis01" and instance "5151" give "gis01:5151".
							sName += ":" + instanceName;
						}
					}
				}
			}

			// If we still haven't got anything, look for the DATABASE
			if (sName.Length == 0)
			{
				iStartBlock = xmlWks.IndexOf(
					"DATABASE</Key><Value xsi:type=\"xs:string\">",
					0,
					StringComparison.CurrentCultureIgnoreCase);

				if (iStartBlock > 0)
				{
					iEndBlock = xmlWks.IndexOf("</Value>", iStartBlock, StringComparison.CurrentCultureIgnoreCase);
					if (iEndBlock > 0)
					{
						string databaseName = xmlWks.Substring(
							iStartBlock + "DATABASE</Key><Value xsi:type=\"xs:string\">".Length,
							iEndBlock - (iStartBlock + "DATABASE</Key><Value xsi:type=\"xs:string\">".Length));
						
						sName = databaseName;
					}
				}
			}

            // If we AGAIN still haven't got anything, look for a relationship class
            if (sName.Length == 0)
            {
                iStartBlock = xmlWks.IndexOf("<RelationshipClassName>", 0, StringComparison.CurrentCultureIgnoreCase);

                if (iStartBlock >= 0)
                {
                    // This finds the first "</" after the tag, which closes RelationshipClassName
                    // only when its value holds no nested element.
                    iEndBlock = xmlWks.IndexOf("</", iStartBlock);
                    string relClass = xmlWks.Substring(iStartBlock + "<RelationshipClassName>".Length,
                        iEndBlock - (iStartBlock + "<RelationshipClassName>".Length));

                    sName = relClass;

                    iStartBlock = xmlWks.IndexOf("<LocationName>", 0, StringComparison.CurrentCultureIgnoreCase);
                    if (iStartBlock >= 0)
                    {
                        iEndBlock = xmlWks.IndexOf("</LocationName>", iStartBlock);
                        if (iEndBlock > 0)
                        {
                            sName += ", " + xmlWks.Substring(iStartBlock + "<LocationName>".Length,
                                iEndBlock - (iStartBlock + "<LocationName>".Length));

                        }
                    }
                }
            }
			return sName;
		}

        /// <summary>
        /// Used for the hashing key into a table of GDBWorkSpaceInfos.
        /// For a relationship class it is the class name and location name,
        /// otherwise it is the lower-cased, trimmed xml.
        /// </summary>
        /// <param name="xmlWks"></param>
        /// <param name="isRelationshipWksXML"></param>
        /// <returns></returns>
		public static string GetLookupKey(string xmlWks, bool isRelationshipWksXML)
		{
            if (isRelationshipWksXML)
            {
                string key = "";
                int iStart = xmlWks.IndexOf("<RelationshipClassName>", 0, StringComparison.CurrentCultureIgnoreCase);
                int iEnd = xmlWks.IndexOf("</RelationshipClassName>", iStart);
                key = xmlWks.Substring(iStart + "<RelationshipClassName>".Length, iEnd - (iStart + "<RelationshipClassName>".Length));
                key += "_";

                // The location name is optional, as in GetDisplayName; without it the key ends in "_".
                iStart = xmlWks.IndexOf("<LocationName>", 0, StringComparison.CurrentCultureIgnoreCase);
                if (iStart >= 0)
                {
                    iEnd = xmlWks.IndexOf("</LocationName>", iStart);
                    key += xmlWks.Substring(iStart + "<LocationName>".Length, iEnd - (iStart + "<LocationName>".Length));
                }
                return key;
            }
            else
            {
                return xmlWks.ToLower().Trim();
            }
		}

		/// <summary>
		/// Returns "" when no VERSION key is present.
		/// </summary>
		public static string GetVersion(string xmlWks)
		{
			int iEndBlock = -1;
			string sVersion = "";

			// look for the version in the xml
			int iStartBlock = xmlWks.IndexOf("VERSION</Key><Value xsi:type=\"xs:string\">",
				0, StringComparison.CurrentCultureIgnoreCase);
			if (iStartBlock > 0)
			{
				iEndBlock = xmlWks.IndexOf("</Value>", iStartBlock, StringComparison.CurrentCultureIgnoreCase);
				if (iEndBlock > 0)
				{
					sVersion = xmlWks.Substring(iStartBlock + "VERSION</Key><Value xsi:type=\"xs:string\">".Length,
											 iEndBlock - (iStartBlock + "VERSION</Key><Value xsi:type=\"xs:string\">".Length));
				}
			}
			return sVersion;
		}
		#endregion

		#region Validation
		/// <summary>
		/// The XML is wrapped in the ArcGIS 10.0 header only, so the input must be the header-less
		/// body. Any failure to read the workspace is reported as ValidateError, never as Unknown.
		/// </summary>
		public static WorkspaceIsValid ValidateWorkspace(string xml)
		{
			string xmlWks = msWorksHeader + xml + msWorksFooter;
			
			bool bIsValid = false;
			try
			{
				IWorkspace ws = GDBSerialize.ReadWorkspaceFromString(xmlWks);
				if (ws != null)
				{
					bIsValid = true;

					// If it is a File or Access GDB, check the pathname
					if (ws.Type == esriWorkspaceType.esriFileSystemWorkspace
						|| ws.Type == esriWorkspaceType.esriLocalDatabaseWorkspace)
					{
						bool usingFile = false;

						// A path ending in .mdb is checked as a file. Other local or file-system
						// workspaces, such as a file GDB folder, are checked as directories.
						if (Path.HasExtension(ws.PathName) && Path.GetExtension(ws.PathName).ToLower() == ".mdb")
							usingFile = true;

						bIsValid = usingFile ? File.Exists(ws.PathName) : Directory.Exists(ws.PathName);
					}
				}
				ws = null;
			}
			catch (Exception)
			{
				// just catch the error and carry on
			}
			return  (bIsValid ? WorkspaceIsValid.ValidateOK : WorkspaceIsValid.ValidateError);
		}

        /// <summary>
        /// This keeps the text from the first &lt;Bytes&gt; up to, but not including, the last
        /// &lt;/RelationshipClass&gt;, and wraps it in the 9.3 XMLPersistedObject header. A missing
        /// marker falls back to the start or end of the string.
        /// </summary>
        public WorkspaceIsValid ValidateRelationshipClass(string xml)
        {
            StringBuilder xmlWks = new StringBuilder();
            xmlWks.Append(ms93RelClassHeader);

            string xmlClassBody = "";
            int startClassBody = xml.IndexOf("<Bytes>");
            if (startClassBody < 0)
                startClassBody = 0;
            int endClassBody = xml.LastIndexOf("</RelationshipClass>");
            if (endClassBody < 0)
                endClassBody = xml.Length;
            xmlClassBody = xml.Substring(startClassBody, endClassBody - startClassBody);
            xmlWks.Append(xmlClassBody);
 
            xmlWks.Append(ms93RelClassFooter);

            WorkspaceIsValid isValid = WorkspaceIsValid.ValidateUnknown;
            try
            {
                IRelationshipClass relClass = GDBSerialize.ReadRelationshipClassFromString(xmlWks.ToString());

                // If the RelationshipClass could be read from the string then it is OK
                isValid = (relClass == null ? WorkspaceIsValid.ValidateError : WorkspaceIsValid.ValidateOK);
                relClass = null;
            }
            catch (Exception)
            {
                isValid = WorkspaceIsValid.ValidateError;
            }
            return  isValid;
        }

		#endregion

		#region Properties
		public string InnerXML
		{
			get
			{
				return msInnerXML;
			}
			set
			{
				msInnerXML = value;
			}
		}


		public string ReplacementXML
		{
			get
			{
				return msReplacementXML;
			}
			// The value must be full XML with a root element unless this is a 9.3 relationship
			// class. Only the inner body is stored, to match the header-less form that
			// ValidateWorkspace expects.
			set
			{
                // Strip off the workspace name block so that it will be ready to be serialized in later
                if (!Is93RelationshipClass)
                    msReplacementXML = GDBWorkspaceInfo.StripOffWorkspaceHeader(value);
                else
                    msReplacementXML = value;
            }
		}

		public string DisplayName
		{
			get
			{
				return GetDisplayName(msInnerXML);
			}
		}

		public string Version
		{
			get
			{
				return GetVersion(msInnerXML);
			}
		}

		public List<string> BatchJobs
		{
			get
			{
				return mlstBatchJobs;
			}
		}

		public WorkspaceIsValid IsValid
		{
			get
			{
				return mbIsValid;
			}
			set
			{
				mbIsValid = value;
			}
		}

		public int WorkspaceID
		{
			get
			{
				return mWID;
			}
		}

		public List<int> WorkspaceIdsFromConversion
		{
			get
			{
				return mWIDsFromConversion;
			}
		}

        public bool Is93RelationshipClass
        {
            get
            {
                return _isFrom93RelCheck;
            }
        }

        public string LookupKey
        {
            get
            {
                return GetLookupKey(msInnerXML, _isFrom93RelCheck);
            }
        }
		#endregion
		#region Methods

		/// <summary>
		/// This picks the validator from the 9.3 relationship flag, stores the result in IsValid,
		/// and returns it.
		/// </summary>
		public WorkspaceIsValid Validate()
		{
            if (Is93RelationshipClass)
                IsValid = ValidateRelationshipClass(InnerXML);
            else
                IsValid = ValidateWorkspace(InnerXML);

			return IsValid;
		}

		/// <summary>
		/// Duplicates are ignored, so each converted id is kept once.
		/// </summary>
		public void AddWorkspaceId(int wid)
		{
			if (!mWIDsFromConversion.Contains(wid))
				mWIDsFromConversion.Add(wid);
		}

		// Only the inner xml will be check for equality.  ReplacementXML and IsValid will not be considered.
		// The reason for this is test a workspace, parse it out to see how to fix it, 
		// and then get rid its replacement workspacexml property. 
		// At this point, we want to store the information in a way that the other batch jobs can utilize check 
		// for not only validity but also a replacement.
		public bool IsTheSame(string xml)
		{
			return string.Compare(InnerXML, xml, true) == 0;
		}

		public bool IsTheSame(GDBWorkspaceInfo wi)
		{
			return IsTheSame(wi.InnerXML);
		}

		public void AddBatchJob(string batchJob)
		{
			if (!mlstBatchJobs.Contains(batchJob))
				mlstBatchJobs.Add(batchJob);
		}

		/// <summary>
		/// This replaces InnerXML directly, does not re-validate, and leaves IsValid and
		/// ReplacementXML unchanged.
		/// </summary>
		public void SwitchOutXML(string replacementXML)
		{
			InnerXML = replacementXML;
		}
		#endregion

		#region Interfaces Implemented

		#region IComparable Members

		/// <summary>
		/// Ordering ignores case, like IsTheSame. A null or non-GDBWorkspaceInfo argument makes wi
		/// null, and reading wi.InnerXML then throws.
		/// </summary>
		int IComparable.CompareTo(object obj)
		{
			GDBWorkspaceInfo wi = obj as GDBWorkspaceInfo;
			return string.Compare(InnerXML, wi.InnerXML, true);
		}

		#endregion

		#endregion

        /// <summary>
        /// Clearing and nulling the job list means BatchJobs returns null after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mbIsDisposed)
            {
                if (disposing)
                {
                    if (mlstBatchJobs != null)
                    {
                        mlstBatchJobs.Clear();
                        mlstBatchJobs = null;
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
