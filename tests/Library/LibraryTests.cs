/*
 * Tests the service library against files made in fresh temporary folders: the service and job
 * configuration read and written back, the reasons given when a read fails, the schedule timer,
 * the server log in its two formats, the notification file shared by a writer and a reader, and
 * refused licence checkouts. The helpers build configuration XML from key/value lines and write it
 * to disk. NewServerLog re-initializes the static ServerLogging in a new folder each time it is
 * called. Tests that look at the log must therefore call it before they log, and every later log
 * call goes to that newest folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using ESRI.Production.Reviewer.Common.DateAndTime;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.RevCore.Licensing;
using ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;
using Xunit;

namespace ReviewerTests.Library
{
    public class LibraryTests
    {
        /// <summary>
        /// Overwrites any file of the same name and returns the full path, which the tests hand on
        /// to the readers.
        /// </summary>
        private static string WriteFile(string folder, string name, string content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static string Config(string section, string adds)
        {
            // The adds text must already hold complete, line-ended add elements. For example,
            // Config("other", "") gives a well-formed document with an empty other section and no
            // revservice section.
            return "<?xml version=\"1.0\"?>\r\n<reviewerconfig>\r\n <" + section + ">\r\n" + adds + " </" + section + ">\r\n</reviewerconfig>";
        }

        private static string JobFile(string folder)
        {
            // Holds two batchjobfile entries. The first has a full path plus pdb and pdbversion
            // attributes. The second has a bare file name with type, pl and pdb, and the test
            // below expects it to be read as a product-library entry.
            return WriteFile(folder, "job1.xml", Config("revservicejob",
                "  <add key=\"starttime\" value=\"now\" />\r\n" +
                "  <add key=\"interval\" value=\"1:30\" />\r\n" +
                "  <add key=\"workspace\" value=\"" + folder + "/data.gdb\" />\r\n" +
                "  <add key=\"batchjobfile\" value=\"" + folder + "/checks.rbj\" pdb=\"prod.sde\" pdbversion=\"edits\" />\r\n" +
                "  <add key=\"batchjobfile\" value=\"roads.rbj\" type=\"Validation\" pl=\"lib.gdb\" pdb=\"prod.gdb\" dmv=\"{1}\" />\r\n"));
        }

        /// <summary>Starts a server log in a new folder; gives the folder.</summary>
        private static string NewServerLog(string format)
        {
            string folder = TestSupport.NewFolder();
            ServerLogging.InitializeForService(folder, format, false);
            // Asserting here keeps a later failure about the log's content rather than its setup.
            Assert.True(ServerLogging.Initialized);
            return folder;
        }

        private static string ReadServerLog(string folder)
        {
            // Single throws when no file or more than one file matches, so each log under test
            // needs its own folder, which NewServerLog provides.
            return File.ReadAllText(Directory.GetFiles(folder, "revserver.*.log").Single());
        }

        [Fact]
        public void ServiceConfigAndJobFilesAreReadAndWrittenBack()
        {
            string folder = TestSupport.NewFolder();
            string jobPath = JobFile(folder);
            string configPath = WriteFile(folder, "revservice.xml", Config("revservice",
                "  <add key=\"RevServiceLogFolder\" value=\"" + folder + "\" />\r\n" +
                "  <add key=\"serviceport\" value=\"51000\" />\r\n" +
                "  <add key=\"validatejobsonly\" value=\"true\" />\r\n" +
                "  <add key=\"revservicejob\" value=\"" + jobPath + "\" />\r\n"));

            RevServiceConfig config = new RevServiceConfig();
            config.ConfigFilePath = configPath;
            // LastError is passed as the assertion message, so a failed read shows its reason.
            Assert.True(config.Initialize(), config.LastError);
            Assert.Equal(folder, config.RevServiceLogFolder);
            Assert.Equal(51000, config.ServicePort);
            // The file sets no pulse rate, so 2000 is the value the reader gives when that key is
            // absent.
            Assert.Equal(2000, config.ServerPulseRate);
            Assert.True(config.DoRunServiceJob);
            Assert.True(config.ValidateJobsOnly);

            RevServiceJobConfig job = config.RevServiceJobs.Single();
            Assert.Equal("now", job.StartTime);
            Assert.Equal("1:30", job.Interval);
            Assert.False(job.CheckChangedOnly);
            // Entries keep file order: the plain entry becomes a file entry, and the one with type
            // and pl becomes a product-library entry.
            Assert.Equal(new[] { revserviceBatchjobConfigEntry.revserviceBCEFile, revserviceBatchjobConfigEntry.revserviceBCEProductLibrary },
                job.BatchJobFiles.Select(b => b.ConfigEntryType).ToArray());
            // The name is taken from the path without folder or extension, so ".../checks.rbj"
            // gives "checks".
            Assert.Equal("checks", job.BatchJobFiles[0].BatchJobName);
            Assert.Equal("prod.gdb", job.BatchJobFiles[1].ProductionDatabase);

            // Written back: a changed setting stays, the run-mode switch is not saved, & and quotes are kept.
            config.ServicePort = 52000;
            // The ampersand checks that the value is escaped when written and unescaped when read.
            config.RevEngineLogFolder = Path.Combine(folder, "R&D");
            // validatejobsonly was read as true, yet the written text leaves the key out.
            Assert.DoesNotContain("validatejobsonly", config.WriteConfigString());
            // The service file and the job file are written separately, and the job is saved to
            // its own file at jobPath.
            Assert.True(config.WriteConfigFile());
            job.Interval = "d";
            job.Session = "Roads & \"rivers\"";
            Assert.True(job.WriteConfigFile());

            RevServiceConfig reread = new RevServiceConfig();
            reread.ConfigFilePath = configPath;
            Assert.True(reread.Initialize(), reread.LastError);
            Assert.Equal(52000, reread.ServicePort);
            Assert.Equal(Path.Combine(folder, "R&D"), reread.RevEngineLogFolder);
            // It reads as false because the switch was not saved.
            Assert.False(reread.ValidateJobsOnly);
            RevServiceJobConfig rereadJob = reread.RevServiceJobs.Single();
            Assert.Equal("d", rereadJob.Interval);
            Assert.Equal("Roads & \"rivers\"", rereadJob.Session);
            Assert.Equal(new[] { "checks", "roads" }, rereadJob.BatchJobFiles.Select(b => b.BatchJobName));
            // The cast fails unless the rewritten second entry is still read as a product-library
            // entry.
            Assert.Equal("lib.gdb", ((PLBatchJobConfigEntry)rereadJob.BatchJobFiles[1]).ProductLibraryPath);
            Assert.Equal(new[] { "prod.sde", "edits" }, new[] { rereadJob.BatchJobFiles[0].ProductionDatabase, rereadJob.BatchJobFiles[0].ProductionDatabaseVersion });
        }

        [Fact]
        public void ServiceConfigThatCannotBeReadGivesFalseWithTheReason()
        {
            string folder = TestSupport.NewFolder();
            // One config object is reused for four failing reads, and each Initialize reads
            // whatever path is set at the time.
            RevServiceConfig config = new RevServiceConfig();

            config.ConfigFilePath = Path.Combine(folder, "missing.xml");
            Assert.False(config.Initialize());
            Assert.Contains("missing.xml", config.LastError);

            // The XML is not closed, so the parse fails and the error names the file.
            config.ConfigFilePath = WriteFile(folder, "bad.xml", "<reviewerconfig><revservice>");
            Assert.False(config.Initialize());
            Assert.Contains("bad.xml", config.LastError);

            // The document is well-formed but has no revservice section, and the error names the
            // missing section.
            config.ConfigFilePath = WriteFile(folder, "nosection.xml", Config("other", ""));
            Assert.False(config.Initialize());
            Assert.Contains("revservice", config.LastError);

            // A job file that is missing leaves the job out and the read reports it.
            config.ConfigFilePath = WriteFile(folder, "nojob.xml", Config("revservice",
                "  <add key=\"revservicejob\" value=\"" + Path.Combine(folder, "gone.xml") + "\" />\r\n"));
            // The read returns false and names the missing job file, leaves the job out, and then
            // writes an empty string.
            Assert.False(config.Initialize());
            Assert.Contains("gone.xml", config.LastError);
            Assert.Empty(config.RevServiceJobs);
            Assert.Equal("", config.WriteConfigString());
        }

        [Fact]
        public void NowScheduleRaisesTheRunEvent()
        {
            // The test thread blocks for up to five seconds on this event until the timer handler
            // sets it.
            using (ManualResetEvent fired = new ManualResetEvent(false))
            {
                ScheduledTimer timer = new ScheduledTimer("now");
                Assert.False(timer.HasInterval);
                // The handler is attached before StartTimer so that a "now" schedule that fires at
                // once is not missed.
                timer.ScheduledTimeEvent += delegate { fired.Set(); };
                timer.StartTimer();
                Assert.True(fired.WaitOne(5000));
                timer.StopTimer();
            }
        }

        [Fact]
        public void ScheduleReadsDatesTimesAndIntervals()
        {
            // "2:30" is read as hours and minutes, so 2 × 60 + 30 = 150 minutes.
            ScheduledTimer timer = new ScheduledTimer("12/31/2099 11:30 pm", "2:30");
            Assert.Equal(new DateTime(2099, 12, 31, 23, 30, 0), timer.StartDateAndTime);
            Assert.True(timer.HasInterval);
            Assert.Equal(TimeSpan.FromMinutes(150), timer.IntervalPeriod);

            // "12:05 am" is the first hour of the day, giving 00:05.
            Assert.Equal(new DateTime(2099, 1, 2, 0, 5, 0), new ScheduledTimer("1/2/2099 12:05 am").StartDateAndTime);
            // The letters d, w and m give fixed periods of 1, 7 and 31 days, so a month is always
            // 31 days here.
            Assert.Equal(TimeSpan.FromDays(1), new ScheduledTimer("12/31/2099 10:00", "d").IntervalPeriod);
            Assert.Equal(TimeSpan.FromDays(7), new ScheduledTimer("12/31/2099 10:00", "w").IntervalPeriod);
            Assert.Equal(TimeSpan.FromDays(31), new ScheduledTimer("12/31/2099 10:00", "m").IntervalPeriod);
            // A zero interval means the schedule runs once.
            Assert.False(new ScheduledTimer("12/31/2099 10:00", "0:00").HasInterval);

            // A past start falls back to now.
            Assert.True(new ScheduledTimer("1/1/2010 10:00").StartDateAndTime > DateTime.Now.AddMinutes(-2));

            // A start or interval the timer cannot read throws ArgumentException from the
            // constructor.
            Assert.Throws<ArgumentException>(() => new ScheduledTimer("next tuesday"));
            Assert.Throws<ArgumentException>(() => new ScheduledTimer("now", "hourly"));
        }

        [Fact]
        public void ServerLogWritesXmlAndCsvEntries()
        {
            string folder = NewServerLog("xml");
            // The arguments are message, job id, run, and severity.
            ServerLogging.Log("job <started>", 7, 2, LoggerSeverityLevel.Warning);
            ServerLogging.Log("plain");
            // The xml format makes one revserver.*.xml file beside the .log file that
            // ReadServerLog reads.
            Assert.Single(Directory.GetFiles(folder, "revserver.*.xml"));
            XmlDocument doc = new XmlDocument();
            // The log holds entry elements with no root, so they are wrapped in a Log root to be
            // parsed.
            doc.LoadXml("<Log>" + ReadServerLog(folder) + "</Log>");
            XmlNodeList entries = doc.SelectNodes("/Log/entry");
            Assert.Equal(2, entries.Count);
            Assert.Equal("Warning", entries[0].Attributes["level"].Value);
            Assert.Equal("7", entries[0].Attributes["jobid"].Value);
            Assert.Equal("2", entries[0].Attributes["run"].Value);
            // The angle brackets were escaped on write, so the text comes back unchanged.
            Assert.Equal("job <started>", entries[0].InnerText);
            // An entry logged without a job id still carries the jobid attribute, set to an empty
            // value.
            Assert.Equal("", entries[1].Attributes["jobid"].Value);

            // Re-initializing moves logging to a new folder in csv format, which makes no .xml
            // file.
            folder = NewServerLog("csv");
            ServerLogging.Log("failed", 3, 1, new IOException("disk"), LoggerSeverityLevel.Error);
            ServerLogging.Log("plain");
            string[] lines = File.ReadAllLines(Directory.GetFiles(folder, "revserver.*.log").Single());
            Assert.Empty(Directory.GetFiles(folder, "revserver.*.xml"));
            Assert.Equal(2, lines.Length);
            // The columns are level, job id, run, then the message opened by a single quote, and
            // the exception's text lands on the same line.
            Assert.Contains(",Error,3,1,'failed", lines[0]);
            Assert.Contains("disk", lines[0]);
            // With the default Normal level and no job or run, the line ends ",Normal,,,'plain'".
            // Its seven comma-split fields mean three fields come before the level.
            Assert.EndsWith(",Normal,,,'plain'", lines[1]);
            Assert.Equal(7, lines[1].Split(',').Length);
        }

        [Fact]
        public void NotificationWrittenByTheServiceIsReadBack()
        {
            // Both ends use the library's own notification file name inside a new folder.
            string file = Path.Combine(TestSupport.NewFolder(), RevProcessNotification.ServiceNotificationFile);
            List<string> seen = new List<string>();
            // The reader (Single) and the writer (Service) share one file, and the using blocks
            // dispose all three objects at the end.
            using (ManualResetEvent read = new ManualResetEvent(false))
            using (RevProcessNotification reader = new RevProcessNotification(file, NotificationTypeEnum.Single))
            using (RevProcessNotification writer = new RevProcessNotification(file, NotificationTypeEnum.Service))
            {
                // The list is locked because the read event may be raised on another thread while
                // the test thread reads it.
                reader.NotificationReadEvent += (s, e) => { lock (seen) seen.Add(e.MessageType + ":" + e.Message); read.Set(); };
                writer.WriteMessage("Service started", MessageType.Error);
                Assert.True(read.WaitOne(5000));
                lock (seen) Assert.Equal("Error:Service started", seen[0]);
                Assert.Equal(MessageType.Error, reader.LastMessageType);

                // Only a writer writes and only a reader reads.
                reader.WriteMessage("ignored");
                // A writer's ReadMessage gives an empty string.
                Assert.Equal("", writer.ReadMessage());
                // A message written with type None is read back with type Info.
                writer.WriteMessage("running", MessageType.None);
                Assert.Equal("running", reader.ReadMessage());
                Assert.Equal(MessageType.Info, reader.LastMessageType);
            }
        }

        [Fact]
        public void LicenceCheckoutIsRefusedLoggedAndNotCounted()
        {
            // Refusals are written to the server log, so logging is started in a fresh folder
            // first.
            string folder = NewServerLog("csv");
            using (RevLicenseManager manager = new RevLicenseManager())
            {
                // The checkout is refused and the count stays at zero. A check-in with nothing
                // checked out also leaves it at zero rather than going below.
                Assert.False(manager.CheckoutLicense(5, 1));
                Assert.Equal(0, manager.CountLicenseCheckout);
                manager.CheckinLicense(5, 1);
                Assert.Equal(0, manager.CountLicenseCheckout);
            }
            string log = ReadServerLog(folder);
            // The refusal is logged with job id 5 and run 1.
            Assert.Contains(",5,1,'", log);
            // The refusal is a heading and a line for each default product tried, each line holding the heading's text.
            Assert.Equal(1 + RevLicenseManager.DefaultLicenseCodes.Length, Regex.Matches(log, Regex.Escape(Resources.LicenseProductInitErrorStatusMsg)).Count);
            // A product name the manager does not know makes its constructor throw a configuration
            // error.
            Assert.Throws<System.Configuration.ConfigurationErrorsException>(() => new RevLicenseManager(new[] { "Gold" }, null));
        }
    }
}
