/*
 * Runs the uninstaller's Main in this process with an empty registry folder and a chosen temp
 * folder, then checks what it printed and the log it wrote there.
 */
using System;
using System.IO;
using Xunit;

namespace ReviewerTests.Uninstaller
{
    public class UninstallerTests
    {
        private static string RunUninstaller(string tempFolder, params string[] args)
        {
            // Both variables are set for the whole process. The fresh, empty registry folder is
            // why the service is reported as not installed, and TEMP decides where the log is
            // written.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", TestSupport.NewFolder());
            Environment.SetEnvironmentVariable("TEMP", tempFolder);
            return TestSupport.RunMain(typeof(ReviewerServiceUninstaller.LogFile).Assembly, args);
        }

        [Fact]
        public void UninstallFindsNoServiceAndWritesItsLog()
        {
            string temp = TestSupport.NewFolder();

            string output = RunUninstaller(temp);

            Assert.Contains("The Reviewer Service is not installed.", output);
            string log = File.ReadAllText(Path.Combine(temp, "ReviewerServiceUninstaller.log"));
            Assert.StartsWith("ReviewerServiceUninstaller executed at:", log);
        }

        [Fact]
        public void DebugSwitchSaysSoBeforeUninstalling()
        {
            string temp = TestSupport.NewFolder();

            string output = RunUninstaller(temp, "/DEBUG");

            Assert.StartsWith("Running in debug mode...", output);
            Assert.Contains("The Reviewer Service is not installed.", output);
            Assert.True(File.Exists(Path.Combine(temp, "ReviewerServiceUninstaller.log")));
        }
    }
}
