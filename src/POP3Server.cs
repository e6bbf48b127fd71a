/*
 * Runs a blocking TCP listener for POP3 on the configured IP and ListenPortPOP, handing each
 * accepted socket to a new POP3Client whose talkToClient runs on its own thread. Each thread and
 * its client instance are kept together in clientsPool, and after every accept purgeClients drops
 * the entries whose threads have ended. startListener only returns through an exception. Aborting
 * the thread that runs it lands in the ThreadAbortException handler, which closes the listening
 * socket, clears started and aborts every live client thread through stopClients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace quickSMTP
{
    class POP3Server
    {
        private Configuration conf;

        public bool started = false;

        public List<client> clientsPool = new List<client>();

        /// <summary>
        /// A struct, so each copy taken from the pool carries the same Thread and POP3Client
        /// references; both fields are set once, before the entry is added.
        /// </summary>
        public struct client
        {
            public Thread t;           // The actual thread
            public POP3Client pop;     // POP3 Client instance
        }

        public POP3Server(Configuration inConf)
        {
            conf = inConf;
        }

        /// <summary>
        /// The finalizer only swaps in an empty pool and logs; no client thread is stopped here.
        /// </summary>
        ~POP3Server()
        {
            List<string> logStr = new List<string>();
            logStr.Add("[POP3Server->DESTRUCTOR]");
            this.clientsPool = new List<client>();
            logStr.Add("  clientsPool structure reset");
            logStr.Add("[End]");
            Program._Debug(logStr.ToArray());
        }

        public void stopClients()
        {
            List<string> logStr = new List<string>();
            logStr.Add("[POP3Server->stopClients()]");
            logStr.Add("  clientsPool count: " + this.clientsPool.Count.ToString());
            int stoppedCount = 0;
            // Entries are left in the pool after their threads are aborted; purgeClients removes
            // them once they are no longer alive.
            foreach (client c in this.clientsPool)
            {
                if (c.t.IsAlive)
                {
                    stoppedCount++;
                    logStr.Add("! Stopping running client (" + c.t.Name + ") socket for " + c.pop.remoteAddress);
                    // Abortthread for client
                    try
                    {
                        // Any exception from Abort is swallowed so one client cannot stop the loop
                        // over the rest.
                        c.t.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            logStr.Add("[End]");
            Program._Debug(logStr.ToArray());            
        }

        /// <summary>
        ///  Check for clients that aren't alive and remove them from the pool.
        /// </summary>
        public void purgeClients()
        {
            List<string> logStr = new List<string>();
            logStr.Add("[POP3Server->purgeClients()]");
            logStr.Add("  clientsPool count: " + this.clientsPool.Count.ToString());
            // Dead indexes are gathered first because removing entries while scanning forward
            // would shift the ones not yet checked.
            List<int> removedThreads = new List<int>();
            for (int x = 0; x < this.clientsPool.Count; x++)
            {
                if (this.clientsPool[x].t.IsAlive == false)
                {
                    removedThreads.Add(x);
                }
            }
            logStr.Add("  Non-alive clients: " + removedThreads.Count);
            // Removing from the highest index down keeps the remaining indexes valid: with dead
            // entries at 1 and 3 in a pool of 5, removing 3 and then 1 is correct, while removing
            // 1 first would move the old #3 to index 2.
            removedThreads.Reverse();
            foreach (int i in removedThreads)
            {
                // Simply removing the entry doesn't stop the thread
                try
                {
                    this.clientsPool.RemoveAt(i);
                    logStr.Add("  #" + i.ToString() + " successfully removed after forceTerminate()");
                }
                catch (Exception ex)
                {
                    logStr.Add("  #" + i.ToString() + " gave exception: " + ex.Message);
                }
            }
            logStr.Add("  clientsPool count: " + this.clientsPool.Count.ToString());
            // A collection is forced only when at least one entry was removed.
            if (removedThreads.Count > 0)
            {
                // fire away GC
                GC.Collect();
                logStr.Add("  Garbage collector called");
            }
            logStr.Add("[End]");
            Program._Debug(logStr.ToArray());
        }

        public void startListener()
        {
            // Create a new listener

            IPEndPoint ie = null;
            Socket s = null;

            // Each start begins with an empty pool, dropping any entries left from an earlier run.
            this.clientsPool = new List<client>();

            // Get config options
            int ListenPortPOP = this.conf.getConfOptionInt("ListenPortPOP");

            try
            {
                ie = new IPEndPoint(Program.Conf.c_ListenOnIP, ListenPortPOP);
                s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            catch (SocketException)
            {
                this.conf.logMsg(String.Format("Unable to start listener on {0} port {1}", ie.Address.ToString(), ListenPortPOP), 0, "POP3");
                throw new Exception("Unable to setup POP3 listener");
            }

            try
            {
                s.Bind(ie);
                // The backlog allows up to 10 pending connections that have not yet been accepted.
                s.Listen(10);

                // Server ready
                this.started = true;

                this.conf.logMsg(String.Format(Program.res.GetString("log_ServerStarted"), ie.Address == IPAddress.Any ? Program.res.GetString("log_AllInterfaces") : ie.Address.ToString(), ListenPortPOP), 0, "POP3");

                while (true)
                {
                    Socket newSock = s.Accept();
                    // The timeouts are 15000 ms (15 s), and the socket is switched to non-blocking
                    // mode before POP3Client receives it.
                    newSock.ReceiveTimeout = 15000;
                    newSock.SendTimeout = 15000;
                    newSock.Blocking = false;
                    // Statistics update
                    Program.genericServer.inPOP3Connections++;

                    // Begin: Every client is allocated a single thread
                    string threadName = "POP3: " + newSock.RemoteEndPoint.ToString() + " " + DateTime.Now.ToString("hh:mm:ss");

                    client c;
                    c.pop = new POP3Client(newSock, this.conf, Program.genericServer.getNextPOP3Id());
                    // The thread runs an instance method of this client's own POP3Client, so all
                    // per-connection state lives in that object rather than in the server.
                    c.t = new Thread(new ThreadStart(c.pop.talkToClient));
                    c.t.Name = threadName;
                    c.t.Start();
                    this.clientsPool.Add(c);

                    Program._Debug("New POP3 client lanuched (" + threadName + "). Clients pool count: " + this.clientsPool.Count.ToString());
                    // Dead entries are only removed here, so the pool shrinks only when a new
                    // connection arrives.
                    this.purgeClients();
                }
            }
            catch (SocketException)
            {
                // Error with the actual socket
                this.conf.logMsg("Unable to open POP3 listener on " + this.conf.getConfOption("ListenOnIP") + ":" + this.conf.getConfOption("ListenPortPOP"), 0, "POP3");
                // A SocketException from Bind, Listen or Accept ends here: the listener is marked
                // stopped, the socket is closed and a general Exception goes to the caller.
                this.started = false;
                s.Close();
                throw new Exception("Unable to start SMTP listener");
            }
            catch (ThreadAbortException)
            {
                // User has requested shutdown
                Program._Debug("Received POP3 server ThreadAbort request, calling stopClients() and closing listener");

                // The runtime rethrows ThreadAbortException at the end of this block, so the
                // listener thread still ends after this cleanup.
                this.conf.logMsg("Shutting down POP3 server on user request", 0, "POP3");

                // Close listening socket
                s.Close();

                // Indicate that our thread is no longer sensing for connections
                this.started = false;

                // Stop all clients
                this.stopClients();
            }
        }
    }
}
