using System;
using System.Net;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// One queued message: its header data, its recipients with their delivery state, the text of
    /// the message, and the actions on one recipient or on the whole message. Each action is saved
    /// to the queue files at once, and the window reads the message back from them afterwards.
    /// </summary>
    public partial class FormMsgDetails : Form
    {
        private string queueId;
        private SMTPMessage msg;

        public FormMsgDetails(string queueId)
        {
            InitializeComponent();
            this.queueId = queueId;
            this.Text = this.Text + " - " + queueId;
            loadMsg();
        }

        /// <summary>
        /// Reads the message from the queue files again and fills the window. When the header is
        /// gone (delivered or erased meanwhile) the actions are disabled.
        /// </summary>
        private void loadMsg()
        {
            msg = new SMTPMessage(queueId);

            labId.Text = queueId;
            labArrived.Text = msg.arrivedAt.ToShortDateString() + " " + msg.arrivedAt.ToLongTimeString();
            labTime.Text = msg.timeToRcv.ToString();
            labSize.Text = Misc.formatSize(msg.size);
            labServer.Text = msg.remoteServer;
            labAddress.Text = msg.remoteServerRealAddr;
            labFrom.Text = msg.msgFrom;

            if (txtBody.Text == "")
            {
                msg.loadMessageBody();
                txtBody.Text = (msg.msgData == null ? "" : msg.msgData);
            }

            string tmpSelected = selectedRcpt();
            lvRcpt.BeginUpdate();
            lvRcpt.Items.Clear();
            foreach (MessageDelivery aDelivery in msg.msgRcpt)
            {
                ListViewItem tmpItem = lvRcpt.Items.Add(aDelivery.rcpt);
                tmpItem.SubItems.Add(aDelivery.DeliveryStatus);
                tmpItem.SubItems.Add(aDelivery.attempts < 0 ? "-" : aDelivery.attempts.ToString()); // -1 marks frozen or failed
                tmpItem.SubItems.Add(aDelivery.LastAttempt);
                tmpItem.SubItems.Add(aDelivery.mx_server);
                tmpItem.ForeColor = aDelivery.Color;
                tmpItem.Selected = (aDelivery.rcpt == tmpSelected);
            }
            lvRcpt.EndUpdate();

            IPAddress tmpAddr;
            btnEraseMsg.Enabled = msg.msgHdrLoaded;
            btnBlock.Enabled = msg.msgHdrLoaded && IPAddress.TryParse(msg.remoteServerRealAddr, out tmpAddr);
            if (!msg.msgHdrLoaded) labStatus.Text = Program.res.GetString("txt_ErasedMsg");
            updateButtons();
        }

        /// <summary>
        /// The recipient actions need a selected row, and touch only records not yet delivered.
        /// </summary>
        private void updateButtons()
        {
            MessageDelivery tmpDeliv = selectedDelivery();
            bool tmpOpen = (tmpDeliv != null && !tmpDeliv.delivered);

            btnEraseRcpt.Enabled = (tmpDeliv != null);
            btnFreeze.Enabled = tmpOpen && tmpDeliv.attempts >= 0;
            btnUnfreeze.Enabled = tmpOpen && tmpDeliv.attempts < 0;
            btnResetCounter.Enabled = tmpOpen && tmpDeliv.attempts != 0;
        }

        private string selectedRcpt()
        {
            if (lvRcpt.SelectedItems.Count != 1) return null;
            return lvRcpt.SelectedItems[0].Text;
        }

        private MessageDelivery selectedDelivery()
        {
            MessageDelivery tmpDeliv = null;
            string tmpRcpt = selectedRcpt();
            if (tmpRcpt == null || !msg.findRecord(tmpRcpt, ref tmpDeliv)) return null;
            return tmpDeliv;
        }

        /// <summary>
        /// Takes one recipient out of the message and saves the header. The caller has asked first.
        /// </summary>
        internal bool eraseRcpt(string rcpt)
        {
            MessageDelivery tmpDeliv = null;
            if (!msg.findRecord(rcpt, ref tmpDeliv)) return false;
            msg.removeReceipient(tmpDeliv);
            bool tmpSaved = (msg.saveMessageHeader() == SMTPMessage.SMTPMessageSave.OK);
            loadMsg();
            return tmpSaved;
        }

        /// <summary>
        /// Freezes or unfreezes one recipient; SMTPMessage saves the header.
        /// </summary>
        internal void freezeRcpt(string rcpt, bool doFreeze)
        {
            if (doFreeze) msg.freeze(rcpt); else msg.unfreeze(rcpt);
            loadMsg();
        }

        /// <summary>
        /// Sets the attempt counter of an undelivered recipient back to 0 (status "New"), which
        /// also unfreezes it, and saves the header. The caller has asked first.
        /// </summary>
        internal bool resetCounter(string rcpt)
        {
            MessageDelivery tmpDeliv = null;
            if (!msg.findRecord(rcpt, ref tmpDeliv) || tmpDeliv.delivered) return false;
            tmpDeliv.attempts = 0;
            bool tmpSaved = (msg.saveMessageHeader() == SMTPMessage.SMTPMessageSave.OK);
            loadMsg();
            return tmpSaved;
        }

        /// <summary>
        /// Asks, then adds the address to the blocked ranges and saves the configuration: the SMTP
        /// and POP3 servers refuse the address from its next session on. The queue tab's Block
        /// sender IP uses it as well. It returns true when the address is blocked.
        /// </summary>
        internal static bool blockSender(string address)
        {
            if (Program._WarningPrompt(String.Format(Program.res.GetString("txt_Block_Sender_IP"), address)) == DialogResult.Cancel) return false;
            try
            {
                blockAddress(address);
            }
            catch (Exception ex)
            {
                Program._Error(ex.Message);
                return false;
            }
            return true;
        }

        internal static void blockAddress(string address)
        {
            // Add returns false when the address is in the list already; it is blocked either way.
            if (Program.Conf.ipblocks.Add(address))
            {
                Program.Conf.saveConfiguration();
                Program.Conf.logMsg(String.Format(Program.res.GetString("log_DenyFor"), address));
            }
        }

        private void lvRcpt_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateButtons();
        }

        private void btnEraseRcpt_Click(object sender, EventArgs e)
        {
            string tmpRcpt = selectedRcpt();
            if (tmpRcpt == null) return;
            // The last recipient can't go alone: the message goes as a whole (Erase message).
            if (msg.msgRcpt.Count < 2)
            {
                labStatus.Text = Program.res.GetString("txt_OnlyOneRcpt");
                return;
            }
            if (Program._WarningPrompt(String.Format(Program.res.GetString("txt_EraseRcptFromQueue"), tmpRcpt)) == DialogResult.Cancel) return;
            if (eraseRcpt(tmpRcpt))
                labStatus.Text = String.Format(Program.res.GetString("txt_RcptRemoved"), tmpRcpt);
        }

        private void btnFreeze_Click(object sender, EventArgs e)
        {
            string tmpRcpt = selectedRcpt();
            if (tmpRcpt == null) return;
            freezeRcpt(tmpRcpt, true);
            labStatus.Text = String.Format(Program.res.GetString("txt_MsgFrozen"), tmpRcpt);
        }

        private void btnUnfreeze_Click(object sender, EventArgs e)
        {
            string tmpRcpt = selectedRcpt();
            if (tmpRcpt == null) return;
            freezeRcpt(tmpRcpt, false);
            labStatus.Text = String.Format(Program.res.GetString("txt_MsgUnFrozen"), tmpRcpt);
        }

        private void btnResetCounter_Click(object sender, EventArgs e)
        {
            string tmpRcpt = selectedRcpt();
            if (tmpRcpt == null) return;
            if (Program._WarningPrompt(String.Format(Program.res.GetString("txt_ResettingCounter"), tmpRcpt)) == DialogResult.Cancel) return;
            resetCounter(tmpRcpt);
            labStatus.Text = "";
        }

        private void btnEraseMsg_Click(object sender, EventArgs e)
        {
            if (Program._WarningPrompt(String.Format(Program.res.GetString("txt_EraseMsgFromQueue"), queueId)) == DialogResult.Cancel) return;
            if (msg.deleteMessage())
            {
                Program._Alert(Program.res.GetString("txt_ErasedMsg"));
                this.Close();
            }
            else
            {
                Program._Error(Program.res.GetString("txt_EraseMsgFailed"));
            }
        }

        private void btnBlock_Click(object sender, EventArgs e)
        {
            if (blockSender(msg.remoteServerRealAddr))
                labStatus.Text = String.Format(Program.res.GetString("txt_Blocked"), msg.remoteServerRealAddr);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
