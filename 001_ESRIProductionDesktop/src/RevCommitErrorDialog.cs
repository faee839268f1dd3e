/*
 * Collects a commit string, a severity and notes for a reviewer record through a dialog.
 * Initialize fills the description list before the dialog is shown: it resets the cancelled flag,
 * puts the custom item first, and then appends the explanation descriptions read from the reviewer
 * admin table workspace. Picking a list entry copies it into the text box. The box is editable
 * only for the custom item or for entries containing the customizer token, and leaving it writes
 * its text back as the commit string. OK and Cancel hide the form instead of closing it, and the
 * caller then reads Cancelled, CommitString, Severity and Notes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using ESRI.Production.Engine;


using System.Resources;

namespace ESRI.Production.Desktop
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.Guid("F6B942E5-AF29-4391-90CB-CF6A941E3716")]
	public class RevCommitErrorDialog : BaseDialog, ESRI.Production.Desktop.IRevCommitErrorDialog
	{
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListBox lstDescriptions;
		/// <summary>status of dlg</summary>
		private bool m_bWasCancelled = true;
        /// <summary>string chosen by user from descriptions</summary>
		private string m_sCommitString = "User Committed Record";
        /// <summary>string of resource item for custom option in list</summary>
        private string m_sCustom = "";
        /// <summary>string of token to indicate that string comes from customizer</summary>
        private string m_sCustomizerToken = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ESRI.ArcGIS.Framework.AppRef  m_ipApp;

		//UI stuff
		private System.Windows.Forms.GroupBox groupBox1;
    	private System.Windows.Forms.Label lblSelected;
		private System.Windows.Forms.TextBox txtSelected;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblSeverityDesc2;
		private System.Windows.Forms.Label lblSeverityDesc1;
		private System.Windows.Forms.Label m_lblSeverity;
		private System.Windows.Forms.ComboBox m_cmbSeverity;
		private System.Windows.Forms.TextBox m_txtNotes;
		private System.Windows.Forms.Label m_lblNotes;
		
		/// <summary>
		/// Severity starts at the item "5" only when the resource-loaded combo items contain it;
		/// otherwise nothing is selected and Severity reads -1 until the user picks a value.
		/// </summary>
		public RevCommitErrorDialog()
		{
            //initialize the UI
			InitializeComponent();
			//preset a severity value of 5 in the dropdown
			if( 0 <= this.m_cmbSeverity.Items.IndexOf("5") )
			{
                m_cmbSeverity.SelectedItem = m_cmbSeverity.Items[m_cmbSeverity.Items.IndexOf("5")];
			}
        }

        #region IRevCommitErrorDialog members
        /// <summary>
        /// Only the cancelled flag is reset here. m_sCommitString keeps its initializer value or
        /// the last chosen or typed string, so a reused dialog starts with the previous choice.
        /// </summary>
        public void Initialize(AppRef ipApp)
        {
            //determine success of dialog
            m_bWasCancelled = true;

            m_ipApp = ipApp;

			this.lstDescriptions.Items.Clear ();
            this.m_sCustom = ESRI.Production.Desktop.Properties.Resources.StringCustomItem;
			// The custom item is added before the try block, so it stays as the only entry when
			// the lookup below fails.
			this.lstDescriptions.Items.Add(m_sCustom);
            this.m_sCustomizerToken = ESRI.Production.Desktop.Properties.Resources.ReviewerDescStringTokenAddUserInput;
			
			try
			{
				// No cast or property in this chain is checked for null. A missing extension,
				// engine extension or session throws, and the catch reports it instead of letting
				// it escape.
				ESRI.ArcGIS.esriSystem.IExtensionManager  extensionManager = ipApp as ESRI.ArcGIS.esriSystem.IExtensionManager;
				
				ESRI.ArcGIS.esriSystem.IExtension  extension = extensionManager.FindExtension  ("{4d8c99bc-5096-406c-b48a-0581399add77}");
                //get the RevExtension
                IRevExtension revExtension = extension as IRevExtension;
                //get the Engine Extension
                IRevEngineExtension pEngineExt = revExtension.RevEngineExtension;
                //get the Reviewer Session
                IRevSession pRevSession = pEngineExt.ReviewerSession;
                //get the reviewer admin table workspace
                ESRI.ArcGIS.Geodatabase.IWorkspace ipRevAdminTableWorkspace = pRevSession.ReviewerAdminTableWorkspace;
                //Use the Rev Admin Table Manager to get the description strings.
                ESRI.Production.Engine.IRevAdminTableManager ipAdminTableManager = new ESRI.Production.Engine.RevAdminTableManager();
				ESRI.ArcGIS.esriSystem.IStringArray descriptionStrings = ipAdminTableManager.GetDescriptionStrings (ipRevAdminTableWorkspace, ESRI.Production.Engine.reviewerDescriptionType.rvExplanationDescription);
				// Descriptions keep the order returned by the manager and follow the custom item,
				// so after Initialize index 0 is the custom entry.
				for (int i = 0; i < descriptionStrings.Count; i++)
				{	
					this.lstDescriptions.Items.Add(descriptionStrings.get_Element (i));
				}
			}
			catch (System.Exception ex)
			{
				ExceptionHandler.HandleException("Exception caused when getting Explanation Descriptions in Correction Dialog", ex);
			}
        }

        #endregion
		/// <summary>
		/// status of dlg
		/// </summary>
		public bool Cancelled
		{
			get {return m_bWasCancelled;}
		}
		/// <summary>
		/// user chosen commit string
		/// </summary>
		public string CommitString
		{
			get {return m_sCommitString;}
		}

        /* Implementation focuses cursor upon string text box if user select
         * ESRI.Production.Desktop.Properties.Resources.ReviewerDescStringTokenAddUserInput
         * or ESRI.Production.Desktop.Properties.Resources.StringCustomItem
         * 
         * lstDescriptions.SelectedIndex == -1 when the user has cleared the
         * selection within the list box.
         */
		private void lstDescriptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A cleared selection leaves both m_sCommitString and the text box unchanged.
			if( -1 != this.lstDescriptions.SelectedIndex )
			{
				m_sCommitString = lstDescriptions.SelectedItem.ToString();

				// For example, choosing the custom entry puts its own text into the box, enables
				// it and focuses it so the user can overwrite it. Entries containing the token are
				// handled the same way.
				if (m_sCustom  == m_sCommitString)
				{
					this.txtSelected.Text = this.m_sCommitString;
					this.txtSelected.Enabled = true;
					this.txtSelected.Focus();
				}
				else if (m_sCommitString.Contains(this.m_sCustomizerToken))
				{
					this.txtSelected.Text = this.m_sCommitString;
					this.txtSelected.Enabled = true;
					this.txtSelected.Focus();
				}
				else
				{
					// Ordinary descriptions are shown read-only, so the commit string is exactly
					// the list text.
					this.txtSelected.Text = this.lstDescriptions.SelectedItem.ToString();
					this.txtSelected.Enabled = false;
				}
			}
		}

      /// <summary>
      /// Hide keeps the form instance alive, so the same dialog can be shown again after another
      /// Initialize.
      /// </summary>
      private void btnCancel_Click(object sender, System.EventArgs e)
      {
         m_bWasCancelled = true;
         DialogResult = DialogResult.Cancel;
         Hide();
      }

        /*  There are a few conditions to force for this dialog.
         * 
         *  - typically commit string is required
         *  - if the user chooses ESRI.Production.Desktop.Properties.Resources.StringCustomItem
         *     OR ESRI.Production.Desktop.Properties.Resources.ReviewerDescStringTokenAddUserInput
         *     then the corresponding text box gets focus -- and the string is required.
         */
        private void btnOk_Click(object sender, System.EventArgs e)
		{
            m_blnWasCanceled = false;
			m_blnWasCanceled = false;
			m_bWasCancelled = false;
			
			// An empty commit string, or a severity of -1 from unparseable combo text, asks the
			// user whether to accept anyway. For example, clearing the text box and leaving it
			// gives Length 0 and triggers the prompt.
			if( m_sCommitString.Length == 0 || this.Severity < 0)
			{
				System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show (ESRI.Production.Desktop.Properties.Resources.CommitErrorsDialogNotCompleteMsg, ESRI.Production.Desktop.Properties.Resources.CommitErrorsDialogNotCompleteCaption, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
				// Only Yes accepts incomplete input. No and Cancel both leave the dialog open with
				// Cancelled true.
				if (result  != System.Windows.Forms.DialogResult.Yes)
				{
					m_blnWasCanceled =true;
					m_blnWasCanceled =true;
					m_bWasCancelled = true;
				}
			}
			
			// The form is hidden with an OK result only when the input was complete or the user
			// confirmed it.
			if (!m_bWasCancelled)
			{
				this.DialogResult = DialogResult.OK;
				this.Hide ();
			}
            
		}

		private void txtSelected_Leave(object sender, System.EventArgs e)
		{
			// Typed text reaches m_sCommitString only through this handler, so the check in
			// btnOk_Click sees an edit only after focus has left the box.
			m_sCommitString = this.txtSelected.Text;
		}

		public int Severity
		{
			get
			{
				int nSeverity;
				// With the DropDownList style, Text is either a listed item or empty. Empty or
				// non-numeric text yields -1, the value btnOk_Click treats as missing.
				bool success = Int32.TryParse(m_cmbSeverity.Text, out nSeverity);
				if( success )
					return nSeverity;
				else
					return -1;
			}
		}
		public string Notes
		{
			get
			{
				// Returned exactly as typed, possibly empty; nothing in this dialog requires
				// notes.
				return m_txtNotes.Text;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RevCommitErrorDialog));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstDescriptions = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSelected = new System.Windows.Forms.Label();
            this.txtSelected = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblSeverityDesc2 = new System.Windows.Forms.Label();
            this.lblSeverityDesc1 = new System.Windows.Forms.Label();
            this.m_lblSeverity = new System.Windows.Forms.Label();
            this.m_cmbSeverity = new System.Windows.Forms.ComboBox();
            this.m_txtNotes = new System.Windows.Forms.TextBox();
            this.m_lblNotes = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstDescriptions
            // 
            resources.ApplyResources(this.lstDescriptions, "lstDescriptions");
            this.lstDescriptions.FormattingEnabled = true;
            this.lstDescriptions.Name = "lstDescriptions";
            this.lstDescriptions.SelectedIndexChanged += new System.EventHandler(this.lstDescriptions_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblSelected);
            this.groupBox1.Controls.Add(this.txtSelected);
            this.groupBox1.Controls.Add(this.lstDescriptions);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblSelected
            // 
            resources.ApplyResources(this.lblSelected, "lblSelected");
            this.lblSelected.Name = "lblSelected";
            // 
            // txtSelected
            // 
            resources.ApplyResources(this.txtSelected, "txtSelected");
            this.txtSelected.Name = "txtSelected";
            this.txtSelected.Leave += new System.EventHandler(this.txtSelected_Leave);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.lblSeverityDesc2);
            this.groupBox2.Controls.Add(this.lblSeverityDesc1);
            this.groupBox2.Controls.Add(this.m_lblSeverity);
            this.groupBox2.Controls.Add(this.m_cmbSeverity);
            this.groupBox2.Controls.Add(this.m_txtNotes);
            this.groupBox2.Controls.Add(this.m_lblNotes);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblSeverityDesc2
            // 
            resources.ApplyResources(this.lblSeverityDesc2, "lblSeverityDesc2");
            this.lblSeverityDesc2.Name = "lblSeverityDesc2";
            // 
            // lblSeverityDesc1
            // 
            resources.ApplyResources(this.lblSeverityDesc1, "lblSeverityDesc1");
            this.lblSeverityDesc1.Name = "lblSeverityDesc1";
            // 
            // m_lblSeverity
            // 
            resources.ApplyResources(this.m_lblSeverity, "m_lblSeverity");
            this.m_lblSeverity.Name = "m_lblSeverity";
            // 
            // m_cmbSeverity
            // 
            resources.ApplyResources(this.m_cmbSeverity, "m_cmbSeverity");
            this.m_cmbSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cmbSeverity.Items.AddRange(new object[] {
            resources.GetString("m_cmbSeverity.Items"),
            resources.GetString("m_cmbSeverity.Items1"),
            resources.GetString("m_cmbSeverity.Items2"),
            resources.GetString("m_cmbSeverity.Items3"),
            resources.GetString("m_cmbSeverity.Items4")});
            this.m_cmbSeverity.Name = "m_cmbSeverity";
            // 
            // m_txtNotes
            // 
            resources.ApplyResources(this.m_txtNotes, "m_txtNotes");
            this.m_txtNotes.Name = "m_txtNotes";
            // 
            // m_lblNotes
            // 
            resources.ApplyResources(this.m_lblNotes, "m_lblNotes");
            this.m_lblNotes.Name = "m_lblNotes";
            // 
            // RevCommitErrorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.DialogText = this.Text;
            this.Name = "RevCommitErrorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
	#endregion
	}
}
