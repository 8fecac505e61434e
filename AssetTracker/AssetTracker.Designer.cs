namespace AssetTracker
{
    partial class AssetTracker
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.printerSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSnapshots = new System.Windows.Forms.ToolStripMenuItem();
            this.createSnapshotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.snapshotViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuComputer = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIsingleUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMImassUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.homepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSummary = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOverview = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLicenses = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMassUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSnapshot = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.pictureBoxSearch = new System.Windows.Forms.PictureBox();
            this.textBoxSearchTitle = new System.Windows.Forms.TextBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStripTabLeft = new System.Windows.Forms.ToolStrip();
            this.toolStripChooseLeft = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripEnlargeData = new System.Windows.Forms.ToolStripButton();
            this.tabControlLeft = new System.Windows.Forms.TabControl();
            this.tabComputer = new System.Windows.Forms.TabPage();
            this.treeViewComputers = new System.Windows.Forms.TreeView();
            this.tabSnapshots = new System.Windows.Forms.TabPage();
            this.treeViewSnapshots = new System.Windows.Forms.TreeView();
            this.tabSearch = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxSearchType = new System.Windows.Forms.ComboBox();
            this.buttonSearch2 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLastUpdate = new System.Windows.Forms.TextBox();
            this.labelNotes = new System.Windows.Forms.Label();
            this.richTextNotes = new System.Windows.Forms.RichTextBox();
            this.buttonNoteSave = new System.Windows.Forms.Button();
            this.tabControlRight = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.listViewSummary = new System.Windows.Forms.ListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.Detailed = new System.Windows.Forms.TabPage();
            this.detailedViewList = new System.Windows.Forms.ListView();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.Overview = new System.Windows.Forms.TabPage();
            this.toolStripOverview = new System.Windows.Forms.ToolStrip();
            this.listViewOverview = new System.Windows.Forms.ListView();
            this.Licenses = new System.Windows.Forms.TabPage();
            this.splitContainerLicenses = new System.Windows.Forms.SplitContainer();
            this.label4 = new System.Windows.Forms.Label();
            this.licenseViewList = new System.Windows.Forms.ListView();
            this.Software = new System.Windows.Forms.ColumnHeader();
            this.Used = new System.Windows.Forms.ColumnHeader();
            this.Have = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.listViewLicenseGood = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.listBoxAllLicenses = new System.Windows.Forms.ListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.checkBox_WindowsUpdates = new System.Windows.Forms.CheckBox();
            this.labelSoftwareInstalled = new System.Windows.Forms.Label();
            this.listViewLicensesOnComputer = new System.Windows.Forms.ListView();
            this.Snapshots = new System.Windows.Forms.TabPage();
            this.listViewSnapShot = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tabSearchResults = new System.Windows.Forms.TabPage();
            this.listViewSearchResults = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabDebug = new System.Windows.Forms.TabPage();
            this.debugtextbox = new System.Windows.Forms.RichTextBox();
            this.statusBar1 = new System.Windows.Forms.StatusStrip();
            this.statusBarText = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarMiddle = new System.Windows.Forms.ToolStripStatusLabel();
            this.totalComputer = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusBarProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.menuComputerListRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToGroupToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.addGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.remoteDesktopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.explorerCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setOwnerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableRemoteDesktopXPOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.overviewListRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.moveToGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detailedViewRightclick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.searchRightclick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.LicenseRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.SoftwareToIgnorRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSystrayRightClick = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.itemHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.iconsList = new System.Windows.Forms.ImageList(this.components);
            this.systrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.folderBrowserAssetDir = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserSnapshotDir = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileCSV = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mainMenu.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStripTabLeft.SuspendLayout();
            this.tabControlLeft.SuspendLayout();
            this.tabComputer.SuspendLayout();
            this.tabSnapshots.SuspendLayout();
            this.tabSearch.SuspendLayout();
            this.tabControlRight.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.Detailed.SuspendLayout();
            this.Overview.SuspendLayout();
            this.Licenses.SuspendLayout();
            this.splitContainerLicenses.Panel1.SuspendLayout();
            this.splitContainerLicenses.Panel2.SuspendLayout();
            this.splitContainerLicenses.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.Snapshots.SuspendLayout();
            this.tabSearchResults.SuspendLayout();
            this.tabDebug.SuspendLayout();
            this.statusBar1.SuspendLayout();
            this.menuComputerListRightClick.SuspendLayout();
            this.overviewListRightClick.SuspendLayout();
            this.detailedViewRightclick.SuspendLayout();
            this.searchRightclick.SuspendLayout();
            this.LicenseRightClick.SuspendLayout();
            this.SoftwareToIgnorRightClick.SuspendLayout();
            this.menuStripSearch.SuspendLayout();
            this.menuSystrayRightClick.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuSnapshots,
            this.menuComputer,
            this.menuHelp});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1000, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.toolStripSeparator13,
            this.printerSettingsToolStripMenuItem,
            this.pageSetupToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripSeparator14,
            this.exitToolStripMenuItem});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "File";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // cSVToolStripMenuItem
            // 
            this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
            this.cSVToolStripMenuItem.Text = "CSV";
            this.cSVToolStripMenuItem.Click += new System.EventHandler(this.cSVToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // printerSettingsToolStripMenuItem
            // 
            this.printerSettingsToolStripMenuItem.Name = "printerSettingsToolStripMenuItem";
            this.printerSettingsToolStripMenuItem.Text = "Print...";
            this.printerSettingsToolStripMenuItem.Click += new System.EventHandler(this.printerSettingsToolStripMenuItem_Click);
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Text = "Page setup";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Text = "Print preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.searchToolStripMenuItem,
            this.toolStripSeparator9,
            this.optionsToolStripMenuItem});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = "Edit";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Text = "Search";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // menuSnapshots
            // 
            this.menuSnapshots.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createSnapshotToolStripMenuItem,
            this.snapshotViewToolStripMenuItem});
            this.menuSnapshots.Name = "menuSnapshots";
            this.menuSnapshots.Text = "Snapshots";
            // 
            // createSnapshotToolStripMenuItem
            // 
            this.createSnapshotToolStripMenuItem.Name = "createSnapshotToolStripMenuItem";
            this.createSnapshotToolStripMenuItem.Text = "Create snapshot";
            this.createSnapshotToolStripMenuItem.Click += new System.EventHandler(this.createSnapshotToolStripMenuItem_Click);
            // 
            // snapshotViewToolStripMenuItem
            // 
            this.snapshotViewToolStripMenuItem.Name = "snapshotViewToolStripMenuItem";
            this.snapshotViewToolStripMenuItem.Text = "Snapshot view";
            this.snapshotViewToolStripMenuItem.Click += new System.EventHandler(this.snapshotViewToolStripMenuItem_Click);
            // 
            // menuComputer
            // 
            this.menuComputer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMIsingleUpdate,
            this.TSMImassUpdate});
            this.menuComputer.Name = "menuComputer";
            this.menuComputer.Text = "Computer";
            // 
            // TSMIsingleUpdate
            // 
            this.TSMIsingleUpdate.Name = "TSMIsingleUpdate";
            this.TSMIsingleUpdate.Text = "Single update";
            this.TSMIsingleUpdate.Click += new System.EventHandler(this.TSMIsingleUpdate_Click);
            // 
            // TSMImassUpdate
            // 
            this.TSMImassUpdate.Name = "TSMImassUpdate";
            this.TSMImassUpdate.Text = "Mass update";
            this.TSMImassUpdate.Click += new System.EventHandler(this.TSMImassUpdate_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.toolStripSeparator1,
            this.homepageToolStripMenuItem,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparator15});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Text = "Help";
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // homepageToolStripMenuItem
            // 
            this.homepageToolStripMenuItem.Name = "homepageToolStripMenuItem";
            this.homepageToolStripMenuItem.Text = "Homepage";
            this.homepageToolStripMenuItem.Click += new System.EventHandler(this.homepageToolStripMenuItem_Click);
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            this.checkForUpdatesToolStripMenuItem.Text = "Check for updates";
            this.checkForUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForUpdatesToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSearch,
            this.toolStripSeparator16,
            this.toolStripButtonPrint,
            this.toolStripSeparator5,
            this.toolStripButtonSummary,
            this.toolStripButtonOverview,
            this.toolStripButtonLicenses,
            this.toolStripSeparator4,
            this.toolStripButtonRefresh,
            this.toolStripSeparator6,
            this.toolStripButtonMassUpdate,
            this.toolStripButtonSnapshot,
            this.toolStripSeparator17,
            this.toolStripButtonOptions});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 24);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(1000, 25);
            this.mainToolStrip.TabIndex = 1;
            this.mainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainToolStrip_ItemClicked);
            // 
            // toolStripButtonSearch
            // 
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Text = "Search";
            this.toolStripButtonSearch.Click += new System.EventHandler(this.ButtonSearch_Click);
            this.toolStripButtonSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonSearch_MouseMove);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Text = "Print";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            this.toolStripButtonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonPrint_MouseMove);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripButtonSummary
            // 
            this.toolStripButtonSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSummary.Name = "toolStripButtonSummary";
            this.toolStripButtonSummary.Text = "Summary";
            this.toolStripButtonSummary.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.toolStripButtonSummary.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonSummary_MouseMove);
            // 
            // toolStripButtonOverview
            // 
            this.toolStripButtonOverview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOverview.Name = "toolStripButtonOverview";
            this.toolStripButtonOverview.Text = "Overview";
            this.toolStripButtonOverview.Click += new System.EventHandler(this.toolStripButtonOverview_Click);
            this.toolStripButtonOverview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonOverview_MouseMove);
            // 
            // toolStripButtonLicenses
            // 
            this.toolStripButtonLicenses.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonLicenses.Name = "toolStripButtonLicenses";
            this.toolStripButtonLicenses.Text = "Licenses";
            this.toolStripButtonLicenses.Click += new System.EventHandler(this.toolStripButtonLicenses_Click);
            this.toolStripButtonLicenses.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonLicenses_MouseMove);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Text = "Refresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
            this.toolStripButtonRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonRefresh_MouseMove);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripButtonMassUpdate
            // 
            this.toolStripButtonMassUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonMassUpdate.Name = "toolStripButtonMassUpdate";
            this.toolStripButtonMassUpdate.Text = "Mass update";
            this.toolStripButtonMassUpdate.Click += new System.EventHandler(this.toolStripButtonMassUpdate_Click);
            this.toolStripButtonMassUpdate.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonMassUpdate_MouseMove);
            // 
            // toolStripButtonSnapshot
            // 
            this.toolStripButtonSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonSnapshot.Name = "toolStripButtonSnapshot";
            this.toolStripButtonSnapshot.Text = "Snapshot";
            this.toolStripButtonSnapshot.Click += new System.EventHandler(this.ButtonSnapshot_Click);
            this.toolStripButtonSnapshot.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonSnapshot_MouseMove);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // toolStripButtonOptions
            // 
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Text = "Options";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            this.toolStripButtonOptions.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButtonOptions_MouseMove);
            // 
            // pictureBoxSearch
            // 
            this.pictureBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxSearch.Image = global::AssetTracker.Properties.Resources.find;
            this.pictureBoxSearch.Location = new System.Drawing.Point(818, 27);
            this.pictureBoxSearch.Name = "pictureBoxSearch";
            this.pictureBoxSearch.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxSearch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxSearch.TabIndex = 3;
            this.pictureBoxSearch.TabStop = false;
            // 
            // textBoxSearchTitle
            // 
            this.textBoxSearchTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearchTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.textBoxSearchTitle.Location = new System.Drawing.Point(842, 27);
            this.textBoxSearchTitle.Name = "textBoxSearchTitle";
            this.textBoxSearchTitle.Size = new System.Drawing.Size(150, 20);
            this.textBoxSearchTitle.TabIndex = 4;
            this.textBoxSearchTitle.Text = "Search";
            this.textBoxSearchTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSearchTitle_KeyPress);
            this.textBoxSearchTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxSearchTitle_MouseClick);
            this.textBoxSearchTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBoxSearchTitle_MouseMove);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControlLeft);
            this.splitContainer1.Panel1.Controls.Add(this.toolStripTabLeft);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxLastUpdate);
            this.splitContainer1.Panel1.Controls.Add(this.labelNotes);
            this.splitContainer1.Panel1.Controls.Add(this.richTextNotes);
            this.splitContainer1.Panel1.Controls.Add(this.buttonNoteSave);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlRight);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 629);
            this.splitContainer1.SplitterDistance = 250;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.splitContainer1_SplitterMoving);
            this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
            // 
            // toolStripTabLeft
            // 
            this.toolStripTabLeft.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTabLeft.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripChooseLeft,
            this.toolStripSeparator18,
            this.toolStripEnlargeData});
            this.toolStripTabLeft.Location = new System.Drawing.Point(0, 0);
            this.toolStripTabLeft.Name = "toolStripTabLeft";
            this.toolStripTabLeft.Size = new System.Drawing.Size(250, 25);
            this.toolStripTabLeft.TabIndex = 0;
            // 
            // toolStripChooseLeft
            // 
            this.toolStripChooseLeft.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem5});
            this.toolStripChooseLeft.Image = global::AssetTracker.Properties.Resources.system;
            this.toolStripChooseLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripChooseLeft.Name = "toolStripChooseLeft";
            this.toolStripChooseLeft.Text = "Computers";
            this.toolStripChooseLeft.ButtonClick += new System.EventHandler(this.toolStripChooseLeft_ButtonClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Computers";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click_1);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Snapshots";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "Search";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // toolStripEnlargeData
            // 
            this.toolStripEnlargeData.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripEnlargeData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripEnlargeData.Image = global::AssetTracker.Properties.Resources.enlarge;
            this.toolStripEnlargeData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripEnlargeData.Name = "toolStripEnlargeData";
            this.toolStripEnlargeData.Text = "Expand the dataview";
            this.toolStripEnlargeData.Click += new System.EventHandler(this.toolStripEnlargeData_Click);
            this.toolStripEnlargeData.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripEnlargeData_MouseMove);
            // 
            // tabControlLeft
            // 
            this.tabControlLeft.Controls.Add(this.tabComputer);
            this.tabControlLeft.Controls.Add(this.tabSnapshots);
            this.tabControlLeft.Controls.Add(this.tabSearch);
            this.tabControlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLeft.Location = new System.Drawing.Point(0, 25);
            this.tabControlLeft.Name = "tabControlLeft";
            this.tabControlLeft.SelectedIndex = 0;
            this.tabControlLeft.Size = new System.Drawing.Size(250, 418);
            this.tabControlLeft.TabIndex = 1;
            this.tabControlLeft.SelectedIndexChanged += new System.EventHandler(this.tabControlLeft_SelectedIndexChanged);
            // 
            // tabComputer
            // 
            this.tabComputer.Controls.Add(this.treeViewComputers);
            this.tabComputer.Location = new System.Drawing.Point(4, 22);
            this.tabComputer.Name = "tabComputer";
            this.tabComputer.Size = new System.Drawing.Size(242, 392);
            this.tabComputer.TabIndex = 0;
            this.tabComputer.Text = "Computers";
            this.tabComputer.UseVisualStyleBackColor = true;
            // 
            // treeViewComputers
            // 
            this.treeViewComputers.AllowDrop = true;
            this.treeViewComputers.ContextMenuStrip = this.menuComputerListRightClick;
            this.treeViewComputers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewComputers.HideSelection = false;
            this.treeViewComputers.ImageList = this.iconsList;
            this.treeViewComputers.Location = new System.Drawing.Point(0, 0);
            this.treeViewComputers.Name = "treeViewComputers";
            this.treeViewComputers.ShowNodeToolTips = true;
            this.treeViewComputers.Size = new System.Drawing.Size(242, 392);
            this.treeViewComputers.TabIndex = 0;
            this.treeViewComputers.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeViewComputers.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewComputers_BeforeSelect);
            this.treeViewComputers.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewComputers_BeforeLabelEdit);
            this.treeViewComputers.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewComputers_AfterLabelEdit);
            this.treeViewComputers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewComputers_Mousedown);
            this.treeViewComputers.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewComputers_ItemDrag);
            this.treeViewComputers.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewComputers_DragEnter);
            this.treeViewComputers.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewComputers_DragDrop);
            this.treeViewComputers.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewComputers_DragOver);
            // 
            // tabSnapshots
            // 
            this.tabSnapshots.Controls.Add(this.treeViewSnapshots);
            this.tabSnapshots.Location = new System.Drawing.Point(4, 22);
            this.tabSnapshots.Name = "tabSnapshots";
            this.tabSnapshots.Size = new System.Drawing.Size(242, 392);
            this.tabSnapshots.TabIndex = 1;
            this.tabSnapshots.Text = "Snapshots";
            this.tabSnapshots.UseVisualStyleBackColor = true;
            // 
            // treeViewSnapshots
            // 
            this.treeViewSnapshots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewSnapshots.ImageList = this.iconsList;
            this.treeViewSnapshots.Location = new System.Drawing.Point(0, 0);
            this.treeViewSnapshots.Name = "treeViewSnapshots";
            this.treeViewSnapshots.Size = new System.Drawing.Size(242, 392);
            this.treeViewSnapshots.TabIndex = 0;
            this.treeViewSnapshots.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSnapshots_AfterSelect);
            // 
            // tabSearch
            // 
            this.tabSearch.Controls.Add(this.label1);
            this.tabSearch.Controls.Add(this.textBoxSearch);
            this.tabSearch.Controls.Add(this.label2);
            this.tabSearch.Controls.Add(this.comboBoxSearchType);
            this.tabSearch.Controls.Add(this.buttonSearch2);
            this.tabSearch.Location = new System.Drawing.Point(4, 22);
            this.tabSearch.Name = "tabSearch";
            this.tabSearch.Size = new System.Drawing.Size(242, 392);
            this.tabSearch.TabIndex = 2;
            this.tabSearch.Text = "Search";
            this.tabSearch.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Search for:";
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.ContextMenuStrip = this.menuStripSearch;
            // Mono's TextBox shows its own menu instead of ContextMenuStrip unless ContextMenu is cleared.
            this.textBoxSearch.ContextMenu = null;
            this.textBoxSearch.Location = new System.Drawing.Point(6, 25);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(230, 20);
            this.textBoxSearch.TabIndex = 1;
            this.textBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSearch_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Search in:";
            // 
            // comboBoxSearchType
            // 
            this.comboBoxSearchType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSearchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSearchType.Location = new System.Drawing.Point(6, 68);
            this.comboBoxSearchType.Name = "comboBoxSearchType";
            this.comboBoxSearchType.Size = new System.Drawing.Size(230, 21);
            this.comboBoxSearchType.TabIndex = 3;
            // 
            // buttonSearch2
            // 
            this.buttonSearch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch2.Location = new System.Drawing.Point(161, 95);
            this.buttonSearch2.Name = "buttonSearch2";
            this.buttonSearch2.Size = new System.Drawing.Size(75, 23);
            this.buttonSearch2.TabIndex = 4;
            this.buttonSearch2.Text = "Search";
            this.buttonSearch2.UseVisualStyleBackColor = true;
            this.buttonSearch2.Click += new System.EventHandler(this.buttonSearch2_Click);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(0, 443);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Last update:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxLastUpdate
            // 
            this.textBoxLastUpdate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxLastUpdate.Location = new System.Drawing.Point(0, 459);
            this.textBoxLastUpdate.Name = "textBoxLastUpdate";
            this.textBoxLastUpdate.ReadOnly = true;
            this.textBoxLastUpdate.Size = new System.Drawing.Size(250, 20);
            this.textBoxLastUpdate.TabIndex = 3;
            // 
            // labelNotes
            // 
            this.labelNotes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelNotes.Location = new System.Drawing.Point(0, 479);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(250, 16);
            this.labelNotes.TabIndex = 4;
            this.labelNotes.Text = "Notes:";
            this.labelNotes.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // richTextNotes
            // 
            this.richTextNotes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextNotes.Location = new System.Drawing.Point(0, 495);
            this.richTextNotes.Name = "richTextNotes";
            this.richTextNotes.Size = new System.Drawing.Size(250, 111);
            this.richTextNotes.TabIndex = 5;
            this.richTextNotes.Text = "";
            this.richTextNotes.TextChanged += new System.EventHandler(this.richTextNotes_TextChanged);
            // 
            // buttonNoteSave
            // 
            this.buttonNoteSave.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonNoteSave.Location = new System.Drawing.Point(0, 606);
            this.buttonNoteSave.Name = "buttonNoteSave";
            this.buttonNoteSave.Size = new System.Drawing.Size(250, 23);
            this.buttonNoteSave.TabIndex = 6;
            this.buttonNoteSave.Text = "Save";
            this.buttonNoteSave.UseVisualStyleBackColor = true;
            this.buttonNoteSave.Click += new System.EventHandler(this.buttonNoteSave_Click);
            // 
            // tabControlRight
            // 
            this.tabControlRight.Controls.Add(this.tabSummary);
            this.tabControlRight.Controls.Add(this.Detailed);
            this.tabControlRight.Controls.Add(this.Overview);
            this.tabControlRight.Controls.Add(this.Licenses);
            this.tabControlRight.Controls.Add(this.Snapshots);
            this.tabControlRight.Controls.Add(this.tabSearchResults);
            this.tabControlRight.Controls.Add(this.tabDebug);
            this.tabControlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlRight.Location = new System.Drawing.Point(0, 0);
            this.tabControlRight.Name = "tabControlRight";
            this.tabControlRight.SelectedIndex = 0;
            this.tabControlRight.Size = new System.Drawing.Size(746, 629);
            this.tabControlRight.TabIndex = 0;
            this.tabControlRight.SelectedIndexChanged += new System.EventHandler(this.tabControlRight_SelectedIndexChanged);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.listViewSummary);
            this.tabSummary.Location = new System.Drawing.Point(4, 22);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.Size = new System.Drawing.Size(738, 603);
            this.tabSummary.TabIndex = 0;
            this.tabSummary.Text = "Summary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // listViewSummary
            // 
            this.listViewSummary.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.listViewSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSummary.Location = new System.Drawing.Point(0, 0);
            this.listViewSummary.Name = "listViewSummary";
            this.listViewSummary.Size = new System.Drawing.Size(738, 603);
            this.listViewSummary.SmallImageList = this.iconsList;
            this.listViewSummary.TabIndex = 0;
            this.listViewSummary.UseCompatibleStateImageBehavior = false;
            this.listViewSummary.View = System.Windows.Forms.View.Details;
            this.listViewSummary.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSummary_MouseDoubleClick);
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Name";
            this.columnHeader5.Width = 300;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Value";
            this.columnHeader6.Width = 150;
            // 
            // Detailed
            // 
            this.Detailed.Controls.Add(this.detailedViewList);
            this.Detailed.Location = new System.Drawing.Point(4, 22);
            this.Detailed.Name = "Detailed";
            this.Detailed.Size = new System.Drawing.Size(738, 603);
            this.Detailed.TabIndex = 1;
            this.Detailed.Text = "Detailed";
            this.Detailed.UseVisualStyleBackColor = true;
            // 
            // detailedViewList
            // 
            this.detailedViewList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnType,
            this.columnValue});
            this.detailedViewList.ContextMenuStrip = this.detailedViewRightclick;
            this.detailedViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailedViewList.FullRowSelect = true;
            this.detailedViewList.Location = new System.Drawing.Point(0, 0);
            this.detailedViewList.Name = "detailedViewList";
            this.detailedViewList.Size = new System.Drawing.Size(738, 603);
            this.detailedViewList.SmallImageList = this.iconsList;
            this.detailedViewList.TabIndex = 0;
            this.detailedViewList.UseCompatibleStateImageBehavior = false;
            this.detailedViewList.View = System.Windows.Forms.View.Details;
            this.detailedViewList.SelectedIndexChanged += new System.EventHandler(this.detailedViewList_SelectedIndexChanged);
            this.detailedViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.detailedViewList_KeyDown);
            this.detailedViewList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.detailedViewList_MouseDoubleClick);
            this.detailedViewList.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.detailedViewList_ItemDrag);
            // 
            // columnType
            // 
            this.columnType.Text = "Type";
            this.columnType.Width = 320;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Value";
            this.columnValue.Width = 300;
            // 
            // Overview
            // 
            this.Overview.Controls.Add(this.listViewOverview);
            this.Overview.Controls.Add(this.toolStripOverview);
            this.Overview.Location = new System.Drawing.Point(4, 22);
            this.Overview.Name = "Overview";
            this.Overview.Size = new System.Drawing.Size(738, 603);
            this.Overview.TabIndex = 2;
            this.Overview.Text = "Overview";
            this.Overview.UseVisualStyleBackColor = true;
            // 
            // toolStripOverview
            // 
            this.toolStripOverview.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripOverview.Location = new System.Drawing.Point(0, 0);
            this.toolStripOverview.Name = "toolStripOverview";
            this.toolStripOverview.Size = new System.Drawing.Size(738, 25);
            this.toolStripOverview.TabIndex = 0;
            // 
            // listViewOverview
            // 
            this.listViewOverview.AllowColumnReorder = true;
            this.listViewOverview.ContextMenuStrip = this.overviewListRightClick;
            this.listViewOverview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOverview.FullRowSelect = true;
            this.listViewOverview.Location = new System.Drawing.Point(0, 25);
            this.listViewOverview.Name = "listViewOverview";
            this.listViewOverview.Size = new System.Drawing.Size(738, 578);
            this.listViewOverview.TabIndex = 1;
            this.listViewOverview.UseCompatibleStateImageBehavior = false;
            this.listViewOverview.View = System.Windows.Forms.View.Details;
            this.listViewOverview.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            this.listViewOverview.ColumnReordered += new System.Windows.Forms.ColumnReorderedEventHandler(this.overviewViewList_ColumnReordered);
            this.listViewOverview.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.overviewViewList_MouseDoubleClick);
            this.listViewOverview.KeyDown += new System.Windows.Forms.KeyEventHandler(this.overviewViewList_KeyDown);
            this.listViewOverview.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.overviewViewList_ItemDrag);
            // 
            // Licenses
            // 
            this.Licenses.Controls.Add(this.splitContainerLicenses);
            this.Licenses.Location = new System.Drawing.Point(4, 22);
            this.Licenses.Name = "Licenses";
            this.Licenses.Size = new System.Drawing.Size(738, 603);
            this.Licenses.TabIndex = 3;
            this.Licenses.Text = "Licenses";
            this.Licenses.UseVisualStyleBackColor = true;
            this.Licenses.Click += new System.EventHandler(this.Licenses_Click);
            // 
            // splitContainerLicenses
            // 
            this.splitContainerLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLicenses.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLicenses.Name = "splitContainerLicenses";
            // 
            // splitContainerLicenses.Panel1
            // 
            this.splitContainerLicenses.Panel1.Controls.Add(this.licenseViewList);
            this.splitContainerLicenses.Panel1.Controls.Add(this.label5);
            this.splitContainerLicenses.Panel1.Controls.Add(this.listViewLicenseGood);
            this.splitContainerLicenses.Panel1.Controls.Add(this.label4);
            // 
            // splitContainerLicenses.Panel2
            // 
            this.splitContainerLicenses.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainerLicenses.Size = new System.Drawing.Size(738, 603);
            this.splitContainerLicenses.SplitterDistance = 420;
            this.splitContainerLicenses.TabIndex = 0;
            this.splitContainerLicenses.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerLicenses_SplitterMoved);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Top;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(420, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "Licensed software:";
            // 
            // licenseViewList
            // 
            this.licenseViewList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Software,
            this.Used,
            this.Have});
            this.licenseViewList.ContextMenuStrip = this.LicenseRightClick;
            this.licenseViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licenseViewList.FullRowSelect = true;
            this.licenseViewList.Location = new System.Drawing.Point(0, 16);
            this.licenseViewList.Name = "licenseViewList";
            this.licenseViewList.Size = new System.Drawing.Size(420, 371);
            this.licenseViewList.TabIndex = 1;
            this.licenseViewList.UseCompatibleStateImageBehavior = false;
            this.licenseViewList.View = System.Windows.Forms.View.Details;
            this.licenseViewList.DoubleClick += new System.EventHandler(this.softwareViewList_DoubleClick);
            this.licenseViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.softwareViewList_KeyDown);
            // 
            // Software
            // 
            this.Software.Text = "Software";
            this.Software.Width = 260;
            // 
            // Used
            // 
            this.Used.Text = "Used";
            this.Used.Width = 60;
            // 
            // Have
            // 
            this.Have.Text = "Have";
            this.Have.Width = 60;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label5.Location = new System.Drawing.Point(0, 387);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(420, 16);
            this.label5.TabIndex = 2;
            this.label5.Text = "Free software:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // listViewLicenseGood
            // 
            this.listViewLicenseGood.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            this.listViewLicenseGood.ContextMenuStrip = this.SoftwareToIgnorRightClick;
            this.listViewLicenseGood.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listViewLicenseGood.FullRowSelect = true;
            this.listViewLicenseGood.Location = new System.Drawing.Point(0, 403);
            this.listViewLicenseGood.Name = "listViewLicenseGood";
            this.listViewLicenseGood.Size = new System.Drawing.Size(420, 200);
            this.listViewLicenseGood.TabIndex = 3;
            this.listViewLicenseGood.UseCompatibleStateImageBehavior = false;
            this.listViewLicenseGood.View = System.Windows.Forms.View.Details;
            this.listViewLicenseGood.Click += new System.EventHandler(this.listViewLicenseGood_Click);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Software";
            this.columnHeader7.Width = 260;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Used";
            this.columnHeader8.Width = 60;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.listBoxAllLicenses);
            this.splitContainer2.Panel1.Controls.Add(this.button1);
            this.splitContainer2.Panel1.Controls.Add(this.button2);
            this.splitContainer2.Panel1.Controls.Add(this.checkBox_WindowsUpdates);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.listViewLicensesOnComputer);
            this.splitContainer2.Panel2.Controls.Add(this.labelSoftwareInstalled);
            this.splitContainer2.Size = new System.Drawing.Size(314, 603);
            this.splitContainer2.SplitterDistance = 380;
            this.splitContainer2.TabIndex = 0;
            // 
            // checkBox_WindowsUpdates
            // 
            this.checkBox_WindowsUpdates.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBox_WindowsUpdates.Location = new System.Drawing.Point(0, 0);
            this.checkBox_WindowsUpdates.Name = "checkBox_WindowsUpdates";
            this.checkBox_WindowsUpdates.Size = new System.Drawing.Size(314, 20);
            this.checkBox_WindowsUpdates.TabIndex = 0;
            this.checkBox_WindowsUpdates.Text = "Show Windows updates";
            this.checkBox_WindowsUpdates.UseVisualStyleBackColor = true;
            this.checkBox_WindowsUpdates.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // listBoxAllLicenses
            // 
            this.listBoxAllLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxAllLicenses.Location = new System.Drawing.Point(0, 20);
            this.listBoxAllLicenses.Name = "listBoxAllLicenses";
            this.listBoxAllLicenses.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxAllLicenses.Size = new System.Drawing.Size(314, 314);
            this.listBoxAllLicenses.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button1.Location = new System.Drawing.Point(0, 334);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(314, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "<< Licensed software";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.button2.Location = new System.Drawing.Point(0, 357);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(314, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "<< Free software";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // labelSoftwareInstalled
            // 
            this.labelSoftwareInstalled.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelSoftwareInstalled.Location = new System.Drawing.Point(0, 0);
            this.labelSoftwareInstalled.Name = "labelSoftwareInstalled";
            this.labelSoftwareInstalled.Size = new System.Drawing.Size(314, 16);
            this.labelSoftwareInstalled.TabIndex = 0;
            this.labelSoftwareInstalled.Text = "Installed on:";
            // 
            // listViewLicensesOnComputer
            // 
            this.listViewLicensesOnComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewLicensesOnComputer.Location = new System.Drawing.Point(0, 16);
            this.listViewLicensesOnComputer.Name = "listViewLicensesOnComputer";
            this.listViewLicensesOnComputer.Size = new System.Drawing.Size(314, 203);
            this.listViewLicensesOnComputer.TabIndex = 1;
            this.listViewLicensesOnComputer.UseCompatibleStateImageBehavior = false;
            this.listViewLicensesOnComputer.View = System.Windows.Forms.View.List;
            this.listViewLicensesOnComputer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewLicensesOnComputer_MouseDoubleClick);
            // 
            // Snapshots
            // 
            this.Snapshots.Controls.Add(this.listViewSnapShot);
            this.Snapshots.Location = new System.Drawing.Point(4, 22);
            this.Snapshots.Name = "Snapshots";
            this.Snapshots.Size = new System.Drawing.Size(738, 603);
            this.Snapshots.TabIndex = 4;
            this.Snapshots.Text = "Snapshots";
            this.Snapshots.UseVisualStyleBackColor = true;
            this.Snapshots.Click += new System.EventHandler(this.Snapshots_Click);
            // 
            // listViewSnapShot
            // 
            this.listViewSnapShot.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewSnapShot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSnapShot.Location = new System.Drawing.Point(0, 0);
            this.listViewSnapShot.Name = "listViewSnapShot";
            this.listViewSnapShot.Size = new System.Drawing.Size(738, 603);
            this.listViewSnapShot.SmallImageList = this.iconsList;
            this.listViewSnapShot.TabIndex = 0;
            this.listViewSnapShot.UseCompatibleStateImageBehavior = false;
            this.listViewSnapShot.View = System.Windows.Forms.View.Details;
            this.listViewSnapShot.SelectedIndexChanged += new System.EventHandler(this.listViewSnapShot_SelectedIndexChanged);
            this.listViewSnapShot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewSnapShot_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Snapshot";
            this.columnHeader1.Width = 200;
            // 
            // tabSearchResults
            // 
            this.tabSearchResults.Controls.Add(this.listViewSearchResults);
            this.tabSearchResults.Location = new System.Drawing.Point(4, 22);
            this.tabSearchResults.Name = "tabSearchResults";
            this.tabSearchResults.Size = new System.Drawing.Size(738, 603);
            this.tabSearchResults.TabIndex = 5;
            this.tabSearchResults.Text = "Search results";
            this.tabSearchResults.UseVisualStyleBackColor = true;
            // 
            // listViewSearchResults
            // 
            this.listViewSearchResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listViewSearchResults.ContextMenuStrip = this.searchRightclick;
            this.listViewSearchResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSearchResults.FullRowSelect = true;
            this.listViewSearchResults.Location = new System.Drawing.Point(0, 0);
            this.listViewSearchResults.Name = "listViewSearchResults";
            this.listViewSearchResults.Size = new System.Drawing.Size(738, 603);
            this.listViewSearchResults.TabIndex = 0;
            this.listViewSearchResults.UseCompatibleStateImageBehavior = false;
            this.listViewSearchResults.View = System.Windows.Forms.View.Details;
            this.listViewSearchResults.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewSearchResults_MouseDoubleClick);
            this.listViewSearchResults.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewSearchResults_KeyDown);
            this.listViewSearchResults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Computer";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Type";
            this.columnHeader3.Width = 200;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Value";
            this.columnHeader4.Width = 350;
            // 
            // tabDebug
            // 
            this.tabDebug.Controls.Add(this.debugtextbox);
            this.tabDebug.Location = new System.Drawing.Point(4, 22);
            this.tabDebug.Name = "tabDebug";
            this.tabDebug.Size = new System.Drawing.Size(738, 603);
            this.tabDebug.TabIndex = 6;
            this.tabDebug.Text = "Debug";
            this.tabDebug.UseVisualStyleBackColor = true;
            // 
            // debugtextbox
            // 
            this.debugtextbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.debugtextbox.Location = new System.Drawing.Point(0, 0);
            this.debugtextbox.Name = "debugtextbox";
            this.debugtextbox.Size = new System.Drawing.Size(738, 603);
            this.debugtextbox.TabIndex = 0;
            this.debugtextbox.Text = "";
            // 
            // statusBar1
            // 
            this.statusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarText,
            this.statusBarMiddle,
            this.totalComputer,
            this.statusBarProgressBar1});
            this.statusBar1.Location = new System.Drawing.Point(0, 678);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(1000, 22);
            this.statusBar1.TabIndex = 5;
            this.statusBar1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusBar1_ItemClicked);
            // 
            // statusBarText
            // 
            this.statusBarText.Name = "statusBarText";
            this.statusBarText.Spring = true;
            this.statusBarText.Text = "Ready";
            this.statusBarText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusBarMiddle
            // 
            this.statusBarMiddle.Name = "statusBarMiddle";
            // 
            // totalComputer
            // 
            this.totalComputer.Name = "totalComputer";
            this.totalComputer.Text = "Total: 0";
            // 
            // statusBarProgressBar1
            // 
            this.statusBarProgressBar1.Name = "statusBarProgressBar1";
            this.statusBarProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // menuComputerListRightClick
            // 
            this.menuComputerListRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem,
            this.toolStripSeparator7,
            this.moveToGroupToolStripMenuItem1,
            this.addGroupToolStripMenuItem,
            this.toolStripSeparator12,
            this.renameToolStripMenuItem,
            this.removeLabelToolStripMenuItem,
            this.setIconToolStripMenuItem,
            this.toolStripSeparator8,
            this.toolsToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.toolStripSeparator10,
            this.removeToolStripMenuItem});
            this.menuComputerListRightClick.Name = "menuComputerListRightClick";
            this.menuComputerListRightClick.Opening += new System.ComponentModel.CancelEventHandler(this.menuComputerListRightClick_Opening);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // moveToGroupToolStripMenuItem1
            // 
            this.moveToGroupToolStripMenuItem1.Name = "moveToGroupToolStripMenuItem1";
            this.moveToGroupToolStripMenuItem1.Text = "Move to group";
            // 
            // addGroupToolStripMenuItem
            // 
            this.addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
            this.addGroupToolStripMenuItem.Text = "Add group";
            this.addGroupToolStripMenuItem.Click += new System.EventHandler(this.addGroupToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Text = "Rename";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // removeLabelToolStripMenuItem
            // 
            this.removeLabelToolStripMenuItem.Name = "removeLabelToolStripMenuItem";
            this.removeLabelToolStripMenuItem.Text = "Remove label";
            this.removeLabelToolStripMenuItem.Click += new System.EventHandler(this.labelAsToolStripMenuItem_Click);
            // 
            // setIconToolStripMenuItem
            // 
            this.setIconToolStripMenuItem.Name = "setIconToolStripMenuItem";
            this.setIconToolStripMenuItem.Text = "Set icon";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageToolStripMenuItem,
            this.toolStripSeparator11,
            this.remoteDesktopToolStripMenuItem,
            this.explorerCToolStripMenuItem,
            this.taskManagerToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // manageToolStripMenuItem
            // 
            this.manageToolStripMenuItem.Name = "manageToolStripMenuItem";
            this.manageToolStripMenuItem.Text = "Manage";
            this.manageToolStripMenuItem.Click += new System.EventHandler(this.manageToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // remoteDesktopToolStripMenuItem
            // 
            this.remoteDesktopToolStripMenuItem.Name = "remoteDesktopToolStripMenuItem";
            this.remoteDesktopToolStripMenuItem.Text = "Remote desktop";
            this.remoteDesktopToolStripMenuItem.Click += new System.EventHandler(this.remoteDesktopToolStripMenuItem_Click);
            // 
            // explorerCToolStripMenuItem
            // 
            this.explorerCToolStripMenuItem.Name = "explorerCToolStripMenuItem";
            this.explorerCToolStripMenuItem.Text = "Explorer (C$)";
            this.explorerCToolStripMenuItem.Click += new System.EventHandler(this.explorerCToolStripMenuItem_Click);
            // 
            // taskManagerToolStripMenuItem
            // 
            this.taskManagerToolStripMenuItem.Name = "taskManagerToolStripMenuItem";
            this.taskManagerToolStripMenuItem.Text = "Task manager";
            this.taskManagerToolStripMenuItem.Click += new System.EventHandler(this.showTasksToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setOwnerToolStripMenuItem,
            this.enableRemoteDesktopXPOnlyToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // setOwnerToolStripMenuItem
            // 
            this.setOwnerToolStripMenuItem.Name = "setOwnerToolStripMenuItem";
            this.setOwnerToolStripMenuItem.Text = "Set owner";
            this.setOwnerToolStripMenuItem.Click += new System.EventHandler(this.setOwnerToolStripMenuItem_Click);
            // 
            // enableRemoteDesktopXPOnlyToolStripMenuItem
            // 
            this.enableRemoteDesktopXPOnlyToolStripMenuItem.Name = "enableRemoteDesktopXPOnlyToolStripMenuItem";
            this.enableRemoteDesktopXPOnlyToolStripMenuItem.Text = "Enable remote desktop (XP only)";
            this.enableRemoteDesktopXPOnlyToolStripMenuItem.Click += new System.EventHandler(this.enableRemoteDesktopXPOnlyToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // overviewListRightClick
            // 
            this.overviewListRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.updateToolStripMenuItem1,
            this.moveToGroupToolStripMenuItem,
            this.setIconsToolStripMenuItem});
            this.overviewListRightClick.Name = "overviewListRightClick";
            // The drop-downs of "Move to group" and "Set icon" are filled here as well, since
            // menuComputerListRightClick_Opening (which fills them too) may never have run.
            this.overviewListRightClick.Opening += delegate
            {
                this.populateMoveToGroupToolstripDropDownItems();
                this.populateSetIconToolStripMenuItem();
            };
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click_1);
            // 
            // updateToolStripMenuItem1
            // 
            this.updateToolStripMenuItem1.Name = "updateToolStripMenuItem1";
            this.updateToolStripMenuItem1.Text = "Update";
            this.updateToolStripMenuItem1.Click += new System.EventHandler(this.updateToolStripMenuItem1_Click_1);
            // 
            // moveToGroupToolStripMenuItem
            // 
            this.moveToGroupToolStripMenuItem.Name = "moveToGroupToolStripMenuItem";
            this.moveToGroupToolStripMenuItem.Text = "Move to group";
            // 
            // setIconsToolStripMenuItem
            // 
            this.setIconsToolStripMenuItem.Name = "setIconsToolStripMenuItem";
            this.setIconsToolStripMenuItem.Text = "Set icon";
            // 
            // detailedViewRightclick
            // 
            this.detailedViewRightclick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3});
            this.detailedViewRightclick.Name = "detailedViewRightclick";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Copy";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // searchRightclick
            // 
            this.searchRightclick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4});
            this.searchRightclick.Name = "searchRightclick";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Copy";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // LicenseRightClick
            // 
            this.LicenseRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Edit,
            this.toolStripSeparator2,
            this.Delete,
            this.copyToolStripMenuItem1});
            this.LicenseRightClick.Name = "LicenseRightClick";
            // 
            // Edit
            // 
            this.Edit.Name = "Edit";
            this.Edit.Text = "Edit";
            this.Edit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // Delete
            // 
            this.Delete.Name = "Delete";
            this.Delete.Text = "Delete";
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // SoftwareToIgnorRightClick
            // 
            this.SoftwareToIgnorRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem1});
            this.SoftwareToIgnorRightClick.Name = "SoftwareToIgnorRightClick";
            // 
            // removeToolStripMenuItem1
            // 
            this.removeToolStripMenuItem1.Name = "removeToolStripMenuItem1";
            this.removeToolStripMenuItem1.Text = "Remove";
            this.removeToolStripMenuItem1.Click += new System.EventHandler(this.removeToolStripMenuItem1_Click);
            // 
            // menuStripSearch
            // 
            this.menuStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem2,
            this.pasteToolStripMenuItem});
            this.menuStripSearch.Name = "menuStripSearch";
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Name = "copyToolStripMenuItem2";
            this.copyToolStripMenuItem2.Text = "Copy";
            this.copyToolStripMenuItem2.Click += new System.EventHandler(this.copyToolStripMenuItem2_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // menuSystrayRightClick
            // 
            this.menuSystrayRightClick.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemOpen,
            this.itemHide,
            this.toolStripSeparator3,
            this.itemExit});
            this.menuSystrayRightClick.Name = "menuSystrayRightClick";
            // 
            // itemOpen
            // 
            this.itemOpen.Name = "itemOpen";
            this.itemOpen.Text = "Open";
            this.itemOpen.Click += new System.EventHandler(this.itemOpen_Click);
            // 
            // itemHide
            // 
            this.itemHide.Name = "itemHide";
            this.itemHide.Text = "Hide";
            this.itemHide.Click += new System.EventHandler(this.itemHide_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // itemExit
            // 
            this.itemExit.Name = "itemExit";
            this.itemExit.Text = "Exit";
            this.itemExit.Click += new System.EventHandler(this.itemExit_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // iconsList
            // 
            this.iconsList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconsList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconsList.TransparentColor = System.Drawing.Color.Transparent;
            // Blank placeholders under every key the code names: the computer, group and state
            // icons, the custom icons offered by "Set icon", and "ic_" plus each category key.
            foreach (string iconKey in new string[] {
                "ic_computer", "ic_laptop", "ic_folder", "ic_redX", "ic_refresh",
                "ic_exclamationmark", "ic_exclamationmark1", "ic_snapshot", "title",
                "printer", "network", "telephone", "tux", "unknown",
                "ic_SYSTEM", "ic_MOBO", "ic_CPU", "ic_MEM", "ic_HD", "ic_CD", "ic_DISPLAY", "ic_USB",
                "ic_SOUND", "ic_USER", "ic_OS", "ic_NET", "ic_SHARE", "ic_SERVICES", "ic_SOFTWARE" })
            {
                this.iconsList.Images.Add(iconKey, new System.Drawing.Bitmap(16, 16));
            }
            // 
            // systrayIcon
            // 
            this.systrayIcon.ContextMenuStrip = this.menuSystrayRightClick;
            this.systrayIcon.Icon = this.Icon;
            this.systrayIcon.Text = "AssetTracker";
            this.systrayIcon.Visible = true;
            this.systrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // Mono's NotifyIcon(IContainer) does not add itself, and an icon left to its finalizer throws at exit.
            this.components.Add(this.systrayIcon);
            // 
            // AssetTracker
            // 
            // No font scaling: under Mono it resizes the form at the ResumeLayout below, which
            // would raise Resize (OnResize shows the form, and so runs Form1_Load) from within
            // the constructor.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.textBoxSearchTitle);
            this.Controls.Add(this.pictureBoxSearch);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.mainMenu);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "AssetTracker";
            this.Text = "AssetTracker";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.OnResize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.form_onClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.shortcuts_KeyDown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStripTabLeft.ResumeLayout(false);
            this.toolStripTabLeft.PerformLayout();
            this.tabControlLeft.ResumeLayout(false);
            this.tabComputer.ResumeLayout(false);
            this.tabSnapshots.ResumeLayout(false);
            this.tabSearch.ResumeLayout(false);
            this.tabSearch.PerformLayout();
            this.tabControlRight.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.Detailed.ResumeLayout(false);
            this.Overview.ResumeLayout(false);
            this.Overview.PerformLayout();
            this.Licenses.ResumeLayout(false);
            this.splitContainerLicenses.Panel1.ResumeLayout(false);
            this.splitContainerLicenses.Panel2.ResumeLayout(false);
            this.splitContainerLicenses.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.Snapshots.ResumeLayout(false);
            this.tabSearchResults.ResumeLayout(false);
            this.tabDebug.ResumeLayout(false);
            this.statusBar1.ResumeLayout(false);
            this.statusBar1.PerformLayout();
            this.menuComputerListRightClick.ResumeLayout(false);
            this.overviewListRightClick.ResumeLayout(false);
            this.detailedViewRightclick.ResumeLayout(false);
            this.searchRightclick.ResumeLayout(false);
            this.LicenseRightClick.ResumeLayout(false);
            this.SoftwareToIgnorRightClick.ResumeLayout(false);
            this.menuStripSearch.ResumeLayout(false);
            this.menuSystrayRightClick.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
