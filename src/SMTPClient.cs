/*
 * Runs one inbound SMTP session over a non-blocking socket. talkToClient checks the block and
 * relay lists and sends the banner, then loops reading CRLF-terminated commands and dispatching
 * them by their first word. Received bytes are decoded as UTF-8 into dataBuffer. fetchNextCmd cuts
 * command lines from it and fetchData cuts message bodies that end in CRLF.CRLF, and both give up
 * once 15 seconds pass without received bytes. Greeting, authentication and relay flags collected
 * along the way decide which MAIL and RCPT commands are accepted. DATA hands the finished message
 * to saveMessage, which delivers local recipients straight into mailboxes and queues the rest, and
 * close records traffic totals and history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace quickSMTP
{
    class SMTPClient
    {
        public int id = 0;
        public Socket socket;
        private Configuration conf;
        /// <summary>
        /// The first word of a command, upper-cased, is checked against this list, and matching
        /// commands get 503 until a HELO or EHLO succeeds.
        /// </summary>
        private String[] cmdsReqGreeting = new String[] { "MAIL", "RCPT", "DATA", "RSET", "AUTH", "RSET" };
        /// <summary>
        /// Used only to build the HELP reply text.
        /// </summary>
        private String[] cmdsSupported = new String[] { "HELO", "EHLO", "MAIL FROM", "RCPT TO", "DATA", "NOOP", "RSET", "QUIT", "AUTH PLAIN" };
        /// <summary>
        /// Holds decoded text that is not yet consumed as a command line or message body. Whatever
        /// follows a cut stays here, so commands sent together in one packet are kept for the next
        /// read.
        /// </summary>
        private String dataBuffer = "";
        // keeps the bytes of a character split between two receives until the rest arrives
        private Decoder dataDecoder = Encoding.UTF8.GetDecoder();
        /// <summary>
        /// The current mail transaction. It is created only by a successful greeting and replaced
        /// after every DATA and RSET; the commands that use it are gated by greetingRcvd, so it
        /// exists by then.
        /// </summary>
        private SMTPMessage msg;

        /// <summary>
        /// Set by transferFromSocket once the idle limit has passed. The fetch loops then return
        /// null or false, and it is never cleared for the rest of the session.
        /// </summary>
        public bool sessionTimeout = false;

        public bool greetingRcvd = false;
        public String remoteName = "";
        public String remoteAddress = "";
        public String protocolType = "SMTP";

        public String remoteUser = "";
        public bool remoteAuth = false;

        public bool relayAllowed = false;

        /// <summary>
        /// Updated on every successful receive. timeout() measures idle time from here, so a sender
        /// that keeps sending bytes never times out, however long a command takes.
        /// </summary>
        private DateTime lastReceived = DateTime.Now;
        private DateTime startedAt;

        /// <summary>
        /// Counts for this session only. close adds them to the server totals and the history
        /// entry.
        /// </summary>
        private int bytesIn = 0;
        private int bytesOut = 0;
        /// <summary>
        /// Running totals over every message of the session; saveMessage increments them by
        /// reference.
        /// </summary>
        private int msgsLocal = 0;
        private int msgsRemote = 0;


        // CTOR and DTOR
        public SMTPClient(Socket inSocket, Configuration inConf, int inThreadID)
        {
            // The socket is owned by this session from here on; close and the finalizer both shut
            // it down.
            this.socket = inSocket;
            this.conf = inConf;
            this.id = inThreadID;
            this.startedAt = DateTime.Now;
        }

        /// <summary>
        /// Runs on the finalizer thread. If close already closed the socket, Shutdown throws and
        /// only the debug line is written.
        /// </summary>
        ~SMTPClient()
        {
            try
            {
                this.socket.Shutdown(SocketShutdown.Both);
                this.socket.Close();
            }
            catch (Exception excp)
            {
                Program._Debug("Destructor of SMTPClient(" + this.id + ") did not close any socket.");
            }
        }

        // Log handler
        private void log(String t)
        {
            conf.logMsg(t, this.id, "SMTP");
        }

        // Log handler for log with protocol markup
        private void logData(String t, bool isIncoming)
        {
            // Shows CR and LF as markers so each protocol line stays on one log line; "250 OK\r\n"
            // is logged as ">>> 250 OK<cr><lf>".
            conf.logMsg(((isIncoming) ? "<<< " : ">>> ") + t.Replace("\r", "<cr>").Replace("\n", "<lf>"), this.id, "SMTP");
        }

        // Sender
        public void say(String msg)
        {
            // Every SMTP reply line must end in CRLF. Send failures are only written to debug
            // output, and callers carry on as though the reply went out.
            String msg_wcr = msg + "\r\n";
            logData(msg_wcr, false);

            try
            {
                this.socket.Send(Encoding.ASCII.GetBytes(msg_wcr));
                // With the ASCII encoding each character becomes one byte, so the string length
                // equals the number of bytes handed to Send.
                this.bytesOut += msg_wcr.Length;
            }
            catch (Exception e)
            {
                Program._Debug(new List<String>{ "[Socket error when trying to say to remote from SMTPClient(" + this.id + ")]",
                    "  msg = " + msg + "[CR][LF]",
                    "  Excpetion = " + e.Message
                }.ToArray());
            }
        }

        // Closer and clean upper
        public void close()
        {
            this.close("OK");
        }

        /// <summary>
        /// Refreshes mailboxes when local mail arrived, adds the traffic totals, closes the socket
        /// and records a history entry. The status passed in is overridden with ABORTED when
        /// Shutdown fails.
        /// </summary>
        public void close(String termStatus)
        {
            // Close the socket, log stuff and cleanup after

            // Messages in?
            if (this.msgsLocal > 0)
            {
                // Trigger member refresh
                this.conf.mailboxes.updateMailboxes();
            }
            if (this.msgsRemote > 0)
            {
                // Flush queue
                // Who's care, I send immediately there
            }
           
            // Statistics, also when Shutdown throws below; sessions close on threads of their own,
            // so the totals add atomically
            System.Threading.Interlocked.Add(ref Program.genericServer.inSMTPXfer, this.bytesIn);
            System.Threading.Interlocked.Add(ref Program.genericServer.outSMTPXfer, this.bytesOut);

            // Log, close session
            log(String.Format("Summary: {0} local msgs, {1} remote msgs, {2} in, {3} out", 
                this.msgsLocal, this.msgsRemote, Misc.formatSize(this.bytesIn), Misc.formatSize(this.bytesOut)));

            // Close the socket
            try
            {
                // If Shutdown throws, the catch still closes the socket, so the history entry
                // below is written in either case.
                this.socket.Shutdown(SocketShutdown.Both);
                this.socket.Close();
                log("Session closed.");
            }
            catch (Exception excp)
            {
                this.socket.Close();
                termStatus = "ABORTED";
            }

            // Historical data
            Program.genericServer.addToHistory(
                new GenericServer.ConnectionHistory("SMTP", this.startedAt, DateTime.Now, this.remoteAddress, this.bytesIn, this.bytesOut, termStatus, this.id));
        }

        // Transcoding
        private void receiveData()
        {
            // A single call reads at most 1,000,000 bytes; anything beyond waits for the next
            // call.
            byte[] rcvBuff = new byte[1000000];

            try
            {
                // The socket is non-blocking, so Receive with nothing waiting would throw.
                // Returning early leaves both the buffer and lastReceived unchanged.
                if (socket.Available < 1)
                {
                    return;
                }
                int bytesRcv = socket.Receive(rcvBuff);
                // The decoder holds back an incomplete UTF-8 sequence at the end of a read. If
                // only the first byte of a two-byte character arrived, it counts as zero chars now
                // and is emitted on the next read. bytesIn counts raw bytes, not characters.
                char[] rcvChars = new char[dataDecoder.GetCharCount(rcvBuff, 0, bytesRcv)];
                dataDecoder.GetChars(rcvBuff, 0, bytesRcv, rcvChars, 0);
                dataBuffer = dataBuffer + new String(rcvChars);
                this.bytesIn += bytesRcv;
                lastReceived = DateTime.Now;
            }
            catch (SocketException e)
            {
                // Receive errors are only logged. lastReceived is not touched, so the idle timer
                // keeps running toward a timeout.
                log("Error ocurred while receiving from remote");
            }

        }

        // Timing
        private bool timeout()
        {
            // The idle limit is 15 seconds since the last received bytes. The same figure appears
            // in the timeout log line of talkToClient.
            return (this.lastReceived.AddSeconds(15) < DateTime.Now);
        }

        // I/O
        private void transferFromSocket()
        {
            // Sleeps 100 ms when nothing is waiting so the fetch loops poll instead of spinning.
            // The timeout is checked after either branch.
            if (this.socket.Available > 0)
            {
                this.receiveData();
            }
            else
            {
                Thread.Sleep(100);
            }
            if (this.timeout())
            {
                this.sessionTimeout = true;
            }
        }

        // Verb and buffer management (lowest level)
        private String fetchNextCmd()
        {
            return fetchNextCmd(false);
        }

        /// <summary>
        /// Polls until a complete CRLF-terminated line is buffered and returns it without the CRLF;
        /// it returns null only on timeout. With hideData set, or for an inline AUTH PLAIN line,
        /// the log shows "[credentials hidden]" instead of the text.
        /// </summary>
        private String fetchNextCmd(bool hideData)
        {
            while (true)
            {
                this.transferFromSocket();

                // Check timeout
                if (this.sessionTimeout)
                    return null;

                // Check for command
                int idx = this.dataBuffer.IndexOf("\r\n");
                // For a buffer holding "NOOP\r\nQUIT\r\n", this returns "NOOP" and leaves
                // "QUIT\r\n" for the next call.
                if (idx > -1)
                {
                    String cmd = this.dataBuffer.Substring(0, idx);
                    this.dataBuffer = this.dataBuffer.Substring(idx + 2);
                    logData((hideData || cmd.ToUpper().StartsWith("AUTH PLAIN ")) ? "[credentials hidden]" : cmd, true);
                    return cmd;
                }
            }
        }

        /// <summary>
        /// Sends 354, then polls until the buffer holds "\r\n.\r\n". Everything before that
        /// sequence becomes the body, without its final CRLF. Returns false only on timeout.
        /// </summary>
        private bool fetchData()
        {
            this.say("354 Go ahead");
            this.msg.startTransmission();

            while (true)
            {
                this.transferFromSocket();

                // Check timeout
                if (this.sessionTimeout)
                    return false;

                // Check for DATA END
                int idx = this.dataBuffer.IndexOf("\r\n.\r\n");
                if (idx > -1)
                {
                    String newData = this.dataBuffer.Substring(0, idx);
                    // Adding 5 skips the whole terminator; commands sent right after it stay
                    // buffered.
                    this.dataBuffer = this.dataBuffer.Substring(idx + 5);
                    // A line's leading dot was doubled by the sender: take one off (RFC 5321, 4.5.2)
                    if (newData.StartsWith(".")) newData = newData.Substring(1);
                    // For example, "..a\r\n..b" loses its first character to give ".a\r\n..b", and
                    // this replace then gives ".a\r\n.b".
                    newData = newData.Replace("\r\n.", "\r\n");
                    // The size is the string length in characters, not the byte count received.
                    logData("[Message in: " + Misc.formatSize(newData.Length) + "]", true);

                    // ok this is nasty but everything in one place:
                    this.msg.msgData = newData;
                    this.msg.size = newData.Length;
                    this.msg.endTransmission();

                    return true;
                }
            }
        }

        // Application/HIGH Level verbs
        private bool processHelo(String[] words)
        {
            // A second greeting is refused, so msg is not recreated and the open transaction
            // survives.
            if (this.greetingRcvd)
            {
                this.say("503 you already said HELO/EHLO");
                return false;
            }

            // Splitting is on single spaces, so "EHLO  host" with two spaces yields three words
            // and is refused like "EHLO my host".
            if (words.Length != 2)
            {
                this.say("501 send just your name after HELO/EHLO");
                return false;
            }

            this.remoteName = words[1];
            this.greetingRcvd = true;

            // The EHLO reply is multi-line: "250-" continues it and the "250 " line ends it. With
            // SMTPAuthCramMD5Only set to Y only CRAM-MD5 is listed, which matches the AUTH handler
            // refusing PLAIN and LOGIN in that mode.
            if (words[0].ToUpper() == "EHLO")
            {
                //Write Reply EHLO supported command
                this.say("250-Hello " + this.conf.getConfOption("HostName"));
                // Do not display PLAIN when SMTPAuthCramMD5Only = "Y" is passed (default is "N")
                if (conf.getConfOption("SMTPAuthCramMD5Only") == "Y")
                {
                    this.say("250 AUTH CRAM-MD5");
                }
                else
                {
                    this.say("250 AUTH LOGIN PLAIN CRAM-MD5");
                }
                this.protocolType = "ESMTP";
            }
            else
            {
                this.say("250 Hello " + this.conf.getConfOption("HostName"));
                this.protocolType = "SMTP";
            }

            return true;
        }

        /// <summary>
        /// The decoded text is split on NUL, so "\0alice\0secret" gives ["", "alice", "secret"];
        /// index 1 is the user, index 2 the password, and the first field is ignored. A wrong
        /// password clears remoteAuth, but a decoding failure returns without changing it.
        /// </summary>
        public void processAuthPlain(String encodedAuth)
        {
            String[] authWords;

            try
            {
                authWords = Misc.base64decode(encodedAuth).Split('\0');
                if (authWords.Length < 3)
                {
                    this.say("535 5.7.0 Username and password not properly encoded");
                    return;
                }
            }
            catch (Exception e)
            {
                this.say("535 5.7.0 Error decoding your auth");
                return;
            }

            if (conf.mailboxes.isValidPassword(authWords[1], authWords[2]))
            {
                this.remoteAuth = true;
                this.log("Remote authenticated as: " + authWords[1] + " (via AUTH PLAIN)");
                this.say("235 2.0.0 OK, go ahead");
            }
            else
            {
                this.remoteAuth = false;
                this.log("Remote failed to authenticate as: " + authWords[1]);
                this.say("535 5.7.0 Authentication failed");
            }

        }

        /// <summary>
        /// The username may come inline after AUTH LOGIN; otherwise it is prompted with base64
        /// "Username:". Only the password line is read with hiding, so the base64 username appears
        /// in the log. Both values are decoded before the check.
        /// </summary>
        public void processAuthLogin(String username)
        {
            if (username == null)
            {
                this.say("334 " + Misc.base64encode("Username:"));
                username = fetchNextCmd();
            }
            this.say("334 " + Misc.base64encode("Password:"));
            String password = fetchNextCmd(true);

            try
            {
                username = Misc.base64decode(username);
                password = Misc.base64decode(password);
            }
            catch (Exception e)
            {
                this.say("535 5.7.0 Error decoding user/pass");
                return;
            }

            if (conf.mailboxes.isValidPassword(username, password))
            {
                this.remoteAuth = true;
                this.log("Remote authenticated as: " + username + " (via AUTH LOGIN)");
                this.say("235 2.0.0 OK, go ahead");
            }
            else
            {
                this.remoteAuth = false;
                this.log("Remote failed to authenticate as: " + username);
                this.say("535 5.7.0 Authentication failed");
            }
        }

        /// <summary>
        /// Draws by rejection so that each remainder is equally likely. uint.MaxValue % 8999999 is
        /// 1967772, so limit is 4292999523, which is 477 times span. Draws at or above limit are
        /// repeated, and the result lies in 1000000..9999998.
        /// </summary>
        private static int nextChallengeNumber(RandomNumberGenerator rng)
        {
            byte[] buf = new byte[4];
            uint v;
            uint span = 8999999;
            uint limit = uint.MaxValue - (uint.MaxValue % span);
            do
            {
                rng.GetBytes(buf);
                v = BitConverter.ToUInt32(buf, 0);
            } while (v >= limit);
            return 1000000 + (int)(v % span);
        }

        public void processCramMD5()
        {
            String rndChallenge;
            // The challenge looks like "<1234567.7654321@host>". The same string is passed to
            // Misc.getHMAC later, so it must not change between being sent and being checked.
            using (RandomNumberGenerator r = new RNGCryptoServiceProvider())
            {
                rndChallenge = "<"
                    + nextChallengeNumber(r) 
                    + "." 
                    + nextChallengeNumber(r) 
                    + "@" 
                    + conf.getConfOption("HostName") 
                    + ">";
            }
            String[] authWords = new String[]{""};
            MailboxStruct mbox;
            String storedHash;

            // 2. challenge is sent in BASE64
            this.say("334 " + Misc.base64encode(rndChallenge) );

            // 3. Receipt of authentication string (BASE64)
            try
            {
                // The client answers with one base64 line that decodes to the user name and digest
                // separated by a space. A split that gives anything other than exactly two parts
                // is refused below.
                String cramMD5Cmd = fetchNextCmd();
                    authWords = Misc.base64decode(cramMD5Cmd).Split(' ');
            }
            catch (Exception e)
            {
                this.say("535 5.7.0 Error decoding user/pass");
                return;
            }

            if (authWords.Length != 2)
            {
                this.say("535 5.7.0 Error decoding user/pass");
                return;
            }

            // Find the mailbox
            mbox = new MailboxStruct();
            // An unknown user is refused before any hash is computed.
            if (!conf.mailboxes.findMailbox(authWords[0], ref mbox))
            {
               this.log("Remote failed to authenticate as: " + authWords[0] + "(via CRAM-MD5) - no such user");
               this.say("535 5.7.0 Authentication failed");
                return;
            }

            // Calculate local hash from challenge
            storedHash = Misc.getHMAC(rndChallenge, mbox.password);
            // The comparison is ordinal, so the client's digest must match the text Misc.getHMAC
            // returns exactly, including letter case.
            if (storedHash == authWords[1])
            {
                this.remoteAuth = true;
                this.log("Remote authenticated as: " + authWords[0] + " (via AUTH CRAM-MD5)");
                this.say("235 2.0.0 OK, go ahead");
            }
            else
            {
                this.remoteAuth = false;
                this.log("Remote failed to authenticate as: " + authWords[0]);
                this.say("535 5.7.0 Authentication failed");
            }
        }
        
        // email extractor+validator
        public String processEmail(String data)
        {
            // Extract email
            String email = Program.extractEmail(data);

            // Email must be enclosed between < and >
            if (email == null)
            {
                // On each failure the error reply is already sent here and null is returned, so
                // callers only skip the command.
                this.say("501 email address must be enclosed in < and >");
                return null;
            }

            // Validation
            if (!Program.isValidEmail(email))
            {
                this.say("553 email address does not seem to be valid");
                return null;
            }

            return email;
        }

        public void talkToClient()
        {
            String msgCmd;
            String[] msgWords;

            try
            {
                this.remoteAddress = socket.RemoteEndPoint.ToString().Split(':')[0];
            }
            catch (Exception e)
            {
                // If we don't get a remote address, terminate
                Program._Debug("SMTPClient (" + this.id + ") failed to aquire remote address. Terminating.");
                return;
            }

            // Check for blocked addresses
            if (conf.ipblocks.Matches(this.remoteAddress))
            {
                // A blocked host gets 451, and the session closes without reading any command.
                this.log("Address " + this.remoteAddress + " is blocked, session will be rejected.");
                this.say("451 Service unavailable");
                this.close("BLOCKED");
            }
            else
            {
                // Proceed as per RFC
                this.log("Incoming session from " + this.remoteAddress);
                this.say("220 quickSMTP v0.0.2 at your service");

                // Check if relay access is allowed
                this.relayAllowed = conf.iprelays.Matches(this.remoteAddress);
                // The relay right is fixed once per session from the address. Later checks combine
                // it with remoteAuth.
                this.log((this.relayAllowed) ? "This host is allowed to relay mail thru us" : "Relay for this host is denied");

                // Implementation
                try
                {
                    while (true)
                    {
                        // Did remote conn die?
                        if (this.socket.Connected == false)
                        {
                            // Connected reflects the socket state as of the last send or receive,
                            // so a dropped peer may only show up here after a failed operation.
                            this.log("Connection closure detected.");
                            this.close("CONN ERROR");
                            return;
                        }

                        // Get next command
                        msgCmd = fetchNextCmd();

                        // Check timeout
                        if (msgCmd == null)
                        {
                            // fetchNextCmd returns null only after a timeout, so this branch
                            // always ends the session as TIMEOUT.
                            if (this.sessionTimeout)
                            {
                                this.log("Timeout - maximum waiting time of " + 15 + " seconds reached.");
                                this.close("TIMEOUT");
                                return;
                            }
                        }
                        else
                        {
                            // The first word, upper-cased, selects the handler. MAIL and RCPT
                            // still pass the whole line to processEmail.
                            msgWords = msgCmd.Split(' ');
                       
                            // Check greeting
                            if ((this.greetingRcvd == false)
                                && (this.cmdsReqGreeting.Contains(msgWords[0].ToUpper())))
                            {
                                // The continue skips the switch, so the command has no other
                                // effect.
                                this.say("503 say HELO/EHLO first");
                                continue;
                            }

                            // else proceed with the command
                            switch (msgWords[0].ToUpper())
                            {
                                // we're only impl. 1 level of extensions
                                case "HELO":
                                case "EHLO":
                                    // A new transaction starts only when the greeting is accepted.
                                    // A refused second HELO keeps the current one.
                                    if (this.processHelo(msgWords))
                                        this.msg = new SMTPMessage(this.remoteName, this.remoteAddress);
                                    break;
                                // Send supported verbs
                                case "HELP":
                                    this.say("220 2.0.0 We support these commands: " + String.Join(",", cmdsSupported));
                                    break;
                                // Authentication
                                case "AUTH":
                                    // The PLAIN and LOGIN branches also require
                                    // SMTPAuthCramMD5Only not to be Y. Any other mechanism, or
                                    // PLAIN or LOGIN while that option is Y, falls through to the
                                    // unsupported reply.
                                    if (msgWords.Length < 2)
                                        this.say("500 5.5.1 Please specify LOGIN, PLAIN or CRAM-MD5 after AUTH");
                                    else if ((msgWords[1] != null)
                                        && (msgWords[1].ToUpper() == "PLAIN")
                                        && (conf.getConfOption("SMTPAuthCramMD5Only") != "Y"))
                                    {
                                        // Instant message
                                        String authArg;
                                        // Credentials come either as the third word of the AUTH
                                        // line or, after an empty "334 " prompt, on the next line,
                                        // which is read with logging hidden.
                                        if (msgWords.Length == 3)
                                        {
                                            authArg = msgWords[2];
                                        }
                                        else
                                        {
                                            this.say("334 ");
                                            authArg = fetchNextCmd(true);
                                        }
                                        this.processAuthPlain(authArg);
                                    }
                                    else if ((msgWords[1] != null)
                                        && (msgWords[1].ToUpper() == "LOGIN")
                                        && (conf.getConfOption("SMTPAuthCramMD5Only") != "Y"))
                                    {
                                        this.processAuthLogin(msgWords.Length == 3 ? msgWords[2] : null);
                                    }
                                    else if ((msgWords[1] != null)
                                        && (msgWords[1].ToUpper() == "CRAM-MD5"))
                                    {
                                        // CRAM-MD5 is accepted whatever SMTPAuthCramMD5Only says.
                                        this.processCramMD5();
                                    }
                                    else
                                    {
                                        this.say("500 5.5.1 Unsupported authentication type");
                                    }
                                    break;
                                case "MAIL":
                                    // Nothing checks for an earlier MAIL in the same transaction,
                                    // so a later one replaces the sender.
                                    String mailFrom = this.processEmail(msgCmd);
                                    if (mailFrom != null)
                                    {
                                        // Check that remote has the right if the sender is local
                                        if (conf.getConfOption("AllowLocalSendersFromAuth") == "Y")
                                        {
                                            // With AllowLocalSendersFromAuth set to Y, a sender in
                                            // a local domain needs relay rights or authentication.
                                            // The continue leaves the sender unset and sends no
                                            // further reply.
                                            if (conf.domains.isLocal(Program.extractDomain(mailFrom))
                                                && (!relayAllowed) && (!this.remoteAuth))
                                            {
                                                this.log(String.Format("Denied unauthorized local sender: {0}", mailFrom));
                                                this.say("553 5.7.1 Sender not permitted - authenticate first or ask for relay access");
                                                continue;
                                            }
                                        }

                                        // Otherwise we accept the from
                                        this.msg.setFrom(mailFrom);
                                        this.say("250 2.1.0 OK");
                                    }
                                    break;
                                case "RCPT":
                                    String mailTo = this.processEmail(msgCmd);
                                    if (mailTo != null)
                                    {
                                        String errorString = "";
                                        // The relay right comes either from the address list or
                                        // from a successful AUTH in this session.
                                        bool hasRelayRight = (this.relayAllowed || this.remoteAuth);
                                        if (this.isRcptOk(mailTo, hasRelayRight, ref errorString))
                                        {
                                            try
                                            {
                                                // Any exception from MessageDelivery turns its
                                                // message into the text of the 553 reply, and the
                                                // recipient is not added.
                                                MessageDelivery rcpt = new MessageDelivery(mailTo, conf);
                                                this.msg.msgRcpt.Add(rcpt);
                                                this.say("250 2.1.5 OK");
                                            }
                                            catch (Exception e)
                                            {
                                                this.say("553 " + e.Message);
                                                this.log("Message declined: " + e.Message);
                                            }
                                        }
                                        else
                                        {
                                            this.say(errorString);
                                            this.log("Message declined: " + mailTo + " (" + errorString + ")");
                                        }
                                    }
                                    break;
                                case "DATA":
                                    // DATA needs a sender and at least one recipient. Otherwise it
                                    // answers 503 and reads no body.
                                    if (this.msg.msgFrom == null)
                                    {
                                        this.say("503 4.4.4 before DATA we need MAIL FROM");
                                        break;
                                    }
                                    if (this.msg.msgRcpt.Count < 1)
                                    {
                                        this.say("503 4.4.4 we need at least one RCPT TO before DATA");
                                        break;
                                    }
                                    // If fetchData times out, the 500 reply goes out and
                                    // sessionTimeout stays set. The next fetchNextCmd then returns
                                    // null at once and the session closes as TIMEOUT.
                                    if (this.fetchData())
                                    {
                                        // The counters passed by reference are the session totals,
                                        // which close reads later.
                                        SMTPMessage.SMTPMessageSave msgSaveStatus = this.saveMessage(this.msg, ref this.msgsLocal, ref this.msgsRemote);
                                        switch (msgSaveStatus)
                                        {
                                            case SMTPMessage.SMTPMessageSave.OK:
                                                this.say("250 2.0.0 OK " + this.msg.queueId);
                                                break;
                                            case SMTPMessage.SMTPMessageSave.ErrorCreating:
                                                this.say("451 4.3.0 Unable to create local storage");
                                                break;
                                            case SMTPMessage.SMTPMessageSave.ErrorSaving:
                                                this.say("452 4.3.1 Unable to store the message (probably disk is full?)");
                                                break;
                                            case SMTPMessage.SMTPMessageSave.OtherError:
                                                this.say("554 5.3.0 Error saving the message");
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        this.say("500 4.4.2 error during DATA session");
                                    }
                                    // A fresh transaction follows every DATA, successful or not.
                                    // The greeting and authentication state are kept.
                                    this.msg = new SMTPMessage(this.remoteName, this.remoteAddress);
                                    break;
                                case "RSET":
                                    this.msg = new SMTPMessage(this.remoteName, this.remoteAddress);
                                    this.say("250 2.0.0 RSET okay");
                                    break;
                                case "NOOP":
                                    this.say("250 2.0.0 OK");
                                    break;
                                case "VRFY":
                                    this.say("252 2.0.0 Will accept message, send it.");
                                    break;
                                case "QUIT":
                                    // The reply is sent before close shuts the socket, and the
                                    // return ends the session thread.
                                    this.say("221 2.0.0 Hasta la vista!");
                                    this.close("OK");
                                    GC.Collect();
                                    return;
                                default:
                                    // Unknown verbs are answered without changing any state.
                                    this.say("500 5.5.2 We don't know " + msgWords[0]);
                                    break;
                            }
                        }
                    }

                }
                catch (ThreadAbortException e)
                {
                    // Raised when SMTPServer.stopClients aborts this thread. The session is closed
                    // with the PARENT REQUEST status.
                    Program._Debug("SMTP client thread " + this.id + " was requested to abort");
                    this.log("Aborting session due to parent server request");
                    this.close("PARENT REQUEST");
                }
            }
        }

        /// <summary>
        /// A recipient in a remote domain passes only with relay rights; one in a local domain must
        /// be deliverable to a local mailbox. resp is written only when the result is false, and
        /// the relayAllowed parameter here hides the field of the same name.
        /// </summary>
        public bool isRcptOk(String rcpt_email, bool relayAllowed, ref String resp)
        {
            // Check if we do relay for that remote domain (so we are able to accept a rcpt for remote)
            if (!conf.domains.isLocal(Program.extractDomain(rcpt_email)))
            {
                // If relay is allowed, pass it
                if (relayAllowed)
                {
                    return true;
                }                
                resp = "550 5.4.4 we do not accept mail for " + rcpt_email + " - relay is denied";
                return false;
            }
            // Check if there's a local user for this remote email
            if (conf.mailboxes.isDeliverableTo(rcpt_email))
            {
                return true;
            }
            else
            {
                resp = "550 5.1.1 no such local user: " + rcpt_email;
                return false;
            }
        }

        /// <summary>
        /// Saves a message, sorting the recipients into local or remote mail and the catch-all boxes.
        /// </summary>
        public SMTPMessage.SMTPMessageSave saveMessage(SMTPMessage msg, ref int local_msgs, ref int remote_msgs)
        {
            // local_msgs is the session's running total, so mboxesChanged below fires whenever any
            // message so far in the session was local, not only this one.
            List<MessageDelivery> remote_recipients = new List<MessageDelivery>();
            MailboxStruct mbox;
            String domain;
            SMTPMessage.SMTPMessageSave msgSaveStatus;

            // Process messages by their recipients
            foreach (MessageDelivery rcpt in msg.msgRcpt)
            {
                // Check if this is local or remote:
                if (rcpt.local_user == true)
                {
                    // LOCAL

                    // Add to local msg stats
                    local_msgs++;

                    // Get prerequisite values
                    mbox = new MailboxStruct();
                    // The domain is used only for the catch-all and catch-none lookups.
                    domain = Program.extractDomain(rcpt.rcpt);

                    // process local rcpt, primary map
                    if (conf.mailboxes.findMailbox(rcpt.rcpt, ref mbox))
                    {
                        // deliver into this mailbox (this will update mbox.lastModded, do not rely on it)
                        conf.mailboxes.putMessageInBox(msg.msgData, mbox);
                        // After delivery to the primary box, the same message can also go to the
                        // domain's catch-all box. findCatchAll overwrites mbox, so mbox names the
                        // catch-all from here on.
                        log(String.Format("Delivered {0} -> {1} (Local, {2}, {3} seconds)", msg.msgFrom, rcpt.rcpt, Misc.formatSize(msg.size), msg.timeToRcv.Seconds));

                        // Is there a catch-all assigned for local mailbox? (both can be present)
                        if (conf.mailboxes.findCatchAll(domain, ref mbox))
                        {
                            // deliver into that mailbox (this will update mbox.lastModded, do not rely on it)
                            conf.mailboxes.putMessageInBox(msg.msgData, mbox);
                            log(String.Format("Delivered {0} -> {1} (into catch-all box {2} for domain {3}", msg.msgFrom, rcpt.rcpt, mbox.email, domain));
                        }
                    }
                    else if (conf.mailboxes.findCatchNone(domain, ref mbox))
                    {
                        // catch-none (blackhole)
                        conf.mailboxes.putMessageInBox(msg.msgData, mbox);
                        // The catch-none box is used only when the recipient has no mailbox of its
                        // own. When neither exists, the recipient is only logged as rejected; it
                        // still counts in local_msgs and the method still returns OK.
                        log(String.Format("Delivered {0} -> {1} (into catch-none box {2} for domain {3}", msg.msgFrom, rcpt.rcpt, mbox.email, domain));
                    }
                    else
                    {
                        // no catch-none, no local mailbox nor catch-all
                        log(String.Format("Rejected message {0} -> {1} (no localbox nor routing path found)", msg.msgFrom, rcpt.rcpt));
                    }
                }
                else
                {
                    // REMOTE 

                    // Log impact
                    log(String.Format("Queued {0} -> {1} (Remote, {2}, {3} seconds)", msg.msgFrom, rcpt.rcpt, Misc.formatSize(msg.size), msg.timeToRcv.Seconds));

                    // Add remote msg stats
                    remote_msgs += 1;

                    // add to remote_recipients, to be delivered together
                    remote_recipients.Add(rcpt);
                }
            }

            // Save the local messages
            if (local_msgs > 0)
            {
                // Trigger pop3 mbox refresh
                conf.mailboxes.mboxesChanged();
            }

            // Save the remote messages
            if (remote_recipients.Count > 0)
            {
                // Replacing msgRcpt means the queued copy lists only the remote recipients. This
                // changes the caller's message object, which talkToClient replaces right after
                // DATA anyway.
                msg.msgRcpt = remote_recipients;
                msg.addReceivedHeader();
                // A save failure returns its status at once. Deliveries to local mailboxes made
                // above stay in place.
                msgSaveStatus = msg.saveMessage();
                if(msgSaveStatus == SMTPMessage.SMTPMessageSave.OK)
                {
                    // If required by conf
                    if (conf.getConfOption("ImmediateDelivery") != "N")
                    {
                        // ImmediateDelivery "just to it"
                        SMTPRemote n = new SMTPRemote(conf);
                        // Any ImmediateDelivery value other than N starts a thread that runs a
                        // queue pass for just this queue id. Otherwise the message waits in the
                        // queue for a full run.
                        n.QueueIDs = new String[] { msg.queueId };
                        // Run in separate thread
                        new Thread(new ThreadStart(n.processQueue))
                        {
                            Name = "Immediate SMTP delivery of " + msg.queueId
                        }.Start();
                    }
                }
                else
                {
                    return msgSaveStatus; // error caused in msg.saveMessage
                }
            }

            // This is reached once every remote recipient is saved or there were none, including
            // when local recipients were only logged as rejected.
            return SMTPMessage.SMTPMessageSave.OK;
        }
    }
}
