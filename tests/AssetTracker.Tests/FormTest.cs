// The base of the main form's tests: an install folder and asset files that each test makes, and
// the program started as Main starts it (run in stubs/winenv.sh's environment).
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using MainForm = global::AssetTracker.AssetTracker;

namespace AssetTracker.Tests
{
    public abstract class FormTest : IDisposable
    {
        protected readonly string dir = Path.Combine(Environment.GetEnvironmentVariable("tmp"), "formtest-" + Guid.NewGuid().ToString("N"));
        protected readonly string assets;
        protected MainForm form;

        protected FormTest()
        {
            assets = Path.Combine(dir, "assets");
            Directory.CreateDirectory(assets);
            Directory.CreateDirectory(Path.Combine(dir, "snapshots"));
            Config();
        }

        public void Dispose()
        {
            if (form != null)
            {
                form.Dispose();
            }
        }

        // config.cfg as the defaults write it, with the folders of this test and no update check.
        protected void Config(params string[] common)
        {
            File.WriteAllLines(Path.Combine(dir, "config.cfg"), new[] {
                "[Common]", "ASSETDIRECTORY=" + assets, "SNAPSHOTDIRECTORY=" + Path.Combine(dir, "snapshots"),
                "PATHVBSCRIPT=" + ServiceTests.Collector,
                "WARNINGDAYS=31", "DELETEDAYS=60", "UPDATEDAYS=59", "CHECKFORUPDATES=False", "CACHEDMODE=False" }
                .Concat(common).Concat(new[] { "[Licenses]", "SHOWUPDATES=0", "[Snapper]", "HOUR=12,23",
                "IGNOREENTRIES=HD.PartitionSize,USER.NetworkDrive,OS.LastBootUpTime" }));
        }

        protected string Asset(string computer, params string[] lines)
        {
            string file = Path.Combine(assets, computer + ".AT");
            File.WriteAllLines(file, new[] { "<SYSTEM>" + computer + "<" }.Concat(lines));
            return file;
        }

        // Starts the program as Main does: in its install folder, the form shown, so Form1_Load runs.
        protected MainForm Start()
        {
            MainForm.startedFromDirectory = dir;
            Directory.SetCurrentDirectory(dir);
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Waits, pumping the form's messages, until done holds.
        protected static void Until(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(done());
        }

        // Asserts that the status bar's text, set while run runs, was only set on this (the form's) thread.
        protected void OnFormThread(Action run)
        {
            var threads = new System.Collections.Generic.List<int>();
            EventHandler record = (s, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);
            form.statusBarText.TextChanged += record;
            run();
            form.statusBarText.TextChanged -= record;
            Assert.NotEmpty(threads);
            Assert.All(threads, t => Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, t));
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(MainForm).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        protected object Call(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(form, args);
        }

        protected static ListViewItem Row(ListView list, string text)
        {
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == text);
        }

        protected static string[] Texts(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }
    }
}
