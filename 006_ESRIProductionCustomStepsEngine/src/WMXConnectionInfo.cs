/*
 * Collects connection settings for an ArcSDE geodatabase, tests them, lets the user pick a
 * version, and checks that the chosen workspace holds the JTX job and token-parser tables before
 * passing it on to a WMXConfigurationKeyword page. Every edit sets the dirty flag and calls
 * CheckControlsEnabledState, which decides whether the test and version buttons can be used.
 * BuildPropertySet turns the current field values into a property set, and GetWorkspace opens it
 * through SdeWorkspaceFactory. When the open fails with one particular COM error, GetWorkspace
 * retries without the stored version. An ArcObjects license is set up on Load, before any
 * workspace is opened, and the application exits if no suitable license can be initialized.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.Production.CustomSteps.Engine
{
    /// <summary>
    /// A wizard page: Next hides this form and shows the configuration keyword page, and Cancel
    /// ends the whole application.
    /// </summary>
    public class WMXConnectionInfo : Form
    {
        public enum AuthType
        {
            OS,
            DB
        }

        #region Constructors and destructor
        public WMXConnectionInfo() {
            InitializeComponent();
        }
        #endregion Constructors and destructor

        #region Event Handlers

        /// <summary>
        /// checkBox_dbAuthentication and checkBox_osAuthentication are radio buttons in the same
        /// group, so one click fires both handlers. Each handler sets the username and password
        /// boxes the same way, enabling them only for database authentication.
        /// </summary>
        private void checkBox_dbAuthentication_CheckedChanged(object sender, EventArgs e) {
            bool bDbAuthentication = checkBox_dbAuthentication.Checked;

            textBox_username.Enabled = bDbAuthentication;
            textBox_password.Enabled = bDbAuthentication;

            m_bIsDirty = true;
            CheckControlsEnabledState();
        }

        /// <summary>
        /// This mirrors the database-authentication handler, inverted: checking OS authentication
        /// disables the username and password boxes.
        /// </summary>
        private void checkBox_osAuthentication_CheckedChanged(object sender, EventArgs e) {
            bool bDbAuthentication = !checkBox_osAuthentication.Checked;

            textBox_username.Enabled = bDbAuthentication;
            textBox_password.Enabled = bDbAuthentication;

            m_bIsDirty = true;
            CheckControlsEnabledState();
        }

        /// <summary>
        /// Every field edit marks the form dirty and re-evaluates the button states, so a test
        /// button disabled by a successful test comes back once any field changes.
        /// </summary>
        private void textBox_server_TextChanged(object sender, EventArgs e) {
            CheckControlsEnabledState();
            m_bIsDirty = true;
        }

        private void textBox_service_TextChanged(object sender, EventArgs e) {
            CheckControlsEnabledState();
            m_bIsDirty = true;
        }

        private void textBox_username_TextChanged(object sender, EventArgs e) {
            CheckControlsEnabledState();
            m_bIsDirty = true;
        }

        /// <summary>
        /// Opens a workspace from the current fields and reports success. A COMException that
        /// escapes GetWorkspace shows the invalid-connection message, and the finally block always
        /// restores the cursor.
        /// </summary>
        private void button_testConnection_Click(object sender, EventArgs e) {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try {
                IWorkspace ipWorkspace = null;
                // The reverted flag is ignored here. If the stored version was replaced,
                // GetWorkspace has already written the default version into label_version.
                GetWorkspace(out ipWorkspace);
                if(ipWorkspace != null) {
                    MessageBox.Show(PostInstallResources.InfoConnectionSuccess);
                    // only allow the check button to run once to prevent open sessions
                    button_testConnection.Enabled = false;
                }
            }
            catch (COMException /*comException*/) {
                MessageBox.Show(this, PostInstallResources.ErrorInvalidConnection);
            }
            finally {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
        
        /// <summary>
        /// The version chooser opens only when the workspace opened with the version as typed. If
        /// GetWorkspace fell back to the default version, this click just updates the label, and
        /// the user must click again to choose.
        /// </summary>
        private void button_changeVersion_Click(object sender, EventArgs e) {
            try {
                IWorkspace ipWorkspace = null;
                bool bVersionReverted = GetWorkspace(out ipWorkspace);

                if (bVersionReverted == false && ipWorkspace != null)
                {
                  ChooseVersion chooseVersion = new ChooseVersion(ipWorkspace);

                  if (chooseVersion.ShowDialog(this) == DialogResult.OK)
                  {
                    // Writing the label raises label_version_TextChanged, which marks the form
                    // dirty. The next BuildPropertySet call sends this text as VERSION.
                    label_version.Text = chooseVersion.Version;
                  }
                }
            }
            catch (Exception /*ex*/) {
                MessageBox.Show(this, PostInstallResources.ErrorInvalidConnection);
            }
        }

        private void textBox_database_TextChanged(object sender, EventArgs e) {
            CheckControlsEnabledState();
            m_bIsDirty = true;
        }

        private void textBox_password_TextChanged(object sender, EventArgs e) {
            CheckControlsEnabledState();
            m_bIsDirty = true;
        }

        /// <summary>
        /// Only the version label sets the dirty flag without calling CheckControlsEnabledState,
        /// because the version does not affect which buttons are enabled.
        /// </summary>
        private void label_version_TextChanged(object sender, EventArgs e) {
            m_bIsDirty = true;
        }
        #endregion Event Handlers

        #region Private Methods
        /// <summary>
        /// Enabled means the service is non-empty and either OS authentication is selected or the
        /// username and password are both filled. Server and database are not required. For
        /// example, with service "5151", DB authentication, user "gis" and an empty password, both
        /// buttons are disabled; switching to OS authentication enables them.
        /// </summary>
        private void CheckControlsEnabledState() {
            bool bEnabled = (textBox_service.Text.Length > 0
                && ((checkBox_dbAuthentication.Checked == false
                 || (textBox_username.Text.Length > 0 && textBox_password.Text.Length > 0))
                 || checkBox_osAuthentication.Checked == true)
                 );
            button_changeVersion.Enabled = bEnabled;
            button_testConnection.Enabled = bEnabled;
        }

        // Open the connection and return true if version was reverted to default
        private bool GetWorkspace(out IWorkspace ipWorkspace) {
            // Passing false leaves the dirty flag unchanged, so testing a connection does not
            // count as saving it.
            IPropertySet2 ipPropertySet = BuildPropertySet(false);

            IWorkspaceFactory ipWorkspaceFactory = new SdeWorkspaceFactoryClass();
          
            try {
                // Returns false on success, meaning the version was used as given.
                ipWorkspace = ipWorkspaceFactory.Open(ipPropertySet, 0);
                return false;
            }
            catch(COMException comException) {
                // 0x80041583
                if(comException.ErrorCode == -2147215997) {
                    // revert the connection to default
                    ipPropertySet.RemoveProperty("VERSION");
                    try {
                        ipWorkspace = ipWorkspaceFactory.Open(ipPropertySet, 0);
                        label_version.Text = (string)ipWorkspace.ConnectionProperties.GetProperty("VERSION");
                        return true;
                    }
                    catch {
                        ipWorkspace = null;
                        return false;
                    }
                }
                // Any other COM error shows a message here and falls through to return null.
                // Exceptions that are not COMException propagate to the caller.
                MessageBox.Show(PostInstallResources.ErrorInvalidConnection);
            }

            // the connection failed
            ipWorkspace = null;
            return false;
        }

        /// <summary>
        /// The username and password are copied even under OS authentication. DATABASE is set only
        /// when the box is non-empty, and AUTHENTICATION_MODE is "DBMS" or "OSA" depending on which
        /// radio button is checked. Any exception yields null instead of a property set.
        /// </summary>
        private IPropertySet2 BuildPropertySet(bool bSetDirtyFlag) {
            try {
                IPropertySet2 ipPropertySet = new PropertySetClass();
                ipPropertySet.SetProperty("SERVER", textBox_server.Text);
                ipPropertySet.SetProperty("INSTANCE", textBox_service.Text);
                ipPropertySet.SetProperty("USER", textBox_username.Text);
                ipPropertySet.SetProperty("PASSWORD", textBox_password.Text);
                ipPropertySet.SetProperty("VERSION", label_version.Text);
                if (textBox_database.Text.Length > 0) {
                    ipPropertySet.SetProperty("DATABASE", textBox_database.Text);
                }
                if(checkBox_dbAuthentication.Checked) {
                    ipPropertySet.SetProperty("AUTHENTICATION_MODE", "DBMS");
                } else {
                    ipPropertySet.SetProperty("AUTHENTICATION_MODE", "OSA");
                }

                // Only a true argument clears the dirty flag. The flag then stays false until the
                // next edit.
                if(bSetDirtyFlag) {
                    m_bIsDirty = false;
                }
                return ipPropertySet;
            }
            catch(Exception /*ex*/) {
                return null;
            }
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Starts true and is set again by every field, radio-button or version-label change.
        /// </summary>
        public bool IsDirty {
            get { return m_bIsDirty; }
        }

        // Property for the WMX Workspace being currently used
        public IWorkspace WMXWorkspace { 
          // btnNext_Click assigns this after the JTX tables are found, and it is the same
          // workspace handed to the configuration keyword page.
          set { m_ipWorkspace = value; }
          get { return (m_ipWorkspace); }
        } 


        public WMXConfigurationKeyword ConfigurationKeyword
        {
            // If nothing is assigned before Next is clicked, btnNext_Click creates the page. Later
            // clicks reuse and reconfigure that same instance.
            set { m_ipWMXConfigurationKeyword = value; }
            get { return (m_ipWMXConfigurationKeyword); }
        } 

        #endregion Public Methods

        #region Event Handlers

        // no action for backbutton
        private void btnBack_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs in this order: open the workspace, require both JTX tables, check the two xref
        /// tables to choose the header text, then hand the workspace and the token-parser dataset
        /// name to the next page. Any exception is shown as its message, and the cursor is reset in
        /// finally.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // get this workspace properties
                IWorkspace ipCurrentWorkspace = null;
                GetWorkspace(out ipCurrentWorkspace);

                if (ipCurrentWorkspace == null)
                {
                    MessageBox.Show(PostInstallResources.ErrorInvalidConnection);
                    return;
                }

                // check the workspace if it contains the WMX tables
                IEnumDatasetName enumDatasetNames = ipCurrentWorkspace.get_DatasetNames(esriDatasetType.esriDTTable);
                IDatasetName ipDatasetName;
                IDatasetName ipDatasetName_jtx_jobs = null;
                IDatasetName ipDatasetName_jtx_tokens = null;
                
                // process jobs table
                enumDatasetNames.Reset();
                ipDatasetName = enumDatasetNames.Next();

                while (ipDatasetName != null)
                {
                    // The names are compared as upper-case suffixes, so owner-qualified names such
                    // as "GIS.jtx_jobs" match. If several tables match, the last one enumerated
                    // wins.
                    if (ipDatasetName.Name.ToUpper().EndsWith("JTX_JOBS"))
                    {
                        ipDatasetName_jtx_jobs = ipDatasetName;
                    }

                    if (ipDatasetName.Name.ToUpper().EndsWith("JTX_TOKEN_PARSERS")) {
                        ipDatasetName_jtx_tokens = ipDatasetName;
                    }
                    ipDatasetName = enumDatasetNames.Next();
                }

                // The workspace is rejected unless both the jobs table and the token-parser table
                // exist. The form stays open so the user can correct the connection.
                if (ipDatasetName_jtx_jobs == null || ipDatasetName_jtx_tokens == null)
                {
                    // This database is not usable.
                    MessageBox.Show(PostInstallResources.ErrorInvalidWMX_DB);
                    return;
                }

                // get the busisness tables owner
                string strDatabaseName, strQualifier, strTableName;
                // The workspace must implement ISQLSyntax. A failed cast lands in the catch below
                // and shows the exception message.
                ISQLSyntax ipSQLSyntax_jtx_jobs = (ISQLSyntax)ipCurrentWorkspace;
              
                ipSQLSyntax_jtx_jobs.ParseTableName(ipDatasetName_jtx_jobs.Name, out strDatabaseName, out strQualifier, out strTableName);

                // force the server default database name instead of the user-defined default database
                IDataset ipDataset = (IDataset)ipCurrentWorkspace;
                ipSQLSyntax_jtx_jobs.ParseTableName(ipDataset.FullName.NameString, out strDatabaseName, out strQualifier, out strTableName);

                // process xref tables
                enumDatasetNames.Reset();
                // The same enumerator is reset and scanned a second time, now for the two
                // cross-reference tables.
                ipDatasetName = enumDatasetNames.Next();
                IDatasetName ipDatasetName_jtx_rev_session_xref = null;
                IDatasetName ipDatasetName_jtx_job_product_xref = null;
                while (ipDatasetName != null)
                {
                    if (ipDatasetName.Name.ToUpper().EndsWith("JTX_REV_SESSION_XREF"))
                    {
                        ipDatasetName_jtx_rev_session_xref = ipDatasetName;
                    }

                    if (ipDatasetName.Name.ToUpper().EndsWith("JTX_JOB_PRODUCT_XREF"))
                    {
                        ipDatasetName_jtx_job_product_xref = ipDatasetName;
                    }

                    ipDatasetName = enumDatasetNames.Next();
                }

                // assess the current usage of the xref tables
                string strHeaderText = "";
                // The "add" header text is used only when neither xref table exists. If even one
                // of them exists, the "update" text is used.
                if (ipDatasetName_jtx_rev_session_xref == null &&
                    ipDatasetName_jtx_job_product_xref == null)
                    strHeaderText = PostInstallResources.InfoAddXrefTables;
                else
                    strHeaderText = PostInstallResources.InfoUpdateXrefTables;

                m_ipWorkspace = ipCurrentWorkspace;

                // go to the tokens page
                this.DialogResult = DialogResult.OK;
                // The form is hidden, not closed, so the next page can reach it again through its
                // ConnectionInfo property.
                this.Hide();

                if (m_ipWMXConfigurationKeyword == null)
                    m_ipWMXConfigurationKeyword = new WMXConfigurationKeyword();

                // All four properties are set before Show, so the next page opens with the
                // workspace, the token-parser dataset name and the header text already in place.
                m_ipWMXConfigurationKeyword.ConnectionInfo = this;
                m_ipWMXConfigurationKeyword.WMXWorkspace = m_ipWorkspace;
                m_ipWMXConfigurationKeyword.WMXTokensDatasetName = ipDatasetName_jtx_tokens;
                m_ipWMXConfigurationKeyword.HeaderText = strHeaderText;
                m_ipWMXConfigurationKeyword.Show();

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This ends the whole application, not just this page.
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// The license must be in place before any ArcObjects workspace is opened, which is why it
        /// is set up on Load.
        /// </summary>
        private void WMXConnectionInfo_Load(object sender, EventArgs e)
        {
            // Initialize ArcObjects license.  A valid Desktop core license level is
            // required for this installer to run 
            InitializeLicense();
        }
        
        /// <summary>
        /// Check for an available Desktop license in the following order:  Advanced,
        /// Standard, Basic
        /// </summary>
        private void InitializeLicense()
        {
            // Advanced is tried first and Standard only if Advanced is unavailable. Basic being
            // available alone counts as insufficient, just as having no license does. Each failure
            // path shows a message, clears the workspace and calls Application.Exit.
            IAoInitialize ipAoInit = new AoInitializeClass();

            if (ipAoInit.IsProductCodeAvailable(esriLicenseProductCode.esriLicenseProductCodeAdvanced) == esriLicenseStatus.esriLicenseAvailable)
            {
                // Only a NotInitialized result is treated as failure. Any other status returned by
                // Initialize lets the installer continue.
                if (ipAoInit.Initialize(esriLicenseProductCode.esriLicenseProductCodeAdvanced) == esriLicenseStatus.esriLicenseNotInitialized)
                {
                    System.Windows.Forms.MessageBox.Show(PostInstallResources.NoArcAdvancedLicense);
                    m_ipWorkspace = null;
                    System.Windows.Forms.Application.Exit();
                    return;
                }
            }
            else if(ipAoInit.IsProductCodeAvailable(esriLicenseProductCode.esriLicenseProductCodeStandard) == esriLicenseStatus.esriLicenseAvailable)
            {
                if (ipAoInit.Initialize(esriLicenseProductCode.esriLicenseProductCodeStandard) == esriLicenseStatus.esriLicenseNotInitialized)
                {
                    System.Windows.Forms.MessageBox.Show(PostInstallResources.NoArcStandardLicense);
                    m_ipWorkspace = null;
                    System.Windows.Forms.Application.Exit();
                    return;
                }
            }
            else if (ipAoInit.IsProductCodeAvailable(esriLicenseProductCode.esriLicenseProductCodeBasic) == esriLicenseStatus.esriLicenseAvailable)
            {
                System.Windows.Forms.MessageBox.Show(PostInstallResources.ArcBasicLicenseError);
                m_ipWorkspace = null;
                System.Windows.Forms.Application.Exit();
                return;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(PostInstallResources.NoArcLicnese);
                m_ipWorkspace = null;
                System.Windows.Forms.Application.Exit();
                return;
            }
        }
        #endregion Event Handlers

        #region Disposal

        /// <summary>
        /// Disposes the designer-created components when disposing explicitly, then defers to
        /// Form.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Disposal

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WMXConnectionInfo));
            this.grpVersion = new System.Windows.Forms.GroupBox();
            this.label_version = new System.Windows.Forms.Label();
            this.button_changeVersion = new System.Windows.Forms.Button();
            this.grpAccount = new System.Windows.Forms.GroupBox();
            this.checkBox_osAuthentication = new System.Windows.Forms.RadioButton();
            this.checkBox_dbAuthentication = new System.Windows.Forms.RadioButton();
            this.lblPassword = new System.Windows.Forms.Label();
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.textBox_username = new System.Windows.Forms.TextBox();
            this.button_testConnection = new System.Windows.Forms.Button();
            this.lblIfSupported = new System.Windows.Forms.Label();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.textBox_database = new System.Windows.Forms.TextBox();
            this.lblService = new System.Windows.Forms.Label();
            this.textBox_service = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.textBox_server = new System.Windows.Forms.TextBox();
            this.grpHeader = new System.Windows.Forms.GroupBox();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.grpVersion.SuspendLayout();
            this.grpAccount.SuspendLayout();
            this.grpHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpVersion
            // 
            resources.ApplyResources(this.grpVersion, "grpVersion");
            this.grpVersion.Controls.Add(this.label_version);
            this.grpVersion.Controls.Add(this.button_changeVersion);
            this.grpVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpVersion.Name = "grpVersion";
            this.grpVersion.TabStop = false;
            // 
            // label_version
            // 
            this.label_version.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label_version, "label_version");
            this.label_version.Name = "label_version";
            // 
            // button_changeVersion
            // 
            resources.ApplyResources(this.button_changeVersion, "button_changeVersion");
            this.button_changeVersion.Name = "button_changeVersion";
            this.button_changeVersion.Click += new System.EventHandler(this.button_changeVersion_Click);
            // 
            // grpAccount
            // 
            resources.ApplyResources(this.grpAccount, "grpAccount");
            this.grpAccount.Controls.Add(this.checkBox_osAuthentication);
            this.grpAccount.Controls.Add(this.checkBox_dbAuthentication);
            this.grpAccount.Controls.Add(this.lblPassword);
            this.grpAccount.Controls.Add(this.textBox_password);
            this.grpAccount.Controls.Add(this.lblUserName);
            this.grpAccount.Controls.Add(this.textBox_username);
            this.grpAccount.Controls.Add(this.button_testConnection);
            this.grpAccount.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpAccount.Name = "grpAccount";
            this.grpAccount.TabStop = false;
            // 
            // checkBox_osAuthentication
            // 
            resources.ApplyResources(this.checkBox_osAuthentication, "checkBox_osAuthentication");
            this.checkBox_osAuthentication.Name = "checkBox_osAuthentication";
            this.checkBox_osAuthentication.UseVisualStyleBackColor = true;
            this.checkBox_osAuthentication.CheckedChanged += new System.EventHandler(this.checkBox_osAuthentication_CheckedChanged);
            // 
            // checkBox_dbAuthentication
            // 
            resources.ApplyResources(this.checkBox_dbAuthentication, "checkBox_dbAuthentication");
            this.checkBox_dbAuthentication.Checked = true;
            this.checkBox_dbAuthentication.Name = "checkBox_dbAuthentication";
            this.checkBox_dbAuthentication.TabStop = true;
            this.checkBox_dbAuthentication.UseVisualStyleBackColor = true;
            this.checkBox_dbAuthentication.CheckedChanged += new System.EventHandler(this.checkBox_dbAuthentication_CheckedChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // textBox_password
            // 
            resources.ApplyResources(this.textBox_password, "textBox_password");
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.TextChanged += new System.EventHandler(this.textBox_password_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // textBox_username
            // 
            resources.ApplyResources(this.textBox_username, "textBox_username");
            this.textBox_username.Name = "textBox_username";
            this.textBox_username.TextChanged += new System.EventHandler(this.textBox_username_TextChanged);
            // 
            // button_testConnection
            // 
            resources.ApplyResources(this.button_testConnection, "button_testConnection");
            this.button_testConnection.Name = "button_testConnection";
            this.button_testConnection.Click += new System.EventHandler(this.button_testConnection_Click);
            // 
            // lblIfSupported
            // 
            this.lblIfSupported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblIfSupported, "lblIfSupported");
            this.lblIfSupported.Name = "lblIfSupported";
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.lblDatabase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDatabase.Name = "lblDatabase";
            // 
            // textBox_database
            // 
            resources.ApplyResources(this.textBox_database, "textBox_database");
            this.textBox_database.Name = "textBox_database";
            this.textBox_database.TextChanged += new System.EventHandler(this.textBox_database_TextChanged);
            // 
            // lblService
            // 
            resources.ApplyResources(this.lblService, "lblService");
            this.lblService.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblService.Name = "lblService";
            // 
            // textBox_service
            // 
            resources.ApplyResources(this.textBox_service, "textBox_service");
            this.textBox_service.Name = "textBox_service";
            this.textBox_service.TextChanged += new System.EventHandler(this.textBox_service_TextChanged);
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblServer.Name = "lblServer";
            // 
            // textBox_server
            // 
            resources.ApplyResources(this.textBox_server, "textBox_server");
            this.textBox_server.Name = "textBox_server";
            this.textBox_server.TextChanged += new System.EventHandler(this.textBox_server_TextChanged);
            // 
            // grpHeader
            // 
            resources.ApplyResources(this.grpHeader, "grpHeader");
            this.grpHeader.Controls.Add(this.txtLabel);
            this.grpHeader.Controls.Add(this.label2);
            this.grpHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpHeader.Name = "grpHeader";
            this.grpHeader.TabStop = false;
            // 
            // txtLabel
            // 
            this.txtLabel.BackColor = System.Drawing.SystemColors.Control;
            this.txtLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.txtLabel, "txtLabel");
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // WMXConnectionInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpHeader);
            this.Controls.Add(this.lblIfSupported);
            this.Controls.Add(this.lblDatabase);
            this.Controls.Add(this.textBox_database);
            this.Controls.Add(this.lblService);
            this.Controls.Add(this.textBox_service);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.textBox_server);
            this.Controls.Add(this.grpAccount);
            this.Controls.Add(this.grpVersion);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.Name = "WMXConnectionInfo";
            this.Load += new System.EventHandler(this.WMXConnectionInfo_Load);
            this.grpVersion.ResumeLayout(false);
            this.grpAccount.ResumeLayout(false);
            this.grpAccount.PerformLayout();
            this.grpHeader.ResumeLayout(false);
            this.grpHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Component Designer generated code

        #region Member Variables

        private IWorkspace m_ipWorkspace;
        private WMXConfigurationKeyword m_ipWMXConfigurationKeyword;

        /// <summary>
        /// Starts true, so a freshly shown form counts as having unsaved settings.
        /// </summary>
        private bool m_bIsDirty = true;

        private System.ComponentModel.IContainer components;
        private GroupBox grpVersion;
        private System.Windows.Forms.Label label_version;
        private System.Windows.Forms.Button button_changeVersion;
        private GroupBox grpAccount;
        /// <summary>
        /// These two are radio buttons despite their names. They share grpAccount, which makes them
        /// mutually exclusive, and database authentication is checked by default.
        /// </summary>
        private System.Windows.Forms.RadioButton checkBox_osAuthentication;
        private System.Windows.Forms.RadioButton checkBox_dbAuthentication;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox textBox_password;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox textBox_username;
        private System.Windows.Forms.Button button_testConnection;
        private System.Windows.Forms.Label lblIfSupported;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.TextBox textBox_database;
        private System.Windows.Forms.Label lblService;
        private System.Windows.Forms.TextBox textBox_service;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox textBox_server;
        private System.Windows.Forms.GroupBox grpHeader;
        private System.Windows.Forms.Label label2;
        private Button btnCancel;
        private Button btnNext;
        private Button btnBack;
        private TextBox txtLabel;
        #endregion Member Variables
    }
}
