/*
 * Static helpers that turn Reviewer and ArcGIS objects into multi-line, CRLF-terminated text for
 * debugging and logging. The objects covered are batch jobs, checks, sessions, table GUI property
 * sets and processing error collections. RevBatchJobToString walks each check group and passes
 * every check to RevCheckToString. RevSessionToString embeds TableGUIPropertiesToString, which,
 * like AllTableGUIPropertiesToString, relies on PropertySetToString for the property values. The
 * only shared state is the read-only DefaultSpacer, and the only thing changed on the inspected
 * objects is the cursor of each enumerator, which is reset before it is read.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ESRI.Production.Engine;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Logging;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Version;

namespace ESRI.Production.Reviewer.RevCore
{
	/// <summary>
	/// Summary description for RevUtilities.
	/// </summary>
	internal class RevUtilities
	{
		/// <summary>
		/// The constructor is private, so the class cannot be instantiated and every member is
		/// called statically.
		/// </summary>
		private RevUtilities()
		{
		}


		/// <summary>
		/// RevTableGUIPropertiesToString() - Converts the specified RevTableProperties to a string.
		/// </summary>
		/// <param name="ipRevGUIProps">The RevTableProperties.</param>
		/// <returns>The RevTableGUIProperties as a string.</returns>
		public static string RevTableGUIPropertiesToString(RevTableProperties ipRevGUIProps)
		{
			// String-valued properties pass through CommonUtil.SafeGetString, while numbers, enums
			// and booleans are concatenated directly, so each line reads "label :\tvalue\r\n".
			StringBuilder msg = new StringBuilder();
			msg.Append("RevTableGUIProperties:\r\n=========================\r\n");
			msg.Append("TablePropertiesName :\t" + CommonUtil.SafeGetString(ipRevGUIProps.TablePropertiesName) + "\r\n");
			msg.Append("TablePropertiesID :\t" + ipRevGUIProps.TablePropertiesID + "\r\n");

			// The TableProperties property set itself is not expanded; only this placeholder line
			// is written for it.
			msg.Append("TableProperties : <<Property Set>>\r\n");

			msg.Append("DefinitionQuery :\t" + CommonUtil.SafeGetString(ipRevGUIProps.DefinitionQuery) + "\r\n");
			msg.Append("EditMode :\t" + ipRevGUIProps.EditMode + "\r\n");

			msg.Append("ExcludedFieldNames :\r\n");
			if (ipRevGUIProps.ExcludedFieldNames != null)
			{
				if (ipRevGUIProps.ExcludedFieldNames.Count == 0)
				{
					msg.Append("<none>\r\n");
				}
				else
				{
					for(int i = 0; i < ipRevGUIProps.ExcludedFieldNames.Count; i++)
					{
						msg.Append("\t\t" + ipRevGUIProps.ExcludedFieldNames.get_Element(i) + "\r\n");
					}
				}
			}

			// When no grid feature class is set, the label is still written with an empty value,
			// so the line layout stays the same in both cases.
			if(ipRevGUIProps.GridFeatureClass != null)
			{
				msg.Append("GridFeatureClass :\t" + ipRevGUIProps.GridFeatureClass.AliasName + "\r\n");
			}
			else
			{
				msg.Append("GridFeatureClass :\t\r\n");
			}
			msg.Append("GridFieldName :\t" + CommonUtil.SafeGetString(ipRevGUIProps.GridFieldName) + "\r\n");
			msg.Append("PrimaryUserDefinedField :\t" + CommonUtil.SafeGetString(ipRevGUIProps.PrimaryUserDefinedField) + "\r\n");
			msg.Append("WordWrap :\t" + ipRevGUIProps.WordWrap + "\r\n");
			msg.Append("WorkingScale :\t" + ipRevGUIProps.WorkingScale + "\r\n");
			msg.Append("ZoomOutFactor :\t" + ipRevGUIProps.ZoomOutFactor + "\r\n");
			return msg.ToString();
		}

		/// <summary>
		/// RevBatchJobToString() - Converts the specified RevBatchJob to a string.
		/// </summary>
		/// <param name="ipBatchJob">IRevBatchJob.</param>
		/// <returns>The RevBatchJob as a string.</returns>
		public static string RevBatchJobToString(IRevBatchJob ipBatchJob)
		{
			// Passing an empty path selects the plain header without a quoted file name.
			return RevBatchJobToString(ipBatchJob, "");
		}

		/// <summary>
		/// RevBatchJobToString() - Converts the specified RevBatchJob to a string.
		/// </summary>
		/// <param name="ipBatchJob">IRevBatchJob.</param>
		/// <param name="path">FilePath</param>
		/// <returns>The RevBatchJob as a string.</returns>
		public static string RevBatchJobToString(IRevBatchJob ipBatchJob, string path)
		{
			StringBuilder msg = new StringBuilder();
			// A null job yields an empty string, with no header at all.
			if(ipBatchJob == null)
			{
				return "";
			}
			// For example, a path of "jobs.rbj" gives the header "RevBatchJob: 'jobs.rbj'", while
			// a null or empty path gives just "RevBatchJob:".
			if(path != null && path.Length > 0)
			{
				msg.Append("RevBatchJob: '" + path + "'\r\n========================\r\n");
			}
			else
			{
				msg.Append("RevBatchJob:\r\n========================\r\n");
			}
			msg.Append("Name: " + ipBatchJob.Info.BatchJobName + "\r\n");
			msg.Append("CreatedBy: " + ipBatchJob.Info.CreatedBy + "\r\n");
			msg.Append("CreationDate: " + ipBatchJob.Info.CreationDate + "\r\n");
			msg.Append("LastEditDate: " + ipBatchJob.Info.LastEditDate + "\r\n");
			msg.Append("LastEditedBy: " + ipBatchJob.Info.LastEditedBy + "\r\n");
			msg.Append("Count Checks: " + ipBatchJob.Count + "\r\n");
			msg.Append("\r\n");

			// An empty job is closed with a marker line and returned early, so the groups are
			// never queried.
			if(ipBatchJob.Count == 0)
			{
				msg.Append("Empty Batch Job - no checks\r\n");
				msg.Append("<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<\r\n");
				return msg.ToString();
			}

			IEnumBSTR iEnumBSTR = null;
			// Groups fills the out parameter with an enumerator of group names. The loop stops at
			// the first null or empty name, so every name after such an entry is not listed.
			ipBatchJob.Groups(out iEnumBSTR);
			iEnumBSTR.Reset();
			string groupName = iEnumBSTR.Next();
			while(groupName != null && groupName.Length > 0)
			{
				msg.Append("Group: " + groupName + "\r\n");
				ESRI.ArcGIS.esriSystem.ISet set = ipBatchJob.GetCheckGroup(groupName);

				// The set is reset and then read exactly Count times with Next. A member that is
				// not an IRevCheck is skipped but still uses up an index. For example, three
				// members whose second is not a check print Check[0] and Check[2].
				set.Reset();
				for(int checkCnt = 0; checkCnt < set.Count; checkCnt++)
				{
					IRevCheck ipCheck = set.Next() as IRevCheck;
					if(ipCheck != null)
					{
						msg.Append(" Check[" + checkCnt + "]:\r\n");
		
						// Each check is indented by three spaces, and RevCheckToString adds three
						// more spaces in front of its resource lines.
						msg.Append(RevCheckToString(ipCheck, "   ") + "\r\n");
					}
				}
				groupName = iEnumBSTR.Next();
			}
			msg.Append("\r\n");

			return msg.ToString();
		}

		/// <summary>
		/// AllTableGUIPropertiesToString() - Converts the registered check table workspace to a string.
		/// </summary>
		/// <param name="ipRevAdminWorkspace">The reviewer admin workspace.</param>
		/// <returns>A string representing the contents of the table admin workspace.</returns>
		public static string AllTableGUIPropertiesToString(IWorkspace ipRevAdminWorkspace)
		{
			// GetAllTableGUIProperties returns the names and fills the ids through the out
			// parameter, so entry i of one array pairs with entry i of the other.
			IRevAdminTableManager mgr = new RevAdminTableManagerClass();
			IStringArray ipsTablePropIds = null;
			IStringArray ipsTablePropNames = mgr.GetAllTableGUIProperties(ipRevAdminWorkspace, out ipsTablePropIds);
			StringBuilder msg = new StringBuilder();
			msg.Append("TableGUIProperties:\r\n========================\r\n");
			for(int i = 0; i < ipsTablePropNames.Count; i++)
			{
				string name = ipsTablePropNames.get_Element(i);
				// The ids arrive as strings, and int.Parse throws a FormatException if one is not
				// numeric.
				int id = int.Parse(ipsTablePropIds.get_Element(i));
				msg.Append(" Name: " + name + ", ID: " + id + "\r\n\r\n");
				// Each table's property set is fetched again by id and printed with DefaultSpacer
				// as its indent.
				msg.Append(
					PropertySetToString(
						mgr.GetTableGUIProperties(ipRevAdminWorkspace, id),
						DefaultSpacer) + "\r\n\r\n");
			}
			return msg.ToString();
		}

		/// <summary>
		/// TableGUIPropertiesToString() - Converts the RevTable GUI properties to a string. (for debugging)
		/// </summary>
		/// <param name="ipRevAdminWorkspace">The reviewer admin workspace.</param>
		/// <param name="tableId">The table GUI properties id.</param>
		/// <returns>A string representing the contents of the table GUI properties.</returns>
		public static string TableGUIPropertiesToString(IWorkspace ipRevAdminWorkspace, int tableId)
		{
			// The output has the same layout as one entry of AllTableGUIPropertiesToString,
			// without the name.
			IRevAdminTableManager mgr = new RevAdminTableManagerClass();
			StringBuilder msg = new StringBuilder();
			msg.Append("TableGUIProperties:\r\n========================\r\n");
			msg.Append(" ID: " + tableId + "\r\n\r\n");
			msg.Append(
				PropertySetToString(
				mgr.GetTableGUIProperties(ipRevAdminWorkspace, tableId),
				DefaultSpacer) + "\r\n");
			return msg.ToString();
		}

		/// <summary>
		/// RevSessionToString() - Converts the RevSession to a string. (for debugging)
		/// </summary>
		/// <param name="ipRevSession">The IRevSession.</param>
		/// <returns>A string representing the RevSession.</returns>
		public static string RevSessionToString(IRevSession ipRevSession)
		{
			// A null session returns "<null>" with no header.
			if(ipRevSession == null) return "<null>";
			StringBuilder msg = new StringBuilder();
			msg.Append("RevSession :\r\n========================\r\n");
			msg.Append("ContinueIfCheckFails :\t" + ipRevSession.ContinueIfCheckFails + "\r\n");
			msg.Append("ContinueOnDefaultFailure :\t" + ipRevSession.ContinueOnDefaultFailure + "\r\n");
			msg.Append("CreateGeometryError :\t" + ipRevSession.CreateGeometryError + "\r\n");
			
			msg.Append("CustomFields :\r\n");
			// For each custom field, only its alias name and ": " are written, followed by a line
			// break. Enumeration ends when Next returns null.
			IRevCustomFieldEnum customFields = ipRevSession.CustomFields as IRevCustomFieldEnum;
			customFields.Reset();
			IRevErrorCustomField customField = customFields.Next();
			while(customField != null) 
			{
				msg.Append(" " + customField.Field.AliasName + ": ");
				msg.Append("\r\n");
				customField = customFields.Next();
			}
			msg.Append("\r\n");

			msg.Append("DefaultCheckTypes :\r\n");
			IStringArray checkTypes = ipRevSession.DefaultCheckTypes;
			for(int i = 0; i < checkTypes.Count; i++)
			{
				msg.Append(" " + checkTypes.get_Element(i) + "\r\n");
			}

			msg.Append("ReviewerAdminTableWorkspace :\t");
			// Each workspace is null-checked and printed either as its PathName or as "<null>".
			if(ipRevSession.ReviewerAdminTableWorkspace != null)
			{
				msg.Append(ipRevSession.ReviewerAdminTableWorkspace.PathName + "\r\n");
			}
			else
			{
				msg.Append("<null>\r\n");
			}
			msg.Append("ReviewerTableWorkspace :\t");
			if(ipRevSession.ReviewerTableWorkspace != null)
			{
				msg.Append(ipRevSession.ReviewerTableWorkspace.PathName + "\r\n");
			}
			else
			{
				msg.Append("<null>\r\n");
			}
			msg.Append("RevTablePropertiesID :\t" + ipRevSession.RevTablePropertiesID + "\r\n");
			// The table GUI properties are embedded only when the id is not negative and an admin
			// workspace exists. With an id of -1, for example, only the id line is written.
			if(ipRevSession.RevTablePropertiesID >= 0 && ipRevSession.ReviewerAdminTableWorkspace != null)
			{
				msg.Append(RevUtilities.TableGUIPropertiesToString(
					ipRevSession.ReviewerAdminTableWorkspace, ipRevSession.RevTablePropertiesID) + "\r\n");
			}
			msg.Append("Session ID :\t" + ipRevSession.SessionID + "\r\n");
			msg.Append("Session Name :\t" + ipRevSession.SessionName + "\r\n");
			msg.Append("TableWriter :\r\n");
			if(ipRevSession.TableWriter != null)
			{
				msg.Append(" Name :\t" + ipRevSession.TableWriter.Name + "\r\n");
				msg.Append(" GUID :\t" + ipRevSession.TableWriter.GUID + "\r\n");
			}
			else
			{
				msg.Append(" <null>\r\n");
			}
			msg.Append("Username :\t" + ipRevSession.UserName + "\r\n");
			msg.Append("Version :\t" + CommonUtil.SafeGetString(ipRevSession.Version) + "\r\n");
			msg.Append("WriteDuplicates :\t");
			// Only these three options are written out. Any other value leaves the label with
			// nothing after it and no line break.
			switch(ipRevSession.WriteDuplicates)
			{
				case reviewerWriteDuplicatesOptions.reviewerWDOAllowDuplicates:
					msg.Append("reviewerWDOAllowDuplicates\r\n");
					break;
				case reviewerWriteDuplicatesOptions.reviewerWDONoDuplicates:
					msg.Append("reviewerWDONoDuplicates\r\n");
					break;
				case reviewerWriteDuplicatesOptions.reviewerWDONoSessionDuplicates:
					msg.Append("reviewerWDONoSessionDuplicates\r\n");
					break;
			}

			return msg.ToString();
		}
		
		/// <summary>
		/// Writes one "spacer + name + ': ' + value" line per property, and the formatting of each
		/// value depends on its runtime type. A null set returns spacer plus "&lt;null&gt;" with no
		/// line break, while an empty set returns spacer plus "&lt;empty&gt;" and a CRLF.
		/// </summary>
		public static string PropertySetToString(IPropertySet ipProps, string spacer)
		{
			if(ipProps == null) return spacer + "<null>";

			if(ipProps.Count == 0)
			{
				return spacer + "<empty>\r\n";
			}

			// These arrays are only placeholders; GetAllProperties replaces both through its out
			// parameters.
			Object names = new object[ipProps.Count];
			Object values = new object[ipProps.Count];
			ipProps.GetAllProperties(out names, out values);
			StringBuilder msg = new StringBuilder();

			// The names come back as a string array, while the values are indexed as an object
			// array, and the two line up by position.
			string[] base_names = (string[])names;

			Object value = null;
			for(int p = 0; p < ipProps.Count; p++)
			{
				msg.Append(spacer + base_names[p] + ": ");
				value = (values as Object[])[p];
				
				// A null value is written as " null", with a leading space.
				if(value == null)
				{
					msg.Append(" null\r\n");
				}
				else if(value.GetType().IsValueType || value.GetType() == typeof(string))
				{
					// Value types and strings are printed with ToString and no extra space. For
					// example, a property "Scale" holding 5000 gives "Scale: 5000".
					msg.Append((values as Object[])[p].ToString() + "\r\n");
				}
				else if(value.GetType().FullName.CompareTo("System.__ComObject") == 0)
				{ //check to see if the property value is an IStringArray or an IWorkspaceName
					// The found flag stops the later tests once one interface has matched and been
					// written. String array entries are joined by commas after a leading
					// DefaultSpacer, so {"A","B"} is printed as " A,B".
					bool found = false;
					IStringArray strArray = value as IStringArray;
					if(strArray != null)
					{
						found = true;
						string delim = DefaultSpacer;
						for(int sa = 0; sa < strArray.Count; sa++)
						{
							msg.Append(delim + strArray.get_Element(sa));
							delim = ",";
						}
						msg.Append("\r\n");
					}
					if(!found)
					{ 
						IWorkspaceName wsName = value as IWorkspaceName;
						if(wsName != null)
						{
							found = true;
							msg.Append(DefaultSpacer + wsName.PathName + "\r\n");
						}
					}
					if(!found)
					{
						// A COM object that matches neither interface is printed only as its
						// runtime type name.
						msg.Append(" " + value.GetType().ToString() + "\r\n");
					}
				}
				else if((value.GetType().FullName.CompareTo("ESRI.ArcGIS.esriSystem.StrArrayClass") == 0))
				{
					// The managed StrArrayClass wrapper is joined the same way as the COM string
					// array above.
					ESRI.ArcGIS.esriSystem.StrArrayClass strArray = 
						value as ESRI.ArcGIS.esriSystem.StrArrayClass;
					if(strArray != null)
					{
						string delim = DefaultSpacer;
						for(int sa = 0; sa < strArray.Count; sa++)
						{
							msg.Append(delim + strArray.get_Element(sa));
							delim = ",";
						}
						msg.Append("\r\n");
					}
					else
					{
						msg.Append(" " + value.GetType().ToString() + "\r\n");
					}

				}
				else
				{
					// Any other reference type is printed with both its type name and its own
					// ToString result.
					msg.Append(" Type '" + value.GetType().ToString() + "', ToString() = " + 
						value.ToString() + "\r\n");
				}
			}
			return msg.ToString();
		}

		/// <summary>
		/// RevCheckToString() - Converts the specified RevCheck to a string.
		/// </summary>
		/// <param name="ipRevCheck">The RevCheck to convert.</param>
		/// <param name="spacer">The beginning spacer on each line (workaround the tab char).</param>
		/// <returns>The RevCheck as a string.</returns>
		public static string RevCheckToString(IRevCheck ipRevCheck, string spacer)
		{
			// Every line starts with the caller's spacer. The resources are read from the check's
			// Config through a new CheckConfigHelperClass, and a null collection produces a single
			// "null" line.
			StringBuilder msg = new StringBuilder();
			msg.Append(spacer + "Name: " + CommonUtil.SafeGetString(ipRevCheck.Name) + "\r\n");
			msg.Append(spacer + "Description: " + CommonUtil.SafeGetString(ipRevCheck.Description) + "\r\n");
			msg.Append(spacer + "Category: " + CommonUtil.SafeGetString(ipRevCheck.Category) + "\r\n");
			msg.Append(spacer + "HelpFile: " + CommonUtil.SafeGetString(ipRevCheck.HelpFile) + "\r\n");
			msg.Append(spacer + "Resources:\r\n");
			ICheckConfigHelper helper = new CheckConfigHelperClass();
			IRevResourceCollection resourceCollection = helper.GetResourcesFromCheckConfig(ipRevCheck.Config);
			if(resourceCollection != null)
			{
				IRevResourceName ipPrimaryResource = resourceCollection.ResourceToValidate as IRevResourceName;
				// A COMException while reading the primary resource is written as a warning
				// without a line break, so the next output continues on that same line.
				try
				{
					// When there is no primary resource, the line reads "Primary: null" with no
					// type suffix. Otherwise it reads "Primary: name, type".
					string primary = "null";
					string typeString ="";
					if(ipPrimaryResource != null)
					{
						primary = ipPrimaryResource.Name;
						typeString = ", " + ((IRevResource)ipPrimaryResource).ResourceType.ToString(); 
					}
					msg.Append(spacer + String.Format("   Primary: {0}{1}\r\n", primary,
						typeString));
				}
				catch(System.Runtime.InteropServices.COMException ce)
				{
					msg.Append(spacer + "   Warning. COMException accessing Resource: " + ce.Message );
				}

				IEnumBSTR enumKeys = null;
				// Secondary keys are read until a null or empty key is returned, and each resource
				// is looked up by its key.
				enumKeys = resourceCollection.SecondaryResourceKeys;
				enumKeys.Reset();
				string key = enumKeys.Next();
				int res = 0;
				while(key != null && key.Length > 0)
				{
					IRevResourceName ipSecondaryResource = resourceCollection.GetSecondaryResource(key) 
            as IRevResourceName;
					try
					{
						// The counter is incremented before the name is read, so a COMException
						// while reading a resource still uses up an index in the numbering.
						msg.Append(spacer + "   Secondary[" + res++ + "]: " + ipSecondaryResource.Name + ", " +
							((IRevResource)ipSecondaryResource).ResourceType.ToString() + "\r\n");
					}
					catch(System.Runtime.InteropServices.COMException ce)
					{
						msg.Append(spacer + "   Warning. COMException accessing 2ndry Resource: " + ce.Message );
					}
					key = enumKeys.Next();
				}
			}
			else
			{
				msg.Append(spacer + "   null\r\n");
			}
			return msg.ToString();
		}

		/// <summary>
		/// RevCheckConfigToString() - Converts the specified RevCheckConfig to a string.
		/// </summary>
		/// <param name="ipRevCheckConfig">The RevCheckConfig to convert.</param>
		/// <param name="spacer">The beginning spacer on each line (workaround the tab char).</param>
		/// <returns>The RevCheckConfig as a string.</returns>
		public static string RevCheckConfigToString(IRevCheckConfig ipRevCheckConfig, string spacer)
		{
			StringBuilder msg = new StringBuilder();
			return msg.ToString();
		}

		/// <summary>
		/// PLTSProcErrorCollectionToString() - Converts the specified IPLTSProcessingErrorCollection to a string.
		/// </summary>
		/// <param name="ipProcErrors">IPLTSProcessingErrorCollection.</param>
		/// <returns>The processing error collection as a string.</returns>
		public static string PLTSProcErrorCollectionToString(IPLTSProcessingErrorCollection ipProcErrors)
		{
			// A null collection yields the header followed by "<null>", with no trailing line
			// break.
			StringBuilder msg = new StringBuilder();
			msg.Append("IPLTSProcessingErrorCollection:\r\n");
			if(ipProcErrors == null)
			{
				msg.Append("<null>");
				return msg.ToString();
			}
			msg.Append("IsFatalError: " + ipProcErrors.IsFatalError + "\r\n");
			msg.Append("IsProcessAbort: " + ipProcErrors.IsProcessAbort + "\r\n");
			msg.Append("ErrorCount: " + ipProcErrors.ErrorCount + "\r\n");
			msg.Append("WarningCount: " + ipProcErrors.WarningCount + "\r\n");
			

			msg.Append("\r\nErrors\r\n==================================\r\n");
			IEnumBSTR ipErrors = ipProcErrors.Errors;
			ipErrors.Reset();
			string message = ipErrors.Next();
			int index = 0;
			// Only null ends this loop, so empty messages are still printed with their own index,
			// unlike the group and key loops above.
			while(message != null)
			{
				msg.Append("[" + index++ + "] " + message + "\r\n");
				message = ipErrors.Next();
			}
			ipErrors = null;

			msg.Append("\r\nWarnings\r\n==================================\r\n");
			ipErrors = ipProcErrors.Warnings;
			ipErrors.Reset();
			// The index is reset so that warnings are numbered from zero, separately from the
			// errors.
			index = 0;
			message = ipErrors.Next();
			while(message != null)
			{
				msg.Append("[" + index++ + "] " + message + "\r\n");
				message = ipErrors.Next();
			}
			return msg.ToString();
		}

		/// <summary>
		/// This single space is used as the indent for the table property sets and as the first
		/// delimiter when string arrays are joined.
		/// </summary>
		private static readonly string DefaultSpacer = " ";

	}

}
