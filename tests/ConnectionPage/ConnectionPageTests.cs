/*
 * Tests the wizard's connection page without showing it. Each test builds the page, sets its
 * private text boxes and radio button by reflection, and calls its private click handlers
 * directly. Database makes a throwaway file workspace whose SQLite file holds the named empty
 * tables and an SDE_VERSIONS table with the given version names. Answer runs a handler while a
 * Windows Forms timer deals with the modal forms the handler opens. Expected message texts are
 * read from the resources of the page's own assembly rather than written out in the tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ESRI.Production.CustomSteps.Engine;
using Mono.Data.Sqlite;
using Xunit;

namespace ReviewerTests.ConnectionPage
{
    /// <summary>
    /// The connection page behind its licence check: the page is made as a wizard makes it and driven
    /// through its own handlers, without showing it (showing raises Load, where the licence is refused).
    /// </summary>
    public class ConnectionPageTests
    {
        /// <summary>
        /// The resource set is looked up by its manifest name in the assembly that holds
        /// WMXConnectionInfo. The tests compare the message box texts they capture with its
        /// strings.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager(
            "ESRI.Production.CustomSteps.Engine.PostInstallResources", typeof(WMXConnectionInfo).Assembly);

        /// <summary>A file workspace (folder.gdb with its SQLite database) holding empty tables and versions.</summary>
        private static string Database(string[] tables, params string[] versions)
        {
            // NewFolder gives every workspace its own folder. The folder name ends in .gdb, which
            // is the form a file workspace path takes.
            string gdb = Path.Combine(TestSupport.NewFolder(), "wmx.gdb");
            Directory.CreateDirectory(gdb);
            // Opening a connection to a file that does not exist creates gdb.sqlite inside the
            // .gdb folder. The using block closes the connection before any page opens the
            // workspace.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(gdb, "gdb.sqlite")))
            {
                connection.Open();
                // SDE_VERSIONS is added on every call, so even a call with no tables yields a
                // version table. Names are quoted because table names such as WMX.JTX_JOBS contain
                // a dot.
                foreach (string table in tables.Concat(new[] { "SDE_VERSIONS" }))
                {
                    new SqliteCommand("CREATE TABLE \"" + table + "\" (OBJECTID INTEGER PRIMARY KEY, NAME TEXT)", connection).ExecuteNonQuery();
                }
                foreach (string version in versions)
                {
                    // Version names go in as parameters. Only NAME is set; OBJECTID, being an
                    // INTEGER PRIMARY KEY, numbers the rows by itself.
                    SqliteCommand insert = new SqliteCommand("INSERT INTO SDE_VERSIONS (NAME) VALUES (@name)", connection);
                    insert.Parameters.AddWithValue("@name", version);
                    insert.ExecuteNonQuery();
                }
            }
            return gdb;
        }

        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// call then throws NullReferenceException.
        /// </summary>
        private static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            // Calls a private event handler as a click would, with a null sender and
            // EventArgs.Empty. An exception thrown inside the handler comes back wrapped in
            // TargetInvocationException.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Gives a page ready to connect: service 5151, the given workspace path, and OS
        /// authentication. With OS authentication no user name or password is needed, as the first
        /// test shows.
        /// </summary>
        private static WMXConnectionInfo Page(string database)
        {
            WMXConnectionInfo page = new WMXConnectionInfo();
            Get<TextBox>(page, "textBox_service").Text = "5151";
            Get<TextBox>(page, "textBox_database").Text = database;
            Get<RadioButton>(page, "checkBox_osAuthentication").Checked = true;
            return page;
        }

        /// <summary>Runs a handler; each dialog it opens is answered by the given action (message boxes are
        /// closed), and the texts of the message boxes are given back.</summary>
        private static List<string> Answer(Action handler, Action<Form> dialog = null)
        {
            List<string> messages = new List<string>();
            // The timer only ticks while a message loop runs. A dialog shown modally by the
            // handler runs its own loop, and that loop is what lets the tick reach and close the
            // dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // ToList copies the open modal forms first, because closing one changes
                // Application.OpenForms while the loop is still walking it.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A form with a msgbox_text field is taken as a message box: its text is kept
                    // and it is closed. Any other modal form goes to the dialog action on every
                    // tick until that action closes it, since the handler cannot return before
                    // then.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null) { messages.Add((string)text.GetValue(form)); form.Close(); }
                    else dialog(form);
                }
            };
            timer.Start();
            // The timer is stopped even when the handler throws, so it cannot touch forms opened
            // later in the same test.
            try { handler(); } finally { timer.Stop(); }
            return messages;
        }

        [Fact]
        public void ButtonsFollowTheFieldsAndTheAuthentication()
        {
            WMXConnectionInfo page = new WMXConnectionInfo();
            Button test = Get<Button>(page, "button_testConnection"), version = Get<Button>(page, "button_changeVersion");
            TextBox user = Get<TextBox>(page, "textBox_username"), password = Get<TextBox>(page, "textBox_password");

            Get<TextBox>(page, "textBox_service").Text = "5151";
            user.Text = "wmx";
            // Under the default authentication, a user name without a password leaves both buttons
            // off. A password turns both on, and clearing the password turns the test button off
            // again.
            Assert.False(test.Enabled || version.Enabled);
            password.Text = "secret";
            Assert.True(test.Enabled && version.Enabled);
            password.Text = "";
            Assert.False(test.Enabled);

            // OS authentication enables both buttons with no password and disables the user name
            // and password boxes. Emptying the service then turns the buttons off, so a service is
            // needed under either authentication.
            Get<RadioButton>(page, "checkBox_osAuthentication").Checked = true;
            Assert.True(test.Enabled && version.Enabled);
            Assert.False(user.Enabled || password.Enabled);
            Get<TextBox>(page, "textBox_service").Text = "";
            Assert.False(test.Enabled || version.Enabled);
        }

        [Fact]
        public void TestConnectionTellsWhetherTheWorkspaceOpens()
        {
            WMXConnectionInfo good = Page(Database(new string[0]));
            // A workspace that opens gives one InfoConnectionSuccess box and turns the test button
            // off. One that cannot be opened gives ErrorInvalidConnection and leaves the button on
            // for another try.
            Assert.Equal(new[] { Texts.GetString("InfoConnectionSuccess") }, Answer(() => Click(good, "button_testConnection_Click")));
            Assert.False(Get<Button>(good, "button_testConnection").Enabled);

            // The path lies inside a fresh folder where no .gdb was ever created.
            WMXConnectionInfo bad = Page(Path.Combine(TestSupport.NewFolder(), "missing.gdb"));
            Assert.Equal(new[] { Texts.GetString("ErrorInvalidConnection") }, Answer(() => Click(bad, "button_testConnection_Click")));
            Assert.True(Get<Button>(bad, "button_testConnection").Enabled);
        }

        [Fact]
        public void ChangeVersionShowsTheChosenVersion()
        {
            WMXConnectionInfo page = Page(Database(new string[0], "WMX.EDITS"));
            // The chooser gets WMX.EDITS selected in its list, and its OK handler is run, which
            // closes it. The chosen name then shows on the page's version label.
            Answer(() => Click(page, "button_changeVersion_Click"), dialog =>
            {
                Get<ListBox>(dialog, "listBox_versions").SelectedItem = "WMX.EDITS";
                Click(dialog, "button_ok_Click");
            });
            Assert.Equal("WMX.EDITS", Get<Label>(page, "label_version").Text);

            // A version the database does not hold reverts to the default one, without the chooser.
            Get<Label>(page, "label_version").Text = "WMX.GONE";
            List<string> opened = new List<string>();
            // The dialog action would record the caption of any chooser that opened. Both lists
            // coming back empty show that neither a chooser nor a message box appeared.
            Assert.Empty(Answer(() => Click(page, "button_changeVersion_Click"), dialog => { opened.Add(dialog.Text); dialog.Close(); }));
            Assert.Empty(opened);
            Assert.Equal("SDE.DEFAULT", Get<Label>(page, "label_version").Text);
        }

        [Fact]
        public void NextChecksTheWorkflowTablesAndOpensTheNextPage()
        {
            WMXConnectionInfo page = Page(Database(new[] { "WMX.JTX_JOBS" }));
            // With WMX.JTX_JOBS alone the workspace is refused with ErrorInvalidWMX_DB, and
            // ConfigurationKeyword stays null because no next page is made.
            Assert.Equal(new[] { Texts.GetString("ErrorInvalidWMX_DB") }, Answer(() => Click(page, "btnNext_Click")));
            Assert.Null(page.ConfigurationKeyword);

            // Once wmx.jtx_token_parsers is present the page moves on. The next page gets the
            // InfoAddXrefTables header, the token table under its name as created, and the very
            // same workspace object; it is shown while this page hides.
            string database = Database(new[] { "WMX.JTX_JOBS", "wmx.jtx_token_parsers" });
            page = Page(database);
            Assert.Empty(Answer(() => Click(page, "btnNext_Click")));
            WMXConfigurationKeyword next = page.ConfigurationKeyword;
            Assert.Equal(Texts.GetString("InfoAddXrefTables"), next.HeaderText);
            Assert.Equal("wmx.jtx_token_parsers", next.WMXTokensDatasetName.Name);
            Assert.Same(page.WMXWorkspace, next.WMXWorkspace);
            Assert.True(next.Visible);
            Assert.False(page.Visible);
            next.Hide();

            // With a cross-reference table already there, the same next page tells of an update.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(database, "gdb.sqlite")))
            {
                connection.Open();
                // The cross-reference table is added to the same SQLite file. The second Next then
                // reuses the next page it already made instead of creating another.
                new SqliteCommand("CREATE TABLE \"WMX.JTX_JOB_PRODUCT_XREF\" (OBJECTID INTEGER PRIMARY KEY)", connection).ExecuteNonQuery();
            }
            Assert.Empty(Answer(() => Click(page, "btnNext_Click")));
            Assert.Same(next, page.ConfigurationKeyword);
            Assert.Equal(Texts.GetString("InfoUpdateXrefTables"), next.HeaderText);
            next.Dispose();
        }

        [Fact]
        public void CancelEndsTheProgram()
        {
            WMXConnectionInfo page = new WMXConnectionInfo();
            // ended starts true and only the watchdog sets it to false. The assertion therefore
            // fails only when the cancel handler has not ended the loop within five seconds.
            bool ended = true;
            Timer cancel = new Timer { Interval = 50 }, watchdog = new Timer { Interval = 5000 };
            // The click is made from a tick, inside the loop started below, because the test
            // expects the cancel handler to end the thread's message loop, and that can only be
            // seen while a loop runs.
            cancel.Tick += delegate { cancel.Stop(); Click(page, "btnCancel_Click"); };
            // The watchdog also calls ExitThread, so a handler that does nothing cannot hang the
            // test run.
            watchdog.Tick += delegate { watchdog.Stop(); ended = false; Application.ExitThread(); };
            cancel.Start();
            watchdog.Start();
            // Runs a message loop on this thread until Application.ExitThread or Application.Exit
            // is called.
            Application.Run(new ApplicationContext());
            watchdog.Stop();
            Assert.True(ended);
            Assert.Equal(DialogResult.Cancel, page.DialogResult);
        }
    }
}
