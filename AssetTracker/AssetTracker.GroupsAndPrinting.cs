/*
 * Handles the computer tree's context menus (custom icons, group moves, labels and group renames),
 * dragging computers into groups, printing the visible list, the update check, and launching
 * remote tools for the selected computer. Group membership is kept in file_groups as bracketed
 * group headers, each followed by the names of its computers. Moves and renames read that whole
 * file into an array, rewrite it in full, and then update the tree and colGroups to match. Custom
 * icons and labels live in htComputerIcons and htComputerLabels and are written out after each
 * change. Printing runs over several PrintPage calls, which share printStoppedAtRow until EndPrint
 * resets it.
 */
using System;
using System.Net;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Threading;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.Collections;
using System.Security.Principal;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;


namespace AssetTracker
{
	public partial class AssetTracker : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds both icon submenus, one for a single tree node and one for several selected
		/// items, each time the context menu opens. colAvailableIcons maps each menu caption to its
		/// image key in iconsList.
		/// </summary>
		private void populateSetIconToolStripMenuItem()
		{
			// Cleared first so that each opening starts again from the same five caption-to-key
			// pairs.
			colAvailableIcons.Clear();
			colAvailableIcons.Add("Printer", "printer");
			colAvailableIcons.Add("Network", "network");
			colAvailableIcons.Add("Telephone", "telephone");
			colAvailableIcons.Add("Linux/Unix", "tux");
			colAvailableIcons.Add("Unknown", "unknown");
			// Both menus are emptied too, so items are not appended a second time on each opening.
			setIconToolStripMenuItem.DropDownItems.Clear();
			setIconsToolStripMenuItem.DropDownItems.Clear();
			ToolStripItem tsi = setIconToolStripMenuItem.DropDownItems.Add("Printer");
			tsi.Name = "Printer";
			tsi.Image = iconsList.Images["printer"];
			tsi.Click += new System.EventHandler(setIcon_Click);
			ToolStripItem tsi2 = setIconsToolStripMenuItem.DropDownItems.Add("Printer");
			tsi2.Name = "Printer";
			tsi2.Image = iconsList.Images["printer"];
			tsi2.Click += new System.EventHandler(setIcon_Click);
			tsi = setIconToolStripMenuItem.DropDownItems.Add("Network");
			tsi.Name = "Network";
			tsi.Image = iconsList.Images["network"];
			tsi.Click += new System.EventHandler(setIcon_Click);
			tsi2 = setIconsToolStripMenuItem.DropDownItems.Add("Network");
			tsi2.Name = "Network";
			tsi2.Image = iconsList.Images["network"];
			tsi2.Click += new System.EventHandler(setIcon_Click);
			tsi = setIconToolStripMenuItem.DropDownItems.Add("Telephone");
			tsi.Name = "Telephone";
			tsi.Image = iconsList.Images["telephone"];
			tsi.Click += new System.EventHandler(setIcon_Click);
			tsi2 = setIconsToolStripMenuItem.DropDownItems.Add("Telephone");
			tsi2.Name = "Telephone";
			tsi2.Image = iconsList.Images["telephone"];
			tsi2.Click += new System.EventHandler(setIcon_Click);
			// Text is "Linux/Unix" while Name is "tux". setIcon_Click looks icons up by
			// sender.ToString(), which for a ToolStripItem is its Text, so the "Linux/Unix" key is
			// the one used.
			tsi = setIconToolStripMenuItem.DropDownItems.Add("Linux/Unix");
			tsi.Name = "tux";
			tsi.Image = iconsList.Images["tux"];
			tsi.Click += new System.EventHandler(setIcon_Click);
			tsi2 = setIconsToolStripMenuItem.DropDownItems.Add("Linux/Unix");
			tsi2.Name = "tux";
			tsi2.Image = iconsList.Images["tux"];
			tsi2.Click += new System.EventHandler(setIcon_Click);
			tsi = setIconToolStripMenuItem.DropDownItems.Add("Unknown");
			tsi.Name = "Unknown";
			tsi.Image = iconsList.Images["unknown"];
			tsi.Click += new System.EventHandler(setIcon_Click);
			tsi2 = setIconsToolStripMenuItem.DropDownItems.Add("Unknown");
			tsi2.Name = "Unknown";
			tsi2.Image = iconsList.Images["unknown"];
			tsi2.Click += new System.EventHandler(setIcon_Click);
			setIconToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			setIconsToolStripMenuItem.DropDownItems.Add(new ToolStripSeparator());
			tsi = setIconToolStripMenuItem.DropDownItems.Add("Remove");
			tsi.Click += new System.EventHandler(setIcon_Click);
			ToolStripItem tsi3 = setIconsToolStripMenuItem.DropDownItems.Add("Remove");
			tsi3.Click += new System.EventHandler(setIcon_Click);
			tsi3.Enabled = true;
			// tsi now holds the single-node menu's Remove item. It is disabled when the selected
			// node has no custom icon to remove, while the multi-select Remove stays enabled.
			if (treeViewComputers.SelectedNode != null)
			{
				if (!htComputerIcons.ContainsKey(treeViewComputers.SelectedNode.Name))
				{
					tsi.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Applies or removes a custom icon on whichever control has focus. For the tree, only the
		/// selected node changes. For the overview list, every tree node whose Name matches a
		/// selected item changes.
		/// </summary>
		private void setIcon_Click(object sender, System.EventArgs e)
		{
			if (treeViewComputers.Focused)
			{
				TreeNode node = treeViewComputers.SelectedNode;
				// The sender's text is either "Remove" or an icon caption, and the caption is also
				// its key in colAvailableIcons.
				if (sender.ToString() == "Remove")
				{
					if (htComputerIcons.ContainsKey(node.Name))
					{
						// ic_computer is the default image that a node gets back once its custom
						// icon is dropped.
						node.ImageKey = "ic_computer";
						node.SelectedImageKey = "ic_computer";
						htComputerIcons.Remove(node.Name);
						saveCustomComputerIcons();
					}
				}
				else
				{
					node.ImageKey = (string)colAvailableIcons[sender.ToString()];
					node.SelectedImageKey = (string)colAvailableIcons[sender.ToString()];
					// Removing first lets Add succeed when the node already had a custom icon, so
					// each name keeps one entry.
					if (htComputerIcons.ContainsKey(node.Name))
					{
						htComputerIcons.Remove(node.Name);
					}
					htComputerIcons.Add(node.Name, node.ImageKey);
					saveCustomComputerIcons();
				}
			}
			if (listViewOverview.Focused)
			{
				foreach (ListViewItem item1 in listViewOverview.SelectedItems)
				{
					// Searching all children returns every node with that name, for example both
					// the copy under "All" and the one under its group, so all copies get the
					// icon.
					TreeNode[] matches = treeViewComputers.Nodes.Find(item1.Name, true);
					foreach (TreeNode node in matches)
					{
						if (sender.ToString() == "Remove")
						{
							if (htComputerIcons.ContainsKey(node.Name))
							{
								node.ImageKey = "ic_computer";
								node.SelectedImageKey = "ic_computer";
								htComputerIcons.Remove(node.Name);
								debugtextbox.Text += "\nRemoved " + node.Name;
							}
						}
						else
						{
							node.ImageKey = (string)colAvailableIcons[sender.ToString()];
							node.SelectedImageKey = (string)colAvailableIcons[sender.ToString()];
							if (htComputerIcons.ContainsKey(node.Name))
							{
								htComputerIcons.Remove(node.Name);
							}
							htComputerIcons.Add(node.Name, node.ImageKey);
						}
					}
				}
				// Saved once, after all selected items have been handled.
				saveCustomComputerIcons();
			}
		}

		/// <summary>
		/// Runs before the tree's context menu shows. It suppresses the menu for the first root
		/// node, rebuilds the group and icon submenus, and enables "Remove label" only when the
		/// selected computer has a label.
		/// </summary>
		private void menuComputerListRightClick_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (treeViewComputers.SelectedNode != null && treeViewComputers.SelectedNode == treeViewComputers.Nodes[0])
			{
				e.Cancel = true;
			}
            
			populateMoveToGroupToolstripDropDownItems();
            
			populateSetIconToolStripMenuItem();
            
			if (treeViewComputers.SelectedNode == null)
			{
				return;
			}
			if (htComputerLabels.Contains(treeViewComputers.SelectedNode.Name))
			{
				removeLabelToolStripMenuItem.Enabled = true;
			}
			else
			{
				removeLabelToolStripMenuItem.Enabled = false;
			}
		}

		/// <summary>
		/// Handles a move-to-group menu item, whose text is the target group's name. From the
		/// overview list, each selected item's matching nodes are moved, apart from folder nodes.
		/// </summary>
		private void tsi_Click(object sender, System.EventArgs e)
		{
			if (treeViewComputers.Focused)
			{
				addComputerToGroup(sender.ToString(), treeViewComputers.SelectedNode);
			}
			if (listViewOverview.Focused)
			{
				for (int i = 0; (i <= (listViewOverview.SelectedItems.Count - 1)); i++)
				{
					TreeNode[] matches = treeViewComputers.Nodes.Find(listViewOverview.SelectedItems[i].Name, true);
					foreach (TreeNode node in matches)
					{
						debugtextbox.Text = debugtextbox.Text + "\nname: " + listViewOverview.SelectedItems[i].Name + "TC: " + node.Name;
						if (node.ImageKey != "ic_folder")
						{
							addComputerToGroup(sender.ToString(), node);
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves one computer node into the group toGroup, both in file_groups and in the tree.
		/// "All" is refused and "Main Folder" is ignored. The node must be a known computer.
		/// </summary>
		private void addComputerToGroup(string toGroup, TreeNode oldNode)
		{
			if (toGroup == "All")
			{
				MessageBox.Show("You can't move items into the \"All\"-group!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (toGroup == "Main Folder")
			{
				return;
			}
			// A copy under "All" is swapped for a same-named copy under another parent, so the
			// group copy moves and "All" keeps its entry. If several are found, the last one wins.
			if (oldNode.Parent.Name == "All")
			{
				TreeNode[] sameNamedNodes = treeViewComputers.Nodes.Find(oldNode.Name, true);
				foreach (TreeNode node in sameNamedNodes)
				{
					if (node.Parent.Name != "All")
					{
						oldNode = node;
					}
				}
			}
			// A node with an empty name passes this check.
			if (!colComputers.Contains(oldNode.Name) && oldNode.Name != "")
			{
				MessageBox.Show("Not a computer!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
            
			// One slot for each line of the groups file.
			string[] groupsAndComputers_cache = new string[File.ReadAllLines(file_groups).Length];
			string line1 = "";
            
			// Reads the file into the cache line by line. The earlier ReadAllLines count sizes the
			// array to the file's line count.
			StreamReader r = new StreamReader(file_groups);
			int i = 0;
			while ((line1 = r.ReadLine()) != null)
			{
				groupsAndComputers_cache[i] = line1;
				i++;
			}
			r.Close();
            
			string grp = "";
			// Captures the text between one or more '[' and one or more ']', so "[Servers]" gives
			// "Servers". A computer line does not match and gives an empty group value.
			Regex r1 = new Regex(@"[[]+(?<group>.*)[]]+");
			// Opening without append truncates file_groups, which is why its contents were cached
			// first.
			StreamWriter file = new StreamWriter(file_groups);
            
			Boolean foundTargetGroup = false;
            
			for (int j = 0; j <= (groupsAndComputers_cache.Length - 1); j++)
			{
				if (groupsAndComputers_cache[j] != null)
				{
					// Every line equal to the computer's name is dropped, which removes it from
					// its old group.
					if (groupsAndComputers_cache[j] != oldNode.Name)
					{
						file.WriteLine(groupsAndComputers_cache[j]);
					}
					Match headerMatch = r1.Match(groupsAndComputers_cache[j]);
					grp = headerMatch.Groups["group"].Value;
					// The name is written directly under the target group's header, and only under
					// the first such header.
					if (grp == toGroup)
					{
						if (!foundTargetGroup)
						{
							file.WriteLine(oldNode.Name);
							foundTargetGroup = true;
						}
					}
				}
			}
			file.Close();
            
			// The node is detached and re-added under the root node whose Name equals the group
			// name.
			oldNode.Remove();
			if (toGroup == "Main Folder")
			{
				treeViewComputers.Nodes.Add(oldNode);
			}
			else
			{
				treeViewComputers.Nodes[toGroup].Nodes.Add(oldNode);
			}
			// colGroups maps a computer's name to its group. Remove-then-add replaces the old
			// group.
			if (colGroups.ContainsKey(oldNode.Name))
			{
				colGroups.Remove(oldNode.Name);
			}
			colGroups.Add(oldNode.Name, toGroup);
			debugtextbox.Text = debugtextbox.Text + "\nMoved: " + toGroup + "(" + oldNode.Parent.Text + "\\" + oldNode.Name + ")";
			sortComputers();

		}

		/// <summary>
		/// Runs after a tree label edit. A null Label means nothing was changed. Computer nodes get
		/// a display label. A new group node (Name "newgroupkey") is checked for duplicates and
		/// added. Any other group is renamed in file_groups, colGroups and its Name.
		/// </summary>
		private void treeViewComputers_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label == null)
			{
				return;
			}

			if (colComputers.Contains(e.Node.Name))
			{
				//the node edited is a computer, not a group-node
				if (htComputerLabels.ContainsValue(e.Label))
				{
					//node exists already
					debugtextbox.Text = debugtextbox.Text + "\nNode or Label exists: " + e.Node.Name;
					// Cancelling the edit keeps the node's old text, because the label is already
					// used by another computer.
					e.CancelEdit = true;
					MessageBox.Show("Computername or Label already exists!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					string key = e.Node.Name;
					if (htComputerLabels.ContainsKey(key))
					{
						htComputerLabels[key] = e.Label;
					}
					else
					{
						htComputerLabels.Add(key, e.Label);
					}
					// The whole label table is rewritten, one "name;label" line per entry, and
					// then reloaded through getComputerLabels.
					StreamWriter sw = new StreamWriter(file_label);
					foreach (DictionaryEntry entry in htComputerLabels)
					{
						sw.WriteLine(entry.Key + ";" + entry.Value);
					}
					sw.Close();
					getComputerLabels();
				}
			}
			else
			{
				//we are editing a node, not a computer
				if (e.Node.Name == "newgroupkey")
				{
					// The new node is renamed before the search so that it counts itself. folderCount above
					// 1 then means another folder already has this name.
					e.Node.Name = e.Label;
					int folderCount = 0;
					TreeNode[] matches = treeViewComputers.Nodes.Find(e.Label, true);
					foreach (TreeNode node in matches)
					{
						// Only folder nodes are counted, so a computer with the same name is not a
						// duplicate. For example, naming the new group "Lab" while a group "Lab"
						// exists makes the count reach 2, and the new node is removed.
						if (node.ImageKey == "ic_folder")
						{
							folderCount++;
						}
						if (folderCount > 1)
						{
							//duplicate node
							debugtextbox.Text = debugtextbox.Text + "\nNode: " + node.Name;
							e.Node.Name = e.Label;
							e.Node.Remove();
							debugtextbox.Text = debugtextbox.Text + "\nRemoved Node: " + e.Node.Name + "Duplicate!";
							MessageBox.Show("Duplicate groups are not allowed!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
					// Opened in append mode, so the new header goes at the end of the file with no
					// computers under it yet.
					StreamWriter file1 = new StreamWriter(file_groups, true);
					file1.WriteLine("[" + e.Label + "]");
					file1.Close();
					// The group is recorded under its lower-cased label, mapping to the label as
					// typed.
					colGroups.Add(e.Label.ToLower(), e.Label);
					debugtextbox.Text = debugtextbox.Text + "\nAdded group: " + e.Label;
				}
				else
				{
					//edit group:
					string grp;
					// Same read-all, rewrite-all approach as addComputerToGroup. Only the matching
					// header line is replaced, and the computer lines under it are kept.
					string[] groupsAndComputers_cache = new string[File.ReadAllLines(file_groups).Length];
					string line1 = "";
                    
					StreamReader r = new StreamReader(file_groups);
					int i = 0;
					while ((line1 = r.ReadLine()) != null)
					{
						groupsAndComputers_cache[i] = line1;
						i++;
					}
					r.Close();
                    
					Regex r1 = new Regex(@"[[]+(?<group>.*)[]]+");
					StreamWriter file = new StreamWriter(file_groups);
                    
					grp = "";
					for (int j = 0; j <= (groupsAndComputers_cache.Length - 1); j++)
					{
						if (groupsAndComputers_cache[j] != null)
						{
							Match headerMatch = r1.Match(groupsAndComputers_cache[j]);
							if (headerMatch.Success)
							{
								//we are at a group
								grp = headerMatch.Groups["group"].Value;
								// e.Node.Name still holds the old group name here, because it is
								// updated only after the file is rewritten.
								if (grp == e.Node.Name)
								{
									//this is the group we want to edit
									file.WriteLine("[" + e.Label + "]");
								}
								else
								{
									//this is another group, not the one we want to edit
									file.WriteLine(groupsAndComputers_cache[j]);
								}
							}
							else
							{
								file.WriteLine(groupsAndComputers_cache[j]);
							}
						}
					}
					file.Close();
					// The node and the computers' entries take the new name, so later moves find the group.
					foreach (object computer in new ArrayList(colGroups.Keys))
						if ((string)colGroups[computer] == e.Node.Name) colGroups[computer] = e.Label;
					e.Node.Name = e.Label;
				}
			}
		}

		/// <summary>
		/// Starts label editing from the menu. "All", "Unassigned" and the first root node cannot
		/// be renamed. computerEditedByMenu marks that this edit came from the menu.
		/// </summary>
		private void renameToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (treeViewComputers.SelectedNode.Name == "All" | treeViewComputers.SelectedNode.Name == "Unassigned" | treeViewComputers.SelectedNode == treeViewComputers.Nodes[0])
			{
				return;
			}
			else
			{
				if (treeViewComputers.LabelEdit)
				{
					computerEditedByMenu = true;
					treeViewComputers.SelectedNode.BeginEdit();
				}
			}
		}

		/// <summary>
		/// Starts a move drag carrying the dragged TreeNode, which DragDrop reads back as
		/// "System.Windows.Forms.TreeNode".
		/// </summary>
		private void treeViewComputers_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void treeViewComputers_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Drops onto a group folder or "Main Folder". The source is judged by which control has
		/// focus: the tree, the overview list or the detailed list. The dragged items' tree nodes
		/// then go to addComputerToGroup with the target's Name as the group.
		/// </summary>
		private void treeViewComputers_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeView treeView = (TreeView)(sender);
			Point p = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode target = treeView.GetNodeAt(p);
			if (target == null)
			{
				return;
			}
            
			if (target.ImageKey == "ic_folder" | (target.Name) == "Main Folder")
			{
				if (treeViewComputers.Focused)
				{
					//source is the treeview
					TreeNode source = (TreeNode)(e.Data.GetData("System.Windows.Forms.TreeNode"));

					// A computer node is always passed on, while a folder node is passed only when
					// dropped on "Main Folder".
					if (source.ImageKey != "ic_folder" || target.Name == "Main Folder")
					{
						//get everything moved
						addComputerToGroup(target.Name, source);
					}
				}
				if (listViewOverview.Focused)
				{
					foreach (ListViewItem item1 in listViewOverview.SelectedItems)
					{
						TreeNode[] matches = treeViewComputers.Nodes.Find(item1.Name, true);
						foreach (TreeNode node in matches)
						{
							if (node.ImageKey != "ic_folder")
							{
								// Copies under "All" are skipped, so only the group copy of each
								// computer is moved.
								if (node.Parent.Text != "All")
								{
									addComputerToGroup(target.Name, node);
								}
							}
						}
					}
				}
				if (detailedViewList.Focused)
				{
					foreach (ListViewItem item1 in detailedViewList.SelectedItems)
					{
						// Detailed-list items are matched by their Text, while overview items are
						// matched by Name.
						TreeNode[] matches = treeViewComputers.Nodes.Find(item1.Text, true);
						foreach (TreeNode node in matches)
						{
							if (node.ImageKey != "ic_folder")
							{
								//move matching treenode into the group
								if (node.Parent.Text != "All")
								{
									addComputerToGroup(target.Name, node);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Selects the node under the pointer as the drop target highlight, even when there is
		/// none. For computer nodes that are not the first or last root, it scrolls the neighbours
		/// and the parent into view so that dragging near an edge reveals more of the tree.
		/// </summary>
		private void treeViewComputers_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			TreeView treeView = (TreeView)(sender);
			Point p = treeView.PointToClient(new Point(e.X, e.Y));
			TreeNode target = treeView.GetNodeAt(p);
            
			treeViewComputers.SelectedNode = target;
            
			if (target == null)
			{
				return;
			}
			if (target == treeViewComputers.Nodes[0])
			{
				return;
			}
			if (target == treeViewComputers.Nodes[treeViewComputers.Nodes.Count - 1])
			{
				return;
			}
            
			if (target.ImageKey == "ic_folder")
			{
				return;
			}
			if (target.PrevNode != null && !target.PrevNode.IsVisible)
			{
				target.PrevNode.EnsureVisible();
			}
			if (target.NextNode != null && !target.NextNode.IsVisible)
			{
				target.NextNode.EnsureVisible();
			}
			if (target.Parent != null && target.Parent.Name != "Main Folder")
			{
				target.Parent.EnsureVisible();
			}
		}

		private void overviewViewList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			DoDragDrop(e.Item, DragDropEffects.Move);
		}


		/// <summary>
		/// Switches the overview filter. Any running overview thread is aborted first, so two
		/// threads never fill listViewOverview at once. The clicked button is disabled and the
		/// others enabled, and a new thread runs getOverviewList for the group named by
		/// showThisGroup.
		/// </summary>
		private void toolStripOverview_Item_Click(object sender, EventArgs e)
		{
			if (allList_Thread != null)
			{
				allList_Thread.Abort();
				allList_Thread = null;
				listViewOverview.EndUpdate();
			}
			for (int i = 0; i < toolStripOverview.Items.Count; i++)
			{
				if (toolStripOverview.Items[i] == sender)
				{
					toolStripOverview.Items[i].Enabled = false;
				}
				else
				{
					toolStripOverview.Items[i].Enabled = true;
				}
			}
			statusBarProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			showThisGroup = sender.ToString();
            
			allList_Thread = new Thread(new ThreadStart(getOverviewList));
			allList_Thread.Start();
		}

		/// <summary>
		/// Sleeps in 100 ms steps without end, so a thread running this never finishes by itself.
		/// </summary>
		private void castProgressbar()
		{
			while (true)
			{
				Thread.Sleep(100);
			}
		}

		private void detailedViewList_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void statusBar1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		}

		/// <summary>
		/// When the clipboard holds no text, GetText gives an empty string and the search box is
		/// cleared.
		/// </summary>
		private void pasteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			textBoxSearch.Text = Clipboard.GetText();
		}

		private void copyToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetText(textBoxSearch.Text);
		}

		private void detailedViewList_ItemDrag(object sender, ItemDragEventArgs e)
		{
			DoDragDrop(e.Item, DragDropEffects.Move);
		}

		/// <summary>
		/// Checks the configured directories and the script file. The alternate path is checked
		/// only when USEALTERNATEPATH is the string "True". On any failure the splash closes: OK
		/// opens the options dialog, and Cancel ends the process. It then sets flags from the
		/// helpers' marker files.
		/// </summary>
		private void checkConfigFilePaths()
		{
			////check folderBrowserDir:
			bool configErrors = false;
			if (!Directory.Exists(folderBrowserAssetDir.SelectedPath))
			{
				configErrors = true;
			}
            
			if (!Directory.Exists(folderBrowserSnapshotDir.SelectedPath))
			{
				configErrors = true;
			}
            
			if (!Directory.Exists(ALTERNATEPATH) && USEALTERNATEPATH == "True")
			{
				configErrors = true;
			}

			if (!File.Exists(PATHVBSCRIPT))
			{
				configErrors = true;
			}
            
			if (configErrors)
			{
				SplashScreen.CloseForm();
				DialogResult result = MessageBox.Show("At least one path in the config is not correct.\nPlease correct the failure!", "Error in " + file_config, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
				if (result != DialogResult.OK)
				{
					System.Environment.Exit(0);
				}
				//show the OptionsWindow
				OptionsDialog options = new OptionsDialog(this);
				options.ShowDialog();
			}
            
			////check if ATSilentUpdater is in use for automatic updates
			// The updater counts as active when its marker file was written within the last 7
			// hours. A missing file yields a write time long past, so the test fails.
			if (File.GetLastWriteTime(folderBrowserAssetDir.SelectedPath + "\\.ATSilentUpdater").AddHours(7) > System.DateTime.Now)
			{
				ATSilentUpdaterIsUsed = true;
				debugtextbox.Text += "\nSkipping Auto-Update due to ATSilentupdater";
			}
            
			////check if ATSnapper is in use for automatic snapshot
			if (File.GetLastWriteTime(folderBrowserAssetDir.SelectedPath + "\\.ATSnapper").AddHours(24) > System.DateTime.Now)
			{
				ATSnapperIsUsed = true;
				debugtextbox.Text += "\nNo Snapshot-capability due to ATSnapper";
			}
		}

		/// <summary>
		/// POSTs the current version and registration to the update service with a 5-second
		/// timeout. It returns the trimmed reply body, or the WebException message if sending or
		/// receiving fails, or null when there is no response.
		/// </summary>
		private string checkForUpdate()
		{
			WebRequest req = WebRequest.Create("http://updates.example/checkversion.php");
			req.ContentType = "application/x-www-form-urlencoded";
			req.Method = "POST";

			// Encoding.ASCII turns any non-ASCII character in these values into '?'.
			byte[] bytes = System.Text.Encoding.ASCII.GetBytes("VERSION=" + version + "&REGGED=" + registeredTo);
			req.ContentLength = bytes.Length;
			req.Timeout = 5000;
			Stream os = null;
			try
			{ // send the Post
				
				req.ContentLength = bytes.Length;   //Count bytes to send
				os = req.GetRequestStream();
				os.Write(bytes, 0, bytes.Length);         //Send it
			}
			catch (WebException ex)
			{
				return ex.Message;
			}
			finally
			{
				if (os != null)
				{
					os.Close();
				}
			}

			try
			{ // get the response
				WebResponse resp = req.GetResponse();
				if (resp == null)
				{
					return (null);
				}
				StreamReader sr = new StreamReader(resp.GetResponseStream());
				string answer = sr.ReadToEnd().Trim();
				// Closing the reader and the response frees the connection.
				sr.Close();
				resp.Close();
				return answer;
			}
			catch (WebException ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// Compares the server's reply with the running version. It returns "newerversion" or
		/// "uptodate", or null when the reply is not a number, such as an error message from
		/// checkForUpdate. If the user accepts the update, the updater is started and this process
		/// exits.
		/// </summary>
		public string checkForUpdatesNow()
		{
			string latestVersion = checkForUpdate();
			debugtextbox.Text = debugtextbox.Text + "\nLatestVersion (on the net):" + latestVersion;
			try
			{
                
				// Both values are parsed as doubles with '.' as the decimal point, whatever the
				// culture. For example, 1.27 > 1.26 counts as a newer version.
				if (Convert.ToDouble(latestVersion, System.Globalization.CultureInfo.InvariantCulture) > Convert.ToDouble(version, System.Globalization.CultureInfo.InvariantCulture))
				{
					statusBarText.Text = "There is a newer Version available (" + latestVersion + ")!";
					DialogResult result = MessageBox.Show("There is a newer Version available!(" + latestVersion + ")\nDo you want to update now?\n If you choose yes, AssetTracker will close and start AssetTrackerUpdater.", "Update now?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						// Started by its bare file name, so it is found relative to the working
						// directory or the search path.
						System.Diagnostics.Process.Start("AssetTrackerUpdater.exe");
						// The form goes first: Exit leaves it and its tray icon to finalizers, which under Mono hang or throw.
						this.Dispose();
						Environment.Exit(0);
					}
					return "newerversion";
				}
				else
				{
					return "uptodate";
				}
			}
			catch (Exception exc)
			{
				debugtextbox.Text = debugtextbox.Text + "\nThere was an error while comparing versions:" + exc.Message;
                
				return null;
			}
		}

		/// <summary>
		/// Only "uptodate" shows a message here. A newer version has its own dialog, and a null
		/// result shows nothing beyond the debug text.
		/// </summary>
		private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (checkForUpdatesNow() == "uptodate")
			{
				MessageBox.Show("Your version is up to date!", "Updater", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Applies the page setup held in pgSettings, shows the printer dialog and prints on OK.
		/// </summary>
		private void printerSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			printDoc.DefaultPageSettings = pgSettings;
			PrintDialog pd = new PrintDialog();
			pd.Document = printDoc;
			if (pd.ShowDialog() == DialogResult.OK)
			{
				// Mono's print preview leaves its preview controller on the document (.NET restores
				// it), so the default one is set again or Print only previews.
				printDoc.PrintController = new PrintControllerWithStatusDialog(new System.Drawing.Printing.StandardPrintController());
				printDoc.Print();
			}
		}

		/// <summary>
		/// Called once per printed page. It picks the list view of the selected right-hand tab and
		/// draws its column headers on each page. It then draws rows from printStoppedAtRow on:
		/// only selected rows when any are selected, otherwise all rows. A tab not listed leaves an
		/// empty ListView, so only an empty page comes out.
		/// </summary>
		private void printDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			debugtextbox.Text += "\nPrint!!";
            
			ListView tmpListView = new ListView();
			switch (tabControlRight.SelectedTab.Name)
			{
				case "tabSummary":
					tmpListView = listViewSummary;
					break;
				case "Detailed":
					tmpListView = detailedViewList;
					break;
				case "Overview":
					tmpListView = listViewOverview;
					break;
				case "Licenses":
					tmpListView = licenseViewList;
					break;
				case "Snapshots":
					tmpListView = listViewSnapShot;
					break;
				case "tabSearchResults":
					tmpListView = listViewSearchResults;
					break;
			}
			Font myFont = new Font("Arial", 8);
			Pen myPen = new Pen(Color.Black);
			Brush myBrush = Brushes.Gray;
            
			int x = 0;
			int cellPadding = 3;
			// Each header cell is outlined at its column width, filled gray 1 pixel inside the
			// outline, and its text padded 3 pixels from the left.
			foreach (ColumnHeader myColCaption in tmpListView.Columns)
			{
				//Bounds of every Header-Column
				e.Graphics.DrawRectangle(myPen, x, 0, myColCaption.Width, myFont.Height);
				//Color every Header-Column
                
				e.Graphics.FillRectangle(myBrush, x + 1, 1, myColCaption.Width - 1, myFont.Height - 2);
				//Write Header-Text
				e.Graphics.DrawString(myColCaption.Text, myFont, Brushes.Black, x + cellPadding, 0);
				x = x + myColCaption.Width;
			}
			int rowOnPage = 0;
			bool printOn = false;
			foreach (ListViewItem myItem in tmpListView.Items)
			{
				// Rows before printStoppedAtRow were printed on earlier pages. printOn turns on at
				// that row and stays on.
				if (myItem == tmpListView.Items[printStoppedAtRow])
				{
					printOn = true;
				}
				if (printOn)
				{
					if (myItem.Selected || tmpListView.SelectedItems.Count == 0)
					{
						// rowOnPage counts rows on this page. Row n is drawn at fontHeight * n, and row
						// 0's position is taken by the header.
						rowOnPage += 1;
						// s is the left edge of column u, the sum of the widths of the columns
						// before it. With widths 100 and 80, the third column's text starts at 180
						// + 3 = 183.
						int s = 0;
						int u = 0;
						for (u = 0; u < tmpListView.Columns.Count; u++)
						{
							if (u > 0)
							{
								s += tmpListView.Columns[u - 1].Width;
							}
							e.Graphics.DrawString(myItem.SubItems[u].Text, myFont, Brushes.Black, s + cellPadding, myFont.Height * rowOnPage);
						}
						// Once the row after this one would cross the bottom margin, or the page's
						// bottom in points (Mono's printer graphics draws in points, not hundredths
						// of an inch), the next page starts at the row after this one.
						if (myFont.Height * (rowOnPage + 2) >= Math.Min(e.MarginBounds.Bottom, e.PageSettings.Bounds.Bottom * 72 / 100))
						{
							// For example, with font height 13, MarginBounds.Bottom 1000 and page
							// bottom 1100, the limit is min(1000, 792) = 792. Row 59 stops the
							// page, since 13 × 61 = 793 ≥ 792, so the page holds 59 rows.
							printOn = false;
							printStoppedAtRow = myItem.Index + 1;
							e.HasMorePages = true;
							break; //print rest on next page
						}
						else
						{
							// Cleared on each row that fits, so the job ends after the page on
							// which the rows run out.
							e.HasMorePages = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// The dialog edits pgSettings in place, and Print... copies it onto the document.
		/// </summary>
		private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PageSetupDialog pageSetupDialog1 = new PageSetupDialog();
			pageSetupDialog1.PageSettings = pgSettings;
			pageSetupDialog1.AllowOrientation = true;
			pageSetupDialog1.AllowMargins = true;
			pageSetupDialog1.ShowDialog();
		}

		private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PrintPreviewDialog printPreviewDlg = new PrintPreviewDialog();
			// Mono's preview prints through a status-dialog controller it finds on the document
			// (the one Print... sets, or an earlier preview's), so a plain one is set for it to replace.
			printDoc.PrintController = new System.Drawing.Printing.StandardPrintController();
			printPreviewDlg.Document = printDoc;
			printPreviewDlg.ShowDialog();
		}

		/// <summary>
		/// Reset so that the next print or preview starts again at the first row.
		/// </summary>
		private void printDoc_EndPrint(object sender, EventArgs e)
		{
			printStoppedAtRow = 0;
		}

		/// <summary>
		/// Opens Computer Management from %SystemRoot%\system32, pointed at the selected node's
		/// name.
		/// </summary>
		private void manageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string winroot = Environment.GetEnvironmentVariable("SystemRoot");
            
			string path = winroot + @"\system32\" + "compmgmt.msc";
            
			string param = "/computer:" + treeViewComputers.SelectedNode.Name;

			Process.Start(path, param);
		}

		/// <summary>
		/// Opens Remote Desktop to the selected node's name, after checking that the client exists
		/// under system32.
		/// </summary>
		private void remoteDesktopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string winroot = Environment.GetEnvironmentVariable("SystemRoot");
            
			string path = winroot + @"\system32\" + "mstsc.exe";
            
			string param = "/v:" + treeViewComputers.SelectedNode.Name;
            
			if (!File.Exists(path))
			{
				MessageBox.Show("Could not find " + path + "!\nIf you are on Win2000 or below, you first have to install the client.", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
            
			Process.Start(path, param);
		}

		/// <summary>
		/// Opens Explorer on the selected computer's administrative C$ share.
		/// </summary>
		private void explorerCToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string path = "explorer.exe";
			string param = @"\\" + treeViewComputers.SelectedNode.Name + @"\c$";
			Process.Start(path, param);
		}

		/// <summary>
		/// Refreshes each computer in computersToUpdate, unless the silent updater was found active
		/// by checkConfigFilePaths. Invoke waits until getComputerInfo returns. The loop then polls
		/// every 100 ms while more than 10 wscript processes run, so at most about 10 scripts run
		/// at a time.
		/// </summary>
		private void updateComputerViaStartup()
		{
			if (ATSilentUpdaterIsUsed)
			{
				return;
			}
            
			foreach (string key in computersToUpdate)
			{
				////let's update computers!
				try
				{
                    
					// Started on the form's thread, whose tree and status bar it marks.
					Invoke((MethodInvoker)delegate { getComputerInfo(key); });
                    
					Process[] wscriptProcesses = Process.GetProcessesByName("wscript");
                    
					while (wscriptProcesses.Length > 10)
					{
						wscriptProcesses = Process.GetProcessesByName("wscript");
						Thread.Sleep(100);
						//wait until all processes are done working.
					}
				}
				catch (Exception ex)
				{
					debugtextbox.Text = debugtextbox.Text + "\n" + ex.Message;
				}
			}
		}

		/// <summary>
		/// Switches the left tab control to the snapshot tab.
		/// </summary>
		private void snapshotViewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tabControlLeft.SelectTab("tabSnapshots");
		}

		private void cSVToolStripMenuItem_Click(object sender, EventArgs e)
		{
			///do nothing, we only need the dropdown to be clicked
		}

		/// <summary>
		/// Adds one export item per list, each wired to exportCSV. Items are appended without
		/// clearing, so each call adds another six.
		/// </summary>
		private void populateExporterCSV()
		{
			// Each export entry's text names the list that exportCSV writes.
			ToolStripItem tsi;
			tsi = cSVToolStripMenuItem.DropDownItems.Add("Summary");
			tsi.Click += exportCSV;
			tsi = cSVToolStripMenuItem.DropDownItems.Add("Detailed");
			tsi.Click += exportCSV;
			tsi = cSVToolStripMenuItem.DropDownItems.Add("Overview");
			tsi.Click += exportCSV;
			tsi = cSVToolStripMenuItem.DropDownItems.Add("Licenses");
			tsi.Click += exportCSV;
			tsi = cSVToolStripMenuItem.DropDownItems.Add("Snapshots");
			tsi.Click += exportCSV;
			tsi = cSVToolStripMenuItem.DropDownItems.Add("Search");
			tsi.Click += exportCSV;
		}
	}
}
