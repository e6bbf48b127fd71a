/*
 * Holds server-wide state shared by the SMTP and POP3 sides: connection and transfer counters,
 * shutdown flags, client id sequences, a start time for uptime, and a list of finished-connection
 * records. Id sequences and history ids are incremented before use, so each sequence starts at 1.
 * The finalizer writes some of the counters to the debug log.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System;

namespace quickSMTP
{
    class GenericServer
    {
        /// <summary>
        /// Incremented before being returned, so the first id handed out by getNextSMTPId or
        /// getNextPOP3Id is 1.
        /// </summary>
        private volatile int nextSMTPClientId = 0;
        private volatile int nextPOP3ClientId = 0;

        public volatile int inSMTPConnections = 0;
        public volatile int outSMTPConnections = 0;
        public volatile int inPOP3Connections = 0;

        public volatile int inSMTPXfer = 0;
        public volatile int outSMTPXfer = 0;

        public volatile int inPOP3Xfer = 0;
        public volatile int outPOP3Xfer = 0;

        /// <summary>
        /// Public flags; this class only stores them and never reads them itself.
        /// </summary>
        public volatile bool smtpShutdown = false;
        public volatile bool pop3Shutdown = false;
        /// <summary>
        /// Records passed to addToHistory are appended here in call order.
        /// </summary>
        public volatile List<ConnectionHistory> history = new List<ConnectionHistory>();
        public volatile int nextHistoryID = 0;
        public DateTime startedAt = DateTime.Now;

        public GenericServer()
        {
        }

        ~GenericServer()
        {
            Program._Debug(new List<string>()
            {
                "[GenericServer->DESTRUCTOR]",
                "  inSMTPConnections = "+this.inSMTPConnections.ToString(),
                "  inPOP3Connections = "+this.inPOP3Connections.ToString(),
                "  inPOP3Xfer = "+this.inPOP3Xfer.ToString(),
                "  outPOP3Xfer = "+this.outPOP3Xfer.ToString(),
                "[End]"
            }.ToArray());
        }

        public int getNextPOP3Id()
        {
            this.nextPOP3ClientId++;
            return this.nextPOP3ClientId;
        }

        public int getNextSMTPId()
        {
            this.nextSMTPClientId++;
            return this.nextSMTPClientId;
        }

        /// <summary>
        /// Replaces whatever id the record carried with the next number, so the first stored record
        /// gets id 1 and ids follow insertion order.
        /// </summary>
        public void addToHistory(ConnectionHistory h)
        {
            this.nextHistoryID++;
            h.id = this.nextHistoryID;
            this.history.Add(h);
        }

        /// <summary>
        /// Measured from startedAt, which is set at construction; Hours, Minutes and Seconds are
        /// what remains after whole days, e.g. 26h 5m 3s elapsed prints 1d 2h 5m 3s.
        /// </summary>
        public string getUptime()
        {
            TimeSpan uptime = DateTime.Now - this.startedAt;
            return String.Format("{0}d {1}h {2}m {3}s", uptime.Days, uptime.Hours, uptime.Minutes, uptime.Seconds);
        }

        /// <summary>
        /// Summary of one finished connection; its id is left at 0 by the constructor and assigned
        /// by addToHistory.
        /// </summary>
        public class ConnectionHistory
        {
            public int id = 0;
            public String type = "";
            public DateTime startedAt = DateTime.Now;
            public DateTime endedAt = DateTime.Now;
            public string remoteServer = "";
            public long xferIn = 0;
            public long xferOut = 0;
            public string termStatus = "";
            public int thread_id = 0;
            public ConnectionHistory(string inType,
                DateTime inStartedAt,
                DateTime inEndedAt,
                string inRemoteServer,
                long inXferIn,
                long inXferOut,
                string inTermStatus,
                int inThreadID)
            {
                this.type = inType;
                this.startedAt = inStartedAt;
                this.endedAt = inEndedAt;
                this.remoteServer = inRemoteServer;
                this.xferIn = inXferIn;
                this.xferOut = inXferOut;
                this.termStatus = inTermStatus;
                this.thread_id = inThreadID;
            }
        }
    }
}
