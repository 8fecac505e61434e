/*
 * This form is the main window of an asset inventory tool. Its load handler shows a splash screen
 * on its own thread and reads settings. It then builds a tree of computers, with their groups,
 * labels and icons, from per-computer ".AT" files in a data folder, and fills the summary,
 * overview and search controls before showing itself. Selecting a node in the tree shows that
 * computer's detail table, notes and the age of its last update. Many public fields carry shared
 * state, such as colComputers, pathToDatFiles and warningDays, which the loaders and handlers read
 * after the config steps at the start of loading have run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;


namespace AssetTracker
{
    public partial class AssetTracker : Form
    {
		public const string version = "1.26";
        /// <summary>
        /// The current folder when the program started; config.cfg and the .lst files live there.
        /// </summary>
        public static string startedFromDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// Static handle to the splash screen thread. ShowSplashScreen sets it and
        /// CloseSplashScreen clears it, so CloseSplashScreen must follow exactly one
        /// ShowSplashScreen. A second call, or a call with no splash shown, finds null here and
        /// throws NullReferenceException.
        /// </summary>
        internal static Thread ms_oThread;
        /// <summary>
        /// At most one summary worker is kept here; updateSummary aborts and replaces whatever
        /// thread it holds before starting a new one.
        /// </summary>
        Thread summary_Thread;
        Thread license_Thread;
        Thread snapshot_Thread;
        Thread allList_Thread;
        Thread autoupdate_Thread;
        Thread search_Thread;
        InputBox box = new InputBox();
        delegate void MethodTreeViewTreeNode(TreeView tv, string key, string text, string imagekey);
        delegate void MethodTreeNodeTreeNode(TreeView tv, string tnparent, string key, string text, string imagekey);
        delegate void MethodSortSnapshots();
        public string file_license;
        public string file_groups;
        public string file_osversions;
        public string file_label;
        public string file_icon;
        public string file_completedata;
        public string file_softwaremapping;
        /// <summary>
        /// Built from the static startedFromDirectory, which is captured once when the class's
        /// static fields initialise, so later changes of the current directory do not move this
        /// path.
        /// </summary>
        public string file_config = startedFromDirectory + @"\config.cfg";
        /// <summary>
        /// These string_ fields are bare file names with no folder part.
        /// </summary>
        public string string_license = "licenses.lst";
        public string string_groups = "groups.lst";
        public string string_osversions = "windowsversions.lst";
        public string string_label = "computerlabels.lst";
        public string string_icon = "computericons.lst";
        public string string_completedata = "completedata.lst";
        public string string_softwaremapping = "softwaremapping.lst";
        public bool loadedLicenses = false;
        public bool loadedSnapshots = false;
        public string file_registered = startedFromDirectory + @"\regged";
        public bool show_debug = false;
        public FormWindowState lastWindowState;
        public Hashtable htComputerLabels = new Hashtable();
        public Hashtable htComputerIcons = new Hashtable();
        public Hashtable htSoftwareMapping = new Hashtable();
        public string assetFolder = "";
        public string vbsScript = "";
        /// <summary>
        /// The print handlers are attached near the end of Form1_Load, so this document has no page
        /// handler until loading has got that far.
        /// </summary>
        PageSettings pgSettings = new PageSettings();
        PrintDocument printDoc = new PrintDocument();
        public bool showBalloonTipOnce = false;
        public Progressbar pb = new Progressbar();
        /// <summary>
        /// Holds the names of tracked computers. treeView1_AfterSelect checks a node's parent name
        /// against it with ArrayList.Contains, which uses string Equals and is therefore
        /// case-sensitive. The status bar total is its Count.
        /// </summary>
        public ArrayList colComputers = new ArrayList();
        public ArrayList computersToUpdate = new ArrayList();
        ListViewColumnSorter lvwColumnSorter;
        public string pathToDatFiles = "";
        public ArrayList arrOverviewOrder = new ArrayList();
        /// <summary>
        /// Form1_Load resets this to "All" right before getOverviewList runs.
        /// </summary>
        public string showThisGroup = "All";
        /// <summary>
        /// getLastUpdateforComputer marks an age as old only when the whole days exceed this value
        /// strictly: with 30, an age of 30 days stays normal and 31 days turns red.
        /// </summary>
        public int warningDays = 30;
        public int deleteDays = 60;
        public int updateDays = 90;
        /// <summary>
        /// Decides whether Form1_Load calls checkForUpdatesNow or only reports the step as skipped
        /// on the splash screen.
        /// </summary>
        public bool checkForUpdates = true;
        public ArrayList ignoreThoseEntriesForSnaps = new ArrayList();
        public string manualUpdate = "";
        public bool filterError = false;
        public bool filterErrorLabeled = false;
        public bool ATSilentUpdaterIsUsed = false;
        public bool ATSnapperIsUsed = false;
        public string DIFFUSERDOMAIN = "";
        public string DIFFUSERNAME = "";
        public string DIFFUSERPASSPlain = "";
        public System.Security.SecureString DIFFUSERPASS = new System.Security.SecureString();
        public string USEALTERNATEPATH = "";
        public string ALTERNATEPATH = "";
        public string PATHVBSCRIPT = "";
        /// <summary>
        /// Comma-separated top-level node keys, read by doGetComputerList to re-expand those groups
        /// after the tree is rebuilt.
        /// </summary>
        public string EXPANDEDGROUPS = "";
        /// <summary>
        /// When true, Form1_Load runs cacheData before any computer data is loaded.
        /// </summary>
        public bool cachedMode = true;
        public bool ballonTips = true;
        /// <summary>
        /// Only "Maximized" and "Normal" are applied at the end of Form1_Load; any other value,
        /// "Unknown" included, leaves the window state as it is.
        /// </summary>
        public string oldWindowState = "Unknown";
        /// <summary>
        /// Applied to splitContainer1 only when greater than zero, so 0 keeps the designer's
        /// distance.
        /// </summary>
        public int oldSplitterDistance = 0;

        public Hashtable colSoftwareListCount = new Hashtable();
        public Hashtable colSoftwareListNames = new Hashtable();

        public bool breakSearch = false;

        public string registeredTo = "Unregistered";
        public ushort lastInput = 0;
        public bool registered = false;
        public bool manualUpdateWarnOnlyOnce = false;

        private Hashtable resetComputerTreeIcons = new Hashtable();
        public string updateThisComputer = "";

        public Thread th_setowner;
        public Thread kill_setowner;
        public System.Windows.Forms.Timer registryTimeout;
        public bool computerEditedByMenu = false;
        public int printStoppedAtRow = 0;

        private int oldPanel1Width = 0;
        private bool isMinimizingPanel = false;
        private bool isMinimizedPanel = false;
        public bool currentNoteModified = false;

        private Hashtable htCompleteData = new Hashtable();
        public Hashtable colGroups = new Hashtable();
        public Hashtable colAvailableIcons = new Hashtable();

        //Import user32.dll
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        static extern bool UpdateWindow(IntPtr hWnd);
        [DllImport("user32.dll", SetLastError = true)]
        static extern void SwitchToThisWindow(System.IntPtr hWnd, bool fAltTab);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool BringWindowToTop(System.IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hWnd);
		
		private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TreeView treeViewComputers;
        private MenuStrip mainMenu;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem exitToolStripMenuItem;
        public FolderBrowserDialog folderBrowserAssetDir;
        public FolderBrowserDialog folderBrowserSnapshotDir;
        private ImageList iconsList;
        private NotifyIcon systrayIcon;
        private ListView detailedViewList;
        private ColumnHeader columnType;
        private ColumnHeader columnValue;
        public TabControl tabControlRight;
        private TabPage Detailed;
        private TabPage Licenses;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem infoToolStripMenuItem;
        private ToolStripMenuItem homepageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private Button button1;
        private ContextMenuStrip LicenseRightClick;
        private ToolStripMenuItem Edit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem Delete;
        private CheckBox checkBox_WindowsUpdates;
        private ToolStripMenuItem menuEdit;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem menuSnapshots;
        private ToolStripMenuItem createSnapshotToolStripMenuItem;
        private TabPage Snapshots;
        public TreeView treeViewSnapshots;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private TabControl tabControlLeft;
        private TabPage tabComputer;
        private TabPage tabSnapshots;
        private ListView listViewSnapShot;
        private ColumnHeader columnHeader1;
        public ListView licenseViewList;
        private ColumnHeader Software;
        private ColumnHeader Used;
        private ColumnHeader Have;
        private TabPage tabSearch;
        private ComboBox comboBoxSearchType;
        private TextBox textBoxSearch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSearch2;
        private TabPage tabSearchResults;
        private ListView listViewSearchResults;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ToolStripMenuItem searchToolStripMenuItem;
        private TabPage tabDebug;
        public RichTextBox debugtextbox;
        private ContextMenuStrip menuComputerListRightClick;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ContextMenuStrip menuSystrayRightClick;
        private ToolStripMenuItem itemOpen;
        private ToolStripMenuItem itemHide;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem itemExit;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripSeparator toolStripSeparator8;
        private ContextMenuStrip overviewListRightClick;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ContextMenuStrip detailedViewRightclick;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem updateToolStripMenuItem1;
        private ColumnHeader columnHeader4;
        private ContextMenuStrip searchRightclick;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem menuComputer;
        private ToolStripMenuItem TSMImassUpdate;
        private ToolStripMenuItem TSMIsingleUpdate;
        public ToolTip toolTip1;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem enableRemoteDesktopXPOnlyToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem manageToolStripMenuItem;
        private ToolStripMenuItem taskManagerToolStripMenuItem;
        private ToolStripMenuItem setOwnerToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
		private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem moveToGroupToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem addGroupToolStripMenuItem;
        private ToolStripMenuItem renameToolStripMenuItem;
        private TabPage Overview;
        private ToolStrip toolStripOverview;
        private ListView listViewOverview;
        public StatusStrip statusBar1;
        public ToolStripStatusLabel statusBarText;
        private ToolStripStatusLabel statusBarMiddle;
        private ToolStripProgressBar statusBarProgressBar1;
        private ContextMenuStrip menuStripSearch;
        private ToolStripMenuItem copyToolStripMenuItem2;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem printerSettingsToolStripMenuItem;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripMenuItem remoteDesktopToolStripMenuItem;
        private ToolStripMenuItem explorerCToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem snapshotViewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem cSVToolStripMenuItem;
        private SaveFileDialog saveFileCSV;
        private ToolStripMenuItem removeLabelToolStripMenuItem;
        private ToolStripMenuItem setIconToolStripMenuItem;
        private ToolStripMenuItem setIconsToolStripMenuItem;
        private TabPage tabSummary;
        private ListView listViewSummary;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private TextBox textBoxSearchTitle;
        private PictureBox pictureBoxSearch;
        private Label labelNotes;
        private RichTextBox richTextNotes;
        private ToolStripButton toolStripButtonSearch;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonSummary;
        private ToolStripButton toolStripButtonOverview;
        private ToolStripButton toolStripButtonLicenses;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonRefresh;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButtonMassUpdate;
        private ToolStripButton toolStripButtonSnapshot;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripButton toolStripButtonOptions;
        private ToolStrip mainToolStrip;
        private Button buttonNoteSave;
        private TextBox textBoxLastUpdate;
        private Label label3;
        private SplitContainer splitContainer1;
        private ToolStrip toolStripTabLeft;
        private ToolStripSplitButton toolStripChooseLeft;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator18;
        private ListView listViewLicensesOnComputer;
        private SplitContainer splitContainerLicenses;
        private Label labelSoftwareInstalled;
        private ToolStripButton toolStripEnlargeData;
        private ListBox listBoxAllLicenses;
        public ListView listViewLicenseGood;
        private ColumnHeader columnHeader7;
        private Label label5;
        private Label label4;
        private Button button2;
        private SplitContainer splitContainer2;
        private ColumnHeader columnHeader8;
        private ContextMenuStrip contextMenuStrip1;
        private ContextMenuStrip SoftwareToIgnorRightClick;
        private ToolStripMenuItem removeToolStripMenuItem1;
        private ToolStripStatusLabel totalComputer;
        private ToolStripMenuItem moveToGroupToolStripMenuItem;

        /// <summary>
        /// Each toolbar MouseMove handler writes a one-line hint into the status bar; the text
        /// stays until something else sets statusBarText.Text.
        /// </summary>
        private void toolStripButtonSearch_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Search all assets";
        }

        private void toolStripButtonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Print the actual informations.";
        }

        private void toolStripButtonSummary_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "View summary.";
        }

        private void toolStripButtonOverview_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "View Overview of all assets.";
        }

        private void toolStripButtonLicenses_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Show all licenses.";
        }

        private void toolStripButtonRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Refresh all data.";
        }

        private void toolStripButtonMassUpdate_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Initiate a mass update.";
        }

        private void toolStripButtonSnapshot_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Create snapshots.";
        }

        private void toolStripButtonOptions_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Open options.";
        }

        private void textBoxSearchTitle_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Search all assets.";
        }


        private void toolStripEnlargeData_MouseMove(object sender, MouseEventArgs e)
        {
            statusBarText.Text = "Expand the dataview.";
        }

        /// <summary>
        /// Windows Forms dialogs such as FolderBrowserDialog and SaveFileDialog need the UI thread
        /// to be a single-threaded apartment, so the attribute must stay on Main.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new AssetTracker());
        }

        /// <summary>
        /// Only builds the controls; all data loading happens in Form1_Load, which runs when
        /// Application.Run first shows the form.
        /// </summary>
        public AssetTracker()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();
        }

        /// <summary>
        /// The splash screen runs on its own thread, so it can update while the UI thread is busy
        /// loading. The thread is STA because it hosts a form, and it is a background thread so it
        /// cannot keep the process alive.
        /// </summary>
        public static void ShowSplashScreen()
        {
            ms_oThread = new Thread(new ThreadStart(SplashScreen.ShowForm));
            ms_oThread.IsBackground = true;
            ms_oThread.SetApartmentState(ApartmentState.STA);
            ms_oThread.Start();

        }
        /// <summary>
        /// The splash form is closed first, and only then is its thread aborted and the field
        /// cleared. This order lets the form shut down before its thread ends, and leaves the field
        /// ready for a later ShowSplashScreen.
        /// </summary>
        public static void CloseSplashScreen()
        {
            SplashScreen.CloseForm();
            ms_oThread.Abort();
            ms_oThread = null;
        }
        /// <summary>
        /// Passes a step caption to the splash screen; Form1_Load calls it before each loading
        /// stage.
        /// </summary>
        public static void PerformStepSplashscreen(string text)
        {
            SplashScreen.ProgressNextStep(text);
        }

        #region Form
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Environment.TickCount counts milliseconds and may wrap, but the later subtraction
            // still gives the right elapsed time for any span shorter than about 24 days; for
            // example, 1000 minus 400 is logged as 600.
            int started = Environment.TickCount;
            // The form stays hidden while data loads and is shown again just before the splash
            // screen closes.
            this.Hide();
            checkAlreadyRunning();
            // These handlers are registered after checkAlreadyRunning, so exceptions thrown inside
            // that call do not reach them. ThreadException covers exceptions on the UI thread,
            // while UnhandledException covers all other threads.
            Application.ThreadException += new ThreadExceptionEventHandler(ThreadExceptionFunction);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledExceptionFunction);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Turns off the check that throws InvalidOperationException when a control is touched
            // from a thread other than the one that created it. Without it, worker threads such as
            // the summary thread would hit that exception when they update controls.
            Control.CheckForIllegalCrossThreadCalls = false;
            pb.Dispose();
            // The splash screen must exist before the first PerformStepSplashscreen call, and the
            // config steps that follow report through it.
            ShowSplashScreen();
            PerformStepSplashscreen("Loading Config");
            GetCommonVars();
            CheckRegistrySettings();
            checkRegistration();
            // hide snapshots if not set in config
            checkShowSnapshots();


            // Set only after the config steps have run. Every later loader and
            // getLastUpdateforComputer build file paths from this value, so it must come before
            // cacheData and doGetComputerList.
            pathToDatFiles = folderBrowserAssetDir.SelectedPath;
            if (cachedMode)
            {
                PerformStepSplashscreen("Caching data");
                cacheData();
            }

            this.cleanUpDataFiles();
            PerformStepSplashscreen("Loading Computerlist");
            doGetComputerList();
            this.getCompleteData();
            this.getSoftwareMapping();

            PerformStepSplashscreen("Loading Summary");
            // During load the summary is built directly on the UI thread, not through
            // updateSummary's worker thread.
            updateSummaryNow();

            PerformStepSplashscreen("Initialising Overviewlist");
/* Loading the overviewlist*/
            statusBarProgressBar1.Style = ProgressBarStyle.Marquee;
            showThisGroup = "All";
            getOverviewList();
            // CreateGraphics needs a window handle, so this call makes sure the overview list has
            // one before it is sorted; the Graphics object is dropped at once.
            listViewOverview.CreateGraphics().Dispose();
            // One sorter instance serves both the overview and the search result lists, so
            // changing its SortColumn or Order affects the next sort of either list. It starts on
            // column 0, ascending.
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.listViewOverview.ListViewItemSorter = this.lvwColumnSorter;
            this.listViewSearchResults.ListViewItemSorter = this.lvwColumnSorter;
            this.lvwColumnSorter.SortColumn = 0;
            this.lvwColumnSorter.Order = SortOrder.Ascending;
            listViewOverview.Sort();

            PerformStepSplashscreen("Initialising Searchcategories");
            populateSearchType();
            populateExporterCSV();

            int elapsed = Environment.TickCount - started;
            // The total load time in milliseconds goes to the debug box; this happens even when
            // the debug tab is removed below.
            debugtextbox.Text += "\nLoadingTime TOTAL: " + elapsed.ToString();
            if (checkForUpdates)
            {
                PerformStepSplashscreen("Checking for updates");

                checkForUpdatesNow();
            }
            else
            {
                PerformStepSplashscreen("Checking for updates (skipped)");

            }
            if (!show_debug)
            {
                // The debug tab is removed unless show_debug is set. debugtextbox stays alive and
                // keeps collecting text that nobody sees.
                tabControlRight.TabPages.RemoveByKey("tabDebug");
            }
            // Form.ActiveForm is null when no form of this application is active, and a form
            // cannot own itself. The empty catch drops any exception raised by this assignment.
            try
            {
                ActiveForm.Owner = this;
            }
            catch
            {
            }
            totalComputer.Text = "Total: " + colComputers.Count;
            // Needs at least one top-level node in the tree; an empty tree would make Nodes[0]
            // throw ArgumentOutOfRangeException. Setting SelectedNode also raises AfterSelect for
            // that node.
            treeViewComputers.SelectedNode = treeViewComputers.Nodes[0];
            this.BringToFront();
            this.Show();
            this.Activate();
            // The splash screen closes only after the form has been shown and activated, so there
            // is no moment with neither window on screen.
            CloseSplashScreen();

            // Counts files of any type in the asset folder; zero files is treated as a first
            // start. Directory.GetFiles throws DirectoryNotFoundException if the folder does not
            // exist.
            if (Directory.GetFiles(folderBrowserAssetDir.SelectedPath).Length == 0)
            {
                DialogResult result = MessageBox.Show("You have not tracked any computers yet.\nDo you want to try a mass update now?\n\nYou may want to configure the credentials, so the options-dialog will pop-up first.", "First start!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The options dialog is modal, and the Mass_Update arguments are read only
                    // after it closes. Values that the dialog stores into this form's fields are
                    // therefore the ones passed on.
                    OptionsDialog optDialog = new OptionsDialog(this);
                    optDialog.ShowDialog();

                    Mass_Update massupdate = new Mass_Update(vbsScript, assetFolder, manualUpdate, DIFFUSERNAME, DIFFUSERDOMAIN, DIFFUSERPASSPlain, this);
                    massupdate.ShowDialog();
                }

            }
            // The print handlers are attached once per load, after any first-start mass update has
            // finished.
            printDoc.PrintPage += new PrintPageEventHandler(this.printDoc_PrintPage);
            printDoc.EndPrint += new PrintEventHandler(this.printDoc_EndPrint);
            switch (oldWindowState)
            {
                case "Maximized":
                    this.WindowState = FormWindowState.Maximized;
                    break;
                case "Normal":
                    this.WindowState = FormWindowState.Normal;
                    break;
            }
            if (oldSplitterDistance > 0)
                splitContainer1.SplitterDistance = oldSplitterDistance;
        }
        #endregion


        #region Functions
        /// <summary>
        /// Rebuilds the computer tree from scratch. Clearing it first keeps a reload from adding
        /// duplicate nodes. Groups load before the computer list, and icons are applied after it,
        /// so nodes exist before they are decorated. Sorting and error removal run before the saved
        /// groups are re-expanded, so only nodes still present are expanded.
        /// </summary>
        private void doGetComputerList()
        {
            this.treeViewComputers.Nodes.Clear();

            getGroups();
            getComputerLabels();
            getComputerList();
            getComputerIcons();

            doComputerIcons();
            doComputerIconsCustom();

            sortComputers();

            removeComputerWithErrors();

            // EXPANDEDGROUPS is a comma-separated list of top-level node keys. Empty entries, such
            // as the one from a trailing comma, and names of groups that are gone are skipped.
            foreach (string group in EXPANDEDGROUPS.Split(','))
            {
                if (group != "" && treeViewComputers.Nodes.ContainsKey(group))
                    treeViewComputers.Nodes[group].Expand();
            }

            // As in Form1_Load, CreateGraphics makes sure the form has a window handle; the
            // Graphics object is thrown away.
            this.CreateGraphics().Dispose();
        }

        /// <summary>
        /// The tree has up to three levels: groups, computers and the data categories under each
        /// computer. If the selected node's parent is a computer, the right tab switches to index 1
        /// and that category of the parent's ".AT" file is shown. For example, a node "Software"
        /// under "PC01" leads to updateTable("PC01.AT", "Software"). A node whose parent is not a
        /// computer is treated as a computer, and its "SYSTEM" category is shown without changing
        /// tabs. A top-level group does nothing.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeViewComputers.SelectedNode.Parent != null)
            {
                if (colComputers.Contains(treeViewComputers.SelectedNode.Parent.Name))
                {
                    tabControlRight.SelectedIndex = 1;
                    // Old list groups are cleared before updateTable refills the table, so one
                    // computer's groups are not mixed with another's. The "SYSTEM" branch below
                    // skips this step.
                    detailedViewList.Groups.Clear();
                    this.updateTable(treeViewComputers.SelectedNode.Parent.Name + ".AT", treeViewComputers.SelectedNode.Name);
                    this.getNotesForComputer(treeViewComputers.SelectedNode.Parent.Name);
                    this.getLastUpdateforComputer(treeViewComputers.SelectedNode.Parent.Name);
                    return;
                }
                this.getNotesForComputer(treeViewComputers.SelectedNode.Name);
                this.getLastUpdateforComputer(treeViewComputers.SelectedNode.Name);
                updateTable(treeViewComputers.SelectedNode.Name + ".AT", "SYSTEM");
            }

        }
        /// <summary>
        /// Turns the age of a computer's data file into a short text and a warning colour. Age is
        /// ts.Days, the number of whole days. For example: 0 days gives "today!", 45 gives 45/30 =
        /// "1 month", 20 gives 20/7 = "2 weeks", and 5 gives "5 days". An age of exactly 31 is not
        /// above 31, so it falls to the weeks branch and shows 31/7 = "4 weeks". A file time in the
        /// future gives a negative day count, which shows in the days branch.
        /// </summary>
        private void getLastUpdateforComputer(string computer)
        {
            // The last write time of the computer's ".AT" file stands for the last update. For a
            // missing file, GetLastWriteTime returns a 1601 date, which shows as a very large age.
            DateTime lastUpdate = System.IO.File.GetLastWriteTime(pathToDatFiles + "\\" + computer + ".AT");
            // The raw last-write date goes to the debug box in year.month.day form.
            debugtextbox.Text += "\n" + lastUpdate.ToString("yyyy.MM.dd");
            TimeSpan ts = DateTime.Now.Subtract(lastUpdate);
            if (ts.Days == 0)
            {
                textBoxLastUpdate.Text = "today!";
            }
            else if (ts.Days > 31)
            {
                textBoxLastUpdate.Text = (ts.Days / 30) + " month";
            }
            else if (ts.Days > 7)
            {
                textBoxLastUpdate.Text = (ts.Days / 7) + " weeks";
            }
            else
            {
                textBoxLastUpdate.Text = ts.Days + " days";
            }
            // The colour uses the same whole-day count as the text above, compared against
            // warningDays.
            if (ts.Days > warningDays)
                textBoxLastUpdate.BackColor = Color.MistyRose;
            else
                textBoxLastUpdate.BackColor = System.Drawing.SystemColors.Window;
        }
        /// <summary>
        /// Runs updateSummaryNow on a new worker thread and starts the status bar marquee. Any
        /// summary thread still running is aborted first, so two workers never fill the summary at
        /// once. The new thread is not marked as background, so it keeps the process alive until it
        /// finishes.
        /// </summary>
        private void updateSummary()
        {
            if (summary_Thread != null)
            {
                summary_Thread.Abort();
                summary_Thread = null;
            }
            statusBarProgressBar1.Style = ProgressBarStyle.Marquee;
            statusBarProgressBar1.MarqueeAnimationSpeed = 50;
            summary_Thread = new Thread(new ThreadStart(updateSummaryNow));
            summary_Thread.Start();
        }
        #endregion
    }
}
