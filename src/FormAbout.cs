using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// Help > About: the program's description and version, and the settings in force.
    /// </summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();

            labVersion.Text = "Version 0.0.2";
            labDescription.Text = Program.res.GetString("about_Description");
            txtSettings.Text = settingsText(Program.Conf);
            txtSettings.SelectionStart = 0;
        }

        /// <summary>
        /// The about_Settings lines filled from the configuration, then a line for listening on all
        /// addresses and one for plain-text POP3 login being off, when they apply.
        /// </summary>
        internal static string settingsText(Configuration conf)
        {
            string tmpText = String.Format(Program.res.GetString("about_Settings"),
                conf.getConfOption("HostName"),
                conf.getConfOption("ServerEmail"),
                conf.getConfOption("ListenOnIP"),
                conf.getConfOption("ListenPort"),
                conf.getConfOption("ListenPortPOP"),
                conf.domains.getDomains().Replace(",", ", "));

            if (conf.c_ListenOnIP.Equals(System.Net.IPAddress.Any))
            {
                tmpText += "\n" + Program.res.GetString("about_AnyIPEnabled");
            }

            if (conf.getConfOption("POPNoPlainAuth") == "Y")
            {
                tmpText += "\n" + Program.res.GetString("about_APOPRequired");
            }

            // a multiline TextBox breaks lines at \r\n
            return tmpText.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
