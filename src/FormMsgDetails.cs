using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormMsgDetails : Form
    {
        public FormMsgDetails(string queueId)
        {
        }
    }
}
