using System;
using System.Windows.Forms;

namespace quickSMTP
{
    public partial class FormBlocks : Form
    {
        public FormBlocks(int type)
        {
        }
    }
}
