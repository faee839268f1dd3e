/*
 * Builds in code the page that follows the connection page, showing a read-only header text. Back
 * hides this form and shows the ConnectionInfo form again. Cancel sets DialogResult.Cancel and
 * ends the application. The caller sets ConnectionInfo, WMXWorkspace and WMXTokensDatasetName;
 * only ConnectionInfo is read here.
 */
using System;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.CustomSteps.Engine
{
    /// <summary>
    /// The page after the connection page: shows its header text, goes back to the
    /// connection page or cancels the set-up.
    /// </summary>
    public class WMXConfigurationKeyword : Form
    {
        public WMXConfigurationKeyword() {
            Text = "Workflow Database Configuration";
            ClientSize = new System.Drawing.Size(496, 400);
            StartPosition = FormStartPosition.CenterScreen;

            txtHeader = new TextBox();
            txtHeader.SetBounds(12, 12, 472, 40);
            txtHeader.Multiline = true;
            txtHeader.ReadOnly = true;
            // A borderless read-only multiline box looks like a label, yet its text can still be
            // selected.
            txtHeader.BorderStyle = BorderStyle.None;
            btnBack = new Button();
            btnBack.Text = "< Back";
            btnBack.SetBounds(328, 366, 75, 23);
            btnBack.Click += new EventHandler(btnBack_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.SetBounds(409, 366, 75, 23);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { txtHeader, btnBack, btnCancel });
        }

        /// <summary>
        /// Must be set before Back is clicked, or the handler throws NullReferenceException.
        /// </summary>
        public WMXConnectionInfo ConnectionInfo { get; set; }

        public IWorkspace WMXWorkspace { get; set; }

        public IDatasetName WMXTokensDatasetName { get; set; }

        public string HeaderText {
            get { return txtHeader.Text; }
            set { txtHeader.Text = value; }
        }

        private void btnBack_Click(object sender, EventArgs e) {
            // Hide rather than Close keeps this form so it can be shown again.
            Hide();
            ConnectionInfo.Show();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Hide();
            // Application.Exit closes all open forms and stops the message loops, so Cancel ends
            // the whole set-up, not just this page.
            Application.Exit();
        }

        private TextBox txtHeader;
        private Button btnBack;
    }
}
