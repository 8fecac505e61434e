using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;
namespace ATSnapper {
  /// <summary>
  /// main service code
  /// </summary>
  public class ATSnapperService : ServiceBase {
    private System.Diagnostics.EventLog eventLog1;
    private System.ComponentModel.Container components;
    System.Timers.Timer timer1 = new System.Timers.Timer();
    public bool snapIt = false;
    public string assetdir = "";
    public string snapshotdir = "";
    public string snappedThisHourTime = "";
    private string[] snapHours = new string[] { };
    public ArrayList ignoreThoseEntriesForSnaps = new ArrayList();
    private string touchFile = "";

    public ATSnapperService() {
      InitializeComponent();
   
    }

    static void Main()
    {
      ServiceBase[] ServicesToRun;
      ServicesToRun = new ServiceBase[] 
			{ 
				new ATSnapperService()
			};
      ServiceBase.Run(ServicesToRun);
    }

    /// <summary>
    /// Service is being initalized
    /// </summary>
    private void InitializeComponent() {
      this.eventLog1 = new System.Diagnostics.EventLog();
      ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
      // 
      // eventLog1
      // 
      this.eventLog1.Source = "ATSnapper";
      this.eventLog1.EntryWritten += new System.Diagnostics.EntryWrittenEventHandler(this.eventLog1_EntryWritten);
      // 
      // ATSnapperService
      // 
      this.ServiceName = "ATSnapper";

      ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();

    }

    /// <summary>
    /// Releases the components
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    protected override void OnStart(string[] args) {

      timer1.Elapsed += new System.Timers.ElapsedEventHandler(createSnapshot);
      //snap every 10 minutes, we will check the hour in the createSnapshot function
      timer1.Interval = 600000;
      timer1.Enabled = true;
      GetCommonVars();
      // Without a config (GetCommonVars has logged why) there is no touch file and no snap hour.
      if (touchFile == "") {
        return;
      }
      //touchfile to check if the service is still running
      if (!File.Exists(touchFile)) {
        File.Create(touchFile).Close();
      } else {
        File.SetLastWriteTime(touchFile, DateTime.Now);
      }
      // check right away as well, so a snapshot is created if the current hour is a snap hour
      createSnapshotNow();
    }

    /// <summary>
    /// Service is stopping
    /// </summary>
    protected override void OnStop() {
      timer1.Enabled = false;

    }
    /// <summary>
    /// Resuming
    /// </summary>
    protected override void OnContinue() {
      eventLog1.WriteEntry("ATSnapper resumed");

    }

    private void eventLog1_EntryWritten(object sender, EntryWrittenEventArgs e) {

    }

    /// <summary>
    /// is called by the timer every x minutes
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void createSnapshot(object sender, System.EventArgs e) {

      createSnapshotNow();
    }

    /// <summary>
    /// called either by the timer or at a start of the service, so we can make sure we are not empty handed :-)
    /// </summary>
    private void createSnapshotNow() {

      DateTime datum = DateTime.Now;
      string currentHour = datum.ToString("HH");
      foreach (string sHour in snapHours) {
        // An hour listed in HOUR triggers one snapshot only; snappedThisHourTime blocks repeats
        // from the 10-minute timer within that same hour.
        if (currentHour == sHour && snappedThisHourTime != currentHour) {
          snapIt = true;
        }
      }
      if (!snapIt) {
        return;
      }
      if (!File.Exists(touchFile)) {
        File.Create(touchFile).Close();
      } else {
        File.SetLastWriteTime(touchFile, DateTime.Now);
      }

      string addFolderName = datum.ToString("yyyy.MM.dd");
      DirectoryInfo aDir = new DirectoryInfo(snapshotdir);
      // Folder names follow yyyy.MM.dd, for example 2024.03.07, which the date parsing below
      // relies on.
      string thisSnapDir = snapshotdir + "\\" + addFolderName;
      // A second run on the same day replaces that day's folder, so it is deleted first.
      if (Directory.Exists(thisSnapDir)) {
        try {
          Directory.Delete(thisSnapDir, true);
        } catch (Exception err) {
          eventLog1.WriteEntry("Error: " + err.Message);
        }
      }
      // The folder is created before scanning, so the scan below also sees this folder; it holds
      // only files copied in this run.
      Directory.CreateDirectory(thisSnapDir);
      DirectoryInfo currentDir = new DirectoryInfo(assetdir);
      foreach (FileInfo assetFile in currentDir.GetFiles("*.AT")) {
        bool neueDatei = true;
        DateTime lastDate = new DateTime();
        // Finds the newest dated folder that already holds this file; with no match lastDate stays
        // at DateTime's default value and neueDatei stays true.
        foreach (DirectoryInfo dateDir in aDir.GetDirectories()) {
          if (File.Exists(aDir + "\\" + dateDir.Name + "\\" + assetFile.Name)) {
            neueDatei = false;
            string[] datumInArray = dateDir.Name.Split('.');
            try {
              // A folder name that is not three numeric dot-separated parts throws and is logged,
              // so that folder is left out of the newest-date search.
              DateTime thisDate = new DateTime(Convert.ToInt16(datumInArray[0]), Convert.ToInt16(datumInArray[1]), Convert.ToInt16(datumInArray[2]));
              if (thisDate > lastDate) {
                lastDate = thisDate;
              }
            } catch (Exception err) {
              eventLog1.WriteEntry("1st:" + err.Message);
            }

          }
        }
        string lastFileName = aDir + "\\" + lastDate.ToString("yyyy.MM.dd") + "\\" + assetFile.Name;
        try {
          // Copies when the file is new or differs from its newest snapshot; a copy error is
          // logged, and that file is left out.
          if (!compareFiles(assetdir + "\\" + assetFile.Name, lastFileName) || neueDatei) {
            File.Copy(assetdir + "\\" + assetFile.Name, thisSnapDir + "\\" + assetFile.Name);
          }
        } catch (Exception err) {
          eventLog1.WriteEntry("Error: " + err.Message);
        }
      }
      // An empty folder means nothing changed, so no empty dated folder is kept.
      if (Directory.GetFiles(thisSnapDir).Length == 0) {
        Directory.Delete(thisSnapDir);
      }
      eventLog1.WriteEntry("Snapshot " + addFolderName + " created", EventLogEntryType.Information);
      // Records the hour only after a full run, so an exception earlier leaves snapIt set and the
      // next tick retries.
      snappedThisHourTime = currentHour;
      snapIt = false;
    }

    /// <summary>
    /// looks if all entries in file2 are also in file1, ignoring entries that contain an ignored text.
    /// </summary>
    /// <param name="file1"></param>
    /// <param name="file2"></param>
    /// <returns>true or false</returns>
    private bool compareFiles(string file1, string file2) {
      // A missing file counts as different, which makes the caller copy.
      if (!File.Exists(file1)) {
        return false;
      }
      if (!File.Exists(file2)) {
        return false;
      }
      string readLine = "";
      ArrayList file1lines = new ArrayList();
      ArrayList file2lines = new ArrayList();
      StreamReader file1Reader = new StreamReader(file1);
      while ((readLine = file1Reader.ReadLine()) != null) {
        file1lines.Add(readLine);
      }
      file1Reader.Close();
      StreamReader file2Reader = new StreamReader(file2);
      while ((readLine = file2Reader.ReadLine()) != null) {
        file2lines.Add(readLine);
      }
      file2Reader.Close();
      // One-directional check: lines only in file1 do not count as a difference, so added entries
      // alone never trigger a copy.
      foreach (string aDiff in file2lines) {
        if (!file1lines.Contains(aDiff)) {
          bool ig = false;
          foreach (string ignoreThis in ignoreThoseEntriesForSnaps) {
            // A changed line containing any IGNOREENTRIES text is not treated as a difference.
            if (aDiff.Contains(ignoreThis)) {
              ig = true;
            }
          }
          if (!ig) {
            return false;
          }
        }
      }
      return true;
    }

    /// <summary>
    /// using regular expression to read the conf file.
    /// Only the Common and Snapper sections are read.
    /// </summary>
    private void GetCommonVars() {
      FileStream fs = null;
      try {
        RegistryKey rk = Registry.LocalMachine.OpenSubKey("Software\\AssetTracker");
        string iniPlace = (string)rk.GetValue("Install_Dir");
        iniPlace += "\\config.cfg";
        fs = new FileStream(iniPlace, FileMode.Open, FileAccess.Read);
        StreamReader readFile = new StreamReader(fs);
        string line = "";
        string iniKategorie = "";
        // Any line containing bracketed text switches the current section, for example "[Snapper]"
        // gives Snapper.
        Regex myreg = new Regex(@"[[]+(?<category>.*)[]]+");
        Match myma;
        string s;
        string hoursList = "";
        while ((line = readFile.ReadLine()) != null) {
          myma = myreg.Match(line);
          s = myma.Groups["category"].Value;
          if (s != "") {
            iniKategorie = s;
          }

          if (iniKategorie == "Common" && Regex.IsMatch(line, @".*=+.*")) {

            // Splits at the first '=' only, so the value is all the text after it.
            string[] cat = (line).Split(new char[] { '=' }, 2);
            if (cat[0] == "ASSETDIRECTORY") {
              string sDir = Environment.GetEnvironmentVariable("ProgramFiles");
              cat[1] = Regex.Replace(cat[1], "%PROGRAMFILES%", sDir);
              this.assetdir = cat[1];
            }
            if (cat[0] == "SNAPSHOTDIRECTORY") {
              string sDir = Environment.GetEnvironmentVariable("ProgramFiles");
              cat[1] = Regex.Replace(cat[1], "%PROGRAMFILES%", sDir);
              this.snapshotdir = cat[1];
            }
          }
          if (iniKategorie == "Snapper" && Regex.IsMatch(line, @".*=+.*")) {
            string[] cat = (line).Split(new char[] { '=' }, 2);
            if (cat[0] == "HOUR") {
              // Hours are compared as exact strings against "HH", so entries must be two digits
              // with no spaces, for example 08,14.
              this.snapHours = cat[1].Split(',');
              hoursList = cat[1];
            }
            if (cat[0] == "IGNOREENTRIES") {
              string[] content = (cat[1]).Split(',');
              foreach (string igEntry in content) {
                // Entries are appended, so calling this again would add duplicates to the ignore
                // list.
                this.ignoreThoseEntriesForSnaps.Add(igEntry);
              }
            }
          }
        }
        readFile.Close();
        fs.Close();
        // The heartbeat file lives in the asset folder; its write time shows when the service last
        // started or snapped.
        this.touchFile = assetdir + "\\.ATSnapper";
        eventLog1.WriteEntry("Found config.cfg at " + iniPlace + "\nSnapping from folder: " + assetdir + " to " + snapshotdir + " at " + hoursList);
      } catch (Exception err) {
        // Any failure, such as a missing registry key or config file, is only logged; the service
        // keeps running with empty paths and no hours, so it never snaps.
        eventLog1.WriteEntry(err.Message, EventLogEntryType.Error);
        if (fs != null) {
          fs.Close();
        }
      }
    }
  }
}
