// Stand-in of the host's Reviewer checks and batch-job files, plain and written from the project's callers.
// A batch-job file is XML: a root RevBatchJob with an Info element (Name, CreatedBy, CreationDate,
// LastEditDate, LastEditedBy) and RevCheck elements (Name, Description, Category, Group, a WorkspaceName
// holding a PathName, Table, WhereClause). The other elements of a check and of its WorkspaceName are kept as
// read and written back after these. A check selects the rows of its table that its where clause
// selects; validating it reports an error when its workspace or table is missing. Running a batch job
// gives one result per selected row and, with an engine log file, one line per check in it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.Engine
{
    /// <summary>What a check looks at: a table of a workspace and the where clause that selects rows.</summary>
    public class RevTableCheckConfig : IRevCheckConfig
    {
        public string WorkspacePath = "";
        public string TableName = "";
        public string WhereClause = "";
        /// <summary>The check's elements, and its WorkspaceName's, that this stand-in does not model, as read.</summary>
        public readonly List<XmlNode> OtherElements = new List<XmlNode>(), OtherWorkspaceElements = new List<XmlNode>();
    }

    /// <summary>A check over one table: each row its where clause selects is a result.</summary>
    public class RevTableCheckClass : IRevCheck
    {
        public RevTableCheckClass()
        {
            Name = Description = Category = HelpFile = Group = "";
            Config = new RevTableCheckConfig();
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string Category { get; set; }
        public string HelpFile { get; set; }
        public string Group { get; set; }
        public IRevCheckConfig Config { get; set; }

        /// <summary>An error when the workspace, the table or the where clause does not work; a warning when
        /// the check has no where clause (it selects every row).</summary>
        public IPLTSProcessingErrorCollection ValidateConfig(IRevCheckConfig config)
        {
            IPLTSProcessingErrorCollection errors = new PLTSProcessingErrorCollectionClass();
            RevTableCheckConfig table = config as RevTableCheckConfig;
            if (table == null)
            {
                errors.AddError("The check has no table configuration");
                return errors;
            }
            if (!Directory.Exists(table.WorkspacePath))
            {
                errors.AddError("Workspace '" + table.WorkspacePath + "' not found");
                return errors;
            }
            FileWorkspace workspace = new FileWorkspace(table.WorkspacePath);
            if (!workspace.get_NameExists(esriDatasetType.esriDTTable, table.TableName))
            {
                errors.AddError("Table '" + table.TableName + "' is not in workspace '" + table.WorkspacePath + "'");
                return errors;
            }
            try
            {
                workspace.OpenTable(table.TableName).RowCount(new QueryFilterClass { WhereClause = table.WhereClause });
            }
            catch (Exception ex)
            {
                errors.AddError("Where clause '" + table.WhereClause + "' on table '" + table.TableName + "' fails: " + ex.Message);
                return errors;
            }
            if (table.WhereClause.Trim().Length == 0)
            {
                errors.AddWarning("The check has no where clause: it selects every row of '" + table.TableName + "'");
            }
            return errors;
        }
    }

    /// <summary>One result of a run: a row a check selected.</summary>
    public class RevResultClass
    {
        public string CheckName;
        public string Description;
        public string Category;
        public string Group;
        public string TableName;
        public int ObjectID;
    }

    /// <summary>A check's resources: its table (primary) and its where clause (secondary, key WhereClause).</summary>
    public class RevTableResource : IRevResource, IRevResourceName, IRevResourceCollection
    {
        private readonly RevTableCheckConfig mConfig;
        private readonly string mName;
        internal RevTableResource(RevTableCheckConfig config, string name) { mConfig = config; mName = name; }
        public int ResourceType { get { return (int)esriDatasetType.esriDTTable; } }
        public string Name { get { return mName; } }
        public object ResourceToValidate { get { return new RevTableResource(mConfig, mConfig.WorkspacePath + "\\" + mConfig.TableName); } }
        public IEnumBSTR SecondaryResourceKeys { get { return new EnumBSTRClass(mConfig.WhereClause.Length > 0 ? new[] { "WhereClause" } : new string[0]); } }
        public object GetSecondaryResource(string key) { return key == "WhereClause" ? new RevTableResource(mConfig, mConfig.WhereClause) : null; }
    }

    /// <summary>Reads, writes and runs batch jobs of table checks.</summary>
    internal static class RevBatchJobFile
    {
        private static readonly string[] msInfo = { "Name", "CreatedBy", "CreationDate", "LastEditDate", "LastEditedBy" };
        private static readonly string[] msCheck = { "Name", "Description", "Category", "Group", "WorkspaceName", "Table", "WhereClause" };

        /// <summary>Reads a batch-job file; throws when it is not XML with a RevBatchJob root.</summary>
        internal static IRevBatchJob Read(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "RevBatchJob")
            {
                throw new COMException("'" + fileName + "' is not a batch job: its root is not RevBatchJob");
            }
            IRevBatchJob job = new RevBatchJobClass();
            job.Info.BatchJobName = Text(doc.DocumentElement, "Info/Name");
            job.Info.CreatedBy = Text(doc.DocumentElement, "Info/CreatedBy");
            job.Info.CreationDate = Text(doc.DocumentElement, "Info/CreationDate");
            job.Info.LastEditDate = Text(doc.DocumentElement, "Info/LastEditDate");
            job.Info.LastEditedBy = Text(doc.DocumentElement, "Info/LastEditedBy");
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("RevCheck"))
            {
                RevTableCheckClass check = new RevTableCheckClass();
                check.Name = Text(node, "Name");
                check.Description = Text(node, "Description");
                check.Category = Text(node, "Category");
                check.HelpFile = Text(node, "HelpFile");
                check.Group = Text(node, "Group");
                RevTableCheckConfig config = (RevTableCheckConfig)check.Config;
                config.WorkspacePath = Text(node, "WorkspaceName/PathName");
                config.TableName = Text(node, "Table");
                config.WhereClause = Text(node, "WhereClause");
                foreach (XmlNode other in node.SelectNodes("*")) if (Array.IndexOf(msCheck, other.Name) < 0) config.OtherElements.Add(other);
                foreach (XmlNode other in node.SelectNodes("WorkspaceName/*")) if (other.Name != "PathName") config.OtherWorkspaceElements.Add(other);
                job.Add(check.Group, check);
            }
            return job;
        }

        private static string Text(XmlNode node, string path)
        {
            XmlNode found = node.SelectSingleNode(path);
            return found == null ? "" : found.InnerText.Trim();
        }

        /// <summary>Writes the batch job to the file its name gives.</summary>
        internal static void Write(IRevBatchJob job)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("RevBatchJob");
            doc.AppendChild(root);
            XmlElement info = Add(root, "Info", null);
            string[] values = { Path.GetFileNameWithoutExtension(job.Info.BatchJobName), job.Info.CreatedBy, job.Info.CreationDate, job.Info.LastEditDate, job.Info.LastEditedBy };
            for (int i = 0; i < msInfo.Length; i++) Add(info, msInfo[i], values[i]);
            foreach (KeyValuePair<string, IRevCheck> pair in Checks(job))
            {
                XmlElement node = Add(root, "RevCheck", null);
                Add(node, "Name", pair.Value.Name);
                Add(node, "Description", pair.Value.Description);
                Add(node, "Category", pair.Value.Category);
                Add(node, "Group", pair.Key);
                RevTableCheckConfig config = pair.Value.Config as RevTableCheckConfig ?? new RevTableCheckConfig();
                XmlElement workspace = Add(node, "WorkspaceName", null);
                Add(workspace, "PathName", config.WorkspacePath);
                foreach (XmlNode other in config.OtherWorkspaceElements) workspace.AppendChild(doc.ImportNode(other, true));
                Add(node, "Table", config.TableName);
                Add(node, "WhereClause", config.WhereClause);
                foreach (XmlNode other in config.OtherElements) node.AppendChild(doc.ImportNode(other, true));
            }
            doc.Save(job.Info.BatchJobName);
        }

        private static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            if (!string.IsNullOrEmpty(text)) element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }

        /// <summary>The job's checks with their groups, in order.</summary>
        internal static List<KeyValuePair<string, IRevCheck>> Checks(IRevBatchJob job)
        {
            List<KeyValuePair<string, IRevCheck>> checks = new List<KeyValuePair<string, IRevCheck>>();
            IEnumBSTR groups;
            job.Groups(out groups);
            groups.Reset();
            for (string group = groups.Next(); group != null; group = groups.Next())
            {
                ISet set = job.GetCheckGroup(group);
                set.Reset();
                for (object check = set.Next(); check != null; check = set.Next())
                {
                    if (check is IRevCheck) checks.Add(new KeyValuePair<string, IRevCheck>(group, (IRevCheck)check));
                }
            }
            return checks;
        }

        /// <summary>Runs each check: one result per row it selects, one line per check in the log file when
        /// one is given. A check that fails is logged and skipped when the session goes on after a failed
        /// check, else its error ends the run.</summary>
        internal static IRevResultEnum Run(IRevBatchJob job, IRevSession session, string logFile)
        {
            RevResultEnumClass results = new RevResultEnumClass();
            foreach (KeyValuePair<string, IRevCheck> pair in Checks(job))
            {
                RevTableCheckConfig config = pair.Value.Config as RevTableCheckConfig ?? new RevTableCheckConfig();
                string line;
                try
                {
                    ITable table = new FileWorkspace(config.WorkspacePath).OpenTable(config.TableName);
                    ICursor cursor = table.Search(new QueryFilterClass { WhereClause = config.WhereClause }, false);
                    int count = 0;
                    for (FileRow row = cursor.NextRow() as FileRow; row != null; row = cursor.NextRow() as FileRow)
                    {
                        results.Add(new RevResultClass
                        {
                            CheckName = pair.Value.Name, Description = pair.Value.Description, Category = pair.Value.Category,
                            Group = pair.Key, TableName = ((IDataset)table).Name, ObjectID = row.OID
                        });
                        count++;
                    }
                    line = string.Format("Check '{0}' ({1}) on {2}: {3} result(s)", pair.Value.Name, pair.Key, config.TableName, count);
                }
                catch (Exception ex)
                {
                    line = string.Format("Check '{0}' ({1}) on {2} failed: {3}", pair.Value.Name, pair.Key, config.TableName, ex.Message);
                    if (session != null && !session.ContinueIfCheckFails) { Log(logFile, line); throw new COMException(line); }
                }
                Log(logFile, line);
            }
            return results;
        }

        private static void Log(string logFile, string line)
        {
            if (string.IsNullOrEmpty(logFile)) return;
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + line + Environment.NewLine);
        }

        /// <summary>The session's default checks: one per table it lists ("workspace\table"), selecting
        /// every row, in the group "Default Checks".</summary>
        internal static void AddDefaultChecks(IRevBatchJob job, IStringArray checkTypes)
        {
            for (int i = 0; checkTypes != null && i < checkTypes.Count; i++)
            {
                string type = checkTypes.get_Element(i);
                int sep = type.LastIndexOf('\\');
                RevTableCheckClass check = new RevTableCheckClass();
                check.Name = "Default check " + type.Substring(sep + 1);
                check.Category = "Default";
                check.Group = "Default Checks";
                RevTableCheckConfig config = (RevTableCheckConfig)check.Config;
                config.WorkspacePath = sep < 0 ? "" : type.Substring(0, sep);
                config.TableName = type.Substring(sep + 1);
                job.Add(check.Group, check);
            }
        }
    }
}
