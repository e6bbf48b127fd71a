using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

namespace quickSMTP
{
    class SMTPServer
    {
        public struct client
        {
            public Thread t;
            public SMTPClient smtp;
        }

        private Configuration conf;
        public bool started = false;

        public List<client> clientsPool = new List<client>();

        public SMTPServer(Configuration inConf)
        {
            this.conf = inConf;
        }

        ~SMTPServer()
        {
            Program._Debug("SMTPServer destructor called");
            this.stopClients();
        }

        public void stopClients()
        {
            Program._Debug("[SMTPServer->stopClients()]");
            Program._Debug("SMTP clientsPool count: " + clientsPool.Count);
            int i = 0;
            foreach (client c in clientsPool)
            {
                if (c.t.IsAlive)
                {
                    i++;
                    Program._Debug("!!! Stopping running client (" + c.t.Name + ") socket for " + c.smtp.remoteAddress);
                    try
                    {
                        c.t.Abort();
                    }
                    catch (Exception e) { }
                }
            }
        }

        public void purgeClients()
        {
            Program._Debug("[SMTPServer->purgeClients()]");
            Program._Debug("SMTP clientsPool count: " + clientsPool.Count);
            List<int> flagged = new List<int>();

            int i = 0;
            for (i = 0; i < clientsPool.Count; i++)
            {
                if (clientsPool[i].t.IsAlive == false)
                {
                    flagged.Add(i);
                }
            }
            Program._Debug("SMTP clientsPool non-alive clients: " + flagged.Count);

            // Remove from the highest index down so the remaining indexes stay valid
            flagged.Reverse();
            foreach (int j in flagged)
            {
                try
                {
                    clientsPool.RemoveAt(j);
                }
                catch (Exception exp) { }
            }
            Program._Debug("SMTP clientsPool count after purge: " + clientsPool.Count);
            GC.Collect();
        }

        public void startListener()
        {
            IPEndPoint end_point = null;
            Socket listen_socket = null;

            // Abolish old clientsPool data
            clientsPool = new List<client>();

            // setup a socket
            String host = conf.getConfOption("ListenOnIP");
            int port = conf.getConfOptionInt("ListenPort");
            try
            {
                end_point = new IPEndPoint(Program.Conf.c_ListenOnIP, port);
                listen_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            catch (System.Net.Sockets.SocketException e)
            {
                // Some other service is already listening on that port, throw back
                conf.logMsg(String.Format("Unable to start listener on {0} port {1}", end_point.Address.ToString(), port), 0, "SMTP");
                throw new Exception("Unable to setup SMTP listener");
            }

            // On this socket, when receiving incoming connection, launch new thread to process it
            try
            {
                // Setup for LISTEN/ACCEPT
                listen_socket.Bind(end_point);
                listen_socket.Listen(20);

                // Notify all
                started = true;
                conf.logMsg(String.Format(Program.res.GetString("log_ServerStarted"),
                    (end_point.Address == IPAddress.Any) ? Program.res.GetString("log_AllInterfaces") : end_point.Address.ToString(), port), 0, "SMTP");

                // Main loop for client acceptance
                while (true)
                {
                    // We're stuck here until a client arrives, no pooling as for inComing
                    Socket clienting_socket = listen_socket.Accept();

                    // Time out after 15 seconds waiting for send/receice
                    clienting_socket.ReceiveTimeout = 15000; // 15 seconds
                    clienting_socket.SendTimeout = 15000; // 15 seconds

                    // Buffers
                    clienting_socket.ReceiveBufferSize = 1000000;
                    clienting_socket.SendBufferSize = 1024;

                    // to make receive thread behave smoother when not receiving anything
                    // at the same time allowing send part to use whole thread CPU time
                    clienting_socket.Blocking = false;

                    // log it and launch a thread about it
                    Program.genericServer.inSMTPConnections++;

                    // Prepare the thread
                    client new_client;
                    String thread_id = "SMTP: " + clienting_socket.RemoteEndPoint.ToString() + " " + DateTime.Now.ToString("hh:mm:ss");

                    new_client = new client();
                    new_client.smtp = new SMTPClient(clienting_socket, conf, Program.genericServer.getNextSMTPId());
                    new_client.t = new Thread(new ThreadStart(new_client.smtp.talkToClient));
                    new_client.t.Name = thread_id;
                    new_client.t.Start();

                    // add the thread to the pool
                    clientsPool.Add(new_client);
                    Program._Debug("New SMTP client lanuched (" + thread_id + "). Clients pool count: " + clientsPool.Count);

                    // Maintenance of the pool
                    this.purgeClients();

                }
            }
            catch (SocketException e)
            {
                // we should not get that, except of ThreadAbortException precondition
                conf.logMsg("Unable to setup SMTP listener on " + conf.getConfOption("ListenOnIP") + ":" + conf.getConfOption("ListenPort"));
                listen_socket.Close();
                this.started = false;
                throw new Exception("Unable to start SMTP listener");
            }
            catch (ThreadAbortException exp)
            {
                Program._Debug("Received SMTP server ThreadAbort request, calling stopClients() and closing listener");
                conf.logMsg("Shutting down SMTP server on user request", 0, "SMTP");
                listen_socket.Close(); // Close the whole listener on user request
                started = false;
                stopClients(); // Stop all clients gently
            }
        }
    }
}
