/*
 * Starts a Windows Forms mail program whose message loop is tied to no window, and chooses between
 * a first-run setup form and the normal start. The normal start builds the SMTP, POP3 and remote
 * SMTP objects from one shared Configuration and then opens the main form. Static fields hold that
 * configuration, the servers, the open forms, the resource set for the chosen language and the
 * traffic counters in genericServer, so other code reaches them through Program. Both
 * unhandled-exception routes end in a debug dialog and then exit the process. The helpers show
 * message boxes, append timestamped lines to a log file and to memory, check for updates, post
 * diagnostics, make file names and pick apart addresses.
 */
using System;
using System.Windows.Forms;

using System.Security.Principal;
using System.IO;

using System.Net;
using System.Net.Sockets;
using System.Net.Mail;

using System.Globalization;
using System.Threading;
using System.Resources;

using System.Collections.Specialized;
namespace quickSMTP {
    static class Program {

        /// <summary>
        /// Set in Main and replaced after a saved setup; startMain hands it to every server it
        /// builds.
        /// </summary>
        public static Configuration Conf;
        public static POP3Server pop3Server;
        public static SMTPServer smtpServer;        
        public static SMTPRemote smtpRemote;

        public static FormMain formMain = null;
        public static FormPref formPref = null;
        public static FormSetup formSetup = null;

        public static ResourceManager res;

        public static GenericServer genericServer = new GenericServer();

        public static bool domainsChanged = true;
        public static bool accountsChanged = true;

        /// <summary>
        /// Grows with every line _Debug writes successfully, appended under debugLock together with
        /// the file write.
        /// </summary>
        public static string debugInfo = "";
        private static readonly object debugLock = new object();

        [STAThread]
        static void Main() {
            // The handlers are attached before any form exists, so exceptions thrown while
            // building forms reach them. CatchException sends UI-thread exceptions to
            // Application.ThreadException instead of the AppDomain handler, and it must be set
            // before any window is created.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(UnhandledException);           
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException); 

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // English resources are loaded first, so res is set whatever language the
            // configuration holds.
            res = new ResourceManager("quickSMTP.Resources_en", typeof(Program).Assembly);

            Conf = new Configuration();
            
            // Set (english defaults) language unless Bulgarian is configured
            if (Conf.getConfOption("DefaultLanguage") == "bg") {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("bg-BG");
                res = new ResourceManager("quickSMTP.Resources_bg", typeof(Program).Assembly);
            }

            // With no configuration file only the setup form opens; the servers and main form are
            // not created on this path until the setup is saved (formSetup_FormClosed).
            if (!File.Exists(Conf.confFileLocation)) {
                formSetup = new FormSetup();
                formSetup.FormClosed += new FormClosedEventHandler(formSetup_FormClosed);
                formSetup.Show();
            }
            else {
                startMain();
            }

            // Run takes no form, so closing a window does not end the loop; only Application.Exit
            // or Environment.Exit ends it.
            Application.Run();
        }

        // Saved: the program comes up with the configuration read back as the next start reads it,
        // in this process (Application.Restart works under mono, but the new process loses the
        // display of `xvfb-run`). Closed or cancelled: the program ends.
        static void formSetup_FormClosed(object sender, FormClosedEventArgs e) {
            // Any result other than OK, including a form closed without saving, quits the program.
            if (formSetup.DialogResult != DialogResult.OK) {
                Application.Exit();
                return;
            }
            formSetup = null;
            Conf = new Configuration();
            // fail as Main does
            try {
                startMain();
            } catch (Exception ex) {
                // The error is marked as terminating and goes to the same debug dialog, which
                // exits with code 1.
                UnhandledException(sender, new UnhandledExceptionEventArgs(ex, true));
            }
        }

        /// <summary>
        /// Creates the three servers from the current Conf and then shows the main form. Main calls
        /// it directly, or formSetup_FormClosed calls it after a saved setup.
        /// </summary>
        static void startMain() {
            smtpServer = new SMTPServer(Conf);
            pop3Server = new POP3Server(Conf);
            smtpRemote = new SMTPRemote(Conf);

            formMain = new FormMain();
            formMain.Show();

            if (Conf.getConfOption("StartMinimized") == "Y") {
                formMain.WindowState = FormWindowState.Minimized;
            }

            // WHAT's NEW
            if (new Version("0.0.2") > new Version(Conf.getConfOption("Version"))) {
                FormChanges frmTemp = new FormChanges();
                frmTemp.Show();
                Conf.setConfOption("Version", "0.0.2");
            }

            _Debug("--- Program started --");
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // UI-thread exceptions are passed on as non-terminating, but UnhandledException exits
            // either way.
            UnhandledException(sender, new UnhandledExceptionEventArgs(e.Exception, false));
        }
        
        /// <summary>
        /// ShowDialog blocks until the user closes the dialog; the process then ends with code 1,
        /// whichever thread failed.
        /// </summary>
        static void UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            FormDebug frmDebug = new FormDebug(e);
            frmDebug.ShowDialog();
            
            System.Environment.Exit(1);

        }
        
        #region utils
        public static void _Error(string text) {
            MessageBox.Show(text, res.GetString("title_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        public static DialogResult _WarningPrompt(string text) {
            return MessageBox.Show(text, res.GetString("title_Warning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }


        public static void _Alert(string text) {
            MessageBox.Show(text, res.GetString("title_Alert"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void _Debug(string text) {
            // Each line gets its own timestamp, and empty lines are dropped: "a", a blank line and
            // then "b" give two entries.
            _Debug(text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        public static void _Debug(params string[] text) {

            string nowTime;
            string outText;

            // One timestamp is shared by all lines of a call, even across retries.
            nowTime = System.DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss");

            // Up to five attempts, 200 ms apart, for example while another process holds the log.
            // After the fifth failure the text is dropped without any error.
            int triesLeft = 5;
            while (triesLeft > 0) {
                try {
                    outText = "";
                    foreach (string s in text) {
                        outText += String.Format("[{0}] {1}" + Environment.NewLine, nowTime, s);
                    }

                    lock (debugLock) {
                        // Appends to the log in the current working directory. The lock serializes
                        // writers in this process, and debugInfo changes only after the write
                        // succeeds.
                        using (StreamWriter file = new StreamWriter(System.Environment.CurrentDirectory + "\\debug.log", true)) {
                            file.Write(outText);
                        }

                        debugInfo += outText;
                    }

                    return;

                } catch (Exception) {
                    triesLeft--;
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
       
        /// <summary>
        /// Fills version, downloadFrom and isNewerVersion. Every failure, network errors included,
        /// reaches the caller as the same generic exception.
        /// </summary>
        public static UpdateCheckResp updateCheck() {

            UpdateCheckResp resp = new UpdateCheckResp();

            try {
                System.Version currVersion = new Version("0.0.2");

                Uri checkUrl = new Uri("https://updates.example/com/checkVersion.php");
                string webResp;

                using (WebClient myWebClient = new WebClient())
                using (StreamReader sr = new StreamReader(myWebClient.OpenRead(checkUrl))) {
                    webResp = sr.ReadToEnd();
                }

                // The reply is read as "version|download URL"; a missing field, an unparsable
                // version or a download from anywhere but the update server over HTTPS (the file
                // is run once downloaded) ends up as "Update check failed".
                string[] respValues = webResp.Split(new char[] { '|' });

                resp.version = respValues[0];
                resp.downloadFrom = respValues[1];

                Uri downloadUrl = new Uri(resp.downloadFrom);
                if (downloadUrl.Scheme != Uri.UriSchemeHttps || downloadUrl.Host != checkUrl.Host) {
                    throw new Exception("Download is not from the update server");
                }

                System.Version newVersion = new System.Version(resp.version);

                // The comparison is numeric, so "0.0.10" counts as newer than "0.0.2", which a
                // string comparison would not give.
                resp.isNewerVersion = newVersion > currVersion;
            } catch (Exception) {
                throw new Exception("Update check failed");
            }

            return resp;
        }


        // one generator for all: generators made in the same tick give the same numbers
        private static Random r = new Random();

        public static string getFileName() {
            long rand;
            // Next's upper bound is exclusive, so the suffix is 100 to 998, e.g.
            // "yyyyMMdd-HHmmss-457". Random is not thread-safe: the sessions take turns.
            lock (r) {
                rand = r.Next(100, 999);
            }
            return System.DateTime.Now.ToString("yyyyMMdd-HHmmss") + "-" + rand;
        }
        
        /// <summary>
        /// Posts the OS version, uptime, connection counts, transfer sizes formatted by
        /// Misc.formatSize and the listening settings as form fields. Any exception from the upload
        /// goes to the caller.
        /// </summary>
        public static void sendDiagnostics() {
            using (var client = new WebClient()) {
                var values = new NameValueCollection();

                values.Add("Operating_System", Environment.OSVersion.ToString());
                values.Add("Program_Version", "0.0.2");
                values.Add("Up_Time", genericServer.getUptime());
                values.Add("inPOP3Connections", genericServer.inPOP3Connections.ToString());
                values.Add("inPOP3Xfer", Misc.formatSize(genericServer.inPOP3Xfer));
                values.Add("outPOP3Xfer", Misc.formatSize(genericServer.outPOP3Xfer));
                values.Add("inSMTPConnections", genericServer.inSMTPConnections.ToString());
                values.Add("outSMTPConnections", genericServer.outSMTPConnections.ToString());
                values.Add("inSMTPXfer", Misc.formatSize(genericServer.inSMTPXfer));
                values.Add("outSMTPXfer", Misc.formatSize(genericServer.outSMTPXfer));

                // When listening on IPAddress.Any the field lists every interface, prefixed "All:
                // "; otherwise it holds the configured address.
                string iface = Conf.c_ListenOnIP == IPAddress.Any ? "All: " + String.Join(",", Misc.getNetworkInterfaces()) : Conf.c_ListenOnIP.ToString();

                values.Add("Interface", iface);
                values.Add("POPport", Conf.getConfOption("ListenPortPOP"));
                values.Add("SMTPport", Conf.getConfOption("ListenPort"));

                client.UploadValues("http://updates.example/com/diag.php", "POST", values);
            }   
        }

        public static string extractEmail(string str) {
            int firstPos = str.IndexOf("<");
            int secondPos = str.IndexOf(">", firstPos + 1);

            if (firstPos < 0 || secondPos < 0) {
                return null;
            }

            return str.Substring(firstPos + 1, secondPos - firstPos - 1);
        }

        /// <summary>
        /// Needs exactly one '@': "a@b@c" gives null and "a@" gives an empty domain.
        /// </summary>
        public static string extractDomain(string email) {
            string[] parts;
            parts = email.Split(new char[] { '@' });

            if (parts.Length != 2) {
                return null;
            }
            
            return parts[1];
        }

        public static bool isValidEmail(string email) {
            try {
                MailAddress emailParsed = new MailAddress(email);
                return (emailParsed.Address.ToUpper() == email.ToUpper());
            }
            catch {
                return false;
            }
        }
      
        #endregion
    }
}
