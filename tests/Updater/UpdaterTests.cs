/*
 * Tests the batch-job updater on file workspaces and batch-job files made in a per-test folder. A
 * file workspace is a folder holding a SQLite database with the named tables. A path that is never
 * created, such as old.gdb, stands for a workspace that no longer exists. The tests follow one
 * flow: load jobs with ReadBatchFileForFixing or Read92BatchFileForFixingAndConversion, look up
 * the GDBWorkspaceInfo entries collected by display name, set ReplacementXML on the broken ones,
 * run FixBatchJobs or FixAndConvert92BatchJobs, and then reload or read the rewritten files to see
 * the result. MakeDatasets turns a loaded processor into grid tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing;
using ESRI.Production.Reviewer.RevUpdateCore.Data;
using ESRI.Production.Reviewer.RevUpdateCore.Workspace;
using Mono.Data.Sqlite;
using Xunit;

namespace ReviewerTests.Updater
{
    /// <summary>The batch-job updater (part 002) on batch jobs and file workspaces made here.</summary>
    public class UpdaterTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder and names
        /// like old.gdb never collide.
        /// </summary>
        private readonly string mFolder = TestSupport.NewFolder();

        /// <summary>A file workspace (a .gdb folder with its SQLite database) holding the given tables.</summary>
        private string Gdb(string name, params string[] tables)
        {
            string path = Path.Combine(mFolder, name);
            Directory.CreateDirectory(path);
            // Opening the connection creates gdb.sqlite, and each table gets a single NAME TEXT
            // column.
            using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(path, "gdb.sqlite") + ";Version=3;"))
            {
                c.Open();
                foreach (string t in tables)
                    using (SqliteCommand cmd = new SqliteCommand("CREATE TABLE " + t + " (NAME TEXT)", c)) cmd.ExecuteNonQuery();
            }
            return path;
        }

        private static string Wks(string path)
        {
            // Builds a serialized workspace name made of only a path and the file-workspace
            // factory. Repairs are expected to leave this exact text untouched in the files.
            return "<WorkspaceName xsi:type=\"typens:WorkspaceName\"><PathName>" + path + "</PathName><WorkspaceFactoryProgID>esriDataSourcesGDB.FileGDBWorkspaceFactory</WorkspaceFactoryProgID></WorkspaceName>";
        }

        private static string Check(string name, string wks, string table, string extra = "")
        {
            // The extra text goes after the where clause and carries a check's RevCheckConfig when
            // one is needed.
            return "<RevCheck><Name>" + name + "</Name><Description/><Category>Attributes</Category><Group>G</Group>" + wks + "<Table>" + table + "</Table><WhereClause>NAME IS NULL</WhereClause>" + extra + "</RevCheck>";
        }

        /// <summary>A batch job of the given schema version ("9.3"...) holding the checks.</summary>
        private string Job(string name, string version, params string[] checks)
        {
            // The version is only the suffix of the typens namespace, and the loader is expected
            // to report it as the job's Version, for example "9.2".
            string path = Path.Combine(mFolder, name + ".rbj");
            File.WriteAllText(path, "<?xml version=\"1.0\"?><RevBatchJob xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" "
                + "xmlns:esri=\"http://www.esri.com/schemas/ArcGIS/9.0\" xmlns:typens=\"http://www.esri.com/schemas/ArcGIS/" + version + "\"><Info><Name>" + name + "</Name></Info>"
                + string.Concat(checks) + "</RevBatchJob>");
            return path;
        }

        private static RevBatchJobProcessing LoadForRepair(List<string> events, params string[] jobs)
        {
            RevBatchJobProcessing proc = new RevBatchJobProcessing(true);
            // Each processing event's message is collected so tests can count and search them.
            proc.RevBatchJobProcessingEvent += (s, e) => events.Add(e.Message);
            foreach (string job in jobs) proc.ReadBatchFileForFixing(job);
            return proc;
        }

        private static GDBWorkspaceInfo Info(RevBatchJobProcessing proc, string nameStart)
        {
            // Matches by the start of the display name, which for a file workspace begins with its
            // path. Single fails if no entry or several entries match.
            return proc.WorksUpdateInfo.Values.Single(i => i.DisplayName.StartsWith(nameStart));
        }

        private static string ReplacementOf(string gdb)
        {
            // Replacement XML is taken from a workspace that exists and opens, so the repair has
            // something valid to write.
            return GDBSerialize.SaveWorkspaceToString(new FileGDBWorkspaceFactoryClass().OpenFromFile(gdb, 0));
        }

        // Job 1 (load for repair) and the rules it rests on: the job lists, validity, the version shown,
        // the display name of a server reference without an instance.
        [Fact]
        public void LoadForRepairSortsJobsAndValidatesEachWorkspaceOnce()
        {
            string roads = Gdb("roads.gdb", "Roads");
            string old = Path.Combine(mFolder, "old.gdb");
            // A server connection with a SERVER property only and no instance.
            string sde = "<WorkspaceName xsi:type=\"typens:WorkspaceName\"><ConnectionProperties xsi:type=\"typens:PropertySet\"><PropertyArray xsi:type=\"typens:ArrayOfPropertySetProperty\">"
                + "<PropertySetProperty xsi:type=\"typens:PropertySetProperty\"><Key>SERVER</Key><Value xsi:type=\"xs:string\">gis01</Value></PropertySetProperty></PropertyArray></ConnectionProperties></WorkspaceName>";
            // A relationship class named Owner with no location, which the loader lists as an
            // entry of its own.
            string ownerWithoutLocation = "<RevCheckConfig><RelationshipClassInfo><RelationshipClassName>Owner</RelationshipClassName></RelationshipClassInfo></RevCheckConfig>";
            string a = Job("a", "9.3", Check("c1", Wks(roads), "Roads", ownerWithoutLocation), Check("c2", Wks(old), "Roads"));
            string b = Job("b", "9.2", Check("c3", Wks(old), "Roads"), Check("c4", sde, "Roads"));
            string empty = Job("empty", "9.3");
            string broken = Path.Combine(mFolder, "broken.rbj");
            // The XML is not closed, so the job cannot be parsed.
            File.WriteAllText(broken, "<RevBatchJob><RevCheck>");
            List<string> events = new List<string>();

            RevBatchJobProcessing proc = LoadForRepair(events, a, b, empty, broken);

            // The job with no checks has no workspace, the unreadable one goes to the error list,
            // and only a and b stay as items, in load order.
            Assert.Equal(new[] { empty }, proc.BatchJobsNoWorkspace);
            Assert.Equal(new[] { broken }, proc.BatchJobsWksErrors);
            Assert.Equal(new[] { a, b }, proc.BatchJobItems.Keys);
            Assert.Equal(WorkspaceIsValid.ValidateOK, Info(proc, roads).IsValid);
            Assert.Equal(WorkspaceIsValid.ValidateError, Info(proc, old).IsValid);
            // old is referenced by both jobs but gives one entry that lists both.
            Assert.Equal(new[] { a, b }, Info(proc, old).BatchJobs);
            Assert.Equal(WorkspaceIsValid.ValidateError, Info(proc, "gis01").IsValid);
            // A server reference without an instance is shown by its server name alone.
            Assert.Equal("gis01", Info(proc, "gis01").DisplayName);
            Assert.Equal(new[] { a }, proc.WorksUpdateInfo.Values.Single(i => i.DisplayName == "Owner").BatchJobs);
            Assert.Equal("9.3", proc.GetBatchJobItem(a).Version);
            Assert.Equal("9.2", proc.GetBatchJobItem(b).Version);
            Assert.Equal(3, events.Count);
            Assert.Contains("Validating Batch Job:" + old + "...", events);
            Assert.StartsWith("4 batch job(s) found.", proc.LoadStats);
            // Four jobs are counted and two are skipped: the empty one and the broken one.
            Assert.Contains("Skipped 2 of 4 batch job(s): 1 with no workspace found, 1 with errors.", proc.LoadStats);
        }

        // Job 2: repair an invalid workspace with a replacement, rewrite the files, reload.
        [Fact]
        public void RepairPointsEveryReferenceAtTheReplacementWorkspace()
        {
            string roads = Gdb("roads.gdb", "Roads");
            string old = Path.Combine(mFolder, "old.gdb");
            string fresh = Gdb("new.gdb", "Roads");
            string a = Job("a", "9.3", Check("c1", Wks(roads), "Roads"), Check("c2", Wks(old), "Roads"));
            // Job a mixes a valid and an invalid reference, while b holds only the invalid one.
            string b = Job("b", "9.3", Check("c3", Wks(old), "Roads"));
            RevBatchJobProcessing proc = LoadForRepair(new List<string>(), a, b);

            // The replacement is set on the invalid entry only, so the valid roads reference must
            // come through untouched.
            Info(proc, old).ReplacementXML = ReplacementOf(fresh);
            proc.FixBatchJobs();

            Assert.Empty(proc.BatchJobsWksErrors);
            Assert.Equal(WorkspaceIsValid.ValidateOK, Info(proc, fresh).IsValid);
            RevBatchJobProcessing reloaded = LoadForRepair(new List<string>(), a, b);
            // After the rewrite only two workspaces remain, roads and the replacement, because
            // every reference to old was replaced.
            Assert.Equal(2, reloaded.WorksUpdateInfo.Count);
            Assert.Equal(WorkspaceIsValid.ValidateOK, Info(reloaded, fresh).IsValid);
            Assert.Equal(new[] { a, b }, Info(reloaded, fresh).BatchJobs);
            Assert.Equal(WorkspaceIsValid.ValidateOK, Info(reloaded, roads).IsValid);
            Assert.DoesNotContain(old, File.ReadAllText(a) + File.ReadAllText(b));
            // The untouched reference is still byte-for-byte the text the helper wrote.
            Assert.Contains(Wks(roads), File.ReadAllText(a));
        }

        // A job rewritten while it loads, so that its relationship-class references cannot be read, is left out
        // of every workspace's jobs, and a repair that merges workspaces passes it by.
        [Fact]
        public void AJobThatFailsItsSecondReadIsLeftOutOfTheRepair()
        {
            string old1 = Path.Combine(mFolder, "old1.gdb");
            string old2 = Path.Combine(mFolder, "old2.gdb");
            string fresh = Gdb("new.gdb", "Roads");
            string changing = Job("changing", "9.3", Check("c1", Wks(old1), "Roads"));
            string a = Job("a", "9.3", Check("c2", Wks(old1), "Roads"), Check("c3", Wks(old2), "Roads"));
            RevBatchJobProcessing proc = new RevBatchJobProcessing(true);
            // The handler rewrites the changing job each time an event is raised, so the file is
            // already gutted when the loader reads it a second time.
            proc.RevBatchJobProcessingEvent += (s, e) => File.WriteAllText(changing, "<RevBatchJob>");
            proc.ReadBatchFileForFixing(changing);
            proc.ReadBatchFileForFixing(a);
            Assert.Equal(new[] { changing }, proc.BatchJobsWksErrors);
            // old1 lists only a, since the changing job was dropped.
            Assert.Equal(new[] { a }, Info(proc, old1).BatchJobs);

            Info(proc, old1).ReplacementXML = ReplacementOf(fresh);
            // Both old workspaces get the same replacement, so the repair merges them into one
            // entry.
            Info(proc, old2).ReplacementXML = ReplacementOf(fresh);
            proc.FixBatchJobs();

            Assert.Empty(proc.BatchJobsWksErrors);
            Assert.Equal(new[] { a }, Info(proc, fresh).BatchJobs);
            // After the merge, job a refers to one workspace ID rather than two.
            Assert.Equal(new[] { Info(proc, fresh).WorkspaceID }, proc.GetBatchJobItem(a).WorkspaceIDS);
        }

        // Job 3 (load older jobs for conversion, convert) and job 4 (the grid tables after loading and converting).
        [Fact]
        public void ConversionWritesCurrentJobsAndKeepsEachJobsLoadErrors()
        {
            string roads = Gdb("roads.gdb", "Roads");
            string old = Path.Combine(mFolder, "old.gdb");
            // A 9.3 job with a valid workspace and a relationship-class reference, which the
            // converted file must keep.
            string good = Job("good", "9.3", Check("c1", Wks(roads), "Roads", "<RevCheckConfig><RelationshipClassInfo><RelationshipClassName>Owner</RelationshipClassName></RelationshipClassInfo></RevCheckConfig>"));
            string moved = Job("moved", "9.2", Check("c2", Wks(old), "Roads"));
            // A 10.1 job counts as current, and the expectations below show it is listed apart and
            // never converted.
            string current = Job("current", "10.1", Check("c3", Wks(roads), "Roads"));
            string empty = Job("empty", "9.2");
            RevBatchJobProcessing proc = new RevBatchJobProcessing(true);
            // Jobs are loaded as moved, good, current, empty, yet the grid lists good before
            // moved.
            foreach (string job in new[] { moved, good, current, empty }) proc.Read92BatchFileForFixingAndConversion(job);

            Assert.Equal(new[] { current }, proc.BatchJobs93);
            Assert.Equal(new[] { moved }, proc.BatchJobsBadWks);
            Assert.StartsWith("4 batch job(s) found.", proc.LoadConvStats);
            Assert.Contains("Skipped Batch Jobs on folder: 3 of 4.", proc.LoadConvStats);

            MakeDatasets grid = new MakeDatasets();
            grid.Init();
            grid.PopulateDataForConv(proc);
            Assert.Equal(new object[] { good, moved }, grid.BatchJobsForConversion.Rows.Cast<System.Data.DataRow>().Select(r => r["batchjob"]).ToArray());
            // The validity is stored in the grid as the enum's integer value.
            Assert.Equal((int)WorkspaceIsValid.ValidateError, grid.BatchJobsForConversion.Rows[1]["isvalid"]);

            proc.FixAndConvert92BatchJobs(true);

            Assert.False(proc.BatchJobLoadErrors.ContainsKey(good));
            // The missing workspace is recorded as a per-check error on the job.
            Assert.Equal(new[] { "Check 'c2': Workspace '" + old + "' not found" }, proc.BatchJobLoadErrors[moved]);
            // The converted job is written beside the original under the name with "_10" added,
            // and it reads back as current.
            Assert.True(new RevBatchJobWorkspaceXML(Path.Combine(mFolder, "good_10.rbj")).IsCurrent);
            string converted = File.ReadAllText(Path.Combine(mFolder, "good_10.rbj"));
            Assert.Contains(roads, converted);
            Assert.Contains("<RelationshipClassName>Owner</RelationshipClassName>", converted);
            Assert.Contains("<WorkspaceFactoryProgID>esriDataSourcesGDB.FileGDBWorkspaceFactory</WorkspaceFactoryProgID>", converted);
            // moved is still converted even though it carries a load error.
            Assert.True(File.Exists(Path.Combine(mFolder, "moved_10.rbj")));
            Assert.False(File.Exists(Path.Combine(mFolder, "current_10.rbj")));
        }

        // The conversion's error paths: a job the engine cannot open, and a job whose repair already failed.
        [Fact]
        public void ConversionErrorsNameTheExceptionAndAddToRepairErrors()
        {
            string old = Path.Combine(mFolder, "old.gdb");
            string fresh = Gdb("new.gdb", "Roads");
            string notAJob = Path.Combine(mFolder, "other.rbj");
            // The namespaces and the workspace are right, but the root is not RevBatchJob, so the
            // engine cannot open the file as a job.
            File.WriteAllText(notAJob, "<Other xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:typens=\"http://www.esri.com/schemas/ArcGIS/9.3\">" + Wks(fresh) + "</Other>");
            string moved = Job("moved", "9.3", Check("c1", Wks(old), "Roads"));
            RevBatchJobProcessing proc = new RevBatchJobProcessing(true);
            proc.Read92BatchFileForFixingAndConversion(notAJob);
            proc.Read92BatchFileForFixingAndConversion(moved);
            // The match is on the exact display name, which for a file workspace is its path.
            proc.WorksConversionInfo.Values.Single(i => i.DisplayName == old).ReplacementXML = ReplacementOf(fresh);
            // The job changes after loading: its repair finds a workspace it did not load.
            File.WriteAllText(moved, File.ReadAllText(moved).Replace(old, old + "2"));

            proc.FixAndConvert92BatchJobs(true);

            string openError = proc.BatchJobLoadErrors[notAJob].Single();
            // The error starts with "Exception(" and holds no unfilled "{0}" placeholder.
            Assert.StartsWith("Exception(", openError);
            Assert.DoesNotContain("{0}", openError);
            List<string> errors = proc.BatchJobLoadErrors[moved];
            // The update failure naming the job comes first, then the per-check error for the path
            // that changed.
            Assert.Equal(2, errors.Count);
            Assert.StartsWith("Error Updating Batch Job [" + moved + "]: Could not get Workspace information [", errors[0]);
            Assert.Equal("Check 'c1': Workspace '" + old + "2' not found", errors[1]);
            // The output file is still written despite both errors.
            Assert.True(File.Exists(Path.Combine(mFolder, "moved_10.rbj")));
        }

        // Job 4 after job 1: the workspaces and the batch jobs of each.
        [Fact]
        public void GridTablesForUpdateListEachWorkspaceWithItsJobs()
        {
            string roads = Gdb("roads.gdb", "Roads");
            string old = Path.Combine(mFolder, "old.gdb");
            string a = Job("a", "9.3", Check("c1", Wks(roads), "Roads"), Check("c2", Wks(old), "Roads"));
            string b = Job("b", "9.3", Check("c3", Wks(old), "Roads"));
            MakeDatasets grid = new MakeDatasets();
            grid.Init();

            grid.PopulateDataForUpdate(LoadForRepair(new List<string>(), a, b));

            // There is one row per workspace, with its path in the workspace column.
            Assert.Equal(new object[] { roads, old }, grid.WorkspacesForUpdate.Rows.Cast<System.Data.DataRow>().Select(r => r["workspace"]).ToArray());
            Assert.Equal((int)WorkspaceIsValid.ValidateError, grid.WorkspacesForUpdate.Rows[1]["isvalid"]);
            // The works_to_rbj relation links a workspace row to its jobs, which are listed by
            // file name rather than full path.
            System.Data.DataRow[] oldJobs = grid.WorkspacesForUpdate.Rows[1].GetChildRows("works_to_rbj");
            Assert.Equal(new object[] { "a.rbj", "b.rbj" }, oldJobs.Select(r => r["batchjob"]).ToArray());
            Assert.Equal("9.3", oldJobs[0]["version"]);
        }

        // Job 5: a relationship-class reference in a check, repaired the same way.
        [Fact]
        public void RepairReplacesARelationshipClassAndTheChecksCachedName()
        {
            string old = Path.Combine(mFolder, "old.gdb");
            string fresh = Gdb("new.gdb", "Parcels", "ParcelOwner");
            // The persisted bytes are the UTF-8 class name, a newline, and a workspace name with
            // the old path, all encoded as Base64.
            string bytes = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("OwnerOld\n<WorkspaceName><PathName>" + old + "</PathName></WorkspaceName>"));
            // The cached resource string, the class name, the location and the persisted bytes all
            // name the old class, and the repair has to update each one.
            string rel = "<RevCheckConfig><ResourceStringCache>(OwnerOld)</ResourceStringCache><RelationshipClassInfo><RelationshipClassName>OwnerOld</RelationshipClassName>"
                + "<LocationName>DATABASE=" + old + "</LocationName><RelationshipClass xsi:type=\"esri:XMLPersistedObject\"><Bytes>" + bytes + "</Bytes></RelationshipClass></RelationshipClassInfo></RevCheckConfig>";
            string job = Job("owners", "9.3", Check("c1", Wks(fresh), "Parcels", rel));
            RevBatchJobProcessing proc = LoadForRepair(new List<string>(), job);
            GDBWorkspaceInfo relInfo = proc.WorksUpdateInfo.Values.Single(i => i.Is93RelationshipClass);
            // A relationship-class entry is shown as "name, location".
            Assert.Equal("OwnerOld, DATABASE=" + old, relInfo.DisplayName);
            // The old location does not exist, so validation fails.
            Assert.Equal(WorkspaceIsValid.ValidateError, relInfo.Validate());

            IWorkspace workspace = new FileGDBWorkspaceFactoryClass().OpenFromFile(fresh, 0);
            IDataset relClass = (IDataset)((IFeatureWorkspace)workspace).OpenRelationshipClass("ParcelOwner");
            string key;
            // The key out-parameter is not used by this test.
            relInfo.ReplacementXML = GDBSerialize.SaveRelationshipClassToString((IRelationshipClassName)relClass.FullName, out key);
            proc.FixBatchJobs();

            Assert.Empty(proc.BatchJobsWksErrors);
            GDBWorkspaceInfo reloaded = LoadForRepair(new List<string>(), job).WorksUpdateInfo.Values.Single(i => i.Is93RelationshipClass);
            // The reloaded entry takes its name and location from the replacement class.
            Assert.Equal("ParcelOwner, DATABASE=" + fresh, reloaded.DisplayName);
            Assert.Equal(WorkspaceIsValid.ValidateOK, reloaded.Validate());
            XmlDocument doc = new XmlDocument();
            doc.Load(job);
            // The check's cached name is rewritten as well, from "(OwnerOld)" to "(ParcelOwner)".
            Assert.Equal("(ParcelOwner)", doc.SelectSingleNode("//ResourceStringCache").InnerText);
        }
    }
}
