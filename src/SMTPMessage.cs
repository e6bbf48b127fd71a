/*
 * Represents one queued message as two files in the queue directory that share a queue id: a
 * pipe-separated header (.txt) and the raw body (.eml). The header holds the sender, origin,
 * timing and size, plus one Deliver-to line per recipient. A new message gets a fresh id and
 * gathers its sender and data through setFrom and addData; dataCompleted trims the data at the
 * end-of-data marker, and saveMessage writes both files. A message reopened by queue id loads only
 * its header; the body is read separately. Every file open is retried a few times with short
 * sleeps.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Timers;
using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// Plain data holder with no behaviour of its own.
    /// </summary>
    class MessageLocalStorage
    {
        public string storage_file = "";
        public int no = 0;
        public string uidl = "";
        public string text = "";
        public long size = 0;
        public bool deleted = false;
    }

    class SMTPMessage
    {
        /// <summary>
        /// CRLF, a lone dot, CRLF: the line that ends SMTP DATA.
        /// </summary>
        const string dataTerminator = "\r\n.\r\n";
        /// <summary>
        /// Number of open attempts, each failed one followed by a 200 ms sleep, so a caller waits
        /// about one second at most before giving up.
        /// </summary>
        const int maxFileRetries = 5;
        // the times in a queue header (.txt), written and read back in the invariant culture
        public const string headerTimeFormat = "dd-MM-yyyy HH:mm:ss";
        /* QueueInfo */
        private string queue_path = null;
        public bool msgHdrLoaded = false;
        public bool msgBodyLoaded = false;
        public string protocol_type = "SMTP";
        public string queue_file = null;
        public string queueId = null;
        public DateTime arrivedAt = DateTime.Now;
        public TimeSpan timeToRcv = TimeSpan.FromSeconds(0);
        public long size = 0;
        public string remoteServer = "";
        public string remoteServerRealAddr = "";
        /* Message data */
        public string msgFrom = null;
        public string msgData = null;
        /* ------------ */
        public List<MessageDelivery> msgRcpt = new List<MessageDelivery>();
        /// <summary>
        /// Set only by loadMessage, where it is cleared if any loaded recipient has delivered
        /// false; it does not follow later changes, whereas the AllDeliveriesCompleted property
        /// recomputes each time.
        /// </summary>
        public bool allDeliveriesCompleted = true;
        private DateTime started_transmission = DateTime.Now;

        public bool AllDeliveriesCompleted
        {
            get
            {
                // Only Failed and OK count as finished, so New, Frozen and in-progress entries
                // keep the batch open; an empty recipient list yields true.
                bool completed = true;
                foreach (MessageDelivery deliv in msgRcpt)
                {
                    if (deliv.DeliveryStatus == "Failed" || deliv.DeliveryStatus == "OK") continue;
                    completed = false; /* If one isn't finished consider the while batch not completed */
                }
                return completed;
            }
        }

        /// <summary>
        /// Builds the id from the current time plus three random lowercase letters, and redraws the
        /// letters until no header file with that name exists under queue_path.
        /// </summary>
        private string getMessageId()
        {
            Random rnd = new Random();
            string letters = "abcdefghijklmnopqrstuvwxyz";
            string stamp = DateTime.Now.ToString("yyyMMdd-HHmmss");
            string suffix;
            do
            {
                suffix = "";
                while (suffix.Length < 3)
                    suffix += letters[rnd.Next(letters.Length)].ToString();
            } while (File.Exists(queue_path + stamp + suffix + ".txt"));
            return stamp + suffix;
        }

        public SMTPMessage(string remoteName, string remoteAddr)
        {
            queue_path = Program.Conf.c_QueueDirectory;
            // queue_path must be assigned before this call, because getMessageId checks for
            // existing files under it.
            queueId = getMessageId();
            remoteServer = remoteName;
            remoteServerRealAddr = remoteAddr;
            // Path without an extension; .txt and .eml are appended when reading, writing and
            // deleting.
            queue_file = queue_path + queueId;
        }

        public SMTPMessage(string queue_id)
        {
            queue_path = Program.Conf.c_QueueDirectory;
            queue_file = queue_path + queue_id;
            // Reads only the header; msgData stays null until loadMessageBody runs.
            loadMessage();
        }

        public void loadMessage()
        {
            if (queue_file == null) throw new Exception("SMTPMessage->loadMessage(): queue_file is not set properly");
            // A missing header is not an error here; msgHdrLoaded stays false, and that makes
            // freeze and unfreeze do nothing.
            if (!File.Exists(queue_file+".txt")) 
            {
                Program._Debug("SMTPMessage->loadMessage(): attempted to open non-existing queue file - " + queue_file + ".txt");
                msgHdrLoaded = false;
                return;
            }
            // If every attempt fails, strHandle is still null and the load is abandoned without
            // setting msgHdrLoaded.
            int tries = maxFileRetries;
            StreamReader strHandle = null;
            while (tries > 0)
            {
                try
                {
                    strHandle = new StreamReader(File.OpenRead(queue_file + ".txt"));
                }
                catch (Exception)
                {
                    tries--;
                    Thread.Sleep(200);
                    continue;
                }
                break;
            }
            if (strHandle == null)
            {
                Program._Debug("SMTPMessage->loadMessage(): Failed opening " + queue_file + ".txt - disregarding");
                return;
            }

            string currLine; string[] currLineExplode;
            MessageDelivery newDelivery;
            while (!strHandle.EndOfStream)
            {
                currLine = strHandle.ReadLine();

                // Fields are taken by position: 1 recipient, 2 comma-joined MX hosts, 3 attempts,
                // 4 last attempt, 5 delivered. A line with too few fields or bad values throws
                // from the indexing or parse calls.
                if (currLine.IndexOf("Deliver-to") == 0)
                {
                    /* Register a new deliver (rcpt) */
                    currLineExplode = currLine.Split('|');
                    newDelivery = new MessageDelivery();
                    newDelivery.rcpt = currLineExplode[1];
                    newDelivery.mx_server = currLineExplode[2];
                    newDelivery.attempts = int.Parse(currLineExplode[3]);
                    newDelivery.last_attempt = DateTime.ParseExact(currLineExplode[4], headerTimeFormat, CultureInfo.InvariantCulture);
                    newDelivery.delivered = bool.Parse(currLineExplode[5]);
                    msgRcpt.Add(newDelivery);
                    continue;
                }

                /* else, regular header information */
                currLineExplode = currLine.Split('|');

                // Only the first field selects the setting and only the second is used, so unknown
                // keys and blank lines, such as the one left after the last record on save, match
                // no case and are skipped.
                switch (currLineExplode[0])
                {
                    case "Server":
                        remoteServer = currLineExplode[1]; break;
                    case "Address":
                        remoteServerRealAddr = currLineExplode[1]; break;
                    case "From":
                        msgFrom = currLineExplode[1]; break;
                    case "QueueId":
                        queueId = currLineExplode[1]; break;
                    case "Arrived-at":
                        arrivedAt = DateTime.ParseExact(currLineExplode[1], headerTimeFormat, CultureInfo.InvariantCulture); break;
                    case "TimeToRcv":
                        timeToRcv = TimeSpan.Parse(currLineExplode[1]); break;
                    case "Size":
                        size = long.Parse(currLineExplode[1]); break;
                }
            }
            strHandle.Close();
            // Only the delivered flag is checked here, so a Frozen entry clears the flag while a
            // Failed one, whose delivered flag is true, does not.
            foreach (MessageDelivery del in msgRcpt)
            {
                if (!del.delivered) allDeliveriesCompleted = false;
            }
            msgHdrLoaded = true;
        }

        /// <summary>
        /// Reads the whole .eml into msgData using the same retry-on-open approach; msgBodyLoaded
        /// reports whether it succeeded.
        /// </summary>
        public void loadMessageBody()
        {
            if (queue_file == null) throw new Exception("SMTPMessage->loadMessageBody(): queue_file is not set properly");
            if (!File.Exists(queue_file + ".eml"))
            {
                Program._Debug("SMTPMessage->loadMessage(): attempted to open non-existing queue file - " + queue_file + ".eml");
                msgBodyLoaded = false;
                return;
            }
            int tries = maxFileRetries;
            StreamReader strHandle = null;
            while (tries > 0)
            {
                try
                {
                    strHandle = new StreamReader(File.OpenRead(queue_file + ".eml"));
                }
                catch (Exception)
                {
                    tries--;
                    Thread.Sleep(200);
                    continue;
                }
                break;
            }
            if (strHandle == null)
            {
                Program._Debug("SMTPMessage->loadMessageBody(): Failed opening " + queue_file + ".eml - disregarding");
                msgBodyLoaded = false;
                return;
            }
            msgData = strHandle.ReadToEnd();
            strHandle.Close();
            msgBodyLoaded = true;
        }

        /// <summary>
        /// ErrorCreating means no handle could be obtained after the retries; ErrorSaving means
        /// writing or closing threw.
        /// </summary>
        public enum SMTPMessageSave
        {
            OK,
            ErrorCreating,
            ErrorSaving,
            OtherError
        }
        /// <summary>
        /// The header is written and closed before the body, so if the body fails a new header is
        /// already on disk. Exceptions are turned into ErrorSaving rather than propagating.
        /// </summary>
        public SMTPMessageSave saveMessage(bool saveBody)
        {
            if (queueId == null || queue_file == null)
            {
                throw new Exception("SMTPMessages->saveMessage(): Class missing queueId or queue_file");
            }
            
            StreamWriter strHandle = null;
            try
            {
                /* Header file: open for writing */
                strHandle = obtainWriteHandle(queue_file + ".txt");
                if (strHandle == null) return SMTPMessageSave.ErrorCreating; /* Couldn't get a handle */
                // cvtToText already ends in CRLF and WriteLine adds another, which leaves a blank
                // last line that loadMessage skips.
                strHandle.WriteLine(cvtToText());
                strHandle.Close();
                /* Body - if required - open for writing */
                if (saveBody)
                {
                    strHandle = obtainWriteHandle(queue_file + ".eml");
                    if (strHandle == null) return SMTPMessageSave.ErrorCreating; /* Couldn't get a handle */
                    strHandle.Write(msgData);
                    strHandle.Close();
                }
            }
            catch (Exception)
            {
                /* Release the file; closing flushes, which fails again on a full disk */
                try { if (strHandle != null) strHandle.Close(); } catch (Exception) { }
                return SMTPMessageSave.ErrorSaving;
            }
            return SMTPMessageSave.OK; /* Done */
        }

        public SMTPMessageSave saveMessage()
        {
            // Full save of header and body.
            return saveMessage(true);
        }

        public SMTPMessageSave saveMessageHeader()
        {
            // Header only, as used by freeze and unfreeze, so the body file is not rewritten.
            return saveMessage(false);
        }

        /// <summary>
        /// Returns an open reader on the first successful open, or null after maxFileRetries
        /// failures; the caller owns the reader and must close it.
        /// </summary>
        private StreamReader obtainReadHandle(string file)
        {   /* Try opening file for read multiple times ... OS seems to lock it between threads 
             * Had this problem with Win7 Release Candidate and the 10 threads of quickSMTP */
            int tries = maxFileRetries;
            StreamReader strHand = null;
            while (tries > 0)
            {
                try
                {
                    strHand = new StreamReader(File.OpenRead(file));
                }
                catch (Exception)
                {
                    tries--;
                    Thread.Sleep(200); /* Wait 200 */
                    continue;
                }
                return strHand;
            }
            return null; /* couldn't get a file descriptor ... */
        }

        private StreamWriter obtainWriteHandle(string file)
        {   /* Try opening file for write multiple times ... OS seems to lock it.. */
            int tries = maxFileRetries;
            StreamWriter strHand = null;
            while (tries > 0)
            {
                try
                {
                    // Truncated on open: a shorter header (a recipient taken out) leaves no old tail
                    strHand = new StreamWriter(File.Open(file, FileMode.Create, FileAccess.Write, FileShare.None));
                }
                catch (Exception)
                {
                    tries--;
                    Thread.Sleep(200); /* Wait 200 */
                    continue;
                }
                return strHand;
            }
            return null; /* couldn't get a file descriptor ... */
        }
        /// <summary>
        /// Removes the header first and then the body. If deleting the header throws, the body
        /// stays and false is returned; missing files are skipped, so a second delete still returns
        /// true.
        /// </summary>
        public bool deleteMessage()
        {
            try
            {
                if (File.Exists(queue_file + ".txt")) File.Delete(queue_file + ".txt");
                if (File.Exists(queue_file + ".eml")) File.Delete(queue_file + ".eml");
            }
            catch (Exception ex)
            {
                Program._Debug("Wasn't able to remove queue file: " + ex.Message);
                return false;
            }
            return true;
        }

        public void startTransmission()
        { /* Measure timeout (?) and time took to receive file */
            started_transmission = System.DateTime.Now;
        }

        public void endTransmission()
        {
            // Time since the last startTransmission call, or since the object was constructed if
            // startTransmission was never called.
            timeToRcv = System.DateTime.Now - started_transmission;
        }

        public void setFrom(string from)
        {
            msgFrom = from;
        }

        public void addData(string data)
        {
            // Starting from a null msgData works, because string concatenation treats null as
            // empty.
            msgData += data;
        }

        public void addReceivedHeader()
        {
            // msgData must already be non-null; an empty body gets no Received line.
            if (msgData.Length < 1)
            {
                return;
            }
            TimeZone curTimeZone = TimeZone.CurrentTimeZone;
            // The R format labels the time GMT without converting it, so the local time is
            // converted to UTC first.
            DateTime serverDatetime = curTimeZone.ToUniversalTime(DateTime.Now);

            // Prepends a Received trace line that names the peer address, the HostName setting,
            // the protocol and the queue id.
            msgData = "Received: from " + remoteServerRealAddr + 
                " by quickSMTP 0.0.2 ("+Program.Conf.getConfOption("HostName")+") with "+protocol_type+" (msgId: " + queueId + ") at "+
                serverDatetime.ToString("R") + "\r\n" + msgData;
        }

        /// <summary>
        /// Searches all the data gathered so far for the terminator. When it is found, everything
        /// from the dot onward is dropped and the CRLF before the dot is kept: for Hi\r\n.\r\n the
        /// terminator sits at index 2, Substring(0, 4) keeps Hi\r\n, and size becomes 4 characters.
        /// </summary>
        public bool dataCompleted()
        {
            /* Check if it completes DATA */
            if (msgData.IndexOf(dataTerminator) > -1)
            {
                msgData = msgData.Substring(0, msgData.IndexOf(dataTerminator) + 2);
                this.size = msgData.Length;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes header fields as key|value, one per CRLF line, and then one Deliver-to line per
        /// recipient in list order; the keys must stay in step with the switch in loadMessage.
        /// </summary>
        public string cvtToText()
        {
            string text = "QueueId|" + queueId + "\r\n" +
                "Arrived-at|" + arrivedAt.ToString(headerTimeFormat, CultureInfo.InvariantCulture) + "\r\n" +
                "TimeToRcv|" + timeToRcv.ToString() + "\r\n" +
                "Size|" + size.ToString() + "\r\n" +
                "Server|" + remoteServer + "\r\n" +
                "Address|" + remoteServerRealAddr + "\r\n" +
                "From|" + msgFrom + "\r\n";

            foreach (MessageDelivery deliv in msgRcpt)
            {
                text += deliv.cvtToText();
            }

            return text;
        }

        public void calculateSize()
        {
            // Counts characters rather than bytes, and throws if no data was ever added.
            this.size = msgData.Length;
        }

        /// <summary>
        /// Matches the recipient address case-insensitively through ToLower; returns the first
        /// match through found and leaves found untouched when nothing matches.
        /// </summary>
        public bool findRecord(string rcpt, ref MessageDelivery found)
        {
            foreach (MessageDelivery loop_deliv in msgRcpt)
            {
                if (loop_deliv.rcpt.ToLower() == rcpt.ToLower())
                {
                    found = loop_deliv;
                    return true;
                }
            }
            return false;
        }

        public void removeReceipient(MessageDelivery r)
        {
            // Changes only the in-memory list; the header file is updated on the next save.
            msgRcpt.Remove(r);
        }

        /// <summary>
        /// Sets attempts to -1 on matching undelivered recipients, which DeliveryStatus then
        /// reports as Frozen, and rewrites the header. Does nothing unless the header was loaded
        /// from disk, and still saves when no recipient matched.
        /// </summary>
        public void freeze(string rcpt)
        {
            if (!msgHdrLoaded) return;
            foreach (MessageDelivery deliv in msgRcpt)
            {
                if (deliv.delivered == false && rcpt.ToLower() == deliv.rcpt.ToLower())
                    deliv.attempts = -1;
            }
            saveMessageHeader();
        }

        /// <summary>
        /// Only undelivered entries frozen at exactly -1 go back to 0, which shows as New, so their
        /// attempt count starts again.
        /// </summary>
        public void unfreeze(string rcpt)
        {
            if (!msgHdrLoaded) return;
            foreach (MessageDelivery deliv in msgRcpt)
            {
                if (deliv.delivered == false && deliv.attempts == -1 && rcpt.ToLower() == deliv.rcpt.ToLower())
                    deliv.attempts = 0;
            }
            saveMessageHeader();
        }
    }
}
