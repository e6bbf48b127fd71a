/*
 * Lists the local domains and lets the user add or remove them. Each refresh reloads the mailboxes
 * and recounts them per domain before it rebuilds the rows. A successful add or remove saves the
 * configuration, signals the mailbox change and then refreshes the list.
 */
using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// The local domains with their mailbox count, messages and size. Add and Remove save at
    /// once; a domain that still has accounts is not removed.
    /// </summary>
    public partial class FormDomains : Form
    {
        public FormDomains()
        {
            InitializeComponent();
            updateDomainsList();
        }

        private void updateDomainsList()
        {
            Domains tmpDomains = Program.Conf.domains;

            // The mailboxes are reloaded first so that the counts reflect the current set of
            // accounts.
            Program.Conf.mailboxes.updateMailboxes();
            tmpDomains.countMailboxes(Program.Conf.mailboxes.mailboxes);

            lvDomains.Items.Clear();
            for (int i = 0; i < tmpDomains.domains.Count; i++)
            {
                // Row i takes element i from the domains, boxes_count, total_msgs and total_size
                // lists, so those lists are read as parallel.
                ListViewItem tmpRow = lvDomains.Items.Add(tmpDomains.domains[i]);
                tmpRow.SubItems.Add(tmpDomains.boxes_count[i].ToString());
                tmpRow.SubItems.Add(tmpDomains.total_msgs[i].ToString());
                tmpRow.SubItems.Add(Misc.formatSize(tmpDomains.total_size[i]));
            }
            // Rebuilding the rows drops the selection, so Remove stays disabled until a row is
            // selected again.
            btnRemove.Enabled = false;
        }

        /// <summary>
        /// Saves the configuration and wakes the accounts tab (its watcher reloads on
        /// mboxes_updated.txt).
        /// </summary>
        private void saveAndNotify()
        {
            Program.Conf.saveConfiguration();
            Program.Conf.mailboxes.mboxesChanged();
        }

        /// <summary>
        /// Accepts only lowercase letters, digits, '.' and '-'. It rejects an empty name, a leading
        /// or trailing dot and "..": for example, "mail.example.com" passes, "a..b" fails, and
        /// "Example.com" fails on the 'E'.
        /// </summary>
        public static bool isValidDomain(string domain)
        {
            string valid = "abcdefghijklmnopqrstuvwxyz1234567890.-";

            if (domain.Length < 1 || domain.StartsWith(".") || domain.EndsWith(".") || domain.Contains(".."))
                return false;

            for (int p = 0; p < domain.Length; p++)
                if (valid.IndexOf(domain[p]) < 0)
                    return false;

            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Trimming and lowercasing run first, so " Example.COM " is checked as "example.com".
            string tmpDomain = txtDomain.Text.Trim().ToLower();

            if (!isValidDomain(tmpDomain))
            {
                Program._Error("\"" + tmpDomain + "\" is not a valid domain name (letters a-z, digits, '-' and '.').");
                return;
            }

            // addNew returns false for a domain that is already listed, and only a true result
            // saves and refreshes.
            if (Program.Conf.domains.addNew(tmpDomain))
            {
                saveAndNotify();
                txtDomain.Text = "";
                updateDomainsList();
            }
            else
            {
                Program._Error("The domain " + tmpDomain + " is already in the list.");
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so this returns only when no row is selected.
            if (lvDomains.SelectedItems.Count != 1)
            {
                return;
            }

            string tmpDomain = lvDomains.SelectedItems[0].Text;

            foreach (MailboxStruct aBox in Program.Conf.mailboxes.mailboxes)
            {
                // Only "local" mailboxes block the removal. Mailboxes of other types do not.
                if (aBox.type == "local" && aBox.domain == tmpDomain)
                {
                    Program._Error("The domain " + tmpDomain + " still has accounts. Delete them first.");
                    return;
                }
            }

            Program.Conf.mailboxes.removeCatchAll(tmpDomain);
            Program.Conf.mailboxes.removeCatchNone(tmpDomain);
            Program.Conf.domains.remove(tmpDomain);

            saveAndNotify();
            updateDomainsList();
        }

        private void lvDomains_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = (lvDomains.SelectedItems.Count == 1);
        }

        private void txtDomain_TextChanged(object sender, EventArgs e)
        {
            // Enter triggers Add only while the box has text. With an empty box there is no accept
            // button, so Enter does nothing.
            this.AcceptButton = (txtDomain.Text.Length > 0 ? btnAdd : null);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
