using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// Edits one list of address ranges: type 1 the blocked addresses, type 0 the addresses that
    /// may relay. The changes are made on a copy; Save hands the copy to the configuration, and
    /// the servers use it from their next session on.
    /// </summary>
    public partial class FormBlocks : Form
    {
        private int type;
        private IPContainer tmpRanges = new IPContainer();

        public FormBlocks(int type)
        {
            InitializeComponent();
            this.type = type;

            if (type == 1)
            {
                this.Text = "Blocked addresses";
                labInfo.Text = "Connections from these addresses are refused.";
            }
            else
            {
                this.Text = "Relay addresses";
                labInfo.Text = "These addresses may relay mail without logging in.";
            }
            btnSave.Text = Program.res.GetString("btn_Save");
            btnCancel.Text = Program.res.GetString("btn_Cancel");

            tmpRanges.range.AddRange(getTarget().range);
            fillList();
        }

        private IPContainer getTarget()
        {
            if (type == 1) return Program.Conf.ipblocks;
            return Program.Conf.iprelays;
        }

        private void fillList()
        {
            lstRanges.BeginUpdate();
            lstRanges.Items.Clear();
            foreach (IPRanges aRange in tmpRanges.range)
            {
                lstRanges.Items.Add(aRange.ToText());
            }
            lstRanges.EndUpdate();
        }

        /// <summary>
        /// Adds one address, or a range when high is given. Returns the message to show when an
        /// address can't be read, null otherwise; a range already in the list is left as it is.
        /// </summary>
        internal string addRange(string low, string high)
        {
            low = low.Trim();
            high = high.Trim();

            try
            {
                if (high == "") tmpRanges.Add(low);
                else tmpRanges.Add(low, high);
            }
            catch (Exception)
            {
                return String.Format(Program.res.GetString("txt_InvalidIP"), (high == "") ? low : low + " - " + high);
            }

            fillList();
            return null;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string tmpError = addRange(txtLow.Text, txtHigh.Text);
            if (tmpError != null)
            {
                Program._Error(tmpError);
                return;
            }
            txtLow.Text = "";
            txtHigh.Text = "";
            txtLow.Focus();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            List<IPRanges> tmpSelected = new List<IPRanges>();
            foreach (int index in lstRanges.SelectedIndices)
            {
                tmpSelected.Add(tmpRanges.range[index]);
            }
            foreach (IPRanges aRange in tmpSelected)
            {
                tmpRanges.RemoveRange(aRange);
            }
            fillList();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A new list rather than a change to the one a running session may be reading.
            getTarget().range = new List<IPRanges>(tmpRanges.range);
            Program.Conf.saveConfiguration();

            foreach (IPRanges aRange in tmpRanges.range)
            {
                Program.Conf.logMsg(String.Format(Program.res.GetString(type == 1 ? "log_DenyFor" : "log_RelayFor"), aRange.ToText()));
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
