/*
 * Runs the console program's modes against a small file workspace and two batch job files, all
 * built anew in a fresh folder for each test. The constructor fills W.gdb's SQLite file with ROADS
 * (four rows, two unnamed, one with zero lanes) and RIVERS (three rows, one unnamed). It then
 * writes roads.rbj with two checks and rivers.rbj with three, one of them on a table the workspace
 * lacks. Run parses the switches with RevConfigFromCommandLine and, if they are accepted, calls
 * the program's ExecuteTheJob with the working directory moved and console output captured. Sql
 * reads back what the program stored, and the expected counts below follow from these rows.
 */
using System;
using System.IO;
using System.Reflection;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.ReviewerConsole;
using Mono.Data.Sqlite;
using Xunit;

namespace ReviewerTests.ConsoleProgram
{
    /// <summary>The console's modes on a small workspace (W.gdb: ROADS, RIVERS) and two batch jobs.</summary>
    public class ConsoleTests
    {
        /// <summary>
        /// Any type of the console assembly serves to find it. The Program class is then looked up
        /// in it by name.
        /// </summary>
        private static readonly Assembly Program = typeof(RevConfigFromCommandLine).Assembly;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, workspace
        /// and job files.
        /// </summary>
        private readonly string mFolder = TestSupport.NewFolder();

        public ConsoleTests()
        {
            Directory.CreateDirectory(Path.Combine(mFolder, "W.gdb"));
            Sql("CREATE TABLE ROADS (OBJECTID INTEGER PRIMARY KEY, NAME TEXT, LANES INTEGER);" +
                "INSERT INTO ROADS (NAME, LANES) VALUES ('Main', 2), (NULL, 1), ('High', 0), (NULL, 4);" +
                "CREATE TABLE RIVERS (OBJECTID INTEGER PRIMARY KEY, NAME TEXT);" +
                "INSERT INTO RIVERS (NAME) VALUES ('Avon'), (NULL), ('Severn');");
            // The where clauses are XML text inside the job file, so less-than is written as the
            // entity &lt;.
            BatchJob("roads", Check("Unnamed roads", "Roads", "ROADS", "NAME IS NULL") + Check("No lanes", "Roads", "ROADS", "LANES &lt; 1"));
            // All rivers has an empty where clause and sits in group Roads, not Water. Bridges
            // names a table W.gdb does not hold, so it fails validation.
            BatchJob("rivers", Check("Unnamed rivers", "Water", "RIVERS", "NAME IS NULL") + Check("All rivers", "Roads", "RIVERS", "") +
                               Check("Bridges", "Water", "BRIDGES", "1 = 1"));
        }

        /// <summary>
        /// Values are pasted into the XML as given, so callers pass text already escaped. The
        /// workspace path W.gdb is relative, which is why Run makes the test folder the current
        /// directory.
        /// </summary>
        private static string Check(string name, string group, string table, string where)
        {
            return "<RevCheck><Name>" + name + "</Name><Category>Attribute</Category><Group>" + group + "</Group>" +
                   "<WorkspaceName><PathName>W.gdb</PathName></WorkspaceName><Table>" + table + "</Table><WhereClause>" + where + "</WhereClause></RevCheck>";
        }

        private void BatchJob(string name, string checks)
        {
            File.WriteAllText(Path.Combine(mFolder, name + ".rbj"), "<RevBatchJob><Info><Name>" + name + "</Name><CreatedBy>test</CreatedBy></Info>" + checks + "</RevBatchJob>");
        }

        /// <summary>
        /// Runs any SQL on W.gdb's SQLite file and returns the first column of the first row as a
        /// long. For statements with no result, ExecuteScalar gives null, and Convert.ToInt64 turns
        /// that into 0.
        /// </summary>
        private long Sql(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(mFolder, "W.gdb", "gdb.sqlite")))
            {
                connection.Open();
                using (SqliteCommand command = new SqliteCommand(sql, connection))
                {
                    return Convert.ToInt64(command.ExecuteScalar());
                }
            }
        }

        /// <summary>Parses the switches as the program does and runs ExecuteTheJob in the test's folder.</summary>
        private string Run(params string[] args)
        {
            return RunLogged(null, args);
        }

        private string RunLogged(string engineLogFolder, params string[] args)
        {
            // The current directory and Console.Out are shared by the whole process, so both are
            // restored in finally even when parsing or the job throws.
            string saved = Environment.CurrentDirectory;
            TextWriter savedOut = Console.Out;
            StringWriter output = new StringWriter();
            Environment.CurrentDirectory = mFolder;
            Console.SetOut(output);
            try
            {
                RevConfigFromCommandLine cmdLine = new RevConfigFromCommandLine(args);
                // When ProcessCommandLine refuses the switches, ExecuteTheJob does not run and the
                // output holds only what parsing printed.
                if (cmdLine.ProcessCommandLine())
                {
                    // The log folder is set on the parsed configuration after parsing and before
                    // the run, so the engine writes its log where the test can read it.
                    if (engineLogFolder != null) cmdLine.ProcessConfig.RevEngineLogFolder = engineLogFolder;
                    // ExecuteTheJob is found by name as a public static method, so Invoke gets
                    // null as its target.
                    Program.GetType("ESRI.Production.Reviewer.ReviewerConsole.Program").GetMethod("ExecuteTheJob").Invoke(null, new object[] { cmdLine.ProcessConfig });
                }
            }
            finally
            {
                Console.SetOut(savedOut);
                Environment.CurrentDirectory = saved;
            }
            return output.ToString();
        }

        [Fact]
        public void UsageIsPrintedForNoOrBadSwitches()
        {
            // RunMain goes through the program's entry point. Both no switches and an unknown
            // switch such as /bogus print the usage text, which lists /merge:out.rbj.
            Assert.Contains("Usage: ", TestSupport.RunMain(Program));
            Assert.Contains("/merge:out.rbj", TestSupport.RunMain(Program, "/list", "/bogus", "/rbj:a.rbj"));
        }

        [Fact]
        public void ListShowsBatchJobContentAndMissingFiles()
        {
            // Count Checks: 3 belongs to rivers.rbj. A file that does not exist is reported by
            // name, and the other files are still listed.
            string output = Run("/list", "/rbj:roads.rbj,rivers.rbj,missing.rbj");
            Assert.Contains("Name: Unnamed roads", output);
            Assert.Contains("Count Checks: 3", output);
            Assert.Contains("[missing.rbj] does not exist", output);
        }

        [Fact]
        public void MergeJoinsGroupsOfBothFiles()
        {
            string roadsJob = Path.Combine(mFolder, "roads.rbj");
            // Every check of roads.rbj gets a workspace factory id and a relationship class
            // config, so the merge can be seen to keep both elements.
            File.WriteAllText(roadsJob, File.ReadAllText(roadsJob).Replace("<PathName>", "<WorkspaceFactoryProgID>esriDataSourcesGDB.FileGDBWorkspaceFactory</WorkspaceFactoryProgID><PathName>")
                .Replace("</RevCheck>", "<RevCheckConfig><RelationshipClassInfo><RelationshipClassName>Owner</RelationshipClassName></RelationshipClassInfo></RevCheckConfig></RevCheck>"));
            Assert.Contains("[out.rbj]", Run("/merge:out.rbj", "/rbj:roads.rbj,rivers.rbj"));
            string merged = File.ReadAllText(Path.Combine(mFolder, "out.rbj"));
            Assert.Contains("<RelationshipClassName>Owner</RelationshipClassName>", merged);
            Assert.Contains("<WorkspaceFactoryProgID>esriDataSourcesGDB.FileGDBWorkspaceFactory</WorkspaceFactoryProgID>", merged);
            string listed = Run("/list", "/rbj:out.rbj");
            // Five checks: the two of roads.rbj plus the three of rivers.rbj.
            Assert.Contains("Count Checks: 5", listed);
            // The group Roads holds the two checks of roads.rbj and the one of rivers.rbj.
            string roads = listed.Substring(listed.IndexOf("Group: Roads"), listed.IndexOf("Group: Water") - listed.IndexOf("Group: Roads"));
            // The slice runs from the Roads heading up to the Water heading, so it holds only what
            // is listed under Roads.
            Assert.Contains("All rivers", roads);
            Assert.Contains("No lanes", roads);
            // A merge needs two job files. When its files yield no check at all, it says so and
            // writes no output file.
            Assert.Contains("2 Batch job files must be specified", Run("/merge:x.rbj", "/rbj:roads.rbj"));
            File.WriteAllText(Path.Combine(mFolder, "empty.rbj"), "<RevBatchJob><Info><Name>empty</Name></Info></RevBatchJob>");
            Assert.Contains("No checks were validated", Run("/merge:x.rbj", "/rbj:empty.rbj,missing.rbj"));
            Assert.False(File.Exists(Path.Combine(mFolder, "x.rbj")));
        }

        [Fact]
        public void ValidateCountsGoodErrorAndWarningChecks()
        {
            Run("/create", "/wks:W.gdb", "/session:S1");
            string output = Run("/validate", "/wks:W.gdb", "/session:S1", "/rbj:roads.rbj,rivers.rbj");
            // roads.rbj validates both of its checks. rivers.rbj gets one good, one error and one
            // warning, and BRIDGES is the table reported as absent from the workspace.
            Assert.Contains("Total checks 2 (Good 2, Error 0, Warning 0)", output);
            Assert.Contains("Total checks 3 (Good 1, Error 1, Warning 1)", output);
            Assert.Contains("Table 'BRIDGES' is not in workspace 'W.gdb'", output);
            // A session name that /create never made cannot be set, and the message names it.
            Assert.Contains("Reviewer session [Nobody] could not be set.", Run("/validate", "/wks:W.gdb", "/session:Nobody", "/rbj:roads.rbj"));
        }

        [Fact]
        public void CreateMakesSessionsThatListShows()
        {
            Assert.Contains("Invalid Reviewer schema [0]", Run("/list", "/wks:W.gdb"));
            // Fails if the output still holds a format placeholder such as {0} that was never
            // filled.
            Assert.DoesNotMatch(@"\{\d\}", Run("/create", "/wks:W.gdb", "/session:First"));
            Run("/create", "/wks:W.gdb", "/session:Second");
            string listed = Run("/list", "/wks:W.gdb");
            // Sessions are listed by id in creation order, and ids start at 1.
            Assert.Contains("1      First", listed);
            Assert.Contains("2      Second", listed);
            // /erase together with /create clears the existing sessions first, so Fresh ends up as
            // the only row.
            Run("/create", "/erase", "/wks:W.gdb", "/session:Fresh");
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM GDB_REVSESSIONTABLE WHERE SESSIONNAME = 'Fresh'"));
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM GDB_REVSESSIONTABLE"));
        }

        [Fact]
        public void ExecWritesOneResultPerSelectedRowAndShowsThisRunsEngineLog()
        {
            Run("/create", "/wks:W.gdb", "/session:S1");
            // The log file exists beforehand with one line, so the test can tell this run's output
            // apart from what was already there.
            string log = Path.Combine(TestSupport.NewFolder(), "PLTSReViewerBatch.log");
            File.WriteAllText(log, "earlier run" + Environment.NewLine);
            string output = RunLogged(Path.GetDirectoryName(log), "/exec", "/wks:W.gdb", "/session:S1", "/rbj:roads.rbj,rivers.rbj");
            // Only the checks that validate run: Unnamed roads 2, No lanes 1, Unnamed rivers 1.
            Assert.Contains("4 found, 4 written", output);
            // S1 is the first session created here, so its id is 1.
            Assert.Equal(4L, Sql("SELECT COUNT(*) FROM REVTABLEMAIN WHERE SESSIONID = 1"));
            // The summary shows what the engine wrote to the log in the log folder during this run only.
            string thisRun = File.ReadAllText(log).Substring("earlier run".Length).Trim();
            // The engine must have written something during this run, so an empty slice cannot
            // pass the Contains check below.
            Assert.NotEmpty(thisRun);
            Assert.Contains(thisRun, output);
            Assert.DoesNotContain("earlier run", output);
        }

        [Fact]
        public void JobFileRunsWithTheSessionsDefaultChecks()
        {
            Run("/create", "/wks:W.gdb", "/session:S1");
            // Sets the default checks of every session row to RIVERS; S1 is the only session here.
            Sql("UPDATE GDB_REVSESSIONTABLE SET DEFAULTCHECKS = 'RIVERS'");
            // The job file gives workspace, session and batch job by key.
            // rundefaultchecksfromsession makes the session's default checks run alongside
            // roads.rbj.
            File.WriteAllText(Path.Combine(mFolder, "job.xml"), "<config><revservicejob><add key=\"workspace\" value=\"W.gdb\" />" +
                "<add key=\"session\" value=\"S1\" /><add key=\"rundefaultchecksfromsession\" value=\"True\" />" +
                "<add key=\"batchjobfile\" value=\"roads.rbj\" /></revservicejob></config>");
            string output = Run("/job:job.xml");
            Assert.Contains("1 Default check(s)", output);
            // Of the 6 results, 3 come from roads.rbj (2 unnamed, 1 with no lanes). The other 3
            // equal the number of RIVERS rows.
            Assert.Contains("6 found, 6 written", output);
        }

        [Fact]
        public void EraseRemovesTheReviewerTables()
        {
            Run("/create", "/wks:W.gdb", "/session:S1");
            Assert.Contains("successfully erased", Run("/erase", "/wks:W.gdb"));
            // Erase drops the session and result tables themselves, not just their rows, and a
            // second erase finds nothing to remove.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM sqlite_master WHERE name IN ('GDB_REVSESSIONTABLE', 'REVTABLEMAIN', 'REVTABLEPOINT')"));
            Assert.Contains("No content found", Run("/erase", "/wks:W.gdb"));
        }

        [Fact]
        public void DeleteRemovesSessionsAndTheirResults()
        {
            // Sessions A to D get ids 1 to 4, and results are then written only for B, which has
            // id 2.
            foreach (string name in new[] { "A", "B", "C", "D" }) Run("/create", "/wks:W.gdb", "/session:" + name);
            Run("/exec", "/wks:W.gdb", "/session:B", "/rbj:roads.rbj");
            // Deleting ids 1 and 2 also removes B's results and its check run rows.
            Assert.Contains("deleted successfully", Run("/delete", "/wks:W.gdb", "/sessionid:1,2"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM REVTABLEMAIN"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM REVCHECKRUNTABLE"));
            // C (id 3) is deleted by name. The range 4-5 then deletes D and reports 5 as not
            // found, which leaves no sessions at all.
            Run("/delete", "/wks:W.gdb", "/session:C");
            Assert.Contains("Session [5] could not be found.", Run("/delete", "/wks:W.gdb", "/sessionid:4-5"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM GDB_REVSESSIONTABLE"));
            Assert.Contains("Session [Nobody] could not be found.", Run("/delete", "/wks:W.gdb", "/session:Nobody"));
        }

        /// <summary>
        /// Each row gives the text expected in the output, then the switches. The second row packs
        /// all its switches into one argument. Id 0 and a range end with trailing letters are
        /// refused, and a reversed range names both of its ends.
        /// </summary>
        [Theory]
        [InlineData("No Content workspace specified", "/exec", "/session:S", "/rbj:a.rbj")]
        [InlineData("No Content workspace specified", "/validate/session:S/rbj:a.rbj")]
        [InlineData("SessionID or Session parameter is required", "/delete", "/wks:W.gdb")]
        [InlineData("Usage: ", "/exec", "/wks:W.gdb", "/v:x", "/session:S", "/rbj:a.rbj")]
        [InlineData("is invalid", "/delete", "/wks:W.gdb", "/sessionid:0,2")]
        [InlineData("is invalid", "/delete", "/wks:W.gdb", "/sessionid:1-1002x")]
        [InlineData("End of Session range [2] is less than start of range [5].", "/delete", "/wks:W.gdb", "/sessionid:5-2")]
        public void SwitchAndSessionIdErrorsArePrinted(string expected, params string[] args)
        {
            Assert.Contains(expected, Run(args));
        }

        /// <summary>
        /// 1-1001 spans 1001 ids and is accepted while 1-1002 is refused, so a range may span at
        /// most 1001 ids. A negative start is refused, and a single id is accepted.
        /// </summary>
        [Theory]
        [InlineData("1-1001", true)]
        [InlineData("1-1002", false)]
        [InlineData("-3", false)]
        [InlineData("7", true)]
        public void SessionIdRangesAreBounded(string ids, bool accepted)
        {
            StringWriter output = new StringWriter();
            TextWriter saved = Console.Out;
            // Parsing prints its errors, so console output is captured here and put back in
            // finally.
            Console.SetOut(output);
            try
            {
                Assert.Equal(accepted, new RevConfigFromCommandLine(new[] { "/delete", "/wks:W.gdb", "/sessionid:" + ids }).ProcessCommandLine());
            }
            finally
            {
                Console.SetOut(saved);
            }
        }
    }
}
