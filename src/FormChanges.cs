/*
 * Shows a fixed list of this version's features in a read-only text box, and the Close button
 * closes the window.
 */
using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// The "What's new" window: what this version offers, read-only.
    /// </summary>
    public partial class FormChanges : Form
    {
        public FormChanges()
        {
            InitializeComponent();

            // The lines are joined with Environment.NewLine because a multiline TextBox breaks
            // lines only on the platform's line ending.
            txtChanges.Text = String.Join(Environment.NewLine, new string[] {
                "- SMTP server that takes mail for your local domains into mailbox folders.",
                "- Outgoing queue: mail for other domains is delivered to each domain's MX, retried and bounced when it fails.",
                "- POP3 server for the mailboxes, with APOP and CRAM-MD5 logins.",
                "- Catch-all and catch-none mailboxes per domain.",
                "- Blocked and relayed address ranges.",
                "- Queue view: group, freeze, unfreeze and erase messages and recipients.",
                "- Server and queue logs, statistics and the history of sessions.",
                "- Update check and the first-run setup."
            });
            // Puts the caret at the start with nothing selected, so the list opens at its top and
            // is not highlighted.
            txtChanges.Select(0, 0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
