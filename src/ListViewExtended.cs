using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// The list view of the queue tab.
    /// </summary>
    class ListViewExtended : ListView
    {
    }
}
