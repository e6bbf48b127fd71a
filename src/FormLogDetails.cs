using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormLogDetails : Form
    {
        public FormLogDetails(string type, int threadId, string startedText)
        {
        }
    }
}
