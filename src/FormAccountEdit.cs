using System;
using System.IO;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// One local account: Save sets its new password, or, with "Delete this account" ticked,
    /// removes it (and the catch-all/catch-none entries pointing to it), optionally with its mail.
    /// </summary>
    public partial class FormAccountEdit : Form
    {
        private string email;

        public FormAccountEdit(string email)
        {
            InitializeComponent();

            this.email = email.ToLower().Trim();
            labEmail.Text = this.email;

            MailboxStruct tmpBox = new MailboxStruct();
            if (Program.Conf.mailboxes.findMailbox(this.email, ref tmpBox))
            {
                labFolder.Text = tmpBox.destPath;
                chkDeleteMail.Text = String.Format("Also delete its stored mail ({0} message(s), {1})", tmpBox.msgsCount, Misc.formatSize(tmpBox.sizeCount));
            }
            this.Text = "Account " + this.email;
        }

        /// <summary>
        /// A password the configuration file can hold: not empty, typed the same twice, no '|'
        /// (the Mbox field separator) and no spaces at its ends (they are trimmed on reading).
        /// </summary>
        public static bool checkPassword(string password, string repeated)
        {
            if (password.Length < 1)
            {
                Program._Error("Please enter the password.");
                return false;
            }

            if (password != repeated)
            {
                Program._Error("The two passwords do not match.");
                return false;
            }

            if (password.Contains("|") || password.Trim() != password)
            {
                Program._Error("The password may not contain '|' nor begin or end with a space.");
                return false;
            }

            return true;
        }

        private void chkDelete_CheckedChanged(object sender, EventArgs e)
        {
            chkDeleteMail.Enabled = chkDelete.Checked;
            txtPassword.Enabled = !chkDelete.Checked;
            txtPassword2.Enabled = !chkDelete.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Mailboxes tmpBoxes = Program.Conf.mailboxes;
            MailboxStruct tmpBox = new MailboxStruct();

            if (!tmpBoxes.findMailbox(email, ref tmpBox))
            {
                Program._Error("The account " + email + " no longer exists.");
                return;
            }

            if (chkDelete.Checked)
            {
                // catch-all and catch-none entries that point to this account go with it
                foreach (MailboxStruct aBox in tmpBoxes.mailboxes.ToArray())
                {
                    if (aBox.email == email && aBox.type == "catch-all")
                        tmpBoxes.removeCatchAll(aBox.domain);
                    if (aBox.email == email && aBox.type == "catch-none")
                        tmpBoxes.removeCatchNone(aBox.domain);
                }

                tmpBoxes.removeMailbox(tmpBox);
                if (chkDeleteMail.Checked)
                {
                    tmpBoxes.removeMailboxContent(tmpBox);
                }
            }
            else
            {
                if (!checkPassword(txtPassword.Text, txtPassword2.Text))
                {
                    return;
                }
                tmpBoxes.setPassword(email, txtPassword.Text);
            }

            Program.Conf.saveConfiguration();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
