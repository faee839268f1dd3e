/*
 * Builds a fixed-size dialog in code that fills a list box with the version names of a versioned
 * workspace. On OK, Enter or a double-click, the selected name goes into Version and the form's
 * DialogResult becomes OK. Cancel gives DialogResult.Cancel and leaves Version null.
 */
using System;
using System.Windows.Forms;

using ESRI.ArcGIS.Geodatabase;

namespace ESRI.Production.CustomSteps.Engine
{
    /// <summary>
    /// Lists the versions of a workspace; on OK, Version is the chosen one.
    /// </summary>
    public class ChooseVersion : Form
    {
        public ChooseVersion(IWorkspace ipWorkspace) {
            Text = "Choose Version";
            ClientSize = new System.Drawing.Size(300, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            listBox_versions = new ListBox();
            listBox_versions.SetBounds(12, 12, 276, 200);
            // A double-click runs the OK handler too, so both paths set Version the same way.
            listBox_versions.DoubleClick += new EventHandler(button_ok_Click);
            button_ok = new Button();
            button_ok.Text = "OK";
            button_ok.SetBounds(132, 225, 75, 23);
            button_ok.Click += new EventHandler(button_ok_Click);
            Button button_cancel = new Button();
            button_cancel.Text = "Cancel";
            button_cancel.SetBounds(213, 225, 75, 23);
            button_cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { listBox_versions, button_ok, button_cancel });
            AcceptButton = button_ok;
            CancelButton = button_cancel;

            // The cast throws InvalidCastException when the workspace is not versioned.
            IEnumVersionInfo ipVersions = ((IVersionedWorkspace)ipWorkspace).Versions;
            // Reset starts the enumeration from the first version; Next returns null after the
            // last one, which ends the loop.
            ipVersions.Reset();
            for (IVersionInfo ipVersion = ipVersions.Next(); ipVersion != null; ipVersion = ipVersions.Next()) {
                listBox_versions.Items.Add(ipVersion.VersionName);
            }
        }

        // The chosen version, set on OK.
        public string Version { get; private set; }

        private void button_ok_Click(object sender, EventArgs e) {
            // With nothing selected, OK does nothing: the dialog stays open and Version keeps its
            // old value.
            if (listBox_versions.SelectedItem == null) {
                return;
            }
            Version = (string)listBox_versions.SelectedItem;
            DialogResult = DialogResult.OK;
        }

        private ListBox listBox_versions;
        private Button button_ok;
    }
}
