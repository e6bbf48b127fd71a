using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormPref : Form
    {
        public FormPref()
        {
        }
    }
}
