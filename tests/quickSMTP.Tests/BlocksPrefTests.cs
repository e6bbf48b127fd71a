/*
 * Drives the blocked/relay range editor and the preferences window through their named controls,
 * then checks both the live `Program.Conf` and the configuration file as `TestConf` reads it back.
 * Edits reach the configuration only when Save is clicked. The last two tests check that the
 * Bulgarian resources cover every English string and every visible text of two windows.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace quickSMTP.Tests
{
    public class BlocksPrefTests
    {
        /// <summary>
        /// Searches nested containers too; if no control has the name, indexing the empty result
        /// throws and the test fails.
        /// </summary>
        static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void FormBlocksSave_WritesTheBlockedListAndTheServersSeeIt()
        {
            TestConf.Load("Domains=local.test", "IPRelays=10.0.0.1-10.0.0.1");
            // As the assertions below show, argument 1 edits the blocked list (`IPBlocks`) and 0
            // the relay list (`IPRelays`).
            FormBlocks frm = new FormBlocks(1);
            frm.Show();

            // An out-of-range octet is refused, and the refusal shows up as a non-null result.
            Assert.NotNull(frm.addRange("300.1.1.1", ""));
            Get<TextBox>(frm, "txtLow").Text = "127.0.0.1";
            Get<Button>(frm, "btnAdd").PerformClick();
            Get<TextBox>(frm, "txtLow").Text = "192.0.2.1";
            Get<TextBox>(frm, "txtHigh").Text = "192.0.2.9";
            Get<Button>(frm, "btnAdd").PerformClick();
            // Adding the same address again must not add a third item, so the count stays at 2.
            Get<TextBox>(frm, "txtLow").Text = "127.0.0.1";
            Get<Button>(frm, "btnAdd").PerformClick();
            Assert.Equal(2, Get<ListBox>(frm, "lstRanges").Items.Count);
            // The list in the form is not applied until Save.
            Assert.False(Program.Conf.ipblocks.Matches("127.0.0.1"));

            Get<Button>(frm, "btnSave").PerformClick();
            Assert.True(Program.Conf.ipblocks.Matches("127.0.0.1"));
            Assert.True(Program.Conf.ipblocks.Matches("192.0.2.5"));
            // Ranges are saved as comma-separated "low-high" pairs in the order they were added.
            Assert.Contains("IPBlocks=127.0.0.1-127.0.0.1,192.0.2.1-192.0.2.9", File.ReadAllText(TestConf.ConfFile));

            TestConf.Reload();
            frm = new FormBlocks(1);
            frm.Show();
            Get<ListBox>(frm, "lstRanges").SetSelected(0, true);
            Get<Button>(frm, "btnRemove").PerformClick();
            Get<Button>(frm, "btnSave").PerformClick();
            Assert.False(Program.Conf.ipblocks.Matches("127.0.0.1"));
            Assert.Equal("192.0.2.1-192.0.2.9", TestConf.Reload().ipblocks.ConvertForCfg());
            // Saving the blocked list leaves the relay list as it was.
            Assert.Equal("10.0.0.1-10.0.0.1", Program.Conf.iprelays.ConvertForCfg());

            frm = new FormBlocks(0);
            frm.Show();
            Assert.Equal("10.0.0.1", (string)Get<ListBox>(frm, "lstRanges").Items[0]);
            Get<TextBox>(frm, "txtLow").Text = "127.0.0.1";
            Get<Button>(frm, "btnAdd").PerformClick();
            Get<Button>(frm, "btnSave").PerformClick();
            Assert.True(TestConf.Reload().iprelays.Matches("127.0.0.1"));
        }

        [Fact]
        public void FormPrefSave_WritesTheOptions_AndRefusesANumberThatIsNotOne()
        {
            // `ListenOnIP` is set so that the combo box must select a configured address, not the
            // first item.
            TestConf.Load("Domains=local.test", "ListenPort=2525", "LockPOPBox=Y", "ListenOnIP=192.0.2.77");
            FormPref frm = new FormPref();
            frm.Show();

            Assert.Equal("2525", Get<TextBox>(frm, "txtListenPort").Text);
            Assert.True(Get<CheckBox>(frm, "chkLockPOPBox").Checked);
            Assert.Equal("192.0.2.77", Get<ComboBox>(frm, "cmbListenOnIP").SelectedItem);

            Get<TextBox>(frm, "txtListenPort").Text = "25x";
            // `checkNumbers` returns null when every number is valid; otherwise its result names
            // the bad text.
            Assert.Contains("25x", frm.checkNumbers());
            Get<TextBox>(frm, "txtListenPort").Text = "70000";
            // 70000 parses as a number but is above the TCP port maximum of 65535, so it is
            // refused too.
            Assert.NotNull(frm.checkNumbers());
            Get<TextBox>(frm, "txtListenPort").Text = "2626";
            Assert.Null(frm.checkNumbers());

            Get<TextBox>(frm, "txtHostName").Text = "mail.local.test";
            // Zero is accepted for this option and saved unchanged.
            Get<TextBox>(frm, "txtQueueProcessigTime").Text = "0";
            Get<CheckBox>(frm, "chkLockPOPBox").Checked = false;
            Get<CheckBox>(frm, "chkPOPNoPlainAuth").Checked = true;
            Get<ComboBox>(frm, "cmbListenOnIP").SelectedIndex = 0;
            Get<ComboBox>(frm, "cmbLanguage").SelectedIndex = 1;
            Get<Button>(frm, "btnSave").PerformClick();

            Configuration conf = TestConf.Reload();
            Assert.Equal(2626, conf.getConfOptionInt("ListenPort"));
            Assert.Equal("mail.local.test", conf.getConfOption("HostName"));
            Assert.Equal("0", conf.getConfOption("QueueProcessigTime"));
            Assert.Equal("N", conf.getConfOption("LockPOPBox"));
            Assert.Equal("Y", conf.getConfOption("POPNoPlainAuth"));
            Assert.Equal("0.0.0.0", conf.getConfOption("ListenOnIP"));
            Assert.Equal("bg", conf.getConfOption("DefaultLanguage"));
            // Saving writes "Y" for `AutoStartSMTP` although no control for it is touched here.
            Assert.Equal("Y", conf.getConfOption("AutoStartSMTP"));
        }

        [Fact]
        public void BulgarianHasEveryEnglishKeyWithTheSamePlaceholders()
        {
            // The invariant-culture set of the English resources, with no parent fallback, gives
            // the full list of keys to check.
            ResourceSet en = new ResourceManager("quickSMTP.Resources_en", typeof(Program).Assembly).GetResourceSet(CultureInfo.InvariantCulture, true, false);
            ResourceManager bg = new ResourceManager("quickSMTP.Resources_bg", typeof(Program).Assembly);

            foreach (DictionaryEntry entry in en)
            {
                // Looked up under bg-BG, which can fall back to the neutral resources of
                // `Resources_bg`.
                string bgText = bg.GetString((string)entry.Key, new CultureInfo("bg-BG"));
                Assert.True(bgText != null, "no Bulgarian text for " + entry.Key);
                // A text copied unchanged from English counts as untranslated.
                Assert.NotEqual((string)entry.Value, bgText);
                // Placeholders {0} to {9} must appear in both texts or in neither; for example, an
                // English "{0} of {1}" needs both in Bulgarian.
                for (int i = 0; i < 10; i++)
                {
                    string ph = "{" + i + "}";
                    Assert.True(((string)entry.Value).Contains(ph) == bgText.Contains(ph), entry.Key + " " + ph);
                }
            }
        }

        [Fact]
        public void BulgarianWindowsHaveEveryTextOfTheirOwn()
        {
            foreach (Type form in new[] { typeof(FormMain), typeof(FormUpgrade) })
            {
                System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(form);
                // With `tryParents` false, this is null unless a real bg-BG satellite exists for
                // the form.
                ResourceSet bg = rm.GetResourceSet(new CultureInfo("bg-BG"), true, false);
                Assert.True(bg != null, "no bg-BG satellite for " + form.Name);
                foreach (DictionaryEntry entry in rm.GetResourceSet(CultureInfo.InvariantCulture, true, false))
                {
                    string key = (string)entry.Key;
                    // Only user-visible keys are required; sizes, positions and the like may fall
                    // back to the neutral values.
                    if (key.EndsWith(".Text") || key.EndsWith(".ToolTipText") || key.EndsWith(".Items"))
                        Assert.True(bg.GetString(key) != null, "no Bulgarian text for " + form.Name + " " + key);
                }
            }
        }
    }
}
