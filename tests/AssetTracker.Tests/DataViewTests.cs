// Tests of the main form's data views (detail view, notes, completed data, summary, overview,
// options, licences) and the tree marks, driven through their own handlers on asset files each
// test makes; then the config file and licence counting rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using MainForm = global::AssetTracker.AssetTracker;

namespace AssetTracker.Tests
{
    [Collection("Services")]
    public class DataViewTests : FormTest
    {
        // A DigitalProductId whose key bytes (52 to 66) hold the number n: for 1 the key
        // "BBBBB-BBBBB-BBBBB-BBBBB-BBBBC", for 2 "...-BBBBD".
        static string ProductId(int n) { return string.Join(",", Enumerable.Range(0, 67).Select(i => i == 52 ? n : 0)); }
        const string decodedKey = "BBBBB-BBBBB-BBBBB-BBBBB-BBBBC";

        // Answers the next dialog titled `title` from a timer, which ticks inside its modal loop.
        static void Answer(string title, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text == title);
                if (f == null) return;
                timer.Stop();
                act(f);
            };
            timer.Start();
        }

        static void Press(Control c, string text)
        {
            foreach (Control child in c.Controls)
            {
                if (child is Button && child.Text == text) ((Button)child).PerformClick();
                else Press(child, text);
            }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        void Select(string computer, string category)
        {
            TreeNode node = form.treeViewComputers.Nodes["All"].Nodes[computer];
            form.treeViewComputers.SelectedNode = category == null ? node : node.Nodes[category];
            Application.DoEvents();
        }

        static void DoubleClick(ListView list, string handler, object target, ListViewItem item)
        {
            var bounds = item.Bounds;
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { list, new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 2, bounds.Y + 2, 0) });
        }

        static string[] Texts(ListView list, int column = 0)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Count > column ? i.SubItems[column].Text : "").ToArray();
        }

        string[] ConfigLines { get { return File.ReadAllLines(Path.Combine(dir, "config.cfg")); } }

        // A category node fills the table: product keys decoded (also a mapped one), language
        // named; the last-update age and the computer's note.
        [Fact]
        public void CategoryNodeFillsTheDetailView()
        {
            Asset("pc1", "<OFFICE2002KEY>" + ProductId(1) + "<", "<OFFICE2002KEY.Channel>Retail<",
                "<OS>Windows XP Professional<", "<OS.Productkey>" + ProductId(1) + "<", "<OS.Language>1031<",
                "<SOFTWARE>Microsoft Office XP Professional<", "<SOFTWARE>Mozilla Firefox<");
            File.WriteAllText(Path.Combine(assets, "pc1.note"), "Desk 12");
            // the table's error message, were it to come, is closed so the assertions fail
            Answer("No access", f => f.DialogResult = DialogResult.OK);
            Start();
            Select("pc1", "OS");
            ListView table = Get<ListView>("detailedViewList");
            Assert.Equal(new[] { "Windows XP Professional", "Productkey", "Language" }, Texts(table));
            Assert.Equal(new[] { "", decodedKey, "German (Germany)" }, Texts(table, 1));
            Assert.Equal("today!", Get<TextBox>("textBoxLastUpdate").Text);
            Assert.Equal("Desk 12", Get<RichTextBox>("richTextNotes").Text);
            Select("pc1", "SOFTWARE");
            Assert.Equal(new[] { decodedKey, "" }, Texts(table, 1));
        }

        // A note written on a category node is kept for its computer when the prompt is
        // answered Yes, and comes back when the computer is selected again.
        [Fact]
        public void UnsavedNoteIsSavedFromThePromptAndReloaded()
        {
            Asset("pc1");
            Asset("pc2");
            Start();
            Select("pc1", "SYSTEM");
            RichTextBox notes = Get<RichTextBox>("richTextNotes");
            notes.Text = "Desk 12";
            Answer("Notes not saved", f => f.DialogResult = DialogResult.Yes);
            Select("pc2", "SYSTEM");
            Assert.Equal("Desk 12", File.ReadAllText(Path.Combine(assets, "pc1.note")));
            Assert.Equal("", notes.Text);
            Select("pc1", null);
            Assert.Equal("Desk 12", notes.Text);
        }

        // A value entered for an empty row is kept in completedata.lst and shown in the detail
        // view and the overview.
        [Fact]
        public void CompletedValueIsKeptAndShown()
        {
            Config("[Overview]", "SYSTEM.Model=Model");
            Asset("pc1", "<SYSTEM.Manufacturer>Acme<", "<SYSTEM.Model><");
            Start();
            Select("pc1", "SYSTEM");
            ListView table = Get<ListView>("detailedViewList");
            Answer("Set data", f => { ((InputBox)f).textBoxValue.Text = "OptiPlex 760"; Press(f, "OK"); });
            DoubleClick(table, "detailedViewList_MouseDoubleClick", form, Row(table, "Model"));
            Assert.Equal("OptiPlex 760", Row(table, "Model").SubItems[1].Text);
            // The filled row can be corrected at once.
            Answer("Set data", f => { ((InputBox)f).textBoxValue.Text = "OptiPlex 780"; Press(f, "OK"); });
            DoubleClick(table, "detailedViewList_MouseDoubleClick", form, Row(table, "Model"));
            Assert.Equal(new[] { "pc1.SYSTEM.Model;OptiPlex 780" }, File.ReadAllLines(Path.Combine(dir, "completedata.lst")));
            Call("getOverviewList");
            Assert.Equal("OptiPlex 780", Row(Get<ListView>("listViewOverview"), "pc1").SubItems[1].Text);
        }

        // Totals, up to date, out of date, errors, computers per OS; a double-click on a
        // computer selects it in the tree. The start's marks in the tree rest on the same files.
        [Fact]
        public void SummaryCountsAndLeadsToTheComputerAndTheTreeMarksTheComputers()
        {
            // An old desktop, a desktop of today, a laptop and a computer that could not be reached.
            File.SetLastWriteTime(Asset("old1", "<SYSTEM.Type>Desktop<", "<OS>Windows 2000 Professional<"), DateTime.Now.AddDays(-40));
            Asset("pc1", "<SYSTEM.Type>Desktop<", "<OS>Windows XP Professional<");
            Asset("pc2", "<SYSTEM.Type>Laptop<", "<OS>Windows 7 Professional<");
            Asset("pc3", "<SYSTEM.Error>The computer pc3 could not be reached.<");
            Start();
            TreeNodeCollection all = form.treeViewComputers.Nodes["All"].Nodes;
            Assert.Equal(new[] { "ic_exclamationmark1", "ic_Computer", "ic_laptop", "ic_redX" },
                new[] { "old1", "pc1", "pc2", "pc3" }.Select(c => all[c].ImageKey).ToArray());
            Assert.Equal(System.Drawing.Color.LightGray, all["pc3"].BackColor);
            ListView summary = Get<ListView>("listViewSummary");
            Assert.Equal(new[] { "4", "3", "1", "1" }, new[] { "Total computers: ", "Updated today: ", "Out of date: ", "With errors: " }
                .Select(t => Row(summary, t).SubItems[1].Text).ToArray());
            Assert.Equal("Windows 7 Professional", Row(summary, "pc2").Group.Name);
            Assert.Equal("1", summary.Items["Windows 2000 Professional"].SubItems[1].Text);
            DoubleClick(summary, "listViewSummary_MouseDoubleClick", form, Row(summary, "pc2"));
            Assert.Equal("pc2", form.treeViewComputers.SelectedNode.Parent.Name);
            Assert.Equal("Detailed", form.tabControlRight.SelectedTab.Name);
        }

        // The [Overview] columns, a group's filter button, sorting, reordered columns saved,
        // and a double-click leading to the computer.
        [Fact]
        public void OverviewShowsFiltersSortsAndSavesItsColumns()
        {
            Config("[Overview]", "CPU=Processor", "MEM.Physical=RAM");
            File.WriteAllLines(Path.Combine(dir, "groups.lst"), new[] { "[Office]", "pc2" });
            Asset("pc1", "<CPU>Pentium<", "<MEM.Physical>512<");
            Asset("pc2", "<CPU>Core<", "<CPU>Core<", "<MEM.Physical>2048<");
            Start();
            ListView overview = Get<ListView>("listViewOverview");
            Assert.Equal(new[] { "Computer", "Processor", "RAM" }, overview.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
            Assert.Equal(new[] { "Pentium", "Core (2x)" }, Texts(overview, 1));
            form.tabControlRight.SelectedTab = form.tabControlRight.TabPages["Overview"];
            overview.Focus();
            Call("listView_ColumnClick", overview, new ColumnClickEventArgs(2));
            Call("listView_ColumnClick", overview, new ColumnClickEventArgs(2));
            Assert.Equal(new[] { "pc2", "pc1" }, Texts(overview));
            Call("overviewViewList_ColumnReordered", overview, new ColumnReorderedEventArgs(2, 1, overview.Columns[2]));
            Assert.Equal(new[] { "[Overview]", "MEM.Physical=RAM", "CPU=Processor" }, ConfigLines.SkipWhile(l => l != "[Overview]").Take(3));
            ToolStripItemCollection buttons = Get<ToolStrip>("toolStripOverview").Items;
            buttons.Cast<ToolStripItem>().Single(i => i.Text == "Office").PerformClick();
            Get<Thread>("allList_Thread").Join();
            Assert.Equal(new[] { "pc2" }, Texts(overview));
            Assert.Equal(new[] { "All" }, buttons.Cast<ToolStripItem>().Where(i => i.Enabled && i.Text != "").Select(i => i.Text));
            overview.Items[0].Selected = true;
            Call("overviewViewList_MouseDoubleClick", overview, null);
            Assert.Equal("pc2", form.treeViewComputers.SelectedNode.Parent.Name);
            // a row naming no computer of the tree (a label renamed since the list was built)
            overview.Items[0].Text = "Desk 12";
            Call("overviewViewList_MouseDoubleClick", overview, null);
            Assert.Equal("pc2", form.treeViewComputers.SelectedNode.Parent.Name);
        }

        // The settings shown unchanged, the columns listed (on the form's thread), an overview
        // column chosen with its alias, the cache cleaned, and the unsaved-changes prompt saving
        // everything (password encrypted).
        [Fact]
        public void OptionsShowChooseAnAliasCleanTheCacheAndSaveFromThePrompt()
        {
            Config("[Overview]", "MEM.Physical=RAM");
            Asset("pc1", "<CPU>Pentium<", "<MEM.Physical>512<", "<SOFTWARE>Mozilla Firefox<");
            Start();
            var opt = new OptionsDialog(form);
            var threads = new System.Collections.Generic.List<int>();
            Field<ListView>(opt, "checkedListBoxShowInAllList").ItemChecked += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
            opt.Show(form);
            Application.DoEvents();
            Assert.Equal(assets, Field<MaskedTextBox>(opt, "txtBoxAssetDirectory").Text);
            Assert.Equal("31", Field<TextBox>(opt, "txtwarningDays").Text);
            Assert.False(opt.wasChanged);

            Until(() => !opt.populateCats.IsAlive);
            Assert.Equal(new[] { Thread.CurrentThread.ManagedThreadId }, threads);
            ListView columns = Field<ListView>(opt, "checkedListBoxShowInAllList");
            Field<TabControl>(opt, "tabControl1").SelectedTab = Field<TabPage>(opt, "tabOverview");
            columns.Focus();
            columns.Items["CPU"].Selected = true;
            Answer("Displayed as", f => { ((OptionsDisplayedAsInput)f).textBox1.Text = "Processor"; Press(f, "OK"); });
            columns.Items["CPU"].Checked = true;
            Assert.Equal("Processor", columns.Items["CPU"].SubItems[1].Text);
            Field<RadioButton>(opt, "radioButton2").Checked = true;
            Field<TextBox>(opt, "boxPassword").Text = "s3cret=";

            string cache = Path.Combine(Environment.GetEnvironmentVariable("tmp"), "AssetTracker");
            Directory.CreateDirectory(cache);
            File.WriteAllText(Path.Combine(cache, "stale.AT"), "");
            opt.GetType().GetMethod("buttonCleanCache_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(opt, new object[] { null, null });
            Assert.False(File.Exists(Path.Combine(cache, "stale.AT")));
            Assert.True(File.Exists(Path.Combine(cache, "pc1.AT")));

            Answer("Saving settings", f => f.DialogResult = DialogResult.Yes);
            opt.Close();
            string pass = ConfigLines.Single(l => l.StartsWith("DIFFUSERPASS=")).Substring(13);
            Assert.NotEqual("s3cret=", pass);
            Assert.Equal("s3cret=", InternalConverters.decryptPass(pass));
            Assert.Contains("USEDIFFUSER=True", ConfigLines);
            Assert.Equal(new[] { "[Overview]", "MEM.Physical=RAM", "CPU=Processor", "[Licenses]" }, ConfigLines.SkipWhile(l => l != "[Overview]").Take(4));
            Assert.Equal("s3cret=", form.DIFFUSERPASSPlain);
            Assert.Equal("Processor", Get<ListView>("listViewOverview").Columns[2].Text);
        }

        // Software counted over all computers, moved to the licensed list (owned count edited)
        // and the free list, removed again, its computers shown; licenses.lst saved.
        [Fact]
        public void LicensesAreCountedMovedEditedAndRemoved()
        {
            Asset("pc1", "<SOFTWARE>Mozilla Firefox<", "<SOFTWARE>7-Zip<");
            Asset("pc2", "<SOFTWARE>Mozilla Firefox<");
            Start();
            form.tabControlRight.SelectedTab = form.tabControlRight.TabPages["Licenses"];
            Until(() => !Get<Thread>("license_Thread").IsAlive);
            ListBox all = Get<ListBox>("listBoxAllLicenses");
            Assert.Equal(new[] { "Mozilla Firefox", "7-Zip" }, all.Items.Cast<string>());
            string licenses = Path.Combine(dir, "licenses.lst");

            all.SelectedItem = "Mozilla Firefox";
            Call("button1_Click", null, EventArgs.Empty);
            all.SelectedItem = "7-Zip";
            Call("button2_Click_1", null, EventArgs.Empty);
            Assert.Empty(all.Items);
            ListViewItem firefox = form.licenseViewList.Items["Mozilla Firefox"];
            Assert.Equal("2", firefox.SubItems[1].Text);
            Assert.Equal("1", form.listViewLicenseGood.Items["7-Zip"].SubItems[1].Text);

            firefox.Selected = true;
            Answer("Edit License", f => { ((LicenseEdit)f).softwareCountBox.Text = "5"; Press(f, "Save"); });
            Call("Edit_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Mozilla Firefox|5", "[ignore]7-Zip|0" }, File.ReadAllLines(licenses));
            Call("softwareViewList_DoubleClick", null, EventArgs.Empty);
            Assert.Equal(new[] { "pc1", "pc2" }, Texts(Get<ListView>("listViewLicensesOnComputer")));

            Call("Delete_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Mozilla Firefox" }, all.Items.Cast<string>());
            Assert.Equal(new[] { "[ignore]7-Zip|0" }, File.ReadAllLines(licenses));
        }

        // With two entries selected, "to licensed" and "to free" take exactly those two out
        // of the list of all software, and leave none of it selected.
        [Theory]
        [InlineData("button1_Click", "licenseViewList")]
        [InlineData("button2_Click_1", "listViewLicenseGood")]
        public void SelectedEntriesLeaveTheListTogether(string handler, string target)
        {
            Asset("pc1", "<SOFTWARE>Adobe Reader<", "<SOFTWARE>Mozilla Firefox<", "<SOFTWARE>7-Zip<", "<SOFTWARE>Notepad++<");
            Start();
            form.tabControlRight.SelectedTab = form.tabControlRight.TabPages["Licenses"];
            Until(() => !Get<Thread>("license_Thread").IsAlive);
            ListBox all = Get<ListBox>("listBoxAllLicenses");
            all.SetSelected(0, true);
            all.SetSelected(1, true);

            Call(handler, null, EventArgs.Empty);

            Assert.Equal(new[] { "7-Zip", "Notepad++" }, all.Items.Cast<string>());
            Assert.Empty(all.SelectedIndices);
            Assert.Equal(new[] { "Adobe Reader", "Mozilla Firefox" }, Texts(Get<ListView>(target)));
        }

        // A reload started while a load is still alive (waiting for the form's thread, which
        // pumps nothing here) ends that load; each entry is then listed once, counted once.
        [Fact]
        public void ReloadWhileLoadingAbortsTheFirstLoad()
        {
            foreach (string pc in new[] { "pc1", "pc2" })
                Asset(pc, "<SOFTWARE>Adobe Reader<", "<SOFTWARE>Mozilla Firefox<", "<SOFTWARE>7-Zip<");
            File.WriteAllLines(Path.Combine(dir, "licenses.lst"), new[] { "Mozilla Firefox|1" });
            Start();
            form.tabControlRight.SelectedTab = form.tabControlRight.TabPages["Licenses"];
            Thread first = Get<Thread>("license_Thread");
            System.Threading.Thread.Sleep(200);
            Assert.True(first.IsAlive);

            Call("checkBox1_CheckedChanged", null, EventArgs.Empty);
            Until(() => !first.IsAlive && !Get<Thread>("license_Thread").IsAlive);

            Assert.Equal(new[] { "Adobe Reader", "7-Zip" }, Get<ListBox>("listBoxAllLicenses").Items.Cast<string>());
            Assert.Equal("2", form.licenseViewList.Items["Mozilla Firefox"].SubItems[1].Text);
        }

        // The config file: a key replaced or added in its section, a missing section added, a
        // section cleared; values keep their '=' when read back.
        [Theory]
        [InlineData("Common", "DIFFUSERDOMAIN", "a=b", "[Common]|DIFFUSERDOMAIN=a=b|A=1|B=2|[Licenses]|SHOWUPDATES=0")]
        [InlineData("Common", "A", "x=y", "[Common]|A=x=y|B=2|[Licenses]|SHOWUPDATES=0")]
        [InlineData("Snapper", "HOUR", "7", "[Common]|A=1|B=2|[Licenses]|SHOWUPDATES=0|[Snapper]|HOUR=7")]
        [InlineData("Common", "!!CLEAR!!", "", "[Common]|[Licenses]|SHOWUPDATES=0")]
        public void SaveOptionsWritesItsSection(string category, string what, string value, string expected)
        {
            MainForm.startedFromDirectory = dir;
            form = new MainForm();
            form.GetCommonVars();
            string config = Path.Combine(dir, "config.cfg");
            File.WriteAllLines(config, new[] { "[Common]", "A=1", "B=2", "[Licenses]", "SHOWUPDATES=0" });
            form.saveOptions(category, what, value);
            Assert.Equal(expected.Split('|'), File.ReadAllLines(config));
            if (what == "DIFFUSERDOMAIN")
            {
                form.GetCommonVars();
                Assert.Equal("a=b", form.DIFFUSERDOMAIN);
            }
        }

        // Licence counting: a mapped product is counted per decoded key, Windows updates (KB)
        // only when asked; the free list keeps its counts when the box is toggled.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LicencesCountMappedKeysAndUpdatesOnlyWhenAsked(bool updates)
        {
            foreach (int n in new[] { 1, 2 })
                Asset("pc" + n, "<OFFICE2002KEY>" + ProductId(n) + "<", "<OFFICE2002KEY.Channel>Retail<", "<SOFTWARE>Microsoft Office XP Professional<",
                    "<SOFTWARE>Mozilla Firefox<", "<SOFTWARE>Security Update for Windows XP (KB958644)<");
            File.WriteAllLines(Path.Combine(dir, "licenses.lst"), new[] { "[ignore]Mozilla Firefox|0" });
            Start();
            form.tabControlRight.SelectedTab = form.tabControlRight.TabPages["Licenses"];
            Until(() => !Get<Thread>("license_Thread").IsAlive);
            if (updates)
            {
                Get<CheckBox>("checkBox_WindowsUpdates").Checked = true;
                Until(() => !Get<Thread>("license_Thread").IsAlive);
            }
            var expected = new[] { "Microsoft Office XP Professional (" + decodedKey + ")", "Microsoft Office XP Professional (BBBBB-BBBBB-BBBBB-BBBBB-BBBBD)" }
                .Concat(updates ? new[] { "Security Update for Windows XP (KB958644)" } : new string[0]);
            Assert.Equal(expected.OrderBy(x => x), Get<ListBox>("listBoxAllLicenses").Items.Cast<string>().OrderBy(x => x));
            Assert.Equal("2", form.listViewLicenseGood.Items["Mozilla Firefox"].SubItems[1].Text);
        }
    }
}
