/*
 * Handles a set of main-window actions. It exports the rows of a chosen list view to a
 * semicolon-separated file, and it loads and saves computer labels, software mappings and custom
 * icons as name;value text files. It removes computers marked with errors from the tree and runs
 * the evaluation-period dialog. It reports unhandled exceptions, keeps per-computer note files in
 * step with tree selection, and switches the left and right tabs and the split-panel layout. The
 * label, icon and note handlers share the hashtables and the currentNoteModified flag with the
 * tree selection events, so the BeforeSelect prompt runs before the node changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace AssetTracker
{
    public partial class AssetTracker : Form
    {
        /// <summary>
        /// The sender's ToString text picks which list view is exported and also names the default
        /// file, for example "Licenses" suggests Licenses.csv. A sender whose text matches no case
        /// leaves lv as a new empty ListView, so the file gets only an empty header line.
        /// </summary>
        private void exportCSV(object sender, EventArgs e)
        {
            ListView lv= new ListView();
            switch (sender.ToString())
            {
                case "Summary":
                    lv = listViewSummary;
                    break;
                case "Detailed":
                    lv = detailedViewList;
                    break;
                case "Overview":
                    lv = listViewOverview;
                    break;
                case "Licenses":
                    lv = licenseViewList;
                    break;
                case "Snapshots":
                    lv = listViewSnapShot;
                    break;
                case "Search":
                    lv = listViewSearchResults;
                    break;
            }

            // The dialog is set to offer only .csv files.
            saveFileCSV.DefaultExt = "csv";
            saveFileCSV.Filter = "CSV-File (*.csv)|*.csv";
            saveFileCSV.FileName = sender.ToString() + ".csv";
            DialogResult saveResult = saveFileCSV.ShowDialog();

            // The save dialog can change the process working directory, so it is reset to
            // startedFromDirectory before returning, even when the user cancels.
            Directory.SetCurrentDirectory(startedFromDirectory);
            if (saveResult != DialogResult.OK)
                return;

            var outFile = new StreamWriter(saveFileCSV.FileName);

            string content = "";
            // The header row is the column texts joined with ';'. Semicolons are removed from each
            // header so it stays a single field; cell texts are written as they are.
            foreach (ColumnHeader ch in lv.Columns)
            {
                string modifiedColText = ch.Text;
                modifiedColText = System.Text.RegularExpressions.Regex.Replace(modifiedColText, ";", "");

                if (content == "")
                { content = modifiedColText; }
                else
                { content += ";" + modifiedColText; }

            }
            outFile.WriteLine(content);


            foreach (ListViewItem item in lv.Items)
            {
                content = "";
                // With no rows selected every row is exported; with a selection only the selected
                // rows are written.
                if (item.Selected || lv.SelectedItems.Count == 0)
                {

                    // Cells are read by column index, so a row contributes as many fields as the
                    // list has columns, for example four columns give "a;b;c;d".
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        if (i == 0)
                        { content = item.SubItems[i].Text; }
                        else
                        { content += ";" + item.SubItems[i].Text; }
                    }
                    outFile.WriteLine(content);
                }
            }
            outFile.Close();
         
        }

        /// <summary>
        /// Clears the label of the selected computer. It drops the hashtable entry, sets the tree,
        /// snapshot and overview texts back to the computer's own name, then rewrites the whole
        /// label file from the entries that are left.
        /// </summary>
        private void labelAsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            String computerToLabel =  treeViewComputers.SelectedNode.Name;

            htComputerLabels.Remove(computerToLabel);

            TreeNode[] currentComputers = treeViewComputers.Nodes.Find(computerToLabel, true);
            foreach (TreeNode currentComputer in currentComputers)
            {
                // Nodes with image key ic_foder keep their text; only the other nodes with this
                // name get it reset.
                if (currentComputer.ImageKey != "ic_foder")
                { currentComputer.Text = computerToLabel; }
            }
            currentComputers = treeViewSnapshots.Nodes.Find(computerToLabel, true);
            foreach (TreeNode currentComputer in currentComputers)
            {
                 currentComputer.Text = computerToLabel;
            }
            listViewOverview.Items[computerToLabel].Text = computerToLabel ;
            

            // The StreamWriter overwrites file_label, so the file ends up holding exactly the
            // current htComputerLabels entries, one "name;label" line each.
            StreamWriter file_writer = new StreamWriter(file_label);

            foreach (DictionaryEntry entry in htComputerLabels)
            {
                file_writer.WriteLine(entry.Key + ";" + entry.Value);
            }
            file_writer.Close();

        }

        /// <summary>
        /// Rebuilds htComputerLabels from file_label and shows each label as the tree text of the
        /// matching computer nodes, skipping ic_foder nodes as the unlabel handler does.
        /// </summary>
        private void getComputerLabels()
        {

            htComputerLabels.Clear();
            string line = "";
            StreamReader file_reader = new StreamReader(file_label);
            while ((line = file_reader.ReadLine()) != null)
            {
                // Each line is split at ';', and only the first two fields are used. A line
                // without ';' makes the [1] index throw IndexOutOfRangeException.
                String computerToLabel = line.Split(';')[0];
                String computerLabel = line.Split(';')[1];
                htComputerLabels.Add(computerToLabel, computerLabel);
                TreeNode[] currentComputers = treeViewComputers.Nodes.Find(computerToLabel, true);
                foreach (TreeNode currentComputer in currentComputers)
                {
                    if (currentComputer.ImageKey != "ic_foder")
                    { currentComputer.Text = computerLabel; }
                }
            }

            file_reader.Close();
        }

        /// <summary>
        /// Loads "name;newSoftware" pairs into htSoftwareMapping. Unlike the label and icon loaders
        /// it does not clear the table first, so the loaded pairs are added to any existing
        /// entries.
        /// </summary>
        private void getSoftwareMapping()
        {
            string line = "";
            StreamReader file_reader = new StreamReader(file_softwaremapping);
            while ((line = file_reader.ReadLine()) != null)
            {
                String name = line.Split(';')[0];
                String newSoftware = line.Split(';')[1];
                htSoftwareMapping.Add(name, newSoftware);
            }
            file_reader.Close();
        }

        /// <summary>
        /// Clears and refills htComputerIcons from file_icon, one "computer;iconKey" pair per line.
        /// Nothing is applied to the tree here; doComputerIconsCustom does that.
        /// </summary>
        private void getComputerIcons()
        {
            string line = "";
            htComputerIcons.Clear();
            StreamReader file_reader = new StreamReader(file_icon);
            while ((line = file_reader.ReadLine()) != null)
            {
                String computer = line.Split(';')[0];
                String icon = line.Split(';')[1];
                htComputerIcons.Add(computer, icon);
            }
            file_reader.Close();
        }

        /// <summary>
        /// Gives every tree node whose name matches a key in htComputerIcons that icon key for both
        /// its normal and selected image. Each step is logged to debugtextbox.
        /// </summary>
        private void doComputerIconsCustom()
        {
            debugtextbox.Text += "\nDocomputerIconsCustom";
            foreach (DictionaryEntry entry in htComputerIcons)
            {
                TreeNode[] foundComputers = treeViewComputers.Nodes.Find((string)entry.Key, true);
                foreach (TreeNode node in foundComputers)
                {
                    node.ImageKey = (string)entry.Value;
                    node.SelectedImageKey = (string)entry.Value;
                }
                debugtextbox.Text += "\nModified icon " + entry.Key + " (" + entry.Value + ")";
            }

        }

        /// <summary>
        /// Overwrites file_icon with the icon entries. Entries whose value is the empty string are
        /// skipped, so setting a computer's icon to "" drops it from the file on the next save.
        /// </summary>
        private void saveCustomComputerIcons()
        {
            debugtextbox.Text += "\nsaveCustomComputerIcons()";
            StreamWriter file_writer = new StreamWriter(file_icon);
            foreach (DictionaryEntry entry in htComputerIcons)
            {
                if ((string)entry.Value != "")
                {
                    file_writer.WriteLine(entry.Key + ";" + entry.Value);
                }
            }
            file_writer.Close();

        }


        /// <summary>
        /// Does nothing unless filterError is set. Otherwise it removes every computer node with
        /// the ic_redX image from the tree and from colComputers. Only nodes exactly two levels
        /// deep (group then computer) are checked.
        /// </summary>
        private void removeComputerWithErrors()
        {
            debugtextbox.Text += "\nRemoveComputerWithErrors()";
            if (!filterError)
                return;

            ArrayList removeComputers = new ArrayList();

            // first collect all computers that must be removed, because you cant remove nodes while enumerating them
            foreach (TreeNode groupNode in treeViewComputers.Nodes)
            {
                foreach (TreeNode computerNode in groupNode.Nodes)
                {
                    // When filterErrorLabeled is set, computers that have a label are kept even if
                    // they show the error icon. When it is not set, every error computer is
                    // removed.
                    if (!filterErrorLabeled || !htComputerLabels.ContainsKey(computerNode.Name))
                    {
                        if (computerNode.ImageKey == "ic_redX")
                        {
                            removeComputers.Add(computerNode.Name);
                        }
                    }
                }
            }
            // now remove the computers that were collected
            foreach (String compToRemove in removeComputers)
            {
                // A search over the whole tree removes every node with that name, not only the one
                // found in the group loop.
                TreeNode[] foundComputers = treeViewComputers.Nodes.Find(compToRemove, true);
                foreach (TreeNode node in foundComputers)
                {
                    node.Remove();
                }
                colComputers.Remove(compToRemove);
            }
        }



        /// <summary>
        /// Measures the evaluation period as the whole days since the install folder was created,
        /// and shows the Evaluation dialog with that count. It returns false in every path that
        /// returns.
        /// </summary>
        private bool checkEvaluationTime()
        {
            // The install folder comes from the registry. GetValue returns null when the key is
            // missing, and then the current directory is used instead. If only the value is
            // missing, the default "bl" is used as the folder name.
            String foldername = (string)Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\AssetTracker", "Install_dir", "bl");
            if (foldername == null)
            {
                foldername = Directory.GetCurrentDirectory();
            }

            DateTime installtime = Directory.GetCreationTime(foldername);
            TimeSpan days = DateTime.Now - installtime;

            // A creation time in the future gives a negative day count; the program then shows a
            // message and exits at once.
            if (days.Days < 0)
            {
                MessageBox.Show("FOAD");
                Environment.Exit(0);
            }

            String remainingDays = days.Days.ToString();
            Evaluation fEvaluation = new Evaluation();
            fEvaluation.textBox2.Text = "You are on day " + remainingDays + " of 30.";
            // Example: a folder created 12 days ago shows "You are on day 12 of 30." At 31 days
            // the text turns red, says the period has expired and sets hasExpired.
            if (days.Days > 30)
            {
                fEvaluation.textBox2.BackColor = Color.Red;
                fEvaluation.textBox2.Text = "Evaluation period already expired!";
                fEvaluation.buttonOK.Text = "Quit";
                fEvaluation.hasExpired = true;
            }
            fEvaluation.countdown = days.Days;
            // This runs after the expired branch, so the button always ends up showing the day
            // count, for example "31", in place of "Quit".
            fEvaluation.buttonOK.Text = days.Days.ToString();
            fEvaluation.ShowDialog();
            return false;


        }

        /// <summary>
        /// Slot for Options-Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            OptionsDialog optionsDialog = new OptionsDialog(this);
            optionsDialog.ShowDialog();
        }

        /// <summary>
        /// Slot for MassUpdate-Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonMassUpdate_Click(object sender, EventArgs e)
        {
            // first get all necessary vars and send them to the dialog 

            Mass_Update massUpdateDialog = new Mass_Update(vbsScript, assetFolder, manualUpdate, DIFFUSERNAME, DIFFUSERDOMAIN, DIFFUSERPASSPlain, this);
            massUpdateDialog.ShowDialog();
        }

   
        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            // The toolbar's Print button is the menu's Print preview.
            printPreviewToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButtonDetailed_Click(object sender, EventArgs e)
        {
            tabControlRight.SelectedIndex = 1;  
        }

        private void toolStripButtonOverview_Click(object sender, EventArgs e)
        {
            tabControlRight.SelectedIndex = 2;
        }

        private void toolStripButtonLicenses_Click(object sender, EventArgs e)
        {
            tabControlRight.SelectedIndex = 3;
        }

        private void toolStripButtonSnapshots_Click(object sender, EventArgs e)
        {
            tabControlRight.SelectedIndex = 4;
            tabControlLeft.SelectedIndex = 1;
            updateSplitterIcon();
        }

        /// <summary>
        /// Handler for UI-thread exceptions. It collects the source, message and the method where
        /// the exception was thrown into the error report, then shows it with the program version.
        /// </summary>
        public void ThreadExceptionFunction(Object sender, ThreadExceptionEventArgs e) 
        {

            ErrorReport errorReport = new ErrorReport();
            errorReport.errorLine += "\nSource: " + e.Exception.Source;
            errorReport.errorLine += "\nError: '" + e.Exception.Message + "'"; 
        
            // further Infos
              errorReport.errorLine += "\n\n";
              errorReport.errorLine += "\nTargetSite: " + e.Exception.TargetSite.Name;
              errorReport.errorLine += "\nHandle: " + e.Exception.TargetSite.MethodHandle;
              errorReport.errorLine += "\nType: " + e.Exception.TargetSite.ReflectedType;
              
            errorReport.version = version;
            errorReport.ShowDialog();
        }

        /// <summary>
        /// Handler for exceptions not caught on any thread. After showing one report it
        /// unsubscribes both exception handlers, so later exceptions raise no further report
        /// dialogs from here.
        /// </summary>
        public void UnhandledExceptionFunction(Object sender, UnhandledExceptionEventArgs e)
        {
            ErrorReport errorReport = new ErrorReport();
            errorReport.errorLine += "\nSource: " + e.ExceptionObject.ToString();
            errorReport.version = version;
            errorReport.ShowDialog();
            Application.ThreadException -= new ThreadExceptionEventHandler(ThreadExceptionFunction);
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(UnhandledExceptionFunction);
        }


        /// <summary>
        /// Loads &lt;assetDir&gt;\&lt;computer&gt;.note into the notes box, or leaves the box empty
        /// if no such file exists. A read error is shown and the box stays empty.
        /// </summary>
        private void getNotesForComputer(string computer)
        {
            string noteFile = folderBrowserAssetDir.SelectedPath + "\\"+computer+".note";

            if (richTextNotes.Text.Length > 0)
            {
                // Clearing the box raises TextChanged and sets the modified flag; the end of this
                // method resets it after loading.
                richTextNotes.Text = "";
            }
            if (File.Exists(noteFile))
            {
                try
                {
                    richTextNotes.Text = File.ReadAllText(noteFile);
                }
                catch (Exception exNote)
                {
                    MessageBox.Show(exNote.Message, "Error!", MessageBoxButtons.OK);
                }
            }
            // Loading text raises TextChanged, which sets the flag, so it is cleared last; a
            // freshly loaded note therefore does not count as unsaved.
            currentNoteModified = false;
        }

        private void buttonNoteSave_Click(object sender, EventArgs e)
        {
            // This uses the selected computer, or the computer of the selected category, as
            // AfterSelect does. The save prompt runs from BeforeSelect, so that is still the
            // computer the note belongs to.
            TreeNode node = treeViewComputers.SelectedNode;
            // Example: with the "SYSTEM" node under computer PC1 selected, the parent PC1 is in
            // colComputers, so the note goes to PC1.note. With PC1 itself selected, its own name
            // is used.
            string noteFile = folderBrowserAssetDir.SelectedPath + "\\" + (node.Parent != null && colComputers.Contains(node.Parent.Name) ? node.Parent.Name : node.Name) + ".note";
            try
            {
                File.WriteAllText(noteFile, richTextNotes.Text);
                // Saving an empty note deletes the file, so a computer without notes has no .note
                // file rather than an empty one.
                if (richTextNotes.Text.Length == 0)
                {
                    File.Delete(noteFile);
                }
              
            }
            catch (Exception exNote)
            {
                MessageBox.Show(exNote.Message, "Error!", MessageBoxButtons.OK);
            }
            currentNoteModified = false;
        }

        /// <summary>
        /// Any edit, including the clearing and loading done by getNotesForComputer, marks the note
        /// as unsaved.
        /// </summary>
        private void richTextNotes_TextChanged(object sender, EventArgs e)
        {
            currentNoteModified = true;
        }

        /// <summary>
        /// Runs before the tree selection changes, so an unsaved note can be stored under the old
        /// computer. Yes saves it, Cancel keeps the current selection, and No discards the change
        /// by clearing the flag. With no unsaved changes the answer stays None and the selection
        /// goes ahead.
        /// </summary>
        private void treeViewComputers_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            DialogResult question = DialogResult.None;
            if (currentNoteModified)
            {
                question = MessageBox.Show("You did not save your current notes!\n\nDo you want to save now?", "Notes not saved", MessageBoxButtons.YesNoCancel);
            }
            if (question == DialogResult.Yes)
            {
                buttonNoteSave_Click(null, null);
            }
            if (question == DialogResult.Cancel)
            { e.Cancel = true; }
            if (question == DialogResult.No)
            { currentNoteModified = false; }
        }

        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            tabControlLeft.SelectedIndex = 0;
            toolStripChooseLeft.Text = tabControlLeft.SelectedTab.Text;
            updateSplitterIcon();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            tabControlLeft.SelectedIndex = 1;
            toolStripChooseLeft.Text = tabControlLeft.SelectedTab.Text;
            updateSplitterIcon();
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            tabControlLeft.SelectedIndex = 2;
            toolStripChooseLeft.Text = tabControlLeft.SelectedTab.Text;
            updateSplitterIcon();
        }

        /// <summary>
        /// Cycles the left tabs 0, 1, 2, then back to 0, and updates the button image and text to
        /// match.
        /// </summary>
        private void toolStripChooseLeft_ButtonClick(object sender, EventArgs e)
        {
            int tabNameIndex= tabControlLeft.SelectedIndex;
            if (tabNameIndex == 2)
                tabNameIndex = 0;
            else
                tabNameIndex++;
            tabControlLeft.SelectedIndex = tabNameIndex;


            updateSplitterIcon();

        }

        /// <summary>
        /// Gives the left chooser button the image for the current left tab and the tab's own
        /// title. Indexes other than 0 to 2 keep the previous image.
        /// </summary>
        private void updateSplitterIcon()
        {
            switch (tabControlLeft.SelectedIndex)
            {
                case 0:
                    toolStripChooseLeft.Image = Properties.Resources.system;
                    break;
                case 1:
                    toolStripChooseLeft.Image = Properties.Resources.cam_32;
                    break;
                case 2:
                    toolStripChooseLeft.Image = Properties.Resources.find;
                    break;
            }
            toolStripChooseLeft.Text = tabControlLeft.SelectedTab.Text;

        } 

        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
           
        }

        /// <summary>
        /// Stores the left panel width as the CONTAINER option, unless ms_oThread is running or
        /// toolStripEnlargeData is animating the splitter, so that each animation step is not
        /// saved.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (ms_oThread == null && !isMinimizingPanel)
            {
                saveOptions("Common", "CONTAINER", splitContainer1.Panel1.Width.ToString());
                debugtextbox.Text += "\nSet Splitter_Panel1 to: " + splitContainer1.Panel1.Width;
            }
        }




        /// <summary>
        /// Toggles the data panel between its normal size and a collapsed state. The splitter is
        /// moved in steps while Panel2 is hidden, and isMinimizingPanel stays true meanwhile so
        /// SplitterMoved does not save every step.
        /// </summary>
        private void toolStripEnlargeData_Click(object sender, EventArgs e)
        {
            if (isMinimizedPanel)
            {
                isMinimizingPanel = true;
                splitContainer1.Orientation = Orientation.Vertical;
                splitContainer1.Panel2.Hide();

                // Expanding walks the splitter up from 100 in steps of 10, then adds 15 single
                // pixels. Example: with a stored width of 300 the loop ends at 280 and the final
                // steps bring it to 295.
                for (int x = 100; x < (oldPanel1Width-15); x += 10)
                {
                    splitContainer1.SplitterDistance = x;
                }

                for (int x = 0; x < 15; x++)
                {
                    splitContainer1.SplitterDistance++;
                }
                isMinimizedPanel = false;
                splitContainer1.Panel2.Show();
                toolStripEnlargeData.Image = Properties.Resources.enlarge;
            }
            else
            {
                isMinimizingPanel = true;
                splitContainer1.Panel2.Hide();
                // The width is stored before collapsing so the next expand can walk back toward
                // it. Example: width 300 steps 300, 290 down to 120, then 15 single steps end at
                // 105.
                oldPanel1Width = splitContainer1.Panel1.Width;
                for (int x = oldPanel1Width ; x > 110; x -= 10)
                {
                    splitContainer1.SplitterDistance = x;
                }
                for (int x = 0; x < 15; x++)
                {
                    // The last 15 pixels one at a time, as enlarging adds them.
                    splitContainer1.SplitterDistance--;
                }
                // The orientation is switched only after the collapse animation has finished.
                // Expanding switches back to vertical before it starts moving.
                splitContainer1.Orientation = Orientation.Horizontal;
                isMinimizedPanel = true;
                splitContainer1.Panel2.Show();
                toolStripEnlargeData.Image = Properties.Resources.enlarge_re;
            }
            isMinimizingPanel = false;
        }

        /// <summary>
        /// Double-clicking the split container puts the splitter back at 220 pixels.
        /// </summary>
        private void splitContainer1_DoubleClick(object sender, EventArgs e)
        {
            splitContainer1.SplitterDistance = 220;
        }

        /// <summary>
        /// Jumps from a license row to that computer: it finds the tree node named like the row's
        /// text, selects its "SYSTEM" child, expands it and shows the Detailed tab.
        /// </summary>
        private void listViewLicensesOnComputer_MouseDoubleClick(object sender, EventArgs e)
        {
            if (listViewLicensesOnComputer.SelectedItems.Count == 0)
                return;
            TreeNode[] foundNodes = treeViewComputers.Nodes.Find(listViewLicensesOnComputer.SelectedItems[0].Text, true);
            treeViewComputers.SelectedNode = foundNodes[0].Nodes["SYSTEM"];
            treeViewComputers.SelectedNode.Expand();
            treeViewComputers.Focus();
            tabControlRight.SelectedTab = Detailed; 
        }

        private void splitContainerLicenses_SplitterMoved(object sender, SplitterEventArgs e)
        {

        }

        private void Licenses_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Moves the selected licenses from the good list back to the list of all licenses, then
        /// saves the license file.
        /// </summary>
        private void removeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Removing an item shrinks SelectedItems, so index 0 is always the next selected item.
            // The loop runs once for each item that was selected at the start.
            for (int x = listViewLicenseGood.SelectedItems.Count - 1; x >= 0; x--)
            {
                listBoxAllLicenses.Items.Add(listViewLicenseGood.SelectedItems[0].Text);

                listViewLicenseGood.Items.Remove(listViewLicenseGood.SelectedItems[0]);
            }
            saveLicenseFile();
        }

        /// <summary>
        /// Disposes the designer-created components container when disposing is true, then lets the
        /// Form base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }


}
