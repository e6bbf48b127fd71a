/*
 * Runs the main window of a mail server. It starts and stops the SMTP and POP3 listeners on their
 * own threads, schedules and launches queue runs, and mirrors server state on screen. The queue
 * folder, the mailbox marker file and the log files are watched by FileSystemWatchers bound to the
 * form, so their events arrive on the UI thread and either rebuild the queue list or mailbox list
 * or append new log lines. A one-second timer refreshes the traffic counters, the connection
 * history and the countdown to the next queue run. Closing the window only minimizes it to the
 * tray; ShutDown and ForceShutDown set ShuttingDown first so that Application.Exit gets past
 * FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.IO;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Security.Principal;
using System.Net;
using System.Net.Sockets;

namespace quickSMTP
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Lets FormClosing through when true. Both shutdown paths set it just before
        /// Application.Exit, and ShutDown clears it again if the user cancels its prompt.
        /// </summary>
        private bool ShuttingDown = false;
        /// <summary>
        /// The form's own record of whether each listener runs. The toggle methods compare it with
        /// the server's started flag only to log a mismatch, and decide from this value alone
        /// whether to start or stop.
        /// </summary>
        private bool SMTPStarted = false;
        private bool POPStarted = false;
        /// <summary>
        /// Listener threads. The stop methods abort them after waking the listener with a
        /// connection to its own port.
        /// </summary>
        private Thread dispatcherSMTPThread;
        private Thread dispatcherPOP3Thread;

        /// <summary>
        /// Resource manager for this form's resources, created at the end of the constructor; the
        /// texts shown in this class are read through Program.res.
        /// </summary>
        private System.Resources.ResourceManager res;

        /// <summary>
        /// Byte offsets into the server and queue log files, up to which text has already been
        /// appended to the log boxes. displayLogs advances them and the clear-log handlers reset
        /// them to 0.
        /// </summary>
        private long serverLogLast = 0;
        private long queueLogLast = 0;

        /// <summary>
        /// Replaced on every updateQueueListView call with what loadQueue returns.
        /// </summary>
        private List<SMTPMessage> queue = new List<SMTPMessage>();
        /// <summary>
        /// When the next automatic queue run is due. Set by enableQueue and by each TimerQueue
        /// tick, and read by the status bar countdown.
        /// </summary>
        private DateTime nextQueueRunAt;
        /// <summary>
        /// True while timed queue runs are on; TimerQueue ticks run the queue only when it is set.
        /// </summary>
        private bool automatedQueue = false;

        /// <summary>
        /// Highest history id already considered; updateHistory adds rows only for entries with a
        /// greater id.
        /// </summary>
        private int last_history_id = 0;

        /// <summary>
        /// Current grouping of the queue list, chosen from the Group by menu; None hides the
        /// groups.
        /// </summary>
        private QueueGroupBy queueGroup = QueueGroupBy.None;

        delegate void SetLogFileContent(string text);

        /// <summary>
        /// Passed to toggleSMTPServer and togglePOPServer to name the state to move to.
        /// </summary>
        public enum serverToggleCode { Start=1, Stop=2 };

        public FormMain()
        {
            // The controls and watchers must exist before the watchers get their paths and the
            // queue list is filled below.
            InitializeComponent();

            try
            {
                // CreateDirectory returns without error for a folder that already exists, so this
                // runs on every launch.
                System.IO.Directory.CreateDirectory(Program.Conf.c_WorkDirectory);
                System.IO.Directory.CreateDirectory(Program.Conf.c_QueueDirectory);
                System.IO.Directory.CreateDirectory(Program.Conf.c_MboxesDirectory);
            }
            catch(Exception e)
            {
                // If the directories cannot be created, the program ends here: the constructor runs
                // before the message loop, which an Application.Exit would not reach.
                Program._Error("Unable to create all required directories. Please check if your work directory is in accessible location and that the program has full permission to it. The program will now exit.");
                System.Environment.Exit(1);
            }

            // The queue list is filled once here; after that, fswQueue events keep it current.
            updateQueueListView();

            // The watchers get their folders only after those folders are known to exist.
            fswQueue.Path = Program.Conf.c_QueueDirectory;
            fswMboxes.Path = Program.Conf.c_MboxesDirectory;
            fswLogs.Path = Program.Conf.c_WorkDirectory;

            this.res = new System.Resources.ResourceManager("quickSMTP.FormMain", typeof(FormMain).Assembly);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // check updates and schedule next check at 24 hours if notification was not shown
            if (!updateCheck(false))
            {
                // 86400 seconds times 1000 gives 86,400,000 ms, one day. If an update was already
                // found at load, the timer is never enabled.
                timerUpdCheck.Interval = 86400 * 1000;
                timerUpdCheck.Enabled = true;
            }

            // auto start servers if so configured
            this.toggleSMTPServer(Program.Conf.getConfOption("AutoStartSMTP") == "Y" ? serverToggleCode.Start : serverToggleCode.Stop);
            // With auto start off, the toggles are still called with Stop, which changes nothing
            // but runs their status bar and menu refresh, so both indicators show Disabled from
            // the start.
            this.togglePOPServer(Program.Conf.getConfOption("AutoStartPOP") == "Y" ? serverToggleCode.Start : serverToggleCode.Stop);

            // define/list supported relays/blocks as of local/external IPs
            foreach (IPRanges iprange in Program.Conf.iprelays.range)
            {
                // Each configured relay range and block range is written to the log once at
                // startup.
                Program.Conf.logMsg(String.Format(Program.res.GetString("log_RelayFor"), iprange.ToText()));
            }

            foreach (IPRanges iprange in Program.Conf.ipblocks.range)
            {
                Program.Conf.logMsg(String.Format(Program.res.GetString("log_DenyFor"), iprange.ToText()));
            }

            // configure what to show in history
            chkHistoryPOP.Checked = (Program.Conf.getConfOption("HistoryShowPOP3")=="Y");
            // Setting Checked to true fires chkHistoryCheckBox_Changed, which writes the same
            // option back and rebuilds the history list; a box left unchecked raises nothing.
            chkHistoryInSMTP.Checked = (Program.Conf.getConfOption("HistoryShowInSMTP") == "Y");
            chkHistoryOutSMTP.Checked = (Program.Conf.getConfOption("HistoryShowOutSMTP") == "Y");

            // enable queue processing
            enableQueue();
        }

        /// <summary>
        /// A listener that throws within one second of its thread starting makes this return false.
        /// One still running after that second, or one that fails later, counts as started.
        /// </summary>
        public bool startSMTPServer() // returns true on successful start and false if unable to start
        {
            try
            {
                // If Program.smtpServer is not set yet, reading started throws and the empty catch
                // absorbs it; the check only logs.
                if (Program.smtpServer.started)
                {
                    Program.Conf.logMsg("Internal structure shows that Program.smtpServer.started is true!");
                }
            }
            catch
            {
                // does not exist yet, fine
            }

            // A fresh SMTPServer is built on every start and replaces the previous one in
            // Program.smtpServer. The thread below calls startListener on whatever instance that
            // field holds when the thread runs.
            Program.smtpServer = new SMTPServer(Program.Conf); // we want to instantiate for that thread, not ours

            Exception smtp_ex = null;

            // The lambda captures smtp_ex, so the out write inside SafeServerStart lands in the
            // same variable that is read below after Join.
            this.dispatcherSMTPThread = new System.Threading.Thread(() => SafeServerStart(() => Program.smtpServer.startListener(), out smtp_ex));
            this.dispatcherSMTPThread.Name = "SMTP Server";
            this.dispatcherSMTPThread.Start();

            // check for immediate abort
            dispatcherSMTPThread.Join(new TimeSpan(0, 0, 0, 1));

            // Join returns when the thread ends or one second passes, whichever comes first. A
            // normally running listener keeps blocking, so smtp_ex is still null here and start
            // counts as success.
            if (smtp_ex != null)
            {
                Program.Conf.logMsg("Failed starting SMTP: " + smtp_ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs srv and hands back any exception through e instead of letting it end the thread. e
        /// stays null while srv runs and after it returns normally.
        /// </summary>
        private static void SafeServerStart(Action srv, out Exception e)
        {
            e = null; // always declare as null so we know where null comes from
            try
            {
                srv();
            }
            catch(Exception ex)
            {
                e = ex;
            }
        }

        /// <summary>
        /// Wakes the listener with a throwaway connection to its own port, aborts its thread and
        /// always returns true, so toggleSMTPServer records the server as stopped.
        /// </summary>
        public bool stopSMTPServer()
        {
            if (Program.smtpServer.started == false)
            {
                Program.Conf.logMsg("stopSMTPServer(): Internal structure shows that Program.smtpServer.started is false!");
            }

            // stop listening
            // will connect to 127.0.0.1 if we listen to all IPs, otherwise we will connect to IP we listen

            TcpClient Socket = new TcpClient();
            int         tmpListenPort = Program.Conf.getConfOptionInt("ListenPort");
            IPEndPoint  tmpIPE;

            if (Program.Conf.c_ListenOnIP == IPAddress.Any)
            {
                tmpIPE = new IPEndPoint(IPAddress.Parse("127.0.0.1"), tmpListenPort);
            }
            else
            {
                tmpIPE = new IPEndPoint(Program.Conf.c_ListenOnIP, tmpListenPort);
            }

            try
            {
                // A refused or failed connection is only printed to the console; the thread is
                // aborted either way.
                Socket.Connect(tmpIPE);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            dispatcherSMTPThread.Abort();
            Socket.Close();

            Program.Conf.logMsg("Asking SMTP server to stop...", 0, "SMTP");

            return true;
        }

        /// <summary>
        /// Same start sequence as startSMTPServer, using the POP3 server and port.
        /// </summary>
        public bool startPOPServer() // returns true on successful start and false if unable to start
        {
            try
            {
                if (Program.pop3Server.started)
                {
                    Program.Conf.logMsg("Internal structure shows that Program.pop3Server.started is true!");
                }
            }
            catch
            {
                // does not exist yet, fine
            }

            Program.pop3Server = new POP3Server(Program.Conf); // we want to instantiate for that thread, not ours

            Exception pop3_ex = null;

            // pop3_ex is captured by the lambda the same way smtp_ex is, so the one-second check
            // below sees any early exception.
            this.dispatcherPOP3Thread = new System.Threading.Thread(() => SafeServerStart(() => Program.pop3Server.startListener(), out pop3_ex));
            this.dispatcherPOP3Thread.Name = "POP3 Server";
            this.dispatcherPOP3Thread.Start();

            // check for abort
            dispatcherPOP3Thread.Join(new TimeSpan(0, 0, 0, 1));

            if (pop3_ex != null)
            {
                Program.Conf.logMsg("Failed starting POP3: " + pop3_ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of stopSMTPServer that uses ListenPortPOP. It also always returns true.
        /// </summary>
        public bool stopPOPServer()
        {
            if (Program.pop3Server.started == false)
            {
                Program.Conf.logMsg("stopPOPServer(): Internal structure shows that Program.pop3Server.started is false!");
            }

            // stop listening
            // will connect to 127.0.0.1 if we listen to all IPs, otherwise we will connect to IP we listen

            TcpClient Socket = new TcpClient();
            int tmpListenPort = Program.Conf.getConfOptionInt("ListenPortPOP");
            IPEndPoint tmpIPE;

            if (Program.Conf.c_ListenOnIP == IPAddress.Any)
            {
                tmpIPE = new IPEndPoint(IPAddress.Parse("127.0.0.1"), tmpListenPort);
            }
            else
            {
                tmpIPE = new IPEndPoint(Program.Conf.c_ListenOnIP, tmpListenPort);
            }

            try
            {
                Socket.Connect(tmpIPE);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            dispatcherPOP3Thread.Abort();
            Socket.Close();

            Program.Conf.logMsg("Asking POP3 server to stop...", 0, "POP3");

            return true;
        }

        /// <summary>
        /// Starts or stops SMTP only when SMTPStarted differs from the requested state. It then
        /// repaints the status bar button and the SMTP menu items from SMTPStarted, so a failed
        /// start shows the Disabled look.
        /// </summary>
        public void toggleSMTPServer(serverToggleCode toggleTo)
        {
            try
            {
                if (this.SMTPStarted != Program.smtpServer.started)
                {
                    Program.Conf.logMsg(String.Format("Possible internal error SMTPStarted is {0} while smtpServer.started is {1}!", this.SMTPStarted.ToString(), Program.smtpServer.started.ToString()), 0, "SMTP");
                }
            }
            catch
            {
                // not created yet
            }

            switch (toggleTo)
            {
                case serverToggleCode.Start:
                    // A failed start returns false and SMTPStarted stays false. Stop stores the
                    // negation of stopSMTPServer's result, which is always true.
                    if (!this.SMTPStarted) this.SMTPStarted = startSMTPServer();
                    break;
                case serverToggleCode.Stop:
                    if (this.SMTPStarted) this.SMTPStarted = !stopSMTPServer();
                    break;
            }

            string tmpIPAddr = String.Format(" {0} ", Program.Conf.c_ListenOnIP != IPAddress.Any ? Program.Conf.c_ListenOnIP + ":"  + Program.Conf.getConfOption("ListenPort") : "");

            if (this.SMTPStarted)
            {
                sbsServerSMTP.Image = quickSMTP.Properties.Resources.server_on.ToBitmap();
                sbsServerSMTP.Text = "SMTP: " + Program.res.GetString("txt_Enabled") + tmpIPAddr;
                mmenuSMTPEnable.Enabled = false;
                mmenuSMTPDisable.Enabled = true;
                mmenuStopSMTP.Enabled = true;
                sbsStartSMTP.Enabled = false;
                sbsStopSMTP.Enabled = true;
            }
            else
            {
                sbsServerSMTP.Image = quickSMTP.Properties.Resources.server_off.ToBitmap();
                sbsServerSMTP.Text = "SMTP: " + Program.res.GetString("txt_Disabled");
                mmenuSMTPEnable.Enabled = true;
                mmenuSMTPDisable.Enabled = false;
                sbsStartSMTP.Enabled = true;
                sbsStopSMTP.Enabled = false;
            }
        }

        /// <summary>
        /// Same steps as toggleSMTPServer, for POP3, using POPStarted and ListenPortPOP.
        /// </summary>
        public void togglePOPServer(serverToggleCode toggleTo)
        {
            try
            {
                if (this.POPStarted != Program.pop3Server.started)
                {
                    Program.Conf.logMsg(String.Format("Possible internal error POPStarted is {0} while pop3Server.started is {1}!", this.POPStarted.ToString(), Program.pop3Server.started.ToString()), 0, "POP3");
                }
            }
            catch
            {
                // not created yet
            }

            switch (toggleTo)
            {
                case serverToggleCode.Start:
                    if (!this.POPStarted) this.POPStarted = startPOPServer();
                    break;
                case serverToggleCode.Stop:
                    if (this.POPStarted) this.POPStarted = !stopPOPServer();
                    break;
            }

            string tmpIPAddr = String.Format(" {0} ", Program.Conf.c_ListenOnIP != IPAddress.Any ? Program.Conf.c_ListenOnIP + ":" + Program.Conf.getConfOption("ListenPortPOP") : "");

            if (this.POPStarted)
            {
                sbsServerPOP.Image = quickSMTP.Properties.Resources.server_on.ToBitmap();
                sbsServerPOP.Text = "POP3: " + Program.res.GetString("txt_Enabled") + tmpIPAddr;
                mmenuPOPEnable.Enabled = false;
                mmenuPOPDisable.Enabled = true;
                sbsStartPOP.Enabled = false;
                sbsStopPOP.Enabled = true;
            }
            else
            {
                sbsServerPOP.Image = quickSMTP.Properties.Resources.server_off.ToBitmap();
                sbsServerPOP.Text = "POP3: " + Program.res.GetString("txt_Disabled");
                mmenuPOPEnable.Enabled = true;
                mmenuPOPDisable.Enabled = false;
                sbsStartPOP.Enabled = true;
                sbsStopPOP.Enabled = false;
            }
        }

        /// <summary>
        /// Stops both listeners without asking and exits. ShuttingDown is set first so that
        /// FormClosing lets the exit through.
        /// </summary>
        public void ForceShutDown()
        {
            this.ShuttingDown = true;

            togglePOPServer(serverToggleCode.Stop);
            toggleSMTPServer(serverToggleCode.Stop);

            Application.Exit();
        }

        /// <summary>
        /// Asks for confirmation only while a listener runs. Cancel clears ShuttingDown, so later
        /// close attempts minimize again.
        /// </summary>
        private void ShutDown() // nice shut down
        {
            this.ShuttingDown = true;

            Program._Debug(String.Format("[FromMain->ShutDown] SMTPStarted is {0} and POPStarted is {1}", this.SMTPStarted.ToString(), this.POPStarted.ToString()));

            if (this.SMTPStarted || this.POPStarted)
            {
                if (Program._WarningPrompt(Program.res.GetString("msg_ShutDown")) == DialogResult.Cancel)
                {
                    this.ShuttingDown = false;
                    return;
                }
            }

            // POP3 is stopped before SMTP; Stop on a listener that is not running changes nothing.
            togglePOPServer(serverToggleCode.Stop);
            toggleSMTPServer(serverToggleCode.Stop);

            Program._Debug(String.Format("[MainFrom->ShutDown] After toggle SMTPStarted is {0} and POPStarted is {1}", this.SMTPStarted.ToString(), this.POPStarted.ToString()));

            Application.Exit();
        }

        /// <summary>
        /// Starts a new thread on the shared Program.smtpRemote instance on every call, whether it
        /// comes from the timer or the toolbar.
        /// </summary>
        private void processQueue()
        {
            Thread        dispatcher = new Thread(new ThreadStart(Program.smtpRemote.processQueue));
            dispatcher.Name = "SMTP Queue Processor";
            dispatcher.Start();
        }

        /// <summary>
        /// Reads QueueProcessigTime in minutes. For example, 15 sets the timer to 15*60*1000 =
        /// 900,000 ms and the next run to now plus 15 minutes. Zero or less logs a notice and
        /// leaves queue runs manual. Returns whether timed runs are on.
        /// </summary>
        private bool enableQueue()
        {
            int  tmpQueueInt = Program.Conf.getConfOptionInt("QueueProcessigTime");

            if (tmpQueueInt > 0)
            {
                TimerQueue.Interval = tmpQueueInt*60*1000; // in minutes
                TimerQueue.Enabled = true;
                nextQueueRunAt = DateTime.Now.AddMinutes(tmpQueueInt);
                automatedQueue = true;
                sbsQueueStart.Enabled = false;
                sbsQueueStop.Enabled = true;
                return true;
            }

            Program.Conf.logMsg(Program.res.GetString("log_QueueIntervalZero"));
            sbsQueueStart.Enabled = true;
            sbsQueueStop.Enabled = false;
            automatedQueue = false;
            return false;
        }

        /// <summary>
        /// Turns timed runs off and swaps which of the two status bar queue items can be clicked.
        /// </summary>
        private void disableQueue()
        {
            automatedQueue = false;
            sbsQueueStart.Enabled = true;
            sbsQueueStop.Enabled = false;
            TimerQueue.Enabled = false;
        }

        /// <summary>
        /// The next-run time is reset even when automatedQueue is false. It is worked out from the
        /// option read again, not from the timer's Interval.
        /// </summary>
        private void TimerQueue_Tick(object sender, EventArgs e)
        {
            if (this.automatedQueue)
            {
                this.processQueue();
            }

            nextQueueRunAt = DateTime.Now.AddMinutes(Program.Conf.getConfOptionInt("QueueProcessigTime"));
        }

        private void sbsQueueStart_Click(object sender, EventArgs e)
        {
            if (!this.automatedQueue)
                enableQueue();
        }

        private void sbsQueueStop_Click(object sender, EventArgs e)
        {
            if (this.automatedQueue)
                disableQueue();
        }

        /// <summary>
        /// Closing the window only minimizes it and shows a warning balloon, whatever
        /// ShowBaloonOnMinimize says; ShuttingDown lets a real exit through.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // instead of closing, just minimize

            if (!this.ShuttingDown)
            {
                this.WindowState = FormWindowState.Minimized;
                notifyIcon.ShowBalloonTip(1000, Program.res.GetString("tip_title_Minimized"), Program.res.GetString("tip_text_Minimized"), ToolTipIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Undoes what FormMain_Resize does on minimize: the window returns to normal state, shows
        /// in the taskbar again, and the tray icon is hidden.
        /// </summary>
        private void notifyIcon_DoubleClick(Object sender, EventArgs e)
        {
            // Restore the form and display it.
            Program.formMain.WindowState = System.Windows.Forms.FormWindowState.Normal;
            Program.formMain.ShowInTaskbar = true;
            this.notifyIcon.Visible = false;
        }


        /// <summary>
        /// Clicking any balloon sets ShowBaloonOnMinimize to N, so later minimizes show no balloon.
        /// The close warning in FormMain_FormClosing still appears.
        /// </summary>
        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            Program.Conf.setConfOption("ShowBaloonOnMinimize", "N");
        }

        /// <summary>
        /// On minimize, hides the window from the taskbar and shows the tray icon. Its tooltip
        /// reads, for example, "quickSMTP - SMTP: Enabled, POP3: Disabled" with the localized
        /// words.
        /// </summary>
        private void FormMain_Resize(Object sender, EventArgs e)
        {
            if (Program.formMain.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                string txt_Enabled = Program.res.GetString("txt_Enabled");
                string txt_Disabled = Program.res.GetString("txt_Disabled");
                string tmpNotifyText = String.Format("quickSMTP - SMTP: {0}, POP3: {1}", (SMTPStarted ? txt_Enabled : txt_Disabled), (POPStarted ? txt_Enabled : txt_Disabled));

                notifyIcon.Visible = true;
                notifyIcon.Text = tmpNotifyText;

                Program.formMain.ShowInTaskbar = false;

                if (Program.Conf.getConfOption("ShowBaloonOnMinimize") == "Y")
                {
                    notifyIcon.ShowBalloonTip(500, Program.res.GetString("bkg_notify_Title"), Program.res.GetString("bkg_notify_Text"), ToolTipIcon.Info);
                }
            }
        }

        /// <summary>
        /// Returns true only when the check reports a newer version, and then shows the red update
        /// label. With notifyWindow set, a failure or no update is reported in a dialog; otherwise
        /// a failure goes to the debug log and no update is silent.
        /// </summary>
        private bool updateCheck(bool notifyWindow)
        {
            UpdateCheckResp  updateResp;

            try 
            {
                updateResp = Program.updateCheck();
            } 
            catch (Exception)
            {
                if (notifyWindow)
                {
                    Program._Alert(Program.res.GetString("txt_UpdateChkFail"));
                }
                else
                {
                    Program._Debug("Failed attempt to check for updates");
                }

                return false;
            }

            if (!(updateResp.isNewerVersion))
            {
                if (notifyWindow)
                {
                    Program._Alert(Program.res.GetString("txt_NoUpdate"));
                }

                return false;
            }

            this.sbsUpdateAvailable.Visible = true;

            return true;
        }


        /// <summary>
        /// Queries again instead of reusing updateCheck's result, and opens the upgrade window only
        /// if the user answers OK to the prompt.
        /// </summary>
        private void updateStart()
        {
            UpdateCheckResp  updateResp;

            try
            {
                updateResp = Program.updateCheck();
            }
            catch (Exception ex)
            {
                Program._Alert(Program.res.GetString("txt_UpdateChkFail"));
                Program._Debug("Failed attempt to check for updates - cannot start updateStart()");
                return;
            }

            // should never happen, but we could call directly
            if (!updateResp.isNewerVersion)
            {
                Program._Debug(String.Format("Version on servers is not newer than our - our {0} on server {1}", "0.0.2", updateResp.version));
            }
            else
            {
                // The prompt text gets the version reported by the server in its placeholder.
                if (Program._WarningPrompt(String.Format(Program.res.GetString("txt_UpdateAvailable"), updateResp.version)) == DialogResult.OK)
                {
                    FormUpgrade frmUpgrade = new FormUpgrade(updateResp);
                    frmUpgrade.Show();
                }
            }
        }

        /// <summary>
        /// Reloads the whole log file into its box when the changed file's name matches the server
        /// or queue log name, compared case-insensitively through ToUpper.
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // our events get triggered twice, it's not our fault! http://support.microsoft.com/kb/200246

            if (Path.GetFileName(e.FullPath).ToUpper() == Program.Conf.tmpServerLog.ToUpper()) // it's servers log
            {
                loadLogIntoRTB(ref txtServerLog, e.FullPath);
            }
            else if (Path.GetFileName(e.FullPath).ToUpper() == Program.Conf.tmpQueueLog.ToUpper())
            {
                loadLogIntoRTB(ref txtQueueLog, e.FullPath);
            }
        }

        /// <summary>
        /// Copies connection counters and transfer totals from Program.genericServer into the
        /// Statistics labels; byte totals are formatted by Misc.formatSize.
        /// </summary>
        private void updateStats()
        {
            // update numeric server stats
            labPOP3Clients.Text = Program.genericServer.inPOP3Connections.ToString();
            labPOP3inXfer.Text = Misc.formatSize(Program.genericServer.inPOP3Xfer);
            labPOP3outXfer.Text = Misc.formatSize(Program.genericServer.outPOP3Xfer);

            labSMTPClients.Text = Program.genericServer.inSMTPConnections.ToString();
            labSMTPinXfer.Text = Misc.formatSize(Program.genericServer.inSMTPXfer);
            labSMTPoutXfer.Text = Misc.formatSize(Program.genericServer.outSMTPXfer);
            labSMTPClientsOut.Text = Program.genericServer.outSMTPConnections.ToString();
        }

        /// <summary>
        /// Adds a row for each history entry newer than last_history_id whose type is turned on by
        /// its HistoryShow option. last_history_id then jumps to nextHistoryID, so entries skipped
        /// by a filter are not looked at again until a checkbox rebuild resets it to 0.
        /// </summary>
        private void updateHistory()
        {
            bool tmpAddPOP3 = (Program.Conf.getConfOption("HistoryShowPOP3") == "Y");
            bool tmpAddSMTPin = (Program.Conf.getConfOption("HistoryShowInSMTP") == "Y");
            bool tmpAddSMTPout = (Program.Conf.getConfOption("HistoryShowOutSMTP") == "Y");

            // Read once, before the loop. If it has not grown since the last tick, nothing is
            // scanned; for example, last_history_id 7 with nextHistoryID 7 skips the loop.
            int tmpNextID = Program.genericServer.nextHistoryID;

            if (tmpNextID > last_history_id)
            {
                ListViewItem newItem;

                foreach(GenericServer.ConnectionHistory aHistoryItem in Program.genericServer.history)
                {
                    if (aHistoryItem.id > last_history_id)
                    {
                        // ignore what we do not have checked for logging

                        if (aHistoryItem.type == "POP3" && !tmpAddPOP3) continue;
                        // Entries with a type other than these three are always added.
                        if (aHistoryItem.type == "SMTP" && !tmpAddSMTPin) continue;
                        if (aHistoryItem.type == "SMTP-Out" && !tmpAddSMTPout) continue;

                        // add the newcomer
                        newItem = lvHistory.Items.Insert(0, aHistoryItem.type);
                        newItem.Tag = aHistoryItem.thread_id; // used to extract session from log
                        newItem.SubItems.Add(aHistoryItem.remoteServer);
                        // Column order matches lvHistory's headers: type, remote server, start,
                        // end, in, out, status.
                        // extractSessionDetailsFromLogToolStripMenuItem_Click reads the start time
                        // back from SubItems[2].
                        newItem.SubItems.Add(aHistoryItem.startedAt.ToString("dd-MM HH:mm:ss"));
                        newItem.SubItems.Add(aHistoryItem.endedAt.ToString("dd-MM HH:mm:ss"));
                        newItem.SubItems.Add(Misc.formatSize(aHistoryItem.xferIn));
                        newItem.SubItems.Add(Misc.formatSize(aHistoryItem.xferOut));
                        newItem.SubItems.Add(aHistoryItem.termStatus);
                    }
                }

                last_history_id = tmpNextID;
            }
        }

        /// <summary>
        /// Shared by the three history checkboxes. The sender's Name picks the option, which is
        /// stored as Y or N; the list is then rebuilt from the whole history by clearing it and
        /// resetting last_history_id.
        /// </summary>
        private void chkHistoryCheckBox_Changed(object sender, EventArgs e)
        {
            CheckBox aBox = (CheckBox)sender;
            string configVar = "";

            switch (aBox.Name)
            {
                case "chkHistoryPOP":       configVar = "HistoryShowPOP3"; break;
                case "chkHistoryInSMTP":    configVar = "HistoryShowInSMTP"; break;
                case "chkHistoryOutSMTP":   configVar = "HistoryShowOutSMTP"; break;
            }

            Program.Conf.setConfOption(configVar, (aBox.Checked ? "Y" : "N"));

            // rebuild view

            lvHistory.Items.Clear();
            last_history_id = 0;
            updateHistory();
        }

        /// <summary>
        /// Fills the status bar countdown to nextQueueRunAt. For example, 14 minutes 30 seconds
        /// left shows as 00:14:30 inside the txt_QueueNextRun text.
        /// </summary>
        private void updateNextQueueRun()
        {
            string tmpText = Program.res.GetString("txt_QueueRunDisabled");

            if (automatedQueue)
            {
                // Subtracting now from the due time gives the time left.
                TimeSpan tmpElapsed = nextQueueRunAt - DateTime.Now;
                tmpText = String.Format(Program.res.GetString("txt_QueueNextRun"), tmpElapsed.ToString("hh\\:mm\\:ss"));
            }

            sbsQueueRun.Text = tmpText;
        }

        /// <summary>
        /// Reloads the queue from disk and rebuilds the list with one row per recipient, so a
        /// message to three recipients gives three rows with the same queue id. The columns are id,
        /// arrival, remote address, sender, recipient, status, last attempt and size. bulkFrzUnFrz
        /// reads SubItems[4] and menuQueueBlockIP reads SubItems[2] by these positions.
        /// </summary>
        private void updateQueueListView()
        {
            this.queue = Program.smtpRemote.loadQueue();
            this.lvQueue.BeginUpdate();
            // With QueueGroupBy.None every row still gets a group keyed by the empty string, but
            // groups are not shown.
            this.lvQueue.ShowGroups = (queueGroup != QueueGroupBy.None);

            lvQueue.Items.Clear();

            foreach(SMTPMessage aMessage in this.queue)
            {
                foreach(MessageDelivery aDelivery in aMessage.msgRcpt)
                {
                    // The row text is the queue id, which the details, open, freeze, force and
                    // remove actions use to find the message.
                    ListViewItem newItem = lvQueue.Items.Add(aMessage.queueId);

                    // default ones
                    newItem.SubItems.Add(aMessage.arrivedAt.ToShortDateString() + " " + aMessage.arrivedAt.ToShortTimeString());
                    newItem.SubItems.Add(aMessage.remoteServerRealAddr);
                    newItem.SubItems.Add(aMessage.msgFrom);
                    // The row colour comes from the recipient's delivery, not from the message.
                    newItem.ForeColor = aDelivery.Color;

                    // these matter
                    newItem.SubItems.Add(aDelivery.rcpt);
                    newItem.SubItems.Add(aDelivery.DeliveryStatus);
                    newItem.SubItems.Add(aDelivery.LastAttempt);
                    newItem.SubItems.Add(Misc.formatSize(aMessage.size));

                    // get the group
                    string tmpGroup = "";

                    switch (queueGroup)
                    {
                        case QueueGroupBy.Date:         tmpGroup = aMessage.arrivedAt.ToLongDateString(); break;
                        case QueueGroupBy.Receipient:   tmpGroup = aDelivery.rcpt; break;
                        case QueueGroupBy.Sender:       tmpGroup = aMessage.msgFrom; break;
                        case QueueGroupBy.Status:       tmpGroup = aDelivery.DeliveryStatus; break;
                        case QueueGroupBy.Id:           tmpGroup = aMessage.queueId; break;
                    }

                    // Groups are created on first use, with the grouping value as both key and
                    // header.
                    if (lvQueue.Groups[tmpGroup] == null)
                    {
                        lvQueue.Groups.Add(tmpGroup, tmpGroup);
                    }

                    newItem.Group = lvQueue.Groups[tmpGroup];
                }
            }

            this.lvQueue.EndUpdate();
        }

        /// <summary>
        /// Replaces the box text with the whole file and scrolls to the end. Any failure is
        /// swallowed, and the box keeps whatever it held at that point.
        /// </summary>
        private void loadLogIntoRTB(ref TextBox aBox, String aFile)
        {
            try
            {
                StreamReader file = new StreamReader(aFile);
                aBox.Clear();
                aBox.Text = file.ReadToEnd();
                file.Close();

                // scroll to bottom
                aBox.SelectionStart = aBox.Text.Length - 1;
                aBox.ScrollToCaret();
            }
            catch (Exception e)
            {
                // not really mission critical
            }
        }

        private void manageDomains()
        {
            FormDomains frm = new FormDomains();
            frm.ShowDialog();
        }

        /// <summary>
        /// Blocked and relayed lists share FormBlocks; the argument, 1 here and 0 in
        /// manageRelayedIPs, selects which list it edits.
        /// </summary>
        private void manageBlockedIPs()
        {
            FormBlocks frm = new FormBlocks(1);
            frm.ShowDialog();
        }

        private void manageRelayedIPs()
        {
            FormBlocks frm = new FormBlocks(0);
            frm.ShowDialog();
        }

        private void managePreferences()
        {
            FormPref frm = new FormPref();
            frm.ShowDialog();
        }

        /// <summary>
        /// Unlike the other manage helpers, this opens its window modeless with Show.
        /// </summary>
        private void manageNewAccount()
        {
            FormNewAccount tmpWin = new FormNewAccount();
            tmpWin.Show();
        }

        /// <summary>
        /// Created, changed and deleted queue files all trigger a full reload from disk. The bulk
        /// actions switch these events off while they rewrite files.
        /// </summary>
        private void fswQueue_Changed(object sender, FileSystemEventArgs e)
        {
            updateQueueListView();
        }

        private void fswQueue_Deleted(object sender, FileSystemEventArgs e)
        {
            updateQueueListView();
        }

        private void fswQueue_Created(object sender, FileSystemEventArgs e)
        {
            updateQueueListView();
        }

        /// <summary>
        /// Mailbox data is reloaded into Program.Conf before the list is redrawn from it.
        /// </summary>
        private void fswMboxes_Changed(object sender, FileSystemEventArgs e)
        {
            // no need to check filename or event since there is only one event to check and one file to be watched
            Program.Conf.mailboxes.updateMailboxes();
            updateMboxListView();
        }

        private void fswMboxes_Deleted(object sender, FileSystemEventArgs e)
        {
            Program.Conf.mailboxes.updateMailboxes();
            updateMboxListView();
        }

        /// <summary>
        /// File &gt; Exit goes through ShutDown, which asks for confirmation.
        /// </summary>
        private void mmenuExit_Click(object sender, EventArgs e)
        {
            ShutDown();
        }

        /// <summary>
        /// Also wired to the status bar's sbsClearServerLog item.
        /// </summary>
        private void sbsCleanServerLog_Click(object sender, EventArgs e)
        {
            // c_WorkDirectory ends with a path separator. The tab's read offset starts over with
            // the emptied file, or the lines logged next would be skipped.
            File.WriteAllText(Program.Conf.c_WorkDirectory + Program.Conf.tmpServerLog, "");
            this.txtServerLog.Text = "";
            this.serverLogLast = 0;
        }

        /// <summary>
        /// Queue log counterpart of sbsCleanServerLog_Click, also used by sbsClearQueueLog.
        /// </summary>
        private void sbsCleanQueueLog_Click(object sender, EventArgs e)
        {
            File.WriteAllText(Program.Conf.c_WorkDirectory + Program.Conf.tmpQueueLog, "");
            this.txtQueueLog.Text = "";
            this.queueLogLast = 0;
        }

        private void openQueueItem(String msg_id)
        {
            FormMsgDetails tmpWin = new FormMsgDetails(msg_id);
            tmpWin.ShowDialog();
        }

        /// <summary>
        /// After confirmation, freezes or unfreezes the recipient of each selected row: each row
        /// loads its message by queue id, changes that one recipient and saves the header. fswQueue
        /// events stay off meanwhile, so the saves do not each trigger a reload; the callers
        /// rebuild the list once afterwards.
        /// </summary>
        private void bulkFrzUnFrz(bool doFreeze)  
        {
            if (this.lvQueue.SelectedItems.Count < 1) return;

            string tmpQuestion;
            if (doFreeze) tmpQuestion = Program.res.GetString("txt_BulkFreeze"); else tmpQuestion = Program.res.GetString("txt_BulkUnFreeze");

            if (Program._WarningPrompt(tmpQuestion) == DialogResult.Cancel) return;
            fswQueue.EnableRaisingEvents = false;

            progressBarQueue.Visible = true;
            progressBarQueue.Value = 0;
            // The bar counts rows, not messages.
            progressBarQueue.Maximum = this.lvQueue.SelectedItems.Count;

            string tmpRcpt;
            SMTPMessage tmpSMTPMsg;

            foreach (ListViewItem lvI in this.lvQueue.SelectedItems)
            {
                // SubItems[4] is the recipient column filled in updateQueueListView.
                tmpRcpt = lvI.SubItems[4].Text;

                // A fresh SMTPMessage is made per row, so a message selected through two rows is
                // loaded, changed and saved twice, once per recipient.
                tmpSMTPMsg = new SMTPMessage(lvI.Text);

                if (doFreeze) tmpSMTPMsg.freeze(tmpRcpt); else tmpSMTPMsg.unfreeze(tmpRcpt);
                tmpSMTPMsg.saveMessageHeader();
                
                progressBarQueue.Increment(1);
            }

            progressBarQueue.Visible = false;
            fswQueue.EnableRaisingEvents = true;
        }

        private void lvQueue_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        private void lvQueue_DoubleClick(object sender, EventArgs e)
        {
            // Double-click and Details open a message only when exactly one row is selected.
            if (this.lvQueue.SelectedItems.Count == 1)
            {
                openQueueItem(this.lvQueue.SelectedItems[0].Text);
            }
        }

        private void menuQueueDetails_Click(object sender, EventArgs e)
        {
            if (this.lvQueue.SelectedItems.Count == 1)
            {
                openQueueItem(this.lvQueue.SelectedItems[0].Text);
            }
        }

        /// <summary>
        /// With no row selected, every item is off. With one row, every item is on. With several
        /// rows, only remove, force delivery and the freeze submenu stay on.
        /// </summary>
        private void menuQueue_Opened(object sender, EventArgs e)
        {
            int tmpCount = this.lvQueue.SelectedItems.Count;
            bool tmpOneRow = (tmpCount == 1);
            bool tmpMRows = (tmpCount > 1);

            this.menuQueueOpen.Enabled = false;
            this.menuQueueDetails.Enabled = false;
            this.menuQueueBlockIP.Enabled = false;
            this.menuQueueRemove.Enabled = false;
            this.menuQueueForce.Enabled = false;
            this.menuQueueGFrz.Enabled = false;

            if (tmpOneRow || tmpMRows)
            {
                this.menuQueueOpen.Enabled = true;
                this.menuQueueDetails.Enabled = true;
                this.menuQueueBlockIP.Enabled = true;
                this.menuQueueRemove.Enabled = true;
                this.menuQueueForce.Enabled = true;
                this.menuQueueGFrz.Enabled = true;
            }

            if (tmpMRows)
            {   
                this.menuQueueOpen.Enabled = false;
                this.menuQueueDetails.Enabled = false;
                this.menuQueueBlockIP.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the .eml file of each selected row with the desktop's default handler; a message
        /// with several recipient rows selected opens once per row.
        /// </summary>
        private void menuQueueOpen_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem aRow in this.lvQueue.SelectedItems)
            {
                // c_QueueDirectory ends with a separator when QueueDirectory does (default "queue/").
                String tmpFile = Program.Conf.c_QueueDirectory + aRow.Text + ".eml";
                Desktop.open(tmpFile);
            }

        }

        /// <summary>
        /// Works on a single row and blocks the remote address in SubItems[2]. The confirmation
        /// alert appears only when blockSender returns true.
        /// </summary>
        private void menuQueueBlockIP_Click(object sender, EventArgs e)
        {
            if (this.lvQueue.SelectedItems.Count != 1) return;
            string tmpAddr = this.lvQueue.SelectedItems[0].SubItems[2].Text;
            if (FormMsgDetails.blockSender(tmpAddr))
                Program._Alert(String.Format(Program.res.GetString("txt_Blocked"), tmpAddr));
        }

        /// <summary>
        /// After confirmation, deletes the message behind each selected row. Rows whose header
        /// fails to load count as missing headers; the rest count as deleted or failed by
        /// deleteMessage's result. The three counts go to the closing alert in that order.
        /// </summary>
        private void menuQueueRemove_Click(object sender, EventArgs e)
        {
            int tmpCount = this.lvQueue.SelectedItems.Count;

            if (tmpCount < 1) return;
            if (Program._WarningPrompt(String.Format(Program.res.GetString("txt_BulkErase"), tmpCount)) == DialogResult.Cancel) return;

            // Watcher events are off during deletion, and the list is rebuilt once afterwards.
            fswQueue.EnableRaisingEvents = false;

            progressBarQueue.Visible = true;
            progressBarQueue.Value = 0;
            progressBarQueue.Maximum = tmpCount;

            int tmpTotal = 0;
            int tmpTotalError = 0;
            int tmpMissingHeaders = 0;

            SMTPMessage tmpSMTPMsg;

            foreach (ListViewItem lvI in this.lvQueue.SelectedItems)
            {
                tmpSMTPMsg = new SMTPMessage(lvI.Text);
                // Progress counts every row, whether or not it is deleted.
                progressBarQueue.Increment(1);

                if (!(tmpSMTPMsg.msgHdrLoaded))
                {
                    tmpMissingHeaders++;
                    continue;
                }

                if (tmpSMTPMsg.deleteMessage()) // will alse delete body
                {
                    tmpTotal++;
                }
                else tmpTotalError++;
            }

            progressBarQueue.Visible = false;
            fswQueue.EnableRaisingEvents = true;

            updateQueueListView();

            Program._Alert(String.Format(Program.res.GetString("txt_BulkEraseDone"), tmpTotal, tmpTotalError, tmpMissingHeaders));
        }

        private void menuQueueFrz_Click(object sender, EventArgs e)
        {
            this.bulkFrzUnFrz(true);
            updateQueueListView();
        }

        private void menuQueueUnFrz_Click(object sender, EventArgs e)
        {
            this.bulkFrzUnFrz(false);
            updateQueueListView();
        }

        /// <summary>
        /// Sends the selected messages on a separate SMTPRemote whose QueueIDs holds their ids,
        /// apart from the shared Program.smtpRemote used by timed runs. Ids repeated through
        /// multi-recipient rows are passed as they are.
        /// </summary>
        private void menuQueueForce_Click(object sender, EventArgs e)
        {
            List<string> MsgIDs = new List<string>();
            foreach (ListViewItem lvI in this.lvQueue.SelectedItems)
            {       
                MsgIDs.Add(lvI.Text);
            }

            SMTPRemote    worker = new SMTPRemote(Program.Conf);
            worker.QueueIDs = MsgIDs.ToArray(); // override rule of ignoring errored, frozen or silly recorded retries

            Thread dispatcher = new Thread(new ThreadStart(worker.processQueue));
            dispatcher.Name = "Forced SMTP Delivery";
            dispatcher.Start();
        }

        

        /// <summary>
        /// Entering the tab control refreshes the mailbox list; this also covers the Focus call in
        /// mmenuBoxes_Click.
        /// </summary>
        private void tabControl_Enter(object sender, EventArgs e)
        {
            updateMboxListView();
        }

        private void mmenuStartSMTP_Click(object sender, EventArgs e)
        {
            toggleSMTPServer(serverToggleCode.Start);
        }

        private void mmenuStopSMTP_Click(object sender, EventArgs e)
        {
            toggleSMTPServer(serverToggleCode.Stop);
        }

        private void mmenuOpenSite_Click(object sender, EventArgs e)
        {
            Desktop.open("http://www.mailserver.example");
        }

        private void mmenuContacts_Click(object sender, EventArgs e)
        {
            Desktop.open("https://www.mailserver.example/contacts/");
        }

        /// <summary>
        /// Rebuilds the Local Accounts list grouped by domain. Groups are made for each configured
        /// domain and removed for any domain no longer configured. Local mailboxes then become
        /// named rows, while catch-all, catch-none and other types become grey rows with an empty
        /// first column, added after the loop. A group left with no rows gets a red placeholder,
        /// which also has an empty first column.
        /// </summary>
        private void updateMboxListView()
        {
            // sets hdr groups

            List<string>  domain_groups = Program.Conf.domains.domains;
            foreach(string aGroup in domain_groups)
            {
                if (lvMbox.Groups[aGroup] == null)
                {
                    // The group key is the bare domain and the header is the localized prefix plus
                    // the domain; later lookups use the key.
                    lvMbox.Groups.Add(aGroup, Program.res.GetString("mbox_Domain") + aGroup);
                }
            }

            List<ListViewItem> accounts = new List<ListViewItem>();
            this.lvMbox.Items.Clear();
            // a removed domain's group goes too
            for (int g = lvMbox.Groups.Count - 1; g >= 0; g--)
            {
                // Walking backward keeps RemoveAt from shifting groups that have not been checked
                // yet.
                if (!domain_groups.Contains(lvMbox.Groups[g].Name))
                    lvMbox.Groups.RemoveAt(g);
            }

            ListViewItem   account;
            string         tmpMboxType;
            int            i;

            foreach(MailboxStruct aRcpt in Program.Conf.mailboxes.mailboxes)
            {
                if (!Program.Conf.domains.isLocal(aRcpt.domain))
                {
                    // ignore relay boxes (public address or public address:port)
                    continue;
                }

                // A local domain that is not in the configured list gets its group here, after the
                // pruning pass, so it is kept.
                if (lvMbox.Groups[aRcpt.domain] == null)
                {
                    lvMbox.Groups.Add(aRcpt.domain, Program.res.GetString("mbox_Domain") + aRcpt.domain);
                }

                // show the accounts, having a row per mailbox
                if (aRcpt.type == "local")
                {
                    // Local mailbox rows go in at once, with address, type, path, message count
                    // and formatted size.
                    account = this.lvMbox.Items.Add(aRcpt.email);
                    account.SubItems.Add(aRcpt.type);
                    account.SubItems.Add(aRcpt.destPath);
                    account.SubItems.Add(aRcpt.msgsCount.ToString());
                    account.SubItems.Add(Misc.formatSize(aRcpt.sizeCount));

                    account.Group = lvMbox.Groups[aRcpt.domain];
                }
                else
                {
                    tmpMboxType = "";
                    // An empty first column marks a row that is not an editable account:
                    // menuAccounts_Opening leaves Edit off for it, and editMailbox sends it to the
                    // catch form instead.
                    account = new ListViewItem("");

                    account.ForeColor = Color.Gray;

                    switch (aRcpt.type)
                    {
                        case "catch-all":   tmpMboxType = Program.res.GetString("mbox_type_CatchAll"); break;
                        case "catch-none":  tmpMboxType = Program.res.GetString("mbox_type_CatchNone"); break;
                        default:            tmpMboxType = Program.res.GetString("mbox_type_Unknown"); break;
                    }

                    account.SubItems.Add(tmpMboxType);
                    account.SubItems.Add(aRcpt.email);

                    account.Group = lvMbox.Groups[aRcpt.domain];

                    accounts.Add(account);
                }
            }

            lvMbox.Items.AddRange(accounts.ToArray());

            // Runs after all rows exist, so only a domain with no local or catch row of its own
            // gets the red placeholder.
            for (i = 0; i < lvMbox.Groups.Count; i++)
            {
                if (lvMbox.Groups[i].Items.Count < 1)
                {
                    account = new ListViewItem("");
                    account.ForeColor = Color.Red;
                    account.SubItems.Add("No mailboxes defined");
                    account.ToolTipText = "Mails for this domain will be denied unless you define a mailbox or catch-none functionality.";

                    account.Group = lvMbox.Groups[i];
                    lvMbox.Items.Add(account);
                }
            }

        }

        /// <summary>
        /// Every item starts disabled. With exactly one row selected, the catch and new-account
        /// items are enabled and labelled with the row's group name; Edit is enabled only for a
        /// named account row.
        /// </summary>
        private void menuAccounts_Opening(object sender, CancelEventArgs e)
        {
            menuAccountsEdit.Enabled = false;
            menuAccountsCatch.Enabled = false;
            menuAccountsNew.Enabled = false;

            if (lvMbox.SelectedItems.Count != 1)
            {
                return;
            }

            ListViewItem aRow = lvMbox.SelectedItems[0];

            if (aRow.Text.Length > 0)
            {
                menuAccountsEdit.Enabled = true;
            }

            menuAccountsCatch.Enabled = true;
            menuAccountsNew.Enabled = true;
            // Group.Name is the bare domain key set in updateMboxListView; placeholder rows belong
            // to a group too.
            menuAccountsCatch.Text = "Catch all/none for " + aRow.Group.Name;
            menuAccountsNew.Text = "New account under " + aRow.Group.Name;
        }

        /// <summary>
        /// Opens the catch-all/none form for the domain of the selected row's group.
        /// </summary>
        private void editCatch()
        {
            if (lvMbox.SelectedItems.Count != 1)
            {
                return;
            }

            string domain = lvMbox.SelectedItems[0].Group.Name;

            FormDomainsCatch tmpCatchForm = new FormDomainsCatch(domain);
            tmpCatchForm.ShowDialog();
        }

        /// <summary>
        /// Double-click and Edit land here. An empty first column means a catch row or placeholder
        /// and goes to editCatch; otherwise the account address goes to FormAccountEdit.
        /// </summary>
        private void editMailbox()
        {
            if (lvMbox.SelectedItems.Count != 1)
            {
                return;
            }

            if (lvMbox.SelectedItems[0].Text.Length < 1)
            {
                editCatch();
            }
            else
            {
                FormAccountEdit tmpEditAccount = new FormAccountEdit(lvMbox.SelectedItems[0].Text);
                tmpEditAccount.ShowDialog();
            }
        }

        private void menuAccountsEdit_Click(object sender, EventArgs e)
        {
            editMailbox();
        }

        private void menuAccountsCatch_Click(object sender, EventArgs e)
        {
            editCatch();
        }

        /// <summary>
        /// Opens the new account form preset to the selected row's domain; the toolbar button uses
        /// the parameterless form instead.
        /// </summary>
        private void menuAccountsNew_Click(object sender, EventArgs e)
        {
            if (lvMbox.SelectedItems.Count != 1)
            {
                return;
            }

            string domain = lvMbox.SelectedItems[0].Group.Name;

            FormNewAccount tmpAddAccount = new FormNewAccount(domain);
            tmpAddAccount.ShowDialog();
        }

        private void lvMbox_DoubleClick(object sender, EventArgs e)
        {
            editMailbox();
        }

        private void mmenuManual_Click(object sender, EventArgs e)
        {
            FormHelp frmHlp = new FormHelp("http://www.mailserver.example/manual.php");
            frmHlp.Show();
        }

        private void mmenuStartPOP_Click(object sender, EventArgs e)
        {
            togglePOPServer(serverToggleCode.Start);
        }

        private void mmenuStopPOP_Click(object sender, EventArgs e)
        {
            togglePOPServer(serverToggleCode.Stop);
        }

        /// <summary>
        /// Incremental counterpart of fileSystemWatcher_Changed: only bytes added since the stored
        /// offset are appended, through displayLogs.
        /// </summary>
        private void fswLogs_Changed(object sender, FileSystemEventArgs e)
        {
            // our events get triggered twice, it's not our fault! http://support.microsoft.com/kb/200246

            if (Path.GetFileName(e.FullPath).ToUpper() == Program.Conf.tmpServerLog.ToUpper()) // it's servers log
            {
                displayLogs(ref this.txtServerLog, e.FullPath, ref this.serverLogLast);
            }
            else if (Path.GetFileName(e.FullPath).ToUpper() == Program.Conf.tmpQueueLog.ToUpper())
            {
                displayLogs(ref this.txtQueueLog, e.FullPath, ref this.queueLogLast);
            }
        }

        /// <summary>
        /// Appends what the file gained since seekPos, up to its last complete line, and advances
        /// seekPos (a byte offset) by that much. A file shorter than seekPos was emptied: the box
        /// starts over. The file is opened sharing read and write, so the servers keep logging.
        /// </summary>
        private void displayLogs(ref TextBox textBox, String file, ref long seekPos)
        {
            // Any exception, such as a file that cannot be opened, is ignored, and the box and
            // offset keep their last values.
            try
            {
                using (FileStream aFile = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    if (aFile.Length < seekPos)
                    {
                        textBox.Clear();
                        seekPos = 0;
                    }

                    // read from last point
                    aFile.Seek(seekPos, SeekOrigin.Begin);
                    // For example, seekPos 100 and a 160-byte file give a 60-byte buffer; the loop
                    // reads until the buffer is full or Read returns 0.
                    byte[] tmpBytes = new byte[aFile.Length - seekPos];
                    int tmpRead = 0;
                    int tmpCount;
                    while (tmpRead < tmpBytes.Length && (tmpCount = aFile.Read(tmpBytes, tmpRead, tmpBytes.Length - tmpRead)) > 0)
                    {
                        tmpRead += tmpCount;
                    }

                    // a line still being written waits for the next change
                    int tmpEnd = (tmpRead > 0 ? Array.LastIndexOf(tmpBytes, (byte)'\n', tmpRead - 1) + 1 : 0);
                    // For example, if the last newline is buffer byte 49, tmpEnd is 50: 50 bytes
                    // are appended, seekPos becomes 150 and 10 bytes wait. Cutting at a newline
                    // also keeps a multi-byte UTF-8 character whole. With no newline at all,
                    // nothing is appended and seekPos stays.
                    if (tmpEnd == 0) return;

                    textBox.AppendText(Encoding.UTF8.GetString(tmpBytes, 0, tmpEnd));
                    seekPos += tmpEnd;
                }

                // scroll to bottom
                textBox.SelectionStart = textBox.Text.Length - 1;
                textBox.ScrollToCaret();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Scrolls to the end when the tab becomes visible. With empty text the start would be -1,
        /// which throws, and the catch absorbs it.
        /// </summary>
        private void txtServerLog_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtServerLog.SelectionStart = this.txtServerLog.Text.Length - 1;
                this.txtServerLog.ScrollToCaret();
            }
            catch
            {
                // nothing to scroll to
            }
        }

        private void txtQueueLog_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtQueueLog.SelectionStart = this.txtQueueLog.Text.Length - 1;
                this.txtQueueLog.ScrollToCaret();
            }
            catch
            {
                // nothing to scroll to
            }
        }

        /// <summary>
        /// Ticks every 1000 ms from startup, since the timer is enabled by the form's
        /// initialization.
        /// </summary>
        private void timerStatsUpdate_Tick(object sender, EventArgs e)
        {
            // update stats oncee a second
            this.updateStats();

            // upate history
            this.updateHistory();

            // update timer
            this.updateNextQueueRun();
        }

        private void mmenuPref_Click(object sender, EventArgs e)
        {
            managePreferences();
        }

        private void sbsStartSMTP_Click(object sender, EventArgs e)
        {
            toggleSMTPServer(serverToggleCode.Start);
        }

        private void sbsStopSMTP_Click(object sender, EventArgs e)
        {
            toggleSMTPServer(serverToggleCode.Stop);
        }

        private void sbsStopPOP_Click(object sender, EventArgs e)
        {
            togglePOPServer(serverToggleCode.Stop);
        }

        private void sbsStartPOP_Click(object sender, EventArgs e)
        {
            togglePOPServer(serverToggleCode.Start);
        }

        /// <summary>
        /// Collects the session type, the thread id stored in Tag by updateHistory and the start
        /// time from SubItems[2], and passes them to FormLogDetails. Also bound to double-click on
        /// the history list.
        /// </summary>
        private void extractSessionDetailsFromLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvHistory.SelectedItems.Count != 1)  return;

            ListViewItem aSelectedRow = lvHistory.SelectedItems[0];
            string tmpSessionType = aSelectedRow.Text;
            // Tag holds the history entry's thread_id; it is turned back into an int through its
            // string form.
            int tmpThread = Int32.Parse(aSelectedRow.Tag.ToString());
            string tmpDateAdded = aSelectedRow.SubItems[2].Text;

            FormLogDetails tmpWin = new FormLogDetails(tmpSessionType, tmpThread, tmpDateAdded);
        }

        private void mmenuDomains_Click(object sender, EventArgs e)
        {
            FormDomains tmpFormD = new FormDomains();
            tmpFormD.Show();
        }

        private void mmenuBlockedIPs_Click(object sender, EventArgs e)
        {
            manageBlockedIPs();
        }

        private void mmenuRelayedIPs_Click(object sender, EventArgs e)
        {
            manageRelayedIPs();
        }

        private void mmenuAbout_Click(object sender, EventArgs e)
        {
            FormAbout tmpFormA = new FormAbout();
            tmpFormA.Show();
        }

        private void txtServerLog_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Index 3 is the Local Accounts tab, after the server log, queue log and queue tabs.
        /// Focusing the tab control when focus was outside it raises Enter, which refreshes the
        /// mailbox list.
        /// </summary>
        private void mmenuBoxes_Click(object sender, EventArgs e)
        {
            tabControl.SelectedIndex = 3;
            tabControl.Focus();
        }

        private void mmenuHelp_Click(object sender, EventArgs e)
        {
            FormHelp tmpFormH = new FormHelp("http://www.mailserver.example/manual/");
            tmpFormH.Show();
        }

        private void mmenuSMTPEnable_Click(object sender, EventArgs e)
        {
            toggleSMTPServer(serverToggleCode.Start);
        }

        private void mmenuSMTPDisable_Click(object sender, EventArgs e)
        {
            toggleSMTPServer(serverToggleCode.Stop);
        }

        private void mmenuPOPEnable_Click(object sender, EventArgs e)
        {
            togglePOPServer(serverToggleCode.Start);
        }

        private void mmenuPOPDisable_Click(object sender, EventArgs e)
        {
            togglePOPServer(serverToggleCode.Stop);
        }

        /// <summary>
        /// Only restores the window state. Unlike notifyIcon_DoubleClick, it leaves ShowInTaskbar
        /// and the tray icon as they are.
        /// </summary>
        private void mnotifyOpen_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Normal;
        }

        private void mnotifyShutDown_Click(object sender, EventArgs e)
        {
            ShutDown();
        }

        private void mmenuFeedback_Click(object sender, EventArgs e)
        {
            Desktop.open("http://www.mailserver.example/contact-us/");
        }

        /// <summary>
        /// A manual check reports its outcome in dialogs, and updateStart asks about installing
        /// only when an update exists.
        /// </summary>
        private void mmenuUpdates_Click(object sender, EventArgs e)
        {
            if (updateCheck(true))
            {
                updateStart();
            }
        }

        private void sbsUpdateAvailable_Click(object sender, EventArgs e)
        {
            updateStart();
        }

        /// <summary>
        /// Keeps checking once a day until an update is found, then stops; the red label set by
        /// updateCheck stays visible from then on.
        /// </summary>
        private void timerUpdCheck_Tick(object sender, EventArgs e)
        {
            if (updateCheck(false))
            {
                timerUpdCheck.Enabled = false; // no more checks
            }
        }

        /// <summary>
        /// Checks only the menu item matching queueGroup. Each Group by handler sets queueGroup,
        /// calls this and rebuilds the list.
        /// </summary>
        private void menuQueueGroupResetChecks()
        {
            menuQueueGroupDate.Checked = (queueGroup == QueueGroupBy.Date);
            menuQueueGroupNone.Checked = (queueGroup == QueueGroupBy.None);
            menuQueueGroupRcpt.Checked = (queueGroup == QueueGroupBy.Receipient);
            menuQueueGroupSndr.Checked = (queueGroup == QueueGroupBy.Sender);
            menuQueueGroupStatus.Checked = (queueGroup == QueueGroupBy.Status);
            menuQueueGroupID.Checked = (queueGroup == QueueGroupBy.Id);
        }

        private void menuQueueGroupDate_Click(object sender, EventArgs e)
        {
            queueGroup = QueueGroupBy.Date;
            menuQueueGroupResetChecks();
            updateQueueListView(); // rebuild
        }

        private void menuQueueGroupRcpt_Click(object sender, EventArgs e)
        {
            queueGroup = QueueGroupBy.Receipient;
            menuQueueGroupResetChecks();
            updateQueueListView(); // rebuild
        }

        private void menuQueueGroupSndr_Click(object sender, EventArgs e)
        {
            queueGroup = QueueGroupBy.Sender;
            menuQueueGroupResetChecks();
            updateQueueListView(); // rebuild
        }

        private void menuQueueGroupStatus_Click(object sender, EventArgs e)
        {
            queueGroup = QueueGroupBy.Status;
            menuQueueGroupResetChecks();
            updateQueueListView(); // rebuild
        }

        private void menuQueueGroupNone_Click(object sender, EventArgs e)
        {
            queueGroup = QueueGroupBy.None;
            menuQueueGroupResetChecks();
            updateQueueListView(); // rebuild
        }

        private void menuQueueGroupID_Click(object sender, EventArgs e)
        {
            queueGroup = QueueGroupBy.Id;
            menuQueueGroupResetChecks();
            updateQueueListView(); // rebuild
        }

        /// <summary>
        /// Runs the queue at once, whether or not timed runs are on.
        /// </summary>
        private void toolbarProcessQueue_Click(object sender, EventArgs e)
        {
            this.processQueue();
        }

        private void toolbarNewAccount_Click(object sender, EventArgs e)
        {
            manageNewAccount();
        }

        private void toolbarManageDomains_Click(object sender, EventArgs e)
        {
            manageDomains();
        }

        private void toolbarBlockedIPs_Click(object sender, EventArgs e)
        {
            manageBlockedIPs();
        }

        private void toolbarRelayedIPs_Click(object sender, EventArgs e)
        {
            manageRelayedIPs();
        }

        private void mmenuWhatsNew_Click(object sender, EventArgs e)
        {
            FormChanges tmpFormC = new FormChanges();
            tmpFormC.ShowDialog();
        }

        /// <summary>
        /// Fires every 3,600,000 ms, that is hourly, and sends diagnostics only while SendDebugData
        /// is Y.
        /// </summary>
        private void timerDiag_Tick(object sender, EventArgs e)
        {
            if (Program.Conf.getConfOption("SendDebugData") == "Y")
            {
                Program.sendDiagnostics();
            }
        }

        private void toolbarPref_Click(object sender, EventArgs e)
        {
            managePreferences();
        }
    }
}
