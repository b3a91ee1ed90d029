/*
 * Runs the cloud window against a local file server fed from a temporary folder, so login, project
 * lists, downloads and deletes touch real files. CloudServer is an xUnit class fixture: it is
 * built once before the first test of CloudTests and disposed after the last, so all the tests
 * share one server, one folder and one config file. A file removed by the delete test therefore
 * stays removed for any test run after it. Each test opens its own ALTALINFrmCloud, whose device
 * box and server address come from the config the fixture writes, and drives it by clicking
 * buttons and setting controls found by reflection; the per-test Dispose closes every cloud form
 * left open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static IxteRel.Tests.MainWindowTests;

namespace IxteRel.Tests
{
    // Starts the cloud server stand-in (stubs/cloud_server.py) on 127.0.0.1 over a fresh folder, and
    // points the program's setting at it.
    public class CloudServer : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each run its own folder under the temp path.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), "ixterel-cloud-" + Guid.NewGuid().ToString("N"));
        readonly Process _server;

        public CloudServer()
        {
            // Three files in 工程A and one in 工程B under device DEV001; the numbers 01, 12 and 2 let
            // the sort test tell numeric order from text order.
            foreach (var file in new[] { "DEV001/工程A/A-01.ANTX", "DEV001/工程A/A-12.ANTX", "DEV001/工程A/A-2.ANTX", "DEV001/工程B/B-1.ANTX" })
            {
                string path = Path.Combine(Root, file);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Each file's text is its own relative path, so sizes differ: for
                // DEV001/工程A/A-01.ANTX it is 35 bytes, as File.WriteAllText writes UTF-8 by
                // default and each Chinese character takes three bytes.
                File.WriteAllText(path, "<pit>" + file + "</pit>");
            }
            // The script is found by climbing five folders up from the test binaries' folder.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "cloud_server.py");
            _server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + Root + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is redirected because the first line the server prints is read as
            // its port; ReadLine blocks until then, so the constructor does not return before the
            // server has printed it.
            string port = _server.StandardOutput.ReadLine();
            // The config names device DEV001 and the server's file address on the port just read;
            // File.Create replaces any config already at CAntGlobal.ConfigPath.
            var args = new CAntArgs { CloudDevNo = "DEV001", CloudServerUrl = "http://127.0.0.1:" + port + "/file/" };
            using (var stream = File.Create(CAntGlobal.ConfigPath))
                new System.Xml.Serialization.XmlSerializer(typeof(CAntArgs)).Serialize(stream, args);
        }

        public void Dispose()
        {
            _server.Kill();
            File.Delete(CAntGlobal.ConfigPath);
        }
    }

    /// <summary>
    /// xUnit makes a new CloudTests for every test, hands it the one shared fixture and calls
    /// Dispose after each test.
    /// </summary>
    public class CloudTests : IClassFixture<CloudServer>, IDisposable
    {
        readonly CloudServer _server;

        public CloudTests(CloudServer server) { _server = server; }

        // Closing (not only disposing) lets each form leave the download event, as it does when the user closes it.
        public void Dispose()
        {
            foreach (var form in Application.OpenForms.OfType<ALTALINFrmCloud>().ToList()) form.Close();
        }

        static ALTALINFrmCloud Open()
        {
            // Right after this the login test expects tbxDevNo to hold DEV001 from the fixture's
            // config, so the form must have loaded by the end of the DoEvents.
            var form = new ALTALINFrmCloud();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Press(Form form, string button)
        {
            // PerformClick runs the button's click handler, and DoEvents then handles any messages
            // it posted.
            Field<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        static List<string> Names(Form form)
        {
            return Field<ListView>(form, "lvFileList").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
        }

        [Fact]
        public void LoginWithKnownUnknownAndEmptyDevice()
        {
            var form = Open();
            {
                Assert.Equal("DEV001", Field<TextBox>(form, "tbxDevNo").Text);
                Press(form, "btnLogin");
                // With the known device the first project is selected and its three files are
                // listed.
                Assert.True(form.Login);
                Assert.Equal(new[] { "工程A", "工程B" }, Field<ComboBox>(form, "cbxProject").Items.Cast<string>());
                Assert.Equal(3, Names(form).Count);

                Field<TextBox>(form, "tbxDevNo").Text = "NOBODY";
                // The text returned by AnswerDialog, given OK as the answer, must contain
                // String34, and Login must drop to false.
                string message = TestFiles.AnswerDialog(form, DialogResult.OK, () => Press(form, "btnLogin"));
                Assert.Contains(Properties.Resources.String34, message);
                Assert.False(form.Login);

                // An empty device number raises a different message, String36.
                Field<TextBox>(form, "tbxDevNo").Text = "";
                message = TestFiles.AnswerDialog(form, DialogResult.OK, () => Press(form, "btnLogin"));
                Assert.Contains(Properties.Resources.String36, message);
            }
        }

        [Fact]
        public void ProjectListAndTheChosenProjectsFiles()
        {
            var form = Open();
            {
                Press(form, "btnLogin");
                // Sorted before comparing, since list order is not what this test checks; in
                // default string order 01 and 12 come before 2.
                Assert.Equal(new[] { "A-01.ANTX", "A-12.ANTX", "A-2.ANTX" }, Names(form).OrderBy(n => n));
                // Choosing the second project reloads the list with that project's only file.
                Field<ComboBox>(form, "cbxProject").SelectedIndex = 1;
                Assert.Equal(new[] { "B-1.ANTX" }, Names(form));
                // Each item's Tag holds the server's record for the file, with a positive id and
                // an update time.
                var info = (ANTFileInfo)Field<ListView>(form, "lvFileList").Items[0].Tag;
                Assert.True(info.id > 0);
                Assert.False(string.IsNullOrEmpty(info.updateTime));
            }
        }

        [Fact]
        public void DownloadRaisesProgressOnTheCallersThreadAndWritesTheFiles()
        {
            var form = Open();
            {
                Press(form, "btnLogin");
                string folder = Path.Combine(Path.GetTempPath(), "ixterel-down-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                var events = new List<string>();
                int thread = Thread.CurrentThread.ManagedThreadId;
                // Records every event as its state and info joined by a space, and fails if an
                // event arrives on any thread but the test's.
                ServiceAPI.DownloadFileEvenHandler record = (state, info) =>
                {
                    Assert.Equal(thread, Thread.CurrentThread.ManagedThreadId);
                    events.Add(state + " " + info);
                };
                ServiceAPI.DownloadFileEven += record;
                var files = Field<ListView>(form, "lvFileList").Items.Cast<ListViewItem>().Take(2).Select(i => (ANTFileInfo)i.Tag).ToList();
                // as the download button does once the folder is chosen
                typeof(ALTALINFrmCloud).GetField("_totalSelectFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 2);
                form.Loading = true;
                foreach (var file in files)
                    ServiceAPI.DownloadFile(file.url, Path.Combine(folder, file.name));
                // Polls at most 100 times 50 ms, about five seconds, until both downloads report
                // END, pumping messages so events queued for this thread get raised.
                for (int i = 0; i < 100 && events.Count(e => e.StartsWith("END")) < 2; i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                ServiceAPI.DownloadFileEven -= record;

                foreach (var file in files)
                {
                    byte[] expected = File.ReadAllBytes(Path.Combine(_server.Root, "DEV001", "工程A", file.name));
                    Assert.Equal(expected, File.ReadAllBytes(Path.Combine(folder, file.name)));
                    // START and DOWNLOADING carry the file's byte count, so for A-01.ANTX the list
                    // must hold START 35 and DOWNLOADING 35.
                    Assert.Contains("START " + expected.Length, events);
                    Assert.Contains("DOWNLOADING " + expected.Length, events);
                }
                Assert.Equal(2, events.Count(e => e.StartsWith("END")));
                // The form must show 2/2 successes against the total of 2 set above and clear
                // Loading once both have ended.
                Assert.Equal("2/2", Field<Label>(form, "lblSuccesCount").Text);
                Assert.False(form.Loading);

                ServiceAPI.DownloadFileEven += record;
                // An address the server does not know must produce an ERROR event within the same
                // five-second wait.
                ServiceAPI.DownloadFile(files[0].url + "-missing", Path.Combine(folder, "missing"));
                for (int i = 0; i < 100 && !events.Any(e => e.StartsWith("ERROR")); i++)
                {
                    Thread.Sleep(50);
                    Application.DoEvents();
                }
                ServiceAPI.DownloadFileEven -= record;
                Assert.Contains(events, e => e.StartsWith("ERROR"));
            }
        }

        [Fact]
        public void DeleteRemovesTheCheckedFilesOnTheServer()
        {
            var form = Open();
            {
                Press(form, "btnLogin");
                Field<ComboBox>(form, "cbxProject").SelectedIndex = 1;
                var list = Field<ListView>(form, "lvFileList");
                list.Items[0].Checked = true;
                // Answering the confirmation with Cancel must keep the file on the server; the
                // confirmation text must contain String38.
                string message = TestFiles.AnswerDialog(form, DialogResult.Cancel, () => Press(form, "btnDelete"));
                Assert.Contains(Properties.Resources.String38, message);
                Assert.True(File.Exists(Path.Combine(_server.Root, "DEV001", "工程B", "B-1.ANTX")));

                // With OK the file is gone from the server folder, and the project list still
                // holds 工程B after its only file is removed.
                TestFiles.AnswerDialog(form, DialogResult.OK, () => Press(form, "btnDelete"));
                Assert.False(File.Exists(Path.Combine(_server.Root, "DEV001", "工程B", "B-1.ANTX")));
                Assert.Equal(new[] { "工程A", "工程B" }, Field<ComboBox>(form, "cbxProject").Items.Cast<string>());
            }
        }

        [Fact]
        public void SelectAllInvertAndSortByColumn()
        {
            var form = Open();
            {
                Press(form, "btnLogin");
                Field<ComboBox>(form, "cbxProject").SelectedIndex = 0;
                var list = Field<ListView>(form, "lvFileList");
                // Select all ticks every item; inverting then flips each tick, so unticking item 1
                // first gives false, true, false.
                Field<CheckBox>(form, "cbxSelectAll").Checked = true;
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
                list.Items[1].Checked = false;
                Field<CheckBox>(form, "cbxReverse").Checked = true;
                Assert.Equal(new[] { false, true, false }, list.Items.Cast<ListViewItem>().Select(i => i.Checked));

                MethodInfo columnClick = typeof(ALTALINFrmCloud).GetMethod("lvFileList_ColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                // The first click on column 0 sorts ascending with the numbers in names compared
                // by value, giving 01, 2, 12 since 1 < 2 < 12; a second click on the same column
                // reverses the order.
                columnClick.Invoke(form, new object[] { list, new ColumnClickEventArgs(0) });
                Assert.Equal(new[] { "A-01.ANTX", "A-2.ANTX", "A-12.ANTX" }, Names(form));
                columnClick.Invoke(form, new object[] { list, new ColumnClickEventArgs(0) });
                Assert.Equal(new[] { "A-12.ANTX", "A-2.ANTX", "A-01.ANTX" }, Names(form));

                // Used directly, the sorter orders A12B before A12C by the letters after the equal
                // 12, and A2x before A10x because 2 < 10, where plain text order would put A10x
                // first.
                var sorter = new ListViewColumnSorter { SortColumn = 0, Order = SortOrder.Ascending };
                Assert.True(sorter.Compare(new ListViewItem("A12B"), new ListViewItem("A12C")) < 0);
                Assert.True(sorter.Compare(new ListViewItem("A2x"), new ListViewItem("A10x")) < 0);
            }
        }
    }
}
