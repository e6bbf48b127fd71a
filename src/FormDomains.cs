using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormDomains : Form
    {
        public FormDomains()
        {
        }
    }
}
