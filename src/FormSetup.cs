using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormSetup : Form
    {
        public FormSetup()
        {
        }
    }
}
