/*
 * Builds a local mailbox from a user name, one of the configured local domains and a password
 * typed twice. The constructor fills and preselects the domain list. Save runs its checks in a
 * fixed order (domain, name, duplicate address, password) and stops at the first failure, leaving
 * the dialog open. Only then does it create the folder, register the mailbox, save the
 * configuration and close with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// Creates a local account: a user name under one of the local domains, with its password
    /// typed twice. Save refuses what the configuration could not hold.
    /// </summary>
    public partial class FormNewAccount : Form
    {
        public FormNewAccount()
            : this(null)
        {
        }

        /// <summary>
        /// domain may be null. It is matched in lower case, so "Abc.Net" selects "abc.net" when
        /// that is listed, and otherwise the first domain is chosen. With no domains nothing is
        /// selected, which Save then reports.
        /// </summary>
        public FormNewAccount(string domain)
        {
            InitializeComponent();

            foreach (string aDomain in Program.Conf.domains.domains)
            {
                cmbDomain.Items.Add(aDomain);
            }

            if (domain != null && cmbDomain.Items.Contains(domain.ToLower()))
            {
                cmbDomain.SelectedItem = domain.ToLower();
            }
            else if (cmbDomain.Items.Count > 0)
            {
                cmbDomain.SelectedIndex = 0;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trimming and lowercasing come before validation, so " Bob " is checked and stored as
            // "bob".
            string tmpUser = txtUser.Text.Trim().ToLower();
            string tmpDomain = cmbDomain.SelectedItem as string;

            if (tmpDomain == null)
            {
                Program._Error("There is no local domain to create the account under. Add one in Settings > Domains first.");
                return;
            }

            if (tmpUser.Length < 1 || !Misc.isValidUser(tmpUser))
            {
                Program._Error("The user name may hold only the letters a-z, digits and the characters . _ -");
                return;
            }

            string tmpEmail = tmpUser + "@" + tmpDomain;

            if (Program.Conf.mailboxes.hasLocalMailbox(tmpEmail))
            {
                Program._Error("The account " + tmpEmail + " already exists.");
                return;
            }

            // On a false result the dialog stays open with the typed values.
            if (!FormAccountEdit.checkPassword(txtPassword.Text, txtPassword2.Text))
            {
                return;
            }

            MailboxStruct tmpBox = new MailboxStruct();
            tmpBox.email = tmpEmail;
            tmpBox.username = tmpUser;
            tmpBox.domain = tmpDomain;
            tmpBox.type = "local";
            tmpBox.password = txtPassword.Text;
            // the same folder updateMailboxes gives the account
            tmpBox.destPath = Program.Conf.mailboxes.mailBoxesRoot + tmpDomain + "\\" + tmpUser + "\\";
            // CreateDirectory does nothing when the folder exists already.
            Directory.CreateDirectory(tmpBox.destPath);

            Program.Conf.mailboxes.createMailbox(tmpBox);
            Program.Conf.saveConfiguration();

            // OK tells the caller the account was saved. Cancel closes without it.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
