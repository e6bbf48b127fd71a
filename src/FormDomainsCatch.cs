/*
 * Lets the user choose which local account of one domain receives its catch-all mail and which its
 * catch-none mail, then rewrites those entries in the shared mailbox list. The constructor fills
 * both lists from Program.Conf.mailboxes and preselects the current entries. Save drops the
 * domain's old entries, adds the chosen ones, saves the configuration and calls mboxesChanged.
 */
using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// A domain's catch-all mailbox (gets a copy of the mail to the domain's accounts) and its
    /// catch-none mailbox (gets the mail to the domain's addresses that have no account), each one
    /// of the domain's local accounts or none.
    /// </summary>
    public partial class FormDomainsCatch : Form
    {
        private const string noneItem = "(none)";

        private string domain;

        public FormDomainsCatch(string domain)
        {
            InitializeComponent();

            this.domain = domain.ToLower();
            labDomain.Text = "Domain: " + this.domain;
            this.Text = "Catch all/none for " + this.domain;

            // "(none)" sits at index 0 and is preselected, so a domain with no entry shows none,
            // and Save reads index 0 as no mailbox.
            cmbCatchAll.Items.Add(noneItem);
            cmbCatchNone.Items.Add(noneItem);
            cmbCatchAll.SelectedIndex = 0;
            cmbCatchNone.SelectedIndex = 0;

            foreach (MailboxStruct aBox in Program.Conf.mailboxes.mailboxes)
            {
                if (aBox.type == "local" && aBox.domain == this.domain)
                {
                    cmbCatchAll.Items.Add(aBox.email);
                    cmbCatchNone.Items.Add(aBox.email);
                }
            }

            // Runs after the lists are full: an entry is selected only if its address is one of
            // the domain's local accounts, and with several entries the last one wins.
            foreach (MailboxStruct aBox in Program.Conf.mailboxes.mailboxes)
            {
                if (aBox.domain == this.domain && aBox.type == "catch-all" && cmbCatchAll.Items.Contains(aBox.email))
                    cmbCatchAll.SelectedItem = aBox.email;
                if (aBox.domain == this.domain && aBox.type == "catch-none" && cmbCatchNone.Items.Contains(aBox.email))
                    cmbCatchNone.SelectedItem = aBox.email;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Mailboxes tmpBoxes = Program.Conf.mailboxes;

            // Removing both first makes Save a replacement, so choosing "(none)" deletes an entry.
            tmpBoxes.removeCatchAll(domain);
            tmpBoxes.removeCatchNone(domain);

            if (cmbCatchAll.SelectedIndex > 0)
            {
                tmpBoxes.parseMailbox(cmbCatchAll.SelectedItem + "|catch-all|" + domain);
            }
            if (cmbCatchNone.SelectedIndex > 0)
            {
                tmpBoxes.parseMailbox(cmbCatchNone.SelectedItem + "|catch-none|" + domain);
            }

            Program.Conf.saveConfiguration();
            tmpBoxes.mboxesChanged();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
