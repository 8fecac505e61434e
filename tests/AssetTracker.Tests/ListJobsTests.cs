// The main form's snapshot, search, group, label, icon, removal, export, copy, refresh, layout and
// config-flag jobs, driven through its own handlers on files each test made.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace AssetTracker.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these never share open forms,
    /// modal windows or the clipboard with another test of the collection at the same time.
    /// </summary>
    [Collection("Services")]
    public class ListJobsTests : FormTest
    {
        // Answers the next modal window (MessageBox, SaveFileDialog) from a Timer ticking in its loop.
        static void Answer(DialogResult answer = DialogResult.OK)
        {
            // A Windows Forms Timer ticks on the thread that started it, through the message loop
            // a modal window runs there. So it can find and answer that window, but it must be
            // started before the call that opens the window, since that call blocks until the
            // window is answered.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // Until a modal form is open, the tick does nothing and the timer keeps polling
                // every 300 ms.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Stopping first makes sure a window is answered only once. The click goes to the
                // button with the wanted DialogResult, or to AcceptButton when no button has it.
                timer.Stop();
                (dialog.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == answer) ?? dialog.AcceptButton).PerformClick();
            };
            timer.Start();
        }

        /// <summary>
        /// Each row becomes its cells joined by spaces and then trimmed, so the cells pc1, OS and
        /// Windows XP Professional give "pc1 OS Windows XP Professional".
        /// </summary>
        static string[] Rows(ListView list) => list.Items.Cast<ListViewItem>()
            .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text)).Trim()).ToArray();

        /// <summary>
        /// Calls the named handler with the form as sender, as a key press on the form would.
        /// </summary>
        void Key(string handler, Keys keys) => Call(handler, form, new KeyEventArgs(keys));

        ToolStripItemCollection Menu(string item)
        {
            // The Opening handler runs first because the tests expect it to fill the submenus and
            // set their Enabled state, which the icon test checks.
            Call("menuComputerListRightClick_Opening", null, new CancelEventArgs());
            return Get<ToolStripMenuItem>(item).DropDownItems;
        }

        /// <summary>
        /// Feeds a finished label edit straight to the handler, without going through the tree's
        /// own editing.
        /// </summary>
        void Edit(TreeNode node, string label) => Call("treeViewComputers_AfterLabelEdit", form.treeViewComputers, new NodeLabelEditEventArgs(node, label));

        /// <summary>
        /// Looks nodes up by Name, which the tests expect to stay the computer name even when the
        /// shown Text is a label.
        /// </summary>
        TreeNode Node(string name, string parent = "Unassigned") => form.treeViewComputers.Nodes[parent].Nodes[name];

        string[] Lines(string file) => File.ReadAllLines(Path.Combine(dir, file));

        // F6 copies new and changed files to today's folder; the tree; a snapshot's changes.
        [Fact]
        public void SnapshotCopiesChangedFilesAndShowsTheirDifferences()
        {
            // The new snapshot folder is named with today's date, in the same yyyy.MM.dd form as
            // the older one.
            string old = Path.Combine(dir, "snapshots", "2020.01.01"), today = DateTime.Now.ToString("yyyy.MM.dd");
            Directory.CreateDirectory(old);
            File.Copy(Asset("pc1", "<SOFTWARE>Old<"), Path.Combine(old, "pc1.AT"));
            File.Copy(Asset("pc2", "<OS>Windows 7<"), Path.Combine(old, "pc2.AT"));
            // pc1 now differs from its snapshot, pc2 still matches its own, and pc3 has none, so
            // only pc1 and pc3 are copied.
            Asset("pc1", "<SOFTWARE>New<");
            Asset("pc3");
            Start();

            // Answer is armed before F6 because the snapshot job opens a modal window that would
            // otherwise block the test.
            Answer();
            Key("shortcuts_KeyDown", Keys.F6);

            Assert.Equal(new[] { "pc1.AT", "pc3.AT" }, Directory.GetFiles(Path.Combine(dir, "snapshots", today)).Select(Path.GetFileName).OrderBy(f => f));
            TreeView tree = form.treeViewSnapshots;
            Assert.Equal(new[] { "2020.01.01", today }, Texts(tree.Nodes["pc1"].Nodes));
            // Nodes[1] is today's snapshot. The handler gets no arguments and reads SelectedNode,
            // then lists added lines with + and removed lines with -.
            tree.SelectedNode = tree.Nodes["pc1"].Nodes[1];
            Call("treeViewSnapshots_AfterSelect", null, null);
            Assert.Equal(new[] { "+SOFTWARE New", "-SOFTWARE Old" }, Rows(Get<ListView>("listViewSnapShot")));
        }

        // A copy is due for a line of the last snapshot gone from the asset file (IGNOREENTRIES
        // aside), or when there is no snapshot file.
        [Theory]
        [InlineData("<OS>Windows XP<", "<OS>Windows XP<", true)]
        [InlineData("<OS>Windows XP<", "<OS>Windows 7<", false)]
        [InlineData("<OS.LastBootUpTime>2<", "<OS.LastBootUpTime>1<", true)]
        [InlineData("<OS>Windows XP<", null, false)]
        public void SnapshotComparisonCountsLinesGoneFromTheAssetFile(string now, string before, bool same)
        {
            string asset = Asset("pc1", now), snapshot = Path.Combine(dir, "snapshots", "pc1.AT");
            // The snapshot file is written only when before is given, so the null row covers the
            // missing-file case.
            if (before != null)
                File.WriteAllLines(snapshot, new[] { "<SYSTEM>pc1<", before });
            Start();
            Assert.Equal(same, Call("compareFiles", asset, snapshot));
        }

        // One type from the search tab, any from the title box, searched behind the form's
        // thread that shows the results; double-click to the computer.
        [Fact]
        public void SearchFindsTextOfOneTypeAndLeadsToTheComputer()
        {
            Asset("pc1", "<OS>Windows XP Professional<", "<SOFTWARE>XP Tools<");
            Asset("pc2", "<OS>Windows 7<", "<USER>xp admin<");
            Start();
            ListView results = Get<ListView>("listViewSearchResults");

            Call("ButtonSearch_Click", null, EventArgs.Empty);
            // The search button switches the right-hand tabs to index 5.
            Assert.Equal(5, form.tabControlRight.SelectedIndex);
            Get<TextBox>("textBoxSearch").Text = "xp";
            Get<ComboBox>("comboBoxSearchType").SelectedItem = "OS";
            // The Enter key press and the wait both run on the form's thread, where the results
            // list is filled.
            OnFormThread(() =>
            {
                Call("textBoxSearch_KeyPress", null, new KeyPressEventArgs('\r'));
                Until(() => form.statusBarText.Text == "Search done");
            });
            // "xp" finds "Windows XP Professional", so matching ignores case, and under the OS
            // type only pc1's OS line qualifies.
            Assert.Equal(new[] { "pc1 OS Windows XP Professional" }, Rows(results));
            // form.pb keeps the title the search gave it after the search finishes.
            Assert.Equal("Searching...", form.pb.Text);

            results.Items[0].Selected = true;
            Call("listViewSearchResults_MouseDoubleClick", null, EventArgs.Empty);
            // Double-clicking a hit selects that computer's OS node under All.
            Assert.Equal(Node("pc1", "All").Nodes["OS"], form.treeViewComputers.SelectedNode);

            // The status is cleared so that the next wait needs a fresh "Search done", not the one
            // left by the first search.
            form.statusBarText.Text = "";
            Get<ComboBox>("comboBoxSearchType").SelectedItem = "Anything";
            Get<TextBox>("textBoxSearchTitle").Text = "XP";
            Call("textBoxSearchTitle_KeyPress", null, new KeyPressEventArgs('\r'));
            Until(() => form.statusBarText.Text == "Search done");
            // Anything with "XP" hits pc1's OS and SOFTWARE lines and pc2's USER line.
            Assert.Equal(3, results.Items.Count);
        }

        // An empty search text matches every line of several large files; the list holds
        // every hit and is still drawn.
        [Fact]
        public void SearchMatchingEveryLineFillsTheList()
        {
            for (int n = 1; n <= 4; n++)
                Asset("pc" + n, Enumerable.Range(1, 1000).Select(i => "<SOFTWARE>Package " + i + "<").ToArray());
            Start();
            ListView results = Get<ListView>("listViewSearchResults");

            Call("ButtonSearch_Click", null, EventArgs.Empty);
            Get<TextBox>("textBoxSearch").Text = "";
            Call("textBoxSearch_KeyPress", null, new KeyPressEventArgs('\r'));
            // The wait also covers the progress window hiding, so the list is complete before it
            // is counted.
            Until(() => form.statusBarText.Text == "Search done" && !form.pb.Visible);

            // Counting distinct computer and value pairs gives 4 × 1001 = 4004, one more per file
            // than its 1000 software lines, with each line present once.
            Assert.Equal(4 * 1001, results.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[2].Text).Distinct().Count());
            // Index 4003 is the last of the 4004 rows; scrolling it into view and redrawing must
            // open no ErrorReport window.
            results.Items[4003].EnsureVisible();
            results.Refresh();
            Application.DoEvents();
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is ErrorReport);
        }

        // A group added, a computer dragged onto it, one moved by menu into a renamed group.
        [Fact]
        public void GroupsAreAddedAndFilledByDragAndDropAndMenu()
        {
            File.WriteAllLines(Path.Combine(dir, "groups.lst"), new[] { "[Office]" });
            Asset("pc1");
            Asset("pc2");
            Start();
            TreeView tree = form.treeViewComputers;

            Call("addGroupToolStripMenuItem_Click", null, EventArgs.Empty);
            // A new group node has the key newgroupkey until its label edit is handled.
            TreeNode lab = tree.Nodes["newgroupkey"];
            Edit(lab, "Lab");
            lab.EndEdit(true);
            Assert.Equal(new[] { "[Office]", "[Lab]" }, Lines("groups.lst"));

            tree.Focus();
            // The drop point is in screen coordinates, two pixels inside Lab's bounds, so it lands
            // on that node.
            var at = tree.PointToScreen(lab.Bounds.Location);
            // The dragged data is pc1's TreeNode, and the file then lists pc1 under [Lab].
            Call("treeViewComputers_DragDrop", tree, new DragEventArgs(new DataObject(Node("pc1")), 0, at.X + 2, at.Y + 2, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal(new[] { "[Office]", "[Lab]", "pc1" }, Lines("groups.lst"));
            Assert.Equal(new[] { "pc1" }, Texts(lab.Nodes));

            TreeNode office = tree.Nodes["Office"];
            // The group is renamed to a non-ASCII name, which the file must read back unchanged;
            // the menu item is then found by its new text.
            Edit(office, "Büro");
            tree.SelectedNode = Node("pc2");
            Call("tsi_Click", Menu("moveToGroupToolStripMenuItem1")["Büro"], EventArgs.Empty);
            Assert.Equal(new[] { "[Büro]", "pc2", "[Lab]", "pc1" }, Lines("groups.lst"));
            Assert.Equal(new[] { "pc2" }, Texts(office.Nodes));
        }

        // groups.lst rewritten: a moved computer goes under its new group's header (none for
        // Unassigned); a removed group loses its header and members, and names of no computer go.
        [Theory]
        [InlineData("B", new[] { "[A]", "pc1", "pc2", "[B]", "pc3" }, new[] { "[A]", "pc2", "[B]", "pc1", "pc3" })]
        [InlineData("Unassigned", new[] { "[A]", "pc1", "pc2", "[B]", "pc3" }, new[] { "[A]", "pc2", "[B]", "pc3" })]
        [InlineData("remove", new[] { "[A]", "pc1", "gone", "[B]", "pc2" }, new[] { "[B]", "pc2" })]
        public void GroupFileIsRewrittenForMovesAndRemovals(string change, string[] before, string[] after)
        {
            File.WriteAllLines(Path.Combine(dir, "groups.lst"), before);
            Asset("pc1");
            Asset("pc2");
            Asset("pc3");
            Start();
            TreeView tree = form.treeViewComputers;
            tree.Focus();
            tree.SelectedNode = change == "remove" ? tree.Nodes["A"] : tree.Nodes["A"].Nodes["pc1"];
            if (change == "remove")
            {
                // Yes answers the confirmation so the removal goes ahead.
                Answer(DialogResult.Yes);
                Call("removeToolStripMenuItem_Click", null, EventArgs.Empty);
            }
            else
                Call("tsi_Click", Menu("moveToGroupToolStripMenuItem1").Cast<ToolStripItem>().Single(i => i.Text == change), EventArgs.Empty);
            // For B, pc1 goes under [B] ahead of pc3. For remove, [A] goes along with pc1 and
            // gone, which leaves pc1 in Unassigned.
            Assert.Equal(after, Lines("groups.lst"));
            Assert.Contains("pc1", Texts(tree.Nodes[change == "remove" ? "Unassigned" : change].Nodes));
        }

        // A label set on all nodes, one already taken refused in the Rename edit, removed.
        [Fact]
        public void LabelsAreSetRefusedWhenTakenAndRemoved()
        {
            Asset("pc1");
            Asset("pc2");
            Start();
            TreeView tree = form.treeViewComputers;

            // Labelling the Unassigned node also relabels the All node, and lines are written as
            // name;label.
            Edit(Node("pc1"), "Printer");
            Assert.Equal(new[] { "pc1;Printer" }, Lines("computerlabels.lst"));
            Assert.Equal("Printer", Node("pc1", "All").Text);

            tree.SelectedNode = Node("pc2");
            // Rename needs LabelEdit turned on and a selected node; the taken label then brings up
            // a message that the timer answers.
            tree.LabelEdit = true;
            Call("renameToolStripMenuItem_Click", null, EventArgs.Empty);
            var taken = new NodeLabelEditEventArgs(Node("pc2"), "Printer");
            Answer();
            Call("treeViewComputers_AfterLabelEdit", tree, taken);
            // Refusing sets CancelEdit, leaves the file as it was, and keeps pc2 findable by its
            // name.
            Assert.True(taken.CancelEdit);
            Assert.Equal(new[] { "pc1;Printer" }, Lines("computerlabels.lst"));
            Assert.NotNull(Node("pc2"));

            tree.SelectedNode = Node("pc1");
            // On a node that already has a label, this menu item removes it, which empties the
            // file and sets the node text back to pc1.
            Call("labelAsToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Empty(Lines("computerlabels.lst"));
            Assert.Equal("pc1", Node("pc1", "All").Text);
        }

        // An icon set from the computer's menu; "Remove", enabled once there is one.
        [Fact]
        public void IconsAreSetAndRemoved()
        {
            Asset("pc1");
            Start();
            form.treeViewComputers.Focus();
            form.treeViewComputers.SelectedNode = Node("pc1");

            ToolStripItemCollection icons = Menu("setIconToolStripMenuItem");
            // The last submenu item is Remove, which stays disabled while the computer has no
            // icon.
            Assert.False(icons[icons.Count - 1].Enabled);
            Call("setIcon_Click", icons["tux"], EventArgs.Empty);
            Assert.Equal(new[] { "pc1;tux" }, Lines("computericons.lst"));
            Assert.Equal("tux", Node("pc1").ImageKey);

            // The menu is opened again so that Opening re-evaluates Remove now that an icon is
            // set.
            icons = Menu("setIconToolStripMenuItem");
            Assert.True(icons[icons.Count - 1].Enabled);
            Call("setIcon_Click", icons[icons.Count - 1], EventArgs.Empty);
            Assert.Empty(Lines("computericons.lst"));
            // Removing the icon falls back to the ic_computer image key.
            Assert.Equal("ic_computer", Node("pc1").ImageKey);
        }

        // A removed computer's file, note, tree nodes and overview row are gone.
        [Fact]
        public void RemovingAComputerDeletesItsFileNoteAndEntries()
        {
            File.WriteAllLines(Path.Combine(dir, "groups.lst"), new[] { "[Office]", "pc1" });
            Asset("pc1");
            Asset("pc2");
            File.WriteAllText(Path.Combine(assets, "pc1.note"), "desk 4");
            Start();
            // pc1 is selected under Office, its group in groups.lst.
            form.treeViewComputers.SelectedNode = Node("pc1", "Office");

            Answer(DialogResult.Yes);
            Call("removeToolStripMenuItem_Click", null, EventArgs.Empty);

            // pc1.note is gone along with pc1.AT, and Nodes.Find with true searches every group.
            Assert.Equal(new[] { "pc2.AT" }, Directory.GetFiles(assets).Select(Path.GetFileName));
            Assert.Empty(form.treeViewComputers.Nodes.Find("pc1", true));
            Assert.Equal(new[] { "pc2" }, Rows(Get<ListView>("listViewOverview")));
        }

        // Export > CSV writes the columns and the selected rows, or all when none is.
        [Theory]
        [InlineData(false, new[] { "Computer;Operating system", "pc1;Windows XP", "pc2;Windows 7" })]
        [InlineData(true, new[] { "Computer;Operating system", "pc2;Windows 7" })]
        public void ExportWritesSelectedOrAllRowsAsCsv(bool selectOne, string[] csv)
        {
            // The Overview section adds the OS column under the header Operating system; cells in
            // each row are separated by semicolons.
            Config("[Overview]", "OS=Operating system");
            Asset("pc1", "<OS>Windows XP<");
            Asset("pc2", "<OS>Windows 7<");
            Start();
            // The save dialog opens in the test folder, so accepting it with OK writes
            // Overview.csv there.
            Get<SaveFileDialog>("saveFileCSV").InitialDirectory = dir;
            Row(Get<ListView>("listViewOverview"), "pc2").Selected = selectOne;

            Answer();
            Get<ToolStripMenuItem>("cSVToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Overview").PerformClick();

            Assert.Equal(csv, Lines("Overview.csv"));
        }

        // Ctrl+A, Ctrl+C, a Copy menu, the search box's copy and paste (clipboard read back).
        [Fact]
        public void RowsAndSearchTextGoThroughTheClipboard()
        {
            Asset("pc1");
            Asset("pc2");
            Start();
            ListView overview = Get<ListView>("listViewOverview");
            TextBox search = Get<TextBox>("textBoxSearch");

            // Ctrl+A selects both rows and Ctrl+C copies them as CRLF-separated lines; the 0 is
            // StringSplitOptions.None.
            Key("overviewViewList_KeyDown", Keys.Control | Keys.A);
            Key("overviewViewList_KeyDown", Keys.Control | Keys.C);
            Assert.Equal(new[] { "pc1", "pc2" }, Clipboard.GetText().Split(new[] { "\r\n" }, 0).Select(r => r.Trim()));

            // With pc1 deselected, only pc2 is copied, and paste puts it into the search box.
            overview.Items[0].Selected = false;
            Call("copyToolStripMenuItem_Click_1", null, EventArgs.Empty);
            Call("pasteToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Equal("pc2", search.Text.Trim());

            search.Text = "firefox";
            // This menu item copies the search box's own text.
            Call("copyToolStripMenuItem2_Click", null, EventArgs.Empty);
            Assert.Equal("firefox", Clipboard.GetText());
        }

        // F5 reads the asset folder again behind its progress window, licences included, on
        // the form's thread.
        [Fact]
        public void RefreshReadsTheAssetFolderAgain()
        {
            Asset("pc1", "<SOFTWARE>Mozilla Firefox<", "<SOFTWARE>7-Zip<");
            Start();
            // Opening the Licenses tab starts license_Thread, which must finish before the lists
            // are used.
            form.tabControlRight.SelectedTab = form.tabControlRight.TabPages["Licenses"];
            Until(() => !Get<Thread>("license_Thread").IsAlive);
            ListBox all = Get<ListBox>("listBoxAllLicenses");
            all.SelectedItem = "Mozilla Firefox";
            // button1 moves the selected Firefox out of the all-licenses list, as the later check
            // shows.
            Call("button1_Click", null, EventArgs.Empty);
            // pc2 is written after start, so only the refresh can show it.
            Asset("pc2", "<SOFTWARE>Mozilla Firefox<", "<SOFTWARE>7-Zip<");

            OnFormThread(() =>
            {
                Key("shortcuts_KeyDown", Keys.F5);
                Until(() => form.statusBarText.Text == "Refreshed!");
            });

            Assert.Equal(new[] { "pc1", "pc2" }, Texts(form.treeViewComputers.Nodes["All"].Nodes));
            Assert.Equal(new[] { "pc1", "pc2" }, Rows(Get<ListView>("listViewOverview")));
            Assert.Equal("Refreshing...", form.pb.Text);
            Assert.Equal(new[] { "7-Zip" }, all.Items.Cast<string>());
            // Column 1 counts installs: Firefox on both pc1 and pc2 gives 2.
            Assert.Equal("2", form.licenseViewList.Items["Mozilla Firefox"].SubItems[1].Text);
        }

        // Pane chooser, enlarged data view; layout saved on close and used at the next start.
        [Fact]
        public void LayoutIsChosenSavedOnCloseAndRestored()
        {
            File.WriteAllLines(Path.Combine(dir, "groups.lst"), new[] { "[Office]", "pc1" });
            Config("[Overview]", "OS=Operating system", "CPU=Processor");
            Asset("pc1");
            Start();
            var split = Get<SplitContainer>("splitContainer1");

            Call("toolStripMenuItem5_Click", null, EventArgs.Empty);
            Call("toolStripChooseLeft_ButtonClick", null, EventArgs.Empty);
            Assert.Equal("Computers", Get<ToolStripSplitButton>("toolStripChooseLeft").Text);
            // Each click toggles the split between Horizontal and Vertical.
            Call("toolStripEnlargeData_Click", null, EventArgs.Empty);
            Assert.Equal(Orientation.Horizontal, split.Orientation);
            Call("toolStripEnlargeData_Click", null, EventArgs.Empty);
            Assert.Equal(Orientation.Vertical, split.Orientation);

            split.SplitterDistance = 321;
            // The new distance of 321 is recorded through the moved handler, which is called
            // without arguments.
            Call("splitContainer1_SplitterMoved", null, null);
            form.treeViewComputers.Nodes["Office"].Expand();
            // Moving column 2 (Processor) to index 1 makes CPU=Processor the first entry under
            // [Overview] in the saved config.
            Call("overviewViewList_ColumnReordered", null, new ColumnReorderedEventArgs(2, 1, null));
            // The closing handler writes config.cfg, with a trailing comma after each expanded
            // group.
            Call("form_onClosing", null, null);
            string[] config = Lines("config.cfg");
            Assert.Contains("EXPANDEDGROUPS=Office,", config);
            Assert.Contains("WINDOWSTATE=Normal", config);
            Assert.Contains("CONTAINER=321", config);
            Assert.Equal("CPU=Processor", config.SkipWhile(l => l != "[Overview]").ElementAt(1));
            // a group stored as expanded that is gone by the next start is left out
            File.WriteAllLines(Path.Combine(dir, "config.cfg"), config.Select(l => l == "EXPANDEDGROUPS=Office," ? "EXPANDEDGROUPS=Gone,Office," : l));

            // using takes the current form before Start replaces it, so the old form is disposed
            // and the new one is what the asserts read.
            using (form)
                Start();
            Assert.True(form.treeViewComputers.Nodes["Office"].IsExpanded);
            Assert.Equal(321, Get<SplitContainer>("splitContainer1").SplitterDistance);
            // After the restore the columns are Computer, Processor and Operating system, so
            // Processor sits at index 1.
            Assert.Equal("Processor", Get<ListView>("listViewOverview").Columns[1].Text);
        }

        // The Debug tab stays only with DEBUG=True.
        [Theory]
        [InlineData("True", true)]
        [InlineData("False", false)]
        public void DebugTabFollowsTheDebugSetting(string debug, bool shown)
        {
            Config("DEBUG=" + debug);
            Asset("pc1");
            Start();
            Assert.Equal(shown, form.tabControlRight.TabPages.ContainsKey("tabDebug"));
        }

        // FILTERERROR drops error computers, but for labeled ones with FILTERERRORLABELED.
        // (WARNINGDAYS=0 has the error read whatever the file's age.)
        [Theory]
        [InlineData("False", new[] { "pc1" })]
        [InlineData("True", new[] { "pc1", "pc2" })]
        public void ComputersWithErrorsAreFilteredOut(string keepLabeled, string[] shown)
        {
            Config("WARNINGDAYS=0", "FILTERERROR=True", "FILTERERRORLABELED=" + keepLabeled);
            File.WriteAllLines(Path.Combine(dir, "computerlabels.lst"), new[] { "pc2;Broken" });
            Asset("pc1");
            Asset("pc2", "<SYSTEM.Error>The computer pc2 could not be reached.<");
            Start();
            Assert.Equal(shown, form.treeViewComputers.Nodes["All"].Nodes.Cast<TreeNode>().Select(n => n.Name).OrderBy(n => n));
            // colComputers, the list the mass update window offers, is filtered the same way as
            // the tree.
            Assert.Equal(shown, form.colComputers.Cast<string>());
        }

        // Cache in %tmp%\AssetTracker; data past DELETEDAYS deleted; .ATSnapper stops F6 too.
        [Fact]
        public void CachedModeOldDataAndSnapperInUse()
        {
            Config("CACHEDMODE=True");
            Asset("pc1");
            // The old file is dated 61 days back, past the age at which data is deleted here.
            File.SetLastWriteTime(Asset("old"), DateTime.Now.AddDays(-61));
            File.WriteAllText(Path.Combine(assets, ".ATSnapper"), "");
            Start();

            string cache = Path.Combine(Environment.GetEnvironmentVariable("tmp"), "AssetTracker");
            // pathToDatFiles may hold backslashes, so they are turned into slashes before the
            // comparison with the Path.Combine result.
            Assert.Equal(cache, form.pathToDatFiles.Replace('\\', '/'));
            Assert.False(File.Exists(Path.Combine(assets, "old.AT")));

            // An .ATSnapper file in the asset folder disables the snapshot button, and F6 then
            // creates no snapshot folder either.
            Assert.False(Get<ToolStripButton>("toolStripButtonSnapshot").Enabled);
            Key("shortcuts_KeyDown", Keys.F6);
            Assert.Empty(Directory.GetDirectories(Path.Combine(dir, "snapshots")));
        }
    }
}
