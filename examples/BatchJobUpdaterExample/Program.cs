// Example caller of the batch-job updater library (part 002): loads a folder of batch jobs for repair and
// prints the summary, repairs invalid workspace references with a replacement workspace, or loads older jobs
// for conversion and converts them.
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Reviewer.RevUpdateCore.BatchJobProcessing;
using ESRI.Production.Reviewer.RevUpdateCore.Workspace;

namespace BatchJobUpdaterExample
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Requires a mode and a folder; repair also needs the replacement geodatabase, and the
            // relationship class is an optional fourth argument. A bad call returns 1.
            if (args.Length < 2 || (args[0] != "load" && args[0] != "repair" && args[0] != "convert") || (args[0] == "repair" && args.Length < 3))
            {
                Console.WriteLine("Usage: BatchJobUpdaterExample load <folder>");
                Console.WriteLine("       BatchJobUpdaterExample repair <folder> <replacement .gdb> [<relationship class>]");
                Console.WriteLine("       BatchJobUpdaterExample convert <folder>");
                return 1;
            }
            // Takes only the .rbj files directly in the folder, sorted so the output order follows
            // the names.
            string[] jobs = Directory.GetFiles(args[1], "*.rbj");
            Array.Sort(jobs);
            // Conversion uses its own processing object and skips the repair load.
            if (args[0] == "convert")
            {
                Convert(jobs);
                return 0;
            }
            // The load result is kept for the repair; afterwards a fresh load reads the files
            // again to show their new state.
            RevBatchJobProcessing proc = Load(jobs);
            if (args[0] == "repair")
            {
                Repair(proc, args[2], args.Length > 3 ? args[3] : null);
                Console.WriteLine("After the repair:");
                Load(jobs);
            }
            return 0;
        }

        /// <summary>Validates the workspaces while loading and prints the progress messages.</summary>
        private static RevBatchJobProcessing NewProcessing()
        {
            RevBatchJobProcessing proc = new RevBatchJobProcessing(true);
            proc.RevBatchJobProcessingEvent += (sender, e) => Console.WriteLine("  " + e.Message);
            return proc;
        }

        private static RevBatchJobProcessing Load(string[] jobs)
        {
            RevBatchJobProcessing proc = NewProcessing();
            foreach (string job in jobs)
            {
                // Every job is read into the same processing object, so one GDBWorkspaceInfo can
                // list several of the jobs.
                proc.ReadBatchFileForFixing(job);
            }
            Console.WriteLine(proc.LoadStats);
            foreach (string job in proc.BatchJobsNoWorkspace) Console.WriteLine("No workspace: " + Path.GetFileName(job));
            foreach (string job in proc.BatchJobsWksErrors) Console.WriteLine("Errors: " + Path.GetFileName(job));
            foreach (GDBWorkspaceInfo info in proc.WorksUpdateInfo.Values)
            {
                // Only file names are printed, not full paths.
                List<string> names = info.BatchJobs.ConvertAll(Path.GetFileName);
                Console.WriteLine("Workspace {0}: {1} [{2}] in {3}", info.WorkspaceID, info.DisplayName, info.IsValid, string.Join(", ", names.ToArray()));
            }
            return proc;
        }

        /// <summary>Every invalid workspace gets the replacement; with a relationship class, every relationship-class
        /// reference gets that class of the replacement workspace.</summary>
        private static void Repair(RevBatchJobProcessing proc, string replacement, string relationshipClass)
        {
            // Opens the replacement as a file geodatabase; a failure throws and ends the program.
            IWorkspace workspace = new FileGDBWorkspaceFactoryClass().OpenFromFile(replacement, 0);
            string workspaceXml = GDBSerialize.SaveWorkspaceToString(workspace);
            string relXml = null;
            if (relationshipClass != null)
            {
                IRelationshipClass relClass = ((IFeatureWorkspace)workspace).OpenRelationshipClass(relationshipClass);
                string key;
                relXml = GDBSerialize.SaveRelationshipClassToString((IRelationshipClassName)((IDataset)relClass).FullName, out key);
            }
            foreach (GDBWorkspaceInfo info in proc.WorksUpdateInfo.Values)
            {
                // Relationship-class entries are replaced only when a class was given; other
                // entries only when validation reported ValidateError, so valid workspaces are
                // left as they are.
                if (info.Is93RelationshipClass && relXml != null)
                    info.ReplacementXML = relXml;
                else if (!info.Is93RelationshipClass && info.IsValid == WorkspaceIsValid.ValidateError)
                    info.ReplacementXML = workspaceXml;
            }
            proc.FixBatchJobs();
            // Errors from the fix are read from BatchJobsWksErrors, the list Load printed before.
            foreach (string error in proc.BatchJobsWksErrors) Console.WriteLine("Repair error: " + error);
        }

        private static void Convert(string[] jobs)
        {
            RevBatchJobProcessing proc = NewProcessing();
            foreach (string job in jobs)
            {
                proc.Read92BatchFileForFixingAndConversion(job);
            }
            Console.WriteLine(proc.LoadConvStats);
            proc.FixAndConvert92BatchJobs(true);
            foreach (RevBatchJobItem item in proc.BatchJobItems.Values)
            {
                // The expected output name is derived from the input: "roads.rbj" in folder F
                // gives F\roads_10.rbj. The check only tells whether a file with that name exists.
                string converted = Path.Combine(item.Folder, Path.GetFileNameWithoutExtension(item.BatchJob) + "_10.rbj");
                Console.WriteLine("{0}: {1}", item.BatchJobName, File.Exists(converted) ? "converted to " + Path.GetFileName(converted) : "not converted");
                List<string> errors;
                // Load errors are looked up by the job's full path, and jobs without errors print
                // nothing more.
                if (proc.BatchJobLoadErrors.TryGetValue(item.BatchJob, out errors))
                {
                    foreach (string error in errors) Console.WriteLine("  " + error);
                }
            }
        }
    }
}
