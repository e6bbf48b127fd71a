using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormDomainsCatch : Form
    {
        public FormDomainsCatch(string domain)
        {
        }
    }
}
