using System;
using System.IO;
using System.Linq;
using Xunit;

namespace quickSMTP.Tests
{
    public class SmtpServerTests
    {
        private static readonly string[] Accounts = {
            "Domains=a.test,b.test",
            "Mbox=ann@a.test|local|Ann-Pw1",
            "Mbox=bob@b.test|local|bobpw",
            "Mbox=all@b.test|local|allpw",
            "Mbox=all@b.test|catch-all|b.test" };

        private static string[] With(params string[] more)
        {
            return Accounts.Concat(more).ToArray();
        }

        [Fact]
        public void Session_DeliversToEachLocalRecipientAndTheCatchAll_AndIsCountedInHistory()
        {
            int connections = Program.genericServer.inSMTPConnections;
            using (MailServers s = new MailServers(With("HostName=mx.a.test")))
            {
                using (LineClient c = s.Smtp())
                {
                    Assert.StartsWith("220 ", c.Greeting);
                    // MAIL before any HELO or EHLO is refused.
                    Assert.Equal("503 say HELO/EHLO first\n", c.Multi("MAIL FROM:<x@remote.test>"));
                    // The EHLO reply names the configured HostName and the three login mechanisms;
                    // Multi joins the reply lines with "\n".
                    Assert.Equal("250-Hello mx.a.test\n250 AUTH LOGIN PLAIN CRAM-MD5\n", c.Multi("EHLO client.test"));
                    Assert.StartsWith("503 ", c.Cmd("HELO again"));
                    Assert.StartsWith("250 ", c.Cmd("MAIL FROM:<x@remote.test>"));
                    Assert.StartsWith("503 ", c.Cmd("DATA"));
                    // The upper-case "Ann" still reaches ann's mailbox.
                    Assert.StartsWith("250 ", c.Cmd("RCPT TO:<Ann@a.test>"));
                    Assert.StartsWith("250 ", c.Cmd("RCPT TO:<bob@b.test>"));
                    // An unknown b.test address is refused, even with the catch-all.
                    Assert.StartsWith("550 5.1.1 ", c.Cmd("RCPT TO:<nobody@b.test>"));
                    // An address without angle brackets is refused with 501.
                    Assert.StartsWith("501 ", c.Cmd("RCPT TO:bob@b.test"));
                    Assert.StartsWith("354 ", c.Cmd("DATA"));
                    Assert.StartsWith("250 2.0.0 OK", c.Cmd("Subject: hello\r\n\r\nFirst line\r\n..dot line\r\n."));
                    // A second transaction on the same connection needs no RSET after the first.
                    c.Cmd("MAIL FROM:<x@remote.test>");
                    c.Cmd("RCPT TO:<bob@b.test>");
                    c.Cmd("DATA");
                    Assert.StartsWith("250 2.0.0 OK", c.Cmd("Subject: second\r\n\r\nfor bob\r\n."));
                    Assert.StartsWith("250 ", c.Cmd("NOOP"));
                    Assert.StartsWith("252 ", c.Cmd("VRFY ann"));
                    Assert.StartsWith("220 2.0.0 We support", c.Cmd("HELP"));
                    Assert.StartsWith("250 ", c.Cmd("RSET"));
                    // After RSET there is no sender or recipient, so DATA is refused again.
                    Assert.StartsWith("503 ", c.Cmd("DATA"));
                    Assert.StartsWith("500 ", c.Cmd("FOO"));
                    Assert.StartsWith("221 ", c.Cmd("QUIT"));
                    // The server closes the connection after QUIT, so the next read is null.
                    Assert.Null(c.Line());
                }
                foreach (string box in new[] { "ann@a.test", "bob@b.test", "all@b.test" })
                {
                    // Sorting puts "Subject: hello" before "Subject: second", so mails[0] is
                    // always the first message.
                    string[] mails = MailServers.Mails(box).Select(File.ReadAllText).OrderBy(x => x).ToArray();
                    // ann got only the first mail, while bob and the catch-all got both.
                    Assert.Equal(box == "ann@a.test" ? 1 : 2, mails.Length);
                    Assert.StartsWith("Subject: hello\r\n\r\nFirst line\r\n.dot line", mails[0]);
                }
                Assert.Equal(1, Program.Conf.mailboxes.mailboxes.First(m => m.email == "ann@a.test").msgsCount);
                Assert.Equal(connections + 1, Program.genericServer.inSMTPConnections);
                GenericServer.ConnectionHistory h = s.LastHistory("SMTP");
                Assert.Equal("OK", h.termStatus);
                Assert.Equal("127.0.0.1", h.remoteServer);
                // The transfer counts in history must exceed these floors in both directions.
                Assert.True(h.xferIn > 100 && h.xferOut > 300);
            }
        }

        [Fact]
        public void Relay_IsDeniedToStrangers_AndPassesAfterLoginAndForRelayAddresses_IntoTheQueue()
        {
            using (MailServers s = new MailServers(With("IPRelays=127.0.0.2-127.0.0.9")))
            using (LineClient c = s.Smtp())
            {
                c.Cmd("HELO client.test");
                c.Cmd("MAIL FROM:<x@remote.test>");
                Assert.StartsWith("550 5.4.4 we do not accept mail for y@remote.test - relay is denied", c.Cmd("RCPT TO:<y@remote.test>"));
                // AUTH PLAIN carries, in base64, a NUL, the user, another NUL and the password.
                Assert.StartsWith("235 ", c.Cmd("AUTH PLAIN " + LineClient.B64("\0ann@a.test\0Ann-Pw1")));
                // remote.test has its MX in the test host's DNS (stubs/testhost.sh)
                Assert.StartsWith("250 ", c.Cmd("RCPT TO:<y@remote.test>"));
                Assert.StartsWith("250 ", c.Cmd("RCPT TO:<ann@a.test>"));
                c.Cmd("DATA");
                // The final reply carries the queue id after "250 2.0.0 OK ".
                string id = c.Cmd("Subject: out\r\n\r\nto y\r\n.").Substring("250 2.0.0 OK ".Length);
                string queued = Program.Conf.c_QueueDirectory + id;
                Assert.Contains("Deliver-to|y@remote.test|mx.remote.test|0|", File.ReadAllText(queued + ".txt"));
                Assert.DoesNotContain("ann@a.test", File.ReadAllText(queued + ".txt"));
                Assert.Contains("to y", File.ReadAllText(queued + ".eml"));
                Assert.Single(MailServers.Mails("ann@a.test"));
            }
            // With the client address inside IPRelays, relaying passes without a login.
            using (MailServers s = new MailServers(With("IPRelays=127.0.0.1-127.0.0.1")))
            using (LineClient c = s.Smtp())
            {
                c.Cmd("HELO client.test");
                c.Cmd("MAIL FROM:<x@remote.test>");
                Assert.StartsWith("250 ", c.Cmd("RCPT TO:<y@remote.test>"));
            }
        }

        [Fact]
        public void CatchNone_TakesMailForUnknownLocalAddresses()
        {
            // The extra Mbox line makes ann the catch-none of a.test. An unknown a.test address is
            // then accepted and delivered to her, while an unknown b.test address is still
            // refused.
            using (MailServers s = new MailServers(With("Mbox=ann@a.test|catch-none|a.test")))
            using (LineClient c = s.Smtp())
            {
                c.Cmd("HELO client.test");
                c.Cmd("MAIL FROM:<x@remote.test>");
                Assert.StartsWith("250 ", c.Cmd("RCPT TO:<nobody@a.test>"));
                Assert.StartsWith("550 5.1.1 ", c.Cmd("RCPT TO:<nobody@b.test>"));
                c.Cmd("DATA");
                Assert.StartsWith("250 2.0.0 OK", c.Cmd("Subject: lost\r\n\r\nto nobody\r\n."));
                Assert.Contains("to nobody", File.ReadAllText(MailServers.Mails("ann@a.test").Single()));
            }
        }

        [Fact]
        public void Logins_EachMechanismTakesTheRightPasswordOnly()
        {
            using (MailServers s = new MailServers(Accounts))
            using (LineClient c = s.Smtp())
            {
                c.Multi("EHLO client.test");
                // The password is compared with case: "ann-pw1" is refused.
                Assert.StartsWith("535 ", c.Cmd("AUTH PLAIN " + LineClient.B64("\0ann@a.test\0ann-pw1")));
                // Without an initial response, PLAIN answers "334 " and takes the credentials on
                // the next line; an upper-case user part still logs in.
                Assert.Equal("334 ", c.Cmd("AUTH PLAIN"));
                Assert.StartsWith("235 ", c.Cmd(LineClient.B64("\0ANN@a.test\0Ann-Pw1")));

                // LOGIN prompts with base64 "Username:" and "Password:". A wrong password gives
                // 535, and the user may also come on the AUTH line itself.
                Assert.Equal("334 " + LineClient.B64("Username:"), c.Cmd("AUTH LOGIN"));
                Assert.Equal("334 " + LineClient.B64("Password:"), c.Cmd(LineClient.B64("bob@b.test")));
                Assert.StartsWith("535 ", c.Cmd(LineClient.B64("wrong")));
                Assert.Equal("334 " + LineClient.B64("Password:"), c.Cmd("AUTH LOGIN " + LineClient.B64("bob@b.test")));
                Assert.StartsWith("235 ", c.Cmd(LineClient.B64("bobpw")));

                // CramReply builds the answer from the challenge just received, so each attempt
                // asks for a new challenge.
                string challenge = c.Cmd("AUTH CRAM-MD5");
                Assert.StartsWith("535 ", c.Cmd(LineClient.CramReply(challenge, "all@b.test", "nope")));
                challenge = c.Cmd("AUTH CRAM-MD5");
                Assert.StartsWith("235 ", c.Cmd(LineClient.CramReply(challenge, "all@b.test", "allpw")));
                // An unsupported mechanism gets 500.
                Assert.StartsWith("500 ", c.Cmd("AUTH GSSAPI"));
            }
        }

        [Fact]
        public void CramMD5Only_HidesAndRefusesPlainLogins_AndLocalSendersNeedALogin()
        {
            using (MailServers s = new MailServers(With("SMTPAuthCramMD5Only=Y", "AllowLocalSendersFromAuth=Y")))
            using (LineClient c = s.Smtp())
            {
                // Only CRAM-MD5 is offered, and with no HostName option the greeting says
                // localhost.
                Assert.Equal("250-Hello localhost\n250 AUTH CRAM-MD5\n", c.Multi("EHLO client.test"));
                Assert.StartsWith("500 5.5.1 Unsupported", c.Cmd("AUTH PLAIN " + LineClient.B64("\0ann@a.test\0Ann-Pw1")));
                Assert.StartsWith("500 5.5.1 Unsupported", c.Cmd("AUTH LOGIN"));
                // Before login, a local sender is refused with 553 while a remote sender is
                // accepted.
                Assert.StartsWith("553 5.7.1 ", c.Cmd("MAIL FROM:<ann@a.test>"));
                Assert.StartsWith("250 ", c.Cmd("MAIL FROM:<x@remote.test>"));
                Assert.StartsWith("235 ", c.Cmd(LineClient.CramReply(c.Cmd("AUTH CRAM-MD5"), "ann@a.test", "Ann-Pw1")));
                // After the CRAM-MD5 login, the same local sender is accepted.
                Assert.StartsWith("250 ", c.Cmd("MAIL FROM:<ann@a.test>"));
            }
        }

        [Fact]
        public void BlockedAddress_IsRefusedBySmtpWith451_AndByPop3()
        {
            using (MailServers s = new MailServers(With("IPBlocks=127.0.0.1-127.0.0.1")))
            {
                using (LineClient c = s.Smtp())
                {
                    // A blocked address gets 451 as its greeting, and the connection is closed at
                    // once.
                    Assert.Equal("451 Service unavailable", c.Greeting);
                    Assert.Null(c.Line());
                }
                using (LineClient c = s.Pop())
                {
                    // POP3 refuses the same address with -ERR and closes.
                    Assert.StartsWith("-ERR", c.Greeting);
                    Assert.Null(c.Line());
                }
                // The refused SMTP session is recorded in history as BLOCKED.
                Assert.Equal("BLOCKED", s.LastHistory("SMTP").termStatus);
            }
        }
    }
}
