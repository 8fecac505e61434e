/*
 * Shows and edits the settings held by the main AssetTracker form and writes them back through
 * at.saveOptions into its Common and Overview sections. The constructor copies current values into
 * the boxes and reads the [Overview] aliases from at.file_config into colTypes. It then starts a
 * thread that hands the scan of *.AT files back to the main form's thread, filling the indicator
 * list and checking entries that already have an alias. Options_Load sets the check boxes and
 * radio buttons, and the change handlers set wasChanged when a value differs from the loaded one.
 * Closing asks to save when wasChanged is set and wasSaved is not, then calls at.GetCommonVars.
 */
namespace AssetTracker
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Drawing;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows.Forms;
    using System.DirectoryServices;
	/// <summary>
	/// Options Screen for Asset Tracker
	/// </summary>
	public class OptionsDialog : Form
    {
		/// <summary>
		/// The owning main form. Every value shown here comes from it and saveOptions writes to it.
		/// Its Invoke runs the list scan, and the dialog also uses its folder browsers and
		/// debugtextbox directly.
		/// </summary>
		private AssetTracker at;
		/// <summary>
		/// Started at the end of the constructor. optionsDialog_OnClosing aborts it only when its
		/// state is exactly Running, and then clears the field.
		/// </summary>
		public Thread populateCats;
		/// <summary>
		/// wasChanged marks edits, and wasSaved marks a completed saveOptions. The closing handler
		/// asks to save only when the first is set and the second is not.
		/// </summary>
		public bool wasSaved = false, wasChanged = false;
		/// <summary>
		/// nonNumberEntered carries the KeyDown decision over to the KeyPress of the same
		/// keystroke.
		/// </summary>
		private bool nonNumberEntered = false, initAllListOnClose = false;

		private System.ComponentModel.IContainer components;
		private TextBox txtBoxSnapshotDirectory;
		private Button ChangeSnapshotDirectory;
		private Button buttonSaveOptions;
		private Button buttonExitOptions;
		/// <summary>
		/// ListView keyed by indicator name, because Items.Add uses the name as both key and text.
		/// Its three columns are the indicator, the alias (SubItems[1]) and an example value
		/// (SubItems[2]). Checked rows become the [Overview] section on save.
		/// </summary>
		private ListView checkedListBoxShowInAllList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Label label4;
		private TextBox txtwarningDays;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private GroupBox groupBox4;
		private GroupBox groupBox5;
		private Label labelPass;
		private Label labelUser;
		private Label labelDomain;
		private TextBox boxPassword;
		private TextBox boxUsername;
		/// <summary>
		/// radioButton2 selects a different user for manual updates and enables the domain, user
		/// and password fields. saveOptions stores its Checked value as USEDIFFUSER.
		/// </summary>
		private RadioButton radioButton2;
		/// <summary>
		/// radioButton1 is "Current user" and disables those fields.
		/// </summary>
		private RadioButton radioButton1;
		private TextBox boxDomain;
		private DirectorySearcher directorySearcher1;
		private TextBox txtdeleteDays;
		private Label label2;
		private Label label1;
		private Label label3;
		private BackgroundWorker backgroundWorker1;
		private GroupBox groupBox6;
		private GroupBox groupBox7;
		private TextBox txtboxAlternatePath;
		/// <summary>
		/// radioButtonOwnConfigNo is the "Use this:" choice, meaning the alternate path is used.
		/// Its Checked value is saved as USEALTERNATEPATH, so a stored "True" selects this button.
		/// </summary>
		private RadioButton radioButtonOwnConfigNo;
		/// <summary>
		/// radioButtonOwnConfigYes is "Use local config". It disables the alternate path box and
		/// its button.
		/// </summary>
		private RadioButton radioButtonOwnConfigYes;
		private Button buttonChangeAlternatePath;
		/// <summary>
		/// Belongs to the dialog, unlike the asset and snapshot browsers, which belong to at.
		/// </summary>
		private FolderBrowserDialog folderBrowserAlternateDirectory;
		private TextBox txtBoxPathVBScript;
		private Button button1;
		private OpenFileDialog openFileVBSCript;
		private GroupBox groupBox8;
		private CheckBox checkBoxCheckForUpdates;
		private Label label5;
		private Label label9;
		private Label label7;
		private Label label8;
		private TextBox txtAutoUpdateDays;
		private Label label6;
		private ColumnHeader columnHeader3;
		private TabControl tabControl1;
		private TabPage tabFile;
		private GroupBox groupBox1;
		private Button ChangeAssetTrackerDirectory;
		/// <summary>
		/// A MaskedTextBox, unlike the other path boxes. Its Text is compared with and saved as the
		/// asset directory.
		/// </summary>
		private MaskedTextBox txtBoxAssetDirectory;
		private TabPage tabData;
		private TabPage tabCredentials;
		private TabPage tabOverview;
		private TabPage tabMisc;
		private GroupBox groupBox9;
		private CheckBox checkBoxFilterError;
		private CheckBox checkBoxFilterErrorLabeled;
		private CheckBox checkBoxBalloonTips;
		private CheckBox checkBoxCachedMode;
		private Button buttonCleanCache;
		private Label label10;
		private Label label11;
		
		/// <summary>
		/// Key is the indicator name, value is its alias, both read from the [Overview] section of
		/// the config file.
		/// </summary>
		public Hashtable colTypes = new Hashtable();
         
        /// <summary>
        /// Needs a live main form: it reads at's folder browsers, day counts and config file path.
        /// If at.file_config cannot be opened, fillAliasHT throws out of the constructor.
        /// </summary>
        public OptionsDialog(AssetTracker at)
        {
			// Stored first because fillAliasHT and the scan thread started below both read from
			// at.
			this.at = at;
            // Creates every control, so it must come before the assignments below. The event
            // wiring it sets up is already live when they run.
            InitializeComponent();

			// set the display to our current assetdir and snapshot
			txtBoxAssetDirectory.Text		= at.folderBrowserAssetDir.SelectedPath;
			// Each assignment raises its TextChanged handler. The asset and snapshot handlers
			// compare against these same SelectedPath values, and the day boxes have no
			// TextChanged handler or an empty one, so nothing is marked as changed.
			txtBoxSnapshotDirectory.Text	= at.folderBrowserSnapshotDir.SelectedPath;
			// The day counts are shown as text, and saveOptions writes the box text back unparsed.
			// Whatever the key filter lets through is what gets stored.
			txtwarningDays.Text				= System.Convert.ToString(at.warningDays);
			txtdeleteDays.Text				= System.Convert.ToString(at.deleteDays);
            txtAutoUpdateDays.Text          = System.Convert.ToString(at.updateDays);
            // Cleared so fillAliasHT starts from an empty table and does not hit duplicate keys.
            colTypes.Clear();

			// fill the hashtable with alias and original name
			fillAliasHT();
			
			// The worker starts only after fillAliasHT has filled colTypes, because
			// populatecheckListBox reads colTypes to decide checkmarks and aliases.
			populateCats = new Thread(new ThreadStart(this.populatecheckListBox));
            // The thread itself does little: populatecheckListBox calls at.Invoke at once and
            // waits there. The scan runs on at's thread when that thread next processes messages.
            populateCats.Start();

            // The cache button is enabled only when cached mode was already active when the dialog
            // opened. Toggling the checkbox here does not change it.
            if (!at.cachedMode)
            {
                buttonCleanCache.Enabled = false;
            }

		}
		//end OptionsDialog Constructor

		/// <summary>
		/// Change the asset dir
		/// </summary>
		/// <param name="sender">Object Sender</param>
		/// <param name="e">Event Information</param>
		private void ChangeAssetTrackerDirectory_Click(object sender, System.EventArgs e)
		{
			// wasChanged is set even if the browser is cancelled, because SelectedPath then keeps
			// its previous value.
			at.folderBrowserAssetDir.ShowDialog();
			// ShowDialog sets at.folderBrowserAssetDir.SelectedPath itself, so the main form's
			// browser holds the new path before anything is saved. The TextChanged handler raised
			// here then sees equal values, which is why the flag is set explicitly on the next
			// line.
			txtBoxAssetDirectory.Text = at.folderBrowserAssetDir.SelectedPath;
			wasChanged = true;
		}	//end ChangAssetTrackerDirectory_click

		/// <summary>
		/// Change the snapshot dir
		/// </summary>
		/// <param name="sender">Object Sender</param>
		/// <param name="e">Event Information</param>
		private void ChangeSnapshotDirectory_Click(object sender, System.EventArgs e)
		{
			at.folderBrowserSnapshotDir.ShowDialog();
			// Same sequence as the asset directory. The browser updates
			// at.folderBrowserSnapshotDir.SelectedPath, the TextChanged comparison finds no
			// difference, and the next line sets the flag.
			txtBoxSnapshotDirectory.Text = at.folderBrowserSnapshotDir.SelectedPath;
			wasChanged = true;
		}	//end ChangeSnapshotDirectory_Click

		/// <summary>
		/// Initialize form state 
		/// </summary>
		/// <param name="sender">Object Sender</param>
		/// <param name="e">Event Information</param>
		public void Options_Load(object sender, System.EventArgs e)
		{

			#region Set checkboxes
            // Each control set in this method raises its change handler, and each handler compares
            // against the same at value used here, so loading leaves wasChanged false. The cached
            // mode, balloon tip and update check boxes are only ever set to true here; a false
            // setting keeps the designer's unchecked state.
            if (at.cachedMode)
            {
                checkBoxCachedMode.Checked = true;
            }

            if (at.ballonTips)
            {
                checkBoxBalloonTips.Checked = true;
            }

            // The explicit Enabled assignments matter for the false case. There Checked stays
            // false, so no CheckedChanged is raised, and the designer leaves the labeled box
            // enabled.
            if (at.filterError)
            {
                checkBoxFilterError.Checked = true;

                checkBoxFilterErrorLabeled.Enabled = true;
            }
            else
            {
                checkBoxFilterError.Checked = false;

                checkBoxFilterErrorLabeled.Enabled = false;
            }

            // filterError_Labeled is set independent of filterError
            if (!at.filterErrorLabeled)
            {
                checkBoxFilterErrorLabeled.Checked = false;
            }
            else
            {
                checkBoxFilterErrorLabeled.Checked = true;
            }


			// check proper manual update method
			if (at.manualUpdate == "True")
			{
                // manualUpdate is compared with the exact string "True", which is what
                // bool.ToString produces when saveOptions writes USEDIFFUSER. Any other value,
                // null included, selects Current user. Checking radioButton2 also runs its
                // CheckedChanged handler, which enables the credential fields.
                radioButton2.Checked = true;
                radioButton1.Checked = false;
			}
			else
			{
                // Current user: radioButton1_CheckedChanged disables the domain, user and password
                // fields.
                radioButton1.Checked = true;
                radioButton2.Checked = false;
            }

            // check proper %local% setting
            if (at.USEALTERNATEPATH == "True")
            {
                // A stored "True" means the alternate path is used, which is the "Use this:"
                // button (OwnConfigNo), so the button names read the other way round. The
                // CheckedChanged handlers enable or grey the path box to match.
                radioButtonOwnConfigYes.Checked = false;
                radioButtonOwnConfigNo.Checked = true;

            }
            else
            {
                // use %local% files
                radioButtonOwnConfigYes.Checked = true;
                radioButtonOwnConfigNo.Checked = false;
            }


            // check for updates on startup
            if (at.checkForUpdates)
            {
                checkBoxCheckForUpdates.Checked = true;
            }
			#endregion

			#region Set Textboxes

            // set our alternate dir
            txtboxAlternatePath.Text        = at.ALTERNATEPATH;

            // These three fields are filled whatever the manual update choice. When Current user
            // is selected they are only disabled.
            boxDomain.Text = at.DIFFUSERDOMAIN;
            boxUsername.Text = at.DIFFUSERNAME;
            // The password appears here in plain form behind the '*' mask. saveOptions encrypts
            // the box text with InternalConverters.encryptPass before storing DIFFUSERPASS.
            boxPassword.Text = at.DIFFUSERPASSPlain;

            txtBoxPathVBScript.Text         = at.PATHVBSCRIPT;
			#endregion

            // When the silent updater is in use, label11 is shown and label6 is dimmed. The text
            // box itself stays enabled.
            if (at.ATSilentUpdaterIsUsed)
            {
                label11.Visible = true;
                label6.Enabled = false;
            }
		}	// end Options_Load

		/// <summary>
		/// User wants to exit the options screen (Without changing anything!)
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void buttonExitOptions_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, so Exit still goes through optionsDialog_OnClosing. That
			// handler offers to save unsaved changes and can keep the dialog open.
			Close();
		}

		/// <summary>
		/// User wants to save the settings. Go ahead and do that.
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void buttonSaveOptions_Click(object sender, System.EventArgs e)
		{
			// If a path check fails, saveOptions shows a message and returns with wasSaved still
			// false, and the dialog stays open.
			saveOptions();
		}
        
		/// <summary>
		/// User wants to set an alias for an entry or wants to change the alias
		/// </summary>
		private void editAlias()
		{
			try
			{
				// Shown modally; its textBox1 carries the alias in and out.
				OptionsDisplayedAsInput optDispInput = new OptionsDisplayedAsInput();
				
				// SelectedItems[0] throws when nothing is selected. The empty catch turns that
				// into a no-op.
				optDispInput.textBox1.Text = checkedListBoxShowInAllList.SelectedItems[0].SubItems[0].Text;
				// The box starts with the indicator name from SubItems[0], fully selected. Typing
				// replaces it, and leaving it untouched makes the alias equal to the indicator.
				optDispInput.textBox1.SelectAll();

				optDispInput.ShowDialog();

				// The alias is taken as the dialog leaves it, whatever button closed it.
				checkedListBoxShowInAllList.SelectedItems[0].SubItems[1].Text = optDispInput.textBox1.Text;
				// wasChanged makes closing offer a save. initAllListOnClose makes closing ask at
				// to rebuild its overview list.
				wasChanged = true;
				initAllListOnClose = true;
			}
			catch
			{
			}
		}	// end editAlias (MouseUp - Overview-Tab)
		
		/// <summary>
		/// Populates the checkedListBox with the indicators
		/// found in the asset files.
		/// </summary>
		private void populatecheckListBox()
		{
            // The list is filled on the form's thread, which owns it; the dialog's window may not
            // exist yet, so the main form's thread (the same one) is asked.
            at.Invoke((MethodInvoker)delegate {
                // cancel if the asset directory doesn't exist
                if (!System.IO.Directory.Exists(at.folderBrowserAssetDir.SelectedPath))
                {
                    // With no asset directory the list stays empty. saveOptions then leaves the
                    // [Overview] section as it is, because it rewrites that section only when the
                    // list has items.
                    return;
                }

                // Only *.AT files are scanned, in the order GetFiles returns them.
                System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(at.folderBrowserAssetDir.SelectedPath);

                // Supportfile?
                bool supportFile = false;

                // For each file, add the indicators contained
                // in the file to the list box
                // but only if that's not an AssetTracker Support-file!
                // Comp-Name and Sup-File are not shown!!
                
                // go through each file
                foreach (System.IO.FileInfo fi in dir.GetFiles("*.AT"))
                {
                    // Declared outside the try so the catch can close the stream when reading
                    // fails. On success, closing the StreamReader also closes it.
                    System.IO.FileStream fs = null;
                    try
                    {
                        #region Read File

                        // our file to read from
                        string tempFile = at.folderBrowserAssetDir.SelectedPath + "\\" + fi.Name;

                        // actually open and read the file in
                        fs = new System.IO.FileStream(tempFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        System.IO.StreamReader sr = new System.IO.StreamReader(fs);

                        // matching items
                        string regexString = @"<+(?<type>[^@]+)>+(?<value>.+)<+";
                        // type is the text after one or more '<' up to a '>' and may not contain
                        // '@'; value runs greedily to the last '<' that follows it. For a line
                        // such as "<OS>Windows XP</OS>", type is "OS" and value is "Windows XP".
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regexString);

                        // items to check in the ? array
                        bool isInCheckedInfo = false;
                        // Per-indicator flags, reset after each new type is handled.
                        bool show = true;

                        // the checkboxes are to be enabled in the listbox
                        checkedListBoxShowInAllList.CheckBoxes = true;
                        #endregion

                        #region Show Items in CheckedList to user

                        // read line by line
                        string line;
                        // Every line of the file is examined, including lines after a SOFTWARE
                        // marker.
                        while ((line = sr.ReadLine()) != null)
                        {
                            #region Check if supportfile
                            // Check for two identifiers for system exclusive information
                            // The hashtable values and the "Personal Info" will be ignored as well


                            // splitup the each lines type and value
                            System.Text.RegularExpressions.Match m = r.Match(line);
                            // Match takes the first match anywhere in the line. When there is
                            // none, both groups read as empty strings, and the empty-type test
                            // below hides the line.
                            string type = m.Groups["type"].Value;
                            // Only the first occurrence of an indicator across all scanned files
                            // is added, because items are keyed by type. The value from that first
                            // file becomes the example shown.
                            string value = m.Groups["value"].Value;

                            // Identifier for supportfile: "SOFTWARE"
                            if (type == "SOFTWARE")
                            {
                                // A SOFTWARE line marks a support file. Reading continues to the
                                // end of this file, and the return after it ends the whole scan,
                                // so files later in GetFiles order are not read.
                                supportFile = true;
                            }
                            #endregion

                            #region Reset defaults for more readability
                            // not in list
                            if (!checkedListBoxShowInAllList.Items.ContainsKey(type))
                            {
                                // Substring(0, 8) needs at least 8 characters, which the Length > 7
                                // test guarantees.
                                if (type.Length > 7)
                                {
                                    // Services are a special case
                                    // LanMan and Win32 services will be added by the main app!
                                    if (type.Substring(0, 8) == "SERVICES" ||
                                        at.htSoftwareMapping.ContainsValue(type) ||
                                        // Ident for System/OS since AT 1.2.5 
                                        type == "OFFICELANGUAGE2002" || type == "OFFICELANGUAGE2003" ||
                                        type == "SOFTWARE")
                                    {
                                        // Hidden types: anything starting with SERVICES, anything
                                        // found among at.htSoftwareMapping's values, the two
                                        // Office language markers and SOFTWARE itself. These tests
                                        // only run for types longer than seven characters.
                                        show = false;
                                    }


                                }
                                // strange things happend...
                                if (type == "" || type.Contains("Share"))
                                {
                                    // Empty types come from lines the regex did not match. The
                                    // "Share" test is case-sensitive and matches anywhere in the
                                    // name.
                                    show = false;
                                }
                                // if we have it in our coltypes, add the checkmark
                                if (colTypes.ContainsKey(type))
                                {
                                    // colTypes holds the [Overview] entries, so an indicator that
                                    // already has an alias starts checked.
                                    isInCheckedInfo = true;
                                }

                                // Setting Checked on the new item raises ItemCheck, and that
                                // handler acts only while the list has focus.
                                if (show)
                                {
                                    // Clear Icons (old Asset-Tracker-Look)
                                    checkedListBoxShowInAllList.Items.Add(type, type, 0);


                                    // Add checkmark
                                    checkedListBoxShowInAllList.Items[type].Checked = isInCheckedInfo;

                                    // Add changed alias
                                    if (isInCheckedInfo)
                                    {
                                        // The alias comes from the config file; Convert.ToString
                                        // turns the stored object into text for the Displayed as
                                        // column.
                                        checkedListBoxShowInAllList.Items[type].SubItems.Add(System.Convert.ToString(colTypes[type]));
                                    }
                                    else
                                    {
                                        // A single space, not an empty string, marks an unaliased
                                        // row, and saveOptions writes this cell as it is.
                                        checkedListBoxShowInAllList.Items[type].SubItems.Add(" ");
                                    }

                                    // Third column: the value from this line, shown as an example.
                                    checkedListBoxShowInAllList.Items[type].SubItems.Add(value);

                                }

                                // reset defaults
                                isInCheckedInfo = false;
                                show = true;
                            }

                            #endregion
						
                        }
					
						// End of SupportFile-Detection
						// Close now
						sr.Close();
                        #endregion
					}
					catch (Exception e)
					{
						// The error is appended to the main form's debug box, and the loop moves
						// on to the next file.
						at.debugtextbox.Text += "\nThere was an error processing CheckListBox: " + e.Message;
						// fs is null when the FileStream constructor itself threw.
						if (fs != null)
							fs.Close();
					}

					// Supportfile, abort now!
                    if (supportFile)
                    {
                        // Returns from the whole delegate, so Sort is skipped for this file and no
                        // later file is scanned.
                        return;
                    }

                    // Sort by Service-ID-Name (VARCHAR)
                    checkedListBoxShowInAllList.Sort();
				}
            });
		}	// end populatecheckListBox

		/// <summary>
		/// Fills a Hashtable with alias and original name
		/// </summary>
		private void fillAliasHT()
		{
			//get the single categories
			System.IO.StreamReader cfile = new System.IO.StreamReader(at.file_config);
			
			// a line in the file
			string cl;
			
			// our section information (standard AUS-like stuff)
			string section = "";
			// section carries over from line to line and changes only when a line yields a
			// non-empty category. Every key=value line after [Overview] therefore belongs to it
			// until the next header; before any header, section is empty.
			string tmpSec = "";
			
			// and our regex
			string catclosedregex = @"[[]+(?<category>.*)[]]+";
			// Category is the text between one or more '[' and one or more ']', so "[Overview]"
			// gives "Overview". A bracketed span anywhere in a line counts; a line without one
			// yields an empty group.
			System.Text.RegularExpressions.Regex crr = new System.Text.RegularExpressions.Regex(catclosedregex);
			
			// matching items
			string regexString = @"(?<type>.*)=+(?<alias>.*)";
			// The greedy type group splits at the last '=': "CPU=Processor" gives "CPU" and
			// "Processor", while "A=B=C" gives "A=B" and "C". Lines without '=' are skipped, and
			// the section name must match "Overview" exactly. Hashtable.Add throws on a repeated
			// type, which ends the constructor with an exception.
			System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(regexString);
	
			// read each line
			while ((cl = cfile.ReadLine()) != null)
			{
				// initial match
				System.Text.RegularExpressions.Match crmatch = crr.Match(cl);
				
				tmpSec = crmatch.Groups["category"].Value;
				
				if(tmpSec != "")
				{
					section = tmpSec;
				}

				// only on overview section
				if (r.IsMatch(cl) && section == "Overview")
				{

					// create our key and value
                    System.Text.RegularExpressions.Match aliasMatch = r.Match(cl);

                    // add our match to the hashtable
                    colTypes.Add(aliasMatch.Groups["type"].Value, aliasMatch.Groups["alias"].Value);

				}
			}
			
			cfile.Close();
		}	// end fillAliasHT

		/// <summary>
		/// Only called on close and save/update collection
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void optionsDialog_OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Don't save here..ask the user if he is sure.
			if (wasChanged && !wasSaved)
			{
				// Do you want to save the changes?
				System.Windows.Forms.DialogResult DRMsgIfWasChanged = System.Windows.Forms.MessageBox.Show(
					"You did not save your changes. Do you want to save it now?",
					"Saving settings",
					System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question);

				// The user want to save the changes independent if there is some character typed in the directory-textbox
				if (DRMsgIfWasChanged == System.Windows.Forms.DialogResult.Yes)
				{
					// If saveOptions rejects a path it returns without setting wasSaved, and the
					// dialog stays open so the path can be corrected.
					saveOptions();
					if (!wasSaved)
					{
						// Cancelling keeps the form open. The return also skips the thread abort
						// and at.GetCommonVars, so both happen only on a real close.
						e.Cancel = true;
						return;
					}
				}
			}

			// close the thread (at first, if running)
			if (populateCats.ThreadState == System.Threading.ThreadState.Running)
			{
				// ThreadState must equal Running exactly; a finished thread is Stopped and is left
				// alone.
				populateCats.Abort();
				populateCats = null;
			}

			// update some ASSET-TRACKER vars
			at.GetCommonVars();


			// refresh all asset list 
			if (initAllListOnClose)
			{
				// at.GetCommonVars runs on every close that is not cancelled, whether or not
				// anything was saved. The overview list is rebuilt only if editAlias changed an
				// alias.
				at.getOverviewList();
			}
		}

		/// <summary>
		/// Save the options in the config file, which must exist!
		/// </summary>
		private void saveOptions()
		{

			// check if the asset directory exists
			if (!System.IO.Directory.Exists(txtBoxAssetDirectory.Text))
			{
				// All path checks run before the first write, so a rejected path leaves the config
				// untouched and wasSaved false.
				System.Windows.Forms.MessageBox.Show("Asset-Folder does not exist.", "Error!");
				return;
			}
			// check if the snapshot directory exists
			if (!System.IO.Directory.Exists(txtBoxSnapshotDirectory.Text))
			{
				System.Windows.Forms.MessageBox.Show("Snapshot-Folder does not exist.", "Error!");
				return;
			}

            // check if the alternate directory exists
            if (!System.IO.Directory.Exists(txtboxAlternatePath.Text) && !radioButtonOwnConfigYes.Checked)
            {
                // The alternate folder is checked only when "Use this:" is selected. With local
                // config a missing folder passes, and its text is still saved below.
                System.Windows.Forms.MessageBox.Show("Alternate-Folder does not exist.", "Error!");
                return;
            }


            // check if the VBScript-File exists
            if (!System.IO.File.Exists(txtBoxPathVBScript.Text))
            {
                // The VBScript file must exist whatever the other choices are.
                System.Windows.Forms.MessageBox.Show("VBScript-File does not exist.\n\nIf you don't want to use a different, choose the local file in your AssetTracker-homedirectory!", "Error!");
                return;
            }

            // encrypt the users password
            string pass = InternalConverters.encryptPass(boxPassword.Text);


			
			// ASSETDIRECTORY
			at.saveOptions("Common", "ASSETDIRECTORY", txtBoxAssetDirectory.Text);

			// SNAPSHOTDIRECTORY
			at.saveOptions("Common", "SNAPSHOTDIRECTORY", txtBoxSnapshotDirectory.Text);

            // FILTERERRORLABELED [New in AT 1.2.2]
            at.saveOptions("Common", "FILTERERRORLABELED", checkBoxFilterErrorLabeled.Checked.ToString());

            // FILTERERROR [New in AT 1.2.2]
            at.saveOptions("Common", "FILTERERROR", checkBoxFilterError.Checked.ToString());

			// WARNINGDAYS
			at.saveOptions("Common", "WARNINGDAYS", txtwarningDays.Text);

			// UPDATEDAYS [because of ATSilentUpdater]
            at.saveOptions("Common", "UPDATEDAYS", txtAutoUpdateDays.Text);

			// DELETEDAYS
			at.saveOptions("Common", "DELETEDAYS", txtdeleteDays.Text);


            // USEDIFFUSER
            at.saveOptions("Common", "USEDIFFUSER", radioButton2.Checked.ToString());

            // DIFF.USER-DOMAIN
            at.saveOptions("Common", "DIFFUSERDOMAIN", boxDomain.Text);

            // DIFF.USER-NAME
            at.saveOptions("Common", "DIFFUSERNAME", boxUsername.Text);

            // DIFF.USER-PASSWORD
            at.saveOptions("Common", "DIFFUSERPASS", pass);
            
            
            // use %local% version [New in AT 1.2.3-rc5]
            at.saveOptions("Common", "USEALTERNATEPATH", radioButtonOwnConfigNo.Checked.ToString());
            
            // Written whether or not the alternate path is in use, so the path is kept while local
            // config is chosen.
            at.saveOptions("Common", "ALTERNATEPATH", txtboxAlternatePath.Text);

            // After the remaining Common keys, the [Overview] section is cleared with the
            // "!!CLEAR!!" key. It is then rewritten with one entry per checked row, keyed by
            // indicator with its alias, but only when the list has items; unchecked rows are
            // dropped.
            at.saveOptions("Common", "PATHVBSCRIPT", txtBoxPathVBScript.Text);

            // the check for updates option
            at.saveOptions("Common", "CHECKFORUPDATES", checkBoxCheckForUpdates.Checked.ToString());

            // the chached mode option
            at.saveOptions("Common", "CACHEDMODE", checkBoxCachedMode.Checked.ToString());

            // balloon tips
            at.saveOptions("Common", "BALLOONTIPS", checkBoxBalloonTips.Checked.ToString());
            
			// OVERVIEW
            // Only if there are items in collection
            if (checkedListBoxShowInAllList.Items.Count > 0)
            {
                // Clear the old one
                at.saveOptions("Overview", "!!CLEAR!!", "");

                // save each checked item with its alias
                foreach (System.Windows.Forms.ListViewItem lvi in checkedListBoxShowInAllList.CheckedItems)
                {
                    // SubItems[1] is the "Displayed as" column. It holds " " for unaliased entries
                    // and "" for entries unchecked by the user.
                    at.saveOptions("Overview", lvi.Text, lvi.SubItems[1].Text);
                }
            }


			// we did our stuff, everything is finde now
			wasSaved = true;
		}	// end saveOptions

		/// <summary>
		/// Remember whether the user entered a non number
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void warningDays_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The user entered a non number
			nonNumberEntered = false;
			// The decision is made on KeyDown because KeyCode is only available there. The
			// suppression has to happen in KeyPress, where Handled stops the character. Backspace
			// and both digit rows pass. Keys that raise no KeyPress, such as Delete or the arrows,
			// are unaffected.
			if ((e.KeyCode < System.Windows.Forms.Keys.D0 || e.KeyCode > System.Windows.Forms.Keys.D9) && 
				(e.KeyCode < System.Windows.Forms.Keys.NumPad0 || e.KeyCode > System.Windows.Forms.Keys.NumPad9) && 
				e.KeyCode != System.Windows.Forms.Keys.Back)
			{
				// Shared by txtwarningDays, txtAutoUpdateDays and txtdeleteDays. Typing 'a' gives
				// Keys.A, outside both digit ranges, so the flag is set; typing '7' gives Keys.D7
				// and leaves it false.
				nonNumberEntered = true;
			}
		}	// end warningDays_KeyDown

		/// <summary>
		/// Suppress the key, if a non number was entered
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event Information</param>
		private void warningDays_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
            // Accepted keys, Backspace included, mark the dialog changed. This is how the three
            // day boxes record edits, since none of them has a TextChanged handler that does.
            if (nonNumberEntered)
			{
				// Only the typed character is dropped.
				e.Handled = true;
			}
			else
			{
				this.wasChanged = true;
			}
		}   // end warningDays_KeyPress
				
		/// <summary>
		/// Asks for an alias when an item gets checked,
		/// clears the alias when it gets unchecked.
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void checkedListBoxShowInAllList_ItemCheck(object sender, EventArgs e)
		{
			// If the item is checked, open a dialog to
			// enter the alias/displayed as name from the user
			if(checkedListBoxShowInAllList.Focused)
			{
				// Relies on the MouseDown handler having selected the clicked item first.
				if(checkedListBoxShowInAllList.SelectedItems[0].Checked == false)
				{
					// ItemCheck is raised before the new state applies, so Checked == false means
					// the row is being checked and the alias dialog opens. The Focused test
					// ignores the Checked assignments the scan makes while the list lacks focus.
					editAlias();
				}
				else
				{
                    // Unchecking blanks the alias. saveOptions writes only checked rows, so the
                    // entry drops out of [Overview] on the next save.
                    checkedListBoxShowInAllList.SelectedItems[0].SubItems[1].Text = "";
					wasChanged = true;
				}
			}
		}	// end checkedListBoxShowInAllList_ItemCheck

		/// <summary>
		/// Selects the row under a left click, so the ItemCheck handler, which reads
		/// SelectedItems[0], works on the clicked row. MultiSelect is off, so that is the only
		/// selected item.
		/// </summary>
		private void checkedListBoxShowInAllList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				try
				{
					// GetItemAt returns null when the click misses every item. The empty catch
					// absorbs the resulting exception.
					checkedListBoxShowInAllList.GetItemAt(e.X, e.Y).Selected = true;
				}
				catch
				{
				}
			}
		}	//end checkedListBoxShowInAllList_MouseDown
		
		/// <summary>
		/// User did not user diff user
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			// The two credential buttons are kept mutually exclusive by hand, and the domain, user
			// and password fields are enabled only for the different-user choice.
			if(radioButton1.Checked)
			{
				// Disabled credential fields keep their text, and saveOptions still writes domain,
				// user and password whichever button is selected.
				radioButton2.Checked = false;
				labelDomain.Enabled = false;
				labelUser.Enabled = false;
				labelPass.Enabled = false;
				boxDomain.Enabled = false;
				boxPassword.Enabled = false;
				boxUsername.Enabled = false;
			}
		}	// end radioButton1_CheckedChanged

		/// <summary>
		/// User wants to use diff user for updates
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			if(radioButton2.Checked)
			{
				radioButton1.Checked = false;
				labelDomain.Enabled = true;
				labelUser.Enabled = true;
				labelPass.Enabled = true;
				boxDomain.Enabled = true;
				boxPassword.Enabled = true;
				boxUsername.Enabled = true;
			}
		}	// end radioButton2_CheckedChanged

		/// <summary>
		/// User entered a different domain
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void boxDomain_TextChanged(object sender, EventArgs e)
		{
			// Compared with the loaded value, so retyping the original text still leaves
			// wasChanged set from the earlier edit.
			if (boxDomain.Text != at.DIFFUSERDOMAIN)
			{
				wasChanged = true;
			}
		}	// end boxDomain_TextChanged

		/// <summary>
		/// User entered a different username
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void boxUsername_TextChanged(object sender, EventArgs e)
		{
			if (boxUsername.Text != at.DIFFUSERNAME)
			{
				wasChanged = true;
			}
		}	// end boxUsername_TextChanged

		/// <summary>
		/// Pass changed
		/// </summary>
		/// <param name="sender">Object sender</param>
		/// <param name="e">Event information</param>
		private void boxPassword_TextChanged(object sender, EventArgs e)
		{
			// Compared with the plain password loaded in Options_Load, not with the encrypted
			// stored form.
			if (boxPassword.Text != at.DIFFUSERPASSPlain)
			{
				wasChanged = true;
			}
		}	// end boxPassword_TextChanged

        /// <summary>
        /// Any mouse click counts as a change, even on the already selected button. Choosing by
        /// keyboard raises no MouseClick and so marks nothing.
        /// </summary>
        private void radioButton1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            wasChanged = true;
        }	// end radioButton1_MouseClick

		private void radioButton2_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			wasChanged = true;
		}	// end radioButton2_MouseClick

		/// <summary>
		/// Typed edits mark a change when they differ from the current path in at's browser.
		/// </summary>
		private void txtBoxAssetDirectory_TextChanged(object sender, System.EventArgs e)
		{
			if (txtBoxAssetDirectory.Text != at.folderBrowserAssetDir.SelectedPath)
			{
				wasChanged = true;
			}
		}

		private void txtBoxSnapshotDirectory_TextChanged(object sender, EventArgs e)
		{
			if (txtBoxSnapshotDirectory.Text != at.folderBrowserSnapshotDir.SelectedPath)
			{
				wasChanged = true;
			}
		}

        /// <summary>
        /// Also fires when button1_Click fills the box, which is how a browsed script path gets
        /// marked.
        /// </summary>
        private void txtBoxPathVBScript_TextChanged(object sender, System.EventArgs e)
        {
            if (txtBoxPathVBScript.Text != at.PATHVBSCRIPT)
            {
                wasChanged = true;
            }
        }

        private void txtboxAlternatePath_TextChanged(object sender, System.EventArgs e)
        {
            if (txtboxAlternatePath.Text != at.ALTERNATEPATH)
            {
                wasChanged = true;
            }
        }

        /// <summary>
        /// Not preset from at.ALTERNATEPATH here; its SelectedPath starts empty or holds the last
        /// browse in this dialog.
        /// </summary>
        private void ChangeAlternatePath_Click(object sender, System.EventArgs e)
        {
            // On cancel SelectedPath is unchanged, but the box is still overwritten and marked
            // changed.
            folderBrowserAlternateDirectory.ShowDialog();

            txtboxAlternatePath.Text = folderBrowserAlternateDirectory.SelectedPath;

            wasChanged = true;
        }

        private void radioButtonOwnConfigYes_CheckedChanged(object sender, System.EventArgs e)
        {
            // Local config disables and greys the path box and its button. "Use this:" re-enables
            // them.
            if (radioButtonOwnConfigYes.Checked)
            {
                radioButtonOwnConfigNo.Checked = false;
                // A stored "True" means "Use this:" was active, so choosing local config compares
                // True with False and marks a change. With "False" stored, it does not.
                if ((at.USEALTERNATEPATH == "True") != radioButtonOwnConfigNo.Checked)
                    wasChanged = true;
                txtboxAlternatePath.Enabled = false;
                // InactiveBorder shades the disabled box; the other handler restores Window.
                txtboxAlternatePath.BackColor = SystemColors.InactiveBorder;
                buttonChangeAlternatePath.Enabled = false;
            }
        }

        private void radioButtonOwnConfigNo_CheckedChanged(object sender, System.EventArgs e)
        {
            if (radioButtonOwnConfigNo.Checked)
            {
                radioButtonOwnConfigYes.Checked = false;
                // Mirror of the check in the local config handler: selecting "Use this:" marks a
                // change only when the stored value was not "True".
                if ((at.USEALTERNATEPATH == "True") != radioButtonOwnConfigNo.Checked)
                    wasChanged = true;
                txtboxAlternatePath.Enabled = true;
                txtboxAlternatePath.BackColor = SystemColors.Window;
                buttonChangeAlternatePath.Enabled = true;

            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // FileName is preset before ShowDialog, so a cancelled dialog puts "AssetTracker.vbs"
            // into the box.
            openFileVBSCript.DefaultExt = "vbs";
            openFileVBSCript.FileName = "AssetTracker.vbs";
            openFileVBSCript.Filter = "AssetTracker-ScriptFile (*.vbs)|*.vbs";

            openFileVBSCript.ShowDialog();

            // No flag is set here. txtBoxPathVBScript_TextChanged marks the change when the chosen
            // path differs from at.PATHVBSCRIPT.
            txtBoxPathVBScript.Text = openFileVBSCript.FileName;
        }


        private void checkBoxCheckForUpdates_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkBoxCheckForUpdates.Checked != at.checkForUpdates)
                wasChanged = true;
        }

        /// <summary>
        /// Wired to both txtdeleteDays and txtAutoUpdateDays and does nothing; edits in those boxes
        /// are recorded by warningDays_KeyPress.
        /// </summary>
        private void txtdeleteDays_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void checkedListBoxShowInAllList_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void checkBoxFilterError_CheckedChanged(object sender, System.EventArgs e)
        {
            // Compared with the loaded setting. Once set, the flag stays set even if the box is
            // switched back.
            if (checkBoxFilterError.Checked != at.filterError)
                wasChanged = true;
            // The labeled option is meaningful only while error filtering is on.
            if (checkBoxFilterError.Checked)
            {
                checkBoxFilterErrorLabeled.Enabled = true;
            }
            else
            {
                checkBoxFilterErrorLabeled.Enabled = false;
            }
        }

        private void checkBoxBalloonTips_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxBalloonTips.Checked != at.ballonTips)
                this.wasChanged = true;
        }

        private void buttonCleanCache_Click(object sender, EventArgs e)
        {
            // The delete and refill run on the UI thread and block it. The disabled button and
            // changed text show this, and both are restored at the end.
            buttonCleanCache.Enabled = false;
            buttonCleanCache.Text = "Please wait";
            // Forces a repaint so "Please wait" shows before the blocking delete loop.
            buttonCleanCache.Update();

            // The cache lives in an AssetTracker folder under the %tmp% directory.
            string dir_cachedata = System.Environment.GetEnvironmentVariable("tmp") + "\\AssetTracker";
            
            System.IO.DirectoryInfo ddir = new System.IO.DirectoryInfo(dir_cachedata);
            // Only *.AT files are removed; other files in the folder stay.
            foreach (System.IO.FileInfo fi in ddir.GetFiles("*.AT"))
            {
                try
                {
                    // A file that cannot be deleted is logged and skipped, so the rest are still
                    // removed.
                    fi.Delete();
                }
                catch(Exception er)
                {
                    at.debugtextbox.Text += "\nError in cleancache: " + er.Message;
                }           
            }

            // Refills the cache after the old .AT files are gone.
            at.cacheData();

            buttonCleanCache.Enabled = true;
            buttonCleanCache.Text = "Clean cache";
        }
		
		#region Main Methods
		/// <summary>
		/// Clean up
		/// </summary>
		/// <param name="disposing">Dispose?</param>
		protected override void Dispose( bool disposing )
		{
			// components is null when the designer created no container-owned components.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			// The base Form then releases its own window and controls.
			base.Dispose( disposing );
		}	// end Dispose

		#region Windows-Forms Designer
		/// <summary>
		/// Designer generated code
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
            this.txtBoxSnapshotDirectory = new System.Windows.Forms.TextBox();
            this.ChangeSnapshotDirectory = new System.Windows.Forms.Button();
            this.buttonSaveOptions = new System.Windows.Forms.Button();
            this.buttonExitOptions = new System.Windows.Forms.Button();
            this.checkedListBoxShowInAllList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label4 = new System.Windows.Forms.Label();
            this.txtwarningDays = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAutoUpdateDays = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtdeleteDays = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.labelPass = new System.Windows.Forms.Label();
            this.labelUser = new System.Windows.Forms.Label();
            this.labelDomain = new System.Windows.Forms.Label();
            this.boxPassword = new System.Windows.Forms.TextBox();
            this.boxUsername = new System.Windows.Forms.TextBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.boxDomain = new System.Windows.Forms.TextBox();
            this.directorySearcher1 = new System.DirectoryServices.DirectorySearcher();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtBoxPathVBScript = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.buttonChangeAlternatePath = new System.Windows.Forms.Button();
            this.txtboxAlternatePath = new System.Windows.Forms.TextBox();
            this.radioButtonOwnConfigNo = new System.Windows.Forms.RadioButton();
            this.radioButtonOwnConfigYes = new System.Windows.Forms.RadioButton();
            this.folderBrowserAlternateDirectory = new System.Windows.Forms.FolderBrowserDialog();
            this.openFileVBSCript = new System.Windows.Forms.OpenFileDialog();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.checkBoxBalloonTips = new System.Windows.Forms.CheckBox();
            this.checkBoxCachedMode = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckForUpdates = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabFile = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCleanCache = new System.Windows.Forms.Button();
            this.ChangeAssetTrackerDirectory = new System.Windows.Forms.Button();
            this.txtBoxAssetDirectory = new System.Windows.Forms.MaskedTextBox();
            this.tabData = new System.Windows.Forms.TabPage();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.checkBoxFilterErrorLabeled = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterError = new System.Windows.Forms.CheckBox();
            this.tabCredentials = new System.Windows.Forms.TabPage();
            this.tabOverview = new System.Windows.Forms.TabPage();
            this.tabMisc = new System.Windows.Forms.TabPage();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabFile.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabData.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabCredentials.SuspendLayout();
            this.tabOverview.SuspendLayout();
            this.tabMisc.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtBoxSnapshotDirectory
            // 
            this.txtBoxSnapshotDirectory.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoxSnapshotDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoxSnapshotDirectory.Location = new System.Drawing.Point(9, 19);
            this.txtBoxSnapshotDirectory.Name = "txtBoxSnapshotDirectory";
            this.txtBoxSnapshotDirectory.Size = new System.Drawing.Size(246, 20);
            this.txtBoxSnapshotDirectory.TabIndex = 1;
            this.txtBoxSnapshotDirectory.TextChanged += new System.EventHandler(this.txtBoxSnapshotDirectory_TextChanged);
            // 
            // ChangeSnapshotDirectory
            // 
            this.ChangeSnapshotDirectory.Location = new System.Drawing.Point(261, 19);
            this.ChangeSnapshotDirectory.Name = "ChangeSnapshotDirectory";
            this.ChangeSnapshotDirectory.Size = new System.Drawing.Size(75, 21);
            this.ChangeSnapshotDirectory.TabIndex = 2;
            this.ChangeSnapshotDirectory.Text = "Change";
            this.ChangeSnapshotDirectory.UseVisualStyleBackColor = true;
            this.ChangeSnapshotDirectory.Click += new System.EventHandler(this.ChangeSnapshotDirectory_Click);
            // 
            // buttonSaveOptions
            // 
            this.buttonSaveOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSaveOptions.Location = new System.Drawing.Point(400, 476);
            this.buttonSaveOptions.Name = "buttonSaveOptions";
            this.buttonSaveOptions.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveOptions.TabIndex = 9;
            this.buttonSaveOptions.Text = "Save";
            this.buttonSaveOptions.UseVisualStyleBackColor = true;
            this.buttonSaveOptions.Click += new System.EventHandler(this.buttonSaveOptions_Click);
            // 
            // buttonExitOptions
            // 
            this.buttonExitOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExitOptions.Location = new System.Drawing.Point(481, 476);
            this.buttonExitOptions.Name = "buttonExitOptions";
            this.buttonExitOptions.Size = new System.Drawing.Size(75, 23);
            this.buttonExitOptions.TabIndex = 10;
            this.buttonExitOptions.Text = "Exit";
            this.buttonExitOptions.UseVisualStyleBackColor = true;
            this.buttonExitOptions.Click += new System.EventHandler(this.buttonExitOptions_Click);
            // 
            // checkedListBoxShowInAllList
            // 
            this.checkedListBoxShowInAllList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBoxShowInAllList.CheckBoxes = true;
            this.checkedListBoxShowInAllList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.checkedListBoxShowInAllList.Location = new System.Drawing.Point(8, 17);
            this.checkedListBoxShowInAllList.MultiSelect = false;
            this.checkedListBoxShowInAllList.Name = "checkedListBoxShowInAllList";
            this.checkedListBoxShowInAllList.Size = new System.Drawing.Size(526, 381);
            this.checkedListBoxShowInAllList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.checkedListBoxShowInAllList.TabIndex = 15;
            this.checkedListBoxShowInAllList.TabStop = false;
            this.checkedListBoxShowInAllList.UseCompatibleStateImageBehavior = false;
            this.checkedListBoxShowInAllList.View = System.Windows.Forms.View.Details;
            this.checkedListBoxShowInAllList.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxShowInAllList_SelectedIndexChanged);
            this.checkedListBoxShowInAllList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.checkedListBoxShowInAllList_MouseDown);
            this.checkedListBoxShowInAllList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxShowInAllList_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Indicator";
            this.columnHeader1.Width = 157;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Displayed as";
            this.columnHeader2.Width = 110;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Example";
            this.columnHeader3.Width = 480;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(215, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Show warning, if computer-info is older than ";
            // 
            // txtwarningDays
            // 
            this.txtwarningDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtwarningDays.Location = new System.Drawing.Point(221, 14);
            this.txtwarningDays.Name = "txtwarningDays";
            this.txtwarningDays.Size = new System.Drawing.Size(25, 20);
            this.txtwarningDays.TabIndex = 1;
            this.txtwarningDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtwarningDays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.warningDays_KeyDown);
            this.txtwarningDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.warningDays_KeyPress);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtBoxSnapshotDirectory);
            this.groupBox2.Controls.Add(this.ChangeSnapshotDirectory);
            this.groupBox2.Location = new System.Drawing.Point(0, 66);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(540, 50);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Snapshot directory";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.txtAutoUpdateDays);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.txtwarningDays);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.txtdeleteDays);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(540, 89);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "ComputerTree";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label11.Location = new System.Drawing.Point(344, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(147, 28);
            this.label11.TabIndex = 27;
            this.label11.Text = "Inactive: Setting will be used \r\nfor ATSilentUpdater!";
            this.label11.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(278, 41);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "(0 to disable)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(247, 41);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "days.";
            // 
            // txtAutoUpdateDays
            // 
            this.txtAutoUpdateDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAutoUpdateDays.Location = new System.Drawing.Point(221, 38);
            this.txtAutoUpdateDays.Name = "txtAutoUpdateDays";
            this.txtAutoUpdateDays.Size = new System.Drawing.Size(25, 20);
            this.txtAutoUpdateDays.TabIndex = 2;
            this.txtAutoUpdateDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAutoUpdateDays.TextChanged += new System.EventHandler(this.txtdeleteDays_TextChanged);
            this.txtAutoUpdateDays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.warningDays_KeyDown);
            this.txtAutoUpdateDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.warningDays_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(178, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Auto-Update on startup, if older than";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(278, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "(0 to disable)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(247, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "days.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(278, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "(0 to disable)";
            // 
            // txtdeleteDays
            // 
            this.txtdeleteDays.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdeleteDays.Location = new System.Drawing.Point(221, 62);
            this.txtdeleteDays.Name = "txtdeleteDays";
            this.txtdeleteDays.Size = new System.Drawing.Size(25, 20);
            this.txtdeleteDays.TabIndex = 3;
            this.txtdeleteDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtdeleteDays.TextChanged += new System.EventHandler(this.txtdeleteDays_TextChanged);
            this.txtdeleteDays.KeyDown += new System.Windows.Forms.KeyEventHandler(this.warningDays_KeyDown);
            this.txtdeleteDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.warningDays_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(247, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "days.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Delete, if older than";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkedListBoxShowInAllList);
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(540, 404);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Items in Overviewlist";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.labelPass);
            this.groupBox5.Controls.Add(this.labelUser);
            this.groupBox5.Controls.Add(this.labelDomain);
            this.groupBox5.Controls.Add(this.boxPassword);
            this.groupBox5.Controls.Add(this.boxUsername);
            this.groupBox5.Controls.Add(this.radioButton2);
            this.groupBox5.Controls.Add(this.radioButton1);
            this.groupBox5.Controls.Add(this.boxDomain);
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(540, 119);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Credentials for manual updates";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(257, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(221, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "(Keep empty to use a (remote) local account.)";
            // 
            // labelPass
            // 
            this.labelPass.AutoSize = true;
            this.labelPass.Location = new System.Drawing.Point(27, 94);
            this.labelPass.Name = "labelPass";
            this.labelPass.Size = new System.Drawing.Size(53, 13);
            this.labelPass.TabIndex = 7;
            this.labelPass.Text = "Password";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(27, 68);
            this.labelUser.Name = "labelUser";
            this.labelUser.Size = new System.Drawing.Size(29, 13);
            this.labelUser.TabIndex = 6;
            this.labelUser.Text = "User";
            // 
            // labelDomain
            // 
            this.labelDomain.AutoSize = true;
            this.labelDomain.Location = new System.Drawing.Point(27, 42);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.Size = new System.Drawing.Size(43, 13);
            this.labelDomain.TabIndex = 5;
            this.labelDomain.Text = "Domain";
            // 
            // boxPassword
            // 
            this.boxPassword.Location = new System.Drawing.Point(90, 91);
            this.boxPassword.Name = "boxPassword";
            this.boxPassword.PasswordChar = '*';
            this.boxPassword.Size = new System.Drawing.Size(161, 20);
            this.boxPassword.TabIndex = 5;
            this.boxPassword.TextChanged += new System.EventHandler(this.boxPassword_TextChanged);
            // 
            // boxUsername
            // 
            this.boxUsername.Location = new System.Drawing.Point(90, 65);
            this.boxUsername.Name = "boxUsername";
            this.boxUsername.Size = new System.Drawing.Size(161, 20);
            this.boxUsername.TabIndex = 4;
            this.boxUsername.TextChanged += new System.EventHandler(this.boxUsername_TextChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 42);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 2;
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButton2_MouseClick);
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 19);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(82, 17);
            this.radioButton1.TabIndex = 1;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Current user";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.radioButton1_MouseClick);
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // boxDomain
            // 
            this.boxDomain.Location = new System.Drawing.Point(90, 39);
            this.boxDomain.Name = "boxDomain";
            this.boxDomain.Size = new System.Drawing.Size(161, 20);
            this.boxDomain.TabIndex = 3;
            this.boxDomain.TextChanged += new System.EventHandler(this.boxDomain_TextChanged);
            // 
            // directorySearcher1
            // 
            this.directorySearcher1.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher1.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
            this.directorySearcher1.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.button1);
            this.groupBox6.Controls.Add(this.txtBoxPathVBScript);
            this.groupBox6.Location = new System.Drawing.Point(0, 132);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(540, 50);
            this.groupBox6.TabIndex = 3;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Use this VBScript";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(261, 17);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 21);
            this.button1.TabIndex = 2;
            this.button1.Text = "Change";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // txtBoxPathVBScript
            // 
            this.txtBoxPathVBScript.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoxPathVBScript.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoxPathVBScript.Location = new System.Drawing.Point(9, 19);
            this.txtBoxPathVBScript.Name = "txtBoxPathVBScript";
            this.txtBoxPathVBScript.Size = new System.Drawing.Size(246, 20);
            this.txtBoxPathVBScript.TabIndex = 1;
            this.txtBoxPathVBScript.TextChanged += new System.EventHandler(this.txtBoxPathVBScript_TextChanged);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.buttonChangeAlternatePath);
            this.groupBox7.Controls.Add(this.txtboxAlternatePath);
            this.groupBox7.Controls.Add(this.radioButtonOwnConfigNo);
            this.groupBox7.Controls.Add(this.radioButtonOwnConfigYes);
            this.groupBox7.Location = new System.Drawing.Point(0, 198);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(538, 97);
            this.groupBox7.TabIndex = 4;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Alternate path to licenses, winversions and groups-files for shared usage";
            // 
            // buttonChangeAlternatePath
            // 
            this.buttonChangeAlternatePath.Location = new System.Drawing.Point(261, 65);
            this.buttonChangeAlternatePath.Name = "buttonChangeAlternatePath";
            this.buttonChangeAlternatePath.Size = new System.Drawing.Size(75, 21);
            this.buttonChangeAlternatePath.TabIndex = 3;
            this.buttonChangeAlternatePath.Text = "Change";
            this.buttonChangeAlternatePath.UseVisualStyleBackColor = true;
            this.buttonChangeAlternatePath.Click += new System.EventHandler(this.ChangeAlternatePath_Click);
            // 
            // txtboxAlternatePath
            // 
            this.txtboxAlternatePath.BackColor = System.Drawing.SystemColors.Window;
            this.txtboxAlternatePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtboxAlternatePath.Location = new System.Drawing.Point(9, 67);
            this.txtboxAlternatePath.Name = "txtboxAlternatePath";
            this.txtboxAlternatePath.Size = new System.Drawing.Size(246, 20);
            this.txtboxAlternatePath.TabIndex = 2;
            this.txtboxAlternatePath.TextChanged += new System.EventHandler(this.txtboxAlternatePath_TextChanged);
            // 
            // radioButtonOwnConfigNo
            // 
            this.radioButtonOwnConfigNo.AutoSize = true;
            this.radioButtonOwnConfigNo.Location = new System.Drawing.Point(10, 43);
            this.radioButtonOwnConfigNo.Name = "radioButtonOwnConfigNo";
            this.radioButtonOwnConfigNo.Size = new System.Drawing.Size(66, 17);
            this.radioButtonOwnConfigNo.TabIndex = 1;
            this.radioButtonOwnConfigNo.TabStop = true;
            this.radioButtonOwnConfigNo.Text = "Use this:";
            this.radioButtonOwnConfigNo.UseVisualStyleBackColor = true;
            this.radioButtonOwnConfigNo.CheckedChanged += new System.EventHandler(this.radioButtonOwnConfigNo_CheckedChanged);
            // 
            // radioButtonOwnConfigYes
            // 
            this.radioButtonOwnConfigYes.AutoSize = true;
            this.radioButtonOwnConfigYes.Location = new System.Drawing.Point(10, 20);
            this.radioButtonOwnConfigYes.Name = "radioButtonOwnConfigYes";
            this.radioButtonOwnConfigYes.Size = new System.Drawing.Size(245, 17);
            this.radioButtonOwnConfigYes.TabIndex = 0;
            this.radioButtonOwnConfigYes.TabStop = true;
            this.radioButtonOwnConfigYes.Text = "Use local config (recommended for most users)";
            this.radioButtonOwnConfigYes.UseVisualStyleBackColor = true;
            this.radioButtonOwnConfigYes.CheckedChanged += new System.EventHandler(this.radioButtonOwnConfigYes_CheckedChanged);
            // 
            // openFileVBSCript
            // 
            this.openFileVBSCript.FileName = "openFileDialog1";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.checkBoxBalloonTips);
            this.groupBox8.Controls.Add(this.checkBoxCachedMode);
            this.groupBox8.Controls.Add(this.checkBoxCheckForUpdates);
            this.groupBox8.Location = new System.Drawing.Point(0, 0);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(540, 94);
            this.groupBox8.TabIndex = 7;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Misc options";
            // 
            // checkBoxBalloonTips
            // 
            this.checkBoxBalloonTips.AutoSize = true;
            this.checkBoxBalloonTips.Location = new System.Drawing.Point(7, 65);
            this.checkBoxBalloonTips.Name = "checkBoxBalloonTips";
            this.checkBoxBalloonTips.Size = new System.Drawing.Size(107, 17);
            this.checkBoxBalloonTips.TabIndex = 2;
            this.checkBoxBalloonTips.Text = "Show Balloontips";
            this.checkBoxBalloonTips.UseVisualStyleBackColor = true;
            this.checkBoxBalloonTips.CheckedChanged += new System.EventHandler(this.checkBoxBalloonTips_CheckedChanged);
            // 
            // checkBoxCachedMode
            // 
            this.checkBoxCachedMode.AutoSize = true;
            this.checkBoxCachedMode.Location = new System.Drawing.Point(7, 42);
            this.checkBoxCachedMode.Name = "checkBoxCachedMode";
            this.checkBoxCachedMode.Size = new System.Drawing.Size(447, 17);
            this.checkBoxCachedMode.TabIndex = 1;
            this.checkBoxCachedMode.Text = "Cached Mode - keep assets local. (Recommended if assets are stored on a remote sh" +
                "are)";
            this.checkBoxCachedMode.UseVisualStyleBackColor = true;
            // 
            // checkBoxCheckForUpdates
            // 
            this.checkBoxCheckForUpdates.AutoSize = true;
            this.checkBoxCheckForUpdates.Location = new System.Drawing.Point(7, 19);
            this.checkBoxCheckForUpdates.Name = "checkBoxCheckForUpdates";
            this.checkBoxCheckForUpdates.Size = new System.Drawing.Size(178, 17);
            this.checkBoxCheckForUpdates.TabIndex = 0;
            this.checkBoxCheckForUpdates.Text = "automatically check for Updates";
            this.checkBoxCheckForUpdates.UseVisualStyleBackColor = true;
            this.checkBoxCheckForUpdates.CheckedChanged += new System.EventHandler(this.checkBoxCheckForUpdates_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControl1.Controls.Add(this.tabFile);
            this.tabControl1.Controls.Add(this.tabData);
            this.tabControl1.Controls.Add(this.tabCredentials);
            this.tabControl1.Controls.Add(this.tabOverview);
            this.tabControl1.Controls.Add(this.tabMisc);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(553, 449);
            this.tabControl1.TabIndex = 11;
            // 
            // tabFile
            // 
            this.tabFile.Controls.Add(this.groupBox1);
            this.tabFile.Controls.Add(this.groupBox2);
            this.tabFile.Controls.Add(this.groupBox7);
            this.tabFile.Controls.Add(this.groupBox6);
            this.tabFile.Location = new System.Drawing.Point(4, 25);
            this.tabFile.Name = "tabFile";
            this.tabFile.Size = new System.Drawing.Size(545, 420);
            this.tabFile.TabIndex = 0;
            this.tabFile.Text = "File";
            this.tabFile.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonCleanCache);
            this.groupBox1.Controls.Add(this.ChangeAssetTrackerDirectory);
            this.groupBox1.Controls.Add(this.txtBoxAssetDirectory);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(540, 50);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Assets directory";
            // 
            // buttonCleanCache
            // 
            this.buttonCleanCache.Location = new System.Drawing.Point(365, 19);
            this.buttonCleanCache.Name = "buttonCleanCache";
            this.buttonCleanCache.Size = new System.Drawing.Size(75, 21);
            this.buttonCleanCache.TabIndex = 3;
            this.buttonCleanCache.Text = "Clean cache";
            this.buttonCleanCache.UseVisualStyleBackColor = true;
            this.buttonCleanCache.Click += new System.EventHandler(this.buttonCleanCache_Click);
            // 
            // ChangeAssetTrackerDirectory
            // 
            this.ChangeAssetTrackerDirectory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ChangeAssetTrackerDirectory.Location = new System.Drawing.Point(261, 19);
            this.ChangeAssetTrackerDirectory.Name = "ChangeAssetTrackerDirectory";
            this.ChangeAssetTrackerDirectory.Size = new System.Drawing.Size(75, 21);
            this.ChangeAssetTrackerDirectory.TabIndex = 2;
            this.ChangeAssetTrackerDirectory.Text = "Change";
            this.ChangeAssetTrackerDirectory.UseVisualStyleBackColor = true;
            this.ChangeAssetTrackerDirectory.Click += new System.EventHandler(this.ChangeAssetTrackerDirectory_Click);
            // 
            // txtBoxAssetDirectory
            // 
            this.txtBoxAssetDirectory.BackColor = System.Drawing.SystemColors.Window;
            this.txtBoxAssetDirectory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoxAssetDirectory.Location = new System.Drawing.Point(9, 19);
            this.txtBoxAssetDirectory.Name = "txtBoxAssetDirectory";
            this.txtBoxAssetDirectory.Size = new System.Drawing.Size(246, 20);
            this.txtBoxAssetDirectory.TabIndex = 1;
            this.txtBoxAssetDirectory.TextChanged += new System.EventHandler(this.txtBoxAssetDirectory_TextChanged);
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.groupBox9);
            this.tabData.Controls.Add(this.groupBox3);
            this.tabData.Location = new System.Drawing.Point(4, 25);
            this.tabData.Name = "tabData";
            this.tabData.Size = new System.Drawing.Size(545, 420);
            this.tabData.TabIndex = 1;
            this.tabData.Text = "Data";
            this.tabData.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.checkBoxFilterErrorLabeled);
            this.groupBox9.Controls.Add(this.checkBoxFilterError);
            this.groupBox9.Location = new System.Drawing.Point(0, 96);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(540, 83);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Filter";
            // 
            // checkBoxFilterErrorLabeled
            // 
            this.checkBoxFilterErrorLabeled.AutoSize = true;
            this.checkBoxFilterErrorLabeled.Location = new System.Drawing.Point(33, 42);
            this.checkBoxFilterErrorLabeled.Name = "checkBoxFilterErrorLabeled";
            this.checkBoxFilterErrorLabeled.Size = new System.Drawing.Size(167, 17);
            this.checkBoxFilterErrorLabeled.TabIndex = 2;
            this.checkBoxFilterErrorLabeled.Text = "but only if they are not labeled";
            this.checkBoxFilterErrorLabeled.UseVisualStyleBackColor = true;
            // 
            // checkBoxFilterError
            // 
            this.checkBoxFilterError.AutoSize = true;
            this.checkBoxFilterError.Location = new System.Drawing.Point(10, 19);
            this.checkBoxFilterError.Name = "checkBoxFilterError";
            this.checkBoxFilterError.Size = new System.Drawing.Size(139, 17);
            this.checkBoxFilterError.TabIndex = 1;
            this.checkBoxFilterError.Text = "Filter entries with errors, ";
            this.checkBoxFilterError.UseVisualStyleBackColor = true;
            this.checkBoxFilterError.CheckedChanged += new System.EventHandler(this.checkBoxFilterError_CheckedChanged);
            // 
            // tabCredentials
            // 
            this.tabCredentials.Controls.Add(this.groupBox5);
            this.tabCredentials.Location = new System.Drawing.Point(4, 25);
            this.tabCredentials.Name = "tabCredentials";
            this.tabCredentials.Size = new System.Drawing.Size(545, 420);
            this.tabCredentials.TabIndex = 4;
            this.tabCredentials.Text = "Credentials";
            this.tabCredentials.UseVisualStyleBackColor = true;
            // 
            // tabOverview
            // 
            this.tabOverview.Controls.Add(this.groupBox4);
            this.tabOverview.Location = new System.Drawing.Point(4, 25);
            this.tabOverview.Name = "tabOverview";
            this.tabOverview.Size = new System.Drawing.Size(545, 420);
            this.tabOverview.TabIndex = 2;
            this.tabOverview.Text = "Overview";
            this.tabOverview.UseVisualStyleBackColor = true;
            // 
            // tabMisc
            // 
            this.tabMisc.Controls.Add(this.groupBox8);
            this.tabMisc.Location = new System.Drawing.Point(4, 25);
            this.tabMisc.Name = "tabMisc";
            this.tabMisc.Size = new System.Drawing.Size(545, 420);
            this.tabMisc.TabIndex = 3;
            this.tabMisc.Text = "Misc";
            this.tabMisc.UseVisualStyleBackColor = true;
            // 
            // OptionsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(577, 511);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonExitOptions);
            this.Controls.Add(this.buttonSaveOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.Options_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.optionsDialog_OnClosing);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabFile.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabData.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabCredentials.ResumeLayout(false);
            this.tabOverview.ResumeLayout(false);
            this.tabMisc.ResumeLayout(false);
            this.ResumeLayout(false);

		}	// end InitializeComponent

		#endregion
          
		#endregion
    }
}
