using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormDebug : Form
    {
        public FormDebug(UnhandledExceptionEventArgs e)
        {
        }
    }
}
