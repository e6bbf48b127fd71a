using System;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// The crash dialog: the unhandled exception and the debug log of this session, read-only.
    /// Program.UnhandledException shows it modally and ends the program when it closes.
    /// </summary>
    public partial class FormDebug : Form
    {
        public FormDebug(UnhandledExceptionEventArgs e)
        {
            InitializeComponent();

            txtException.Text = (e.ExceptionObject == null ? "(no exception object)" : e.ExceptionObject.ToString()).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            txtDebugInfo.Text = Program.debugInfo.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            txtException.Select(0, 0);
            txtDebugInfo.Select(txtDebugInfo.Text.Length, 0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
