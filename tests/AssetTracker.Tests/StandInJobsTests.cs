// Tests of the jobs that reach Windows, other computers and the maker's servers,
// run on the stand-ins of stubs/ (the PDF printer, the remote tools, the update server, user32).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using MainForm = global::AssetTracker.AssetTracker;

namespace AssetTracker.Tests
{
    [Collection("Services")]
    public class StandInJobsTests : FormTest
    {
        // Page setup to landscape, Print... with OK, a preview (a page, no job), Print... again:
        // two PDFs, each holding every row of a list longer than a page.
        [Fact]
        public void PageSetupPreviewAndPrintWriteAPdf()
        {
            string[] rows = Enumerable.Range(1, 150).Select(n => "Package " + n).ToArray();
            Asset("pc1", rows.Select(r => "<SOFTWARE>" + r + "<").ToArray());
            Start();
            form.treeViewComputers.SelectedNode = form.treeViewComputers.Nodes["All"].Nodes["pc1"].Nodes["SOFTWARE"];
            Application.DoEvents();
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            string[] before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs) : new string[0];
            Action print = () => Answer(f => f.Text == "Print", f => f.AcceptButton.PerformClick(), () => Call("printerSettingsToolStripMenuItem_Click", null, EventArgs.Empty));
            int pages = -1;

            Answer(f => f.Text == "Page Setup", f =>
            {
                Controls(f).OfType<RadioButton>().Single(r => r.Text.Replace("&", "") == "Landscape").Checked = true;
                f.AcceptButton.PerformClick();
            }, () => Call("pageSetupToolStripMenuItem_Click", null, EventArgs.Empty));
            print();
            // Mono's preview control keeps the pages it drew in page_infos.
            Answer(f => f is PrintPreviewDialog, f =>
            {
                PrintPreviewControl preview = ((PrintPreviewDialog)f).PrintPreviewControl;
                pages = ((Array)typeof(PrintPreviewControl).GetField("page_infos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(preview)).Length;
                f.Close();
            }, () => Call("printPreviewToolStripMenuItem_Click", null, EventArgs.Empty));
            print();

            Assert.True(pages > 1);
            Wait(() => Run("lpstat", "-o") == "");
            string[] written = Directory.GetFiles(pdfs).Except(before).ToArray();
            Assert.Equal(2, written.Length);
            foreach (string pdf in written)
            {
                Assert.Contains("/MediaBox [0 0 841 594]", File.ReadAllText(pdf));
                string[] text = Run("pdftotext", "-layout \"" + pdf + "\" -").Split('\n').Select(l => l.Trim()).ToArray();
                Assert.Empty(rows.Except(text));
                File.Delete(pdf);
            }
        }

        static string Run(string program, string arguments)
        {
            Process p = Process.Start(new ProcessStartInfo(program, arguments) { RedirectStandardOutput = true, UseShellExecute = false });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        // Manage, Remote desktop and Explorer (C$) start their programs for the selected computer.
        [Theory]
        [InlineData("manageToolStripMenuItem_Click", "compmgmt.msc /computer:pc1")]
        [InlineData("remoteDesktopToolStripMenuItem_Click", "mstsc.exe /v:pc1")]
        // Mono splits the arguments as a shell does, so the backslashes of \\pc1\c$ are lost.
        [InlineData("explorerCToolStripMenuItem_Click", "explorer.exe \\pc1c$")]
        public void RemoteToolsStartForTheSelectedComputer(string handler, string started)
        {
            Asset("pc1", "<OS>Windows XP Professional<");
            Start();
            string log = Path.Combine(Path.GetDirectoryName(Environment.GetEnvironmentVariable("SystemRoot")), "started.log");
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            form.treeViewComputers.SelectedNode = form.treeViewComputers.Nodes["All"].Nodes["pc1"];

            Call(handler, null, EventArgs.Empty);

            Wait(() => File.Exists(log) && File.ReadAllLines(log).Length > before);
            Assert.Equal(started, File.ReadAllLines(log)[before]);
        }

        // Task manager on this machine's own name lists a process the test started, while
        // short-lived processes end as the list is read; a column click sorts the rows.
        [Fact]
        public void TaskManagerListsThisMachinesProcessesAndSorts()
        {
            Asset(Environment.MachineName, "<OS>Debian<");
            Start();
            form.treeViewComputers.SelectedNode = form.treeViewComputers.Nodes["All"].Nodes[Environment.MachineName];
            Process churn = Process.Start("sh", "-c \"while :; do sleep 0.05 & sleep 0.01; done\"");
            Process sleeper = Process.Start("sleep", "600");
            try
            {
                Call("showTasksToolStripMenuItem_Click", null, EventArgs.Empty);
                ProcessExplorer explorer = Application.OpenForms.OfType<ProcessExplorer>().Single();
                ListView list = (ListView)Controls(explorer).Single(c => c.Name == "listviewProcessExplorer");
                Until(() => list.Items.Count > 0);

                Assert.Contains("sleep " + sleeper.Id, list.Items.Cast<ListViewItem>().Select(r => r.Text + " " + r.SubItems[1].Text));
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Error!");
                list.Focus();
                MethodInfo click = typeof(ProcessExplorer).GetMethod("listView_ColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
                click.Invoke(explorer, new object[] { list, new ColumnClickEventArgs(1) });
                string[] ids = list.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text).ToArray();
                Assert.Equal(ids.OrderBy(id => id, StringComparer.OrdinalIgnoreCase), ids);
                click.Invoke(explorer, new object[] { list, new ColumnClickEventArgs(1) });
                Assert.Equal(ids.Reverse(), list.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text));
                explorer.Close();
            }
            finally
            {
                churn.Kill();
                sleeper.Kill();
            }
        }

        // At start the stand-in server reports a newer version; the question is answered No.
        [Fact]
        public void StartSaysANewerVersionExists()
        {
            Config("CHECKFORUPDATES=True");
            Asset("pc1", "<OS>Windows XP Professional<");
            StringWriter requests = new StringWriter();

            UpdateServer("1.27", requests, () => Answer(f => f.Text == "Update now?", f => f.DialogResult = DialogResult.No, () => Start()));

            Assert.Equal("There is a newer Version available (1.27)!", Get<ToolStripStatusLabel>("statusBarText").Text);
            Assert.Contains("POST http://updates.example/checkversion.php", requests.ToString());
            Assert.Contains("VERSION=1.26&REGGED=Unregistered", requests.ToString());
        }

        // The version comparison: the same version is up to date; an error text from the request
        // (nothing listens on the port) is no version at all.
        [Theory]
        [InlineData("1.26", "uptodate")]
        [InlineData(null, null)]
        public void VersionComparison(string reported, string expected)
        {
            Asset("pc1", "<OS>Windows XP Professional<");
            Start();
            string result = "unset";

            UpdateServer(reported, new StringWriter(), () => result = (string)Call("checkForUpdatesNow"));

            Assert.Equal(expected, result);
        }

        // With no regged file, or one whose hash does not match, the program stays unregistered.
        [Theory]
        [InlineData(null)]
        [InlineData("Someone|not-the-hash")]
        public void AboutBoxAndTitleSayUnregistered(string regged)
        {
            if (regged != null)
                File.WriteAllText(Path.Combine(dir, "regged"), regged);
            Asset("pc1", "<OS>Windows XP Professional<");
            Start();
            string label = null;

            Answer(f => f is AboutBox, f => { label = Controls(f).Single(c => c.Name == "labelRegisteredTo").Text; f.Close(); },
                () => Call("infoToolStripMenuItem_Click", null, EventArgs.Empty));

            Assert.Equal("Registered to: Unregistered", label);
            Assert.EndsWith("1.26 - Unregistered", form.Text);
            Assert.Contains("Register Now!", Get<ToolStripMenuItem>("menuHelp").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Equal(regged != null, File.Exists(Path.Combine(dir, "regged")));
        }

        // The tray icon's double-click hides the window, its menu opens and hides it. Minimising
        // calls user32's ShowWindow, answered here by the stand-in (Mono reports a window minimised
        // only through a window manager, so OnResize's branch and the balloon tip are seen on screen).
        [Fact]
        public void TrayHidesAndShowsTheWindow()
        {
            Asset("pc1", "<OS>Windows XP Professional<");
            Start();

            Call("notifyIcon1_MouseDoubleClick", null, null);
            Assert.False(form.Visible);
            Call("itemOpen_Click", null, EventArgs.Empty);
            Assert.True(form.Visible);
            Call("itemHide_Click", null, EventArgs.Empty);
            Assert.False(form.Visible);
            Assert.Equal(1, typeof(MainForm).GetMethod("ShowWindow", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { form.Handle, 0 }));
        }

        // An exception that reaches Application.ThreadException shows the error report.
        [Fact]
        public void UnhandledExceptionShowsTheErrorReport()
        {
            Asset("pc1", "<OS>Windows XP Professional<");
            Start();
            Exception error = Assert.ThrowsAny<TargetInvocationException>(() => Call("Edit_Click", null, EventArgs.Empty)).InnerException;
            string[] lines = null;

            Answer(f => f is ErrorReport, f => { lines = ((TextBox)Controls(f).Single(c => c.Name == "textBoxError")).Lines; f.Close(); },
                () => Call("ThreadExceptionFunction", null, new ThreadExceptionEventArgs(error)));

            Assert.Equal("AssetTracker version: 1.26", lines[0]);
            Assert.Contains("\nError: '" + error.Message + "'\n", string.Join("\n", lines));
            Assert.Contains("TargetSite: " + error.TargetSite.Name, lines);
        }

        // Runs call while a timer waits for the form that match picks (a modal dialog) and hands it to act.
        static void Answer(Func<Form, bool> match, Action<Form> act, Action call)
        {
            bool answered = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(match);
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    answered = true;
                    act(dialog);
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.True(answered);
        }

        static Control[] Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c))).ToArray();
        }

        // Runs call with the program's requests going to stubs/UpdateServer answering version on a
        // free loopback port (or, for null, to a port where nothing listens), as http_proxy does.
        static void UpdateServer(string version, TextWriter requests, Action call)
        {
            TcpListener listener = version != null ? global::UpdateServer.Program.Start(version, 0, requests) : new TcpListener(IPAddress.Loopback, 0);
            if (version == null)
                listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            if (version == null)
                listener.Stop();
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            try
            {
                call();
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                listener.Stop();
            }
        }

        static void Wait(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }
    }
}
