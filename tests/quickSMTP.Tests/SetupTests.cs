/*
 * Drives FormSetup as a user would. fillSetup shows the form and fills every field, with the
 * domain given by the test. One test validates, clicks Save and reads back the configuration
 * written. The other checks that findInvalidField returns the control it refuses and that no file
 * is written. TestConf.Load begins each test with no configuration file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace quickSMTP.Tests
{
    public class SetupTests
    {
        private static FormSetup fillSetup(string domain)
        {
            FormSetup form = new FormSetup();
            form.Show();
            form.txtWorkDir.Text = Path.Combine(TestConf.Dir, "work");
            form.txtHostName.Text = "mail.setup.test";
            form.txtServerEmail.Text = "postmaster@setup.test";
            form.numSMTPPort.Value = 2525;
            form.numPOPPort.Value = 2110;
            form.txtDomain.Text = domain;
            form.txtUser.Text = "Anna";
            form.txtPassword.Text = "pw1";
            return form;
        }

        [Fact]
        public void SaveWritesAConfigurationThatReadsBackWithTheDomainAndTheMailbox()
        {
            TestConf.Load();
            Assert.False(File.Exists(TestConf.ConfFile));

            FormSetup form = fillSetup("Setup.Test");
            Assert.Equal("0.0.0.0", form.cmbListenIP.Text);

            // a refused field would show a message box: fail here instead
            string msg;
            // A null result means every field passes, so the click below cannot stop at a message
            // box.
            Assert.Null(form.findInvalidField(out msg));

            form.btnSave.PerformClick();
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(File.Exists(TestConf.ConfFile));

            Configuration conf = TestConf.Reload();
            // The working directory is saved with a directory separator appended.
            Assert.Equal(Path.Combine(TestConf.Dir, "work") + Path.DirectorySeparatorChar, conf.getConfOption("WorkDirectory"));
            Assert.Equal("mail.setup.test", conf.getConfOption("HostName"));
            Assert.Equal("postmaster@setup.test", conf.getConfOption("ServerEmail"));
            Assert.Equal(2525, conf.getConfOptionInt("ListenPort"));
            Assert.Equal(2110, conf.getConfOptionInt("ListenPortPOP"));
            Assert.Equal("setup.test", conf.domains.getDomains());
            Assert.True(conf.domains.isLocal("setup.test"));
            Assert.Single(conf.mailboxes.mailboxes);
            Assert.Equal("anna@setup.test", conf.mailboxes.mailboxes[0].email);
            Assert.Equal("local", conf.mailboxes.mailboxes[0].type);
            Assert.Equal("pw1", conf.mailboxes.mailboxes[0].password);
            Assert.True(conf.mailboxes.hasLocalMailbox("anna@setup.test"));
            Assert.True(Directory.Exists(conf.c_QueueDirectory));
        }

        [Fact]
        public void EmptyOrInvalidDomainIsRefusedAndNothingIsWritten()
        {
            TestConf.Load();
            string msg;

            FormSetup form = fillSetup("");
            // An empty domain is refused through the domain box, with a message that names it.
            Assert.Same(form.txtDomain, form.findInvalidField(out msg));
            Assert.Contains("domain", msg);

            // A comma in the domain is refused as well.
            form.txtDomain.Text = "a,b.test";
            Assert.Same(form.txtDomain, form.findInvalidField(out msg));

            form.txtDomain.Text = "setup.test";
            // With a valid domain restored, the space in the user name is what is refused.
            form.txtUser.Text = "an na";
            Assert.Same(form.txtUser, form.findInvalidField(out msg));

            form.Close();
            // Closing without saving leaves no configuration file behind.
            Assert.False(File.Exists(TestConf.ConfFile));
        }
    }
}
