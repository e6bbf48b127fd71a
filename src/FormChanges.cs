using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormChanges : Form
    {
        public FormChanges()
        {
        }
    }
}
