using System;
using System.IO;
using System.Reflection;
using Xunit;

// The programs under test share static state and the console: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ReviewerTests
{
    /// <summary>Runs a program's own Main and gives back what it printed.</summary>
    internal static class TestSupport
    {
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "revtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Reads a file as another process would, sharing it, so an in-process service's write never fails.</summary>
        internal static string ReadShared(string file)
        {
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (StreamReader reader = new StreamReader(fs))
                return reader.ReadToEnd();
        }

        internal static string RunMain(Assembly program, params string[] args)
        {
            TextWriter saved = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                MethodInfo main = program.EntryPoint;
                main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args });
            }
            finally
            {
                Console.SetOut(saved);
            }
            return output.ToString();
        }
    }
}
