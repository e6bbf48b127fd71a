/*
 * Writes interleaved lines for several sessions and protocols into the server and queue logs, then
 * opens `FormLogDetails` for one session. The form must show only that session's lines since the
 * session's start, with continuation lines kept. `SMTP-Out` sessions are read from the queue log
 * only. A last test checks how a start time without a year is given one.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace quickSMTP.Tests
{
    public class LogDetailsTests
    {
        /// <summary>
        /// Opens FormLogDetails as the history's Extract does (it shows itself) and returns the
        /// text it shows, then closes it.
        /// </summary>
        private static string extract(string type, int id, DateTime started)
        {
            // The start time has no year, as `parseStarted` expects; the form shows itself, so
            // `Visible` is checked without a `Show` call.
            FormLogDetails form = new FormLogDetails(type, id, started.ToString("dd-MM HH:mm:ss"));
            try
            {
                Assert.True(form.Visible);
                return form.Controls.Find("txtDetails", true)[0].Text;
            }
            finally
            {
                // This runs in `finally`, so the window is closed even when an assertion fails.
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void PicksOneSessionOutOfTwoInterleaved()
        {
            Configuration conf = TestConf.Load("Domains=a.test");
            // The log is written directly here, before any `logMsg` call could create the folder.
            Directory.CreateDirectory(conf.c_WorkDirectory);
            // Lines logged now fall after this start, while the hand-written line an hour earlier
            // falls before it and is left out despite its matching SMTP#1 tag.
            DateTime started = DateTime.Now.AddSeconds(-2);

            // SMTP#1 of an earlier run of the program (ids start at 1 again on each start)
            File.WriteAllText(conf.c_WorkDirectory + conf.tmpServerLog,
                "[" + started.AddHours(-1).ToString("dd-MM-yyyy HH:mm:ss") + "] [SMTP#1] <<< HELO old.test<cr><lf>\r\n");

            // A line with no session is tagged with no session, so no session picks it up.
            conf.logMsg("Relaying allowed for 127.0.0.1-127.0.0.1");
            conf.logMsg("<<< HELO one.test<cr><lf>", 1, "SMTP");
            conf.logMsg("<<< HELO twelve.test<cr><lf>", 12, "SMTP");
            conf.logMsg("<<< USER u@a.test<cr><lf>", 1, "POP3");
            // "Subject: hi" goes on a line without a stamp or tag, and it stays with the SMTP#1
            // entry before it.
            conf.logMsg("Message body:\r\nSubject: hi", 1, "SMTP");
            conf.logMsg(">>> 250 OK<cr><lf>", 12, "SMTP");
            conf.logMsg("<<< QUIT<cr><lf>", 1, "SMTP");
            conf.logMsg("<<< QUIT<cr><lf>", 12, "SMTP");

            string[] one = extract("SMTP", 1, started).Split(new string[] { "\r\n" }, StringSplitOptions.None);
            // The four lines are HELO, "Message body:", "Subject: hi" and QUIT; the lines of
            // session 12, POP3#1 and the earlier run are excluded.
            Assert.Equal(4, one.Length);
            Assert.EndsWith("] [SMTP#1] <<< HELO one.test<cr><lf>", one[0]);
            Assert.EndsWith("] [SMTP#1] Message body:", one[1]);
            Assert.Equal("Subject: hi", one[2]);
            Assert.EndsWith("] [SMTP#1] <<< QUIT<cr><lf>", one[3]);

            string twelve = extract("SMTP", 12, started);
            // HELO, 250 OK and QUIT give three lines with no trailing newline.
            Assert.Equal(3, twelve.Split('\n').Length);
            Assert.DoesNotContain("[SMTP#1]", twelve);
            Assert.Contains("[SMTP#12] >>> 250 OK", twelve);

            string pop = extract("POP3", 1, started);
            Assert.EndsWith("] [POP3#1] <<< USER u@a.test<cr><lf>", pop);
            // POP3#1 shares its number with SMTP#1 but not its protocol, so only its own line is
            // shown.
            Assert.Single(pop.Split('\n'));
        }

        [Fact]
        public void SmtpOutSessionsComeFromTheQueueLog()
        {
            Configuration conf = TestConf.Load("Domains=a.test");
            DateTime started = DateTime.Now.AddSeconds(-2);

            // An SMTP line with the same number 3 is in the server log, which `SMTP-Out` does not
            // read.
            conf.logMsg("<<< HELO one.test<cr><lf>", 3, "SMTP");
            // An untagged queue line belongs to no session.
            conf.logQueueMsg("Processing all items in the queue:");
            conf.logQueueMsg("Connecting to mx.b.test", 3);
            conf.logQueueMsg("Connecting to mx.c.test", 4);

            string text = extract("SMTP-Out", 3, started);
            Assert.EndsWith("] [SMTP-Out#3] Connecting to mx.b.test", text);
            Assert.Single(text.Split('\n'));
        }

        [Fact]
        public void StartWithoutYearIsTakenFromNowOrTheYearBefore()
        {
            // Now is 2027-01-01 00:00:30; a stamp that would fall after now in the current year is
            // taken from the year before.
            DateTime now = new DateTime(2027, 1, 1, 0, 0, 30);
            Assert.Equal(new DateTime(2027, 1, 1, 0, 0, 10), FormLogDetails.parseStarted("01-01 00:00:10", now));
            Assert.Equal(new DateTime(2026, 12, 31, 23, 59, 50), FormLogDetails.parseStarted("31-12 23:59:50", now));
            // Unparsable text yields `DateTime.MinValue`.
            Assert.Equal(DateTime.MinValue, FormLogDetails.parseStarted("garbage", now));
        }
    }
}
