/*
 * Starts real SMTP and POP3 listeners on loopback through `MailServers`, puts messages into
 * mailboxes through the mailbox store, and then talks POP3 line by line. Each test checks the
 * replies, the `.eml` files left on disk, the mailbox lock file and the recorded connection
 * history. Each test loads its own configuration into the shared `Program.Conf` before the servers
 * start.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace quickSMTP.Tests
{
    public class Pop3ServerTests
    {
        /// <summary>
        /// Ann's password mixes cases so that the tests can check that passwords are compared
        /// case-sensitively.
        /// </summary>
        private static readonly string[] Accounts = {
            "Domains=a.test",
            "Mbox=ann@a.test|local|Ann-Pw1",
            "Mbox=bob@a.test|local|bobpw" };

        /// <summary>
        /// `findMailbox` fills the struct by `ref`, and `putMessageInBox` then stores the text as a
        /// file in that box.
        /// </summary>
        private static void Put(string email, string text)
        {
            MailboxStruct m = new MailboxStruct();
            Program.Conf.mailboxes.findMailbox(email, ref m);
            Program.Conf.mailboxes.putMessageInBox(text, m);
        }

        private static void PutTwo(string email)
        {
            Put(email, "Subject: one\r\nFrom: x@remote.test\r\n\r\nbody one");
            // A body of 3,000,000 bytes pushes the STAT total to 300xxxx and the sent-byte count
            // above 3,000,000.
            Put(email, "Subject: two\r\n\r\n" + new string('z', 3000000));
        }

        private static string Md5(string s)
        {
            // APOP and the test both hash the greeting's challenge followed by the password.
            return Misc.getMD5(s);
        }

        private static string Challenge(LineClient c)
        {
            // Takes the greeting from its last '<' onward, angle brackets included, as APOP hashes
            // it; CRAM-MD5 reuses the same string.
            return c.Greeting.Substring(c.Greeting.LastIndexOf('<'));
        }

        [Fact]
        public void Session_ListsRetrievesAndDeletesOnQuit_AndIsCountedInHistory()
        {
            using (MailServers s = new MailServers(Accounts))
            {
                PutTwo("ann@a.test");
                // The POP3 connection count before this session, to compare after it.
                int connections = Program.genericServer.inPOP3Connections;
                using (LineClient c = s.Pop())
                {
                    Assert.Matches(@"^\+OK quickSMTP 0.0.2 POP3 ready <\d{7}\.\d{7}@localhost>$", c.Greeting);
                    Assert.Equal("+OK Capabilities\nUSER\nAPOP\nUIDL\nEXPIRE NEVER\n.\n", c.Multi("CAPA"));
                    Assert.Equal("+OK Now password please", c.Cmd("USER ann@a.test"));
                    Assert.Equal("+OK Welcome ann@a.test (Maildrop has 2 message(s))", c.Cmd("PASS Ann-Pw1"));
                    Assert.Matches(@"^\+OK 2 300\d{4}$", c.Cmd("STAT"));
                    string[] list = c.Multi("LIST").Split('\n');
                    // The reply line, two entries, "." and the empty piece after the last '\n'
                    // make five.
                    Assert.Equal(5, list.Length);
                    Assert.Equal(".", list[3]);
                    // Message order is not fixed, so the shorter LIST line marks the small
                    // message; 3 - one is the large one, e.g. one = 2 gives 1.
                    int one = list[1].Length < list[2].Length ? 1 : 2;
                    Assert.Equal("+OK " + list[one].Trim(), c.Cmd("LIST " + one));
                    Assert.Matches(@"^" + one + " \\w+-\\d+-\\d+$", c.Multi("UIDL").Split('\n')[one]);
                    Assert.StartsWith("+OK " + one + " ", c.Cmd("UIDL " + one));
                    // TOP with 0 lines returns the headers and no body line.
                    Assert.Equal("+OK Message follows\nSubject: one\nFrom: x@remote.test\n\n\n.\n", c.Multi("TOP " + one + " 0"));
                    string retr = c.Multi("RETR " + (3 - one));
                    Assert.Contains("\nSubject: two\n\n" + new string('z', 3000000) + "\n", retr);
                    Assert.Equal("+OK", c.Cmd("NOOP"));
                    Assert.Equal("+OK Message deleted", c.Cmd("DELE " + (3 - one)));
                    // A second DELE of the same number is refused, and so is RETR of a deleted
                    // message.
                    Assert.Equal("-ERR Message already deleted or out of range", c.Cmd("DELE " + (3 - one)));
                    Assert.Equal("-ERR Message deleted", c.Cmd("RETR " + (3 - one)));
                    // After the deletion, STAT counts only the small message, with the size from
                    // its LIST line.
                    Assert.Equal("+OK 1 " + list[one].Split(' ')[1], c.Cmd("STAT"));
                    // Deleted messages stay on disk until QUIT.
                    Assert.Equal(2, MailServers.Mails("ann@a.test").Length);
                    Assert.Equal("+OK Hasta la vista!", c.Cmd("QUIT"));
                    // The server closes the connection after QUIT, so `ReadLine` returns null.
                    Assert.Null(c.Line());
                }
                Assert.Contains("Subject: one", File.ReadAllText(MailServers.Mails("ann@a.test").Single()));
                GenericServer.ConnectionHistory h = s.LastHistory("POP3");
                Assert.Equal("OK", h.termStatus);
                // `xferOut` counts the bytes sent, which include the 3,000,000-byte body.
                Assert.True(h.xferOut > 3000000);
                Assert.Equal(connections + 1, Program.genericServer.inPOP3Connections);
            }
        }

        [Fact]
        public void Logins_EachMechanismTakesTheRightPasswordOnly_AndNoPlainAuthRefusesUserPass()
        {
            using (MailServers s = new MailServers(Accounts))
            {
                using (LineClient c = s.Pop())
                {
                    c.Cmd("USER ann@a.test");
                    // A wrong-case password is refused, and the earlier USER still holds for the
                    // next PASS.
                    Assert.Equal("-ERR Login invalid", c.Cmd("PASS ann-pw1"));
                    Assert.StartsWith("+OK Welcome ann@a.test", c.Cmd("PASS Ann-Pw1"));
                    c.Cmd("QUIT");
                }
                using (LineClient c = s.Pop())
                {
                    Assert.Equal("-ERR Wrong format of APOP", c.Cmd("APOP ann@a.test"));
                    // An unknown user is reported before the token is checked.
                    Assert.Equal("-ERR No such user: nobody@a.test", c.Cmd("APOP nobody@a.test " + Md5(Challenge(c) + "Ann-Pw1")));
                    Assert.Equal("-ERR Invalid APOP token", c.Cmd("APOP ann@a.test " + Md5(Challenge(c) + "ann-pw1")));
                    // The user name matches regardless of case; the password inside the digest
                    // does not.
                    Assert.StartsWith("+OK Welcome ann@a.test", c.Cmd("APOP Ann@a.test " + Md5(Challenge(c) + "Ann-Pw1")));
                    c.Cmd("QUIT");
                }
                using (LineClient c = s.Pop())
                {
                    // AUTH with no argument lists the supported mechanisms.
                    Assert.Equal("+OK\nCRAM-MD5\n.\n", c.Multi("AUTH"));
                    string challenge = c.Cmd("AUTH CRAM-MD5");
                    // The CRAM-MD5 challenge is the greeting's timestamp in base64.
                    Assert.Equal("+ " + LineClient.B64(Challenge(c)), challenge);
                    Assert.Equal("-ERR Authentication failed", c.Cmd(LineClient.CramReply(challenge, "ann@a.test", "ann-pw1")));
                    // After a failure, a fresh AUTH gives a new challenge line to answer.
                    Assert.StartsWith("+OK Welcome ann@a.test", c.Cmd(LineClient.CramReply(c.Cmd("AUTH CRAM-MD5"), "ann@a.test", "Ann-Pw1")));
                    c.Cmd("QUIT");
                }
                // The change applies to the next session without restarting the servers.
                Program.Conf.setConfOption("POPNoPlainAuth", "Y");
                using (LineClient c = s.Pop())
                {
                    Assert.StartsWith("-ERR Plain text authentication not supported", c.Cmd("USER ann@a.test"));
                    Assert.StartsWith("-ERR Plain text authentication not supported", c.Cmd("PASS Ann-Pw1"));
                    // With plain authentication off, APOP still signs in.
                    Assert.StartsWith("+OK Welcome ann@a.test", c.Cmd("APOP ann@a.test " + Md5(Challenge(c) + "Ann-Pw1")));
                }
            }
        }

        [Fact]
        public void CommandsBeforeLogin_AreRefused()
        {
            using (MailServers s = new MailServers(Accounts))
            using (LineClient c = s.Pop())
            {
                PutTwo("ann@a.test");
                // Each mailbox command is refused by name until sign-in.
                foreach (string cmd in new[] { "STAT", "LIST", "RETR 1", "DELE 1", "RSET", "UIDL", "TOP 1 0" })
                    Assert.Equal("-ERR You must login first before issuing " + cmd.Split(' ')[0], c.Cmd(cmd));
                // PASS without a USER before it is refused.
                Assert.Equal("-ERR Login invalid", c.Cmd("PASS Ann-Pw1"));
                Assert.Equal("-ERR Command unrecognized: XYZ", c.Cmd("XYZ"));
                Assert.Equal("+OK Hasta la vista!", c.Cmd("QUIT"));
                // No refused command removed a message.
                Assert.Equal(2, MailServers.Mails("ann@a.test").Length);
            }
        }

        [Fact]
        public void RsetUndeletes_OnlyQuitRemovesTheMarked_AndTheLockKeepsASecondSessionOutUntilAFailedSignIn()
        {
            using (MailServers s = new MailServers(Accounts))
            {
                PutTwo("bob@a.test");
                using (LineClient c = s.Pop())
                using (LineClient other = s.Pop())
                {
                    c.Cmd("USER bob@a.test");
                    c.Cmd("PASS bobpw");
                    // Signing in creates the lock file in the mailbox folder.
                    Assert.True(File.Exists(MailServers.Box("bob@a.test") + Mailboxes.mailBoxLockFile));
                    other.Cmd("USER bob@a.test");
                    // The second session keeps its USER, so it can retry PASS after the first
                    // session quits.
                    Assert.Equal("-ERR You have another session, maildrop is locked", other.Cmd("PASS bobpw"));
                    c.Cmd("DELE 1");
                    c.Cmd("DELE 2");
                    // RSET clears the deletion marks and reports the full count.
                    Assert.StartsWith("+OK Maildrop has 2 message(s)", c.Cmd("RSET"));
                    Assert.Equal("+OK Hasta la vista!", c.Cmd("QUIT"));
                    Assert.Null(c.Line());
                    // With no marks left at QUIT, both files remain.
                    Assert.Equal(2, MailServers.Mails("bob@a.test").Length);

                    Assert.StartsWith("+OK Welcome bob@a.test (Maildrop has 2", other.Cmd("PASS bobpw"));
                    other.Cmd("DELE 1");
                    other.Cmd("DELE 2");
                    other.Cmd("QUIT");
                    Assert.Null(other.Line());
                }
                // QUIT removes the marked files and the lock file.
                Assert.Empty(MailServers.Mails("bob@a.test"));
                Assert.False(File.Exists(MailServers.Box("bob@a.test") + Mailboxes.mailBoxLockFile));

                // a failed second sign-in releases the lock; a session ended without QUIT keeps the marked
                PutTwo("bob@a.test");
                using (LineClient c = s.Pop())
                using (LineClient other = s.Pop())
                {
                    c.Cmd("USER bob@a.test");
                    c.Cmd("PASS bobpw");
                    // The signed-in session starts a new USER/PASS with a wrong password.
                    c.Cmd("USER bob@a.test");
                    Assert.Equal("-ERR Login invalid", c.Cmd("PASS wrong"));
                    other.Cmd("USER bob@a.test");
                    Assert.StartsWith("+OK Welcome bob@a.test", other.Cmd("PASS bobpw"));
                    Assert.Equal("+OK Message deleted", other.Cmd("DELE 1"));
                    // Servers stop without a QUIT; reading until null drains the closed
                    // connection.
                    s.Stop();
                    while (other.Line() != null) { }
                }
                // The message marked by DELE is kept because the session never quit.
                Assert.Equal(2, MailServers.Mails("bob@a.test").Length);
            }
        }

        [Fact]
        public void MixedCasePassword_StillWorksAfterTheConfigurationIsReadAgain()
        {
            // With reload, the configuration is saved and read again, so the password comes from
            // the file.
            using (MailServers s = new MailServers(true, Accounts))
            using (LineClient c = s.Pop())
            {
                // The saved line keeps the password's case.
                Assert.Contains("Mbox=ann@a.test|local|Ann-Pw1", File.ReadAllText(TestConf.ConfFile));
                c.Cmd("USER ann@a.test");
                Assert.Equal("-ERR Login invalid", c.Cmd("PASS ann-pw1"));
                Assert.StartsWith("+OK Welcome ann@a.test", c.Cmd("PASS Ann-Pw1"));
            }
        }
    }
}
