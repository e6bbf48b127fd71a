/*
 * Serves one POP3 session over an accepted socket. talkToClient greets the client with an APOP
 * challenge, then reads CRLF-terminated command lines through fetchNextCmd and answers each one
 * from a switch. Reception polls the socket into a string buffer, sleeping 100 ms when idle, and a
 * session that gets no data for 15 seconds is ended. USER/PASS, APOP and CRAM-MD5 all lead into
 * authenticate, which locks the mailbox and loads its message list; the mailbox commands then work
 * on that list, and DELE only flags messages. close releases the lock, removes the flagged
 * messages if QUIT was received, adds traffic totals and a history record, and shuts the socket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Runtime;
using System.Security.Cryptography;

namespace quickSMTP
{
    /// <summary>
    /// One instance serves exactly one connection, and its state is not reset between sign-ins.
    /// Call talkToClient once; it returns only after close has run or after the remote address
    /// could not be read.
    /// </summary>
    class POP3Client
    {
        /// <summary>
        /// Owned by this session: close and the finalizer both shut it down.
        /// </summary>
        public System.Net.Sockets.Socket socket;
        /// <summary>
        /// Passed to every log and debug line and to the history record, so that concurrent
        /// sessions can be told apart.
        /// </summary>
        public int id = 0;

        private Configuration conf;
        /// <summary>
        /// Commands refused with -ERR before sign-in. This check runs before the switch, so the
        /// per-case authenticated checks below always see true.
        /// </summary>
        private string[] authenticatedCommands = { "LIST", "RETR", "DELE", "STAT", "RSET", "UIDL", "TOP" };
        /// <summary>
        /// Sent by say as one multi-line reply. The final "." plus the CRLF that say appends ends
        /// the list.
        /// </summary>
        private string outCapabilities = "+OK Capabilities\r\nUSER\r\nAPOP\r\nUIDL\r\nEXPIRE NEVER\r\n.";
        private DateTime startedAt;

        /// <summary>
        /// Built once per session in the constructor. It goes out in the greeting, is the APOP
        /// digest input and is the CRAM-MD5 challenge, so all three must use the same value.
        /// </summary>
        private string challenge = "";
        /// <summary>
        /// Holds received text that has not yet formed a full line. fetchNextCmd cuts complete
        /// lines from its front.
        /// </summary>
        private string dataBuffer = "";
        /// <summary>
        /// A single Receive reads at most this many bytes. Its length also caps how long dataBuffer
        /// may grow without a CRLF.
        /// </summary>
        private byte[] recvBytes = new byte[1000000];
        /// <summary>
        /// Set once no data has arrived for 15 seconds. Nothing in this class clears it, so every
        /// later fetchNextCmd call returns null at once.
        /// </summary>
        public bool sessionTimeout = false;
        private bool quitReceived = false;          // set by QUIT: only then does close remove the messages flagged by DELE

        public bool authenticated = false;
        public string remoteAddress = "";
        public string remoteUser = "";
        public string remotePass = "";
        /// <summary>
        /// Null until authenticate succeeds. After that it is the working list whose deleted flags
        /// DELE sets and RSET clears, and close reads those flags.
        /// </summary>
        private List<MessageLocalStorage> msgs = null;
        /// <summary>
        /// Filled by findMailbox inside authenticate. The same value is passed back to
        /// unlockMailbox, so it must still name the locked mailbox when close or the finalizer
        /// runs.
        /// </summary>
        private MailboxStruct mbx = new MailboxStruct();

        /// <summary>
        /// Starts at construction, so the 15-second timeout also covers a client that never sends
        /// anything.
        /// </summary>
        private DateTime lastReceived = DateTime.Now;
        private int bytesIn = 0;
        private int bytesOut = 0;

        public POP3Client(Socket inSocket, Configuration inConf, int inThreadID)
        {
            socket = inSocket;
            conf = inConf;
            id = inThreadID;
            startedAt = DateTime.Now;
            // The challenge has the form <digits.digits@HostName>, using two separate seven-digit
            // random numbers from a cryptographic generator.
            RandomNumberGenerator r = RandomNumberGenerator.Create();
            challenge = "<" + randomNumber(r).ToString() + "." + randomNumber(r).ToString() + "@" + conf.getConfOption("HostName") + ">";
        }

        private static int randomNumber(RandomNumberGenerator rng)     // number in range 1000000 .. 9999998
        {
            // Four random bytes are read as an unsigned 32-bit value and reduced modulo 8999999,
            // then moved up by 1000000. For example, v = 9000000 gives 1 and then 1000001.
            byte[] buf = new byte[4];
            rng.GetBytes(buf);
            uint v = BitConverter.ToUInt32(buf, 0);
            return 1000000 + (int)(v % 8999999u);
        }

        /// <summary>
        /// Backs up close for sessions that never reach it. A session that still counts as signed
        /// in gets its mailbox unlocked, and shutdown errors on a socket that is already closed are
        /// ignored.
        /// </summary>
        ~POP3Client()
        {
            if (authenticated)
            {
                conf.mailboxes.unlockMailbox(mbx);
            }

            msgs = null;

            try
            {
                socket.Shutdown(SocketShutdown.Both); // signal both, we won't be "receiving"
                socket.Close();
            }
            catch (Exception)
            {
            }
        }

        private void log(string t)
        {
            conf.logMsg(t, this.id, "POP3");
        }

        /// <summary>
        /// Marks the direction and makes CR and LF visible, so "NOOP\r\n" logs as "&gt;&gt;&gt;
        /// NOOP&lt;cr&gt;&lt;lf&gt;" when sent.
        /// </summary>
        private void logData(string t, bool isIncoming)
        {
            conf.logMsg((isIncoming ? "<<< " : ">>> ") + t.Replace("\r", "<cr>").Replace("\n", "<lf>"), this.id, "POP3");
        }

        /// <summary>
        /// Appends the CRLF that ends a line, so callers pass replies without it. A multi-line
        /// reply that ends in "." is therefore terminated correctly. Send errors are only reported
        /// through debug output, and the session carries on.
        /// </summary>
        public void say(string msg)
        {
            string sayi = msg + "\r\n";
            logData(sayi, false);
            try
            {
                socket.Send(Encoding.ASCII.GetBytes(sayi));
                // Counts characters of the string. With ASCII encoding this matches the bytes
                // sent.
                bytesOut += sayi.Length;
            }
            catch (Exception e)
            {
                Program._Debug("[Socket error when trying to say to remote from POP3Client(" + this.id + ")]",
                               "  msg = " + msg + "[CR][LF]",
                               "  Excpetion = " + e.Message);
            }
        }

        /// <summary>
        /// Used for RETR and TOP content, encoded as UTF-8. Only a placeholder is logged, so
        /// message bodies stay out of the log.
        /// </summary>
        public void sayMsg(string msg)                      // say string + terminating dot afterwards
        {
            string sayi = msg + "\r\n.\r\n";
            logData("[Sent message]", false);
            try
            {
                socket.Send(Encoding.UTF8.GetBytes(sayi));
                // Adds the string's length in characters, the same measure that say uses.
                bytesOut += sayi.Length;
            }
            catch (Exception e)
            {
                Program._Debug("[Socket error when trying to say to remote from POP3Client(" + this.id + ")]",
                               "  Excpetion = " + e.Message);
            }
        }

        /// <summary>
        /// Ends the session. For a signed-in user it releases the lock, removes the messages
        /// flagged by DELE if the session ended with QUIT, and sends the farewell. The socket is
        /// always shut, and a history record is always added.
        /// </summary>
        public void close()                             // closing of session - message migration
        {
            // Stays empty unless a signed-in session is closed, in which case the summary starts
            // with the message counts.
            string movedMsg = "";                       // moved to local mailbox
            if (authenticated)
            {
                conf.mailboxes.unlockMailbox(mbx);
                authenticated = false;                  // or the finalizer unlocks the next session's lock

                // countMoved counts only the messages that deleteMessageFromBox reported as
                // removed. A message that fails to delete is counted as left, not moved.
                int countMoved = 0;
                int countLeft = 0;
                if (msgs != null)
                {
                    foreach (MessageLocalStorage msg in msgs)
                    {
                        // Only messages still flagged at QUIT are removed. RSET clears the flags,
                        // so those messages stay, and so do all after a timeout or abort.
                        if (msg.deleted && quitReceived)
                            if (conf.mailboxes.deleteMessageFromBox(msg))           // Msg was deleted, move from stack
                                countMoved++;
                    }

                    if (countMoved > 0)
                    {
                        conf.mailboxes.mboxesChanged();                             // reindex mailboxes -- for IMAP server
                    }
                    // For example, 5 loaded messages with 2 of them removed gives "2 msg(s) moved
                    // to client, 3 msg(s) left on server, ".
                    countLeft = msgs.Count - countMoved;
                    movedMsg = string.Format("{0} msg(s) moved to client, {1} msg(s) left on server, ", countMoved, countLeft);
                    msgs = null;
                    // The farewell for a signed-in client is sent here. For a client that never
                    // signed in, QUIT sends it itself before calling close.
                    say("+OK Hasta la vista!");
                }
            }

            // Becomes ABORTED only if Shutdown or Close throws. That value ends up in the history
            // record.
            string state = "OK";
            // Traffic totals and the summary are recorded even if Shutdown throws, which makes the
            // state ABORTED. Sessions close on threads of their own, so the totals add atomically.
            System.Threading.Interlocked.Add(ref Program.genericServer.inPOP3Xfer, this.bytesIn);
            System.Threading.Interlocked.Add(ref Program.genericServer.outPOP3Xfer, this.bytesOut);

            log(string.Format("Summary: {0}{1} in, {2} out", movedMsg,
                                                              Misc.formatSize(this.bytesIn),
                                                              Misc.formatSize(this.bytesOut)
                                                              ));
            // Shutdown throws if the peer has already gone. The catch then still closes the socket
            // and records the session as ABORTED.
            try
            {
                socket.Shutdown(SocketShutdown.Both); // signal both, we won't be "receiving"
                socket.Close();
                log("Session closed.");
            }
            catch (Exception)
            {
                socket.Close();
                state = "ABORTED";
            }
            // add to history
            Program.genericServer.addToHistory(new GenericServer.ConnectionHistory("POP3", this.startedAt, DateTime.Now, this.remoteAddress, this.bytesIn, this.bytesOut, state, id));
        }

        /// <summary>
        /// Reads whatever is already queued, without blocking. Each byte becomes one character of
        /// dataBuffer, and only a successful read refreshes lastReceived.
        /// </summary>
        private void receiveData()
        {
            try
            {

                if (socket.Available < 1)                                       // nothing to receive in socket
                {
                    return;
                }

                int receivedInTransfer = socket.Receive(recvBytes);
                dataBuffer += Encoding.ASCII.GetString(recvBytes, 0, receivedInTransfer);
                bytesIn += receivedInTransfer;
                lastReceived = DateTime.Now;
            }
            catch (System.Net.Sockets.SocketException)
            {
                // The error is only logged. The caller keeps polling until the timeout or a lost
                // connection ends the session.
                log("Error ocurred while receiving from remote");
            }
        }

        private bool timeout()
        {
            // True once the last received data is more than 15 seconds old. For example, data that
            // arrived 16 seconds ago gives true, and data from 14 seconds ago gives false.
            if (lastReceived.AddSeconds(15) < DateTime.Now)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Makes one polling step: it either reads the queued data or sleeps 100 ms, then checks
        /// the timeout. An idle client therefore costs about ten wakeups a second.
        /// </summary>
        private void transferFromSocket()
        {
            if (socket.Available > 0)               // socket -> buffer
            {
                receiveData();
            }
            else
            {
                System.Threading.Thread.Sleep(100); //if no network data arrived, sleep 100ms
            }

            if (timeout())
            {
                sessionTimeout = true;
            }
        }

        /// <summary>
        /// Loops until a full line is buffered and returns it without its CRLF. For example, the
        /// buffer "USER a\r\nPASS b\r\n" returns "USER a" and keeps "PASS b\r\n" for the next call.
        /// It returns null only after a timeout.
        /// </summary>
        private string fetchNextCmd()
        {
            while (true)
            {
                transferFromSocket();                               // socket reception to buffer

                if (sessionTimeout) return null;

                int p = dataBuffer.IndexOf("\r\n");
                if (p > -1)
                {
                    string ret = dataBuffer.Substring(0, p);
                    dataBuffer = dataBuffer.Substring(p + 2);       // remove from buffer
                    // Logs the password command with the password masked, so plain-text passwords
                    // stay out of the log.
                    logData(ret.StartsWith("PASS ", StringComparison.OrdinalIgnoreCase) ? "PASS ****" : ret, true);
                    return ret;
                }

                // Without this, text with no CRLF could grow the buffer without limit. Once the
                // buffer is a full receive buffer long, everything buffered is thrown away and the
                // client gets an error, but stays connected.
                if (dataBuffer.Length >= recvBytes.Length)          // line without CRLF too long, drop it
                {
                    dataBuffer = "";
                    log("Command line too long, discarded.");
                    say("-ERR Line too long");
                }
            }
        }

        /// <summary>
        /// Every sign-in method ends here. The password is checked again, the mailbox is looked up
        /// and locked, and the messages are loaded before authenticated is set. The order matters,
        /// because close and the finalizer unlock whenever authenticated is true.
        /// </summary>
        public bool authenticate(string user, string pass)
        {
            if (conf.mailboxes.isValidPassword(user, pass))
            {
                if (!conf.mailboxes.findMailbox(user, ref mbx))
                {
                    log("Error occurred trying to load mailbox of authenticated user " + user);
                    say("-ERR Mailbox storage error");
                    return false;
                }

                // A second session for the same mailbox is turned away here, so that two clients
                // never work on the same message list at once.
                if (!conf.mailboxes.lockMailbox(mbx))
                {
                    say("-ERR You have another session, maildrop is locked");
                    log("User " + user + " has another session -- lock active");
                    return false;
                }

                // Loaded once per sign-in. Later changes made to the mailbox by others are not
                // seen during this session.
                msgs = conf.mailboxes.loadAllMessages(mbx);

                authenticated = true;
                say(String.Format("+OK Welcome {0} (Maildrop has {1} message(s))", user, msgs.Count));
                log("Remote user is: " + user);

                return true;
            }
            else
            {
                if (authenticated) conf.mailboxes.unlockMailbox(mbx);   // a failed sign-in ends the one before, lock and all
                authenticated = false;
                say("-ERR Login invalid");
                log("Failed authentication as: " + user);
                return false;
            }
        }

        /// <summary>
        /// Clears every deleted flag in the loaded list, which is what RSET needs. msgs must
        /// already be loaded, so it is only reached after sign-in.
        /// </summary>
        public void undelete()
        {
            foreach (MessageLocalStorage msg in msgs)
            {
                msg.deleted = false;
            }
        }

        public void talkToClient()
        {
            try
            {
                // Keeps the text before the first colon of the endpoint string.
                this.remoteAddress = this.socket.RemoteEndPoint.ToString().Split(':')[0];
            }
            catch (Exception)
            {
                Program._Debug("POP3Client (" + id + ") failed to aquire remote address. Terminating.");
                return;
            }

            // A blocked address gets one error line and then close. Since nobody is signed in,
            // close only records totals and history.
            if (conf.ipblocks.Matches(this.remoteAddress))
            {
                log("Address " + this.remoteAddress + " is blocked, session will be rejected.");
                say("-ERR We're closed");
                close();
                return;

            }

            // The challenge in angle brackets at the end of the greeting is the value that APOP
            // clients hash.
            say("+OK quickSMTP 0.0.2 POP3 ready " + challenge);
            log("Client connected from: " + this.remoteAddress);

            try
            {
                string fetchedCmd = null;

                while (true)
                {
                    // Connected reflects only the last socket operation, so a closed peer may be
                    // noticed here or only through the 15-second timeout.
                    if (!socket.Connected)
                    {
                        log("Connection closure detected.");
                        close();
                        return;
                    }

                    fetchedCmd = fetchNextCmd();

                    if (fetchedCmd == null)
                    {
                        if (sessionTimeout)
                        {
                            log("Timeout - maximum waiting time of " + 15 + " seconds reached.");
                            close();
                            return;
                        }
                        continue;
                    }
                    // Arguments are split on single spaces, so doubled spaces give empty items.
                    // For example, "RETR  1" makes cmd[1] empty, and parsing it fails.
                    string[] cmd = fetchedCmd.Split(' ');

                    if (!authenticated)
                    {

                        if (authenticatedCommands.Contains(cmd[0].ToUpper()))
                        {
                            say("-ERR You must login first before issuing " + cmd[0]);
                            continue;
                        }
                    }

                    switch (cmd[0].ToUpper())
                    {
                        case "CAPA":
                            this.say(outCapabilities);
                            break;

                        case "APOP":
                            // The expected form is "APOP user digest". The digest is the hex MD5
                            // of the challenge joined with the stored password, compared in lower
                            // case.
                            if (cmd.Length != 3)
                            {
                                this.say("-ERR Wrong format of APOP");
                                continue;
                            }
                            MailboxStruct mb = new MailboxStruct();

                            if (!conf.mailboxes.findMailbox(cmd[1], ref mb))
                            {
                                this.say("-ERR No such user: " + cmd[1]);
                                continue;
                            }

                            if (cmd[2].ToLower() == Misc.getMD5(challenge + mb.password))
                            {
                                // On a match the stored address and password are handed to
                                // authenticate, which checks them again and then locks and loads
                                // the mailbox.
                                authenticate(mb.email, mb.password);
                            }
                            else
                            {
                                say("-ERR Invalid APOP token");
                            }
                            break;

                        case "AUTH":
                            // A bare AUTH lists the mechanisms that are offered. AUTH with an
                            // argument runs the CRAM-MD5 exchange; both paths break, so control
                            // never falls through into USER.
                            if (cmd.Length != 2)                // no method given, list supported ones
                            {
                                say("+OK\r\nCRAM-MD5\r\n.");      // support avail. authentications
                                break;
                            }
                            else                                // AUTH [type] requested
                            {
                                if (cmd[1].ToUpper() != "CRAM-MD5")
                                {
                                    say("-ERR We support only CRAM-MD5");
                                    break;
                                }

                                // Sends the base64 challenge, then blocks for the client's next
                                // line. That line must decode to "user digest", with exactly one
                                // space.
                                say("+ " + Misc.base64encode(challenge));
                                string aResp = null;
                                string[] responseToChallenge = { "" };

                                try
                                {
                                    responseToChallenge = Misc.base64decode(fetchNextCmd()).Split(" ".ToCharArray()); // split by space
                                }
                                catch (Exception)
                                { say("-ERR Error decoding your digest"); break; }

                                if (responseToChallenge.Length != 2)
                                {
                                    say("-ERR Error decoding user/pass");
                                    break;
                                }

                                // This local variable hides the mbx field. authenticate looks the
                                // mailbox up again and fills the field itself.
                                MailboxStruct mbx = new MailboxStruct();
                                if (!conf.mailboxes.findMailbox(responseToChallenge[0], ref mbx))
                                {
                                    log("Remote failed to authenticate as: " + responseToChallenge[0] + "(via CRAM-MD5) - no such user");
                                    say("-ERR Authentication failed");
                                    break;
                                }

                                // The expected response is the HMAC of the challenge keyed with
                                // the stored password. It must equal the client's digest exactly,
                                // including letter case.
                                aResp = Misc.getHMAC(challenge, mbx.password);
                                if (aResp == responseToChallenge[1])
                                {
                                    log("Secure CRAM-MD5 authentication successful");
                                    authenticate(mbx.email, mbx.password);
                                }
                                else
                                {
                                    log("Remote failed to authenticate as: " + responseToChallenge[0]);
                                    say("-ERR Authentication failed");
                                }
                                break;
                            }
                        case "USER":
                            // When the POPNoPlainAuth option is "Y", both USER and PASS are
                            // refused, so only APOP and CRAM-MD5 remain.
                            if (conf.getConfOption("POPNoPlainAuth") == "Y")
                            {
                                say("-ERR Plain text authentication not supported, use APOP or CRAM-MD5");
                                break;
                            }
                            else
                            {
                                try
                                {
                                    // A missing argument throws IndexOutOfRangeException here, and
                                    // that is turned into the -ERR reply.
                                    remoteUser = cmd[1];
                                    say("+OK Now password please");
                                }
                                catch (Exception)
                                {
                                    say("-ERR Please provide username");
                                }
                                break;
                            }

                        case "PASS":
                            if (conf.getConfOption("POPNoPlainAuth") == "Y")
                            {
                                say("-ERR Plain text authentication not supported, use APOP or CRAM-MD5");
                                break;
                            }
                            else
                            {
                                try
                                {
                                    // The password is taken from the second space-separated item.
                                    // It is checked against whatever remoteUser holds from the
                                    // latest USER command.
                                    remotePass = cmd[1];
                                }
                                catch (Exception)
                                {
                                    say("-ERR Please provide password");
                                    break;
                                }
                                if (!(remoteUser == null || remotePass == null))
                                {
                                    authenticate(remoteUser, remotePass);
                                }
                                else
                                {
                                    say("-ERR Please provide user and pass");
                                }
                                break;
                            }

                        case "STAT":
                            {
                                if (authenticated)
                                {
                                    int tmsgs = 0;
                                    long tsize = 0;

                                    // Flagged messages are left out, so after one DELE of a
                                    // 2000-octet message in a two-message drop, STAT reports one
                                    // message and subtracts 2000.
                                    countMaildrop(ref tmsgs, ref tsize);

                                    say("+OK " + tmsgs.ToString() + " " + tsize.ToString());
                                }
                                break;
                            }
                        case "LIST":
                            {
                                if (authenticated)
                                {
                                    // Matches the message number by its text, so "LIST 2" finds
                                    // message 2 but "LIST 02" does not. A flagged message is
                                    // answered as not found.
                                    if (cmd.Length == 2)                // LIST n answers on one line, as UIDL n does
                                    {
                                        MessageLocalStorage one = msgs.Find(x => x.no.ToString() == cmd[1] && !x.deleted);
                                        say(one == null ? "-ERR No such message" : "+OK " + one.no.ToString() + " " + one.size.ToString());
                                        break;
                                    }
                                    string listOut = "";
                                    foreach (MessageLocalStorage msg in msgs)
                                    {
                                        if (!msg.deleted)
                                            listOut += msg.no.ToString() + " " + msg.size.ToString() + " \r\n";
                                    }

                                    say("+OK List of messages\r\n" + listOut + ".");
                                }
                                break;
                            }
                        case "RETR":
                            if (authenticated)
                            {
                                int m = 0;
                                long sendSize = 0;
                                try
                                {
                                    // A missing or non-numeric argument ends up here and gets its
                                    // own -ERR reply.
                                    m = Int32.Parse(cmd[1]);
                                }
                                catch (Exception)
                                {
                                    say("-ERR Please provide message number");
                                    break;
                                }

                                try
                                {
                                    // retrieveMsg returns the text and sets sendSize, which the
                                    // +OK line reports. Any exception it throws is passed to the
                                    // client as the -ERR text.
                                    String uploadMsg = conf.mailboxes.retrieveMsg(m, msgs, ref sendSize);
                                    this.say("+OK " + sendSize.ToString() + " octets");
                                    this.sayMsg(uploadMsg);
                                }
                                catch (Exception e)
                                {
                                    this.say("-ERR " + e.Message.ToString());
                                    break;
                                }
                            }
                            break;
                        case "DELE":
                            if (authenticated)
                            {
                                int m;
                                try
                                {
                                    m = Int32.Parse(cmd[1]);
                                }
                                catch (Exception)
                                {
                                    say("-ERR Please provide message number");
                                    break;
                                }

                                // deleteMsg only sets the deleted flag in the list. The message is
                                // removed from storage in close, and only after QUIT.
                                if (conf.mailboxes.deleteMsg(m, ref msgs))
                                {
                                    say("+OK Message deleted");
                                }
                                else
                                {
                                    say("-ERR Message already deleted or out of range");
                                }
                            }
                            break;

                        case "RSET":
                            if (authenticated)
                            {
                                // Clears the flags and then reports the restored totals, the same
                                // way STAT counts them.
                                undelete();
                                int tmsgs = 0;
                                long tsize = 0;
                                countMaildrop(ref tmsgs, ref tsize);
                                this.say("+OK Maildrop has " + tmsgs + " message(s) (" + tsize + " octets)");
                            }
                            break;

                        case "UIDL":
                            if (authenticated)
                            {
                                // Without an argument it lists "number uid" for every message that
                                // is not flagged, and ends the list with ".".
                                if (cmd.Length == 1)
                                {
                                    String msgsLst = "";
                                    foreach (MessageLocalStorage msg in msgs)
                                    {
                                        if (!msg.deleted)
                                            msgsLst += msg.no.ToString() + " " + msg.uidl + "\r\n";

                                    }
                                    this.say("+OK\r\n" + msgsLst + ".");
                                }
                                else if (cmd.Length == 2)
                                {
                                    int m;
                                    try
                                    {
                                        m = Int32.Parse(cmd[1]);
                                    }
                                    catch (Exception)
                                    {
                                        say("-ERR Please provide message number");
                                        break;
                                    }

                                    try
                                    {
                                        long sizeDummy = 0;
                                        // The retrieval serves only as a check that m is valid,
                                        // since it throws for a bad number. The uid is then read
                                        // from position m - 1 of the list.
                                        conf.mailboxes.retrieveMsg(m, msgs, ref sizeDummy);
                                        this.say("+OK " + m.ToString() + " " + msgs[m - 1].uidl);
                                    }
                                    catch (Exception)
                                    {
                                        say("-ERR No such message");
                                        break;
                                    }
                                }
                            }
                            break;

                        case "TOP":
                            if (authenticated)
                            {
                                int m;
                                int tL;
                                try
                                {
                                    m = Int32.Parse(cmd[1]);
                                    // TOP needs both arguments. A missing one throws
                                    // IndexOutOfRangeException and a non-numeric one throws
                                    // FormatException, and both get the same -ERR reply.
                                    tL = Int32.Parse(cmd[2]);
                                }
                                catch (Exception)
                                {
                                    say("-ERR Specify message number and then number of desired lines");
                                    break;
                                }

                                try
                                {
                                    // The header's line count decides how many lines of the full
                                    // message are skipped. For example, a header that splits into
                                    // 4 pieces with tL = 2 sends pieces 5 and 6 of the whole
                                    // message.
                                    String uploadMsg = conf.mailboxes.retrieveMsgHeader(m, msgs);
                                    long sizeDummy = 0;
                                    // The body lines follow the header's lines and the blank line.
                                    String[] lines = conf.mailboxes.retrieveMsg(m, msgs, ref sizeDummy).Replace("\r\n", "\n").Split('\n');
                                    this.say("+OK Message follows");
                                    // The extra CRLF leaves a blank line between the header and
                                    // the first tL body lines, or the closing dot.
                                    this.sayMsg(uploadMsg + "\r\n" + String.Join("\r\n", lines.Skip(uploadMsg.Split('\n').Length).Take(tL)));
                                }
                                catch (Exception e)
                                {
                                    say("-ERR No such message: " + e.Message);
                                    break;
                                }
                            }
                            break;

                        case "QUIT":
                            if (!authenticated) say("+OK Hasta la vista!");
                            // Must be set before close, because close removes flagged messages
                            // only when it sees this flag.
                            quitReceived = true;
                            close();
                            GC.Collect();
                            return;

                        case "NOOP":
                            // A NOOP line still refreshes lastReceived, because the data was
                            // received. That is what keeps an idle client within the 15-second
                            // limit.
                            say("+OK");
                            break;

                        default:
                            // Only the first item is echoed back. An empty line produces an empty
                            // command name here.
                            say("-ERR Command unrecognized: " + cmd[0]);
                            break;
                    }
                }
            }
            catch (Exception f)
            {
                // Any exception that escapes the command loop, including a thread abort, ends the
                // session through close, so the lock is released and history is recorded.
                Program._Debug("POP3 client thread " + id + " was requested to abort");
                log("Aborting session due to parent server request: " + f.Message);
                close();
            }
        }

        /// <summary>
        /// Results go back through the ref parameters, which are reset to zero first. Messages
        /// flagged by DELE are skipped, so the numbers describe the maildrop as the client now sees
        /// it.
        /// </summary>
        public void countMaildrop(ref int msgsCount, ref long sizeCount)
        {
            msgsCount = 0;
            sizeCount = 0;
            foreach (MessageLocalStorage msg in msgs)
            {
                if (!msg.deleted)
                {
                    msgsCount++;
                    sizeCount += msg.size;
                }
            }
        }
    }
}
