using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using Microsoft.Win32;

namespace ReviewerServiceUninstaller
{
	class Program
	{
		private static readonly string sServiceName = "RevService";

		private static readonly string sServiceExecutable = "ReviewerService.exe";
		private static string sLogFileName = "ReviewerServiceUninstaller.log";
		private static string sServiceControllerExe = "ReviewerServiceController";

		private static string sLogFilePath = "";

		private static bool bDebugMode = false;

		#region "Public Methods"

		//----------------------------------------
		// Main Method:
		// Uninstalls the ReviewerService
		//----------------------------------------
		[STAThread]
		static void Main(string[] args)
		{
			string sServiceExePath = "";
			string sInstallUtilPath = "";

			string sParam = "";
			string sArguments = "";

			// get the directory the executable is in
			UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
			// CodeBase is a file URI, so it is unescaped to turn sequences like %20 back into real
			// path characters.
			string sWorkingDir = System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));

			// check for a debug flag
			if (args.Length > 0)
			{
				// Only the first argument is checked, and the match ignores case.
				if (args[0].ToLower() == "/debug")
				{
					bDebugMode = true;
				}
			}

			if (bDebugMode)
			{
				Console.WriteLine("Running in debug mode...");
			}

			// want to try and log to the temp directory so we don't clutter 
			// Reviewer/bin with logs
			try
			{
				// If TEMP is unset, Directory.Exists(null) returns false, so the log falls back to
				// the executable's own folder.
				sLogFilePath = Environment.GetEnvironmentVariable("TEMP");
				if (!Directory.Exists(sLogFilePath))
				{
					// if we can't find the TEMP somehow, default to the 
					// Reviewer/bin directory
					sLogFilePath = sWorkingDir;
				}
			}
			catch (Exception)
			{
				sLogFilePath = sWorkingDir;
			}


			// If neither folder exists, no log path is set and every later WriteLogEntry call does
			// nothing.
			if (Directory.Exists(sLogFilePath))
			{
				LogFile.SetLogFile = Path.Combine(sLogFilePath, sLogFileName);
			}

			// log that we have started
			LogFile.WriteLogEntry("ReviewerServiceUninstaller executed at: " + DateTime.Now.ToShortDateString()
				+ " " + DateTime.Now.ToShortTimeString() + "\r\n", true);

			// before uninstalling the service, clean up any Reviewer applications that 
			// may be running, since the service will be controlling them otherwise
			StopServiceController();

			// The controller processes are killed before this check, so they are ended even when
			// the service is not installed.
			if (IsServiceInstalled())
			{
				LogFile.WriteLogEntry("Reviewer Service is installed.", true);

				// we want to stop the service before we uninstall it, so no
				// processes will be orphaned
				StopService();

				// first need to determine the full path to the executable
				// its in the Reviewer/bin dir - same as this utility
				sParam = sWorkingDir;

				// Stops here when no folder could be worked out, before any framework lookup or
				// uninstall is tried.
				if (sParam != null && sParam.Length > 0)
				{
					sParam = Path.Combine(sParam, sServiceExecutable);
				}
				else
				{
					Console.WriteLine(Resource.PLTSInstallDirError);
					return;
				}

				LogFile.WriteLogEntry("Path to Reviewer Service: " + sParam, true);
				if (bDebugMode)
				{
					Console.WriteLine("Path to Reviewer Service: " + sParam);
				}
				sServiceExePath = sParam;

				// now determine where the .NET Framework is installed
				try
				{
					// Any registry failure is printed and ends the run before InstallUtil is
					// started.
					sParam = GetFrameworkInstallPath();
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return;
				}

				LogFile.WriteLogEntry("Path to .NET Framework: " + sParam, true);

				if (sParam != null && sParam.Length > 0)
				{
					// append the Version of .NET that is currently running this
					// executable
					string sFrameworkVersion = System.Environment.Version.ToString();
					// Environment.Version gives something like "4.0.30319.42000"; cutting at the
					// last dot leaves "4.0.30319", so the folder becomes InstallRoot +
					// "v4.0.30319". This assumes InstallRoot ends with a backslash.
					sParam = sParam + "v"
							+ sFrameworkVersion.Substring(0, sFrameworkVersion.LastIndexOf("."));

					// build parameters for InstallUtil
					sInstallUtilPath = @"""" + sParam + @"\InstallUtil.exe" + @"""";
					// The empty /LogFile= switch stops InstallUtil from writing its own install
					// log. /u selects uninstall, and the service path is quoted so spaces survive.
					sArguments = @"/LogFile= /u " + @"""" + sServiceExePath + @"""";

					LogFile.WriteLogEntry("Path to installutil.exe: " + sInstallUtilPath, true);
					LogFile.WriteLogEntry("Arguments for installutil.exe: " + sArguments, true);

					if (bDebugMode)
					{
						Console.WriteLine("File Name: " + sInstallUtilPath);
						Console.WriteLine("Arguments: " + sArguments);
					}

					// uninstall the service by calling InstallUtil with the /u option.
					// the start info and windowstyle are set to hide the command prompt
					try
					{
						ProcessStartInfo startInfo = new ProcessStartInfo();
						startInfo.FileName = sInstallUtilPath;
						startInfo.Arguments = sArguments;
						startInfo.UseShellExecute = true;
						startInfo.WindowStyle = ProcessWindowStyle.Hidden;
						// The uninstall is awaited before the file deletions below run, and a
						// non-zero exit code is treated as an error.
						Process proc = Process.Start(startInfo);
						if (proc != null)
						{
							proc.WaitForExit();
							if (proc.ExitCode != 0)
							{
								throw new Exception("InstallUtil exited with code " + proc.ExitCode);
							}
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
						LogFile.WriteLogEntry("Error uninstalling Reviewer Service: "
								+ ex.Message, true);
						return;
					}

					// now clean up the temp Logs and Install state files...
					// get just the application name
					sParam = sServiceExecutable.Substring(0,
						sServiceExecutable.LastIndexOf("."));
					string sStateFile = Path.Combine(sWorkingDir, sParam + ".InstallState");
					string sConfigFile = Path.Combine(sWorkingDir, sServiceExecutable + ".config");
					string sLogFile = Path.Combine(sWorkingDir, sParam + ".InstallLog");

					string sControllerConfigFile = Path.Combine(sWorkingDir,
							sServiceControllerExe + ".exe.config");

					// The first failed delete skips every delete after it. The error is reported,
					// but the run still goes on to print the uninstall message.
					try
					{
						LogFile.WriteLogEntry("Deleting Files...", true);

						// delete the file if it exists
						if (File.Exists(sStateFile))
						{
							File.Delete(sStateFile);
							LogFile.WriteLogEntry(sStateFile, true);
						}

						// delete the file if it exists
						if (File.Exists(sConfigFile))
						{
							File.Delete(sConfigFile);
							LogFile.WriteLogEntry(sConfigFile, true);
						}

						// delete the file if it exists
						if (File.Exists(sLogFile))
						{
							File.Delete(sLogFile);
							LogFile.WriteLogEntry(sLogFile, true);
						}

						// delete the ReviewerServiceController.exe.config file
						if (File.Exists(sControllerConfigFile))
						{
							File.Delete(sControllerConfigFile);
							LogFile.WriteLogEntry(sControllerConfigFile, true);
						}

					}
					catch (Exception ex)
					{
						Console.Write(Resource.FileDeleteError.Replace("%0%", ex.Message));
						LogFile.WriteLogEntry(Resource.FileDeleteError.Replace("%0%", ex.Message), true);
					}

				}
				else
				{
					Console.WriteLine(Resource.FrameworkInstallDirError);
					LogFile.WriteLogEntry(Resource.FrameworkInstallDirError, true);
					return;
				}

				Console.WriteLine(Resource.ServiceUninstallMsg);
				LogFile.WriteLogEntry(Resource.ServiceUninstallMsg, true);
			}
			else
			{
				Console.WriteLine(Resource.ServiceNotInstalledMsg);
			}

			LogFile.WriteLogEntry("\r\n", true);
		}

		#endregion

		#region "Private Methods"

		//----------------------------------------
		// Return the Install directory for PLTS 
		// from the registry
		//----------------------------------------
		[Obsolete("This method is deprecated")]
		private static string GetPLTSBinPath()
		{
			string InstallDir = "";
			string KEY = @"SOFTWARE\PLTS";
			string VALUE = "InstallDir";

			RegistryKey rootKey = null, key = null;

			try
			{
				rootKey = Registry.LocalMachine;
				key = rootKey.OpenSubKey(KEY);

				object o = key.GetValue(VALUE);
				InstallDir = o.ToString();
				if (InstallDir.Length > 0)
				{
					if (InstallDir.EndsWith("\\"))
					{
						InstallDir += "bin";
					}
					else
					{
						InstallDir += @"\bin";
					}
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteLogEntry("Exception accessing registry for Production "
						+ "Mapping install directory. Error: " + ex.Message, true);
				InstallDir = "";
			}
			finally
			{
				if (rootKey != null)
					rootKey.Close();
				if (key != null)
					key.Close();
			}

			// If the value in the registry was empty, assume the executable
			// is in the same directory as this executable
			if (InstallDir == null || InstallDir.Length <= 0)
			{
				InstallDir = Assembly.GetExecutingAssembly().Location;
				InstallDir = InstallDir.Substring(0, InstallDir.LastIndexOf("\\"));
			}

			return InstallDir;
		}


		//-----------------------------------------
		// Get the install path of the .NET framework
		// from the registery
		//-----------------------------------------
		private static String GetFrameworkInstallPath()
		{
			const string keyLocation = @"SOFTWARE\Microsoft\.NETFramework";
			const string keyName = "InstallRoot";

			string InstallDir = "";
			try
			{
				RegistryKey rootKey = Registry.LocalMachine;
				RegistryKey key = rootKey.OpenSubKey(keyLocation);

				// OpenSubKey returns null for a missing key. It is turned into an exception
				// carrying the key path, which Main catches.
				if (key == null)
				{
					throw new NullReferenceException(string.Format(Resource.OpenRegSubKeyError,
						keyLocation));
				}

				object o = key.GetValue(keyName);
				if (o != null)
				{
					InstallDir = o.ToString();
				}
				else
				{

					throw new NullReferenceException(string.Format(Resource.OpenRegSubKeyError,
							keyLocation + @"\" + keyName));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			// A 64-bit InstallRoot points at Framework64, but the path is always rewritten to the
			// 32-bit Framework folder of the same version.
			if (InstallDir.IndexOf("Framework64") > 0)
			{
				InstallDir = InstallDir.Replace("Framework64", "Framework");
			}

			return InstallDir;
		}

		//----------------------------------------
		// Check to see if the service is installed
		//----------------------------------------
		private static bool IsServiceInstalled()
		{
			// Constructing a ServiceController does not check that the service exists. Reading
			// ServiceName is what throws for an unknown name, and that throw reads as "not
			// installed".
			bool bReturnValue = false;
			try
			{
				ServiceController sv = new ServiceController(sServiceName);
				bReturnValue = (sv.ServiceName.Length > 0);
			}
			catch (Exception)
			{
				bReturnValue = false;
			}

			return bReturnValue;
		}

		//-------------------------------------
		// Stop the service if its running
		//------------------------------------
		private static void StopService()
		{
			try
			{
				ServiceController sv = new ServiceController(sServiceName);
				sv.Refresh();

				if (bDebugMode)
				{
					Console.WriteLine("Status of service: " + sv.Status.ToString());
				}

				// if the service is not stopped, stop it before we try
				// to uninstall
				if (sv.Status != ServiceControllerStatus.Stopped)
				{
					Console.WriteLine(Resource.StopServiceAttemptMsg);
					sv.Stop();
					// Waits at most five seconds. On timeout WaitForStatus throws, the error is
					// printed, and the uninstall still goes ahead.
					sv.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 5));
					Console.WriteLine(Resource.StopServiceMsg);
				}

			}
			catch (Exception ex)
			{
				Console.WriteLine(String.Format(Resource.StopServiceError, ex.Message));
			}

		}



		//------------------------------------
		// end that ReviewerServiceController process
		//------------------------------------
		private static void StopServiceController()
		{
			// find any running processes for the ReviewerServiceController
			Process[] controllerProcesses = Process.GetProcessesByName(sServiceControllerExe);

			foreach (Process process in controllerProcesses)
			{
				try
				{
					process.Kill();
				}
				catch { }
			}
		}

 


		#endregion

	}
}
