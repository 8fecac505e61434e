/*
 * Builds and diffs the snapshot tree, reads and rewrites the options file, handles keyboard
 * shortcuts, searches the asset files and removes assets for the main form. populateSnapshots adds
 * one root node per computer in colComputers and one child per '<folder>\<asset>.AT' snapshot
 * file, naming each child 'folder&asset'. treeViewSnapshots_AfterSelect splits that name to find
 * the file again, diffs it against the sibling before it and adds the rows through
 * populateSnapshot. Options live as '[section]' headers with 'key=value' lines; getOptionValue
 * reads them and saveOptions rewrites the whole file, which form_onClosing uses to persist window
 * and column state. searchNow runs on search_Thread and sends its control updates back through
 * Invoke or BeginInvoke; closing the progress window aborts that thread.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Net.NetworkInformation;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Principal;
using System.Threading;

namespace AssetTracker
{
    public partial class AssetTracker : Form
    {
        private void Snapshots_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// AddRootNode - Method to update treeviewsnapshots
        /// </summary>
        /// <param name="tv">TreeView (TreeViewSnapshots)</param>
        /// <param name="key">Name of node</param>
        /// <param name="imagekey">Icon for tree node</param>
        private void AddRootNode(TreeView tv, string key, string text, string imagekey)
        {
            // The key becomes the node's Name, which AddChildNode and Nodes.Find later use to look
            // the node up. ImageKey and SelectedImageKey are both set so the icon does not change
            // when the node is selected.
            TreeNode tn1 = tv.Nodes.Add(key, text);
            tn1.ImageKey = imagekey;
            tn1.SelectedImageKey = imagekey;
        }

        /// <summary>
        /// AddChildNode - Method to add node to treeviewsnapshots
        /// </summary>
        /// <param name="tv">TreeView (TreeViewSnapshots)</param>
        /// <param name="tnparent">Parent node name</param>
        /// <param name="key">Name of the new node</param>
        /// <param name="imagekey">Icon for the new node</param>
        private void AddChildNode(TreeView tv, string tnparent, string key, string text, string imagekey)
        {
            // The parent is looked up by Name among top-level nodes only, so tnparent must be a
            // key already passed to AddRootNode. populateSnapshots keeps this rule by adding
            // children only for computers in colComputers, and each of those got a root node
            // first.
            TreeNode tn1 = tv.Nodes[tnparent].Nodes.Add(key, text);
            tn1.ImageKey = imagekey;
            tn1.SelectedImageKey = imagekey;
        }

        /// <summary>
        /// Sorts every level of the tree alphabetically by node text. populateSnapshots calls it
        /// through Invoke once all nodes exist, and this order decides which sibling
        /// treeViewSnapshots_AfterSelect treats as the previous snapshot.
        /// </summary>
        private void sortSnapshots()
        {
            treeViewSnapshots.Sort();
        }

        /// <summary>
        /// Populate snaphost - Creates the tree nodes for the snapshots
        /// </summary>
        protected void populateSnapshots()
        {
            // Rebuilds the tree from scratch. It first adds the title root and one root per
            // computer in colComputers, then one child per snapshot file found in the subfolders
            // of the snapshot directory.
            treeViewSnapshots.BeginUpdate();
            treeViewSnapshots.Nodes.Clear();
            DirectoryInfo dirInfo = new DirectoryInfo(folderBrowserSnapshotDir.SelectedPath);

            MethodTreeViewTreeNode addRootNode = this.AddRootNode;
            this.Invoke(addRootNode, treeViewSnapshots, "mainComputer", " Snapshots", "title");
            int count = 0;
            // The node shows the label from htComputerLabels when one exists, else the computer
            // name. The key is always the computer name, so snapshot files named after the
            // computer can find their node.
            foreach (string computer in colComputers)
            {
                string label = "";
                if (htComputerLabels.ContainsKey(computer))
                {
                    label = (string)htComputerLabels[computer];
                }
                else
                {
                    label = computer;
                }
                this.Invoke(addRootNode, treeViewSnapshots, computer, label, "ic_snapshot");
            }
            // Ending and restarting the update here lets the computer roots paint before the
            // slower scan of the snapshot folders.
            treeViewSnapshots.EndUpdate();
            treeViewSnapshots.Update();
            treeViewSnapshots.BeginUpdate();

            string assetid = "";
            // Each subfolder holds one snapshot run, with one '<asset>.AT' file per computer
            // captured in it.
            foreach (DirectoryInfo dir in dirInfo.GetDirectories())
            {
                DirectoryInfo dirInfo2 = new DirectoryInfo(folderBrowserSnapshotDir.SelectedPath + "\\" + dir.Name);
                count++;
                // The total is read again on every pass, giving status text such as 'Loading
                // snapshots (3/12)'.
                statusBarText.Text = "Loading snapshots (" + count + "/" + dirInfo.GetDirectories().Length + ")";
                foreach (FileInfo snapshot in dirInfo2.GetFiles("*.AT"))
                {
                    // Strips the three-character '.AT' extension, so 'PC01.AT' gives the asset id
                    // 'PC01'.
                    assetid = snapshot.Name.Substring(0, snapshot.Name.Length - 3);
                    if (colComputers.Contains(assetid))
                    {
                        MethodTreeNodeTreeNode addChildNode = this.AddChildNode;
                        // The child's Name joins folder and asset, e.g. 'snap1&PC01', while its
                        // text is only the folder name. treeViewSnapshots_AfterSelect splits this
                        // Name on '&' to rebuild the file path.
                        this.Invoke(addChildNode, treeViewSnapshots, assetid, dirInfo2.Name + "&" + assetid, dir.Name, "ic_snapshot");
                    }
                    else
                    {
                        // A snapshot for a computer not in colComputers is deleted only when its
                        // asset file is also gone from the asset directory; otherwise it stays on
                        // disk without a node. This is how the snapshots of an asset removed by
                        // removeToolStripMenuItem_Click get cleared.
                        if (!File.Exists(folderBrowserAssetDir.SelectedPath + "\\" + snapshot.Name))
                        {
                            debugtextbox.Text += "\nDeleted snapshot: " + assetid + "(Asset no longer exists)";
                            try
                            {
                                snapshot.Delete();
                            }
                            catch (Exception ex)
                            {
                                debugtextbox.Text += "\nError while deleting snapshot " + snapshot.Name + " (" + ex.Message + ")";
                            }

                        }
                    }
                }
            }
            // Sorting runs after all children exist, so each computer's snapshots end up in
            // folder-name order.
            this.Invoke(new MethodSortSnapshots(sortSnapshots));
            treeViewSnapshots.EndUpdate();
            statusBarText.Text = "Snapshots loaded!";
            statusBarProgressBar1.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// treeViewSnapshots_AfterSelect - Event for treenode selection
        /// </summary>
        private void treeViewSnapshots_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only snapshot children carry a '&' in their Name. The title and computer roots split
            // into one part and are ignored.
            string selectedNode = treeViewSnapshots.SelectedNode.Name;
            string[] split = selectedNode.Split('&');
            if (split.Length > 1)
            {
                tabControlRight.SelectTab(4);
                listViewSnapShot.Clear();
                listViewSnapShot.Columns.Add(split[1] + " - " + split[0], 200);
                listViewSnapShot.Columns.Add("", 450);
                // split[0] is the snapshot folder and split[1] the asset id, so 'snap1&PC01' reads
                // '<snapshot dir>\snap1\PC01.AT'.
                string currentFile = folderBrowserSnapshotDir.SelectedPath + "\\" + split[0] + "\\" + split[1] + ".AT";
                StreamReader fileReader = new StreamReader(currentFile);
                // Each line is taken as a type after a run of '<' and ended by a run of '>',
                // followed by a value that ends before a later '<'. Lines that do not match give
                // an empty type and value.
                Regex regex = new Regex(@"<+(?<type>[^@]+)>+(?<value>.+)<+");
                // currHT maps each value to its type. Values are the keys because the diff is by
                // value, and when a value repeats only its first type is kept.
                Hashtable currHT = new Hashtable();
                string currentLine = "";
                while ((currentLine = fileReader.ReadLine()) != null)
                {
                    Match match = regex.Match(currentLine);
                    string currentKey = match.Groups["type"].Value;
                    string currentValue = match.Groups["value"].Value;
                    if (!currHT.Contains(currentValue))
                    {
                        currHT.Add(currentValue, currentKey);
                    }
                }
                fileReader.Close();

                Hashtable prevHT = new Hashtable();
                currentFile = folderBrowserAssetDir.SelectedPath + "\\" + split[1] + ".AT";

                // noEarlierSnapshot stays true only when the selected snapshot has no earlier sibling; it is
                // then compared with itself, and prevHT is cleared further down so every value
                // shows as added.
                bool noEarlierSnapshot = true;

                string prevNode = "";
                // The previous snapshot is the sibling just above in the sorted tree, which is the
                // folder whose name sorts just before this one for the same computer.
                if (treeViewSnapshots.SelectedNode.PrevNode != null)
                {
                    prevNode = treeViewSnapshots.SelectedNode.PrevNode.Name;
                    noEarlierSnapshot = false;
                }
                else
                {
                    prevNode = treeViewSnapshots.SelectedNode.Name;
                }

                split = prevNode.Split('&');

                currentFile = folderBrowserSnapshotDir.SelectedPath + "\\" + split[0] + "\\" + split[1] + ".AT";

                fileReader = new StreamReader(currentFile);

                while ((currentLine = fileReader.ReadLine()) != null)
                {
                    Match match = regex.Match(currentLine);
                    string currentKey = match.Groups["type"].Value;
                    string currentValue = match.Groups["value"].Value;
                    // Unlike currHT, this table leaves out the empty values that unmatched lines
                    // produce.
                    if (!prevHT.Contains(currentValue) &&
                        currentValue != "")
                    {
                        prevHT.Add(currentValue, currentKey);
                    }
                }
                fileReader.Close();

                string currentValue2 = "";
                bool foundChange = false;
                listViewSnapShot.BeginUpdate();

                // Values in the previous snapshot but not in the current one are listed with a '-'
                // prefix. For example, previous {A, B} and current {B, C} give '-' for A here and
                // '+' for C in the loop below.
                foreach (DictionaryEntry de in prevHT)
                {
                    currentValue2 = Convert.ToString(de.Key);

                    if (!currHT.ContainsKey(currentValue2))
                    {
                        populateSnapshot(Convert.ToString(prevHT[currentValue2]),
                            currentValue2, prevHT, "-");
                        foundChange = true;
                    }
                }

                if (noEarlierSnapshot)
                    prevHT.Clear();

                // Added values get a '+' prefix. The empty value that unmatched lines put into
                // currHT is skipped.
                foreach (DictionaryEntry de in currHT)
                {
                    currentValue2 = Convert.ToString(de.Key);
                    if (!prevHT.ContainsKey(currentValue2) &&
                        currentValue2 != "")
                    {
                        populateSnapshot(Convert.ToString(currHT[currentValue2]),
                            currentValue2, currHT, "+");
                        foundChange = true;
                    }
                }

                if (!foundChange)
                {
                    listViewSnapShot.Items.Add("nokey", "No changes to previous Snapshot",
                        "ic_exclamationmark");
                }

                listViewSnapShot.Sorting = SortOrder.Ascending;
                listViewSnapShot.Sort();
                listViewSnapShot.EndUpdate();
            }
        }

        /// <summary>
        /// Adds one diff row. Its text is the prefix plus the part of the type after its first dot,
        /// and the value goes in the second column. For example, type 'SYSTEM.OS' with '+' shows
        /// '+OS' and uses icon 'ic_SYSTEM.OS' if iconsList has it, else 'ic_SYSTEM'; a type without
        /// a dot is shown whole.
        /// </summary>
        private void populateSnapshot(string currentKey, string currentValue, Hashtable ht, string what)
        {
            string shortKey = "";
            string[] temp = currentKey.Split('.');
            if (temp.Length == 1)
            {
                shortKey = currentKey;
            }
            else
            {
                shortKey = temp[1];
            }
            if (iconsList.Images.ContainsKey("ic_" + currentKey))
            {
                // The item's Name is type plus value. The line after this block uses that Name to
                // find the row again and add the value column.
                listViewSnapShot.Items.Add(currentKey + currentValue,
                    what + shortKey,
                    "ic_" + currentKey);
            }
            else
            {
                listViewSnapShot.Items.Add(currentKey + currentValue,
                    what + shortKey,
                    "ic_" + temp[0]);
            }

            listViewSnapShot.Items[currentKey + currentValue].SubItems.Add(currentValue);
        }

        public void changeConfigFile(string category, string val)
        {
        }

        private void listViewSnapShot_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// optionsToolStripMenuItem_Click - Opens up Options Menu
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OptionsDialog opt = new OptionsDialog(this);
            opt.ShowDialog();
        }

        /// <summary>
        /// saveOptions - Saves options from OptionsDialog to config file
        /// </summary>
        /// <param name="category">Where to write</param>
        /// <param name="what">Option name</param>
        /// <param name="value">Option value</param>
        public void saveOptions(string category, string what, string value)
        {
            // Rewrites the whole config file. Every line is read into a buffer, the matching key
            // inside the target section is replaced in place, and the buffer is written back. When
            // what is '!!CLEAR!!', every key=value line in the section is dropped instead and only
            // its header is kept. Any exception is caught below and shown in a message box.
            try
            {
                StreamReader file = new StreamReader(file_config);
                string currentLine = "";
                string currentCategory = "";
                string tempCategory = "";
                // The buffer has 100 slots, which bounds how many lines the file can hold. A null
                // slot marks the end of the lines read.
                string[] readAllLines = new string[100];
                Regex categoryRe = new Regex(@"[[]+(?<category>.*)[]]+");
                int done = 0;
                int lineCount = 0;
                while ((currentLine = file.ReadLine()) != null)
                {
                    readAllLines[lineCount] = currentLine;
                    lineCount++;
                }
                file.Close();
                bool replaced = false;
                bool categoryFound = false;
                done = 0;
                // tempCategory carries the most recent '[section]' header down to the lines under
                // it, so each key=value line is judged by the section it sits in.
                for (; done <= readAllLines.Length - 1; done++)
                {
                    if (readAllLines[done] == null) break;
                    string[] keyAndValue = readAllLines[done].Split('=');
                    Match currentCategoryMatch = categoryRe.Match(readAllLines[done]);
                    currentCategory = currentCategoryMatch.Groups["category"].Value;
                    if (currentCategory != "")
                        tempCategory = currentCategory;
                    if (tempCategory == category)
                        categoryFound = true;
                    if (Regex.IsMatch(readAllLines[done], @".*=+.*") &&
                        tempCategory == category)
                    {
                        // Keys are compared exactly, case included, and the whole line is replaced
                        // with the new value.
                        if (keyAndValue[0] == what)
                        {
                            readAllLines[done] = what + "=" + value;
                            replaced = true;
                        }
                        if (what == "!!CLEAR!!")
                        {
                            readAllLines[done] = null;
                        }
                    }
                }

                // When the section is missing, its header is put in slot lineCount + 1, one
                // slot after the end, leaving a null gap that the writer skips. The write loop
                // then adds the option under the new header.
                if (!categoryFound)
                {
                    FileStream fs = new FileStream(file_config, System.IO.FileMode.Create);
                    StreamWriter sw1 = new StreamWriter(fs);
                    sw1.WriteLine("[" + category + "]");
                    sw1.Close();
                    fs.Close();
                    readAllLines[lineCount + 1] = "[" + category + "]";
                }

                // FileMode.Create truncates the file, so only the lines in the buffer survive.
                FileStream fs2 = new FileStream(file_config, System.IO.FileMode.Create);
                StreamWriter sw = new StreamWriter(fs2);

                done = 0;
                for (; done <= readAllLines.Length - 1; done++)
                {
                    if (readAllLines[done] != null)
                    {
                        sw.WriteLine(readAllLines[done]);
                        Match currentCategoryMatch = categoryRe.Match(readAllLines[done]);
                        currentCategory = currentCategoryMatch.Groups["category"].Value;
                        // When no existing key was replaced, the new option is written right after
                        // the section header. For example, a '[Common]' section holding 'A=1',
                        // saved with B=2, becomes '[Common]', 'B=2', 'A=1'.
                        if (!replaced && category == currentCategory && what != "!!CLEAR!!")
                        {
                            sw.WriteLine(what + "=" + value);
                        }
                    }
                }

                sw.Close();
                fs2.Close();
            }
            catch (Exception ee)
            {
                MessageBox.Show("Error while handling config-file!\n" + ee.Message, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// getOptionValue - Gets option from config file
        /// </summary>
        /// <param name="category">Where to read</param>
        /// <param name="what">Option name</param>
        /// <returns>Option value as string</returns>
        private string getOptionValue(string category, string what)
        {
            // Scans the file top to bottom, tracking the current '[section]' the same way
            // saveOptions does. It returns the value of the first line in that section whose key
            // matches exactly.
            StreamReader file = new StreamReader(file_config);
            string currentLine = "";
            string currentCategory = "";
            string tempCategory = "";
            Regex categoryRe = new Regex(@"[[]+(?<category>.*)[]]+");
            while ((currentLine = file.ReadLine()) != null)
            {
                string[] keyAndValue = currentLine.Split('=');
                Match currentCategoryMatch = categoryRe.Match(currentLine);
                currentCategory = currentCategoryMatch.Groups["category"].Value;
                if (currentCategory != "")
                    tempCategory = currentCategory;
                if (Regex.IsMatch(currentLine, @".*=+.*") &&
                    tempCategory == category &&
                    keyAndValue[0] == what)
                {
                    file.Close();
                    // Only the text between the first and second '=' is returned, so 'K=a=b' gives
                    // 'a'.
                    return keyAndValue[1];
                }
            }
            file.Close();
            // '0' is returned when either the section or the key is missing.
            return "0";
        }

        /// <summary>
        /// Shortcuts that are acted on set e.Handled so the focused control does not also handle
        /// the key. Ctrl+C and Ctrl+E leave it unset.
        /// </summary>
        private void shortcuts_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                switch (e.KeyCode)
                {
                    case Keys.E:
                        break;
                    case Keys.F:
                        // Left tab 2 and right tab 5 are the same search pair that
                        // ButtonSearch_Click selects. The existing query is selected so typing
                        // replaces it.
                        tabControlLeft.SelectedIndex = 2;
                        tabControlRight.SelectedIndex = 5;
                        textBoxSearch.SelectAll();
                        textBoxSearch.Focus();
                        e.Handled = true;
                        break;
                    case Keys.D:
                        tabControlLeft.SelectedIndex = 1;
                        e.Handled = true;
                        break;
                    case Keys.S:
                        tabControlLeft.SelectedIndex = 0;
                        e.Handled = true;
                        break;
                    case Keys.C:
                        // Each list is checked on its own, and only the one that has focus is
                        // copied.
                        if (listViewOverview.Focused)
                            copyToClipboard(listViewOverview);
                        if (detailedViewList.Focused)
                            copyToClipboard(detailedViewList);
                        if (listViewSummary.Focused)
                            copyToClipboard(listViewSummary);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.F2:
                        {
                            OptionsDialog opt = new OptionsDialog(this);
                            opt.ShowDialog();
                            e.Handled = true;
                        }
                        break;
                    case Keys.F5:
                        refreshNow();
                        e.Handled = true;
                        break;
                    case Keys.F6:
                        // Through the menu item, so F6 does nothing while ATSnapper has it disabled.
                        createSnapshotToolStripMenuItem.PerformClick();
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// compareFiles - Compares two asset files
        /// </summary>
        /// <param name="file1">Path to first file</param>
        /// <param name="file2">Path to second file</param>
        /// <returns>True if asset files are exactly the same</returns>
        private bool compareFiles(string file1, string file2)
        {
            // Missing either file counts as different. Otherwise the check runs one way and
            // ignores order and repeats. It returns true when every line of file2 also appears
            // somewhere in file1 or contains one of the ignoreThoseEntriesForSnaps strings. Lines
            // only in file1 do not count, so file1 {a, b, c} and file2 {b, a} compare equal, while
            // file2 {a, d} does not unless d holds an ignored entry.
            if (!File.Exists(file1))
                return false;
            if (!File.Exists(file2))
                return false;
            string currentLine = "";
            ArrayList file1Lines = new ArrayList();
            ArrayList file2Lines = new ArrayList();
            StreamReader sr = new StreamReader(file1);
            while ((currentLine = sr.ReadLine()) != null)
            {
                file1Lines.Add(currentLine);
            }
            sr.Close();
            sr = new StreamReader(file2);
            while ((currentLine = sr.ReadLine()) != null)
            {
                file2Lines.Add(currentLine);
            }
            sr.Close();
            foreach (string st in file2Lines)
            {
                if (!file1Lines.Contains(st))
                {
                    bool ignore = false;
                    foreach (string ign in ignoreThoseEntriesForSnaps)
                    {
                        if (st.Contains(ign))
                            ignore = true;
                    }
                    if (!ignore)
                        return false;
                }
            }
            return true;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// populateSearchType - Populates the search combo box
        /// </summary>
        private void populateSearchType()
        {
            // Fills the search type list with 'Anything' plus the distinct types found in the
            // asset files under pathToDatFiles.
            debugtextbox.Text += "\npopulateSearchType()";
            comboBoxSearchType.Items.Clear();
            comboBoxSearchType.Items.Add("Anything");
            DirectoryInfo dirInfo = new DirectoryInfo(pathToDatFiles);
            ArrayList typeAL = new ArrayList();
            Regex valueRE = new Regex(@"<+(?<type>[^@]+)>+(?<value>.+)<+");
            bool hasSoftware = false;
            // Files are read until one containing a SOFTWARE type has been seen, and the scan
            // stops after that file. Files that cannot be read are skipped.
            foreach (FileInfo currentFile in dirInfo.GetFiles("*.AT"))
            {
                try
                {
                    StreamReader fileReader = new StreamReader(pathToDatFiles + "\\" + currentFile.Name);
                    string currentLine = "";
                    while ((currentLine = fileReader.ReadLine()) != null)
                    {
                        Match match = valueRE.Match(currentLine);
                        string currentKey = match.Groups["type"].Value;
                        if (currentKey == "SOFTWARE")
                            hasSoftware = true;
                        if (!typeAL.Contains(currentKey))
                        {
                            typeAL.Add(currentKey);
                        }
                    }
                    fileReader.Close();
                    if (hasSoftware)
                        break;
                }
                catch { 
                }
            }
            foreach (string str in typeAL)
            {
                // Empty types, which come from unmatched lines, and types containing 'SERVICES' or
                // 'Share' are left out of the list.
                if (str != "" && !str.Contains("SERVICES") && !str.Contains("Share"))
                    comboBoxSearchType.Items.Add(str);
            }
            comboBoxSearchType.Sorted = true;
            comboBoxSearchType.SelectedIndex = 0;
            debugtextbox.Text += "\npopulateSearchType()_END";
        }

        public void showProgressBar()
        {
            // A form shown with Show is disposed once closed, so a new progress window is made
            // whenever the last one was closed.
            if (pb.IsDisposed)
            {
                pb = new Progressbar();
            }
            pb.Show();
        }

        /// <summary>
        /// buttonSearch2_Click - Event for search button
        /// </summary>
        public void buttonSearch2_Click(object sender, EventArgs e)
        {
            // Right tab 5 shows the results. The search runs on search_Thread so the form keeps
            // handling events, and pb_FormClosed can abort the search through that field.
            tabControlRight.SelectedIndex = 5;
            listViewSearchResults.Items.Clear();
            showProgressBar();
            search_Thread = new Thread(new ThreadStart(searchNow));
            search_Thread.Start();
        }

        /// <summary>
        /// searchNow - Searches the assets
        /// </summary>
        public void searchNow()
        {
            string toFind = "";
            string searchType = "";
            // The controls are read and changed on the form's thread, which owns them.
            Invoke((MethodInvoker)delegate {
                // lastInput records which box was typed into last: 1 for textBoxSearch, 2 for
                // textBoxSearchTitle, set by their KeyPress handlers. Both query and values are
                // upper-cased, so matching ignores case, and an empty query matches every line.
                if (lastInput == 1)
                {
                    toFind = textBoxSearch.Text.ToUpper();
                }
                if (lastInput == 2)
                {
                    toFind = textBoxSearchTitle.Text.ToUpper();
                }
                searchType = comboBoxSearchType.Text;
            });
            // Closing the progress window while the search runs triggers pb_FormClosed, which
            // aborts this thread.
            pb.FormClosed += pb_FormClosed;
            DirectoryInfo dirInfo = new DirectoryInfo(pathToDatFiles);
            Regex valueRE = new Regex(@"<+(?<type>[^@]+)>+(?<value>.+)<+");
            int count = 0;
            Invoke((MethodInvoker)delegate {
                // The progress maximum is the number of .AT files, with one step per file.
                pb.progressBar1.Maximum = dirInfo.GetFiles("*.AT").Length;
                pb.progressBar1.Step = 1;
                pb.Text = "Searching...";
                pb.description.Text = "Crawling...";
                listViewSearchResults.BeginUpdate();
            });
            int shownCount = 0;
            // breakSearch is checked once per file, before that file is read.
            foreach (FileInfo currentFile in dirInfo.GetFiles("*.AT"))
            {
                if (breakSearch)
                {
                    pb.FormClosed -= pb_FormClosed;
                    break;
                }
                // BeginInvoke posts the step without waiting, so the worker does not block on the
                // form's thread.
                BeginInvoke((MethodInvoker)delegate { pb.progressBar1.PerformStep(); });
                try
                {
                    StreamReader fileReader = new StreamReader(pathToDatFiles + "\\" + currentFile.Name);
                    string[] splited = currentFile.Name.Split(new char[] { '.' });
                    // The asset id is the file name up to its first dot.
                    string assetID = splited[0];
                    string currentLine = "";
                    // The file's hits are gathered here and reach the list on the form's thread.
                    ArrayList hits = new ArrayList();
                    while ((currentLine = fileReader.ReadLine()) != null)
                    {
                        Match match = valueRE.Match(currentLine);
                        string currentKey = match.Groups["type"].Value;
                        string currentValue = match.Groups["value"].Value;

                        if (currentValue.ToUpper().Contains(toFind))
                        {
                            // A type matches when it contains the chosen search type as a
                            // substring. 'Anything' turns the filter off.
                            if (currentKey.Contains(searchType) ||
                                searchType == "Anything")
                            {
                                ListViewItem lvi = new ListViewItem(assetID);
                                hits.Add(lvi);
                                lvi.SubItems.Add(currentKey);
                                lvi.SubItems.Add(currentValue);
                                count++;
                            }
                        }
                        // The progress text is refreshed only when count has grown, not on every
                        // line.
                        if (shownCount != count)
                        {
                            BeginInvoke((MethodInvoker)delegate { pb.description.Text = count + " items found"; pb.description.Update(); });
                            shownCount = count;
                        }
                    }
                    fileReader.Close();
                    // Hits are added to the list once per file.
                    Invoke((MethodInvoker)delegate { listViewSearchResults.Items.AddRange((ListViewItem[])hits.ToArray(typeof(ListViewItem))); });
                }
                catch (Exception ee)
                {
                    // A file that fails is logged, and the search goes on with the next file.
                    Invoke((MethodInvoker)delegate { debugtextbox.Text += "Error: " + ee.Message; });
                }
            }
            // The handler is detached before pb.Close, so this normal close does not run
            // pb_FormClosed and abort the thread. EndUpdate balances the BeginUpdate from the
            // start of the search.
            Invoke((MethodInvoker)delegate {
                listViewSearchResults.EndUpdate();
                pb.FormClosed -= pb_FormClosed;
                pb.Close();
                debugtextbox.Text += "\n" + count + " items found";
                if (count == 0)
                    listViewSearchResults.Items.Add("No results.");
                statusBarText.Text = "Search done";
            });
        }
        /// <summary>
        /// Runs when the progress window is closed. If the search is still going, EndUpdate
        /// balances the list's BeginUpdate that searchNow would otherwise have ended, then the
        /// thread is aborted and the field cleared.
        /// </summary>
        private void pb_FormClosed(object sender, EventArgs e)
        {
            if (search_Thread.IsAlive)
            {
                listViewSearchResults.EndUpdate();
                search_Thread.Abort();
                search_Thread = null;
            }
        }

        private void pb_Disposed(object sender, EventArgs e)
        {
            pb.CreateGraphics();
            pb.CreateControl();
        }


        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabControlLeft.SelectedIndex = 2;
        }        


        private void textBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key typed here marks this box as the query source for searchNow. Enter, char
            // 13, starts the search through the button.
            lastInput = 1;
            if (e.KeyChar == (char)13)
            {
                buttonSearch2.PerformClick();
            }
        }

        private void textBoxSearchTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks the title box as the query source. Enter switches to the search tab and calls
            // the search handler directly.
            lastInput = 2;
            if (e.KeyChar == (char)13)
            {
                tabControlLeft.SelectedIndex = 2;
                buttonSearch2_Click(null, null);
            }
        }
        private void textBoxSearchTitle_MouseClick(object sender, MouseEventArgs e)
        {
            // 'Search' is treated as placeholder text: it is cleared on the first click, and the
            // normal text color is restored.
            if (textBoxSearchTitle.Text == "Search")
            {
                textBoxSearchTitle.ForeColor = SystemColors.WindowText;
                textBoxSearchTitle.Text = "";
            }
        }

        private void listViewSearchResults_MouseDoubleClick(object sender, EventArgs e)
        {
            tabControlLeft.SelectedIndex = 0;
            string[] split = new string[2];
            // The second column holds the type, e.g. 'SYSTEM.OS', and its part before the first
            // dot names the child node to select under the computer. A row without it, such as 'No
            // results.', falls back to 'System'. Splitting with an empty separator list splits on
            // white space, which gives the one-item array {'System'}.
            if (listViewSearchResults.SelectedItems[0].SubItems.Count > 1)
            {
                split = listViewSearchResults.SelectedItems[0].SubItems[1].Text.Split(new char[] { '.' });
            }
            else
            {
                split = "System".Split(new char[] { });
            }
            // The row's text is the asset id, looked up as a node Name anywhere in the computer
            // tree.
            TreeNode[] tn = treeViewComputers.Nodes.Find(listViewSearchResults.SelectedItems[0].Text, true);
            if (tn.Length == 0)
            {
                MessageBox.Show("Computer not found.\nMaybe it's filtered out?", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            treeViewComputers.SelectedNode = tn[0].Nodes[split[0]];
            treeViewComputers.SelectedNode.Expand();
        }
        /// <summary>
        /// removeToolStripMenuItem_Click - Removes asset and snapshots
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The first root node is never removed.
            if (treeViewComputers.SelectedNode == treeViewComputers.Nodes[0])
                return;
            string nodeName = treeViewComputers.SelectedNode.Name;
            DialogResult deletion = DialogResult.None;
            bool group = false;
            // Nodes with the 'ic_folder' icon are groups; any other node is handled as an asset.
            if (treeViewComputers.SelectedNode.ImageKey == "ic_folder")
            {
                group = true;
                deletion = MessageBox.Show(
                        "This will remove the group and put all assets to the Unassigned.\n" +
                            "Are you sure?",
                        "Delete " + nodeName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (deletion == DialogResult.Yes)
                {
                    // One slot for each line of the groups file.
                    string[] readAllLines = new string[File.ReadAllLines(file_groups).Length];
                    string currentLine = "";
                    StreamReader file = new StreamReader(file_groups);
                    int lineCount = 0;
                    while ((currentLine = file.ReadLine()) != null)
                    {
                        readAllLines[lineCount] = currentLine;
                        lineCount++;
                    }
                    file.Close();
                    Regex categoryRe = new Regex(@"[[]+(?<group>.*)[]]+");
                    StreamWriter sw1 = new StreamWriter(file_groups);
                    string currCat = "";
                    // The groups file is rewritten keeping only '[group]' headers and lines that
                    // name a computer in colComputers. The removed group's header and every line
                    // under it are dropped, and so are any other lines. doGetComputerList then
                    // rebuilds the tree from the new file.
                    for (int i = 0; i <= readAllLines.Length - 1; i++)
                    {
                        if (readAllLines[i] != null)
                        {
                            Match currentCategoryMatch = categoryRe.Match(readAllLines[i]);
                            if (colComputers.Contains(readAllLines[i]) || currentCategoryMatch.Success)
                            {
                                if (currentCategoryMatch.Success)
                                {
                                    currCat = currentCategoryMatch.Groups["group"].Value;
                                }
                                if (currCat != nodeName)
                                {
                                    sw1.WriteLine(readAllLines[i]);
                                }
                            }
                        }
                    }
                    sw1.Close();
                    doGetComputerList();
                }
            }
            // A group removal ends here whether or not it was confirmed, so the asset prompt below
            // is never shown for a group.
            if (group)
                return;
            deletion = MessageBox.Show(
                        "This will delete the snapshots and notes as well.\n" +
                            "Are you sure?",
                        "Delete " + nodeName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (deletion == DialogResult.Yes)
            {
                // Removes the asset's .AT file, plus its copy under pathToDatFiles in cached mode,
                // then its nodes and its overview row. Its snapshot files stay on disk until
                // populateSnapshots next runs and deletes them because the asset file is gone.
                if (File.Exists(folderBrowserAssetDir.SelectedPath + "\\" + nodeName + ".AT"))
                {
                    File.Delete(folderBrowserAssetDir.SelectedPath + "\\" + nodeName + ".AT");
                    if (cachedMode)
                    {
                        File.Delete(pathToDatFiles + "\\" + nodeName + ".AT");
                    }
                    TreeNode[] tn = treeViewComputers.Nodes.Find(nodeName, true);
                    TreeNode[] tn1 = treeViewSnapshots.Nodes.Find(nodeName, true);
                    ListViewItem[] lvi1 = listViewOverview.Items.Find(nodeName, false);
                    foreach (TreeNode tnn in tn)
                    {
                        // The nodes sit under the groups; Mono's Nodes.Remove only takes top-level ones.
                        tnn.Remove();
                        debugtextbox.Text += "\nRemoved from treeview: " + tnn.Text;
                    }
                    foreach (TreeNode tnn1 in tn1)
                    {
                        treeViewSnapshots.Nodes.Remove(tnn1);
                        debugtextbox.Text += "\nRemoved from snapshot: " + tnn1.Text;
                    }
                    if (lvi1.Length > 0)
                    {
                        listViewOverview.Items.Remove(lvi1[0]);
                        debugtextbox.Text += "\nRemoved from overview: " + lvi1[0].Text;
                    }
                    // Dropping the name from colComputers is what lets populateSnapshots treat the
                    // asset's snapshots as orphaned.
                    colComputers.Remove(nodeName);
                }
                // The note file is removed even when the .AT file was already missing.
                if (File.Exists(folderBrowserAssetDir.SelectedPath + "\\" + nodeName + ".note"))
                {
                    File.Delete(folderBrowserAssetDir.SelectedPath + "\\" + nodeName + ".note");
                }
            }
        }
        /// <summary>
        /// form_onClosing - Event handler for form exit
        /// </summary>
        private void form_onClosing(Object sender, FormClosingEventArgs e)
        {
            // Saves window state, column order and expanded groups to the config file, then stops
            // the background threads that are still referenced.
            saveOptions("Common", "WINDOWSTATE", WindowState.ToString());
            // The Overview section is emptied first, so columns dropped since the last save do not
            // linger.
            saveOptions("Overview", "!!CLEAR!!", "");
            // saveOptions puts each new key right after the section header, so writing from the
            // last order entry down to entry 1 leaves the file in order. For example, entries 1,
            // 2, 3 are written 3, 2, 1 and end up in the file as 1, 2, 3. Entry 0 is not saved.
            for (int i = arrOverviewOrder.Count - 1; i > 0; i--)
            {
                ColumnHeader col = listViewOverview.Columns[(int)arrOverviewOrder[i]];
                if (col.Name != "")
                {
                    saveOptions("Overview", col.Name, col.Text);
                }
            }
            string expandedGroups = "";
            // Only top-level folder nodes are checked. Each name is put in front of the string, so
            // groups A then B expanded give 'B,A,'.
            for (int i = 0; i < treeViewComputers.Nodes.Count; i++)
            {
                TreeNode temp = treeViewComputers.Nodes[i];
                if (temp.ImageKey == "ic_folder" && temp.IsExpanded)
                {
                    expandedGroups = temp.Text + "," + expandedGroups;
                }
            }
            saveOptions("Common", "EXPANDEDGROUPS", expandedGroups);
            // Each background thread that is still referenced is aborted and its field cleared
            // before the form closes.
            if (license_Thread != null)
            {
                license_Thread.Abort();
                license_Thread = null;
            }
            if (snapshot_Thread != null)
            {
                snapshot_Thread.Abort();
                snapshot_Thread = null;
            }
            if (th_setowner != null)
            {
                th_setowner.Abort();
                th_setowner = null;
            }
            if(allList_Thread != null)
            {
                allList_Thread.Abort();
                allList_Thread = null;
            }
            if (autoupdate_Thread != null)
            {
                autoupdate_Thread.Abort();
                autoupdate_Thread = null;
            }
            if (summary_Thread != null)
            {
                summary_Thread.Abort();
                summary_Thread = null;
            }
        }

        /// <summary>
        /// itemExit_Click - Exits the program
        /// </summary>
        private void itemExit_Click(object sender, EventArgs e)
        {
            this.Dispose(true);
            Application.Exit();
        }

        /// <summary>
        /// itemOpen_Click - Shows the program
        /// </summary>
        private void itemOpen_Click(object sender, EventArgs e)
        {
            this.Show();
        }

        /// <summary>
        /// itemHide_Click - Hides the program
        /// </summary>
        private void itemHide_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// ButtonSearch_Click - Opens "Search menu"
        /// </summary>
        private void ButtonSearch_Click(object sender, EventArgs e)
        {
            tabControlLeft.SelectedIndex = 2;
            tabControlRight.SelectedIndex = 5;
            updateSplitterIcon();
            textBoxSearch.Focus();
        }

        /// <summary>
        /// ButtonRefresh_Click - Refreshes Assets Tab
        /// </summary>
        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            refreshNow();
        }

        /// <summary>
        /// ButtonSnapshot_Click - Creates new snapshot
        /// </summary>
        private void ButtonSnapshot_Click(object sender, EventArgs e)
        {
            // Calls the menu handler directly, so unlike F6 this runs even while the menu item is
            // disabled.
            createSnapshotToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Copies the selected rows as text. Each column's text is followed by a space, and rows
        /// are joined by CRLF with none after the last, e.g. 'PC01 Windows \r\nPC02 Linux '.
        /// Nothing is put on the clipboard when no row is selected.
        /// </summary>
        private void copyToClipboard(ListView lv)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string toBeCopied = "";
                if (lv.SelectedItems.Count != 0)
                {
                    for (int i = 0; i < lv.SelectedItems.Count; i++)
                    {
                        for (int p = 0; p < lv.SelectedItems[i].SubItems.Count; p++)
                        {
                            toBeCopied = toBeCopied + lv.SelectedItems[i].SubItems[p].Text + " ";
                        }
                        if ((i + 1) != lv.SelectedItems.Count)
                        {
                            toBeCopied += "\r\n";
                        }
                    }
                    statusBarText.Text = lv.SelectedItems.Count.ToString() + " items copied";
                }
                // Clipboard.SetText rejects an empty string, so it is only called when there is
                // text.
                if (toBeCopied != "")
                {
                    Clipboard.SetText(toBeCopied);
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ee)
            {
                debugtextbox.Text += "\nError in copyToClipboard: " + ee.Message;
            }
        }
        private void overviewViewList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The overview shows labels. When the text is a label in htComputerLabels, the first
            // computer name mapped to that label is used to find the tree node.
            string pc = listViewOverview.SelectedItems[0].Text;
            if (htComputerLabels.ContainsValue(pc))
            {
                foreach (DictionaryEntry tmpDe in htComputerLabels)
                {
                    if ((string)(tmpDe.Value) == pc)
                    {
                        pc = (string)tmpDe.Key;
                        break;
                    }
                }
            }
            TreeNode[] tn = treeViewComputers.Nodes.Find(pc, true);
            // A machine that is not in the tree (tn is then empty) is not selected.
            if (tn.Length == 0)
                return;
            // Selects and expands the computer's SYSTEM child.
            treeViewComputers.SelectedNode = tn[0].Nodes["SYSTEM"];
            treeViewComputers.SelectedNode.Expand();
        }

        private void overviewViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true)
            {
                if (e.KeyCode == Keys.C)
                {
                    copyToClipboard(listViewOverview);
                }
                // Ctrl+A selects every overview row one at a time.
                if (e.KeyCode == Keys.A)
                {
                    for (int i = 0; i < listViewOverview.Items.Count; i++)
                    {
                        listViewOverview.Items[i].Selected = true;
                    }
                }
            }
        }

        private void copyToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            copyToClipboard(listViewOverview);
        }
    }
}
