/*
 * Tests the message details window against real queue files. writeMessage saves a message with
 * recipient and attempt-count pairs and returns its queue id. Each test opens FormMsgDetails on
 * that id and acts through its methods or buttons. It then checks the files by loading them again
 * into a fresh SMTPMessage, directly or through reread. The shared `when` stamps both the arrival
 * time and every last attempt, so the reloaded dates can be compared exactly.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace quickSMTP.Tests
{
    /// <summary>
    /// The recipient actions of the message details window, each read back from the queue files
    /// of a message the test writes.
    /// </summary>
    public class QueueActionTests
    {
        // the 12th of December: the header reader (a culture-bound parse) gets day and month right
        static readonly DateTime when = new DateTime(2026, 12, 12, 10, 20, 30);

        /// <summary>
        /// rcptAttempts is read in pairs of address then attempt count as text. For example ("a@x",
        /// "2", "b@x", "1") gives two recipients with 2 and 1 attempts, so the count of arguments
        /// must be even.
        /// </summary>
        static string writeMessage(params string[] rcptAttempts)
        {
            // Loading the configuration first sets Program.Conf, whose queue directory the next
            // line creates and saveMessage writes into.
            TestConf.Load("Domains=local.test");
            Directory.CreateDirectory(Program.Conf.c_QueueDirectory);

            SMTPMessage tmpMsg = new SMTPMessage("mx.sender.test", "192.0.2.25");
            tmpMsg.arrivedAt = when;
            tmpMsg.setFrom("someone@sender.test");
            tmpMsg.msgData = "Subject: hello\r\n\r\nbody\r\n";
            tmpMsg.calculateSize();
            for (int i = 0; i < rcptAttempts.Length; i += 2)
            {
                MessageDelivery tmpDeliv = new MessageDelivery();
                tmpDeliv.rcpt = rcptAttempts[i];
                tmpDeliv.mx_server = "mx.remote.test";
                tmpDeliv.attempts = int.Parse(rcptAttempts[i + 1]);
                tmpDeliv.last_attempt = when;
                tmpMsg.msgRcpt.Add(tmpDeliv);
            }
            // Asserting OK here makes a failed save fail the test at its cause, rather than later
            // when the form opens an empty id.
            Assert.Equal(SMTPMessage.SMTPMessageSave.OK, tmpMsg.saveMessage());
            return tmpMsg.queueId;
        }

        static MessageDelivery reread(string queueId, string rcpt)
        {
            // Building a message from a queue id reads its header file back; asserting
            // msgHdrLoaded stops a missing header from passing unnoticed.
            SMTPMessage tmpMsg = new SMTPMessage(queueId);
            Assert.True(tmpMsg.msgHdrLoaded);
            MessageDelivery tmpDeliv = null;
            // findRecord fills tmpDeliv through ref; an unknown recipient gives null, so a caller
            // reading a field of it fails.
            return tmpMsg.findRecord(rcpt, ref tmpDeliv) ? tmpDeliv : null;
        }

        static void select(FormMsgDetails form, string rcpt)
        {
            // Every other item is deselected, so the buttons act on exactly the one recipient
            // whose text matches.
            foreach (ListViewItem tmpItem in form.lvRcpt.Items)
                tmpItem.Selected = (tmpItem.Text == rcpt);
        }

        [Fact]
        public void EraseRecipient_LeavesTheOtherInTheHeaderFile()
        {
            string id = writeMessage("a-rather-long-recipient@remote.test", "2", "b@remote.test", "1");
            using (FormMsgDetails form = new FormMsgDetails(id))
            {
                form.Show();
                Assert.Equal(2, form.lvRcpt.Items.Count);
                Assert.Equal("someone@sender.test", form.labFrom.Text);
                Assert.Contains("Subject: hello", form.txtBody.Text);

                // The mixed-case address still finds the first recipient, so eraseRcpt is expected
                // to compare without case.
                Assert.True(form.eraseRcpt("A-Rather-Long-Recipient@remote.test"));
                Assert.Equal(1, form.lvRcpt.Items.Count);

                // the last recipient can't go alone: the button says so without asking
                select(form, "b@remote.test");
                form.btnEraseRcpt.PerformClick();
                Assert.Equal(Program.res.GetString("txt_OnlyOneRcpt"), form.labStatus.Text);
                form.Close();
            }

            // Read back after the form is closed, only b remains, and it keeps its 1 attempt; the
            // sender, arrival time and .eml file are untouched.
            SMTPMessage tmpMsg = new SMTPMessage(id);
            Assert.Equal(1, tmpMsg.msgRcpt.Count);
            Assert.Equal("b@remote.test", tmpMsg.msgRcpt[0].rcpt);
            Assert.Equal(1, tmpMsg.msgRcpt[0].attempts);
            Assert.Equal("someone@sender.test", tmpMsg.msgFrom);
            Assert.Equal(when, tmpMsg.arrivedAt);
            Assert.True(File.Exists(Program.Conf.c_QueueDirectory + id + ".eml"));
        }

        [Fact]
        public void FreezeAndUnfreeze_ThroughTheButtons()
        {
            string id = writeMessage("a@remote.test", "0", "b@remote.test", "2");
            using (FormMsgDetails form = new FormMsgDetails(id))
            {
                form.Show();
                select(form, "b@remote.test");
                Assert.True(form.btnFreeze.Enabled);
                form.btnFreeze.PerformClick();
                Assert.Equal(String.Format(Program.res.GetString("txt_MsgFrozen"), "b@remote.test"), form.labStatus.Text);
                // Freezing is written to the header as status Frozen with attempts -1, for b only;
                // a keeps New.
                Assert.Equal("Frozen", reread(id, "b@remote.test").DeliveryStatus);
                Assert.Equal(-1, reread(id, "b@remote.test").attempts);
                Assert.Equal("New", reread(id, "a@remote.test").DeliveryStatus);
                // The second column of the selected row is refreshed to the new status.
                Assert.Equal("Frozen", form.lvRcpt.SelectedItems[0].SubItems[1].Text);

                Assert.True(form.btnUnfreeze.Enabled);
                form.btnUnfreeze.PerformClick();
                Assert.Equal(String.Format(Program.res.GetString("txt_MsgUnFrozen"), "b@remote.test"), form.labStatus.Text);
                Assert.Equal("New", reread(id, "b@remote.test").DeliveryStatus);
                Assert.Equal(2, new SMTPMessage(id).msgRcpt.Count);
                form.Close();
            }
        }

        [Fact]
        public void ResetCounter_OfOneRecipient()
        {
            string id = writeMessage("a@remote.test", "3", "b@remote.test", "2", "c@remote.test", "-1");
            using (FormMsgDetails form = new FormMsgDetails(id))
            {
                form.Show();
                select(form, "a@remote.test");
                Assert.True(form.btnResetCounter.Enabled);
                Assert.True(form.resetCounter("a@remote.test"));
                Assert.True(form.resetCounter("c@remote.test"));
                // The selected recipient a now has 0 attempts, and the reset button is expected to
                // be off.
                Assert.False(form.btnResetCounter.Enabled);
                form.Close();
            }
            // Reset gives 0 attempts and status New, and turns the frozen c back to New. b was
            // never reset, so it keeps 2 attempts and its last attempt time.
            Assert.Equal(0, reread(id, "a@remote.test").attempts);
            Assert.Equal("New", reread(id, "a@remote.test").DeliveryStatus);
            Assert.Equal(2, reread(id, "b@remote.test").attempts);
            Assert.Equal("New", reread(id, "c@remote.test").DeliveryStatus);
            Assert.Equal(when, reread(id, "b@remote.test").last_attempt);
        }

        [Fact]
        public void BlockSender_IsSavedInTheConfiguration()
        {
            string id = writeMessage("a@remote.test", "0");
            FormMsgDetails.blockAddress(new SMTPMessage(id).remoteServerRealAddr);
            Assert.True(Program.Conf.ipblocks.Matches("192.0.2.25"));
            // Reload reads the configuration file again, so the block must have been written out,
            // not only held in memory; the neighbouring .26 stays unblocked.
            Assert.True(TestConf.Reload().ipblocks.Matches("192.0.2.25"));
            Assert.False(Program.Conf.ipblocks.Matches("192.0.2.26"));
        }
    }
}
