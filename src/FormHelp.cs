using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormHelp : Form
    {
        public FormHelp(string url)
        {
        }
    }
}
