namespace quickSMTP
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startStopServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnotifyOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnotifyShutDown = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabServerLog = new System.Windows.Forms.TabPage();
            this.txtServerLog = new System.Windows.Forms.TextBox();
            this.tabQueueLog = new System.Windows.Forms.TabPage();
            this.txtQueueLog = new System.Windows.Forms.TextBox();
            this.tabMsgQueue = new System.Windows.Forms.TabPage();
            this.progressBarQueue = new System.Windows.Forms.ProgressBar();
            this.menuQueue = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuQueueDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueBlockIP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuQueueRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueForce = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueGFrz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueFrz = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueUnFrz = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.groupByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueGroupID = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueGroupDate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueGroupRcpt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueGroupSndr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuQueueGroupStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuQueueGroupNone = new System.Windows.Forms.ToolStripMenuItem();
            this.tabLocalAccounts = new System.Windows.Forms.TabPage();
            this.lvMbox = new System.Windows.Forms.ListView();
            this.lvMboxEmail = new System.Windows.Forms.ColumnHeader();
            this.lvMboxType = new System.Windows.Forms.ColumnHeader();
            this.lvMboxDest = new System.Windows.Forms.ColumnHeader();
            this.lvMboxMsgs = new System.Windows.Forms.ColumnHeader();
            this.lvMboxSize = new System.Windows.Forms.ColumnHeader();
            this.menuAccounts = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAccountsEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAccountsCatch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAccountsNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tabStatistics = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labPOP3outXfer = new System.Windows.Forms.Label();
            this.labPOP3inXfer = new System.Windows.Forms.Label();
            this.labPOP3Clients = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labSMTPClientsOut = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labSMTPoutXfer = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labSMTPinXfer = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labSMTPClients = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkHistoryOutSMTP = new System.Windows.Forms.CheckBox();
            this.chkHistoryInSMTP = new System.Windows.Forms.CheckBox();
            this.chkHistoryPOP = new System.Windows.Forms.CheckBox();
            this.lvHistory = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.menuHistory = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mhExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerQueue = new System.Windows.Forms.Timer(this.components);
            this.fswQueue = new System.IO.FileSystemWatcher();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.mmenuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuSMTPServer = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuSMTPEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuSMTPDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuPOPServer = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuPOPEnable = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuPOPDisable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mmenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuDomains = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuBoxes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mmenuBlockedIPs = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuRelayedIPs = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuPref = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuHelpT = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuWhatsNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.mmenuFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mmenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sMTPServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuStartSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuStopSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.pOP3ServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuStartPOP = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuStopPOP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.emailAccountsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addNewAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuAddAccountDD = new System.Windows.Forms.ToolStripComboBox();
            this.supportedDomainsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.blockedIPsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mmBlockedIPs = new System.Windows.Forms.ToolStripMenuItem();
            this.mmRelayedIPs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mmPref = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuOpenSite = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuContacts = new System.Windows.Forms.ToolStripMenuItem();
            this.mmenuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.sbsClearLogs = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbsClearQueueLog = new System.Windows.Forms.ToolStripMenuItem();
            this.sbsClearServerLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsServerSMTP = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbsStartSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.sbsStopSMTP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsServerPOP = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbsStartPOP = new System.Windows.Forms.ToolStripMenuItem();
            this.sbsStopPOP = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsQueueRun = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbsQueueStart = new System.Windows.Forms.ToolStripMenuItem();
            this.sbsQueueStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsUpdateAvailable = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsInterface = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsSeparator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsQueue = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbsCleanLogs = new System.Windows.Forms.ToolStripDropDownButton();
            this.sbsCleanServerLog = new System.Windows.Forms.ToolStripMenuItem();
            this.sbsCleanQueueLog = new System.Windows.Forms.ToolStripMenuItem();
            this.fswMboxes = new System.IO.FileSystemWatcher();
            this.fswLogs = new System.IO.FileSystemWatcher();
            this.timerStatsUpdate = new System.Windows.Forms.Timer(this.components);
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panelTabs = new System.Windows.Forms.Panel();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.toolStripBar = new System.Windows.Forms.ToolStrip();
            this.toolbarProcessQueue = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarNewAccount = new System.Windows.Forms.ToolStripButton();
            this.toolbarManageDomains = new System.Windows.Forms.ToolStripButton();
            this.toolbarBlockedIPs = new System.Windows.Forms.ToolStripButton();
            this.toolbarRelayedIPs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarPref = new System.Windows.Forms.ToolStripButton();
            this.timerUpdCheck = new System.Windows.Forms.Timer(this.components);
            this.timerDiag = new System.Windows.Forms.Timer(this.components);
            this.lvQueue = new ListViewExtended();
            this.lvQueueHdrId = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrArrived = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrIP = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrFrom = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrTo = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrStatus = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrLastAttempt = new System.Windows.Forms.ColumnHeader();
            this.lvQueueHdrSize = new System.Windows.Forms.ColumnHeader();
            this.menuNotify.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabServerLog.SuspendLayout();
            this.tabQueueLog.SuspendLayout();
            this.tabMsgQueue.SuspendLayout();
            this.menuQueue.SuspendLayout();
            this.tabLocalAccounts.SuspendLayout();
            this.menuAccounts.SuspendLayout();
            this.tabStatistics.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fswQueue)).BeginInit();
            this.menuMain.SuspendLayout();
            this.statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fswMboxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fswLogs)).BeginInit();
            this.panelContainer.SuspendLayout();
            this.panelTabs.SuspendLayout();
            this.panelToolbar.SuspendLayout();
            this.toolStripBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            // 
            // commandsToolStripMenuItem
            // 
            this.commandsToolStripMenuItem.Name = "commandsToolStripMenuItem";
            resources.ApplyResources(this.commandsToolStripMenuItem, "commandsToolStripMenuItem");
            // 
            // startStopServerToolStripMenuItem
            // 
            this.startStopServerToolStripMenuItem.Name = "startStopServerToolStripMenuItem";
            resources.ApplyResources(this.startStopServerToolStripMenuItem, "startStopServerToolStripMenuItem");
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            resources.ApplyResources(this.preferencesToolStripMenuItem, "preferencesToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            // 
            // notifyIcon
            // 
            this.notifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            this.notifyIcon.ContextMenuStrip = this.menuNotify;
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // menuNotify
            // 
            this.menuNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnotifyOpen,
            this.toolStripSeparator8,
            this.mnotifyShutDown});
            this.menuNotify.Name = "menuNotify";
            resources.ApplyResources(this.menuNotify, "menuNotify");
            // 
            // mnotifyOpen
            // 
            this.mnotifyOpen.Name = "mnotifyOpen";
            resources.ApplyResources(this.mnotifyOpen, "mnotifyOpen");
            this.mnotifyOpen.Click += new System.EventHandler(this.mnotifyOpen_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mnotifyShutDown
            // 
            resources.ApplyResources(this.mnotifyShutDown, "mnotifyShutDown");
            this.mnotifyShutDown.Name = "mnotifyShutDown";
            this.mnotifyShutDown.Click += new System.EventHandler(this.mnotifyShutDown_Click);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabServerLog);
            this.tabControl.Controls.Add(this.tabQueueLog);
            this.tabControl.Controls.Add(this.tabMsgQueue);
            this.tabControl.Controls.Add(this.tabLocalAccounts);
            this.tabControl.Controls.Add(this.tabStatistics);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Enter += new System.EventHandler(this.tabControl_Enter);
            // 
            // tabServerLog
            // 
            this.tabServerLog.Controls.Add(this.txtServerLog);
            resources.ApplyResources(this.tabServerLog, "tabServerLog");
            this.tabServerLog.Name = "tabServerLog";
            this.tabServerLog.UseVisualStyleBackColor = true;
            // 
            // txtServerLog
            // 
            this.txtServerLog.BackColor = System.Drawing.Color.LightYellow;
            resources.ApplyResources(this.txtServerLog, "txtServerLog");
            this.txtServerLog.Name = "txtServerLog";
            this.txtServerLog.ReadOnly = true;
            this.txtServerLog.VisibleChanged += new System.EventHandler(this.txtServerLog_VisibleChanged);
            this.txtServerLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.txtServerLog_MouseMove);
            // 
            // tabQueueLog
            // 
            this.tabQueueLog.Controls.Add(this.txtQueueLog);
            resources.ApplyResources(this.tabQueueLog, "tabQueueLog");
            this.tabQueueLog.Name = "tabQueueLog";
            this.tabQueueLog.UseVisualStyleBackColor = true;
            // 
            // txtQueueLog
            // 
            this.txtQueueLog.BackColor = System.Drawing.Color.LightYellow;
            resources.ApplyResources(this.txtQueueLog, "txtQueueLog");
            this.txtQueueLog.Name = "txtQueueLog";
            this.txtQueueLog.ReadOnly = true;
            this.txtQueueLog.VisibleChanged += new System.EventHandler(this.txtQueueLog_VisibleChanged);
            // 
            // tabMsgQueue
            // 
            this.tabMsgQueue.Controls.Add(this.progressBarQueue);
            this.tabMsgQueue.Controls.Add(this.lvQueue);
            resources.ApplyResources(this.tabMsgQueue, "tabMsgQueue");
            this.tabMsgQueue.Name = "tabMsgQueue";
            this.tabMsgQueue.UseVisualStyleBackColor = true;
            // 
            // progressBarQueue
            // 
            resources.ApplyResources(this.progressBarQueue, "progressBarQueue");
            this.progressBarQueue.Name = "progressBarQueue";
            this.progressBarQueue.Step = 1;
            this.progressBarQueue.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // menuQueue
            // 
            this.menuQueue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuQueueDetails,
            this.menuQueueOpen,
            this.menuQueueBlockIP,
            this.toolStripSeparator1,
            this.menuQueueRemove,
            this.menuQueueForce,
            this.menuQueueGFrz,
            this.toolStripSeparator10,
            this.groupByToolStripMenuItem});
            this.menuQueue.Name = "menuQueue";
            resources.ApplyResources(this.menuQueue, "menuQueue");
            this.menuQueue.Opened += new System.EventHandler(this.menuQueue_Opened);
            // 
            // menuQueueDetails
            // 
            resources.ApplyResources(this.menuQueueDetails, "menuQueueDetails");
            this.menuQueueDetails.Name = "menuQueueDetails";
            this.menuQueueDetails.Click += new System.EventHandler(this.menuQueueDetails_Click);
            // 
            // menuQueueOpen
            // 
            resources.ApplyResources(this.menuQueueOpen, "menuQueueOpen");
            this.menuQueueOpen.Name = "menuQueueOpen";
            this.menuQueueOpen.Click += new System.EventHandler(this.menuQueueOpen_Click);
            // 
            // menuQueueBlockIP
            // 
            resources.ApplyResources(this.menuQueueBlockIP, "menuQueueBlockIP");
            this.menuQueueBlockIP.Name = "menuQueueBlockIP";
            this.menuQueueBlockIP.Click += new System.EventHandler(this.menuQueueBlockIP_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuQueueRemove
            // 
            resources.ApplyResources(this.menuQueueRemove, "menuQueueRemove");
            this.menuQueueRemove.Name = "menuQueueRemove";
            this.menuQueueRemove.Click += new System.EventHandler(this.menuQueueRemove_Click);
            // 
            // menuQueueForce
            // 
            resources.ApplyResources(this.menuQueueForce, "menuQueueForce");
            this.menuQueueForce.Name = "menuQueueForce";
            this.menuQueueForce.Click += new System.EventHandler(this.menuQueueForce_Click);
            // 
            // menuQueueGFrz
            // 
            this.menuQueueGFrz.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuQueueFrz,
            this.menuQueueUnFrz});
            this.menuQueueGFrz.Name = "menuQueueGFrz";
            resources.ApplyResources(this.menuQueueGFrz, "menuQueueGFrz");
            // 
            // menuQueueFrz
            // 
            this.menuQueueFrz.Name = "menuQueueFrz";
            resources.ApplyResources(this.menuQueueFrz, "menuQueueFrz");
            this.menuQueueFrz.Click += new System.EventHandler(this.menuQueueFrz_Click);
            // 
            // menuQueueUnFrz
            // 
            this.menuQueueUnFrz.Name = "menuQueueUnFrz";
            resources.ApplyResources(this.menuQueueUnFrz, "menuQueueUnFrz");
            this.menuQueueUnFrz.Click += new System.EventHandler(this.menuQueueUnFrz_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // groupByToolStripMenuItem
            // 
            this.groupByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuQueueGroupID,
            this.menuQueueGroupDate,
            this.menuQueueGroupRcpt,
            this.menuQueueGroupSndr,
            this.menuQueueGroupStatus,
            this.toolStripSeparator11,
            this.menuQueueGroupNone});
            this.groupByToolStripMenuItem.Name = "groupByToolStripMenuItem";
            resources.ApplyResources(this.groupByToolStripMenuItem, "groupByToolStripMenuItem");
            // 
            // menuQueueGroupID
            // 
            this.menuQueueGroupID.Name = "menuQueueGroupID";
            resources.ApplyResources(this.menuQueueGroupID, "menuQueueGroupID");
            this.menuQueueGroupID.Click += new System.EventHandler(this.menuQueueGroupID_Click);
            // 
            // menuQueueGroupDate
            // 
            this.menuQueueGroupDate.Name = "menuQueueGroupDate";
            resources.ApplyResources(this.menuQueueGroupDate, "menuQueueGroupDate");
            this.menuQueueGroupDate.Click += new System.EventHandler(this.menuQueueGroupDate_Click);
            // 
            // menuQueueGroupRcpt
            // 
            this.menuQueueGroupRcpt.Name = "menuQueueGroupRcpt";
            resources.ApplyResources(this.menuQueueGroupRcpt, "menuQueueGroupRcpt");
            this.menuQueueGroupRcpt.Click += new System.EventHandler(this.menuQueueGroupRcpt_Click);
            // 
            // menuQueueGroupSndr
            // 
            this.menuQueueGroupSndr.Name = "menuQueueGroupSndr";
            resources.ApplyResources(this.menuQueueGroupSndr, "menuQueueGroupSndr");
            this.menuQueueGroupSndr.Click += new System.EventHandler(this.menuQueueGroupSndr_Click);
            // 
            // menuQueueGroupStatus
            // 
            this.menuQueueGroupStatus.Name = "menuQueueGroupStatus";
            resources.ApplyResources(this.menuQueueGroupStatus, "menuQueueGroupStatus");
            this.menuQueueGroupStatus.Click += new System.EventHandler(this.menuQueueGroupStatus_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // menuQueueGroupNone
            // 
            this.menuQueueGroupNone.Checked = true;
            this.menuQueueGroupNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuQueueGroupNone.Name = "menuQueueGroupNone";
            resources.ApplyResources(this.menuQueueGroupNone, "menuQueueGroupNone");
            this.menuQueueGroupNone.Click += new System.EventHandler(this.menuQueueGroupNone_Click);
            // 
            // tabLocalAccounts
            // 
            this.tabLocalAccounts.BackColor = System.Drawing.SystemColors.Control;
            this.tabLocalAccounts.Controls.Add(this.lvMbox);
            resources.ApplyResources(this.tabLocalAccounts, "tabLocalAccounts");
            this.tabLocalAccounts.Name = "tabLocalAccounts";
            // 
            // lvMbox
            // 
            this.lvMbox.AllowColumnReorder = true;
            this.lvMbox.BackColor = System.Drawing.SystemColors.Info;
            this.lvMbox.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvMboxEmail,
            this.lvMboxType,
            this.lvMboxDest,
            this.lvMboxMsgs,
            this.lvMboxSize});
            this.lvMbox.ContextMenuStrip = this.menuAccounts;
            resources.ApplyResources(this.lvMbox, "lvMbox");
            this.lvMbox.FullRowSelect = true;
            this.lvMbox.GridLines = true;
            this.lvMbox.MultiSelect = false;
            this.lvMbox.Name = "lvMbox";
            this.lvMbox.ShowItemToolTips = true;
            this.lvMbox.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lvMbox.UseCompatibleStateImageBehavior = false;
            this.lvMbox.View = System.Windows.Forms.View.Details;
            this.lvMbox.DoubleClick += new System.EventHandler(this.lvMbox_DoubleClick);
            // 
            // lvMboxEmail
            // 
            resources.ApplyResources(this.lvMboxEmail, "lvMboxEmail");
            // 
            // lvMboxType
            // 
            resources.ApplyResources(this.lvMboxType, "lvMboxType");
            // 
            // lvMboxDest
            // 
            resources.ApplyResources(this.lvMboxDest, "lvMboxDest");
            // 
            // lvMboxMsgs
            // 
            resources.ApplyResources(this.lvMboxMsgs, "lvMboxMsgs");
            // 
            // lvMboxSize
            // 
            resources.ApplyResources(this.lvMboxSize, "lvMboxSize");
            // 
            // menuAccounts
            // 
            this.menuAccounts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAccountsEdit,
            this.toolStripSeparator14,
            this.menuAccountsCatch,
            this.menuAccountsNew});
            this.menuAccounts.Name = "menuAccounts";
            resources.ApplyResources(this.menuAccounts, "menuAccounts");
            this.menuAccounts.Opening += new System.ComponentModel.CancelEventHandler(this.menuAccounts_Opening);
            // 
            // menuAccountsEdit
            // 
            this.menuAccountsEdit.Name = "menuAccountsEdit";
            resources.ApplyResources(this.menuAccountsEdit, "menuAccountsEdit");
            this.menuAccountsEdit.Click += new System.EventHandler(this.menuAccountsEdit_Click);
            this.menuAccountsEdit.Image = quickSMTP.Properties.Resources.edit.ToBitmap();
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // menuAccountsCatch
            // 
            this.menuAccountsCatch.Image = quickSMTP.Properties.Resources.domain.ToBitmap();
            this.menuAccountsCatch.Name = "menuAccountsCatch";
            resources.ApplyResources(this.menuAccountsCatch, "menuAccountsCatch");
            this.menuAccountsCatch.Click += new System.EventHandler(this.menuAccountsCatch_Click);
            // 
            // menuAccountsNew
            // 
            this.menuAccountsNew.Image = quickSMTP.Properties.Resources.new_account.ToBitmap();
            this.menuAccountsNew.Name = "menuAccountsNew";
            resources.ApplyResources(this.menuAccountsNew, "menuAccountsNew");
            this.menuAccountsNew.Click += new System.EventHandler(this.menuAccountsNew_Click);
            // 
            // tabStatistics
            // 
            this.tabStatistics.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.tabStatistics, "tabStatistics");
            this.tabStatistics.Name = "tabStatistics";
            this.tabStatistics.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = quickSMTP.Properties.Resources.stats_pie_chart;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labPOP3outXfer);
            this.groupBox2.Controls.Add(this.labPOP3inXfer);
            this.groupBox2.Controls.Add(this.labPOP3Clients);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labPOP3outXfer
            // 
            resources.ApplyResources(this.labPOP3outXfer, "labPOP3outXfer");
            this.labPOP3outXfer.Name = "labPOP3outXfer";
            // 
            // labPOP3inXfer
            // 
            resources.ApplyResources(this.labPOP3inXfer, "labPOP3inXfer");
            this.labPOP3inXfer.Name = "labPOP3inXfer";
            // 
            // labPOP3Clients
            // 
            resources.ApplyResources(this.labPOP3Clients, "labPOP3Clients");
            this.labPOP3Clients.Name = "labPOP3Clients";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labSMTPClientsOut);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.labSMTPoutXfer);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.labSMTPinXfer);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.labSMTPClients);
            this.groupBox1.Controls.Add(this.label7);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labSMTPClientsOut
            // 
            resources.ApplyResources(this.labSMTPClientsOut, "labSMTPClientsOut");
            this.labSMTPClientsOut.Name = "labSMTPClientsOut";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labSMTPoutXfer
            // 
            resources.ApplyResources(this.labSMTPoutXfer, "labSMTPoutXfer");
            this.labSMTPoutXfer.Name = "labSMTPoutXfer";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // labSMTPinXfer
            // 
            resources.ApplyResources(this.labSMTPinXfer, "labSMTPinXfer");
            this.labSMTPinXfer.Name = "labSMTPinXfer";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // labSMTPClients
            // 
            resources.ApplyResources(this.labSMTPClients, "labSMTPClients");
            this.labSMTPClients.Name = "labSMTPClients";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkHistoryOutSMTP);
            this.groupBox3.Controls.Add(this.chkHistoryInSMTP);
            this.groupBox3.Controls.Add(this.chkHistoryPOP);
            this.groupBox3.Controls.Add(this.lvHistory);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // chkHistoryOutSMTP
            // 
            resources.ApplyResources(this.chkHistoryOutSMTP, "chkHistoryOutSMTP");
            this.chkHistoryOutSMTP.Name = "chkHistoryOutSMTP";
            this.chkHistoryOutSMTP.UseVisualStyleBackColor = true;
            this.chkHistoryOutSMTP.CheckedChanged += new System.EventHandler(this.chkHistoryCheckBox_Changed);
            // 
            // chkHistoryInSMTP
            // 
            resources.ApplyResources(this.chkHistoryInSMTP, "chkHistoryInSMTP");
            this.chkHistoryInSMTP.Name = "chkHistoryInSMTP";
            this.chkHistoryInSMTP.UseVisualStyleBackColor = true;
            this.chkHistoryInSMTP.CheckedChanged += new System.EventHandler(this.chkHistoryCheckBox_Changed);
            // 
            // chkHistoryPOP
            // 
            resources.ApplyResources(this.chkHistoryPOP, "chkHistoryPOP");
            this.chkHistoryPOP.Name = "chkHistoryPOP";
            this.chkHistoryPOP.UseVisualStyleBackColor = true;
            this.chkHistoryPOP.CheckedChanged += new System.EventHandler(this.chkHistoryCheckBox_Changed);
            // 
            // lvHistory
            // 
            this.lvHistory.BackColor = System.Drawing.SystemColors.Info;
            this.lvHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader7});
            this.lvHistory.ContextMenuStrip = this.menuHistory;
            resources.ApplyResources(this.lvHistory, "lvHistory");
            this.lvHistory.FullRowSelect = true;
            this.lvHistory.MultiSelect = false;
            this.lvHistory.Name = "lvHistory";
            this.lvHistory.UseCompatibleStateImageBehavior = false;
            this.lvHistory.View = System.Windows.Forms.View.Details;
            this.lvHistory.DoubleClick += new System.EventHandler(this.extractSessionDetailsFromLogToolStripMenuItem_Click);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // menuHistory
            // 
            this.menuHistory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mhExtract});
            this.menuHistory.Name = "menuHistory";
            resources.ApplyResources(this.menuHistory, "menuHistory");
            // 
            // mhExtract
            // 
            resources.ApplyResources(this.mhExtract, "mhExtract");
            this.mhExtract.Name = "mhExtract";
            this.mhExtract.Click += new System.EventHandler(this.extractSessionDetailsFromLogToolStripMenuItem_Click);
            // 
            // TimerQueue
            // 
            this.TimerQueue.Interval = 900000;
            this.TimerQueue.Tick += new System.EventHandler(this.TimerQueue_Tick);
            // 
            // fswQueue
            // 
            this.fswQueue.EnableRaisingEvents = true;
            this.fswQueue.Filter = "*.txt";
            this.fswQueue.SynchronizingObject = this;
            this.fswQueue.Changed += new System.IO.FileSystemEventHandler(this.fswQueue_Changed);
            this.fswQueue.Created += new System.IO.FileSystemEventHandler(this.fswQueue_Created);
            this.fswQueue.Deleted += new System.IO.FileSystemEventHandler(this.fswQueue_Deleted);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuFile,
            this.mmenuSettings,
            this.mmenuHelpT});
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Name = "menuMain";
            // 
            // mmenuFile
            // 
            this.mmenuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuSMTPServer,
            this.mmenuPOPServer,
            this.toolStripSeparator5,
            this.mmenuExit});
            this.mmenuFile.Name = "mmenuFile";
            resources.ApplyResources(this.mmenuFile, "mmenuFile");
            // 
            // mmenuSMTPServer
            // 
            this.mmenuSMTPServer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuSMTPEnable,
            this.mmenuSMTPDisable});
            this.mmenuSMTPServer.Name = "mmenuSMTPServer";
            resources.ApplyResources(this.mmenuSMTPServer, "mmenuSMTPServer");
            // 
            // mmenuSMTPEnable
            // 
            resources.ApplyResources(this.mmenuSMTPEnable, "mmenuSMTPEnable");
            this.mmenuSMTPEnable.Name = "mmenuSMTPEnable";
            this.mmenuSMTPEnable.Click += new System.EventHandler(this.mmenuSMTPEnable_Click);
            // 
            // mmenuSMTPDisable
            // 
            resources.ApplyResources(this.mmenuSMTPDisable, "mmenuSMTPDisable");
            this.mmenuSMTPDisable.Name = "mmenuSMTPDisable";
            this.mmenuSMTPDisable.Click += new System.EventHandler(this.mmenuSMTPDisable_Click);
            // 
            // mmenuPOPServer
            // 
            this.mmenuPOPServer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuPOPEnable,
            this.mmenuPOPDisable});
            this.mmenuPOPServer.Name = "mmenuPOPServer";
            resources.ApplyResources(this.mmenuPOPServer, "mmenuPOPServer");
            // 
            // mmenuPOPEnable
            // 
            resources.ApplyResources(this.mmenuPOPEnable, "mmenuPOPEnable");
            this.mmenuPOPEnable.Name = "mmenuPOPEnable";
            this.mmenuPOPEnable.Click += new System.EventHandler(this.mmenuPOPEnable_Click);
            // 
            // mmenuPOPDisable
            // 
            resources.ApplyResources(this.mmenuPOPDisable, "mmenuPOPDisable");
            this.mmenuPOPDisable.Name = "mmenuPOPDisable";
            this.mmenuPOPDisable.Click += new System.EventHandler(this.mmenuPOPDisable_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mmenuExit
            // 
            resources.ApplyResources(this.mmenuExit, "mmenuExit");
            this.mmenuExit.Name = "mmenuExit";
            this.mmenuExit.Click += new System.EventHandler(this.mmenuExit_Click);
            // 
            // mmenuSettings
            // 
            this.mmenuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuDomains,
            this.mmenuBoxes,
            this.toolStripSeparator6,
            this.mmenuBlockedIPs,
            this.mmenuRelayedIPs,
            this.mmenuPref});
            this.mmenuSettings.Name = "mmenuSettings";
            resources.ApplyResources(this.mmenuSettings, "mmenuSettings");
            // 
            // mmenuDomains
            // 
            resources.ApplyResources(this.mmenuDomains, "mmenuDomains");
            this.mmenuDomains.Name = "mmenuDomains";
            this.mmenuDomains.Click += new System.EventHandler(this.mmenuDomains_Click);
            // 
            // mmenuBoxes
            // 
            resources.ApplyResources(this.mmenuBoxes, "mmenuBoxes");
            this.mmenuBoxes.Name = "mmenuBoxes";
            this.mmenuBoxes.Click += new System.EventHandler(this.mmenuBoxes_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mmenuBlockedIPs
            // 
            resources.ApplyResources(this.mmenuBlockedIPs, "mmenuBlockedIPs");
            this.mmenuBlockedIPs.Name = "mmenuBlockedIPs";
            this.mmenuBlockedIPs.Click += new System.EventHandler(this.mmenuBlockedIPs_Click);
            // 
            // mmenuRelayedIPs
            // 
            resources.ApplyResources(this.mmenuRelayedIPs, "mmenuRelayedIPs");
            this.mmenuRelayedIPs.Name = "mmenuRelayedIPs";
            this.mmenuRelayedIPs.Click += new System.EventHandler(this.mmenuRelayedIPs_Click);
            // 
            // mmenuPref
            // 
            this.mmenuPref.Image = quickSMTP.Properties.Resources.technical_wrench;
            this.mmenuPref.Name = "mmenuPref";
            resources.ApplyResources(this.mmenuPref, "mmenuPref");
            this.mmenuPref.Click += new System.EventHandler(this.mmenuPref_Click);
            // 
            // mmenuHelpT
            // 
            this.mmenuHelpT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuHelp,
            this.mmenuWhatsNew,
            this.toolStripSeparator9,
            this.mmenuFeedback,
            this.mmenuUpdates,
            this.toolStripSeparator7,
            this.mmenuAbout});
            this.mmenuHelpT.Name = "mmenuHelpT";
            resources.ApplyResources(this.mmenuHelpT, "mmenuHelpT");
            // 
            // mmenuHelp
            // 
            resources.ApplyResources(this.mmenuHelp, "mmenuHelp");
            this.mmenuHelp.Name = "mmenuHelp";
            this.mmenuHelp.Click += new System.EventHandler(this.mmenuHelp_Click);
            // 
            // mmenuWhatsNew
            // 
            this.mmenuWhatsNew.Name = "mmenuWhatsNew";
            resources.ApplyResources(this.mmenuWhatsNew, "mmenuWhatsNew");
            this.mmenuWhatsNew.Click += new System.EventHandler(this.mmenuWhatsNew_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mmenuFeedback
            // 
            this.mmenuFeedback.Name = "mmenuFeedback";
            resources.ApplyResources(this.mmenuFeedback, "mmenuFeedback");
            this.mmenuFeedback.Click += new System.EventHandler(this.mmenuFeedback_Click);
            // 
            // mmenuUpdates
            // 
            this.mmenuUpdates.Name = "mmenuUpdates";
            resources.ApplyResources(this.mmenuUpdates, "mmenuUpdates");
            this.mmenuUpdates.Click += new System.EventHandler(this.mmenuUpdates_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // mmenuAbout
            // 
            this.mmenuAbout.Name = "mmenuAbout";
            resources.ApplyResources(this.mmenuAbout, "mmenuAbout");
            this.mmenuAbout.Click += new System.EventHandler(this.mmenuAbout_Click);
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sMTPServerToolStripMenuItem,
            this.pOP3ServerToolStripMenuItem,
            this.toolStripSeparator3,
            this.mmExit});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            resources.ApplyResources(this.fileToolStripMenuItem1, "fileToolStripMenuItem1");
            // 
            // sMTPServerToolStripMenuItem
            // 
            this.sMTPServerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuStartSMTP,
            this.mmenuStopSMTP});
            this.sMTPServerToolStripMenuItem.Name = "sMTPServerToolStripMenuItem";
            resources.ApplyResources(this.sMTPServerToolStripMenuItem, "sMTPServerToolStripMenuItem");
            // 
            // mmenuStartSMTP
            // 
            resources.ApplyResources(this.mmenuStartSMTP, "mmenuStartSMTP");
            this.mmenuStartSMTP.Name = "mmenuStartSMTP";
            this.mmenuStartSMTP.Click += new System.EventHandler(this.mmenuStartSMTP_Click);
            // 
            // mmenuStopSMTP
            // 
            resources.ApplyResources(this.mmenuStopSMTP, "mmenuStopSMTP");
            this.mmenuStopSMTP.Name = "mmenuStopSMTP";
            this.mmenuStopSMTP.Click += new System.EventHandler(this.mmenuStopSMTP_Click);
            // 
            // pOP3ServerToolStripMenuItem
            // 
            this.pOP3ServerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuStartPOP,
            this.mmenuStopPOP});
            this.pOP3ServerToolStripMenuItem.Name = "pOP3ServerToolStripMenuItem";
            resources.ApplyResources(this.pOP3ServerToolStripMenuItem, "pOP3ServerToolStripMenuItem");
            // 
            // mmenuStartPOP
            // 
            resources.ApplyResources(this.mmenuStartPOP, "mmenuStartPOP");
            this.mmenuStartPOP.Name = "mmenuStartPOP";
            this.mmenuStartPOP.Click += new System.EventHandler(this.mmenuStartPOP_Click);
            // 
            // mmenuStopPOP
            // 
            resources.ApplyResources(this.mmenuStopPOP, "mmenuStopPOP");
            this.mmenuStopPOP.Name = "mmenuStopPOP";
            this.mmenuStopPOP.Click += new System.EventHandler(this.mmenuStopPOP_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mmExit
            // 
            this.mmExit.Name = "mmExit";
            resources.ApplyResources(this.mmExit, "mmExit");
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.emailAccountsToolStripMenuItem,
            this.supportedDomainsToolStripMenuItem,
            this.blockedIPsToolStripMenuItem,
            this.toolStripSeparator2,
            this.mmPref});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // emailAccountsToolStripMenuItem
            // 
            this.emailAccountsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addNewAccountToolStripMenuItem,
            this.mmenuAddAccountDD});
            this.emailAccountsToolStripMenuItem.Name = "emailAccountsToolStripMenuItem";
            resources.ApplyResources(this.emailAccountsToolStripMenuItem, "emailAccountsToolStripMenuItem");
            // 
            // addNewAccountToolStripMenuItem
            // 
            resources.ApplyResources(this.addNewAccountToolStripMenuItem, "addNewAccountToolStripMenuItem");
            this.addNewAccountToolStripMenuItem.Name = "addNewAccountToolStripMenuItem";
            // 
            // mmenuAddAccountDD
            // 
            this.mmenuAddAccountDD.BackColor = System.Drawing.SystemColors.Window;
            this.mmenuAddAccountDD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mmenuAddAccountDD, "mmenuAddAccountDD");
            this.mmenuAddAccountDD.ForeColor = System.Drawing.SystemColors.InfoText;
            this.mmenuAddAccountDD.Items.AddRange(new object[] {
            resources.GetString("mmenuAddAccountDD.Items")});
            this.mmenuAddAccountDD.Name = "mmenuAddAccountDD";
            this.mmenuAddAccountDD.Sorted = true;
            // 
            // supportedDomainsToolStripMenuItem
            // 
            this.supportedDomainsToolStripMenuItem.Name = "supportedDomainsToolStripMenuItem";
            resources.ApplyResources(this.supportedDomainsToolStripMenuItem, "supportedDomainsToolStripMenuItem");
            // 
            // blockedIPsToolStripMenuItem
            // 
            this.blockedIPsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmBlockedIPs,
            this.mmRelayedIPs});
            this.blockedIPsToolStripMenuItem.Name = "blockedIPsToolStripMenuItem";
            resources.ApplyResources(this.blockedIPsToolStripMenuItem, "blockedIPsToolStripMenuItem");
            // 
            // mmBlockedIPs
            // 
            this.mmBlockedIPs.Name = "mmBlockedIPs";
            resources.ApplyResources(this.mmBlockedIPs, "mmBlockedIPs");
            // 
            // mmRelayedIPs
            // 
            this.mmRelayedIPs.Name = "mmRelayedIPs";
            resources.ApplyResources(this.mmRelayedIPs, "mmRelayedIPs");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mmPref
            // 
            this.mmPref.Name = "mmPref";
            resources.ApplyResources(this.mmPref, "mmPref");
            // 
            // helpToolStripMenuItem1
            // 
            this.helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmenuOpenSite,
            this.mmenuContacts,
            this.mmenuManual,
            this.toolStripSeparator4,
            this.mmAbout});
            this.helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            resources.ApplyResources(this.helpToolStripMenuItem1, "helpToolStripMenuItem1");
            // 
            // mmenuOpenSite
            // 
            this.mmenuOpenSite.Name = "mmenuOpenSite";
            resources.ApplyResources(this.mmenuOpenSite, "mmenuOpenSite");
            this.mmenuOpenSite.Click += new System.EventHandler(this.mmenuOpenSite_Click);
            // 
            // mmenuContacts
            // 
            this.mmenuContacts.Name = "mmenuContacts";
            resources.ApplyResources(this.mmenuContacts, "mmenuContacts");
            this.mmenuContacts.Click += new System.EventHandler(this.mmenuContacts_Click);
            // 
            // mmenuManual
            // 
            this.mmenuManual.Name = "mmenuManual";
            resources.ApplyResources(this.mmenuManual, "mmenuManual");
            this.mmenuManual.Click += new System.EventHandler(this.mmenuManual_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mmAbout
            // 
            this.mmAbout.Name = "mmAbout";
            resources.ApplyResources(this.mmAbout, "mmAbout");
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbsClearLogs,
            this.toolStripStatusLabel1,
            this.sbsServerSMTP,
            this.toolStripStatusLabel2,
            this.sbsServerPOP,
            this.toolStripStatusLabel3,
            this.sbsQueueRun,
            this.toolStripStatusLabel4,
            this.sbsUpdateAvailable});
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            // 
            // sbsClearLogs
            // 
            this.sbsClearLogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sbsClearLogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbsClearQueueLog,
            this.sbsClearServerLog});
            resources.ApplyResources(this.sbsClearLogs, "sbsClearLogs");
            this.sbsClearLogs.Name = "sbsClearLogs";
            // 
            // sbsClearQueueLog
            // 
            this.sbsClearQueueLog.Name = "sbsClearQueueLog";
            resources.ApplyResources(this.sbsClearQueueLog, "sbsClearQueueLog");
            this.sbsClearQueueLog.Click += new System.EventHandler(this.sbsCleanQueueLog_Click);
            // 
            // sbsClearServerLog
            // 
            this.sbsClearServerLog.Name = "sbsClearServerLog";
            resources.ApplyResources(this.sbsClearServerLog, "sbsClearServerLog");
            this.sbsClearServerLog.Click += new System.EventHandler(this.sbsCleanServerLog_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            // 
            // sbsServerSMTP
            // 
            this.sbsServerSMTP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbsStartSMTP,
            this.sbsStopSMTP});
            resources.ApplyResources(this.sbsServerSMTP, "sbsServerSMTP");
            this.sbsServerSMTP.Name = "sbsServerSMTP";
            // 
            // sbsStartSMTP
            // 
            resources.ApplyResources(this.sbsStartSMTP, "sbsStartSMTP");
            this.sbsStartSMTP.Name = "sbsStartSMTP";
            this.sbsStartSMTP.Click += new System.EventHandler(this.sbsStartSMTP_Click);
            // 
            // sbsStopSMTP
            // 
            resources.ApplyResources(this.sbsStopSMTP, "sbsStopSMTP");
            this.sbsStopSMTP.Name = "sbsStopSMTP";
            this.sbsStopSMTP.Click += new System.EventHandler(this.sbsStopSMTP_Click);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel2.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
            // 
            // sbsServerPOP
            // 
            this.sbsServerPOP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbsStartPOP,
            this.sbsStopPOP});
            resources.ApplyResources(this.sbsServerPOP, "sbsServerPOP");
            this.sbsServerPOP.Name = "sbsServerPOP";
            // 
            // sbsStartPOP
            // 
            resources.ApplyResources(this.sbsStartPOP, "sbsStartPOP");
            this.sbsStartPOP.Name = "sbsStartPOP";
            this.sbsStartPOP.Click += new System.EventHandler(this.sbsStartPOP_Click);
            // 
            // sbsStopPOP
            // 
            resources.ApplyResources(this.sbsStopPOP, "sbsStopPOP");
            this.sbsStopPOP.Name = "sbsStopPOP";
            this.sbsStopPOP.Click += new System.EventHandler(this.sbsStopPOP_Click);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
            // 
            // sbsQueueRun
            // 
            this.sbsQueueRun.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbsQueueRun.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbsQueueStart,
            this.sbsQueueStop});
            resources.ApplyResources(this.sbsQueueRun, "sbsQueueRun");
            this.sbsQueueRun.Name = "sbsQueueRun";
            // 
            // sbsQueueStart
            // 
            this.sbsQueueStart.Name = "sbsQueueStart";
            resources.ApplyResources(this.sbsQueueStart, "sbsQueueStart");
            this.sbsQueueStart.Click += new System.EventHandler(this.sbsQueueStart_Click);
            // 
            // sbsQueueStop
            // 
            this.sbsQueueStop.Name = "sbsQueueStop";
            resources.ApplyResources(this.sbsQueueStop, "sbsQueueStop");
            this.sbsQueueStop.Click += new System.EventHandler(this.sbsQueueStop_Click);
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
            // 
            // sbsUpdateAvailable
            // 
            this.sbsUpdateAvailable.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.sbsUpdateAvailable, "sbsUpdateAvailable");
            this.sbsUpdateAvailable.ForeColor = System.Drawing.Color.White;
            this.sbsUpdateAvailable.Name = "sbsUpdateAvailable";
            this.sbsUpdateAvailable.Click += new System.EventHandler(this.sbsUpdateAvailable_Click);
            // 
            // sbsInterface
            // 
            this.sbsInterface.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.sbsInterface.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.sbsInterface.Name = "sbsInterface";
            resources.ApplyResources(this.sbsInterface, "sbsInterface");
            // 
            // sbsSeparator1
            // 
            this.sbsSeparator1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.sbsSeparator1.Name = "sbsSeparator1";
            resources.ApplyResources(this.sbsSeparator1, "sbsSeparator1");
            // 
            // sbsQueue
            // 
            this.sbsQueue.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.sbsQueue.Name = "sbsQueue";
            resources.ApplyResources(this.sbsQueue, "sbsQueue");
            // 
            // sbsCleanLogs
            // 
            this.sbsCleanLogs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.sbsCleanLogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sbsCleanServerLog,
            this.sbsCleanQueueLog});
            resources.ApplyResources(this.sbsCleanLogs, "sbsCleanLogs");
            this.sbsCleanLogs.Name = "sbsCleanLogs";
            // 
            // sbsCleanServerLog
            // 
            this.sbsCleanServerLog.Name = "sbsCleanServerLog";
            resources.ApplyResources(this.sbsCleanServerLog, "sbsCleanServerLog");
            this.sbsCleanServerLog.Click += new System.EventHandler(this.sbsCleanServerLog_Click);
            // 
            // sbsCleanQueueLog
            // 
            this.sbsCleanQueueLog.Name = "sbsCleanQueueLog";
            resources.ApplyResources(this.sbsCleanQueueLog, "sbsCleanQueueLog");
            this.sbsCleanQueueLog.Click += new System.EventHandler(this.sbsCleanQueueLog_Click);
            // 
            // fswMboxes
            // 
            this.fswMboxes.EnableRaisingEvents = true;
            this.fswMboxes.Filter = "mboxes_updated.txt";
            this.fswMboxes.IncludeSubdirectories = true;
            this.fswMboxes.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fswMboxes.SynchronizingObject = this;
            this.fswMboxes.Changed += new System.IO.FileSystemEventHandler(this.fswMboxes_Changed);
            this.fswMboxes.Deleted += new System.IO.FileSystemEventHandler(this.fswMboxes_Deleted);
            // 
            // fswLogs
            // 
            this.fswLogs.EnableRaisingEvents = true;
            this.fswLogs.Filter = "*.*_tmp";
            this.fswLogs.NotifyFilter = System.IO.NotifyFilters.LastWrite;
            this.fswLogs.SynchronizingObject = this;
            this.fswLogs.Changed += new System.IO.FileSystemEventHandler(this.fswLogs_Changed);
            // 
            // timerStatsUpdate
            // 
            this.timerStatsUpdate.Enabled = true;
            this.timerStatsUpdate.Interval = 1000;
            this.timerStatsUpdate.Tick += new System.EventHandler(this.timerStatsUpdate_Tick);
            // 
            // panelContainer
            // 
            this.panelContainer.Controls.Add(this.panelTabs);
            this.panelContainer.Controls.Add(this.panelToolbar);
            resources.ApplyResources(this.panelContainer, "panelContainer");
            this.panelContainer.Name = "panelContainer";
            // 
            // panelTabs
            // 
            this.panelTabs.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panelTabs, "panelTabs");
            this.panelTabs.Name = "panelTabs";
            // 
            // panelToolbar
            // 
            this.panelToolbar.Controls.Add(this.toolStripBar);
            resources.ApplyResources(this.panelToolbar, "panelToolbar");
            this.panelToolbar.Name = "panelToolbar";
            // 
            // toolStripBar
            // 
            this.toolStripBar.AllowMerge = false;
            this.toolStripBar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarProcessQueue,
            this.toolStripSeparator12,
            this.toolbarNewAccount,
            this.toolbarManageDomains,
            this.toolbarBlockedIPs,
            this.toolbarRelayedIPs,
            this.toolStripSeparator13,
            this.toolbarPref});
            this.toolStripBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            resources.ApplyResources(this.toolStripBar, "toolStripBar");
            this.toolStripBar.Name = "toolStripBar";
            this.toolStripBar.Stretch = true;
            // 
            // toolbarProcessQueue
            // 
            resources.ApplyResources(this.toolbarProcessQueue, "toolbarProcessQueue");
            this.toolbarProcessQueue.Name = "toolbarProcessQueue";
            this.toolbarProcessQueue.Click += new System.EventHandler(this.toolbarProcessQueue_Click);
            // 
            // toolStripSeparator12
            // 
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toolbarNewAccount
            // 
            resources.ApplyResources(this.toolbarNewAccount, "toolbarNewAccount");
            this.toolbarNewAccount.Name = "toolbarNewAccount";
            this.toolbarNewAccount.Click += new System.EventHandler(this.toolbarNewAccount_Click);
            // 
            // toolbarManageDomains
            // 
            resources.ApplyResources(this.toolbarManageDomains, "toolbarManageDomains");
            this.toolbarManageDomains.Name = "toolbarManageDomains";
            this.toolbarManageDomains.Click += new System.EventHandler(this.toolbarManageDomains_Click);
            // 
            // toolbarBlockedIPs
            // 
            resources.ApplyResources(this.toolbarBlockedIPs, "toolbarBlockedIPs");
            this.toolbarBlockedIPs.Name = "toolbarBlockedIPs";
            this.toolbarBlockedIPs.Click += new System.EventHandler(this.toolbarBlockedIPs_Click);
            // 
            // toolbarRelayedIPs
            // 
            resources.ApplyResources(this.toolbarRelayedIPs, "toolbarRelayedIPs");
            this.toolbarRelayedIPs.Name = "toolbarRelayedIPs";
            this.toolbarRelayedIPs.Click += new System.EventHandler(this.toolbarRelayedIPs_Click);
            // 
            // toolStripSeparator13
            // 
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // toolbarPref
            // 
            this.toolbarPref.Image = quickSMTP.Properties.Resources.technical_wrench;
            resources.ApplyResources(this.toolbarPref, "toolbarPref");
            this.toolbarPref.Name = "toolbarPref";
            this.toolbarPref.Click += new System.EventHandler(this.toolbarPref_Click);
            // 
            // timerUpdCheck
            // 
            this.timerUpdCheck.Tick += new System.EventHandler(this.timerUpdCheck_Tick);
            // 
            // timerDiag
            // 
            this.timerDiag.Enabled = true;
            this.timerDiag.Interval = 3600000;
            this.timerDiag.Tick += new System.EventHandler(this.timerDiag_Tick);
            // 
            // lvQueue
            // 
            this.lvQueue.AllowColumnReorder = true;
            this.lvQueue.BackColor = System.Drawing.SystemColors.Info;
            this.lvQueue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvQueueHdrId,
            this.lvQueueHdrArrived,
            this.lvQueueHdrIP,
            this.lvQueueHdrFrom,
            this.lvQueueHdrTo,
            this.lvQueueHdrStatus,
            this.lvQueueHdrLastAttempt,
            this.lvQueueHdrSize});
            this.lvQueue.ContextMenuStrip = this.menuQueue;
            resources.ApplyResources(this.lvQueue, "lvQueue");
            this.lvQueue.FullRowSelect = true;
            this.lvQueue.GridLines = true;
            // mono leaves a deserialized group's Items null and Groups.AddRange then throws: add a new group of the same key and header
            System.Windows.Forms.ListViewGroup tmpQueueGroup = (System.Windows.Forms.ListViewGroup)(resources.GetObject("lvQueue.Groups"));
            this.lvQueue.Groups.Add(tmpQueueGroup.Name, tmpQueueGroup.Header);
            this.lvQueue.Name = "lvQueue";
            this.lvQueue.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvQueue.UseCompatibleStateImageBehavior = false;
            this.lvQueue.View = System.Windows.Forms.View.Details;
            this.lvQueue.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvQueue_ColumnClick);
            this.lvQueue.DoubleClick += new System.EventHandler(this.lvQueue_DoubleClick);
            // 
            // lvQueueHdrId
            // 
            resources.ApplyResources(this.lvQueueHdrId, "lvQueueHdrId");
            // 
            // lvQueueHdrArrived
            // 
            resources.ApplyResources(this.lvQueueHdrArrived, "lvQueueHdrArrived");
            // 
            // lvQueueHdrIP
            // 
            resources.ApplyResources(this.lvQueueHdrIP, "lvQueueHdrIP");
            // 
            // lvQueueHdrFrom
            // 
            resources.ApplyResources(this.lvQueueHdrFrom, "lvQueueHdrFrom");
            // 
            // lvQueueHdrTo
            // 
            resources.ApplyResources(this.lvQueueHdrTo, "lvQueueHdrTo");
            // 
            // lvQueueHdrStatus
            // 
            resources.ApplyResources(this.lvQueueHdrStatus, "lvQueueHdrStatus");
            // 
            // lvQueueHdrLastAttempt
            // 
            resources.ApplyResources(this.lvQueueHdrLastAttempt, "lvQueueHdrLastAttempt");
            // 
            // lvQueueHdrSize
            // 
            resources.ApplyResources(this.lvQueueHdrSize, "lvQueueHdrSize");
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.menuMain);
            this.MainMenuStrip = this.menuMain;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.menuNotify.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabServerLog.ResumeLayout(false);
            this.tabServerLog.PerformLayout();
            this.tabQueueLog.ResumeLayout(false);
            this.tabQueueLog.PerformLayout();
            this.tabMsgQueue.ResumeLayout(false);
            this.menuQueue.ResumeLayout(false);
            this.tabLocalAccounts.ResumeLayout(false);
            this.menuAccounts.ResumeLayout(false);
            this.tabStatistics.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.menuHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fswQueue)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fswMboxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fswLogs)).EndInit();
            this.panelContainer.ResumeLayout(false);
            this.panelTabs.ResumeLayout(false);
            this.panelToolbar.ResumeLayout(false);
            this.panelToolbar.PerformLayout();
            this.toolStripBar.ResumeLayout(false);
            this.toolStripBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startStopServerToolStripMenuItem;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabServerLog;
        private System.Windows.Forms.TabPage tabQueueLog;
        private System.Windows.Forms.TextBox txtServerLog;
        private System.Windows.Forms.TextBox txtQueueLog;
        private System.Windows.Forms.Timer TimerQueue;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.TabPage tabMsgQueue;
        private System.Windows.Forms.TabPage tabLocalAccounts;
        private System.IO.FileSystemWatcher fswQueue;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mmExit;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mmPref;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mmAbout;
        private System.Windows.Forms.ToolStripStatusLabel sbsInterface;
        private System.Windows.Forms.ToolStripDropDownButton sbsCleanLogs;
        private System.Windows.Forms.ToolStripMenuItem sbsCleanQueueLog;
        private System.Windows.Forms.ToolStripMenuItem sbsCleanServerLog;
        private System.Windows.Forms.ContextMenuStrip menuQueue;
        private System.Windows.Forms.ToolStripMenuItem menuQueueRemove;
        private System.Windows.Forms.ToolStripMenuItem menuQueueOpen;
        private System.Windows.Forms.ToolStripMenuItem menuQueueDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel sbsQueue;
        private ListViewExtended lvQueue;
        private System.Windows.Forms.ColumnHeader lvQueueHdrArrived;
        private System.Windows.Forms.ColumnHeader lvQueueHdrIP;
        private System.Windows.Forms.ColumnHeader lvQueueHdrFrom;
        private System.Windows.Forms.ColumnHeader lvQueueHdrTo;
        private System.Windows.Forms.ColumnHeader lvQueueHdrStatus;
        private System.Windows.Forms.ColumnHeader lvQueueHdrLastAttempt;
        private System.Windows.Forms.ColumnHeader lvQueueHdrId;
        private System.IO.FileSystemWatcher fswMboxes;
        private System.Windows.Forms.ToolStripMenuItem menuQueueBlockIP;
        private System.Windows.Forms.ToolStripMenuItem blockedIPsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem emailAccountsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewAccountToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox mmenuAddAccountDD;
        private System.Windows.Forms.ToolStripMenuItem supportedDomainsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sMTPServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mmenuStartSMTP;
        private System.Windows.Forms.ToolStripMenuItem mmenuStopSMTP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mmenuOpenSite;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mmenuContacts;
        private System.Windows.Forms.ToolStripMenuItem menuQueueForce;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGFrz;
        private System.Windows.Forms.ToolStripMenuItem mmBlockedIPs;
        private System.Windows.Forms.ToolStripMenuItem mmRelayedIPs;
        private System.Windows.Forms.ContextMenuStrip menuAccounts;
        private System.Windows.Forms.ToolStripMenuItem menuAccountsEdit;
        private System.Windows.Forms.ToolStripMenuItem mmenuManual;
        private System.Windows.Forms.ToolStripMenuItem pOP3ServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mmenuStartPOP;
        private System.Windows.Forms.ToolStripMenuItem mmenuStopPOP;
        private System.Windows.Forms.ToolStripStatusLabel sbsSeparator1;
        private System.IO.FileSystemWatcher fswLogs;
        private System.Windows.Forms.TabPage tabStatistics;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Timer timerStatsUpdate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labPOP3outXfer;
        private System.Windows.Forms.Label labPOP3inXfer;
        private System.Windows.Forms.Label labPOP3Clients;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ColumnHeader lvQueueHdrSize;
        private System.Windows.Forms.Label labSMTPoutXfer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labSMTPinXfer;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labSMTPClients;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labSMTPClientsOut;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem mmenuFile;
        private System.Windows.Forms.ToolStripMenuItem mmenuExit;
        private System.Windows.Forms.ToolStripMenuItem mmenuSMTPServer;
        private System.Windows.Forms.ToolStripMenuItem mmenuPOPServer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mmenuSettings;
        private System.Windows.Forms.ToolStripMenuItem mmenuBlockedIPs;
        private System.Windows.Forms.ToolStripMenuItem mmenuRelayedIPs;
        private System.Windows.Forms.ToolStripMenuItem mmenuPref;
        private System.Windows.Forms.ToolStripMenuItem mmenuHelpT;
        private System.Windows.Forms.ToolStripDropDownButton sbsClearLogs;
        private System.Windows.Forms.ToolStripMenuItem sbsClearQueueLog;
        private System.Windows.Forms.ToolStripMenuItem sbsClearServerLog;
        private System.Windows.Forms.ToolStripDropDownButton sbsServerSMTP;
        private System.Windows.Forms.ToolStripMenuItem sbsStartSMTP;
        private System.Windows.Forms.ToolStripMenuItem sbsStopSMTP;
        private System.Windows.Forms.ToolStripDropDownButton sbsServerPOP;
        private System.Windows.Forms.ToolStripMenuItem sbsStartPOP;
        private System.Windows.Forms.ToolStripMenuItem sbsStopPOP;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ListView lvHistory;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.CheckBox chkHistoryOutSMTP;
        private System.Windows.Forms.CheckBox chkHistoryInSMTP;
        private System.Windows.Forms.CheckBox chkHistoryPOP;
        private System.Windows.Forms.ContextMenuStrip menuHistory;
        private System.Windows.Forms.ToolStripMenuItem mhExtract;
        private System.Windows.Forms.ToolStripMenuItem mmenuAbout;
        private System.Windows.Forms.ToolStripMenuItem mmenuDomains;
        private System.Windows.Forms.ToolStripMenuItem mmenuBoxes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mmenuHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mmenuSMTPEnable;
        private System.Windows.Forms.ToolStripMenuItem mmenuSMTPDisable;
        private System.Windows.Forms.ToolStripMenuItem mmenuPOPEnable;
        private System.Windows.Forms.ToolStripMenuItem mmenuPOPDisable;
        private System.Windows.Forms.ContextMenuStrip menuNotify;
        private System.Windows.Forms.ToolStripMenuItem mnotifyOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnotifyShutDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mmenuFeedback;
        private System.Windows.Forms.ToolStripMenuItem mmenuUpdates;
        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.ListView lvMbox;
        private System.Windows.Forms.ColumnHeader lvMboxEmail;
        private System.Windows.Forms.ColumnHeader lvMboxType;
        private System.Windows.Forms.ColumnHeader lvMboxDest;
        private System.Windows.Forms.ColumnHeader lvMboxMsgs;
        private System.Windows.Forms.ColumnHeader lvMboxSize;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripDropDownButton sbsQueueRun;
        private System.Windows.Forms.ToolStripMenuItem sbsQueueStart;
        private System.Windows.Forms.ToolStripMenuItem sbsQueueStop;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripStatusLabel sbsUpdateAvailable;
        private System.Windows.Forms.Timer timerUpdCheck;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem groupByToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGroupDate;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGroupRcpt;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGroupSndr;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGroupStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGroupNone;
        private System.Windows.Forms.Panel panelTabs;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.ToolStrip toolStripBar;
        private System.Windows.Forms.ToolStripButton toolbarProcessQueue;
        private System.Windows.Forms.ToolStripButton toolbarNewAccount;
        private System.Windows.Forms.ToolStripButton toolbarManageDomains;
        private System.Windows.Forms.ToolStripButton toolbarBlockedIPs;
        private System.Windows.Forms.ToolStripButton toolbarRelayedIPs;
        private System.Windows.Forms.ToolStripMenuItem menuQueueGroupID;
        private System.Windows.Forms.ToolStripMenuItem mmenuWhatsNew;
        private System.Windows.Forms.ToolStripMenuItem menuQueueFrz;
        private System.Windows.Forms.ToolStripMenuItem menuQueueUnFrz;
        private System.Windows.Forms.ProgressBar progressBarQueue;
        private System.Windows.Forms.Timer timerDiag;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton toolbarPref;
        private System.Windows.Forms.ToolStripMenuItem menuAccountsCatch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem menuAccountsNew;
    }
}
