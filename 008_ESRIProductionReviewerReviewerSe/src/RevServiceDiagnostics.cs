/*
 * Records resource samples (CPU time, memory, peak memory, handles, threads) as rows in a
 * one-table DataSet and saves them to an XML file that includes the schema. Initialize must run
 * before AddStats or Save, because it sets the file path and builds the table. Until then the
 * dataset is null. AddStats takes either a single live sample or one sample per label from a job's
 * execution status. When SaveOnUpdate is set, every added row rewrites the whole file. A static
 * lock makes all instances take turns reading and writing files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;

using ESRI.ArcGIS;
using ESRI.Production.Reviewer.Common;
using ESRI.Production.Reviewer.Configuration;
using ESRI.Production.Reviewer.Logging;
using ESRI.Production.Reviewer.RevCore;
using ESRI.Production.Reviewer.ServiceResources;

namespace ESRI.Production.Reviewer.ReviewerService
{
	public class RevServiceDiagnostics : DisposableObject
	{
		#region Variables

		/// <summary>
		/// The lock is static, so saves and loads of every instance wait on each other, even when
		/// they use different files.
		/// </summary>
		private static readonly object sync = new object();
		private static readonly string msOutputFileName = @"RevServiceDiagnostics.xml";

		// holds the record of the diagnostic outputs of the RevService
		private DataSet mdsRevServiceDiagnostics = null;

		// This is used If i want to write nice data to disk versus a flat XML format
		private XmlWriterSettings settingsXML = null;

		// names of the diagnostics dataset and table
		private static readonly string msRevServiceDiagnosticsDataSetName = "RevServiceDiagnostics";
		private static readonly string msRevServiceDiagnosticsTableName = "RevServiceStats";

		/// <summary>
		/// Set by the bool constructor. When true, Initialize throws away earlier rows and the old
		/// file instead of reloading them.
		/// </summary>
		private bool mbClearStatusOnInitialization = false;
		private bool mbSaveOnUpdate = false;

		#endregion

		#region Constructor

		public RevServiceDiagnostics()
		{
			settingsXML = new XmlWriterSettings();
			settingsXML.OmitXmlDeclaration = false;
			settingsXML.CloseOutput = true;
			settingsXML.Encoding = Encoding.UTF8;
			settingsXML.Indent = true;
			settingsXML.IndentChars = "   ";
			settingsXML.NewLineHandling = NewLineHandling.None;
			mbClearStatusOnInitialization = false;
			// The path is built from this folder only inside Initialize, so changing OutputFolder
			// afterwards has no effect until Initialize runs again.
			msOutputFolder = IntrinsicInformation.AppPath;
		}

		public RevServiceDiagnostics(bool deleteFileIfExists)
			: this()
		{
			mbClearStatusOnInitialization = deleteFileIfExists;
		}

		#endregion

		#region Public Methods and Properties

		public string OutputFolder
		{
			get { return msOutputFolder; }
			set { msOutputFolder = value; }
		}
		private string msOutputFolder = @"";

		private string msOutputFilePath = @"";

		public void Initialize()
		{
			msOutputFilePath = Path.Combine(msOutputFolder, msOutputFileName);
			// Clear rebuilds an empty table and deletes the file. The check below then writes a
			// fresh file that holds only the schema.
			if (mbClearStatusOnInitialization)
				Clear();
			else
			{
				MakeRevServiceDiagnosticsDataTable();
				if (File.Exists(msOutputFilePath))
					FillRevServiceDiagnosticsDataTableFromFile(msOutputFilePath);
			}

			// In the reload branch an existing file is left as it is until the next Save.
			if (!File.Exists(msOutputFilePath))
				this.SaveAs(msOutputFilePath);
		}

		public DataSet RevServiceDataset
		{
			get { return mdsRevServiceDiagnostics; }
		}

		public string RevServiceDiagnosticsTableName
		{
			get { return msRevServiceDiagnosticsTableName; }
		}

		public DataTable RevServiceDiagnosticsDataTable
		{
			get
			{
				// Returns null only if the table is missing. After Initialize the table always
				// exists.
				if (mdsRevServiceDiagnostics.Tables.Contains(msRevServiceDiagnosticsTableName))
					return mdsRevServiceDiagnostics.Tables[msRevServiceDiagnosticsTableName];
				else
					return null;
			}
		}

		public bool SaveOnUpdate
		{
			get { return mbSaveOnUpdate; }
			set { mbSaveOnUpdate = value; }
		}

		public void Save()
		{
			SaveAs(msOutputFilePath);
		}

		public void SaveAs(string xmlFileForOutput)
		{
			if (mdsRevServiceDiagnostics == null)
				return;

			FileStream outFs = null;
			XmlWriter writer = null;

			lock (RevServiceDiagnostics.sync)
			{
				try
				{
					// FileMode.Create truncates any earlier content. FileShare.Read lets readers
					// open the file while it is being written.
					outFs = new System.IO.FileStream(xmlFileForOutput, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read);
					writer = XmlWriter.Create(outFs, settingsXML);
					// WriteSchema stores the column definitions in the file. Loading uses
					// IgnoreSchema, so the schema built in code takes precedence on reload.
					mdsRevServiceDiagnostics.WriteXml(writer, XmlWriteMode.WriteSchema);
				}
				finally
				{
					// Closing the writer also closes outFs, because CloseOutput is set to true in
					// the constructor.
					if (writer != null)
					{
						writer.Close();
						writer = null;
					}
				}
			}
		}

		public void Clear()
		{
			// Rows held in memory are discarded along with the old dataset.
			MakeRevServiceDiagnosticsDataTable();

			// delete the file is it exists
			if (File.Exists(msOutputFilePath))
			{
				// Delete failures are swallowed. A leftover file is simply overwritten by the next
				// Save.
				try
				{
					File.Delete(msOutputFilePath);
				}
				catch
				{
				}
			}
		}

		public void AddStats(int jobId, int run, string label)
		{
			// populate a status row
			DataRow row = RevServiceDiagnosticsDataTable.NewRow();
			row["jobid"] = 0;
			row["run"] = 0;
			row["label"] = "";
			row["time"] = "";
			row["cputime"] = "";
			row["mem"] = "";
			row["peakmem"] = "";
			row["handles"] = "";
			row["threads"] = "";

			row["jobid"] = jobId;
			row["run"] = run;
			row["label"] = label;
			// The dictionary must contain the keys cputime, mem, peakmem, handles, threads and
			// sample_time. A missing key throws before the try below, so the exception reaches the
			// caller.
			Dictionary<string, string> myDiags = IntrinsicInformation.CollectDiagnostics();
			row["cputime"] = myDiags["cputime"];
			row["mem"] = myDiags["mem"];
			row["peakmem"] = myDiags["peakmem"];
			row["handles"] = myDiags["handles"];
			row["threads"] = myDiags["threads"];
			row["time"] = myDiags["sample_time"];
			// Only adding the row and saving are guarded. Those failures are logged and not
			// rethrown.
			try
			{
				RevServiceDiagnosticsDataTable.Rows.Add(row);
				// Each save rewrites the entire file, so its cost grows with the row count.
				if (SaveOnUpdate)
					Save();
			}
			catch (Exception e)
			{
				PLTSLogger.LogException(e, "Exception adding status row:");
			}
		}

		public void AddStats(RevServiceJob theJob)
		{
			// Produces one row per label. A null or empty collection adds nothing.
			Dictionary<string, Dictionary<string, string>> diags = theJob.CurrentExecutionStatus.Diagnostics;
			if (diags == null || diags.Count == 0)
				return;

			// populate a status row
			DataRow row;
			// If a label's dictionary lacks a key, the exception escapes the loop, and rows added
			// for earlier labels stay in the table.
			foreach (KeyValuePair<string, Dictionary<string, string>> kvp in diags)
			{
				row = RevServiceDiagnosticsDataTable.NewRow();
				row["jobid"] = 0;
				row["run"] = 0;
				row["label"] = "";
				row["time"] = "";
				row["cputime"] = "";
				row["mem"] = "";
				row["peakmem"] = "";
				row["handles"] = "";
				row["threads"] = "";

				row["jobid"] = theJob.JobId;
				row["run"] = theJob.RunNumber;
				row["label"] = kvp.Key;
				row["cputime"] = kvp.Value["cputime"];
				row["mem"] = kvp.Value["mem"];
				row["peakmem"] = kvp.Value["peakmem"];
				row["handles"] = kvp.Value["handles"];
				row["threads"] = kvp.Value["threads"];
				row["time"] = kvp.Value["sample_time"];
				try
				{
					RevServiceDiagnosticsDataTable.Rows.Add(row);
					if (SaveOnUpdate)
						Save();
				}
				catch (Exception e)
				{
					PLTSLogger.LogException(e, "Exception adding status row:");
				}
			}
		}
		#endregion

		#region Class Private Methods

		// Build a new datatable for RevService diagnostics
		private void MakeRevServiceDiagnosticsDataTable()
		{
			DataTable t = new DataTable(msRevServiceDiagnosticsTableName);
			DataColumn myColumn = new DataColumn();

			// define the row id
			myColumn.DataType = System.Type.GetType("System.Int32");
			myColumn.ColumnName = "rowid";
			myColumn.Caption = "Record ";
			myColumn.Unique = true;
			myColumn.AutoIncrement = true;
			myColumn.AutoIncrementSeed = 1;
			// Add the Column to the DataColumnCollection.
			t.Columns.Add(myColumn);

			// sSchema and sCaptions are parallel arrays and must keep the same length and order.
			string[] sSchema = { "jobid", "run", "label", "time", "cputime", "mem", "peakmem", "handles", "threads" };
			string[] sCaptions = { "Job Id", "Run", "Label", "Time", "CPU Time", "MEM Usage", "Peak MEM Usage", "Handles", "Threads"};
			for (int i = 0; i < sSchema.Length; i++)
			{
				myColumn = new DataColumn();
				// Only jobid and run are Int32 columns. Every other value is stored as a string.
				if (sSchema[i] == "jobid" || sSchema[i] == "run")
					myColumn.DataType = System.Type.GetType("System.Int32");
				else
					myColumn.DataType = System.Type.GetType("System.String");
				myColumn.ColumnName = sSchema[i];
				myColumn.Caption = sCaptions[i];

				t.Columns.Add(myColumn);
			}

			if (mdsRevServiceDiagnostics != null)
			{
				mdsRevServiceDiagnostics.EnforceConstraints = false;
				mdsRevServiceDiagnostics.Relations.Clear();
				// The property still reads the old dataset here, because the field is cleared only
				// below.
				if (RevServiceDiagnosticsDataTable != null)
					RevServiceDiagnosticsDataTable.Rows.Clear();

				// A failure here is logged, and the teardown goes on.
				try
				{
					RevServiceDiagnosticsDataTable.Constraints.Clear();
				}
				catch (Exception e)
				{
					PLTSLogger.LogException(e, "Exception in MakeRevServiceDiagnosticsDataTable:");
				}
				mdsRevServiceDiagnostics.Tables.Clear();
				mdsRevServiceDiagnostics = null;
			}
			// Create the RevServiceDiagnostics DataSet with the Status DataTable based on the schema
			mdsRevServiceDiagnostics = new DataSet(msRevServiceDiagnosticsDataSetName);
			mdsRevServiceDiagnostics.Tables.Add(t);
		}

		// fill in past information from the file
		private void FillRevServiceDiagnosticsDataTableFromFile(string xmlFileName)
		{
			FileStream inFs = null;

			lock (RevServiceDiagnostics.sync)
			{
				try
				{
					// FileMode.Open requires the file to exist, which Initialize checks before
					// calling this method.
					inFs = new System.IO.FileStream(xmlFileName, System.IO.FileMode.Open);
					XmlReaderSettings readerSettings = new XmlReaderSettings();
					// DTDs are rejected and no external resources are resolved while the file is
					// read.
					readerSettings.DtdProcessing = DtdProcessing.Prohibit;
					readerSettings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(inFs, readerSettings))
						mdsRevServiceDiagnostics.ReadXml(reader, XmlReadMode.IgnoreSchema);
				}
				catch (Exception f)
				{
					// Read errors are logged and not rethrown, so Initialize continues with
					// whatever the table holds.
					PLTSLogger.LogException(f, "Exception reading in previous rows:");
				}
				finally
				{
					if (inFs != null)
					{
						inFs.Close();
						inFs = null;
					}
				}
			}
		}
		#endregion

		#region Destructors

		/// <summary>
		/// Tears the dataset down the same way MakeRevServiceDiagnosticsDataTable does, but
		/// swallows every error and never saves. It does nothing when called from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!this.mbIsDisposed)
			{
				if (disposing)
				{
					try
					{
						if (mdsRevServiceDiagnostics != null)
						{
							mdsRevServiceDiagnostics.EnforceConstraints = false;
							mdsRevServiceDiagnostics.Relations.Clear();
							if (RevServiceDiagnosticsDataTable != null)
								RevServiceDiagnosticsDataTable.Rows.Clear();
							try
							{
								RevServiceDiagnosticsDataTable.Constraints.Clear();
							}
							catch { }
							mdsRevServiceDiagnostics.Tables.Clear();
							mdsRevServiceDiagnostics = null;
						}
					}
					catch
					{ }
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
