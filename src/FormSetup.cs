/*
 * Collects the first settings of a fresh installation: work directory, host name, server address,
 * listen address, the SMTP and POP3 ports, one local domain and one mailbox in it. The constructor
 * fills in defaults. Save runs findInvalidField, which stops at the first bad field. Only then
 * does saveSetup write the options, create the work, queue and mailbox folders, add the domain and
 * mailbox to Program.Conf and save it. The check, the save and the preview all trim and lower-case
 * the domain and user name the same way, so the preview shows the address that will be created.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// The first-run window, opened alone when there is no configuration file. Save checks every
    /// field, writes the configuration and closes with DialogResult.OK; Program.Main then brings
    /// the program up with it. Closing it any other way leaves DialogResult at None.
    /// </summary>
    public partial class FormSetup : Form
    {
        public FormSetup()
        {
            InitializeComponent();

            // The default is a quickSMTP folder under the user's profile; saveSetup adds the
            // trailing separator later.
            txtWorkDir.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "quickSMTP");

            cmbListenIP.Items.Add("0.0.0.0");
            try
            {
                cmbListenIP.Items.AddRange(Misc.getNetworkInterfaces());
            }
            catch (Exception)
            {
                // no interface list: the address can still be typed in
            }
            cmbListenIP.Text = "0.0.0.0";

            numSMTPPort.Value = 25;
            numPOPPort.Value = 110;

            // Fills the label before anything is typed; with both fields empty it reads "Mailbox:
            // @".
            updateEmailPreview();
        }

        /// <summary>
        /// Returns the first field that is empty or invalid with the message that says why, or
        /// null when every field can be saved.
        /// </summary>
        internal Control findInvalidField(out string tmpMsg)
        {
            string tmpDomain = txtDomain.Text.Trim().ToLower();
            string tmpUser = txtUser.Text.Trim().ToLower();
            IPAddress tmpIP;

            tmpMsg = null;

            if (txtWorkDir.Text.Trim() == "" || !Path.IsPathRooted(txtWorkDir.Text.Trim()))
            {
                tmpMsg = "Please enter the work directory as a full path.";
                return txtWorkDir;
            }
            // CheckHostName gives Unknown for an empty or malformed name; IP literals pass here,
            // unlike the domain check below, which demands the Dns type.
            if (Uri.CheckHostName(txtHostName.Text.Trim()) == UriHostNameType.Unknown)
            {
                tmpMsg = "Please enter the host name of this server (e.g. mail.example.com).";
                return txtHostName;
            }
            if (!Program.isValidEmail(txtServerEmail.Text.Trim()))
            {
                tmpMsg = "Please enter a valid server address (e.g. postmaster@example.com).";
                return txtServerEmail;
            }
            if (!IPAddress.TryParse(cmbListenIP.Text.Trim(), out tmpIP))
            {
                tmpMsg = "Please enter the address to listen on: an IP address of this computer, or 0.0.0.0 for all.";
                return cmbListenIP;
            }
            // When the ports collide, the POP3 field is the one returned and focused.
            if (numSMTPPort.Value == numPOPPort.Value)
            {
                tmpMsg = "The SMTP and POP3 ports must differ.";
                return numPOPPort;
            }
            if (Uri.CheckHostName(tmpDomain) != UriHostNameType.Dns || !Program.isValidEmail("postmaster@" + tmpDomain))
            {
                tmpMsg = "Please enter the first local domain (e.g. example.com).";
                return txtDomain;
            }
            if (tmpUser == "" || !Misc.isValidUser(tmpUser) || !Program.isValidEmail(tmpUser + "@" + tmpDomain))
            {
                tmpMsg = "Please enter a user name of letters, digits, '.', '_' and '-'.";
                return txtUser;
            }
            if (txtPassword.Text == "" || txtPassword.Text.IndexOfAny(new char[] { '|', '\r', '\n' }) >= 0)
            {
                tmpMsg = "Please enter a password (the character '|' is not allowed).";
                return txtPassword;
            }
            return null;
        }

        /// <summary>
        /// Writes the fields into Program.Conf (options, the domain and the first mailbox) and saves
        /// the configuration file. Returns false, after telling the user, when that fails.
        /// </summary>
        private bool saveSetup()
        {
            string tmpWorkDir = txtWorkDir.Text.Trim();
            string tmpDomain = txtDomain.Text.Trim().ToLower();
            string tmpUser = txtUser.Text.Trim().ToLower();

            // Makes the stored directory end in a separator, e.g. C:\Users\x\quickSMTP becomes
            // C:\Users\x\quickSMTP\; a path already ending in '/' or '\' is left as is.
            if (!tmpWorkDir.EndsWith("/") && !tmpWorkDir.EndsWith("\\"))
                tmpWorkDir += Path.DirectorySeparatorChar;

            try
            {
                // Every step up to saveConfiguration, folder creation included, shares one catch:
                // a failure shows its message and returns false before the change flags are set.
                Directory.CreateDirectory(tmpWorkDir);

                Program.Conf.setConfOption("WorkDirectory", tmpWorkDir, false);
                Program.Conf.setConfOption("HostName", txtHostName.Text.Trim(), false);
                Program.Conf.setConfOption("ServerEmail", txtServerEmail.Text.Trim(), false);
                Program.Conf.setConfOption("ListenOnIP", cmbListenIP.Text.Trim(), false);
                Program.Conf.setConfOption("ListenPort", numSMTPPort.Value.ToString(), false);
                Program.Conf.setConfOption("ListenPortPOP", numPOPPort.Value.ToString(), false);
                // a new installation has nothing to show under "What's new"
                Program.Conf.setConfOption("Version", "0.0.2", false);

                Directory.CreateDirectory(Program.Conf.c_QueueDirectory);
                Directory.CreateDirectory(Program.Conf.c_MboxesDirectory);
                Program.Conf.mailboxes.setMailboxPath(Program.Conf.c_MboxesDirectory);

                Program.Conf.domains.addNew(tmpDomain);

                MailboxStruct tmpMbox = new MailboxStruct();
                tmpMbox.email = tmpUser + "@" + tmpDomain;
                tmpMbox.username = tmpUser;
                tmpMbox.domain = tmpDomain;
                tmpMbox.type = "local";
                tmpMbox.password = txtPassword.Text;
                // Built as mailbox folder + domain + '\' + user + '\', e.g. ...\b.test\john.doe\,
                // the same shape the account tests expect from FormNewAccount.
                tmpMbox.destPath = Program.Conf.c_MboxesDirectory + tmpDomain + "\\" + tmpUser + "\\";
                Program.Conf.mailboxes.createMailbox(tmpMbox);

                Program.Conf.saveConfiguration();
            }
            catch (Exception ex)
            {
                Program._Error("The configuration could not be saved: " + ex.Message);
                return false;
            }

            // Reached only after the file is saved.
            Program.domainsChanged = true;
            Program.accountsChanged = true;
            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string tmpMsg;
            // Validation writes nothing, so a rejected field leaves Program.Conf and the disk
            // unchanged.
            Control tmpBad = findInvalidField(out tmpMsg);

            if (tmpBad != null)
            {
                Program._Error(tmpMsg);
                tmpBad.Focus();
                return;
            }

            // After a failed save the window stays open with DialogResult still None, so the user
            // can correct a field and try again.
            if (!saveSetup())
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog tmpDialog = new FolderBrowserDialog();
            // The dialog opens at the current text, and the field changes only when the user
            // confirms.
            tmpDialog.SelectedPath = txtWorkDir.Text;
            if (tmpDialog.ShowDialog(this) == DialogResult.OK)
                txtWorkDir.Text = tmpDialog.SelectedPath;
        }

        private void mailboxField_TextChanged(object sender, EventArgs e)
        {
            updateEmailPreview();
        }

        private void updateEmailPreview()
        {
            labEmail.Text = "Mailbox: " + txtUser.Text.Trim().ToLower() + "@" + txtDomain.Text.Trim().ToLower();
        }
    }
}
