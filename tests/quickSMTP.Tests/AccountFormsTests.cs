/*
 * Each test writes a configuration with TestConf.Load, drives a form as a user would, then reads
 * the saved file back with TestConf.Reload. The assertions therefore check what was saved to disk,
 * not what is held in memory. Mailbox entries take the form email|type|value. The value is a
 * password for local accounts and a domain for catch-all and catch-none pointers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace quickSMTP.Tests
{
    /// <summary>
    /// The accounts and domains windows, driven through their own controls (only the paths that
    /// show no message box), and the Mailboxes/Domains rules they rest on.
    /// </summary>
    public class AccountFormsTests
    {
        static void click(Form form, Button button)
        {
            // Showing the form and pumping messages first lets its load-time code run before the
            // click. The form is disposed afterwards, so each instance serves a single click.
            form.Show();
            Application.DoEvents();
            button.PerformClick();
            Application.DoEvents();
            form.Dispose();
        }

        static MailboxStruct box(Configuration conf, string email)
        {
            MailboxStruct mbx = new MailboxStruct();
            // The email is the assertion message, so a failure names the missing address.
            Assert.True(conf.mailboxes.findMailbox(email, ref mbx), email);
            return mbx;
        }

        [Fact]
        public void NewAccount_UnderGivenDomain_IsSavedWithItsFolder()
        {
            TestConf.Load("Domains=a.test,b.test", "Mbox=ann@a.test|local|pw1");

            // The domain is passed in mixed case and must come out selected in lower case; the
            // user name is lower-cased too when saved.
            FormNewAccount form = new FormNewAccount("B.test");
            Assert.Equal("b.test", form.cmbDomain.SelectedItem);
            form.txtUser.Text = "John.Doe";
            form.txtPassword.Text = "secret";
            form.txtPassword2.Text = "secret";
            click(form, form.btnSave);

            string root = Program.Conf.mailboxes.mailBoxesRoot;
            // Creating an account leaves mboxes_updated.txt in the mailbox root.
            Assert.True(File.Exists(root + "mboxes_updated.txt"));

            Configuration conf = TestConf.Reload();
            MailboxStruct mbx = box(conf, "john.doe@b.test");
            Assert.Equal("local", mbx.type);
            Assert.True(conf.mailboxes.isValidPassword("john.doe@b.test", "secret"));
            // The folder is mailbox root + domain + '\' + user + '\', the shape FormSetup also
            // builds, and it must exist on disk.
            Assert.Equal(root + "b.test\\john.doe\\", mbx.destPath);
            Assert.True(Directory.Exists(mbx.destPath));
            Assert.True(conf.mailboxes.hasLocalMailbox("ann@a.test"));
        }

        [Fact]
        public void NewAccount_WithoutDomain_OffersTheLocalDomains()
        {
            TestConf.Load("Domains=a.test,b.test");

            FormNewAccount form = new FormNewAccount();
            // Without a domain argument, the list holds the local domains in configuration order,
            // with the first one selected.
            Assert.Equal(new object[] { "a.test", "b.test" }, form.cmbDomain.Items.Cast<object>().ToArray());
            Assert.Equal("a.test", form.cmbDomain.SelectedItem);
            form.cmbDomain.SelectedItem = "b.test";
            form.txtUser.Text = "mary";
            form.txtPassword.Text = "pw";
            form.txtPassword2.Text = "pw";
            click(form, form.btnSave);

            Configuration conf = TestConf.Reload();
            Assert.True(conf.mailboxes.hasLocalMailbox("mary@b.test"));
            Assert.False(conf.mailboxes.hasLocalMailbox("mary@a.test"));
        }

        [Fact]
        public void AccountEdit_ChangesThePassword()
        {
            TestConf.Load("Domains=a.test", "Mbox=ann@a.test|local|old");

            FormAccountEdit form = new FormAccountEdit("ann@a.test");
            form.txtPassword.Text = "new";
            form.txtPassword2.Text = "new";
            click(form, form.btnSave);

            Configuration conf = TestConf.Reload();
            Assert.True(conf.mailboxes.isValidPassword("ann@a.test", "new"));
            // The old password must stop working, not just the new one start.
            Assert.False(conf.mailboxes.isValidPassword("ann@a.test", "old"));
        }

        [Fact]
        public void AccountEdit_DeletesWithMail_AndTheCatchEntriesPointingToIt()
        {
            // ann has a local box and also holds the catch-all of a.test; bob holds the
            // catch-none.
            Configuration conf = TestConf.Load("Domains=a.test", "Mbox=ann@a.test|local|pw", "Mbox=bob@a.test|local|pw",
                "Mbox=ann@a.test|catch-all|a.test", "Mbox=bob@a.test|catch-none|a.test");
            string folder = box(conf, "ann@a.test").destPath;
            File.WriteAllText(folder + "1.eml", "Subject: hi\r\n\r\nbody");

            FormAccountEdit form = new FormAccountEdit("ann@a.test");
            form.chkDelete.Checked = true;
            Assert.True(form.chkDeleteMail.Enabled);
            form.chkDeleteMail.Checked = true;
            click(form, form.btnSave);

            Assert.False(Directory.Exists(folder));
            conf = TestConf.Reload();
            Assert.False(conf.mailboxes.hasLocalMailbox("ann@a.test"));
            // Deleting ann also drops the catch-all that pointed to it, while bob's two entries
            // stay, in their original order.
            Assert.Equal(new[] { "bob@a.test|local", "bob@a.test|catch-none" },
                conf.mailboxes.mailboxes.ConvertAll(m => m.email + "|" + m.type).ToArray());
        }

        [Fact]
        public void AccountEdit_DeleteKeepsTheMailUnlessAsked()
        {
            Configuration conf = TestConf.Load("Domains=a.test", "Mbox=ann@a.test|local|pw");
            string folder = box(conf, "ann@a.test").destPath;
            File.WriteAllText(folder + "1.eml", "Subject: hi\r\n\r\nbody");

            FormAccountEdit form = new FormAccountEdit("ann@a.test");
            form.chkDelete.Checked = true;
            // Only chkDelete is ticked, so the entry goes but the folder and its message stay.
            click(form, form.btnSave);

            Assert.True(File.Exists(folder + "1.eml"));
            Assert.Empty(TestConf.Reload().mailboxes.mailboxes);
        }

        [Fact]
        public void DomainsCatch_SetsAndClearsTheRouting()
        {
            TestConf.Load("Domains=a.test", "Mbox=ann@a.test|local|pw", "Mbox=bob@a.test|local|pw");

            FormDomainsCatch form = new FormDomainsCatch("a.test");
            // Three items: index 0, the choice without routing, plus the two local mailboxes.
            Assert.Equal(3, form.cmbCatchAll.Items.Count);
            Assert.Equal(0, form.cmbCatchAll.SelectedIndex);
            form.cmbCatchAll.SelectedItem = "bob@a.test";
            form.cmbCatchNone.SelectedItem = "ann@a.test";
            click(form, form.btnSave);

            Configuration conf = TestConf.Reload();
            List<MailboxStruct> routes = conf.mailboxes.findRoutes("ann@a.test");
            // A known address is routed to its own box and to the catch-all. An unknown one goes
            // only to the catch-none box, which is what makes it deliverable.
            Assert.Equal(new[] { "ann@a.test local", "bob@a.test catch-all" }, routes.ConvertAll(m => m.email + " " + m.relation).ToArray());
            routes = conf.mailboxes.findRoutes("nobody@a.test");
            Assert.Equal(new[] { "ann@a.test catch-none" }, routes.ConvertAll(m => m.email + " " + m.relation).ToArray());
            Assert.True(conf.mailboxes.isDeliverableTo("nobody@a.test"));

            form = new FormDomainsCatch("a.test");
            Assert.Equal("bob@a.test", form.cmbCatchAll.SelectedItem);
            Assert.Equal("ann@a.test", form.cmbCatchNone.SelectedItem);
            // Choosing index 0 clears both routes. The entries are removed, an unknown address
            // then gets null routes rather than an empty list, and it is no longer deliverable.
            form.cmbCatchAll.SelectedIndex = 0;
            form.cmbCatchNone.SelectedIndex = 0;
            click(form, form.btnSave);

            conf = TestConf.Reload();
            Assert.Equal(2, conf.mailboxes.mailboxes.Count);
            Assert.Single(conf.mailboxes.findRoutes("ann@a.test"));
            Assert.Null(conf.mailboxes.findRoutes("nobody@a.test"));
            Assert.False(conf.mailboxes.isDeliverableTo("nobody@a.test"));
        }

        [Fact]
        public void Domains_AddsInLowerCase_ListsCounts_AndRemovesAnEmptyOne()
        {
            Configuration conf = TestConf.Load("Domains=a.test,b.test", "Mbox=ann@a.test|local|pw", "Mbox=bob@a.test|local|pw",
                "Mbox=ann@a.test|catch-none|b.test");
            // The one message in ann's folder feeds the second count column of a.test.
            File.WriteAllText(box(conf, "ann@a.test").destPath + "1.eml", "Subject: hi\r\n\r\nbody");

            FormDomains form = new FormDomains();
            form.Show();
            Assert.Equal(2, form.lvDomains.Items.Count);
            // a.test counts its two local boxes. b.test shows 0 because its only entry is a
            // catch-none pointer, which is not counted.
            Assert.Equal("2", form.lvDomains.Items[0].SubItems[1].Text);
            Assert.Equal("1", form.lvDomains.Items[0].SubItems[2].Text);
            Assert.Equal("0", form.lvDomains.Items[1].SubItems[1].Text);

            // Padding and capitals are removed, and the domain is appended and saved at once, as
            // the reload before disposing shows.
            form.txtDomain.Text = " New.Test ";
            form.btnAdd.PerformClick();
            Assert.Equal("a.test,b.test,new.test", TestConf.Reload().domains.getDomains());
            Assert.Equal(3, form.lvDomains.Items.Count);

            // Row 1 is b.test; DoEvents lets the selection events run before Remove is clicked.
            form.lvDomains.Items[1].Selected = true;
            Application.DoEvents();
            form.btnRemove.PerformClick();
            form.Dispose();

            conf = TestConf.Reload();
            Assert.Equal("a.test,new.test", conf.domains.getDomains());
            // Removing b.test also removed its catch-none entry, leaving the two local boxes.
            Assert.Equal(2, conf.mailboxes.mailboxes.Count);
        }

        [Fact]
        public void Rules_TakenAddress_DomainRemoval_Counting()
        {
            // The capitalised domain and a second entry for the same address, differing only in
            // case, test that loading ignores case and keeps a single entry.
            Configuration conf = TestConf.Load("Domains=A.test,b.test", "Mbox=Ann@a.test|local|pw", "Mbox=ann@a.test|local|other");

            Assert.Single(conf.mailboxes.mailboxes);
            Assert.True(conf.mailboxes.hasLocalMailbox("ANN@a.test"));
            Assert.False(conf.mailboxes.hasLocalMailbox("ann@b.test"));
            Assert.False(conf.domains.addNew("a.test"));
            Assert.True(conf.domains.remove("b.test"));
            Assert.False(conf.domains.remove("b.test"));
            Assert.False(conf.domains.isLocal("b.test"));

            // Called twice to show that counting restarts rather than adding up: a.test still has
            // 1, since only one ann entry survived.
            conf.domains.countMailboxes(conf.mailboxes.mailboxes);
            conf.domains.countMailboxes(conf.mailboxes.mailboxes);
            Assert.Equal(1, conf.domains.boxes_count[0]);

            // Letters, digits, hyphens and dots between non-empty labels pass; a comma list, an
            // empty label and an empty string fail.
            Assert.True(FormDomains.isValidDomain("mail-1.a.test"));
            Assert.False(FormDomains.isValidDomain("a.test,b.test"));
            Assert.False(FormDomains.isValidDomain("a..test"));
            Assert.False(FormDomains.isValidDomain(""));
        }
    }
}
