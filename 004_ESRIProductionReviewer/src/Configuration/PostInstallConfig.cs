/*
 * Loads and saves post-install settings stored as key/value add elements under a "postinstall"
 * section of an XML config file. Initialize reads the whole file under the shared lock and rejects
 * empty content. ReadConfigString then fills the settings dictionary with lowercased, trimmed
 * keys, and the typed properties read and write that dictionary through GetProperty and
 * SetProperty. WriteConfigFile wraps the supplied content in a header and footer, re-parses it and
 * overwrites the file, but only after a successful Initialize.
 */
namespace ESRI.Production.Reviewer.Configuration
{

	using System;

	using System.IO;
	using System.Xml;
	using System.Text;
	using System.Collections.Generic;

	using ESRI.Production.Reviewer.Common;

	using Properties = ESRI.Production.Reviewer.ReviewerServiceLibrary.Properties;

	/// <summary>
	/// Config file holding the post-install settings.
	/// </summary>
	public class PostInstallConfig : BaseConfigFile
	{
		/// <summary>
		/// Held in this field rather than in the settings dictionary, so Initialize neither loads
		/// nor clears it.
		/// </summary>
		private string m_sAccountDescript = "";

		private static readonly string sPostInstallSection = "postinstall";

		public PostInstallConfig() : base(sPostInstallSection)
		{
			mDictSettings = new Dictionary<string, object>();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the dictionary exists before the path is
		/// stored; with an empty path, Initialize throws an ArgumentException.
		/// </summary>
		public PostInstallConfig(string sFileName) : this()
		{
			mConfigFilePath = sFileName;
		}

		public string AccountDescription
		{
			get { return m_sAccountDescript; }
			set { m_sAccountDescript = value; }
		}

		public string DomainName
		{
			get { return GetProperty("domainname"); }
			set { SetProperty("domainname", value); }
		}

		public string FullAccountName
		{
			get
			{
				return GetProperty("domainname") + @"\" + GetProperty("accountname");
			}
		}

		public string AccountName
		{
			get { return GetProperty("accountname"); }
			set { SetProperty("accountname", value); }
		}

		public string AccountPassword
		{
			get { return GetProperty("accountpassword"); }
			set { SetProperty("accountpassword", value); }
		}

		public string ServiceFolder
		{
			get { return GetProperty("servicefolder"); }
			set { SetProperty("servicefolder", value); }
		}

		#region "Operations"
		/// <summary>
		/// Initialize all settings retrieved from the config entries.
		/// </summary>
		/// <returns>True if all settings were retrieved without error.</returns>
		/// <remarks></remarks>
		public override bool Initialize()
		{
			// Flags and the dictionary are reset first, so after any failure the entry stays
			// uninitialized and WriteConfigFile refuses to write.
			mbHasBeenInitialized = false;
			mbPropertiesChanged = false;
			if (mDictSettings != null)
			{
				mDictSettings.Clear();
			}
			mDictSettings = null;
			mDictSettings = new Dictionary<string, object>();
			if (!SetConfigFileName())
			{
				throw new ArgumentException(Properties.Resources.ConfigFilePathNotSetError);
			}
			if (!File.Exists(mConfigFilePath))
			{
				throw new ArgumentException(string.Format(Properties.Resources.ConfigFileDoesNotExistError, mConfigFilePath));
			}
			string configFileContent = "";
			// The sync lock is also taken by WriteConfigFile, so reads and writes of the file do
			// not overlap within the process.
			lock (sync)
			{
				StreamReader stream = null;
				try
				{
					stream = new StreamReader(mConfigFilePath);
					stream.BaseStream.Seek(0, SeekOrigin.Begin);
					configFileContent = stream.ReadToEnd();
				}
				catch (IOException ioEx)
				{
					throw ioEx;
				}
				catch (OutOfMemoryException memEx)
				{
					throw memEx;
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
						stream = null;
					}
				}
			}
			if (configFileContent == null || configFileContent.Length == 0)
			{
				throw new Exception(Properties.Resources.ConfigFileEmptyError);
			}

			//turn the file content into the dictionary
			mbHasBeenInitialized = ReadConfigString(configFileContent);

			return mbHasBeenInitialized;
		}

		/// <summary>
		/// Reads the settings based on the given configuration content string.
		/// </summary>
		/// <param name="configFileContent"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		protected override bool ReadConfigString(string configFileContent)
		{
			XmlDocument configDoc = null;
			try
			{
				configDoc = XMLFile.ReadXMLContent(configFileContent);
			}
			catch (XmlException exXml)
			{
				throw new Exception(string.Format(Properties.Resources.ConfigFileFormatError, new object[] { mConfigFilePath }), exXml);
			}
			if (configDoc == null)
			{
				throw new Exception(string.Format(Properties.Resources.ConfigFileFormatError, new object[] { mConfigFilePath }));
			}

			XmlNode root = configDoc.DocumentElement;
			if (root == null)
			{
				throw new Exception(Properties.Resources.ConfigFileNoRootNodeError);
			}
			// The section is looked up by name as a child of the root element, and the root's own
			// name is not checked, e.g. <config><postinstall><add key="a"
			// value="b"/></postinstall></config>.
			XmlNode section = root.SelectSingleNode(mSectionName);
			if (section == null)
			{
				throw new Exception(string.Format(Properties.Resources.ConfigFileNoSectionNodeError, mSectionName));
			}
			XmlNodeList nodeList = section.SelectNodes("add");
			//each "add" element is a "member" of the structure
			foreach (XmlNode node in nodeList)
			{
				string key = XMLFile.SafeGetAttribute(node, "key");
				string sValue = "";
				// An add element whose key comes back empty aborts the whole read with an
				// exception.
				if (key.Length > 0)
				{
					sValue = XMLFile.SafeGetAttribute(node, "value");

					// Keys are matched ignoring case and surrounding spaces, and the first
					// occurrence wins, e.g. "AccountName" followed by " accountname " keeps the
					// first value.
					if (!mDictSettings.ContainsKey(key.ToLower().Trim()))
					{
						mDictSettings.Add(key.ToLower().Trim(), sValue);
					}
				}
				else
				{
					//there was no key attribute in the add element.
					throw new Exception(Properties.Resources.ConfigFileNoKeyValueWarning);
				}
			}
			return true;
		}

		protected override bool SetConfigFileName()
		{
			// Only checks that a path was supplied; whether the file exists is checked afterwards
			// in Initialize.
			return (mConfigFilePath.Length > 0);
		}

		public override bool WriteConfigFile(string configFileContent)
		{
			bool result = false;
			// Returns false without touching the file if Initialize has not succeeded.
			if (!mbHasBeenInitialized)
			{
				return false;
			}

			//check the incoming string
			if (configFileContent == null || configFileContent.Length == 0)
			{
				throw new ArgumentNullException(configFileContent, "content to write cannot be empty");
			}

			//there is some content to write - include the header and footer
			System.Text.StringBuilder sb = new StringBuilder();
			sb.Append(PostInstallConfig.sHEADER);
			sb.Append(configFileContent);
			sb.Append(PostInstallConfig.sFOOTER);

			//get the settings for the XmlWriter
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = false;
			settings.CloseOutput = true;
			settings.Encoding = System.Text.Encoding.UTF8;
			settings.Indent = true;
			settings.IndentChars = "   ";

			//create the outpout xml document.
			XmlDocument outputDoc = XMLFile.ReadXMLContent(sb.ToString());
			if (outputDoc == null)
			{
				return false;
			}

			lock (sync)
			{
				//create and/or overwrite the file
				FileStream outputFile = null;
				XmlWriter outputWriter = null;
				try
				{
					// FileMode.Create truncates an existing file or creates a new one.
					outputFile = new FileStream(mConfigFilePath, FileMode.Create);
					outputWriter = XmlWriter.Create(outputFile, settings);
					try
					{
						outputDoc.WriteContentTo(outputWriter);
						result = true;
					}
					finally
					{
						if (outputWriter != null)
						{
							// The stream is flushed and then the writer is closed, which also
							// closes the file because CloseOutput is true.
							outputFile.Flush();
							outputWriter.Close();
							outputWriter = null;
						}
					}
				}
				catch (Exception ioEx)
				{
					// Any failure while opening or writing is wrapped in an ApplicationException
					// naming the file path.
					throw new ApplicationException(string.Format(Properties.Resources.ConfigFileWriteIOError, new object[] { mConfigFilePath }), ioEx);
				}
			}
			return result;
		}
		#endregion
	}
}
