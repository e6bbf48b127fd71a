/*
 * Offers the update described by an UpdateCheckResp: the constructor fills the version label, and
 * the upgrade button downloads the file at u.downloadFrom into a fixed path in the configured work
 * directory. WebClient progress events drive the progress bar. When the download completes, the
 * button is re-enabled. An error or cancellation shows a message. Otherwise the user is asked to
 * confirm: OK launches the downloaded file and shuts the application down, and any other answer
 * deletes the file.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Net;

namespace quickSMTP
{
    public partial class FormUpgrade : Form
    {
        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

        // Begin: Parameters from updateCheck
        private UpdateCheckResp u;
        private string tmp_storage;
        // End.
        
        public FormUpgrade(UpdateCheckResp update)
        {
            InitializeComponent();
            u = update;
            // The path is built by plain concatenation, so c_WorkDirectory must end with a path
            // separator for the file to land inside that folder.
            tmp_storage = Program.Conf.c_WorkDirectory + "quicksmtp_upgrade.exe";
            labVersion.Text = String.Format(Program.res.GetString("txt_UpdateVersionInfo"), "0.0.2", u.version);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void download()
        {
            using (WebClient updater = new WebClient())
            {
                updater.DownloadFileCompleted += download_completed;
                updater.DownloadProgressChanged += download_progress;
                Uri dl_url = new Uri(u.downloadFrom);
                try
                {
                    // DownloadFileAsync returns at once, so this catch only sees failures while
                    // starting; errors during the transfer arrive in download_completed through
                    // e.Error.
                    updater.DownloadFileAsync(dl_url, tmp_storage);
                }
                catch (Exception)
                {
                    Program._Error(Program.res.GetString("txt_UpdateDLError"));
                    this.Close();
                }
            }
        }

        private void download_progress(Object sender, DownloadProgressChangedEventArgs e)
        {
            progressDownload.Value = e.ProgressPercentage;
        }

        private void download_completed(object sender, AsyncCompletedEventArgs e)
        {
            // Re-enabled before the outcome is checked, so a failed or declined download can be
            // started again.
            btnUpgrade.Enabled = true;
            if (e.Error != null || e.Cancelled)
            {
                Program._Error(Program.res.GetString("txt_UpdateDLError"));
            }
            else
            {
                if (Program._WarningPrompt(Program.res.GetString("txt_ReadyToUpdate")) == System.Windows.Forms.DialogResult.OK)
                {
                    // The file is launched before the forced shutdown and Application.Exit, while
                    // this process is still running.
                    Desktop.open(tmp_storage);
                    Program.formMain.ForceShutDown();
                    Application.Exit();
                }
                else
                {
                    // A declined update leaves no file behind, and the next attempt downloads it
                    // again from the start.
                    System.IO.File.Delete(tmp_storage);
                }
            }
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // one download at a time: they share tmp_storage
            btnUpgrade.Enabled = false;
            progressDownload.Value = 0;
            download();
        }

    }
}
