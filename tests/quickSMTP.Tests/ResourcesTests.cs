/*
 * Checks that resources load: the per-form resources of FormMain and FormUpgrade are read through
 * ComponentResourceManager by their "control.property" keys, alongside two entries of
 * Properties.Resources. Any entry that is missing or of the wrong type fails its assertion.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace quickSMTP.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void FormAndPropertiesResourcesAreFound()
        {
            ComponentResourceManager tmpMain = new ComponentResourceManager(typeof(FormMain));
            Assert.IsType<ListViewGroup>(tmpMain.GetObject("lvQueue.Groups"));
            Assert.False(string.IsNullOrEmpty(tmpMain.GetString("mmenuAddAccountDD.Items")));
            Assert.Equal(DockStyle.Fill, tmpMain.GetObject("tabControl.Dock"));
            Assert.IsType<Icon>(tmpMain.GetObject("$this.Icon"));
            Assert.False(string.IsNullOrEmpty(new ComponentResourceManager(typeof(FormUpgrade)).GetString("btnUpgrade.Text")));
            Assert.NotNull(Properties.Resources.server_on.ToBitmap());
            Assert.NotNull(Properties.Resources.upgrade);
        }
    }
}
