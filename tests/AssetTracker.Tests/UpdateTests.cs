// Computers updated through the collector (the stand-in of ServiceTests.Collector) from
// the main form's menus, the Single and Mass update dialogs and at start.
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AssetTracker.Tests
{
    [Collection("Services")]
    public class UpdateTests : FormTest
    {
        /// <summary>
        /// Host is a name the collector can reach and ends up with a &lt;SYSTEM.IP&gt; entry;
        /// Unknown is the name the tests expect to end up with a &lt;SYSTEM.Error&gt; entry
        /// instead.
        /// </summary>
        const string Host = "localhost";
        const string Unknown = "pc-unknown";

        // Update in the tree's menu (direct collector) and, for two rows at once, in the
        // overview's (wscript.exe with the alternate credentials, cached mode: the cache gets the
        // new file), answering the warning first; the tree and status bar are changed on the form's thread.
        [Theory]
        [InlineData("False", "False", false, "||")]
        [InlineData("True", "True", true, "admin|pw|LAN")]
        public void UpdateFromTheMenusRunsTheCollectorAndSetsTheIcons(string useDiffUser, string cached, bool overview, string credentials)
        {
            string collector = Path.Combine(dir, "collector.sh");
            // The wrapper writes the three alternate-credential variables it was given to env.txt,
            // then execs the real collector with the same arguments, so the test sees what the
            // program passed on.
            File.WriteAllText(collector, "#!/bin/bash\necho \"$diffUsername|$diffUserPass|$diffUserDomain\" > \"" + dir
                + "/env.txt\"\nexec \"" + ServiceTests.Collector + "\" \"$@\"\n");
            // The wrapper is started directly as the configured program path, so it has to be
            // executable first.
            Process.Start("chmod", "+x " + collector).WaitForExit();
            // The password is stored encrypted, yet the True case expects "admin|pw|LAN" in
            // env.txt, so the program must decrypt it before handing it to the collector.
            Config("PATHVBSCRIPT=" + collector, "USEDIFFUSER=" + useDiffUser, "CACHEDMODE=" + cached,
                "DIFFUSERNAME=admin", "DIFFUSERDOMAIN=LAN", "DIFFUSERPASS=" + InternalConverters.encryptPass("pw"));
            // As the assertions on untouched files show, Asset writes a <SYSTEM>name< line before
            // the lines it is given.
            string file = Asset(Host, "<SYSTEM.Error>old<");
            string unknown = Asset(Unknown, "<SYSTEM.Type>Desktop<");
            Start();
            TreeNode node = form.treeViewComputers.Nodes["All"].Nodes[Host];

            // This polls on every tick until the warning message box opens, then answers Yes,
            // which lets the update go on.
            OnTicks(() => Answer(Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"), DialogResult.Yes));
            OnFormThread(() =>
            {
                if (overview)
                {
                    // Tab 2 holds the overview list; selecting every row makes one update cover
                    // both computers.
                    Get<TabControl>("tabControlRight").SelectedIndex = 2;
                    ListView list = Get<ListView>("listViewOverview");
                    foreach (ListViewItem item in list.Items)
                        item.Selected = true;
                    list.Focus();
                    Call("updateToolStripMenuItem1_Click_1", null, EventArgs.Empty);
                }
                else
                {
                    form.treeViewComputers.SelectedNode = node;
                    form.treeViewComputers.Focus();
                    CancelEventArgs opening = new CancelEventArgs();
                    // The context menu's Opening handler runs first, as on a real right-click, and
                    // must leave Cancel false for the selected node.
                    Call("menuComputerListRightClick_Opening", null, opening);
                    Assert.False(opening.Cancel);
                    Call("updateToolStripMenuItem_Click", null, EventArgs.Empty);
                }

                // The refresh icon is already set when the call returns, before the collector
                // finishes; Updated then pumps messages until the debug box reports the host.
                Assert.Equal("ic_refresh", node.ImageKey);
                Updated(Host);
            });
            string type = File.ReadAllLines(file).Single(l => l.StartsWith("<SYSTEM.Type>"));
            // The type the collector reported decides the final icon: Laptop gives ic_laptop, and
            // anything else gives ic_computer.
            Assert.Equal(type == "<SYSTEM.Type>Laptop<" ? "ic_laptop" : "ic_computer", node.ImageKey);
            // The computer also has a node under Unassigned, and that node must end with the same
            // icon as the one under All.
            Assert.Equal(node.ImageKey, form.treeViewComputers.Nodes["Unassigned"].Nodes[Host].ImageKey);
            // With USEDIFFUSER False the three variables are empty, which gives "||".
            Assert.Equal(credentials, File.ReadAllText(Path.Combine(dir, "env.txt")).Trim());
            if (overview)
            {
                Updated(Unknown);
                Assert.Contains("<SYSTEM.Error>", File.ReadAllText(unknown));
                // In cached mode a copy of the new file is kept under the tmp folder, and it must
                // match the file in the assets folder.
                string cache = Path.Combine(Environment.GetEnvironmentVariable("tmp"), "AssetTracker", Host + ".AT");
                Assert.Equal(File.ReadAllText(file), File.ReadAllText(cache));
            }
            else
                Assert.Equal("<SYSTEM>" + Unknown + "<\n<SYSTEM.Type>Desktop<\n", File.ReadAllText(unknown));
        }

        // The Single update dialog, and a name that does not resolve: its node gets the error icon.
        [Fact]
        public void SingleUpdateOfAnUnresolvedNameMarksItWithTheErrorIcon()
        {
            string file = Asset(Unknown, "<SYSTEM.Type>Desktop<");
            Start();

            // DialogResult.None makes Answer close the dialog after the act has filled in the name
            // and clicked OK.
            OnTicks(() => Answer(Application.OpenForms.OfType<SingleUpdate>().FirstOrDefault(), DialogResult.None, d =>
            {
                Field<TextBox>(d, "textBoxComputer").Text = Unknown;
                Invoke(d, "buttonOK_Click");
            }));
            Call("TSMIsingleUpdate_Click", null, EventArgs.Empty);

            Updated(Unknown);
            Assert.Contains("<SYSTEM.Error>", File.ReadAllText(file));
            foreach (TreeNode node in form.treeViewComputers.Nodes.Find(Unknown, true))
            {
                // Every node carrying that name, in every group, gets the error icon and the gray
                // background.
                Assert.Equal("ic_redX", node.ImageKey);
                Assert.Equal(Color.LightGray, node.BackColor);
            }
        }

        // The Single update dialog with an empty name: OK starts no update.
        [Fact]
        public void SingleUpdateWithNoNameStartsNothing()
        {
            Asset(Host);
            Start();
            // Any update would change the status text, so it is kept here for comparison
            // afterwards.
            string status = form.statusBarText.Text;

            OnTicks(() => Answer(Application.OpenForms.OfType<SingleUpdate>().FirstOrDefault(), DialogResult.None, d => Invoke(d, "buttonOK_Click")));
            Call("TSMIsingleUpdate_Click", null, EventArgs.Empty);

            Assert.Equal(status, form.statusBarText.Text);
        }

        // The Mass update dialog offers the tracked computers and collects them all.
        [Fact]
        public void MassUpdateCollectsEveryTrackedComputer()
        {
            Config("USEDIFFUSER=False");
            string host = Asset(Host, "<SYSTEM>old<");
            string unknown = Asset(Unknown, "<SYSTEM>old<");
            Start();

            string[] offered = null;
            OnTicks(() =>
            {
                Form mu = Application.OpenForms.OfType<Mass_Update>().FirstOrDefault();
                // started is read before offered is set, so the tick that clicks Start never also
                // closes the dialog; later ticks wait for the done label.
                bool started = offered != null;
                if (mu != null && !started)
                {
                    offered = Field<TextBox>(mu, "textBoxComputers").Lines;
                    Invoke(mu, "buttonStart_Click");
                }
                return Answer(started && Field<Label>(mu, "labelStatus").Text == "Mass update done." ? mu : null, DialogResult.None);
            });
            Call("toolStripButtonMassUpdate_Click", null, EventArgs.Empty);

            // The dialog lists the tracked computers one per line, in this order.
            Assert.Equal(new[] { Host, Unknown }, offered);
            Assert.Contains("<SYSTEM.IP>", File.ReadAllText(host));
            Assert.Contains("<SYSTEM.Error>", File.ReadAllText(unknown));
        }

        // Files older than UPDATEDAYS are queued at start and collected, unless
        // .ATSilentUpdater is younger than seven hours.
        [Theory]
        [InlineData(8, true)]
        [InlineData(1, false)]
        public void OutOfDateComputersAreUpdatedAtStartUnlessTheSilentUpdaterIsActive(int silentHoursAgo, bool updated)
        {
            Config("UPDATEDAYS=2");
            string old = Asset(Host, "<SYSTEM>old<");
            // Three days is older than the UPDATEDAYS limit of 2, so this file is due; the
            // one-day-old file below is not.
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-3));
            string recent = Asset(Unknown, "<SYSTEM>old<");
            File.SetLastWriteTime(recent, DateTime.Now.AddDays(-1));
            string marker = Path.Combine(assets, ".ATSilentUpdater");
            File.WriteAllText(marker, "");
            // An 8-hour-old marker falls outside the seven-hour window and is ignored; a
            // 1-hour-old one marks the silent updater as active.
            File.SetLastWriteTime(marker, DateTime.Now.AddHours(-silentHoursAgo));

            Start();
            // The background start-up thread fills the queue and starts collecting, so the
            // assertions wait until it has ended.
            Until(() => !Get<Thread>("autoupdate_Thread").IsAlive);

            // Only Host is queued in both cases; the marker decides only whether the queued
            // computers are collected.
            Assert.Equal(new[] { Host }, Get<ArrayList>("computersToUpdate").Cast<string>());
            Assert.Equal(!updated, form.ATSilentUpdaterIsUsed);
            if (updated)
            {
                Updated(Host);
                Assert.Contains("<SYSTEM.IP>", File.ReadAllText(old));
                Assert.NotEqual("ic_refresh", form.treeViewComputers.Nodes["All"].Nodes[Host].ImageKey);
            }
            else
                Assert.Equal("<SYSTEM>" + Host + "<\n<SYSTEM>old<\n", File.ReadAllText(old));
            Assert.Equal("<SYSTEM>" + Unknown + "<\n<SYSTEM>old<\n", File.ReadAllText(recent));
        }

        // Waits (pumping messages) until updateComputerNow has read the computer's new file.
        void Updated(string computer)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            // The leading newline anchors the name at the start of a line, so a longer name ending
            // in the same text cannot match.
            while (!form.debugtextbox.Text.Contains("\n" + computer + " updated!"))
            {
                // After 60 s the assert fails and shows the whole debug text to explain why.
                Assert.True(DateTime.Now < end, "no update of " + computer + ":" + form.debugtextbox.Text);
                // DoEvents lets the form's thread run the update's callbacks while the test waits.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        // Runs step on each tick of a timer, which ticks inside a modal loop too, until it returns
        // true; after a minute every dialog is closed so that no test waits for ever.
        static void OnTicks(Func<bool> step)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // After the deadline every modal form is closed, so any Call blocked inside
                // ShowDialog returns, and the timer stops.
                if (DateTime.Now > end)
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        f.Close();
                if (DateTime.Now > end || step())
                    timer.Stop();
            };
            timer.Start();
        }

        // Acts on an open dialog and closes it with the given result; false while it is not open.
        static bool Answer(Form dialog, DialogResult result, Action<Form> act = null)
        {
            // Returning false keeps OnTicks polling until the dialog appears.
            if (dialog == null)
                return false;
            if (act != null)
                act(dialog);
            // Setting DialogResult on a modal form closes it with that result; None stands for
            // closing it without one.
            if (result != DialogResult.None)
                dialog.DialogResult = result;
            else
                dialog.Close();
            return true;
        }

        static T Field<T>(Form f, string name)
        {
            // The name is looked up as a private instance field of the form's own type; a wrong
            // name makes GetField return null and the GetValue call throw.
            return (T)f.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
        }

        static void Invoke(Form f, string method)
        {
            // The private handler is invoked with a null sender and EventArgs.Empty, as a button
            // click would call it.
            f.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
        }
    }
}
