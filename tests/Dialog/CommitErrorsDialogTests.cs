/*
 * Tests the commit errors dialog by initialising it with an application over a prepared workspace,
 * then setting its private controls and calling its handlers by reflection. Workspace makes a file
 * geodatabase, adds the reviewer tables and a session, and inserts description rows through
 * SQLite. The given texts are stored as type 0, plus one extra type 1 row that must not be listed.
 * The list starts with a custom explanation item, and choosing it or a description with a user
 * input marker lets the user type. OkAnswering answers the question that OK asks when no
 * explanation is given.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommitErrorsDialogExample;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.Production.Desktop;
using ESRI.Production.Engine;
using Mono.Data.Sqlite;
using Xunit;

namespace ReviewerTests
{
    /// <summary>The commit errors dialog over a Reviewer workspace, through its own handlers.</summary>
    public class CommitErrorsDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance, and so a new dialog, for each test and calls Dispose after
        /// it.
        /// </summary>
        private readonly RevCommitErrorDialog mDialog = new RevCommitErrorDialog();

        public void Dispose() { mDialog.Dispose(); }

        /// <summary>A workspace with Reviewer tables, one session and these explanation descriptions
        /// (and one description of another type).</summary>
        private static string Workspace(params string[] descriptions)
        {
            string path = Path.Combine(TestSupport.NewFolder(), "W.gdb");
            Directory.CreateDirectory(path);
            IWorkspace workspace = new FileGDBWorkspaceFactoryClass().OpenFromFile(path, 0);
            RevSessionManagerClass manager = new RevSessionManagerClass();
            // Adds the reviewer tables, among them REVADMINDESCRIPTIONS, which the inserts below
            // write to.
            manager.UpgradeReviewerWorkspace(workspace, "0", "10.1", null, null);
            manager.NewRevSession(workspace, null, "", "tester", null, null);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(path, "gdb.sqlite")))
            {
                connection.Open();
                foreach (string text in descriptions.Concat(new[] { "!other type" }))
                {
                    SqliteCommand insert = new SqliteCommand("INSERT INTO REVADMINDESCRIPTIONS (DESCRIPTIONTYPE, DESCRIPTION) VALUES (@type, @text)", connection);
                    // A leading ! marks the extra row as type 1, while the given texts are type 0,
                    // the type the dialog lists.
                    insert.Parameters.AddWithValue("@type", text.StartsWith("!") ? 1 : 0);
                    insert.Parameters.AddWithValue("@text", text);
                    insert.ExecuteNonQuery();
                }
            }
            return path;
        }

        private T Field<T>(string name)
        {
            return (T)typeof(RevCommitErrorDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mDialog);
        }

        private void Handler(string name)
        {
            // Handlers get the dialog itself as sender.
            typeof(RevCommitErrorDialog).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mDialog, new object[] { mDialog, EventArgs.Empty });
        }

        /// <summary>
        /// The list entries as strings, in display order.
        /// </summary>
        private string[] Listed { get { return Field<ListBox>("lstDescriptions").Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }

        [Fact]
        public void InitializeListsTheCustomItemThenTheExplanationDescriptions()
        {
            mDialog.Initialize(Program.MakeApplication(Workspace("Not an error", "Fixed")));
            Assert.Equal(new[] { "<Custom explanation>", "Not an error", "Fixed" }, Listed);

            // A second Initialize replaces the earlier entries rather than adding to them.
            mDialog.Initialize(Program.MakeApplication(Workspace()));
            Assert.Equal(new[] { "<Custom explanation>" }, Listed);

            // An application without the Reviewer extension: the error is reported, the custom item stays.
            mDialog.Initialize(new AppRefClass());
            Assert.Equal(new[] { "<Custom explanation>" }, Listed);
        }

        [Fact]
        public void PickingTheCustomOrAUserInputItemEnablesTyping()
        {
            mDialog.Initialize(Program.MakeApplication(Workspace("Fixed", "Other: [user input]")));
            ListBox list = Field<ListBox>("lstDescriptions");
            TextBox text = Field<TextBox>("txtSelected");

            // Index 1 is the first description after the custom item. It stays read-only, and its
            // text is copied into the box and becomes the commit string.
            list.SelectedIndex = 1;
            Assert.False(text.Enabled);
            Assert.Equal("Fixed", text.Text);
            Assert.Equal("Fixed", mDialog.CommitString);

            // The custom item enables typing, and until something is typed the item's own text is
            // the commit string.
            list.SelectedIndex = 0;
            Assert.True(text.Enabled);
            Assert.Equal("<Custom explanation>", mDialog.CommitString);

            // Index 2 holds the [user input] description, which also enables typing. The typed
            // text becomes the commit string when the box loses focus, which is done here by
            // calling its Leave handler.
            list.SelectedIndex = 2;
            Assert.True(text.Enabled);
            text.Text = "Checked on site";
            Handler("txtSelected_Leave");
            Assert.Equal("Checked on site", mDialog.CommitString);
        }

        [Fact]
        public void OkWithADescriptionAndSeverityReadsTheValuesBack()
        {
            mDialog.Initialize(Program.MakeApplication(Workspace("Fixed")));
            Field<ListBox>("lstDescriptions").SelectedIndex = 1;
            // The severity combo holds text items, yet Severity reads back as the number 2.
            Field<ComboBox>("m_cmbSeverity").SelectedItem = "2";
            Field<TextBox>("m_txtNotes").Text = "seen";
            Handler("btnOk_Click");

            Assert.False(mDialog.Cancelled);
            Assert.False(mDialog.WasCanceled);
            Assert.Equal(DialogResult.OK, mDialog.DialogResult);
            Assert.Equal("Fixed", mDialog.CommitString);
            Assert.Equal(2, mDialog.Severity);
            Assert.Equal("seen", mDialog.Notes);
        }

        /// <summary>With no explanation it asks first: No keeps it open and cancelled, Yes confirms.</summary>
        [Fact]
        public void OkWithNothingChosenAsksFirst()
        {
            // An application without the extension leaves only the custom item, and emptying its
            // text leaves no explanation at all.
            mDialog.Initialize(new AppRefClass());
            Field<ListBox>("lstDescriptions").SelectedIndex = 0;
            Field<TextBox>("txtSelected").Text = "";
            Handler("txtSelected_Leave");

            Assert.Equal("Commit Errors", OkAnswering(DialogResult.No));
            Assert.True(mDialog.Cancelled);
            Assert.NotEqual(DialogResult.OK, mDialog.DialogResult);

            Assert.Equal("Commit Errors", OkAnswering(DialogResult.Yes));
            Assert.False(mDialog.Cancelled);
            Assert.Equal(DialogResult.OK, mDialog.DialogResult);
        }

        /// <summary>Clicks OK and answers the question it asks; gives the question's caption.</summary>
        private string OkAnswering(DialogResult answer)
        {
            string asked = null;
            // The question is shown modally, so the timer ticks from its loop. Each tick looks for
            // a modal form other than the dialog itself.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != mDialog && f.Modal);
                if (question == null) return;
                timer.Stop();
                asked = question.Text;
                // Setting DialogResult on a modal form closes it, which lets btnOk_Click return.
                question.DialogResult = answer;
            };
            timer.Start();
            Handler("btnOk_Click");
            // Disposing also stops the timer when no question ever appeared; in that case the
            // caption returned is null.
            timer.Dispose();
            return asked;
        }

        [Fact]
        public void CancelLeavesTheDialogCancelled()
        {
            mDialog.Initialize(Program.MakeApplication(Workspace("Fixed")));
            Field<ListBox>("lstDescriptions").SelectedIndex = 1;
            // Cancel sets both cancel flags even after a description was selected.
            Handler("btnCancel_Click");

            Assert.True(mDialog.Cancelled);
            Assert.True(mDialog.WasCanceled);
            Assert.Equal(DialogResult.Cancel, mDialog.DialogResult);
        }
    }
}
