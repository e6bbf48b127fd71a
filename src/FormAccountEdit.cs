using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormAccountEdit : Form
    {
        public FormAccountEdit(string email)
        {
        }
    }
}
