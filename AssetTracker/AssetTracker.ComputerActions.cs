/*
 * Handles the main form's actions on computers and their lists: copy and select-all keys, manual
 * updates through an external collector script, the owner and Remote Desktop registry edits on
 * remote machines, hand-entered detail values, and the computer groups. A manual update runs from
 * getComputerInfoPre to getComputerInfo, which starts one background thread per computer; that
 * thread runs startCollector, waits for it, then reads the computer's .AT file on the form's
 * thread to set tree icons. Hand-entered values live in htCompleteData, keyed by computer and
 * category, and are written back whole by saveCompleteData. getGroups rebuilds colGroups and the
 * tree roots from the groups file, and populateMoveToGroupToolstripDropDownItems builds both
 * move-to-group menus from colGroups.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.DirectoryServices;


namespace AssetTracker
{
    public partial class AssetTracker : Form
    {
        #region keydowns

        /// <summary>
        /// Ctrl+C copies the selected rows through copyToClipboard, and Ctrl+A selects every row
        /// one item at a time. The other list KeyDown handlers below follow the same pattern.
        /// </summary>
        private void detailedViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    copyToClipboard(detailedViewList);
                }
                if (e.KeyCode == Keys.A)
                {
                    for (int i = 0; i < detailedViewList.Items.Count; i++)
                    {
                        detailedViewList.Items[i].Selected = true;
                    }
                }
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            copyToClipboard(detailedViewList);
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            copyToClipboard(listViewSearchResults);
        }

        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            copyToClipboard(licenseViewList);
        }

        private void listViewSearchResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    copyToClipboard(listViewSearchResults);
                }
                if (e.KeyCode == Keys.A)
                {
                    for (int i = 0; i < listViewSearchResults.Items.Count; i++)
                    {
                        listViewSearchResults.Items[i].Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Although named for a software list, both keys act on licenseViewList.
        /// </summary>
        private void softwareViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    copyToClipboard(licenseViewList);
                }
                if (e.KeyCode == Keys.A)
                {
                    for (int i = 0; i < licenseViewList.Items.Count; i++)
                    {
                        licenseViewList.Items[i].Selected = true;
                    }
                }
            }
        }

        private void listViewSnapShot_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.C)
                {
                    copyToClipboard(listViewSnapShot);
                }
                if (e.KeyCode == Keys.A)
                {
                    for (int i = 0; i < listViewSnapShot.Items.Count; i++)
                    {
                        listViewSnapShot.Items[i].Selected = true;
                    }
                }
            }
        }
        #endregion keydowns


        private void setInactiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the node's text colour changes here; nothing is written to disk, so the gray
            // marking lasts only while the tree is loaded.
            treeViewComputers.SelectedNode.ForeColor = Color.Gray;
        }

        private void setActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeViewComputers.SelectedNode.ForeColor = Color.Black;
        }

        // Copy highlighted items to clipboard via mainToolStrip
        private void mainToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any item clicked on the toolbar lands here. When detailedViewList lacks focus,
            // copyToClipboard receives this new, empty ListView instead.
            ListView lv = new ListView();
            if (detailedViewList.Focused)
                lv = detailedViewList;

            copyToClipboard(lv);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void checkRegistration()
        {
            // The version number is appended before the registration check, so an unregistered
            // copy shows the version followed by " - Unregistered".
            this.Text = this.Text + " 1.26";
            try
            {
                // The first line must hold a name and a value separated by '|'. The copy counts as
                // registered only when InternalConverters.encryptLicense of the name equals the
                // second field exactly.
                StreamReader sr = new StreamReader(file_registered);
                string line = sr.ReadLine();
                string[] split = line.Split('|');
                string registered_hash = InternalConverters.encryptLicense(split[0]);
                if (registered_hash == split[1])
                {
                    registered = true;
                    registeredTo = split[0];
                }
                else
                {
                    this.Text = this.Text + " - Unregistered";
                    ToolStripItem TSL = menuHelp.DropDownItems.Add("Register now!");
                    TSL.Text = "Register Now!";
                    TSL.Click += new System.EventHandler(register_Now);
                }
                sr.Close();
            }
            catch
            {
                // A missing file, an empty file or a line without '|' all throw, and then end up
                // exactly like a mismatch: an unregistered title and a "Register Now!" help item
                // wired to register_Now.
                this.Text = this.Text + " - Unregistered";
                ToolStripItem TSL = menuHelp.DropDownItems.Add("Register now!");
                TSL.Text = "Register Now!";
                TSL.Click += new System.EventHandler(register_Now);
            }
        }

        private void checkShowSnapshots()
        {
            // While the snapper service works on this asset folder, both the toolbar button and
            // the menu entry for manual snapshots are disabled, and their tooltips give the
            // reason.
            if (ATSnapperIsUsed == true)
            {
                toolStripButtonSnapshot.Enabled = false;
                toolStripButtonSnapshot.ToolTipText = "Snapper-Service is active on this asset-folder.";
                createSnapshotToolStripMenuItem.Enabled = false;
                createSnapshotToolStripMenuItem.ToolTipText = "Snapper-Service is active on this asset-folder.";
            }
        }

        private void checkAlreadyRunning()
        {
            // The count includes this process, so more than one process means another instance is
            // already running.
            Process[] instances = Process.GetProcessesByName("AssetTracker");
            if (instances.Length > 1)
            {
                // The other instance's window handle is read as a number from the Handle value
                // under HKLM\SOFTWARE\AssetTracker and brought to the front before this process
                // exits.
                RegistryKey keyPath = Registry.LocalMachine.OpenSubKey("SOFTWARE\\AssetTracker\\", false);
                IntPtr wnd = new System.IntPtr(Convert.ToInt32(keyPath.GetValue("Handle")));
                SwitchToThisWindow(wnd, false);
                ShowWindow(wnd, 3);
                BringWindowToTop(wnd);
                SetActiveWindow(wnd);
                // The tray icon goes first: Exit leaves it to a finalizer, which under Mono hangs or throws.
                systrayIcon.Dispose();
                System.Environment.Exit(0);
            }
        }


        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            getComputerInfoPre();
        }

        private void updateToolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            getComputerInfoPre();
        }

        private void getComputerInfoPre()
        {
            DialogResult result = DialogResult.None;
            // The focus is read before the warning, which takes it away until the form is
            // active again.
            bool treeFocused = treeViewComputers.Focused;
            bool overviewFocused = listViewOverview.Focused;
            // The warning appears only once per run. After it has been answered, whatever the
            // answer, later updates proceed without asking.
            if (manualUpdateWarnOnlyOnce == false)
            {
                result = MessageBox.Show("Updating remote may lead to missing USER-information.\nDo you want to proceed?", "Confirm update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                manualUpdateWarnOnlyOnce = true;
            }
            else
                result = DialogResult.Yes;
            if (result == DialogResult.Yes)
            {
                // When the tree had focus, the selected node's Name is used as the computer name.
                // When the overview had focus, each selected row's text is used. When neither had
                // focus, nothing is updated.
                if (treeFocused)
                {
                    getComputerInfo(treeViewComputers.SelectedNode.Name);
                }
                if (overviewFocused)
                {
                    for (int i = 0; i < listViewOverview.Items.Count; i++)
                    {
                        if (listViewOverview.Items[i].Selected)
                            getComputerInfo(listViewOverview.Items[i].Text);
                    }
                }
            }
        }

        internal void getComputerInfo(string computer)
        {
            // The check uses PATHVBSCRIPT, but the message names vbsScript.
            if (!File.Exists(PATHVBSCRIPT))
            {
                MessageBox.Show(vbsScript + " not found", "File not found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            statusBarText.Text = "Updating " + computer + "...";
            // Find searches all levels, so every node with this name gets the refresh icon, for
            // example the same computer listed under more than one root.
            TreeNode[] nodes = treeViewComputers.Nodes.Find(computer, true);
            foreach (TreeNode tn in nodes)
            {
                tn.ImageKey = "ic_refresh";
                tn.SelectedImageKey = "ic_refresh";
            }

            // The name is handed to the worker thread as its argument, so each thread keeps its
            // own computer when several updates start at once.
            Thread updatePC = new Thread(new ParameterizedThreadStart(updateComputerNow));
            // As a background thread it does not keep the process alive when the form closes. The
            // collector script runs inside this thread and blocks only the thread.
            updatePC.IsBackground = true;
            updatePC.SetApartmentState(ApartmentState.MTA);
            updatePC.Start(computer);

        }

        /// <summary>
        /// Starts the collector for a computer, as updateComputerNow and Mass_Update do: the
        /// script itself, or wscript.exe with the alternate credentials in its environment.
        /// </summary>
        internal static Process startCollector(string computer, string vbsScript, string assetFolder, string manualUpdate, string diffUsername, string diffUserPass, string diffUserDomain)
        {
            // manualUpdate is compared as the text "False". Any other value, including "false",
            // takes the wscript.exe path with alternate credentials.
            if (manualUpdate == "False")
            {
                // vbsScript comes wrapped in quotes, which Process.Start does not take as a file
                // name, so the plain path is started.
                return Process.Start(vbsScript.Trim('"'), computer + " " + assetFolder);
            }
            ProcessStartInfo startinfo = new ProcessStartInfo();
            startinfo.FileName = "wscript.exe";
            // vbsScript is passed here with its quotes still in place, so a path containing spaces
            // stays a single argument for wscript.exe.
            startinfo.Arguments = vbsScript + " " + computer + " " + assetFolder;

            /* AT will provide the needed username and password via enviroment variables */
            startinfo.EnvironmentVariables.Add("diffUsername", diffUsername);
            startinfo.EnvironmentVariables.Add("diffUserPass", diffUserPass);
            startinfo.EnvironmentVariables.Add("diffUserDomain", diffUserDomain);

            // Do not use Windows Shell
            startinfo.UseShellExecute = false;
            startinfo.LoadUserProfile = false;

            // The child process starts in the folder named by the tmp environment variable.
            startinfo.WorkingDirectory = Environment.GetEnvironmentVariable("tmp");
            return Process.Start(startinfo);
        }

        private void updateComputerNow(object computerArg)
        {
            string computer = (string)computerArg;
            try
            {
                // The thread waits for the collector to finish, because the .AT file is read only
                // after this call returns.
                startCollector(computer, vbsScript, assetFolder, manualUpdate, DIFFUSERNAME, DIFFUSERPASSPlain, DIFFUSERDOMAIN).WaitForExit();
            }
            catch (Exception ei)
            {
                // If the collector cannot be started, the error is logged, and the existing .AT
                // file is still read below.
                Invoke((MethodInvoker)delegate { debugtextbox.Text += "\nException in Update:" + ei.Message; });
            }
            // The file is read and the tree and status bar are changed on the form's thread, which
            // owns them.
            Invoke((MethodInvoker)delegate {
                debugtextbox.Text += "\nupdateComputerNow started for: " + computer + "(" + vbsScript + " " + computer + " " + assetFolder + ")";
                try
                {
                    // In cached mode the new file is first copied from the selected asset folder into
                    // the cache, which is read here.
                    if (cachedMode == true)
                    {
                        File.Copy(folderBrowserAssetDir.SelectedPath + "\\" + computer + ".AT", pathToDatFiles + "\\" + computer + ".AT", true);
                    }
                    StreamReader sr = new StreamReader(pathToDatFiles + "\\" + computer + ".AT");
                    // For a line such as <SYSTEM.Type>Laptop</SYSTEM.Type>, type becomes
                    // SYSTEM.Type and value becomes Laptop, because the greedy value stops at the
                    // last '<'. A line with no match yields empty groups and is ignored.
                    Regex r = new Regex("<+(?<type>[^@]+)>+(?<value>.*)<+");
                    string line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        Match m = r.Match(line);

                        string type = m.Groups["type"].Value;
                        string value = m.Groups["value"].Value;

                        // Each matching line sets the icon again, so if both a Type line and an
                        // Error line occur, the later one decides the icon. The gray background
                        // from an Error line stays in either case.
                        if (type == "SYSTEM.Type")
                        {
                            if (value == "Laptop" || value == "Notebook")
                            {
                                TreeNode[] nodes = treeViewComputers.Nodes.Find(computer, true);
                                foreach (TreeNode tn in nodes)
                                {
                                    tn.ImageKey = "ic_laptop";
                                    tn.SelectedImageKey = "ic_laptop";
                                }
                            }
                            else
                            {
                                TreeNode[] nodes = treeViewComputers.Nodes.Find(computer, true);
                                foreach (TreeNode tn in nodes)
                                {
                                    tn.ImageKey = "ic_computer";
                                    tn.SelectedImageKey = "ic_computer";
                                }
                            }
                        }
                        if (type == "SYSTEM.Error")
                        {
                            TreeNode[] nodes = treeViewComputers.Nodes.Find(computer, true);
                            foreach (TreeNode tn in nodes)
                            {
                                tn.ImageKey = "ic_redX";
                                tn.SelectedImageKey = "ic_redX";
                                tn.BackColor = Color.LightGray;
                            }
                        }
                    }
                    sr.Close();
                    debugtextbox.Text += "\n" + computer + " updated!";
                    statusBarText.Text = computer + " updated!";
                }
                catch (Exception e)
                {
                    // Errors while copying or reading the file, such as a missing .AT file, are
                    // only logged. In that case the tree nodes keep the refresh icon.
                    debugtextbox.Text += "\n" + e.Message;
                }
            });
        }

        /// <summary>
        /// arrOverviewOrder maps each display position to a column index. Moving a column from
        /// position 3 to 1 in [0,1,2,3] puts 3 at position 1 and shifts 1 and 2 right, giving
        /// [0,3,1,2]. Moving from 1 to 3 gives [0,2,3,1].
        /// </summary>
        private void overviewViewList_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // The copy keeps the old order, since the loops below overwrite entries of
            // arrOverviewOrder that they read again later.
            ArrayList arrcpy = new ArrayList(arrOverviewOrder);
            arrOverviewOrder[e.NewDisplayIndex] = arrOverviewOrder[e.OldDisplayIndex];
            if (e.NewDisplayIndex < e.OldDisplayIndex)
            {
                for (int i = e.NewDisplayIndex; i < e.OldDisplayIndex; i++)
                {
                    arrOverviewOrder[i + 1] = arrcpy[i];
                }
            }
            else
            {
                for (int i = e.NewDisplayIndex; i > e.OldDisplayIndex; i--)
                {
                    arrOverviewOrder[i - 1] = arrcpy[i];
                }
            }
            // The stored Overview section is cleared and then rewritten. Columns are written from
            // the last display position down to position 1, position 0 is not written, and columns
            // with an empty Name are skipped.
            saveOptions("Overview", "!!CLEAR!!", "");
            for (int i = arrOverviewOrder.Count - 1; i > 0; i--)
            {
                ColumnHeader colHead = listViewOverview.Columns[(int)arrOverviewOrder[i]];
                if (colHead.Name != "")
                    saveOptions("Overview", colHead.Name, colHead.Text);
            }
        }

        private void detailedViewList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = detailedViewList.GetItemAt(e.X, e.Y);
            item.Selected = true;
            debugtextbox.Text += "\nClicked on name: " + detailedViewList.SelectedItems[0].Name;
            // Rows with an empty value, or already filled in by hand, can be edited; indented rows
            // are sub-values and are stored under computer.category.item.
            if (detailedViewList.SelectedItems[0].SubItems[1].Text == "" || detailedViewList.SelectedItems[0].Name == "wasCompleted")
                if (detailedViewList.SelectedItems[0].IndentCount > 0)
                {
                    // The selected tree node is a category under a computer node, so its parent's
                    // Name is the computer. An indented row is stored under a key such as
                    // PC01.Disk.Size.
                    string computer = treeViewComputers.SelectedNode.Parent.Name;
                    string type = treeViewComputers.SelectedNode.Name + "." + detailedViewList.SelectedItems[0].SubItems[0].Text;
                    string result = ShowInputBox(box, "Set data", "Set data", detailedViewList.SelectedItems[0].SubItems[1].Text);
                    // The old entry is removed first so that Add does not fail on a key already
                    // present. The whole table is then saved to file.
                    if (htCompleteData.ContainsKey(computer + "." + type))
                        htCompleteData.Remove(computer + "." + type);
                    htCompleteData.Add(computer + "." + type, result);
                    // Renaming the row to wasCompleted keeps it editable by double-click later,
                    // even after a value has been filled in.
                    detailedViewList.SelectedItems[0].Name = "wasCompleted";
                    detailedViewList.SelectedItems[0].SubItems[1].Text = result;
                    saveCompleteData();
                    return;
                }

            // A top-level row with empty text is filled in under the key computer.category.
            if (detailedViewList.SelectedItems[0].Text == "" || detailedViewList.SelectedItems[0].Name == "wasCompleted")
            {
                string computer = treeViewComputers.SelectedNode.Parent.Name;
                string type = treeViewComputers.SelectedNode.Name;
                // Unlike the indented case, the box opens empty, and the entered value replaces
                // the row's first column.
                string result = ShowInputBox(box, "Set data", "Set data", "");
                if (htCompleteData.ContainsKey(computer + "." + type))
                    htCompleteData.Remove(computer + "." + type);
                htCompleteData.Add(computer + "." + type, result);
                detailedViewList.SelectedItems[0].Name = "wasCompleted";
                detailedViewList.SelectedItems[0].Text = result;
                saveCompleteData();
            }
        }

        private void listViewSummary_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewItem item = listViewSummary.GetItemAt(e.X, e.Y);
            item.Selected = true;
            debugtextbox.Text += "\nClicked on name: " + listViewSummary.SelectedItems[0].ToString();
            // The loop selects the first item whose group name equals the double-clicked item's
            // Name, and scrolls it into view.
            for (int x = 0; x < listViewSummary.Items.Count; x++)
            {
                ListViewItem tempItem = listViewSummary.Items[x];
                if (tempItem.Group.Name == listViewSummary.SelectedItems[0].Name)
                {
                    tempItem.EnsureVisible();
                    tempItem.Selected = true;
                    break;
                }
            }

            // The computer's tree node is found by the same name. The left tab switches to the
            // tree, and the node's System child is selected.
            TreeNode[] tn = treeViewComputers.Nodes.Find(listViewSummary.SelectedItems[0].Name, true);

            if (tn.Length > 0)
            {
                tabControlLeft.SelectedIndex = 0;
                treeViewComputers.SelectedNode = tn[0].Nodes["System"];
                tn[0].Expand();
                tn[0].EnsureVisible();
                updateSplitterIcon();
            }
        }

        private void saveCompleteData()
        {
            // The file is overwritten with one key;value line per entry, in the table's
            // enumeration order.
            StreamWriter sw = new StreamWriter(file_completedata);
            foreach (DictionaryEntry obj in htCompleteData)
            {
                sw.WriteLine(obj.Key + ";" + obj.Value);
            }
            sw.Close();
        }

        private void getCompleteData()
        {
            String line = "";
            // A key that appears twice in the file makes Add throw, and reading stops at that
            // line.
            StreamReader sr = new StreamReader(file_completedata);
            while ((line = sr.ReadLine()) != null)
            {
                // The value is everything after the first ';', so it may contain ';'; a line with
                // no ';' throws here.
                string key = line.Split(';')[0];
                // Splitting into at most two parts keeps every later ';' in the value. For
                // example, "PC01.Disk;a;b" gives key PC01.Disk and value "a;b".
                string data = line.Split(new char[] { ';' }, 2)[1];
                htCompleteData.Add(key, data);
            }
            sr.Close();
        }

        private void TSMIsingleUpdate_Click(object sender, EventArgs e)
        {
            SingleUpdate su = new SingleUpdate(this);
            su.ShowDialog();
        }

        private void TSMImassUpdate_Click(object sender, EventArgs e)
        {
            // The Mass_Update dialog receives the same script, folder, mode and alternate
            // credentials that startCollector uses for single updates.
            Mass_Update mu = new Mass_Update(vbsScript, assetFolder, manualUpdate, DIFFUSERNAME, DIFFUSERDOMAIN, DIFFUSERPASSPlain, this);
            mu.ShowDialog();
        }

        private void statusBar1_PanelClick_1(object sender, StatusBarPanelClickEventArgs e)
        {

        }

        private void tabControlRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlRight.SelectedTab.Name == "Licenses")
            {
                // Licenses load only once per run. The flag is set as soon as the loading thread
                // starts, so switching back to the tab does not start a second load.
                if (loadedLicenses == false)
                {
                    licenseViewList.Items.Add("Please wait...");
                    if (ballonTips == true)
                    {
                        toolTip1.ToolTipTitle = "Loading";
                        toolTip1.Show("Loading licenses.", this, statusBar1.Location.X, statusBar1.Location.Y, 3000);
                        // The icon is set after Show, so it applies to the next balloon rather
                        // than to this one.
                        toolTip1.ToolTipIcon = ToolTipIcon.Info;
                    }
                    statusBarProgressBar1.Style = ProgressBarStyle.Marquee;
                    license_Thread = new Thread(new ThreadStart(FillLicenseComboBox));
                    license_Thread.SetApartmentState(ApartmentState.STA);
                    license_Thread.Start();
                    // The Windows-updates checkbox is checked only when the stored SHOWUPDATES
                    // option is exactly "1".
                    string showUpdates = getOptionValue("Licenses", "SHOWUPDATES");
                    if (showUpdates == "1")
                        checkBox_WindowsUpdates.Checked = true;
                    else
                        checkBox_WindowsUpdates.Checked = false;
                    loadedLicenses = true;
                }
            }
        }

        private void tabControlLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Snapshots load lazily on a separate STA thread the first time their tab opens, and
            // loadedSnapshots prevents a second load.
            if (tabControlLeft.SelectedTab.Name == "tabSnapshots")
                if (loadedSnapshots == false)
                {
                    if (ballonTips == true)
                    {
                        toolTip1.ToolTipTitle = "Loading";
                        toolTip1.Show("Loading snapshots.", this, statusBar1.Location.X, statusBar1.Location.Y - 1, 3000);
                        debugtextbox.Text += "\nLocation: " + statusBar1.Location.X + ":" + statusBar1.Location.Y;
                        toolTip1.ToolTipIcon = ToolTipIcon.Info;
                    }
                    statusBarProgressBar1.Style = ProgressBarStyle.Marquee;
                    snapshot_Thread = new Thread(new ThreadStart(populateSnapshots));
                    snapshot_Thread.SetApartmentState(ApartmentState.STA);
                    snapshot_Thread.Start();
                    loadedSnapshots = true;
                }
            // Opening the search tab selects the whole search text, so typing replaces the
            // previous query.
            if (tabControlLeft.SelectedTab.Name == "tabSearch")
            {
                textBoxSearch.Focus();
                textBoxSearch.SelectAll();
            }
        }

        private void enableRemoteDesktopXPOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The remote registry write runs on a separate thread, so the form stays responsive
            // while it connects to the remote machine.
            Thread enableRDPT = new Thread(new ThreadStart(enableRemoteDesktopNow));
            enableRDPT.Start();
        }

        private void enableRemoteDesktopNow()
        {
            string hostname = treeViewComputers.SelectedNode.Name;
            try
            {
                RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, hostname);
                RegistryKey prefKey = baseKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Terminal Server\\", true);
                // Writing 0 to fDenyTSConnections in the remote machine's Terminal Server key is
                // the Windows setting that allows Remote Desktop connections.
                prefKey.SetValue("fDenyTSConnections", 0, RegistryValueKind.DWord);
                prefKey.Close();
                baseKey.Close();
                MessageBox.Show("Successfully enabled RDP on '" + hostname + "'! ", "Success!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error while enabling RDP on '" + hostname + "': " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void showTasksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string hostname = treeViewComputers.SelectedNode.Name;
            ProcessExplorer pe = new ProcessExplorer(hostname);
            pe.Show();
        }

        private void setOwnerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Two threads start before the dialog opens. One reads the current owner into the box,
            // and the other aborts that read after five seconds.
            th_setowner = new Thread(new ThreadStart(getOwnerName));
            th_setowner.Start();
            kill_setowner = new Thread(new ThreadStart(killGetOwnerName));
            kill_setowner.Start();
            string result = ShowInputBox(box, "Owner", "Set Owner", "Getting username...");
            // ShowInputBox returns "" when the box was closed without editing, so nothing is
            // written in that case.
            if (result == "" || result == null)
                return;
            string hostname = treeViewComputers.SelectedNode.Name;
            try
            {
                RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, hostname);
                RegistryKey prefKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\", true);
                // The text entered in the box is written as RegisteredOwner under
                // HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion on the selected computer.
                prefKey.SetValue("RegisteredOwner", result, RegistryValueKind.String);
                prefKey.Close();
                baseKey.Close();
                MessageBox.Show("Owner successfully set!", "Successfull!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error while connecting to " + hostname + ": " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void getOwnerName()
        {
            string hostname = treeViewComputers.SelectedNode.Name;
            // Waits for the box to show, or ShowInputBox's default text overwrites a quick answer.
            while (!box.Visible)
                Thread.Sleep(50);
            try
            {
                RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, hostname);
                RegistryKey prefKey = baseKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\", true);
                // Windows registry value names ignore case, so registeredOwner reads the same
                // value that setOwner writes. A read error's message is placed in the box instead.
                box.textBoxValue.Text = prefKey.GetValue("registeredOwner").ToString();
                prefKey.Close();
                baseKey.Close();
                // Clearing th_setowner marks the lookup as finished, which tells killGetOwnerName
                // not to abort it.
                th_setowner = null;
            }
            catch (Exception ex)
            {
                box.textBoxValue.Text = ex.Message;
                th_setowner = null;
            }
        }

        private void killGetOwnerName()
        {
            // Gives the owner lookup started with it five seconds. getOwnerName clears
            // th_setowner when it finishes, so a null or a later lookup there means no abort of
            // this one is needed.
            Thread lookup = th_setowner;
            Thread.Sleep(5000);
            if (lookup != null && th_setowner == lookup)
            {
                lookup.Abort();
                th_setowner = null;
                // The timeout text replaces the placeholder, and the user can still type an owner
                // over it.
                box.textBoxValue.Text = "Timed out...";
            }
        }

        private void showSummaryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControlRight.SelectedIndex = 0;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            tabControlRight.SelectedIndex = 0;
        }

        /// <summary>
        /// ShowDialog blocks until the shared box is closed. Only when the box sets edited is its
        /// text returned, and otherwise the result is "", even if the default text was accepted.
        /// </summary>
        public static string ShowInputBox(InputBox box, string boxName, string groupName, string defaultValue)
        {
            box.Text = boxName;
            box.groupBoxInputBox.Text = groupName;
            box.textBoxValue.Text = defaultValue;
            box.ShowDialog();
            box.textBoxValue.Focus();
            box.Update();
            if (box.edited == true)
                return box.textBoxValue.Text;
            else
            {
                return "";
            }
        }

        private void addGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new group gets key newgroupkey and the label "New Group". Label editing is
            // enabled and computerEditedByMenu is set before the edit starts.
            TreeNode node = treeViewComputers.Nodes.Add("newgroupkey", "New Group", "ic_folder", "ic_folder");
            treeViewComputers.LabelEdit = true;
            computerEditedByMenu = true;
            node.BeginEdit();
        }

        private void getGroups()
        {
            colGroups.Clear();
            toolStripOverview.Items.Clear();
            // The tree and overview toolbar always begin with "All", followed by one entry per
            // group in file order, and end with an "Unassigned" node. The "All" button is then
            // disabled.
            toolStripOverview.Items.Add("All", null, toolStripOverview_Item_Click);
            TreeNode node = treeViewComputers.Nodes.Add("All", "All");
            node.ImageKey = "ic_folder";
            node.SelectedImageKey = "ic_folder";
            // A missing groups file is created empty, so the reader below always has a file to
            // open.
            if (!File.Exists(file_groups))
                File.Create(file_groups).Close();
            StreamReader sr = new StreamReader(file_groups);
            string line;
            string currentgroup = "";
            // The regex catches a header such as "[Sales]" and gives the group Sales.
            Regex r = new Regex("[[]+(?<group>.*)[]]+");
            while ((line = sr.ReadLine()) != null)
            {
                Match m = r.Match(line);

                string group = m.Groups["group"].Value;
                if (m.Groups["group"].Success)
                {
                    currentgroup = group;
                    node = treeViewComputers.Nodes.Add(group, group);
                    node.ImageKey = "ic_folder";
                    node.SelectedImageKey = "ic_folder";
                    // The group header is stored under its lower-cased name. Each following line,
                    // taken as a computer name, is stored with that group as its value.
                    colGroups.Add(group.ToLower(), group);
                    toolStripOverview.Items.AddRange(new ToolStripItem[] {
                        new ToolStripSeparator()
                    });
                    toolStripOverview.Items.Add(group, null, toolStripOverview_Item_Click);

                }
                else if (currentgroup != "")
                {
                    colGroups.Add(line, currentgroup);
                }
            }
            // Closed, or the group rewrites meet a sharing violation on the still open file.
            sr.Close();
            toolStripOverview.Items[0].Enabled = false;
            node = treeViewComputers.Nodes.Add("Unassigned", "Unassigned");
            node.ImageKey = "ic_folder";
            node.SelectedImageKey = "ic_folder";
        }

        private void populateMoveToGroupToolstripDropDownItems()
        {
            moveToGroupToolStripMenuItem.DropDownItems.Clear();
            moveToGroupToolStripMenuItem1.DropDownItems.Clear();
            debugtextbox.Text += "\nFill DropDown!";
            // Values repeat once per computer in a group, so the ContainsKey check adds each group
            // name only once. Names containing "Unassigned" are left out here and added once at
            // the end.
            foreach (string strGroup in colGroups.Values)
            {
                if (!strGroup.Contains("Unassigned") && !moveToGroupToolStripMenuItem1.DropDownItems.ContainsKey(strGroup))
                {
                    ToolStripItem tempItem = moveToGroupToolStripMenuItem1.DropDownItems.Add(strGroup);
                    tempItem.Name = strGroup;
                    tempItem.Click += new EventHandler(tsi_Click);

                    ToolStripItem tempItem2 = moveToGroupToolStripMenuItem.DropDownItems.Add(strGroup);
                    tempItem2.Name = strGroup;
                    tempItem2.Click += new EventHandler(tsi_Click);

                }
            }
            // Both menus end with a separator and an "Unassigned" entry. This entry gets no Name
            // but uses the same tsi_Click handler.
            moveToGroupToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
            ToolStripItem tempItem1 = moveToGroupToolStripMenuItem.DropDownItems.Add("Unassigned");
            tempItem1.Click += new EventHandler(tsi_Click);
            moveToGroupToolStripMenuItem1.DropDownItems.Add(new ToolStripSeparator());
            tempItem1 = moveToGroupToolStripMenuItem1.DropDownItems.Add("Unassigned");
            tempItem1.Click += new EventHandler(tsi_Click);
        }


    }
}
