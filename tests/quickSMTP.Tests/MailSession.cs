using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace quickSMTP.Tests
{
    /// <summary>
    /// Runs the SMTP and POP3 listeners on free loopback ports, each on its own thread as
    /// FormMain.startSMTPServer/startPOPServer do, and stops them as stopSMTPServer does.
    /// </summary>
    sealed class MailServers : IDisposable
    {
        public int SmtpPort, PopPort;
        private Thread smtpThread, popThread;
        // sessions that an earlier test's servers accepted (their wake-up connections) end late: not ours
        private readonly DateTime startedAt = DateTime.Now;

        public MailServers(params string[] lines) : this(false, lines)
        {
        }

        /// <summary>
        /// Loads the configuration lines with ListenOnIP and both ports added (with reload, saves
        /// it and reads it again), and starts both servers.
        /// </summary>
        public MailServers(bool reload, params string[] lines)
        {
            SmtpPort = FreePort();
            PopPort = FreePort();
            string[] all = new string[lines.Length + 4];
            lines.CopyTo(all, 0);
            all[lines.Length] = "ListenOnIP=127.0.0.1";
            all[lines.Length + 1] = "ListenPort=" + SmtpPort;
            all[lines.Length + 2] = "ListenPortPOP=" + PopPort;
            all[lines.Length + 3] = "ImmediateDelivery=N";
            TestConf.Load(all);
            if (reload)
            {
                Program.Conf.saveConfiguration();
                TestConf.Reload();
            }
            Start();
        }

        /// <summary>Starts both servers on the configuration Program.Conf holds now.</summary>
        public void Start()
        {
            Directory.CreateDirectory(Program.Conf.c_QueueDirectory);  // as FormMain's constructor does
            Program.smtpServer = new SMTPServer(Program.Conf);
            Program.pop3Server = new POP3Server(Program.Conf);
            smtpThread = Run(Program.smtpServer.startListener);
            popThread = Run(Program.pop3Server.startListener);
            for (int i = 0; i < 100 && !(Program.smtpServer.started && Program.pop3Server.started); i++)
                Thread.Sleep(50);
        }

        private static Thread Run(ThreadStart listener)
        {
            Thread t = new Thread(() => { try { listener(); } catch (Exception) { } });
            t.IsBackground = true;
            t.Start();
            return t;
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public LineClient Smtp() { return new LineClient(SmtpPort); }
        public LineClient Pop() { return new LineClient(PopPort); }

        /// <summary>The mailbox folder of a local address.</summary>
        public static string Box(string email)
        {
            MailboxStruct m = new MailboxStruct();
            Program.Conf.mailboxes.findMailbox(email, ref m);
            return m.destPath;
        }

        public static string[] Mails(string email)
        {
            string dir = Box(email);
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.eml") : new string[0];
        }

        /// <summary>The newest history entry of the type since these servers started, waiting a
        /// little for the session to record it.</summary>
        public GenericServer.ConnectionHistory LastHistory(string type)
        {
            for (int i = 0; i < 40; i++)
            {
                GenericServer.ConnectionHistory h = Program.genericServer.history.ToArray().LastOrDefault(x => x.type == type && x.startedAt >= startedAt);
                if (h != null) return h;
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>Wakes each accept with a connection, then aborts the listener thread.</summary>
        public void Stop()
        {
            Stop(smtpThread, SmtpPort);
            Stop(popThread, PopPort);
        }

        private static void Stop(Thread t, int port)
        {
            using (TcpClient wake = new TcpClient())
            {
                try { wake.Connect(IPAddress.Loopback, port); } catch (Exception) { }
                t.Abort();
                t.Join(5000);
            }
        }

        public void Dispose()
        {
            Stop();
        }
    }

    /// <summary>A little line-based client: each call sends one line and returns the reply.</summary>
    sealed class LineClient : IDisposable
    {
        private readonly TcpClient tcp;
        private readonly StreamReader reader;
        private readonly NetworkStream stream;
        /// <summary>The first line the server sent.</summary>
        public readonly string Greeting;

        public LineClient(int port)
        {
            tcp = new TcpClient();
            tcp.Connect(IPAddress.Loopback, port);
            tcp.ReceiveTimeout = 20000;
            stream = tcp.GetStream();
            reader = new StreamReader(stream, Encoding.ASCII);
            Greeting = Line();
        }

        public string Line()
        {
            return reader.ReadLine();
        }

        public void Send(string text)
        {
            byte[] b = Encoding.ASCII.GetBytes(text + "\r\n");
            stream.Write(b, 0, b.Length);
        }

        /// <summary>Sends a line and returns the first reply line.</summary>
        public string Cmd(string line)
        {
            Send(line);
            return Line();
        }

        /// <summary>Sends a line and returns the whole reply: SMTP "250-" continuation lines, or
        /// a POP3 multi-line reply up to the "." line, joined with "\n".</summary>
        public string Multi(string line)
        {
            Send(line);
            StringBuilder sb = new StringBuilder();
            string l = Line();
            bool pop = l.StartsWith("+OK");
            while (l != null)
            {
                sb.Append(l).Append('\n');
                if (pop ? l == "." : l.Length < 4 || l[3] != '-') break;
                l = Line();
            }
            return sb.ToString();
        }

        public static string B64(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        /// <summary>The reply to a base64 challenge line ("334 x" or "+ x"), as RFC 2195 has
        /// it: the user, a space and the HMAC-MD5 of the challenge keyed with the password.</summary>
        public static string CramReply(string challengeLine, string user, string password)
        {
            string challenge = Encoding.UTF8.GetString(Convert.FromBase64String(challengeLine.Substring(challengeLine.IndexOf(' ') + 1)));
            using (System.Security.Cryptography.HMACMD5 h = new System.Security.Cryptography.HMACMD5(Encoding.ASCII.GetBytes(password)))
            {
                return B64(user + " " + BitConverter.ToString(h.ComputeHash(Encoding.ASCII.GetBytes(challenge))).Replace("-", "").ToLower());
            }
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }
}
