using System;
using System.Globalization;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// The options a user sets. Each text box and check box carries its option key in Tag. A new
    /// listen address or port takes effect at the next server start, the language at the next
    /// program start.
    /// </summary>
    public partial class FormPref : Form
    {
        public FormPref()
        {
            InitializeComponent();
            btnSave.Text = Program.res.GetString("btn_Save");
            btnCancel.Text = Program.res.GetString("btn_Cancel");

            foreach (Control aControl in grpServer.Controls)
            {
                if (aControl is TextBox && aControl.Tag != null)
                {
                    aControl.Text = Program.Conf.getConfOption((string)aControl.Tag);
                }
            }
            foreach (Control aControl in grpOptions.Controls)
            {
                if (aControl is CheckBox)
                {
                    ((CheckBox)aControl).Checked = Program.Conf.getConfOption((string)aControl.Tag) == "Y";
                }
            }

            // the first entry is "all addresses" (0.0.0.0), then this machine's IPv4 addresses
            cmbListenOnIP.Items.Add(Program.res.GetString("log_AllInterfaces"));
            try
            {
                cmbListenOnIP.Items.AddRange(Misc.getNetworkInterfaces());
            }
            catch (Exception e)
            {
                Program._Debug("Unable to list the network interfaces: " + e.Message);
            }
            string tmpIP = Program.Conf.getConfOption("ListenOnIP");
            if (tmpIP == "" || tmpIP == "0.0.0.0")
            {
                cmbListenOnIP.SelectedIndex = 0;
            }
            else
            {
                // an address this machine no longer has stays selectable, so Save keeps it
                if (!cmbListenOnIP.Items.Contains(tmpIP)) cmbListenOnIP.Items.Add(tmpIP);
                cmbListenOnIP.SelectedItem = tmpIP;
            }

            cmbLanguage.SelectedIndex = (Program.Conf.getConfOption("DefaultLanguage") == "bg") ? 1 : 0;
        }

        /// <summary>
        /// Returns the message for the first number field that doesn't hold a number (a port must
        /// be 1 to 65535), null when all do.
        /// </summary>
        internal string checkNumbers()
        {
            TextBox[] tmpBoxes = { txtListenPort, txtListenPortPOP, txtQueueProcessigTime, txtGiveUpAttempts };
            Label[] tmpLabels = { labListenPort, labListenPortPOP, labQueueProcessigTime, labGiveUpAttempts };

            for (int i = 0; i < tmpBoxes.Length; i++)
            {
                int tmpValue;
                bool tmpOk = Int32.TryParse(tmpBoxes[i].Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out tmpValue);
                if (tmpOk && i < 2) tmpOk = tmpValue >= 1 && tmpValue <= 65535;
                if (!tmpOk)
                {
                    return String.Format(Program.res.GetString("txt_InvalidNumber"), tmpLabels[i].Text.TrimEnd(':'), tmpBoxes[i].Text);
                }
            }
            return null;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string tmpError = checkNumbers();
            if (tmpError != null)
            {
                Program._Error(tmpError);
                return;
            }

            foreach (Control aControl in grpServer.Controls)
            {
                if (aControl is TextBox && aControl.Tag != null)
                {
                    Program.Conf.setConfOption((string)aControl.Tag, aControl.Text.Trim(), false);
                }
            }
            foreach (Control aControl in grpOptions.Controls)
            {
                if (aControl is CheckBox)
                {
                    Program.Conf.setConfOption((string)aControl.Tag, ((CheckBox)aControl).Checked ? "Y" : "N", false);
                }
            }
            Program.Conf.setConfOption("ListenOnIP", cmbListenOnIP.SelectedIndex > 0 ? (string)cmbListenOnIP.SelectedItem : "0.0.0.0", false);
            Program.Conf.setConfOption("DefaultLanguage", cmbLanguage.SelectedIndex == 1 ? "bg" : "en", false);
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
