using System;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;


namespace quickSMTP
{
    /// <summary>
    /// One instance per queued message. Its connection fields are reused for each MX in turn, so
    /// sessions run one after another.
    /// </summary>
    class SMTP_Out
    {
        SMTPMessage m;
        Configuration conf;

        TcpClient client;
        NetworkStream stream;

        int bytesIn = 0;
        int bytesOut = 0;

        int thread_id = 0;

        /// <summary>
        /// Receiving session's debug log
        /// </summary>
        string session_transcript = "";
        string session_debug = "";

        /// <summary>
        /// Bool flag that is activated by the reception-check
        /// if no data comes before threshold in seconds.
        /// </summary>
        bool sessionTimeout = false;

        string dataBuffer = "";
        DateTime lastReceived = DateTime.Now;

        /// <summary>
        /// {0} host name, {1} recipient, {2} reason, {3} original message text.
        /// </summary>
        string msgTxt_ReturnBack = "Dear sender,\r\n\r\nThis is quickSMTP at {0} returning back your message to {1}, because:\r\n{2}\r\n\r\n---- Your message ----\r\n\r\n{3}";

        #region Constructors and destructors
        ////////////////////////////////
        //Constructors and destructors//
        ////////////////////////////////
        #region SMTP_Out
        /// <summary>
        /// Constructor - stores references for local SMTPMessage and Configuration object.
        /// </summary>
        /// <param name="inMsg">A working SMTPMessage object.</param>
        /// <param name="inConf">A Configuration instance object.</param>
        public SMTP_Out(SMTPMessage inMsg, Configuration inConf)
        {
            this.m = inMsg;
            this.conf = inConf;
            // The id tags every log line of this delivery.
            this.thread_id = Program.genericServer.getNextSMTPId();
            // The body is loaded here because DATA and the bounce text both use msgData.
            this.m.loadMessageBody();
        }
        #endregion
        #region ~SMTP_Out
        /// <summary>
        /// Destructor
        /// </summary>
        ~SMTP_Out()
        {
        }
        #endregion
        #endregion

        #region log
        /// <summary>
        /// Log tidbits to Configuration logger
        /// </summary>
        /// <param name="s"></param>
        void log(string s)
        {
            // CR and LF are replaced so every log entry stays on one line.
            conf.logQueueMsg(s.Replace("\r", "<LF>").Replace("\n", "<CR>"), this.thread_id);
        }
        #endregion
        #region putInTranscript
        /// <summary>
        /// transcript-builder
        /// </summary>
        /// <param name="s"></param>
        private void putInTranscript(string s)
        {
            this.session_transcript += s.Replace("\r", "<LF>").Replace("\n", "<CR>") + Environment.NewLine;
        }
        #endregion

        #region deliver
        /// <summary>
        /// Attempt to deliver the currently loaded SMTPMessage 
        /// object to its recepients and act according to the results
        /// </summary>
        /// <returns>SMTPMessage object after the atttempt</returns>
        public SMTPMessage deliver()
        {
            // Preload configuration option of Max Attemtps
            int maxAttempts = conf.getConfOptionInt("GiveUpAttempts");

            // This variable will hold email text in case we need to reject
            // the message and morph it to a new email to the sender
            string returnBackText;

            // Announce that we're going towards the Outgoing SMTP Courier
            this.log("Message [" + m.queueId + "]");

            // Will store temporary server's results
            OutgoingDeliveryStatus r;

            // Go through recepients
            foreach (MessageDelivery mr in m.msgRcpt)
            {
                // Skip if delivery already attempted too many times
                if (!mr.delivered && mr.attempts > maxAttempts)
                {
                    this.log("EXCEEDED max attempts (" + maxAttempts + ") trying to deliver to <" + mr.rcpt + ">");
                    // With attempts -1 and delivered false, later runs skip this recipient without
                    // a log line.
                    mr.attempts = -1; // now mark as "failed"
                }
                else if (mr.delivered && mr.attempts < 0)
                {
                    // No further action for a bounced recipient; the loop moves on.
                    this.log("SKIPPING <" + mr.rcpt + "> because previously failed.");
                }
                // Skip if ignoring entire message
                else if(!mr.delivered && mr.attempts < 0) { continue; }
                else if (mr.delivered && mr.attempts > -1)
                {
                    this.log("SKIPPING <" + mr.rcpt + "> because already delivered.");
                    continue;
                }
                // Attempt to deliver
                else if (!mr.delivered)
                {
                    // But before we try to deliver, fetch MX server
                    try { mr.mx_server = String.Join(",", DnsMx.GetMXRecords(mr.rcpt.Split('@')[1])); }
                    catch (Exception) {
                        // Any lookup exception freezes the recipient, including an address with no
                        // '@' where Split(...)[1] throws. With attempts -1 it is skipped on every
                        // later run.
                        this.log("NO VALID SERVER FOR <" + mr.rcpt + "> - freezing message");
                        mr.attempts = -1;
                        continue;
                    }

                    // The attempt counter and timestamp change only after a lookup that did not
                    // throw; a frozen recipient keeps its old values.
                    r = singleDelivery(mr);
                    mr.attempts++;
                    mr.last_attempt = System.DateTime.Now;
                    switch (r.session.code)
                    {
                        #region Success/Fail
                        #region tempFailStatuses
                        case SMTPStatusCodes.OK:
                            mr.delivered = true;
                            this.log("DELIVERED");
                            break;
                        case SMTPStatusCodes.TempFail:
                        case SMTPStatusCodes.NetworkFailure:
                                // before we quit - is maximum exceeded?
                                if (mr.attempts > maxAttempts) {
                                    this.log("FAILED: Exceeded maximum delivery attempts");
                                    returnBackText = string.Format(this.msgTxt_ReturnBack,
                                                                    this.conf.getConfOption("HostName"),
                                                                    mr.rcpt,
                                                                    string.Format("Exceeded maximum delivery attempts of {0}", maxAttempts),
                                                                    this.m.msgData);
                                    // The bounce goes to the original sender and quotes the whole
                                    // message text.
                                    Program.smtpRemote.sendMessage(this.m.msgFrom, "*** FAILED to deliver your message ***", returnBackText);
                                    // delivered true with attempts -1 marks a bounced recipient.
                                    // Later runs take the "previously failed" branch and never
                                    // retry or bounce it again.
                                    mr.delivered = true;
                                    mr.attempts = -1;
                                }
                                else { 
                                    this.log("DEFERRED (" + mr.attempts + "/" + maxAttempts + "): " + r.session.extendedInfo);
                                }
                            break;
                        #endregion

                        #region permFailStatuses
                        case SMTPStatusCodes.Failed:
                        case SMTPStatusCodes.NoMXFound:
                        case SMTPStatusCodes.FailedFrom:
                        case SMTPStatusCodes.FailedRcpt:
                        case SMTPStatusCodes.FailedData:
                        case SMTPStatusCodes.FailedTransmission:
                            this.log("FAILED: " + r.session.extendedInfo);
                            returnBackText = string.Format(this.msgTxt_ReturnBack,
                                                                this.conf.getConfOption("HostName"),
                                                                mr.rcpt,
                                                                r.session.extendedInfo,
                                                                this.m.msgData);
                            Program.smtpRemote.sendMessage(this.m.msgFrom, "*** FAILED to deliver your message ***", returnBackText);
                            mr.delivered = true;
                            mr.attempts = -1;
                            break;
                        #endregion
                        #endregion
                        default:
                            throw new Exception("Unknown session result code: " + r.session.code.ToString() + Environment.NewLine + 
                                                "Session debug transcript: " + Environment.NewLine + session_debug);
                    }
                }
            }

            // Act according to deliveries:
            // Delete if completed and not set otherwise
            // Otherwise save its modified header
            if (m.AllDeliveriesCompleted && this.conf.getConfOption("DoNoEraseFromQueue") != "Y")
            {
                if (m.deleteMessage()) {
                    this.log("ERASED from queue");
                }
                else {
                    // Saving the header keeps the delivery states, so a later run sees everything
                    // done and tries the erase again.
                    m.saveMessageHeader();
                    this.log("ERASE FAILED, will be removed during next run.");
                }
            }
            else {
                // Undelivered or kept messages keep their per-recipient states in the header for
                // the next run.
                this.m.saveMessageHeader();
            }

            return this.m;
        }
        #endregion

        #region singleDelivery
        /// <summary>
        /// Execute a single delivery attempt to one recepient
        /// </summary>
        /// <param name="rcpt">Reference to the delivery object</param>
        /// <returns>ENUM of the result</returns>
        private OutgoingDeliveryStatus singleDelivery(MessageDelivery rcpt)
        {
            // mx_server holds the comma-joined MX list from deliver(), tried in that order.
            string[] mxRecords = rcpt.mx_server.Split(',');
            OutgoingDeliveryStatus rv; rv = new OutgoingDeliveryStatus();
            rv.toMX = "";

            foreach (string mxRecord in mxRecords)
            {
                this.log("Receipient <" + rcpt.rcpt + "> via MX [" + mxRecord + "]");
                rv.toMX = mxRecord;

                rv.session = this.talkToRemote(rcpt, mxRecord);

                // if Undefined - check for "very abnormal states"
                switch (rv.session.code)
                {
                    // Inside the talk loop rv.code is set only just before a break, and an exception
                    // there sets NetworkFailure. Were either left Undefined, this rethrow would take
                    // it out of deliver() before the message header is saved.
                    case SMTPStatusCodes.Undefined:
                    case SMTPStatusCodes.OtherFailure:
                        throw new Exception("Error during outgoing SMTP session. Session debug transcript:" + Environment.NewLine + this.session_debug);
                }

                // Only temporary and network failures move on to the next MX; success or a
                // permanent failure stops the list.
                switch (rv.session.code)
                {
                    case SMTPStatusCodes.OK:
                        // Everything was ok
                        return rv;
                    case SMTPStatusCodes.TempFail:
                    case SMTPStatusCodes.NetworkFailure:
                        break;
                    case SMTPStatusCodes.Failed:
                    case SMTPStatusCodes.FailedFrom:
                    case SMTPStatusCodes.FailedRcpt:
                    case SMTPStatusCodes.FailedData:
                    case SMTPStatusCodes.FailedTransmission:
                        return rv;
                }
            }
            // If every MX deferred, this is the last MX's result, and toMX names that MX.
            return rv;
        }
        #endregion

        #region Data transfers
        ////////////////////////
        //Data transfer region//
        ////////////////////////
        #region timeout
        private bool timeout()
        {
            // The session is dropped once 15 s pass with no bytes received, e.g. last data at
            // 10:00:00 means timeout after 10:00:15.
            return (this.lastReceived.AddSeconds(15) < DateTime.Now);
        }
        #endregion
        #region transferFromSocket
        private void transferFromSocket() {
            // With nothing pending the loop sleeps 100 ms, so the timeout is checked about ten
            // times a second.
            if (this.stream.DataAvailable) this.receiveData();
            else
                System.Threading.Thread.Sleep(100);

            // Inactivity test
            if (this.timeout()) { this.sessionTimeout = true; }
        }
        #endregion
        #region receiveData
        private void receiveData()
        {
            try
            {
                // One Read may return part of a line; the pieces are joined in dataBuffer.
                Byte[] bytes = new Byte[1000000];

                if(!this.stream.DataAvailable) { return; }

                Int32 x = stream.Read(bytes, 0, bytes.Length);
                // ASCII decoding turns bytes above 0x7F into '?'.
                dataBuffer += Encoding.ASCII.GetString(bytes, 0, x);

                this.bytesIn += x;
                this.lastReceived = DateTime.Now;
            }
            catch (Exception)
            {
                this.log("Error ocurred while receiving from remote");
            }
        }
        #endregion
        #region fetchNextCmd
        private string fetchNextCmd()
        {
            string rv;
            while (true)
            {
                // Parse data from stack if any, only one at a time!
                transferFromSocket();
                if (sessionTimeout) { return null; }
                // Only CRLF ends a reply line; a bare LF stays in the buffer.
                int pos = dataBuffer.IndexOf("\r\n");
                if (pos > -1)
                {
                    rv = dataBuffer.Substring(0, pos);
                    // The remainder is kept, so a read holding several lines yields them one per
                    // call.
                    dataBuffer = dataBuffer.Substring(pos + 2);
                    this.log("<<< " + rv);
                    this.session_transcript += "<<< " + rv + Environment.NewLine;
                    return rv;
                }
            }
        }
        #endregion
        #endregion


        #region talkToRemote
        /// <summary>
        /// One-conversation's function, try to deliver specified recepient
        /// using designated MX-server and talking in SMTP
        /// </summary>
        /// <param name="rcpt">Message delivery that needs performing</param>
        /// <param name="mx_server">Remote MX-server to deliver to</param>
        /// <returns>Some results</returns>
        private RemoteSessionStatus talkToRemote(MessageDelivery rcpt, string mx_server)
        {
            RemoteSessionStatus rv;

            // Stages are used as jump-points during the session and
            // are also important in what is and is not accepted during
            // the session... a sort of built-in command-filer
            string stage = "SayHello";
            // The session state
            DateTime startTimestamp = DateTime.Now;

            // Initialize the session's EOL string
            string EOL = Environment.NewLine;

            // Initialize outgoing SessionStatus
            rv.SMTPCode = ""; // Initializer
            rv.extendedInfo = "";
            rv.code = SMTPStatusCodes.Undefined;

            // Initialize instance variables used
            this.session_debug = ""; // Restart debug report
            // The transcripts are kept per MX session; only the last one survives in the instance.
            this.session_transcript = "";
            // Unread text from an earlier MX must not be parsed as this server's reply.
            this.dataBuffer = "";

            #region Initialize SMTP session - open connection
            ///////////////////////////////////////////////////
            //Initialize SMTP session - open connection//////
            /////////////////////////////////////////////////
            
            // #1 - Open an SMTP connection to remote server and initialize
            //      all needed objects before attempting to talk
            sessionTimeout = false;   // Disable this flag since we are in control of the connection

            try
            {
                // The 15 s window starts before Connect. If the connect takes 10 s, only about 5 s
                // remain for the 220 greeting.
                lastReceived = DateTime.Now;    // Die at 15 seconds if no response is given.
                client = new TcpClient();
                client.Connect(mx_server, 25);
                client.ReceiveTimeout = 15 * 1000;
                client.SendTimeout = 15 * 1000;
                stream = client.GetStream();
                // Counters restart per connection, so each history entry holds one MX's traffic
                // only.
                this.bytesIn = 0; this.bytesOut = 0;
            }
            catch (Exception ex)
            {
                // A failed connect returns before QUIT, history and statistics, so such attempts
                // are not counted in outSMTPConnections.
                if (client != null) { client.Close(); }
                rv.code = SMTPStatusCodes.NetworkFailure;
                rv.extendedInfo = ex.Message;
                return rv;
            }
            #endregion

            string cmdFromRemote;
            #region Attempt to talk to remote MX-Server

            ///////////////////////////
            //Talk to remote server//
            ///////////////////////
            try
            {
                cmdFromRemote = "";
                while (true)
                {
                    if(!this.client.Connected)
                    {
                        this.session_debug += "NETWORK CONNECTION TERMINATED" + EOL;
                        this.log("Connection terminated");
                        rv.code = SMTPStatusCodes.NetworkFailure;
                        break;
                    }

                    // Wait for command from remote and handle its timeout
                    if ((cmdFromRemote = this.fetchNextCmd()) == null)
                    {
                        if (sessionTimeout) {
                            this.session_debug += "NETWORK TIMEOUT - WE WILL TERMINATE" + EOL;
                            this.log("Session timeout of " + 15 + " seconds reached.");
                            rv.code = SMTPStatusCodes.NetworkFailure;
                            break;
                        }
                    }
                    this.session_debug += "<<< " + cmdFromRemote + EOL;

                    // Break down the packet from the remote
                    string rCode = cmdFromRemote.Substring(0, 3);
                    string rMssg = cmdFromRemote.Length > 4 ? cmdFromRemote.Substring(4) : "";
                    // Only the last line of a multi-line reply is acted on: "250-SIZE" is skipped
                    // and "250 OK" is handled. A bare "250" counts as final with empty text.
                    bool rInterimCmd = cmdFromRemote.Length > 3 && cmdFromRemote.Substring(3, 1) == "-";

                    this.session_debug += string.Format("Code '{0}', text '{1}', interimCmd '{2}'" + EOL, rCode, rMssg, rInterimCmd);

                    // Handle some commands directly
                    if (rInterimCmd) { this.session_debug += "Skipping interim command" + EOL; continue; }

                    // A 421 at any stage ends the session as a temporary failure, so the MX loop
                    // tries the next server.
                    if (rCode == "421")
                    {
                        // Invalid - A foreign server is requesting to close the channel
                        // without the local host request, meaning it cannot accept messages
                        // at this stage
                        this.log("Remote requested to close the channel!");
                        this.session_debug += "Remote requested to close the channel" + EOL;
                        rv.code = SMTPStatusCodes.TempFail;
                        rv.extendedInfo = cmdFromRemote;
                        break;
                    }

                    // For the sake of simplicity - put command in stage as well in first if parent
                    this.session_debug += "Stage is: " + stage + EOL;

                    // Preparation for output is for all stages - ultimate failure code
                    // is generated outside of the stage logic
                    rv.SMTPCode = rCode;
                    // The latest reply line becomes the failure text unless a branch below
                    // overwrites it, and it reaches the bounce message.
                    rv.extendedInfo = cmdFromRemote;

                    #region Handle the remote response in-stage
                    // Depending on our session stage, handle remote's repsonses accordingly,
                    // sending data if needed
                    #region SayHello
                    // Remote says hello, attempt to say hello
                    if (stage == "SayHello")
                    {
                        if (rCode == "220") // You are welcome - send Ehlo
                        {
                            string cmd = "EHLO " + this.conf.getConfOption("HostName");
                            this.sendToServer(cmd);

                            this.session_debug += ">>> " + cmd + EOL;
                            stage = "SaidHello";
                            // The continue is required: without it the SaidHello block below would
                            // judge this same 220 as the reply to EHLO and end the session.
                            continue;
                        }
                        else
                        {
                            rv.code = SMTPStatusCodes.TempFail;
                            rv.extendedInfo = "Remote did not properly greeted us with HELO/EHLO";
                            this.session_debug += "Remote did not properly greeted us with HELO/EHLO" + EOL;
                            break;
                        }
                    }
                    #endregion
                    #region SaidHello
                    if (stage == "SaidHello")
                    {
                        // Said hello after remote said hello, now we 
                        if (rCode == "250")
                        {
                            this.session_debug += "Correct response to our EHLO, going forward" + EOL;
                            stage = "SendMailFrom";
                        }
                        else
                        {
                            // Any reply but 250 to EHLO is treated as temporary.
                            rv.code = SMTPStatusCodes.TempFail;
                            rv.extendedInfo = "Bad response to greeting: " + cmdFromRemote;
                            rv.SMTPCode = rCode;
                            this.session_debug += "Bad response to greeting: " + cmdFromRemote + EOL;
                            break;
                        }
                    }
                    #endregion
                    #region SendMailFrom... and on!
                    // This block runs in the same pass as the reply that set the stage, so a 250
                    // to EHLO sends MAIL FROM at once. Each "Send" test is a plain if and each
                    // "Sent" test an else-if. That way a command is sent in one pass and its reply
                    // is judged only in the next. Reordering these blocks breaks that pairing.
                    if (stage == "SendMailFrom")
                    {
                        // Send "MAIL FROM" command
                        string cmd = "MAIL FROM:<" + this.m.msgFrom + ">";
                        this.sendToServer(cmd);

                        this.session_debug += ">>> " + cmd + EOL;
                        stage = "SentMailFrom";
                    }
                    else if (stage == "SentMailFrom")
                    {
                        if (rCode == "250")
                        {
                            this.session_debug += "MAIL FROM accepted, going forward" + EOL;
                            stage = "SendRcptTo";
                        }
                        else
                        {
                            rv.code = SMTPStatusCodes.FailedFrom;
                            this.session_debug += "MAIL FROM failed";
                            break;
                        }
                    }
                    if (stage == "SendRcptTo")
                    {
                        string cmd = "RCPT TO:<" + rcpt.rcpt + ">";
                        this.sendToServer(cmd);

                        this.session_debug += ">>> " + cmd + EOL;
                        stage = "SentRcptTo";
                    }
                    else if (stage == "SentRcptTo")
                    {
                        // Only 250 and 251 (will forward) advance. Other codes count as permanent
                        // unless they are 450 to 452.
                        if ((rCode == "250") || (rCode == "251"))
                        {
                            this.session_debug += "RCPT TO accepted, going forward" + EOL;
                            stage = "SendData";
                        }
                        // 450 - Mailbox exists, but not accessible
                        // 451 - aborted: local error (disk space?)
                        // 452 - insufficient server storage
                        else if ((rCode == "450") || (rCode == "451") || (rCode == "452"))
                        {
                            this.session_debug += "450/1/2 code after RCPT TO - assuming temporary failure" + EOL;
                            rv.code = SMTPStatusCodes.TempFail;
                            break;
                        }
                        else
                        {
                            this.session_debug += "RCPT TO failed, assuming permanent failure" + EOL;
                            rv.code = SMTPStatusCodes.FailedRcpt;
                            break;
                        }
                    }
                    if (stage == "SendData")
                    {
                        // Send "DATA" command
                        this.sendToServer("DATA");

                        this.session_debug += ">>> DATA" + EOL;
                        stage = "SentData";
                    }
                    else if (stage == "SentData")
                    {
                        if (rCode == "354")
                        {
                            this.session_debug += "DATA accepted, going forward" + EOL;
                            stage = "SendMessage";
                        }
                        // 451 - aborted: local error (disk space?)
                        // 554 - no SMTP service, or server reject
                        // 500 - command syntax error
                        // 501 - syntax error
                        // 503 - no valid recepients (or no RCPT TO)
                        else if (rCode == "451")
                        {
                            // Only 451 after DATA is retried; the permanent 5yz codes above and any
                            // other non-354 reply bounce.
                            rv.code = SMTPStatusCodes.TempFail;
                            this.session_debug += "DATA failed, assuming temporary failure" + EOL;
                            break;
                        }
                        else
                        {
                            rv.code = SMTPStatusCodes.FailedData;

                            this.session_debug += "DATA failed, assuming permanent failure" + EOL;
                            break;
                        }
                    }
                    if (stage == "SendMessage")
                    {
                        // Lines starting with "." are doubled first. The appended "\r\n." plus the
                        // CRLF added by sendDataToServer forms the CRLF.CRLF end marker, and
                        // "\r\n" before the dot keeps it on its own line.
                        this.sendDataToServer(dotStuff(this.m.msgData) + "\r\n.");

                        this.session_debug += ">>> [MESSAGE ITSELF]" + EOL;
                        stage = "SentMessage";
                    }
                    else if (stage == "SentMessage")
                    {
                        if (rCode == "250")
                        {
                            this.session_debug += "Transmission successfuly confirmed" + EOL;
                            rv.code = SMTPStatusCodes.OK;
                            break;
                        }
                        else if(rCode.Substring(0,1) == "4") // 4yz = Client - retry
                        {
                            // Any 4yz after the message body is retried; everything else except
                            // 250 bounces.
                            this.session_debug += "Code " + rCode + ", assuming temporary failure" + EOL;
                            rv.code = SMTPStatusCodes.TempFail;
                            break;
                        }
                        else
                        {
                            this.session_debug += "Code " + rCode + ", assuming permament failure" + EOL;
                            rv.code = SMTPStatusCodes.FailedTransmission;
                            break;
                        }
                    }
                    #endregion
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A failed read or write, or a reply too short to parse, ends the session as a
                // network failure, which is retried.
                rv.code = SMTPStatusCodes.NetworkFailure;
                rv.extendedInfo = ex.Message;
            }
            #endregion

            #region Terminate SMTP session
            /////////////////////////////////
            //Terminate SMTP session
            ///////////

            // Say our last QUIT
            try
            {
                this.sendToServer("QUIT");
                this.session_debug += ">>> QUIT" + EOL;
            }
            catch (Exception)
            {
                // A dead stream fails the QUIT write; the client is closed all the same.
            }

            // The QUIT reply is not awaited.
            client.Close();
            stream = null;
            #endregion


            #region Finalize logging
            string logResult = "?";
            switch (rv.code)
            {
                case SMTPStatusCodes.OK:
                    logResult = "OK";
                    break;
                case SMTPStatusCodes.Failed:
                case SMTPStatusCodes.NoMXFound:
                case SMTPStatusCodes.FailedFrom:
                case SMTPStatusCodes.FailedRcpt:
                case SMTPStatusCodes.FailedData:
                case SMTPStatusCodes.FailedTransmission:
                    logResult = "FAILED";
                    break;
                case SMTPStatusCodes.TempFail:
                case SMTPStatusCodes.NetworkFailure:
                    logResult = "DEFERRED";
                    break;
            }

            this.session_debug += string.Format("Server '{0}', bytesIn '{1}', bytesOut '{2}', Status '{3}'",
                                                 mx_server,
                                                 this.bytesIn,
                                                 this.bytesOut,
                                                 logResult);

            Program.genericServer.addToHistory(new GenericServer.ConnectionHistory("SMTP-Out",
                                                                                    startTimestamp,
                                                                                    DateTime.Now,
                                                                                    mx_server,
                                                                                    this.bytesIn,
                                                                                    this.bytesOut,
                                                                                    logResult,
                                                                                    this.thread_id));
            // Counted for every connected session, deferred and failed included.
            Program.genericServer.outSMTPConnections++;
            Program.genericServer.outSMTPXfer += this.bytesOut;
            Program.genericServer.inSMTPXfer += this.bytesIn;

            Program._Debug("---- Transcript of " + this.m.queueId + " via " + mx_server + "----" + EOL + 
                            this.session_debug + EOL +
                            "-----------------------------");
            #endregion

            return rv;
        }
        #endregion

        #region ESMTP server responses and macros
        ///////////////////////////////////////////////////
        //ESMTP server responses and macros
        ///////////////////////////////////////////////////
        private enum SMTPStatusCodes
        {
            /// <summary>
            /// Invalid - status undefined
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// Invalid - failure of any kind
            /// </summary>
            OtherFailure = 4,
            /// <summary>
            /// Operation completed successfully
            /// </summary>
            OK = 1,
            /// <summary>
            /// Operation cannot complete at this time, although if labeled
            /// retries can be attempted.
            /// 
            /// This code should apply also when a failure code is received
            /// at a stage the server does not know (command-wise) about.  
            /// </summary>
            TempFail = 3,
            /// <summary>
            /// Invalid - network failure during session
            /// </summary>
            NetworkFailure = 5,
            /// <summary>
            /// operation failed because no relevant MX-server found
            /// </summary>
            NoMXFound = 6,
            /// <summary>
            /// Operation failed, if a command string, the command needs correction,
            /// if a relevant case, indicator that orders not to retry
            /// </summary>
            Failed = 2,
            /// <summary>
            /// Failed in MAIL FROM stage
            /// </summary>
            FailedFrom = 7,
            /// <summary>
            /// Failed in RCPT TO stage
            /// </summary>
            FailedRcpt = 8,
            /// <summary>
            /// Failed in DATA stage
            /// </summary>
            FailedData = 9,
            /// <summary>
            /// Operation failed at the mail transmission itself
            /// </summary>
            FailedTransmission = 10
        }
        #endregion
        #region send response
        ///////////////////////
        //Send to remoteServer/
        /////////////////////
        private void sendToServer(string t)
        {
            // Our command, with CrLf appended (since we want to send a command)
            Byte[] b = System.Text.Encoding.ASCII.GetBytes(t + "\r\n");

            // Send it
            stream.Write(b, 0, b.Length);
            stream.Flush();

            // CR and LF are stripped so the log stays one line per command.
            this.log(">>> " + t.Replace("\r", "").Replace("\n", ""));
            this.session_transcript += ">>> " + t.Replace("\n", "<CR>").Replace("\r", "<LF>") + Environment.NewLine;

            // update our statistics
            bytesOut += t.Length;
        }
        /// <summary>
        /// Doubles the leading dot of every line (RFC 5321, 4.5.2)
        /// </summary>
        private static string dotStuff(string data)
        {
            // Null or empty input comes back unchanged.
            if (string.IsNullOrEmpty(data)) { return data; }
            // A dot at the very start has no preceding "\n", so the Replace below would miss it.
            if (data.StartsWith(".")) { data = "." + data; }
            // "a\r\n.b" becomes "a\r\n..b", so the receiver strips one dot back and does not see
            // an early end of data.
            return data.Replace("\n.", "\n..");
        }
        private void sendDataToServer(string t)
        {
            // The data, with CrLf appended (since we want to send a command)
            Byte[] b = System.Text.Encoding.UTF8.GetBytes(t + "\r\n");

            // Send it
            stream.Write(b, 0, b.Length);
            stream.Flush();

            // Only the size is logged, never the message content.
            this.log(string.Format(">>> [DATA: {0}] ", Misc.formatSize(t.Length)));
            this.session_transcript += string.Format(">>> [DATA: {0}]", Misc.formatSize(t.Length)) + Environment.NewLine;

            // update our statistics
            bytesOut += b.Length;
        }
        #endregion

        #region OutgoingDeliveryStatus and RemoteSessionStatus Structures
        /////////////////////////////////////////////////////////////////////
        //OutgoingDeliveryStatus and RemoteSessionStatus Structures//////////
        ///////////////////////////////////////////////////////////////////
        private struct OutgoingDeliveryStatus
        {
            /// <summary>
            /// toMX holds the last MX tried, whatever the outcome.
            /// </summary>
            public RemoteSessionStatus session;
            public string toMX;
        }
        private struct RemoteSessionStatus
        {
            public SMTPStatusCodes code;
            public string SMTPCode;
            public string extendedInfo;
        }
        #endregion
    }
}
