/*
 * Checks that the About text reports the configuration in force: unset options fall back to their
 * defaults, and the any-address and APOP notes appear only when the settings call for them. Also
 * checks that a help window made with just its constructor is visible and shows the page address
 * in its link.
 */
using System;
using Xunit;

namespace quickSMTP.Tests
{
    public class AboutHelpTests
    {
        [Fact]
        public void AboutShowsTheSettingsInForce()
        {
            Configuration conf = TestConf.Load("HostName=mx.a.test", "ServerEmail=pm@a.test", "ListenPort=2525", "POPNoPlainAuth=Y", "Domains=a.test,b.test");

            string text = FormAbout.settingsText(conf);
            Assert.Contains("Host name: mx.a.test\r\nServer address: pm@a.test\r\nListening on: 0.0.0.0\r\nSMTP port: 2525\r\nPOP3 port: 110\r\nLocal domains: a.test, b.test", text);
            Assert.Contains(Program.res.GetString("about_AnyIPEnabled"), text);
            Assert.Contains(Program.res.GetString("about_APOPRequired"), text);

            // The same Configuration is changed and the text rebuilt, proving that both notes
            // follow the current settings and not the first load.
            conf.setConfOption("ListenOnIP", "127.0.0.1");
            conf.setConfOption("POPNoPlainAuth", "N");
            text = FormAbout.settingsText(conf);
            Assert.Contains("Listening on: 127.0.0.1", text);
            Assert.DoesNotContain(Program.res.GetString("about_AnyIPEnabled"), text);
            Assert.DoesNotContain(Program.res.GetString("about_APOPRequired"), text);
        }

        [Fact]
        public void HelpShowsItselfWithThePageAddress()
        {
            TestConf.Load("Domains=a.test");

            // as Help > Manual does: construct only
            FormHelp form = new FormHelp("http://www.mailserver.example/manual.php");
            try
            {
                Assert.True(form.Visible);
                Assert.Equal("http://www.mailserver.example/manual.php", form.Controls.Find("linkUrl", true)[0].Text);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }
    }
}
