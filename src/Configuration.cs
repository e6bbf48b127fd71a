/*
 * Loads the program's settings: the defaults table is copied into the options dictionary first,
 * then each key=value line of the configuration file overrides it. Mbox, Domains, IPBlocks and
 * IPRelays lines go to their own containers instead of the dictionary. Mailboxes are parsed only
 * after every line is read, because their folder comes from WorkDirectory, which may appear
 * anywhere in the file. saveConfiguration writes the dictionary and the containers back in the
 * same line format. The log methods add a timestamp and append to files in the working directory
 * under one shared lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace quickSMTP
{
    /// <summary>
    /// The program's settings, read from and saved to a file of key=value lines under the user's
    /// application-data folder. Mbox= lines hold the mailboxes, Domains= the local domains and
    /// IPBlocks= / IPRelays= the address ranges. It also writes the server and queue logs.
    /// </summary>
    class Configuration
    {
        /// <summary>
        /// Set once in the constructor to a fixed path under the application-data folder; the
        /// WorkDirectory option does not move it.
        /// </summary>
        public string confFileLocation;

        public Domains domains = new Domains();
        public Mailboxes mailboxes = new Mailboxes();
        public IPBlocks ipblocks = new IPBlocks();
        public IPRelays iprelays = new IPRelays();

        /// <summary>
        /// File names only; writeLog joins them to c_WorkDirectory at each write, so a changed
        /// WorkDirectory takes effect on the next line.
        /// </summary>
        public string tmpServerLog = "server.log_tmp";
        public string tmpQueueLog = "queue.log_tmp";

        // the time at the start of each log line; FormLogDetails reads it back
        public const string logTimeFormat = "dd-MM-yyyy HH:mm:ss";

        /// <summary>
        /// Keys read from the file that are not in the defaults are kept too, and saveConfiguration
        /// writes them back.
        /// </summary>
        private Dictionary<string, string> options = new Dictionary<string, string>();
        /// <summary>
        /// Both locks are static, so they are shared by every Configuration instance in the
        /// process.
        /// </summary>
        private static readonly object logLock = new object();
        private static readonly object saveLock = new object();

        // every option the program reads, with the value it has until the file sets another
        private static readonly string[,] defaults = new string[,] {
            { "Version", "0.0.1" },
            { "WorkDirectory", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "quickSMTP") + Path.DirectorySeparatorChar },
            { "QueueDirectory", "queue" + Path.DirectorySeparatorChar },
            { "HostName", "localhost" },
            { "ServerEmail", "postmaster@localhost" },
            { "ListenOnIP", "0.0.0.0" },
            { "ListenPort", "25" },
            { "ListenPortPOP", "110" },
            { "QueueProcessigTime", "15" },
            { "GiveUpAttempts", "5" },
            { "ImmediateDelivery", "Y" },
            { "DoNoEraseFromQueue", "N" },
            { "AutoStartSMTP", "Y" },
            { "AutoStartPOP", "Y" },
            { "StartMinimized", "N" },
            { "ShowBaloonOnMinimize", "Y" },
            { "LockPOPBox", "Y" },
            { "POPNoPlainAuth", "N" },
            { "SMTPAuthCramMD5Only", "N" },
            { "AllowLocalSendersFromAuth", "N" },
            { "SendDebugData", "N" },
            { "DefaultLanguage", "en" },
            { "HistoryShowPOP3", "Y" },
            { "HistoryShowInSMTP", "Y" },
            { "HistoryShowOutSMTP", "Y" }
        };

        public Configuration()
        {
            confFileLocation = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "quickSMTP"), "quickSMTP.conf");

            for (int i = 0; i < defaults.GetLength(0); i++)
            {
                options[defaults[i, 0]] = defaults[i, 1];
            }

            string tmpDomains = "";
            List<string> tmpMboxes = new List<string>();

            // Without a file, the defaults stand and the containers are initialised empty.
            if (File.Exists(confFileLocation))
            {
                foreach (string line in File.ReadAllLines(confFileLocation))
                {
                    int pos = line.IndexOf('=');
                    // Skips lines with no '=' (pos -1) and lines starting with '=' (pos 0), whose
                    // key would be empty.
                    if (pos < 1) continue;

                    string key = line.Substring(0, pos).Trim();
                    // Only the first '=' splits, so "A=b=c" gives key A and value "b=c"; Trim
                    // drops spaces at both ends of the value.
                    string value = line.Substring(pos + 1).Trim();

                    switch (key)
                    {
                        case "Mbox": tmpMboxes.Add(value); break;
                        // Mbox lines accumulate, but only the last Domains line counts.
                        case "Domains": tmpDomains = value; break;
                        case "IPBlocks": loadRanges(ipblocks, value); break;
                        case "IPRelays": loadRanges(iprelays, value); break;
                        default: options[key] = value; break;
                    }
                }
            }

            domains.initDomains(tmpDomains);

            // The path must be set before parseMailbox runs; by now every WorkDirectory line has
            // been read.
            mailboxes.setMailboxPath(c_MboxesDirectory);
            foreach (string mbox in tmpMboxes)
            {
                mailboxes.parseMailbox(mbox);
            }
            mailboxes.updateMailboxes();
        }

        private void loadRanges(IPContainer container, string value)
        {
            foreach (string aRange in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = aRange.Split('-');
                try
                {
                    container.Add(ends[0], ends[ends.Length - 1]);
                }
                catch (Exception)
                {
                    // A range whose Add throws is logged and skipped, and the remaining ranges
                    // still load.
                    Program._Debug("Skipping unparsable address range in configuration: " + aRange);
                }
            }
        }

        public string getConfOption(string key)
        {
            string value;
            // A missing key gives "" rather than null.
            return options.TryGetValue(key, out value) ? value : "";
        }

        public int getConfOptionInt(string key)
        {
            int value;
            // A missing or non-numeric value, such as "ListenPort=abc", gives 0.
            return Int32.TryParse(getConfOption(key), out value) ? value : 0;
        }

        /// <summary>
        /// Sets the option and saves the file; with save false the caller saves once after setting
        /// several.
        /// </summary>
        public void setConfOption(string key, string value, bool save = true)
        {
            options[key] = value;
            if (save) saveConfiguration();
        }

        /// <summary>
        /// Writes every option, the domains, the address ranges and the mailboxes back to the file.
        /// </summary>
        public void saveConfiguration()
        {
            // The text is built outside saveLock; the lock covers only creating the folder and
            // writing the file.
            StringBuilder text = new StringBuilder();

            foreach (KeyValuePair<string, string> option in options)
            {
                text.Append(option.Key + "=" + option.Value + "\r\n");
            }
            text.Append("Domains=" + domains.getDomains() + "\r\n");
            text.Append("IPBlocks=" + ipblocks.ConvertForCfg() + "\r\n");
            text.Append("IPRelays=" + iprelays.ConvertForCfg() + "\r\n");
            text.Append(mailboxes.getMailboxesConf() + "\r\n");

            lock (saveLock)
            {
                // Creates the folder on the first save, when it does not exist yet.
                Directory.CreateDirectory(Path.GetDirectoryName(confFileLocation));
                File.WriteAllText(confFileLocation, text.ToString());
            }
        }

        public string c_WorkDirectory
        {
            get
            {
                string dir = getConfOption("WorkDirectory");
                // Appends a separator so the concatenations below form paths: "C:\mail" becomes
                // "C:\mail\", and c_QueueDirectory then gives "C:\mail\queue\".
                if (!dir.EndsWith("/") && !dir.EndsWith("\\")) dir += Path.DirectorySeparatorChar;
                return dir;
            }
        }

        public string c_QueueDirectory
        {
            get { return c_WorkDirectory + getConfOption("QueueDirectory"); }
        }

        public string c_MboxesDirectory
        {
            get { return c_WorkDirectory + "mailboxes" + Path.DirectorySeparatorChar; }
        }

        public IPAddress c_ListenOnIP
        {
            get
            {
                string ip = getConfOption("ListenOnIP");
                if (ip == "" || ip == "0.0.0.0") return IPAddress.Any;
                return IPAddress.Parse(ip);
            }
        }

        public void logMsg(string text)
        {
            writeLog(tmpServerLog, text);
        }

        public void logMsg(string text, int id, string protocol)
        {
            // logMsg("hello", 3, "SMTP") writes "[SMTP#3] hello" after the timestamp.
            writeLog(tmpServerLog, String.Format("[{0}#{1}] {2}", protocol, id, text));
        }

        public void logQueueMsg(string text)
        {
            writeLog(tmpQueueLog, text);
        }

        public void logQueueMsg(string text, int id)
        {
            writeLog(tmpQueueLog, String.Format("[SMTP-Out#{0}] {1}", id, text));
        }

        private void writeLog(string file, string text)
        {
            // InvariantCulture keeps the timestamp in logTimeFormat in every locale, so the code
            // that reads it back can parse it.
            string line = String.Format("[{0}] {1}\r\n", DateTime.Now.ToString(logTimeFormat, CultureInfo.InvariantCulture), text);

            // Serialises writers from every thread, so whole lines are appended one after another.
            lock (logLock)
            {
                try
                {
                    Directory.CreateDirectory(c_WorkDirectory);
                    // Shared for reading and writing, as the main window reads the logs: under
                    // mono a narrower share makes the two refuse each other now and then.
                    using (StreamWriter w = new StreamWriter(new FileStream(c_WorkDirectory + file, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)))
                    {
                        w.Write(line);
                    }
                }
                catch (Exception e)
                {
                    // A failing write is reported through _Debug and not thrown, so the caller
                    // goes on.
                    Program._Debug("Unable to write log " + file + ": " + e.Message);
                }
            }
        }
    }
}
