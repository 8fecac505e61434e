using System;
using System.Diagnostics;
using System.Timers;
using System.Security.Principal;
using System.Security.Permissions;
using System.Threading;
using System.IO;
using System.Collections;
using System.Data;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Security;

namespace ATSilentUpdater
{
  public class ATSilentUpdaterService : System.ServiceProcess.ServiceBase
	{
	  //declare Eventlog
	  private System.Diagnostics.EventLog eventLog1;
    private System.Timers.Timer timer1 = new System.Timers.Timer();
    private System.ComponentModel.Container components = null;
    //the days, when a computer is considered outdated
    public int updateDays;
    //file to "touch" everytime this script runs
    public string touchFile = "";
    //folder where Computer infos are collected by GetAssetInfos.vbs
    public string assetdir = "";
    //if local user, which is logged in, shall be the user of the service, then false, else manualUpdate = 'True'...
    public string manualUpdate = "";
    //the AD-Domain (only if 'manual' update)
    public string DIFFUSERDOMAIN = "";
    //the AD-Username (only if 'manual' update)
    public string DIFFUSERNAME = "";
    //the AD-Password as plaintext (only if 'manual' update)
    public string DIFFUSERPASSPlain = "";
    //the AD-Password as securestring (only if 'manual' update)
    public SecureString DIFFUSERPASS = new SecureString();
    //path of VB-Script
    public string PATHVBSCRIPT = "";
    //ArrayList of all computers, which will updated
    public ArrayList computersToUpdate = new ArrayList();
    //a thread, which update the computers
    private static Thread autoupdate_Thread;


		public ATSilentUpdaterService()
		{
      //inti service
      InitializeComponent();
    }


    //starts the service
		static void Main()
		{
      System.ServiceProcess.ServiceBase[] ServicesToRun;
      ServicesToRun = new System.ServiceProcess.ServiceBase[] {new ATSilentUpdaterService()};
      System.ServiceProcess.ServiceBase.Run(ServicesToRun);
    }


    // Required method for Designer support
    private void InitializeComponent()
    {
      //init eventlog
      this.eventLog1 = new System.Diagnostics.EventLog();
	    ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
      // 
      // eventLog1
      // 
			this.eventLog1.Source = "ATSilentUpdater"; 
      this.eventLog1.EntryWritten += new System.Diagnostics.EntryWrittenEventHandler(this.eventLog1_EntryWritten);

      // 
      // ATSilentUpdaterService
      // 
			this.ServiceName = "ATSilentUpdater";
      ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
    }


    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    // Start the service.
		protected override void OnStart(string[] args)
    {
	    //start the first updateprocess
      timer1.Elapsed += new System.Timers.ElapsedEventHandler(UpdateOutdatedComputersFromTimer);
      // Set the Interval to six hours (2,16e7 milliseconds)
      timer1.Interval = 21600000;
      timer1.Enabled = true;

	    GetCommonVars ();	
      // Without a config (GetCommonVars has logged why) there is no touch file and no asset folder.
      if (touchFile == "")
      {
        return;
      }
      if (!File.Exists(touchFile))
      {
        // Create a file to write to

        File.Create(this.touchFile).Close();

      }
      else
      {
        File.SetLastWriteTime(this.touchFile, DateTime.Now);
      }

			
			UpdateOutdatedComputersFromTimer (null, null);

    }


    // Stop the service.
    protected override void OnStop()
    {

      timer1.Enabled = false;
    }


    // Continue the service after it has been paused.
    protected override void OnContinue()
    {
			eventLog1.WriteEntry("ATSilentUpdater resumed");
    }


    private void eventLog1_EntryWritten(object sender, EntryWrittenEventArgs e)
    {

    }


    //updates the outdated computers, called at start and by the timer
    private void UpdateOutdatedComputersFromTimer(object  sender, System.EventArgs e)
    {

      //abort update thread still running, and wait until it has left the list cleared below
      if (autoupdate_Thread != null)
      {
        autoupdate_Thread.Abort();
        autoupdate_Thread.Join();
        autoupdate_Thread = null;
      }


      //get the computers
      getComputerToUpdate();

      //start thread for making updates
      autoupdate_Thread = new Thread(new ThreadStart(this.updateComputers));
      autoupdate_Thread.Start();

      if (!File.Exists(touchFile))
      {
        // Create a file to write to

        File.Create(this.touchFile).Close();

      }
      else
      {
        File.SetLastWriteTime(this.touchFile, DateTime.Now);
      }


      string temp = "Tried to update " + computersToUpdate.Count + " assets ";

      temp = temp + " computers, which entries were " + updateDays + " days old.\n--";

      foreach (string computer in computersToUpdate)
      {
        temp = temp + "\n" + computer;
      }
      temp = temp + "\n--";
			eventLog1.WriteEntry(temp);
    }


    //get all variables for update
    private void GetCommonVars ()
    {
      FileStream filestr = null;
      try
      {
				RegistryKey ATSoftwareKey = Registry.LocalMachine.OpenSubKey("Software\\AssetTracker");
				string pathConfigCfg = (string)ATSoftwareKey.GetValue("Install_Dir");
				pathConfigCfg = pathConfigCfg + "\\config.cfg";

				filestr = new FileStream (pathConfigCfg, FileMode.Open, FileAccess.Read);
				StreamReader strstr = new StreamReader (filestr);

				//variables
				string param = "";
				Regex regExPara = new Regex (@"[\[]+(?<category>.*)[\]]+");
				string line;
				string aktCat = "";
				Match actCat;
        string[] values;
				

				while ((line = strstr.ReadLine()) != null)
				{
					actCat = regExPara.Match(line);
					aktCat = actCat.Groups["category"].Value;
						
					if (aktCat != "") 
					{
						param = aktCat;
					}
           
          if (param == "Common" && Regex.IsMatch(line, ".*=+.*"))
					{
						
						// Split at the first '=' only: a value, such as an encrypted password, may hold '='.
						values = line.Split(new char[] { '=' }, 2);
						
						if (values[0]=="ASSETDIRECTORY") 
						{
						  string rplcWith = Environment.GetEnvironmentVariable("ProgramFiles");
						  values[1] = Regex.Replace(values[1], "%PROGRAMFILES%", rplcWith);
                          assetdir = values[1];		
						}
						
						//is Value for UPDATEDAYS set?
						if (values[0]=="UPDATEDAYS") 
						{		
						  updateDays = Convert.ToInt16 (values[1]);						
						}
						
						//get flag for 'manual' update (as defined for this service)
						if (values[0]=="USEDIFFUSER") 
						{			
							if(values[1] == "True") 
							{
								manualUpdate = "True";
							}
							else
							{
								manualUpdate = "False";
							}
						}
						
						//is Value for DIFFUSERDOMAIN set?
						if (values[0]=="DIFFUSERDOMAIN") 
						{		
							DIFFUSERDOMAIN = values[1];						
						}
						
						//is Value for DIFFUSERNAME set?
						if (values[0]=="DIFFUSERNAME") 
						{		
							DIFFUSERNAME = values[1];						
						}
						
						//is Value for DIFFUSERPASS
						if (values[0]=="DIFFUSERPASS") 
						{		
							try
							{
								DIFFUSERPASSPlain = decryptPass(values[1]);
							} 
							catch (Exception e2)
							{
								DIFFUSERPASSPlain = "";
								eventLog1.WriteEntry("DIFFUSERPASS could not be decrypted: " + e2.Message, EventLogEntryType.Error);
							}
							
							foreach(char c in DIFFUSERPASSPlain)
							{
								DIFFUSERPASS.AppendChar(c);
							}
						}
						
						//is Value for PATHVBSCRIPT
						if (values[0]=="PATHVBSCRIPT") 
						{							
						  string rplcWith = Environment.GetEnvironmentVariable("ProgramFiles");
						  values[1] = Regex.Replace(values[1], "%PROGRAMFILES%", rplcWith);
							PATHVBSCRIPT = values[1];						
						}
					}
				}
				
				//close filestreams
        strstr.Close();
        filestr.Close();
		
		    //set path to touchfile
			  touchFile = assetdir + "\\.ATSilentUpdater";
			
				eventLog1.WriteEntry ("Found config.cfg at " + pathConfigCfg + "\nVBScript: " + PATHVBSCRIPT + "\nUpdate computers older than: " + updateDays + " days\nOn Folder: " + assetdir);
			}		
			
			catch(Exception e3)
			{
				eventLog1.WriteEntry(e3.Message, EventLogEntryType.Error);
				if (filestr != null)
				{
					filestr.Close();
				}
			}
		}


    //decrypts Password with fixed values
    public static string decryptPass(string pwd)
    {
      //fixed values for decryption
      string passPharse = "PASSPHRASE_PLACEHOLDER";					//can be any string
      string saltValue = "SALT_PLACEHOLDER";						//can be any string
      string hashAlgorithm = "SHA1";						//can be "MD5"
      int passwordIterations = 3;							//can be any number
      string initVector = "IV_PLACEHOLDER16";		//must be exactly 16 bytes long
      int keySize = 256;												//can be 192 or 128
        
      //call decrypt function
      pwd = RijndaelCrypt.Decrypt(pwd, passPharse, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
        
      return pwd;
    }


    //build ArrayList of all computer, which need update
    private void getComputerToUpdate()
    {
      //create directory info
      computersToUpdate.Clear ();
      DirectoryInfo di = new DirectoryInfo(assetdir);

      //scan .AT-Files in the folder
      foreach (FileInfo f in di.GetFiles("*.AT"))
      {
        //get computername and compare date to 'updateDays'
        if (f.LastWriteTime < DateTime.Now.AddDays(-updateDays) && updateDays>0)
        {
          //add computernames to arraylist
          computersToUpdate.Add(f.Name.Substring (0,f.Name.Length - 3));
        }
      }
    }


    //this method updates the computers, the caller can define the computer or need a check of all computers
    private void updateComputers()
    {
      Process[] myProcesses;

      foreach(string computer in computersToUpdate)
      {

        //call method
        updateThisComputer(computer);

        //to reduce number of processes, we check for a max of 10

        myProcesses = Process.GetProcessesByName("wscript");

        while (myProcesses.Length > 10)
        {
          myProcesses = Process.GetProcessesByName("wscript");
          //sleep in ms (0,1 seconds)

          System.Threading.Thread.Sleep(100);
        }
      }

    }


    //this method updates the given computer
    private void updateThisComputer(string computer)
    {

      if (manualUpdate == "False")
      {
       
        //simple updatest run without a defined service account

        Process.Start(PATHVBSCRIPT, "\"" + computer + "\" \"" + assetdir + "\"");
      }
      else
      {
        //updates with defined service account
      
        ProcessStartInfo startInfo = new ProcessStartInfo();
      
        startInfo.FileName="wscript.exe";
        startInfo.Arguments= "\"" + PATHVBSCRIPT + "\" \"" + computer + "\" \"" + assetdir + "\"";
        startInfo.UserName = DIFFUSERNAME;
        startInfo.Password = DIFFUSERPASS;
        startInfo.Domain = DIFFUSERDOMAIN;    //Domain of the User
        startInfo.UseShellExecute = false;
        startInfo.LoadUserProfile = false;
			
			  //the servive execution folder is inaccessable for the user, so we need to get a new base
			  startInfo.WorkingDirectory =	Environment.GetEnvironmentVariable("tmp");    
      
        try
        {
          Process.Start(startInfo);
        }
        catch (Exception e)
        {
          eventLog1.WriteEntry("Could not update " + computer + ": " + e.Message, EventLogEntryType.Error);
        }

      }
    }
  }
} //end of namespace
