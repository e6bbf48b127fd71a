using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormNewAccount : Form
    {
        public FormNewAccount()
        {
        }

        public FormNewAccount(string domain)
        {
        }
    }
}
