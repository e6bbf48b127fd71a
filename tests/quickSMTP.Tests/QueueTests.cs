/*
 * Tests the outgoing queue. load builds a configuration with a give-up count and a new global
 * SMTPRemote, and queue saves a message from Sender to one recipient. run then processes only that
 * id with a fresh SMTPRemote. Results are read from the queue log, the queue directory and the
 * sender's mailbox, where bounces land. Tests that expect a session start a Listener on loopback
 * port 25 before run and dispose it after; disposing waits for its thread, so the recorded
 * commands are complete. With no listener the connection fails, which is how the deferral test
 * gets its failed attempts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace quickSMTP.Tests
{
    /// <summary>
    /// The outgoing queue. The delivery tests need the test host (stubs/testhost.sh): its DNS
    /// gives remote.test an MX at 127.0.0.1 and nomx.test none, and SMTP_Out always talks to
    /// port 25, which the in-test listener takes there.
    /// </summary>
    public class QueueTests
    {
        const string Sender = "alice@local.test";

        /// <summary>
        /// giveUp is text and goes into GiveUpAttempts. Immediate delivery is off, and each
        /// delivery is started by the tests through run.
        /// </summary>
        static Configuration load(string giveUp)
        {
            Configuration conf = TestConf.Load("HostName=mail.local.test", "Domains=local.test",
                "Mbox=" + Sender + "|local|pw", "GiveUpAttempts=" + giveUp, "ImmediateDelivery=N");
            // The global SMTPRemote is replaced because HeaderWrittenOnA13thLoadsBack calls
            // loadQueue on it.
            Program.smtpRemote = new SMTPRemote(conf);
            Directory.CreateDirectory(conf.c_QueueDirectory); // as the main window does
            return conf;
        }

        /// <summary>
        /// Queues a message from alice as the SMTP server would, and returns its queue id.
        /// </summary>
        static string queue(Configuration conf, string rcpt)
        {
            return queue(new MessageDelivery(rcpt, conf));
        }

        static string queue(MessageDelivery rcpt)
        {
            SMTPMessage msg = new SMTPMessage("client.test", "127.0.0.1");
            msg.setFrom(Sender);
            msg.addData("Subject: hello\r\n\r\nline one\r\n.dot line\r\n");
            msg.msgRcpt.Add(rcpt);
            msg.calculateSize();
            Assert.Equal(SMTPMessage.SMTPMessageSave.OK, msg.saveMessage());
            return msg.queueId;
        }

        static void run(Configuration conf, string id)
        {
            // A fresh SMTPRemote limited to one queue id leaves any other message in the queue
            // directory untouched.
            SMTPRemote remote = new SMTPRemote(conf);
            remote.QueueIDs = new string[] { id };
            remote.processQueue();
        }

        static string queueLog(Configuration conf)
        {
            // The log accumulates across runs of one test, so tests look for substrings from each
            // run.
            return File.ReadAllText(conf.c_WorkDirectory + conf.tmpQueueLog);
        }

        static string[] senderMailbox(Configuration conf)
        {
            // The first mailbox is Sender, the only Mbox that load configures. A missing directory
            // means no bounce has arrived, and gives an empty array.
            string dir = conf.mailboxes.mailboxes[0].destPath;
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.eml").Select(File.ReadAllText).ToArray() : new string[0];
        }

        static void needTestHost()
        {
            string[] mx = null;
            // Lookup errors are swallowed so that a host without the test DNS fails with the hint
            // below, not with a network error.
            try { mx = DnsMx.GetMXRecords("remote.test"); } catch (Exception) { }
            Assert.True(mx != null && mx[0] == "mx.remote.test", "run the tests inside stubs/testhost.sh");
        }

        [Fact]
        public void HeaderWrittenOnA13thLoadsBack()
        {
            Configuration conf = load("5");
            SMTPMessage msg = new SMTPMessage("client.test", "127.0.0.1");
            msg.setFrom(Sender);
            msg.addData("x\r\n");
            // Day 13 and day 31 cannot be read as months, so a parse that swapped day and month
            // under en-US would not give these dates back.
            msg.arrivedAt = new DateTime(2026, 12, 13, 21, 5, 9);
            MessageDelivery d = new MessageDelivery("bob@local.test", conf);
            d.attempts = 2;
            d.last_attempt = new DateTime(2026, 1, 31, 23, 59, 58);
            msg.msgRcpt.Add(d);
            msg.saveMessage();

            CultureInfo before = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Only the reload runs under en-US; finally restores the thread's culture so later
                // tests on this thread are unaffected.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                SMTPMessage back = new SMTPMessage(msg.queueId);
                Assert.True(back.msgHdrLoaded);
                Assert.Equal(msg.arrivedAt, back.arrivedAt);
                Assert.Equal(d.last_attempt, back.msgRcpt[0].last_attempt);
                Assert.Equal(2, back.msgRcpt[0].attempts);
                // loadQueue on the global SMTPRemote is expected to list exactly this one message.
                Assert.Single(Program.smtpRemote.loadQueue());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void ShorterHeaderLeavesNoTailOfTheOldOne()
        {
            Configuration conf = load("5");
            // The header is first saved with bob, carol2 and carol. Removing carol2 makes the
            // second write shorter, and the reload must show only bob and carol, with no record
            // left over from the longer write.
            SMTPMessage msg = new SMTPMessage(queue(conf, "bob@local.test"));
            msg.msgRcpt.Add(new MessageDelivery("carol2@local.test", conf));
            msg.msgRcpt.Add(new MessageDelivery("carol@local.test", conf));
            msg.saveMessageHeader();
            msg.removeReceipient(msg.msgRcpt[1]);
            msg.saveMessageHeader();

            Assert.Equal(new[] { "bob@local.test", "carol@local.test" }, new SMTPMessage(msg.queueId).msgRcpt.Select(d => d.rcpt));
        }

        [Fact]
        public void DeliversToTheMXAndErases()
        {
            needTestHost();
            Configuration conf = load("5");
            string id = queue(conf, "bob@remote.test");
            Listener mx = new Listener("250 2.1.5 OK");
            // Disposing right after run joins the server thread before Commands and Data are read.
            using (mx) { run(conf, id); }
            Assert.Equal(new[] { "EHLO mail.local.test", "MAIL FROM:<" + Sender + ">", "RCPT TO:<bob@remote.test>", "DATA", "QUIT" }, mx.Commands.ToArray());
            // The body line ".dot line" arrives as "..dot line", because the leading dot is
            // doubled on the wire.
            Assert.Contains("line one\r\n..dot line\r\n", mx.Data);
            string log = queueLog(conf);
            Assert.Contains("via MX [mx.remote.test]", log);
            Assert.Contains("DELIVERED", log);
            Assert.Contains("ERASED from queue", log);
            // After delivery both the header and the .eml file are gone from the queue directory.
            Assert.Empty(Directory.GetFiles(conf.c_QueueDirectory));
        }

        [Fact]
        public void DefersWhileTheMXIsDownThenBouncesToTheSender()
        {
            needTestHost();
            // With GiveUpAttempts=2 and no listener, each connection fails. Runs one and two defer
            // at 1/2 and 2/2, and run three exceeds the limit and bounces.
            Configuration conf = load("2");
            string id = queue(conf, "bob@remote.test");

            run(conf, id);
            run(conf, id);
            // While deferred, DeliveryStatus shows attempts over the limit.
            Assert.Equal("2/2", new SMTPMessage(id).msgRcpt[0].DeliveryStatus);
            Assert.Contains("DEFERRED (1/2)", queueLog(conf));
            Assert.Contains("DEFERRED (2/2)", queueLog(conf));
            // No bounce is sent while the attempts are still within the limit.
            Assert.Empty(senderMailbox(conf));

            run(conf, id);
            Assert.Contains("FAILED: Exceeded maximum delivery attempts", queueLog(conf));
            Assert.Contains("ERASED from queue", queueLog(conf));
            // Exactly one bounce reaches alice's mailbox, and it quotes the original text.
            string bounce = Assert.Single(senderMailbox(conf));
            Assert.Contains("*** FAILED to deliver your message ***", bounce);
            Assert.Contains("Exceeded maximum delivery attempts of 2", bounce);
            Assert.Contains("line one", bounce);
            Assert.False(File.Exists(conf.c_QueueDirectory + id + ".txt"));
        }

        [Fact]
        public void PermanentFailureBouncesAtOnce()
        {
            needTestHost();
            Configuration conf = load("5");
            string id = queue(conf, "nobody@remote.test");
            // A 550 reply to RCPT is permanent: no DATA is sent and the bounce goes out on the
            // first run, though the limit is 5.
            Listener mx = new Listener("550 5.1.1 no such user");
            using (mx) { run(conf, id); }
            Assert.DoesNotContain("DATA", mx.Commands);
            Assert.Contains("FAILED: 550 5.1.1 no such user", queueLog(conf));
            Assert.Contains("550 5.1.1 no such user", Assert.Single(senderMailbox(conf)));
            Assert.False(File.Exists(conf.c_QueueDirectory + id + ".txt"));

            // a sender whose domain has no MX can't have the bounce; the message leaves all the same
            SMTPMessage msg = new SMTPMessage(queue(conf, "nobody@remote.test"));
            msg.setFrom("carol@nomx.test");
            msg.saveMessageHeader();
            using (new Listener("550 5.1.1 no such user")) { run(conf, msg.queueId); }
            Assert.False(File.Exists(conf.c_QueueDirectory + msg.queueId + ".txt"));
        }

        [Fact]
        public void RecipientOfADomainWithoutMXIsFrozen()
        {
            needTestHost();
            Configuration conf = load("5");
            // refused at receipt; one queued while its domain still had an MX is frozen at the run
            Assert.Throws<Exception>(() => new MessageDelivery("bob@nomx.test", conf));
            string id = queue(new MessageDelivery { rcpt = "bob@nomx.test" });

            run(conf, id);
            Assert.Contains("NO VALID SERVER FOR <bob@nomx.test> - freezing message", queueLog(conf));
            // The recipient is frozen, not bounced, and the sender receives nothing.
            Assert.Equal("Frozen", new SMTPMessage(id).msgRcpt[0].DeliveryStatus);
            Assert.Empty(senderMailbox(conf));
        }

        [Fact]
        public void BrokenSessionIsDeferred()
        {
            needTestHost();
            Configuration conf = load("5");
            // a reply too short to read, and a connection reset after the reply to RCPT
            foreach (bool reset in new[] { false, true })
            {
                string id = queue(conf, "bob@remote.test");
                // With reset false, RCPT gets "25", too short to read as a reply. With reset true,
                // it gets "250 OK" and the connection is dropped. Each case counts as one deferred
                // attempt out of 5.
                using (new Listener(reset ? "250 OK" : "25", reset)) { run(conf, id); }
                Assert.Equal("1/5", new SMTPMessage(id).msgRcpt[0].DeliveryStatus);
            }
            Assert.Empty(senderMailbox(conf));
        }

        /// <summary>
        /// A small SMTP server on 127.0.0.1:25 that answers RCPT with the given reply (then, with
        /// reset, drops the connection) and keeps the commands and the message it was sent.
        /// </summary>
        class Listener : IDisposable
        {
            /// <summary>
            /// Commands and Data are filled by the server thread; the tests read them only after
            /// Dispose has joined it.
            /// </summary>
            public List<string> Commands = new List<string>();
            public string Data = "";
            /// <summary>
            /// The port is fixed at 25 because SMTP_Out always connects there, so each Listener
            /// must be disposed before the next one binds.
            /// </summary>
            TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
            Thread thread;
            string rcptReply;
            bool reset;

            public Listener(string rcptReply, bool reset = false)
            {
                this.rcptReply = rcptReply;
                this.reset = reset;
                listener.Start();
                thread = new Thread(serve);
                // Start runs before the thread begins, so the port is already listening when run
                // connects.
                thread.Start();
            }

            void serve()
            {
                try
                {
                    // Only one connection is accepted; when it ends, the thread ends.
                    using (TcpClient c = listener.AcceptTcpClient())
                    {
                        StreamReader r = new StreamReader(c.GetStream(), Encoding.ASCII);
                        StreamWriter w = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                        w.WriteLine("220 mx.remote.test ESMTP");
                        string line;
                        while ((line = r.ReadLine()) != null)
                        {
                            Commands.Add(line);
                            string verb = line.Split(' ')[0].ToUpper();
                            // The EHLO reply is multi-line: a "250-" continuation line, then a
                            // final "250 " line.
                            if (verb == "EHLO") { w.WriteLine("250-mx.remote.test"); w.WriteLine("250 SIZE 1000000"); }
                            else if (verb == "RCPT")
                            {
                                w.WriteLine(rcptReply);
                                // Lingering on with a zero timeout makes Close send a reset
                                // instead of a normal close, so the client sees the connection
                                // broken after its RCPT reply.
                                if (reset) { c.Client.LingerState = new LingerOption(true, 0); c.Client.Close(); break; }
                            }
                            else if (verb == "DATA")
                            {
                                w.WriteLine("354 go ahead");
                                while ((line = r.ReadLine()) != null && line != ".") Data += line + "\r\n";
                                w.WriteLine("250 2.0.0 queued");
                            }
                            else if (verb == "QUIT") { w.WriteLine("221 bye"); break; }
                            else w.WriteLine("250 OK");
                        }
                    }
                }
                catch (Exception) { }
            }

            public void Dispose()
            {
                // Joining for up to 20 seconds lets a session finish. Stop comes after, so a
                // thread still waiting for a client is released by the exception it gets.
                thread.Join(20000);
                listener.Stop();
            }
        }
    }
}
