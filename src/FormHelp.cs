using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// Help > Help and Help > Manual: a window showing the page at url. The Manual item only
    /// constructs the form, so the constructor shows it. The address below the page opens it in
    /// the desktop's own browser.
    /// </summary>
    public partial class FormHelp : Form
    {
        private string url;

        public FormHelp(string url)
        {
            InitializeComponent();

            this.url = url;
            linkUrl.Text = url;

            try
            {
                webBrowser.Navigate(url);
            }
            catch (Exception e)
            {
                Program._Debug("Unable to show " + url + ": " + e.Message);
            }

            this.Show();
        }

        private void linkUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Desktop.open(url);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
