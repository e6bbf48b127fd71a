using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
        }
    }
}
