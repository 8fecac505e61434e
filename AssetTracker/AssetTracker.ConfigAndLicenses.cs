/*
 * Loads the sectioned config file into form fields, derives the data file paths from it and
 * creates missing data files, some with default contents. It also manages the license lists. A
 * loader reads every computer's .AT file and counts each software entry into colSoftwareListCount,
 * recording the computer names in colSoftwareListNames. It then calls initLicenseList, which moves
 * saved entries out of the unassigned box into the licensed or ignored list; the user's later
 * moves are written back by saveLicenseFile. A refresh reloads the config, the computer list and
 * then the lists on the form's thread. Snapshot creation copies changed .AT files into a folder
 * named after today's date.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
namespace AssetTracker
{
    public partial class AssetTracker : System.Windows.Forms.Form
	{
		/// <summary>
		/// Reads the config line by line: a "[Name]" line sets the current section, and "key=value"
		/// lines are applied only under Snapper (IGNOREENTRIES) or Common; other sections are read
		/// but ignored. A key given twice leaves its last value, except IGNOREENTRIES and
		/// DIFFUSERPASS, which accumulate. GetCommonVars must run before anything uses the file_*
		/// paths, because it sets those paths near its end.
		/// </summary>
		public void GetCommonVars()	
		{
			
			debugtextbox.Text += "\nGetCommonVars()";
            // The password is built up one character at a time further down, so it is cleared
            // first; otherwise a second load would append the same characters again. The same
            // holds for the snapshot ignore list.
            DIFFUSERPASS.Clear();
            ignoreThoseEntriesForSnaps.Clear();

			// Get config path
				if (!File.Exists(file_config))
				{
					SplashScreen.CloseForm();
                    MessageBox.Show("config.cfg not found!\n\nAssetTracker will try to create one from scratch.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					// File.Create returns an open stream, which is closed at once so that
					// saveOptions can write the seeded keys. Keys not seeded here keep whatever
					// values their fields already hold.
					File.Create(file_config).Close();
					saveOptions("Common","WARNINGDAYS","31");
					saveOptions("Common","DELETEDAYS","60");
					saveOptions("Common","UPDATEDAYS","59");
					saveOptions("Common","CHECKFORUPDATES","True");
					saveOptions("Licenses","SHOWUPDATES","0");
					saveOptions("Snapper","HOUR","12,23");
					saveOptions("Snapper","IGNOREENTRIES","HD.PartitionSize,USER.NetworkDrive,OS.LastBootUpTime");
				}
				StreamReader readFile = new StreamReader(file_config);
				string line;
				string category = "";
				// The section name is whatever lies between the first '[' and the last ']' on the
				// line, so "[Common]" gives "Common". A line without brackets gives an empty
				// group, and the previous section stays in force.
				Regex r = new Regex(@"[[]+(?<category>.*)[]]+");
				string strBuffer = "";

				while ((line = readFile.ReadLine()) != null)
				{							
				
					Match match = r.Match(line);
					strBuffer = match.Groups["category"].Value;
					if (strBuffer != "")
					{
						category = strBuffer;
					}

					if (Regex.IsMatch(line,@".*=+.*"))
					{					
						// The key is everything before the first '=' and the value everything
						// after it, so "HOUR=12,23" gives type "HOUR" and value "12,23"; a value
						// may itself contain '='.
						Regex s = new Regex(@"(?<type>[^=]*)[=](?<value>.*)$");
						Match matchSetting = s.Match(line);	
						string type = matchSetting.Groups["type"].Value;
						string value = matchSetting.Groups["value"].Value;
						if (category=="Snapper" && type=="IGNOREENTRIES")
						{
							// Entries are split on commas only and are not trimmed, so "A, B"
							// stores " B" with its leading space.
							foreach (string entry in value.Split(','))
							{
								ignoreThoseEntriesForSnaps.Add(entry);
							}
						}
						if (category=="Common")
						{
							if (type=="ASSETDIRECTORY")
							{
								
								// The %PROGRAMFILES% token is replaced by the environment's
								// Program Files path. The folder browser keeps the bare path,
								// while assetFolder holds it wrapped in double quotes.
								value= Regex.Replace(value,"%PROGRAMFILES%",Environment.GetEnvironmentVariable("ProgramFiles"));			
								folderBrowserAssetDir.SelectedPath = value;
								assetFolder = "\""+value+"\"";							
							}
							if (type=="SNAPSHOTDIRECTORY")
							{

								// Log all Snapshots
								value = Regex.Replace(value,"%PROGRAMFILES%",Environment.GetEnvironmentVariable("ProgramFiles"));
								folderBrowserSnapshotDir.SelectedPath = value;							
							}
							if (type=="WINDOWSTATE")
							{
								// Restore Windowsstate
								oldWindowState = value;
							}
							if (type=="WARNINGDAYS")
							{	
								// Updates-Warning
								warningDays = Convert.ToInt16(value);
							}
							if (type=="DELETEDAYS")
							{	  
								// Updates-Warning
								deleteDays = Convert.ToInt16(value);
							}
							if (type=="UPDATEDAYS")
							{
								// Updates-Warning
								updateDays = Convert.ToInt16(value);
							}
							if (type=="CHECKFORUPDATES") 
							{
								// Updates-Warning
								if (value == "True")
								{
									checkForUpdates = true;
								}
								else
								{
									checkForUpdates = false;
								}
							}
							if (type=="USEDIFFUSER") 
							{							
								// USEDIFFUSER is kept as the string "True" or "False", not as a
								// bool.
								if (value == "True")
								{
									manualUpdate = "True";
								}
								else
								{
									manualUpdate = "False";
								}
							}
							if (type=="DIFFUSERDOMAIN") 
							{							
								DIFFUSERDOMAIN = value;
							}
							if (type=="DIFFUSERNAME") 
							{							
								DIFFUSERNAME = value;
							}
							if (type=="DIFFUSERPASS") 
							{							
                                try
                                {
                                    // If the stored value cannot be decrypted, the password
                                    // becomes empty instead of failing the load. Each character is
                                    // then appended to DIFFUSERPASS, which was cleared at the
                                    // start.
                                    DIFFUSERPASSPlain = InternalConverters.decryptPass(value);
                                }
                                catch
                                {
                                    DIFFUSERPASSPlain = "";
                                }
                                foreach (char ch in DIFFUSERPASSPlain)
                                {
                                    DIFFUSERPASS.AppendChar(ch);
                                }
                            
							}
							if (type=="DEBUG") 
							{							
								// Allow Debug
								if (value == "True")
								{
									show_debug = true;
								}
								else
								{
									show_debug = false;
								}
							}							
							if (type=="USEALTERNATEPATH") 
							{							
								if (value == "True")
								{
									USEALTERNATEPATH = "True";
								}
								else
								{
									USEALTERNATEPATH = "False";
								}
							}
							if (type=="ALTERNATEPATH") 
							{							
								ALTERNATEPATH = value;
							}
							if (type=="PATHVBSCRIPT") 
							{							
								PATHVBSCRIPT = value;
							}	
							if (type=="EXPANDEDGROUPS") 
							{							
								EXPANDEDGROUPS = value;
							}		
							if (type=="FILTERERROR") 
							{							
								if (value == "True")
								{
									filterError = true;
								}
								else
								{
									filterError = false;
								}
							}	
							if (type=="FILTERERRORLABELED") 
							{							
								if (value == "True")
								{
									filterErrorLabeled = true;
								}
								else
								{
									filterErrorLabeled = false;
								}
							}	
							if (type=="CACHEDMODE") 
							{	
								// CACHEDMODE and BALLOONTIPS work the other way round from the
								// flags above: only the exact text "False" turns them off, and any
								// other value, or a missing key, leaves them on.
								if (value == "False")
								{
									cachedMode = false;
								}
								else
								{
									cachedMode = true;
								}
							}	
							if (type=="BALLOONTIPS") 
							{	
								if (value == "False")
								{
									ballonTips = false;
								}
								else
								{
									ballonTips = true;
								}
							}	
							if (type=="CONTAINER")
							{	
								oldSplitterDistance = Convert.ToInt16(value);
							}	

						}
					}
					
				}		
				readFile.Close();	

				// Set Ballontips
				if (ballonTips)
				{
				// Writes EnableBalloonTips = 1 as a DWORD under the current user's Explorer
				// Advanced key. When the flag is off nothing is written, so any value already
				// there stays.
				RegistryKey explorerAdvancedKey = Registry.CurrentUser.OpenSubKey (@"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced\",true);
				explorerAdvancedKey.SetValue ("EnableBalloonTips", 1, RegistryValueKind.DWord);
				}

				// Create .dat-Files (if not exist)
				if (USEALTERNATEPATH == "True")
				{
					// USEALTERNATEPATH must be exactly "True" to place every data file in
					// ALTERNATEPATH; otherwise they sit next to the program in
					// startedFromDirectory. Each path is the folder, a backslash, and the file
					// name.
					file_license =  ALTERNATEPATH +"\\"+string_license;
					file_groups = ALTERNATEPATH +"\\"+string_groups;
					file_label = ALTERNATEPATH +"\\"+string_label;
					file_icon = ALTERNATEPATH +"\\"+string_icon;
					file_osversions = ALTERNATEPATH +"\\"+string_osversions;
					file_softwaremapping = ALTERNATEPATH +"\\"+string_softwaremapping;
					file_completedata = ALTERNATEPATH +"\\"+string_completedata;
				}
				else
				{
					file_license =  startedFromDirectory+"\\"+string_license;
					file_groups = startedFromDirectory+"\\"+string_groups;
					file_label = startedFromDirectory+"\\"+string_label;
					file_icon = startedFromDirectory+"\\"+string_icon;
					file_osversions = startedFromDirectory+"\\"+string_osversions;
					file_softwaremapping = startedFromDirectory+"\\"+string_softwaremapping;
					file_completedata = startedFromDirectory+"\\"+string_completedata;
				}
			// Empty files are created so that later readers can open them without checking first.
			// The license file is not created here; initLicenseList creates it on demand.
			if (!File.Exists(file_groups))
			{
				File.Create(file_groups).Close();
			}
			if (!File.Exists(file_label))
			{
				File.Create(file_label).Close();
			}
			if (!File.Exists(file_icon))
			{
				File.Create(file_icon).Close();
			}
			if (!File.Exists(file_completedata))
			{
				File.Create(file_completedata).Close();
			}
			// The OS version list is seeded with one edition name per line.
			if (!File.Exists(file_osversions))
			{
				// Create default files
				FileStream fs = new FileStream(file_osversions, FileMode.Create);
				StreamWriter m_streamWriter = new StreamWriter(fs);				
				// Write to the file using StreamWriter class
				m_streamWriter.WriteLine("Windows 7 Enterprise");
				m_streamWriter.WriteLine("Windows 7 Professional");
				m_streamWriter.WriteLine("Windows Vista Ultimate");
				m_streamWriter.WriteLine("Windows XP Professional");
				m_streamWriter.WriteLine("Windows 2000 Professional");
				m_streamWriter.WriteLine("Windows 2000 Server");
				m_streamWriter.WriteLine("Windows 2000 Advanced Server");
				m_streamWriter.WriteLine("Windows Server 2008 R2 Enterprise");
				m_streamWriter.WriteLine("Windows Server 2008 R2 Standard");
				m_streamWriter.WriteLine("Windows Server 2008 Enterprise");
				m_streamWriter.WriteLine("Windows Server 2008 Standard");
				m_streamWriter.WriteLine("Windows Server 2003 Standard Edition");
				m_streamWriter.WriteLine("Windows Server 2003 Standard x64 Edition");
				m_streamWriter.WriteLine("Windows Server 2003 Enterprise Edition");
				m_streamWriter.WriteLine("Windows Server 2003 Enterprise x64 Edition");
				m_streamWriter.WriteLine("Windows NT Workstation");
				m_streamWriter.WriteLine("Windows NT Server");
				m_streamWriter.Close();
				fs.Close();		
			}
			// Each seeded mapping line pairs a software name with an identifier, separated by ';'.
			if (!File.Exists(file_softwaremapping))
			{
				// Create default files
				FileStream fs = new FileStream(file_softwaremapping, FileMode.Create);
				StreamWriter m_streamWriter = new StreamWriter(fs);				
				// Write to the file using StreamWriter class
				m_streamWriter.WriteLine("Microsoft Office Professional Edition 2003;OFFICE2003KEY");
				m_streamWriter.WriteLine("Microsoft Office Basic Edition 2003;OFFICE2003KEY");
				m_streamWriter.WriteLine("Microsoft Office Standard Edition 2003;OFFICE2003KEY");
				m_streamWriter.WriteLine("Microsoft Office Small Business Edition 2003;OFFICE2003KEY");
				m_streamWriter.WriteLine("Microsoft Office XP Professional with FrontPage;OFFICE2002KEY");
				m_streamWriter.WriteLine("Microsoft Office XP Professional;OFFICE2002KEY");
				m_streamWriter.WriteLine("Microsoft Office XP Standard;OFFICE2002KEY");
				m_streamWriter.WriteLine("Microsoft Office Visio Standard 2003;VISIO2003KEY");
				m_streamWriter.WriteLine("Microsoft Office Project Standard 2003;PROJECT2003KEY");
				m_streamWriter.WriteLine("Microsoft Visio Standard 2002 [DEU];VISIO2002KEY");
				m_streamWriter.Close();
				fs.Close();		
			}
			// An empty PATHVBSCRIPT falls back to AssetTracker.vbs in the current working
			// directory. GetFullPath then makes any relative setting absolute against that same
			// directory, and vbsScript holds the result in double quotes.
			if (PATHVBSCRIPT=="")
			{
				PATHVBSCRIPT = System.IO.Directory.GetCurrentDirectory() + "\\AssetTracker.vbs";
			}
			PATHVBSCRIPT = Path.GetFullPath(PATHVBSCRIPT);
			vbsScript = "\""+PATHVBSCRIPT+"\"";
			debugtextbox.Text += "\ncheckConfigFilePaths()";
			//Set and see if the config file paths point to an existing file
			checkConfigFilePaths();

			debugtextbox.Text += "\nVars loaded!";
		}
		/// <summary>
		/// Ensures HKLM\SOFTWARE\AssetTracker exists, writing Install_Dir only when it first
		/// creates the key, so a later install folder is not recorded. It then stores this window's
		/// handle, as a decimal string, in the Handle value. Writing under HKLM can fail without
		/// sufficient rights, and any failure ends in the warning box instead of an exception.
		/// </summary>
		private void CheckRegistrySettings ()
		{
			try{
			RegistryKey myKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\",true);
			String[] subKeyName = myKey.GetSubKeyNames();
			bool key_exists = false;
			// Names are compared upper-cased, so an existing key in any letter case counts as
			// present.
			for (int i = 0; i < subKeyName.Length ; i++)
			{ if(subKeyName[i].ToUpper() == ("AssetTracker").ToUpper()) key_exists = true; }

				// Create AssetTracker-Key (if not exists)
				if (!key_exists)
				{	
					myKey.CreateSubKey("AssetTracker",RegistryKeyPermissionCheck.ReadWriteSubTree);
					myKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AssetTracker\",true);   
					myKey.SetValue("Install_Dir", startedFromDirectory,RegistryValueKind.String); // CREATE NEW KEY WITH VALUE
				}
				
				// Set Handle-ID
				myKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\AssetTracker\",true);  
				myKey.SetValue("Handle", Handle.ToString(),RegistryValueKind.String);}
			catch
			{
				MessageBox.Show("AssetTracker was not able to write to the registry.\nThis may lead to errors and strange behaviour of the whole application!","Error!",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
		}
		private void infoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutBox nBox = new AboutBox(registeredTo);
			nBox.ShowDialog();
		}	
		
		/// <summary>
		/// Runs either on license_Thread or, from refreshNowThreaded, on the form's thread itself.
		/// Control.Invoke on the owning thread runs the delegate inline, so the same calls work in
		/// both cases. Callers must clear colSoftwareListCount and colSoftwareListNames first.
		/// Otherwise Hashtable.Add throws for a name already present, and the catch skips the rest
		/// of that computer's file.
		/// </summary>
		public void FillLicenseComboBox()
		{
		// Cleared on the form's thread, after any entry that an aborted load has already handed it.
		Invoke((MethodInvoker)delegate { listBoxAllLicenses.Items.Clear(); });
		// Get the Datafiles
	 	DirectoryInfo directoryOfFiles = new DirectoryInfo(pathToDatFiles); // get Directory

		// Fill the licensechecker list with the actuall license data
		ArrayList tempLicenseComboBox = new ArrayList();

		statusBarText.Text = "Loading licenses";

		int currcomputer = 0;
		// A matching line looks like "<type>value<". For example, "<SOFTWARE>Some App<" gives type
		// "SOFTWARE" and value "Some App".
		Regex r = new Regex(@"<+(?<type>[^@]+)>+(?<value>.+)<+");
		foreach (string filename in colComputers)
		{
			currcomputer = currcomputer+1;
			// The progress text shows the current computer against the total, for example
			// "(3/40)". Set on the form's thread, which paints the status bar meanwhile.
			Invoke((MethodInvoker)delegate { statusBarText.Text = "Loading licenses ("+currcomputer+"/"+colComputers.Count+")"; });
			StreamReader readFile = null;
			try
			{
				// A file that is missing or unreadable throws into the catch below. That computer
				// is logged, its file closed, and the loop moves on to the next one.
				readFile = new StreamReader(pathToDatFiles + @"\"+filename+".AT");
				Hashtable htDecodedKeys = new Hashtable();
				
				string strLicenseEntry = "";
				bool skip = false;
				// The file is split on '\n' only. A trailing '\r' falls after the closing '<', so
				// it stays outside the match.
				string[] licenseLines = readFile.ReadToEnd().Split('\n');
				foreach (string licenseLine in licenseLines)
				{			
					Match match = r.Match(licenseLine);

					string type = match.Groups["type"].Value;
					string value = match.Groups["value"].Value;
					string[] strSplits = type.Split('.');

					// Decrypt MS-Keys (So that they are easier to assign software entries); the
					// first line of a section is kept.
					if (htSoftwareMapping.ContainsValue(strSplits[0]) && !htDecodedKeys.ContainsKey(strSplits[0]))
					{
						try
						{
							htDecodedKeys.Add(strSplits[0],InternalConverters.DecodeMSKey(value));	
						}
						catch
						{
							htDecodedKeys.Add(strSplits[0],value);	
						}
					}
					
					// A type without a dot takes the value as the entry name: "<SOFTWARE>Some
					// App<" gives "Some App". A dotted type takes its second part: "<SOFTWARE.Some
					// App>x<" also gives "Some App".
					if (strSplits.Length == 1)
					{
						strLicenseEntry = value;
					}
					else
					{
						strLicenseEntry = strSplits[1];
					}
					
					if (strSplits[0]=="SOFTWARE")
					{	
						if (htSoftwareMapping.ContainsKey(strLicenseEntry))
						{
							// A mapped program gets the decoded key of its section appended, as in
							// "Name (key)". If that section is absent, or comes later in the file,
							// the lookup is null and the entry becomes "Name ()".
							strLicenseEntry = strLicenseEntry+" ("+htDecodedKeys[htSoftwareMapping[strLicenseEntry]]+")";
						}

						skip = false;
						if (!checkBox_WindowsUpdates.Checked)
						{						
							// The pattern finds a K, one or more B's and digits anywhere in the
							// name, so "Update (KB123456)" is hidden while the checkbox is off.
							if (Regex.IsMatch(strLicenseEntry,@"KB+[0-9]+"))
							{
								skip = true;
							}
							else
							{
								skip = false;
							}
						}
						// ListView.Items.ContainsKey tests the item key, which the add methods
						// below set to the entry text. Entries already licensed or ignored are
						// therefore neither listed nor counted.
						if (licenseViewList.Items.ContainsKey(strLicenseEntry) || listViewLicenseGood.Items.ContainsKey(strLicenseEntry))
						{
							skip = true;
						}	
						if (!skip)
						{
							if (!tempLicenseComboBox.Contains(strLicenseEntry))
							{
								// Add to Licensecomboxbox + ListBox.
								tempLicenseComboBox.Add(strLicenseEntry);
								// The first computer with an entry stores count 1 and its file
								// name. Each later one adds 1 and appends "|name", so after three
								// computers the entry holds 3 and "PC1|PC2|PC3". A computer that
								// lists the same entry twice is counted twice.
								colSoftwareListCount.Add(strLicenseEntry,1);
								colSoftwareListNames.Add(strLicenseEntry,filename);
								// Invoke waits for the form's thread, so the captured
								// strLicenseEntry still holds this pass's value when the item is
								// added.
								Invoke((MethodInvoker)delegate { listBoxAllLicenses.Items.Add(strLicenseEntry); });
							}
							else
							{
								colSoftwareListCount[strLicenseEntry] = Convert.ToInt32(colSoftwareListCount[strLicenseEntry])+1;
								colSoftwareListNames[strLicenseEntry] = colSoftwareListNames[strLicenseEntry]+"|"+filename;
							}
						}
					}		
				}
				readFile.Close();
			}
			catch (Exception e)
			{
				debugtextbox.Text +="\nError in FillLicenseComboBox: "+e.Message;
				debugtextbox.Text +="\nError in listBoxAllLicenses: "+e.Message;
				if (readFile != null)
					readFile.Close();
			}

	}
		// Runs only after every computer has been counted, so that the saved licensed and ignored
		// entries can pick up their counts and leave the unassigned box.
		initLicenseList();
		statusBarProgressBar1.Style = ProgressBarStyle.Blocks;
		statusBarText.Text = "Licenses loaded!";
		}	

		// Move selected licenses from the checker list to ally licenses list
		public void button1_Click(object sender, System.EventArgs e)
		{		
			// A licensed row has three columns: name, the number of computers using it from
			// colSoftwareListCount, and the owned count, which starts at "0". saveLicenseFile
			// writes the name and that third column.
			foreach ( object selecteditem in listBoxAllLicenses.SelectedItems) 
			{
				string string_selecteditem = selecteditem.ToString();
				if (!licenseViewList.Items.ContainsKey(string_selecteditem))
				{
				licenseViewList.Items.Add(string_selecteditem,string_selecteditem,"0");
				licenseViewList.Items[string_selecteditem].SubItems.Add(Convert.ToString(colSoftwareListCount[string_selecteditem]));
				licenseViewList.Items[string_selecteditem].SubItems.Add("0");
				}
			}
			
			// Clears the moved entries out of the unassigned list, from the highest index down, so
			// that no other entry is left selected.
			for (int i = listBoxAllLicenses.Items.Count-1; i >= 0; i--)
			{
				if (listBoxAllLicenses.GetSelected(i))
					listBoxAllLicenses.Items.RemoveAt(i);
			}
			// The license file is rewritten after every move, so the lists and the file stay in
			// step.
			saveLicenseFile();
		}
		private void button2_Click_1(object sender, System.EventArgs e)
		{
			foreach ( object selecteditem in listBoxAllLicenses.SelectedItems) 
			{
				string string_selecteditem = selecteditem.ToString();
				if (!listViewLicenseGood.Items.ContainsKey(string_selecteditem))
				{
					// Ignored rows carry only the name and the computer count; saveLicenseFile
					// writes "|0" for them regardless.
					listViewLicenseGood.Items.Add(string_selecteditem,string_selecteditem,"0");
					listViewLicenseGood.Items[string_selecteditem].SubItems.Add(Convert.ToString(colSoftwareListCount[string_selecteditem]));
				}
			}
			
			for (int i = listBoxAllLicenses.Items.Count-1; i >= 0; i--)
			{
				if (listBoxAllLicenses.GetSelected(i))
					listBoxAllLicenses.Items.RemoveAt(i);
			}
			saveLicenseFile();
		}

		// Listview
		public void softwareViewList_DoubleClick(object sender, System.EventArgs e)
		{
            ShowComputers_Click(sender, e);
		}	
		public void listViewLicenseGood_Click(object sender, System.EventArgs e)
		{
            ShowComputersFreeware_Click(sender, e);
		}
		public void saveLicenseFile()
		{
			// FileMode.Create truncates the file, so it always holds exactly the current lists.
			// Licensed rows are written as "name|owned", for example "Some App|5", and ignored
			// rows as "[ignore]name|0".
			FileStream fs = new FileStream(file_license, FileMode.Create);
			StreamWriter m_streamWriter = new StreamWriter(fs);
			for (int x=0; x<= licenseViewList.Items.Count-1;x++)
			{
				m_streamWriter.WriteLine(licenseViewList.Items[x].Text+"|"+licenseViewList.Items[x].SubItems[2].Text);
			}			
			for (int x=0; x<= listViewLicenseGood.Items.Count-1;x++)
			{
				m_streamWriter.WriteLine("[ignore]"+listViewLicenseGood.Items[x].Text+"|0");
			}	
			m_streamWriter.Close();
			fs.Close();	
		}
		/// <summary>
		/// Rebuilds both lists from the license file and takes each saved entry out of the
		/// unassigned box, so an entry appears in only one place. The computer count comes from the
		/// last FillLicenseComboBox run.
		/// </summary>
		public void initLicenseList()
		{
			// Load the LicenseChecker
			if (!File.Exists(file_license))
			{
				File.Create(file_license).Close();
			}
			StreamReader readFile = new StreamReader(file_license);
			string line;
			// BeginUpdate and EndUpdate suspend redrawing while the rows are rebuilt.
			licenseViewList.BeginUpdate();
			licenseViewList.Items.Clear();
			listViewLicenseGood.BeginUpdate();
			listViewLicenseGood.Items.Clear();
			while ((line = readFile.ReadLine()) != null)
			{
				string[] splits = line.Split('|');
				string strCountSoft;
				// Lines with an empty name, including blank lines, are skipped.
				if (splits[0]!="")
				{
					if (splits[0].Contains("[ignore]"))
					{
						splits[0] = splits[0].Replace("[ignore]","");

						// Convert.ToString(null) returns an empty string, so an entry found on no
						// computer in this load shows a count of "0".
						if (Convert.ToString(colSoftwareListCount[splits[0]]) == "")
						{
							strCountSoft = "0";
						}
						else
						{
							strCountSoft = Convert.ToString(colSoftwareListCount[splits[0]]);
						}
						listViewLicenseGood.Items.Add(splits[0],splits[0],0);
						listViewLicenseGood.Items[splits[0]].SubItems.Add(strCountSoft);
						listViewLicenseGood.Items[splits[0]].SubItems.Add(splits[1]);
						listBoxAllLicenses.Items.Remove(splits[0]);
					}
					else
					{
						if (Convert.ToString(colSoftwareListCount[splits[0]]) == "")
						{
							strCountSoft = "0";
						}
						else
						{
							strCountSoft = Convert.ToString(colSoftwareListCount[splits[0]]);
						}
						licenseViewList.Items.Add(splits[0],splits[0],0);
						licenseViewList.Items[splits[0]].SubItems.Add(strCountSoft);
						licenseViewList.Items[splits[0]].SubItems.Add(splits[1]);
						listBoxAllLicenses.Items.Remove(splits[0]);
					}
				}
			}
			readFile.Close();
			listViewLicenseGood.EndUpdate();
			licenseViewList.EndUpdate();
			
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Expects a selected row; with none, SelectedItems[0] throws. Only the first selected
			// row is removed.
			licenseViewList.Items.Remove(licenseViewList.SelectedItems[0]);
			saveLicenseFile();
		}

		private void homepageToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Process.Start("http://tracker-home.example");
		}

		private void register_Now(object sender, System.EventArgs e)
		{
			Process.Start("http://tracker-home.example/?a=register");
		}

		/// <summary>
		/// Opens the edit dialog prefilled with the first selected row's name and owned count,
		/// taken from columns 0 and 2.
		/// </summary>
		private void Edit_Click(object sender, System.EventArgs e)
		{
			LicenseEdit nBox = new LicenseEdit(this);
			nBox.softwareNameBox.Text = licenseViewList.SelectedItems[0].SubItems[0].Text;
			nBox.softwareCountBox.Text = licenseViewList.SelectedItems[0].SubItems[2].Text;
			nBox.ShowDialog();
		}
		private void Delete_Click(object sender, System.EventArgs e)
		{
			// last is fixed before the loop, and each pass takes SelectedItems[0] because removing
			// a row shrinks the selection. With three rows selected, three passes move all three
			// back to the unassigned box.
			for (int x=0, last=licenseViewList.SelectedItems.Count-1; x<=last;x++)
			{
			listBoxAllLicenses.Items.Add(licenseViewList.SelectedItems[0].Text);
			licenseViewList.Items.Remove(licenseViewList.SelectedItems[0]);
			}
			saveLicenseFile();
		}

		/// <summary>
		/// Looks up the computers recorded for the row's full text, including any " (key)" suffix,
		/// which matches how FillLicenseComboBox stored it. An entry found on no computer in this
		/// load gives null, and the list stays empty. ListView.Clear also removes the columns.
		/// </summary>
		private void ShowComputers_Click(object sender, System.EventArgs e)
		{
			listViewLicensesOnComputer.Clear();
			string computerList = (string)colSoftwareListNames[licenseViewList.SelectedItems[0].SubItems[0].Text];
			if (computerList == null) {
				return; 
			}
			string[] computersWithSoftware = computerList.Split('|');	
			foreach (string computerName in computersWithSoftware)
			{
				// Only the part before the first dot is shown, and only if a tree node with that
				// name exists at any depth of the computer tree.
				string[] parts = computerName.Split('.');
				if (treeViewComputers.Nodes.Find(parts[0],true).Length > 0)
				{
					listViewLicensesOnComputer.Items.Add(parts[0]);
				}
			}
		}
		/// <summary>
		/// Does the same as ShowComputers_Click, but for the ignored list's selected row.
		/// </summary>
		private void ShowComputersFreeware_Click(object sender, System.EventArgs e)
		{
			listViewLicensesOnComputer.Clear();
			string computerList = (string)colSoftwareListNames[listViewLicenseGood.SelectedItems[0].SubItems[0].Text];
			if (computerList == null) {
				return; 
			}
			string[] computersWithSoftware = computerList.Split('|');
			foreach (string computerName in computersWithSoftware)
			{
				string[] parts = computerName.Split('.');
				if (treeViewComputers.Nodes.Find(parts[0],true).Length > 0)
				{
					listViewLicensesOnComputer.Items.Add(parts[0]);
				}
			}
		}
		/// <summary>
		/// Expects license_Thread to exist already, since IsAlive is read without a null check. The
		/// load itself continues on the STA thread after this handler returns, so the wait cursor
		/// is reset right away.
		/// </summary>
		public void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;	
			// A load that is still alive is aborted before the tables are cleared and a new one
			// starts, so two loads never fill the same lists at once.
			if (license_Thread.IsAlive)
			{
				license_Thread.Abort();
				license_Thread = null;
			}
			colSoftwareListNames.Clear();
			colSoftwareListCount.Clear();
			// ListView.Clear removes the columns as well as the rows, so the three headers are
			// added back.
			licenseViewList.Clear();
			licenseViewList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {	
				Software,
				Used,
				Have
			});
			// The free list is refilled too, so its entries are counted again like on the first load.
			listViewLicenseGood.Items.Clear();
			
			statusBarProgressBar1.Style = ProgressBarStyle.Blocks;
			license_Thread = new Thread(new ThreadStart(FillLicenseComboBox));
			license_Thread.SetApartmentState(ApartmentState.STA);
			license_Thread.Start();

			// Stores the checkbox as SHOWUPDATES "1" or "0".
			if (checkBox_WindowsUpdates.Checked == true)
			{
				saveOptions("Licenses","SHOWUPDATES","1");
			}
			else
			{
				saveOptions("Licenses","SHOWUPDATES","0");
			}		
			this.Cursor = System.Windows.Forms.Cursors.Default;		
		}				
		private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{	
		
		
		}

		private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			refreshNow();
		}
		private void refreshNow()
		{
			// A licence load still running is ended first, as the checkbox's reload does: it reads
			// the computer list rebuilt below and fills the tables the refresh fills again.
			if (license_Thread != null && license_Thread.IsAlive)
			{
				license_Thread.Abort();
				// Join waits until the aborted thread has really ended, so none of its Invoke
				// calls can run after the tables are reset.
				license_Thread.Join();
			}
			showProgressBar();
			pb.progressBar1.Maximum = 7;
			pb.progressBar1.Step = 1;
			pb.Text = "Refreshing...";
			pb.description.Text = "Loading config";
			pb.Update();
			// The config is loaded first because caching and the computer list depend on the paths
			// and flags it sets.
			GetCommonVars();
			pb.progressBar1.PerformStep();
			if (cachedMode) 
			{
				pb.description.Text = "Caching...";
				pb.Update();
				cacheData();
				pb.progressBar1.PerformStep();
			}
			pb.description.Text = "Loading Computerlist";
			pb.Update();
			doGetComputerList();
            // The remaining steps are queued through a background thread, which does not keep the
            // process alive on exit; that thread only waits on Invoke.
            Thread refreshThread = new Thread(refreshNowThreaded);
            refreshThread.IsBackground = true;
            refreshThread.Start();
				
		}
		private void refreshNowThreaded()
		{
			// The refresh runs on the form's thread, which owns the forms and controls it changes.
			Invoke((MethodInvoker)delegate {
				debugtextbox.Text += "\nRefreshing from: " + pathToDatFiles;
				pb.progressBar1.PerformStep();
				pb.description.Text = "Loading Snapshots";
				pb.Update();
				// Snapshots and licenses are reloaded only if they were loaded before, according
				// to these flags.
				if (loadedSnapshots)
				{
					statusBarProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
					populateSnapshots();
				}
				pb.progressBar1.PerformStep();
				pb.description.Text = "Loading Overviewlist";
				pb.Update();
				statusBarProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
				showThisGroup = "All";
				getOverviewList();
				pb.progressBar1.PerformStep();
				pb.description.Text = "Loading Licenses";
				pb.Update();

				if (loadedLicenses)
				{
					statusBarProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
					// Emptied as before the checkbox's reload, so every entry is counted again.
					colSoftwareListNames.Clear();
					colSoftwareListCount.Clear();
					licenseViewList.Items.Clear();
					listViewLicenseGood.Items.Clear();
					// Called on the form's thread here, so its Invoke calls run inline and the
					// refresh waits until the licenses are loaded.
					FillLicenseComboBox();
				}

				pb.description.Text = "Loading Summary";
				pb.Update();
				pb.progressBar1.PerformStep();
				updateSummaryNow();
				pb.Close();
				statusBarText.Text = "Refreshed!";
			});
		}
		/// <summary>
		/// Snapshot folders are named year.month.day. A .AT file is copied into today's folder when
		/// it differs from its copy in the newest earlier folder that holds it, or when no folder
		/// holds it yet. Answering No to the overwrite question leaves everything unchanged.
		/// </summary>
		private void createSnapshotToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;	
			string strDate = System.DateTime.Now.ToString("yyyy.MM.dd");
			DirectoryInfo diSnapshotDir = new DirectoryInfo(folderBrowserSnapshotDir.SelectedPath);										
			string strTodayDir = folderBrowserSnapshotDir.SelectedPath +"\\" +strDate;

			DialogResult overwriteAnswer = DialogResult.None;
			bool proceed = true;
			if (Directory.Exists(strTodayDir))
			{
				proceed = false;
				overwriteAnswer = MessageBox.Show("Snapshot for today already exists. Do you want to overwrite?", "Confirm Snapshot Overwrite " + strDate, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			}
			if (overwriteAnswer == DialogResult.Yes)
			{
				try
				{
					Directory.Delete(strTodayDir,true);
					proceed = true;
				}
				catch (Exception ex)
				{
					MessageBox.Show("There was an error: "+ex.Message,"Error!",MessageBoxButtons.OK,MessageBoxIcon.Error);
					proceed = false;
				}
			}
			if (proceed)
			{
				// Snapshot folders with no files directly inside are removed before today's folder
				// is created.
				foreach ( DirectoryInfo kid in diSnapshotDir.GetDirectories())
				{
					if ( kid.GetFiles().Length == 0)
					{
						debugtextbox.Text +="\nSnapshot-Dir empty: "+kid.Name;
						kid.Delete();
					}
				}
				Directory.CreateDirectory(strTodayDir);
				DirectoryInfo diAssetDir = new DirectoryInfo(folderBrowserAssetDir.SelectedPath);
				showProgressBar();
				pb.progressBar1.Maximum = diAssetDir.GetFiles("*.AT").Length;
				pb.progressBar1.Step = 1;
				pb.Text = "Updating Snapshots...";
				foreach (FileInfo fiATFile in diAssetDir.GetFiles("*.AT"))
				{
					pb.description.Text = "Checking: "+fiATFile.Name;
					pb.description.Update();

					pb.progressBar1.PerformStep();
					bool nolast = true;
					DateTime dtLastSnapshot = new DateTime();
					// Today's folder was just created empty, so it never counts as the newest
					// copy. Of two folders holding PC1.AT, the one with the later parsed date
					// wins.
					foreach (DirectoryInfo diSnapshot in diSnapshotDir.GetDirectories())
					{
						if (File.Exists(diSnapshotDir+"\\"+diSnapshot.Name+"\\"+fiATFile.Name))
						{
							nolast = false;
							string[] strBuffer = diSnapshot.Name.Split('.');
							// Any folder holding the file whose name does not split into three
							// dotted parts stops the whole run. Files already copied stay in
							// today's folder.
							if (strBuffer.Length != 3)
							{
								Cursor = System.Windows.Forms.Cursors.Default;
								MessageBox.Show("Please don't modify the "+
									"Snapshots-Directory!\n\n ("+diSnapshot.Name+
									" is not in the correct format)\n\nAborting...",
									"Error");
											
								pb.Close();
								statusBarProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
								populateSnapshots();
								return;	
							}
							DateTime dtSnapshot = new DateTime(Convert.ToInt16(strBuffer[0]),Convert.ToInt16(strBuffer[1]),Convert.ToInt16(strBuffer[2]));
							if (dtSnapshot > dtLastSnapshot)
							{
								dtLastSnapshot = dtSnapshot;
							}
						}
					}
					string last = dtLastSnapshot.ToString("yyyy.MM.dd");
					string strFile1 = diAssetDir+"\\"+fiATFile.Name;
					string strFile2 = diSnapshotDir+"\\"+last+"\\"+fiATFile.Name;
						
					// When nolast is true, the file is copied whatever compareFiles returns.
					if (!compareFiles(strFile1,strFile2) || nolast)
					{
						Debug.WriteLine("New Snapshot-File: "+ fiATFile.Name);
						File.Copy(diAssetDir+"\\"+fiATFile.Name,strTodayDir+"\\"+fiATFile.Name);
					}
				}
				// If no file changed, today's folder is removed again, so no empty snapshot is
				// left.
				if (Directory.GetFiles(strTodayDir).Length == 0)
				{
					Directory.Delete(strTodayDir);
				}
				pb.Close();
				statusBarProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
				populateSnapshots();
				MessageBox.Show("Snapshot "+strDate+" successfully created","Snapshot");
			}	
			Cursor = System.Windows.Forms.Cursors.Default;
		}

		private void changeSnapShoToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			 // Only updates the folder browser's SelectedPath, which the next snapshot run reads;
			 // this handler does not save it to the config.
			 folderBrowserSnapshotDir.ShowDialog();
		}

		private void listView1_SelectedIndexChanged_2(object sender, System.EventArgs e)
		{

		}
	}
}
