/*
 * Builds the form's views of the per-computer .AT data files and keeps their on-disk copies
 * current. cacheData copies the shared folder's files into a temp cache and points pathToDatFiles
 * at it, and cleanUpDataFiles deletes aged files from both places. getComputerList fills
 * colComputers and the computer tree, which doComputerIcons and sortComputers then restyle and
 * reorder. updateTable, getOverviewList and updateSummaryNow each reread files with the same tag
 * regex to fill the detail, overview and summary lists. They share colComputers, colGroups,
 * htComputerLabels and htCompleteData, so they show only computers that getComputerList has placed
 * in colComputers.
 */
using System;
using System.Threading;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace AssetTracker
{
    public partial class AssetTracker : System.Windows.Forms.Form
    {
        #region update summary now
        /// <summary>
        /// Rebuilds the summary list from every computer in colComputers. It holds counts of
        /// outdated, today-updated and error files, a count per known operating system plus
        /// "Other", and one row per OS line found, grouped under that OS.
        /// </summary>
        private void updateSummaryNow()
        {
            statusBarText.Text = "Getting Summary...";
            // BeginUpdate suspends redraw until EndUpdate at the end of the method, so the many
            // rows added below appear at once.
            listViewSummary.BeginUpdate();
            listViewSummary.Items.Clear();

            // old and current never count the same file: the else-if only runs for files that are
            // not stale. A file written between one and warningDays days ago counts in neither.
            int old = 0;
            int current = 0;
            int errors = 0;
            ListViewItem item = new ListViewItem();

            listViewSummary.Groups.Add(new ListViewGroup("Summary", "Summary"));
            listViewSummary.Groups.Add(new ListViewGroup("Operating systems", "Operating systems"));
            Hashtable htOperatingSystems = new Hashtable();
            string line = "";
            // Each line of file_osversions becomes a known OS: a zero counter, a group for
            // computers running it, and a row named after it to hold its count later. A repeated
            // line, or a line reading "Other", makes Hashtable.Add throw, and nothing here catches
            // it.
            System.IO.StreamReader srOsVersions = new StreamReader(file_osversions);
            while ((line = srOsVersions.ReadLine()) != null)
            {
                htOperatingSystems.Add(line, 0);
                listViewSummary.Groups.Add(new ListViewGroup(line, line));
                item = listViewSummary.Items.Add(line, line);
                item.Name = line;
                item.Group = listViewSummary.Groups["Operating systems"];
            }
            srOsVersions.Close();
            htOperatingSystems.Add("Other", 0);
            listViewSummary.Groups.Add(new ListViewGroup("Other", "Other"));
            DirectoryInfo di = new DirectoryInfo(pathToDatFiles);
            // A line of the form <OS>Win< gives type "OS" and value "Win". A line that does not
            // match leaves both groups empty, so it fails every type test below.
            Regex rxAssetTrackerData = new Regex(@"<+(?<type>[^@]+)>+(?<value>.*)<+");

            foreach (string computer in colComputers)
            {
                // The data file is named after the computer, so computer PC01 is read from
                // pathToDatFiles\PC01.AT. A missing or unreadable file throws here or on opening,
                // and the catch below only logs it, so the remaining computers are still counted.
                FileInfo fi = new FileInfo(di + @"\" + computer + ".AT");
                try
                {
                    StreamReader sr = new StreamReader(pathToDatFiles + @"\" + fi.Name);

                    if (colComputers.Contains(computer))
                    {
                        // check if out of date
                        if (fi.LastWriteTime < System.DateTime.Now.AddDays(0-warningDays) && warningDays > 0)
                        {
                            old++;
                        }
                        else if (fi.LastWriteTime.ToString("yyyy.MM.dd") == System.DateTime.Now.ToString("yyyy.MM.dd"))
                        {
                            current++;
                        }
                        // check if Laptop
                        string systemType = "";
                        // systemType only holds a SYSTEM.Type value read on an earlier line. An OS
                        // line that comes before it gets the desktop icon.
                        while ((line = sr.ReadLine()) != null)
                        {
                            Match m = rxAssetTrackerData.Match(line);
                            string type = m.Groups["type"].Value;
                            string value = m.Groups["value"].Value;
                            if (type == "SYSTEM.Type")
                            {
                                systemType = value;
                            }

                            if (type == "SYSTEM.Error")
                            {
                                // Counts SYSTEM.Error lines, not computers, so a file with two
                                // error lines adds two.
                                errors++;
                            }
                            // gather count of operating systems in use
                            if (type == "OS")
                            {
                                // An OS value not listed in file_osversions is counted as "Other".
                                // value is then switched to "Other" so the row goes into the Other
                                // group added above.
                                if (htOperatingSystems.ContainsKey(value))
                                {
                                    htOperatingSystems[value] = (int)htOperatingSystems[value] + 1;
                                }
                                else
                                {
                                    htOperatingSystems["Other"] = (int)htOperatingSystems["Other"] + 1;
                                    value = "Other";
                                }
                                string label = "";
                                if (htComputerLabels.ContainsKey(computer))
                                {
                                    label = (string)htComputerLabels[computer];
                                    debugtextbox.Text += "\nFound: " + computer;
                                }
                                else
                                {
                                    label = computer;
                                }
                                // One row is added per OS line, so a file with several OS lines
                                // lists the computer several times. The row's Name is the computer
                                // name even when a label is shown as its text.
                                item = listViewSummary.Items.Add(label);
                                item.Name = computer;
                                item.SubItems.Add("");
                                item.Group = listViewSummary.Groups[value];
                                if (systemType == "Notebook" || systemType == "Laptop")
                                {
                                    item.ImageKey = "ic_laptop";
                                }
                                else
                                {
                                    item.ImageKey = "ic_computer";
                                }
                            }
                        }
                        sr.Close();
                    }
                }
                catch (Exception ex)
                {
                    debugtextbox.Text += "\nThere was an error processing summary: " + ex.Message;
                }
            }

            item = listViewSummary.Items.Add("Total computers: ");
            item.SubItems.Add(colComputers.Count.ToString());
            item.Group = listViewSummary.Groups["Summary"];
            item = listViewSummary.Items.Add("Updated today: ");
            item.SubItems.Add(current.ToString());
            item.Group = listViewSummary.Groups["Summary"];
            item = listViewSummary.Items.Add("Out of date: ");
            item.SubItems.Add(old.ToString());
            item.Group = listViewSummary.Groups["Summary"];
            item = listViewSummary.Items.Add("With errors: ");
            item.SubItems.Add( errors.ToString());
            item.Group = listViewSummary.Groups["Summary"];


            // Looks up each OS counter by row Name and appends the count as a second column to the
            // row created when file_osversions was read.
            foreach (DictionaryEntry de in htOperatingSystems)
            {
                if (listViewSummary.Items.Find(de.Key.ToString(), true).Length > 0)
                {
                    listViewSummary.Items[de.Key.ToString()].SubItems.Add(de.Value.ToString());
                }
            }
            // The "Other" total gets its own row. The rows added above set only their text and
            // have no Name, so the lookup loop finds no row for "Other".
            item = listViewSummary.Items.Add("Other");
            item.SubItems.Add(htOperatingSystems["Other"].ToString());
            item.Group = listViewSummary.Groups["Operating systems"]; 

            statusBarText.Text = "Summary loaded!";
            listViewSummary.EndUpdate();
            // Only the bar's style is set back to Blocks here.
            statusBarProgressBar1.Style = ProgressBarStyle.Blocks;
        }
        #endregion
        #region TreeViewComputers events
        /// <summary>
        /// Decides whether an inline rename may proceed. An edit started through the menu always
        /// passes. An edit started by clicking passes only if the node under the mouse is already
        /// the selected node.
        /// </summary>
        private void treeViewComputers_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
        {
            // MousePosition is in screen coordinates. Subtracting the form position, the menu and
            // toolbar heights, the tree position and the fixed 2 and 52 offsets gives an
            // approximate point inside the tree for GetNodeAt.
            Point relativeClickPoint = System.Windows.Forms.Control.MousePosition;
            int x = (relativeClickPoint.X - 2) - Location.X;//cause windowborder width?!?
            int y = (relativeClickPoint.Y - this.mainMenu.Height - this.mainToolStrip.Height) - this.treeViewComputers.Location.Y - 52 - Location.Y;//cause windowborder height?!?
            if (computerEditedByMenu)
            {
                // The menu flag is cleared on every path, so it allows exactly one edit.
                computerEditedByMenu = false;
                return;
            }
            if (treeViewComputers.SelectedNode != treeViewComputers.GetNodeAt(x, y))
            {
                e.CancelEdit = true;
            }
            computerEditedByMenu = false;
            return;
        }
        /// <summary>
        /// Selects the node under the mouse before any other handler runs, then sets whether its
        /// label can be edited and whether "move to group" applies.
        /// </summary>
        private void treeViewComputers_Mousedown(object sender, MouseEventArgs e)
        {
            treeViewComputers.SelectedNode = treeViewComputers.GetNodeAt(e.X, e.Y);
            if (treeViewComputers.SelectedNode != null)
            {
                string nodeName = treeViewComputers.SelectedNode.Name;
                debugtextbox.Text += "\nNodeName: " + nodeName;
                // colGroups maps computer names to group names, so a name found among its values
                // is a group node.
                if (colGroups.ContainsValue(nodeName))
                {
                    // "All", "Unassigned" and the title node at index 0 are fixed and cannot be
                    // renamed. In that case LabelEdit keeps whatever value it had before.
                    if (nodeName != "All" && nodeName != "Unassigned" && treeViewComputers.SelectedNode != (treeViewComputers.Nodes[0]))//only for moveable computer labels not groups
                    {
                        treeViewComputers.LabelEdit = true;
                    }
                    moveToGroupToolStripMenuItem1.Visible = false;
                }
                else if (colComputers.Contains(nodeName))
                {
                    treeViewComputers.LabelEdit = true;
                    moveToGroupToolStripMenuItem1.Visible = true;
                }
                else
                {
                    // Category nodes and anything else that is neither a group nor a known
                    // computer cannot be renamed or moved.
                    treeViewComputers.LabelEdit = false;
                    moveToGroupToolStripMenuItem1.Visible = false;
                }
            }
        }
        #endregion
        #region update detailed view table
        /// <summary>
        /// Fills the detail list with the lines of data file strCurFile whose section, the part of
        /// the type before the first dot, equals strCurSelection. A summary thread still running is
        /// aborted first.
        /// </summary>
        private void updateTable(string strCurFile, string strCurSelection)
        {
            if (summary_Thread != null)
            {
                summary_Thread.Abort();
                summary_Thread = null;
                statusBarText.Text = "Summary aborted.";
            }
            string filename = pathToDatFiles + @"\" + strCurFile;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename);
                string line;
                Regex rxAssetTrackerData = new Regex(@"<+(?<type>[^@]+)>+(?<value>.*)<+");
                detailedViewList.Items.Clear();
                int counter = 0;
                int firstpass = 0;
                Hashtable htMS = new Hashtable();
                while ((line = sr.ReadLine()) != null)
                {
                    Match m = rxAssetTrackerData.Match(line);
                    string type = m.Groups["type"].Value;
                    string value = m.Groups["value"].Value;
                    // Example: type "OS.Productkey" gives section "OS" and field "Productkey".
                    // Only the first two parts are used, so "A.B.C" is shown as "B".
                    string[] typeParts = type.Split('.');
                    // Lines whose section is a target of htSoftwareMapping have their values
                    // saved, decoded where possible, so SOFTWARE rows can show them. The first
                    // non-empty line of a section is kept.
                    if (htSoftwareMapping.ContainsValue(typeParts[0]) && value != "" && !htMS.ContainsKey(typeParts[0]))
                    {
                        try
                        {
                            // htMS holds the value for each mapped section, keyed by section.
                            // InternalConverters.DecodeMSKey is tried first; if it throws, the raw
                            // value is stored.
                            htMS.Add(typeParts[0],InternalConverters.DecodeMSKey(value));
                        }
                        catch
                        {
                            htMS.Add(typeParts[0], value);
                        }
                    }
                    if (strCurSelection == typeParts[0])
                    {
                        bool wasCompleted = false;
                        counter++;
                        int indent = 0;
                        string text = "";
                        // A type without a dot is shown as an unindented heading row, with its
                        // value as the text and an empty second column. Dotted types become
                        // indented field rows.
                        if (typeParts.Length == 1)
                        {
                            text = value;
                            value = "";
                            indent = 0;
                        }
                        else
                        {
                            text = typeParts[1];
                            indent = 1;
                        }
                        // special formatting
                        if (text == "Productkey")
                        {
                            // If DecodeMSKey throws, the stored product key is shown as it is.
                            try
                            {
                                value = InternalConverters.DecodeMSKey(value);
                            }
                            catch
                            {}
                        }
                        if (text == "Language")
                        {
                            value = InternalConverters.languageCode2Name(value);
                        }
                        // text formatting
                        if (typeParts[0] == ("SOFTWARE") && firstpass == 0)
                        {
                            detailedViewList.Clear();
                            detailedViewList.Columns.Add("Software", 320);
                            detailedViewList.Columns.Add("License/Key", 300);
                            firstpass = 1;
                        }
                        if (typeParts[0] != ("SOFTWARE") && firstpass == 0)
                        {
                            detailedViewList.Clear();
                            detailedViewList.Columns.Add("Type", 320);
                            detailedViewList.Columns.Add("Value", 300);
                            firstpass = 1;
                        }

                        if (typeParts[0] == "SOFTWARE")
                        {
                            if (htSoftwareMapping.ContainsKey(text))
                            {
                                debugtextbox.Text += "\n Contains!" + text;
                                // The software name is looked up in htSoftwareMapping to find a
                                // section, then that section's saved value. Only sections read
                                // before this line are in htMS; for any other section the lookup
                                // gives null.
                                value = (string)htMS[htSoftwareMapping[text]];
                            }
                            else
                            {
                                value = "";
                            }
                        }
                        // The selected node is a category node whose parent is named after the
                        // computer, so keys look like "PC01.OS.Productkey". An entry in
                        // htCompleteData replaces the value of a field row or the text of a
                        // heading row.
                        if (htCompleteData.ContainsKey(treeViewComputers.SelectedNode.Parent.Name + "." + type))
                        {
                            wasCompleted = true;
                            if (typeParts.Length > 1)
                            {
                                value = htCompleteData[treeViewComputers.SelectedNode.Parent.Name + "." + type].ToString();
                            }
                            else
                            {
                                text = htCompleteData[treeViewComputers.SelectedNode.Parent.Name + "." + type].ToString();
                            }
                        }
                        ListViewItem lviT = new ListViewItem();
                        // The icon key is tried from the full type, then the shown text, then the
                        // section. The item key is type plus a running counter, for example
                        // "OS.Version3".
                        if (iconsList.Images.ContainsKey("ic_" + type))
                        {
                            lviT = detailedViewList.Items.Add(type + counter, text, "ic_" + type);
                        }
                        else if (iconsList.Images.ContainsKey("ic_" + text))
                        {
                            lviT = detailedViewList.Items.Add(type + counter, text, "ic_" + text);
                        }
                        else
                        {
                            lviT = detailedViewList.Items.Add(type + counter, text, "ic_" + typeParts[0]);
                        }
                        if (wasCompleted)
                        {
                            // Marks the row by its Name, which replaces the counter-based key
                            // given above.
                            lviT.Name = "wasCompleted";
                        }
                        lviT.IndentCount = indent;
                        lviT.SubItems.Add(value);
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                if (sr != null)
                    sr.Close();
                // Any failure while reading or displaying is reported as the file being in use,
                // with the real message only in the debug box.
                MessageBox.Show("File is currently in use.\nPlease try again!", "No access", MessageBoxButtons.OK, MessageBoxIcon.Error);
                debugtextbox.Text += "\nError in updatetable: " + ex.Message;
            }

            // Focus goes back to the tree on success and on failure.
            treeViewComputers.Focus();
        }

        #endregion
        #region caching

        /// <summary>
        /// Mirrors the *.AT files of the shared folder into %tmp%\AssetTracker, then makes that
        /// cache the source for every later read through pathToDatFiles.
        /// </summary>
        public void cacheData()
        {
            debugtextbox.Text += "\ncacheData()";
            string cachePath = Environment.GetEnvironmentVariable("tmp") + @"\AssetTracker";
            if (!Directory.Exists(cachePath))
            {
                Directory.CreateDirectory(cachePath);
            }
            DirectoryInfo di = new DirectoryInfo(folderBrowserAssetDir.SelectedPath);
            foreach (FileInfo fi in di.GetFiles("*.AT"))
            {
                // A file not yet cached is copied outside the try, so a failure there leaves this
                // method before pathToDatFiles is switched.
                if (!File.Exists(cachePath + @"\" + fi.Name))
                {
                    File.Copy(fi.FullName, cachePath + @"\" + fi.Name, true);
                }
                // A cached copy is replaced when the shared file was written later. Copy errors on
                // this path are only logged, and the older cached copy is kept.
                if (fi.LastWriteTime > File.GetLastWriteTime(cachePath + @"//" + fi.Name))
                {
                    try
                    {
                        File.Copy(fi.FullName, cachePath + @"\" + fi.Name, true);
                    }
                    catch (Exception ex)
                    {
                        debugtextbox.Text += "FUCK! Error while caching! " + ex.Message;
                    }
                }
            }
            pathToDatFiles = cachePath;
        }

        #endregion
        #region cleanup old data
        /// <summary>
        /// Deletes .AT_ marker files older than one hour from the shared folder. It also deletes
        /// .AT files older than deleteDays days from the shared folder and from pathToDatFiles,
        /// which is the cache once cacheData has run.
        /// </summary>
        private void cleanUpDataFiles()
        {
            DirectoryInfo di = new DirectoryInfo(folderBrowserAssetDir.SelectedPath);
            foreach (FileInfo fi in di.GetFiles("*.AT_"))
            {
                if (fi.LastWriteTime < System.DateTime.Now.AddHours(-1))
                {
                    fi.Delete();
                }
            }
            foreach (FileInfo fi in di.GetFiles("*.AT"))
            {
                // Example: with deleteDays 30, a file last written 31 days ago is deleted. A
                // deleteDays of 0 or less keeps every file.
                if (fi.LastWriteTime < System.DateTime.Now.AddDays(0-deleteDays) && deleteDays > 0)
                {
                    debugtextbox.Text += "\nDeleted " + fi.Name + " (too old)";
                    fi.Delete();
                }
            }
            di = new DirectoryInfo(pathToDatFiles);
            // remove files older than
            foreach (FileInfo fi in di.GetFiles("*.AT"))
            {
                if (fi.LastWriteTime < System.DateTime.Now.AddDays(0-deleteDays) && deleteDays > 0)
                {
                    debugtextbox.Text += "\nDeleted " + fi.Name + " (too old)";
                    fi.Delete();
                }
            }
        }
        #endregion
        #region GUI functions
        #region Get computerlist
        /// <summary>
        /// Rebuilds colComputers from the .AT files in pathToDatFiles and places a node for each
        /// computer under its group or "Unassigned", plus a copy under "All". Every computer node
        /// then gets one child per category, and the title node is inserted on top. The top-level
        /// nodes "All", "Unassigned" and each group named in colGroups must already exist.
        /// </summary>
        private void getComputerList()
        {
            treeViewComputers.BeginUpdate();
            // List all computers in data folder
            DirectoryInfo di = new DirectoryInfo(pathToDatFiles);
            string[] categories = { "SYSTEM", "System", "MOBO", "Motherboard", 
                                      "CPU", "CPU", "MEM", "Memory",
                                      "HD", "Harddisks", "CD", "CD-Drives", 
                                      "DISPLAY", "Display adapters", "USB", "USB adapters",
                                      "SOUND", "Sound devices", "USER", "User",
                                      "OS", "Operating System", "NET", "Network adapters",
                                      "SHARE", "Shares", "SERVICES", "Services", "SOFTWARE", "Software"};
            colComputers.Clear();
            // The auto-update thread is stopped before colComputers is rebuilt, and started again
            // further down once the list is filled.
            if (autoupdate_Thread != null)
            {
                autoupdate_Thread.Abort();
                autoupdate_Thread = null;
            }
            foreach (FileInfo fi in di.GetFiles("*.AT"))
            {
                // The computer name is the file name minus its three-character ".AT" extension, so
                // "PC01.AT" gives "PC01". A file named only ".AT" gives an empty name and is
                // skipped.
                if (fi.Name.Substring(0, fi.Name.Length - 3) != "")
                {
                    // check if data file still exists somewhere in teh network
                    if (!File.Exists(folderBrowserAssetDir.SelectedPath + @"\" + fi.Name))
                    {
                        fi.Delete();
                        debugtextbox.Text += "\nRemoved " + fi.Name + "from cache";
                    }
                    else
                    {
                        // Files older than updateDays days go into computersToUpdate, and they
                        // stay in colComputers as well. An updateDays of 0 or less adds none.
                        if (fi.LastWriteTime < System.DateTime.Now.AddDays(0 - updateDays) && updateDays > 0)
                        {
                            computersToUpdate.Add(fi.Name.Substring(0, fi.Name.Length - 3));
                        }
                        colComputers.Add(fi.Name.Substring(0, fi.Name.Length - 3));
                    }
                }
            }
            // The update thread runs updateComputerViaStartup only when ms_oThread exists.
            if (ms_oThread != null)
            {
                autoupdate_Thread = new Thread(new System.Threading.ThreadStart(updateComputerViaStartup));
                autoupdate_Thread.Start();
            }
            colComputers.Sort();
            foreach (string name in colComputers)
            {
                FileInfo fi = new FileInfo(di + @"\" + name + ".AT");
                TreeNode newTreeNode = new TreeNode(name);
                string text = "";
                if (htComputerLabels.ContainsKey(name))
                {
                    text = (string)htComputerLabels[name];
                    debugtextbox.Text += "\nFOUND label:" + name;
                }
                else
                {
                    text = name;
                }
                newTreeNode.Text = text;
                newTreeNode.Name = name;
                newTreeNode.ImageKey = "ic_Computer";
                newTreeNode.SelectedImageKey = "ic_Computer";
                newTreeNode.ToolTipText = fi.LastWriteTime.ToString("yyyy.MM.dd");
                // A computer with no group entry, or an empty one, goes under "Unassigned". A
                // group name with no matching top-level node makes the indexer return null and the
                // Add fail.
                if (colGroups.ContainsKey(name) && (string)colGroups[name] != "")
                {
                    treeViewComputers.Nodes[colGroups[name].ToString()].Nodes.Add(newTreeNode);
                }
                else
                {
                    treeViewComputers.Nodes["Unassigned"].Nodes.Add(newTreeNode);
                }
                // The "All" entry is a clone, so each computer has at least two nodes with the
                // same Name. Nodes.Find by computer name therefore returns several nodes.
                TreeNode cloneChild = (TreeNode)newTreeNode.Clone();
                treeViewComputers.Nodes["All"].Nodes.Add(cloneChild);
            }

            // This runs before the title node is inserted, so the title gets no category children.
            // Group and "All" nodes hold computers at this level, and each of those computer nodes
            // gets the categories.
            foreach (TreeNode tn in treeViewComputers.Nodes)
            {
                foreach (TreeNode tnc in tn.Nodes)
                {
                    // Every computer node under every top-level node gets one child per category.
                    // categories holds pairs: the key, then the display text.
                    for (int x = 0; x < categories.Length; x = x + 2)
                    {
                        tnc.Nodes.Add(categories[x], categories[x + 1]);
                        tnc.Nodes[categories[x]].ImageKey = "ic_" + categories[x];
                        tnc.Nodes[categories[x]].SelectedImageKey = "ic_" + categories[x];
                    }
                }
            }
            // The title is inserted at index 0, which Mousedown checks so the title cannot be
            // renamed.
            treeViewComputers.Nodes.Insert(0, "Main Folder", "AssetTracker v" + version);
            treeViewComputers.Nodes[0].ImageKey = "title";
            treeViewComputers.Nodes[0].SelectedImageKey = "title";
            treeViewComputers.EndUpdate();
            treeViewComputers.Update();
        }

        #endregion
        #region sorting for treeViewComputers
        /// <summary>
        /// Sorts the direct children of each top-level node by their shown text, ignoring case,
        /// with a bubble sort. Category nodes deeper in the tree are not touched.
        /// </summary>
        private void sortComputers()
        {
            debugtextbox.Text += "\nSorting started";
            foreach (TreeNode tn in treeViewComputers.Nodes)
            {
                for (int i = 0; i < tn.Nodes.Count; i++)
                {
                    for (int x = 0; x < tn.Nodes.Count - 1; x++)
                    {
                        TreeNode cur = tn.Nodes[x];
                        // Example: children ["b", "A"]: "b" compares greater, so it is removed and
                        // reinserted at index 1, giving ["A", "b"]. NextNode is never null here
                        // because x stops before the last child.
                        if (String.Compare(cur.Text, cur.NextNode.Text, true) > 0)
                        {
                            cur.Remove();
                            tn.Nodes.Insert(x + 1, cur);
                        }
                    }
                }
            }
            debugtextbox.Text += "\nSorting done!";
        }

        #endregion
        #region exit program on menu click
        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }
        #endregion
        #region tray handling
        /// <summary>
        /// Keeps the progress window pb in step with the main form. On restore it records the
        /// window state for the tray double-click. On minimize it hides pb and calls ShowWindow on
        /// the form's handle.
        /// </summary>
        private void OnResize(Object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                Show();
                lastWindowState = WindowState;
                if ((pb != null) && (!(pb.IsDisposed)))
                {
                    pb.Show();
                    pb.Focus();
                }
            }
            else
            {
                // if active, hide Progressbar, then hide main window
                if ((pb != null) && (!(pb.IsDisposed)))
                {
                    pb.Hide();
                }
                ShowWindow(this.Handle, 0);
                // The balloon tip shows at most once per run, and only while ballonTips is
                // enabled.
                if (!showBalloonTipOnce && ballonTips)
                {
                    systrayIcon.ShowBalloonTip(2000, "AssetTracker is now hidden", "Doubleclick to bring it back to front.", ToolTipIcon.Info);
                    showBalloonTipOnce = true;
                }
            }
        }

        /// <summary>
        /// Double-clicking the tray icon toggles the form. A minimized form is shown again in the
        /// state OnResize last recorded; any other form is hidden and minimized.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {
                Show();
                WindowState = lastWindowState;
                Activate();
                BringToFront();
            }
            else
            {
                Hide();
                WindowState = FormWindowState.Minimized;
            }

        }

        #endregion


        /// <summary>
        /// Builds the overview list: one column per key=header line in the [Overview] section of
        /// file_config, and one row per computer in the chosen group. Each row holds that
        /// computer's values for those column keys.
        /// </summary>
        public void getOverviewList()
        {
            arrOverviewOrder.Clear();
            // Index 0 stands for the fixed Computer column. Each configured column's index is
            // added after it in config-file order.
            arrOverviewOrder.Add(0);
            StreamReader srCfg = new StreamReader(file_config);
            Regex rxAssetTrackerConfig = new Regex(@"[[]+(?<category>.*)[]]+");
            Regex rxAssetTrackerData = new Regex(@"<+(?<type>[^@]+)>+(?<value>.*)<+");
            string line;
            string currentCategory = "";
            string tmpCategory = "";
            listViewOverview.Clear();
            listViewOverview.BeginUpdate();
            listViewOverview.Columns.Add("Computer");
            // create columns based on config file
            while ((line = srCfg.ReadLine()) != null)
            {
                // A line like "[Overview]" starts a new section. Every other line keeps the last
                // section seen.
                Match m = rxAssetTrackerConfig.Match(line);
                tmpCategory = m.Groups["category"].Value;
                if (tmpCategory != "")
                {
                    currentCategory = tmpCategory;
                }
                if (currentCategory == "Overview" && Regex.IsMatch(line, @".*=+.*"))
                {
                    // Example: "OS=Operating system" adds a column with key "OS" and header
                    // "Operating system". Text after a second '=' is ignored.
                    string[] tmp = line.Split('=');
                    listViewOverview.Columns.Add(tmp[0], tmp[1]);
                    arrOverviewOrder.Add(listViewOverview.Columns.Count - 1);
                }
            }
            srCfg.Close();
            ListViewItem[] lviOverview = new ListViewItem[colComputers.Count];
            int itemCount = 0;
            foreach (string computerName in colComputers)
            {
                if (itemCount >= colComputers.Count)
                {
                    break;
                }
                // A computer with no group entry gives null, so it is listed only when
                // showThisGroup is "All".
                if ((string)colGroups[computerName] == showThisGroup || showThisGroup == "All")
                {
                    Hashtable htValues = new Hashtable();
                    Hashtable htCount = new Hashtable();
                    try
                    {
                        StreamReader sr = new System.IO.StreamReader(pathToDatFiles + @"\" + computerName + ".AT");
                        string[] alldata = sr.ReadToEnd().Split('\n');
                        foreach (string data in alldata)
                        {
                            Match m = rxAssetTrackerData.Match(data);
                            string type = m.Groups["type"].Value;
                            string value = m.Groups["value"].Value;
                            if (type == "CPU.ClockSpeed" || type == "MEM.Physical")
                            {
                                // Left-padding with spaces to 8 characters makes shorter numbers
                                // compare lower as text. Example: "800" becomes "     800", which
                                // sorts before "    2400".
                                while (value.Length < 8)
                                {
                                    value = " " + value;
                                }
                            }
                            if (type == "OS.Productkey")
                            {
                                // An empty or undecodable key is shown as it is, as in the detail view.
                                try
                                {
                                    value = InternalConverters.DecodeMSKey(value);
                                }
                                catch
                                {}
                            }
                            if (((type == "NET.IP") || (type == "SYSTEM.IP")) && (value == "0.0.0.0"))
                            {
                                // no point in handling this!
                            }
                            else
                            {
                                // A value from htCompleteData, keyed like "PC01.OS", replaces the
                                // value read from the file.
                                if (htCompleteData.ContainsKey(computerName + "." + type))
                                {
                                    value = htCompleteData[computerName + "." + type].ToString();
                                }
                                // For a repeated CPU or CPU.ClockSpeed line, the first value is
                                // kept and a count goes up. Other types append each new value
                                // after " + " unless the text is already contained in the stored
                                // value, so a value that is part of an earlier one is dropped.
                                if (htValues[type] != null)
                                {
                                    if (type == "CPU" || type == "CPU.ClockSpeed")
                                    {
                                        htCount[type] = (int)htCount[type] + 1;
                                    }
                                    else
                                    {
                                        if (!htValues[type].ToString().Contains(value))
                                        {
                                            htValues[type] = htValues[type] + " + " + value;
                                        }
                                    }
                                }
                                else
                                {
                                    htCount[type] = 0;
                                    htValues.Add(type, value);
                                }
                            }
                        }
                        sr.Close();
                    }
                    catch (Exception ex)
                    {
                        debugtextbox.Text += "\nError in OverviewList: " + ex.Message + computerName;
                    }

                    string label;
                    if (htComputerLabels.ContainsKey(computerName))
                    {
                        label = (string)htComputerLabels[computerName];
                    }
                    else
                    {
                        label = computerName;
                    }

                    lviOverview[itemCount] = new ListViewItem();
                    lviOverview[itemCount].Name = computerName;
                    lviOverview[itemCount].Text = label;
                    foreach (string s in htValues.Keys)
                    {
                        // Padding to Columns.Count sub-items lets the line below index any column
                        // directly. The column's index doubles as the sub-item index because
                        // sub-item 0 is the item's own text.
                        for (int i = 0; i < listViewOverview.Columns.Count; i++)
                        {
                            lviOverview[itemCount].SubItems.Add("");
                        }
                        string cleanedvalue = (string)htValues[s];
                        // The count is one less than the number of lines seen, so two CPU lines
                        // show as "value (2x)".
                        if ((int)htCount[s] > 0)
                        {
                            cleanedvalue = cleanedvalue + " (" + Convert.ToString((int)htCount[s] + 1) + "x)";
                        }
                        // Types with no configured column key are read but not shown.
                        int columnIndex = listViewOverview.Columns.IndexOfKey(s);
                        if (columnIndex != -1)
                        {
                            lviOverview[itemCount].SubItems[columnIndex].Text = cleanedvalue;
                        }
                    }
                    listViewOverview.Items.Add(lviOverview[itemCount]);
                    itemCount++;
                }
            }
            for (int i = 0; i < listViewOverview.Columns.Count; i = i + 1)
            {
                // A width of -1 sizes each column to its longest entry.
                listViewOverview.Columns[i].Width = -1;
            }
            listViewOverview.EndUpdate();
            listViewOverview.Update();
            statusBarProgressBar1.Style = ProgressBarStyle.Blocks;
        }

        /// <summary>
        /// Sets tree icons from each computer's data file. A stale file gets a warning icon.
        /// Otherwise the first SYSTEM.Type or SYSTEM.Error line decides between the laptop icon and
        /// the error icon with a grey background. A pending .AT_ marker in the shared folder then
        /// sets a refresh icon.
        /// </summary>
        private void doComputerIcons()
        {
            debugtextbox.Text += "\ndoComputerIcons()";
            DirectoryInfo di = new DirectoryInfo(pathToDatFiles);
            foreach (string computer in colComputers)
            {
                FileInfo fi = new FileInfo(di + @"\" + computer + ".AT");

                // check if data are older than the warning period and show an icon if true
                if (fi.LastWriteTime < System.DateTime.Now.AddDays(0-warningDays) && warningDays > 0)
                {
                    // The node name is the file name up to its first dot, so "PC01.AT" finds every
                    // node named "PC01". The ic_folder check leaves group nodes as they are.
                    TreeNode[] tna = treeViewComputers.Nodes.Find(fi.Name.Split('.')[0], true);
                    for (int i = 0; i < tna.Length; i++)
                    {
                        if (tna[i].ImageKey != "ic_folder")
                        {
                            tna[i].ImageKey = "ic_exclamationmark1";
                            tna[i].SelectedImageKey = "ic_exclamationmark1";
                        }
                    }
                    if (tna.Length > 0)
                    {
                        // A stale computer with nodes skips the laptop, error and marker checks.
                        continue;
                    }
                }
                // check for laptops and show a different icon
                // invalid computers
                Regex rxAssetTrackerData = new Regex(@"<+(?<type>[^@]+)>+(?<value>.+)<+");
                StreamReader sr = new StreamReader(fi.FullName);

                string line = "";
                int n = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    Match m = rxAssetTrackerData.Match(line);
                    string type = m.Groups["type"].Value;
                    if (type == "SYSTEM.Type")
                    {
                        string value = m.Groups["value"].Value;
                        if (value == "Laptop" || value == "Notebook")
                        {
                            TreeNode[] tna = treeViewComputers.Nodes.Find(computer, true);
                            foreach (TreeNode tn in tna)
                            {
                                tn.ImageKey = "ic_laptop";
                                tn.SelectedImageKey = "ic_laptop";
                            }
                        }
                        n++;
                    }
                    if (type == "SYSTEM.Error")
                    {
                        TreeNode[] tna = treeViewComputers.Nodes.Find(computer, true);
                        foreach (TreeNode tn in tna)
                        {
                            tn.ImageKey = "ic_redX";
                            tn.SelectedImageKey = "ic_redX";
                            tn.BackColor = Color.LightGray;
                        }
                        n++;
                    }
                    // Reading stops at the first SYSTEM.Type or SYSTEM.Error line. If the type
                    // line comes first, a later error line does not change the icon.
                    if (n > 0)
                    {
                        break;
                    }
                }
                sr.Close();
                // An .AT_ marker next to the data file in the shared folder (not copied to the
                // cache) means an update is pending, so the first node found gets a refresh icon.
                if (System.IO.File.Exists(folderBrowserAssetDir.SelectedPath + @"\" + fi.Name + "_"))
                {
                    // tna[0] assumes the computer has at least one node. Only the normal image is
                    // set, not the selected one.
                    TreeNode[] tna = treeViewComputers.Nodes.Find(fi.Name.Split('.')[0], true);
                    tna[0].ImageKey = "ic_refresh";
                }
            }
        }


        #region Overview Tab specific code
        #region ColumnClick event handler

        /// <summary>
        /// One sorter serves both lists. Clicking its current column flips the order; clicking
        /// another column sorts that column ascending. Only the list that has focus is re-sorted,
        /// though the column and order chosen carry over to the other list.
        /// </summary>
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            if (listViewOverview.Focused)
            {
                listViewOverview.Sort();
            }
            if (listViewSearchResults.Focused)
            {
                listViewSearchResults.Sort();
            }
        }



        #endregion
        #endregion
        #endregion

    }
}
