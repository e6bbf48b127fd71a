/*
 * Loads a configuration with options, domains, mailboxes and ranges, and checks the parsed values
 * and the defaults for absent options. It then changes one option and reloads the file to see that
 * everything survives the write. A second test checks how log lines are tagged in the server and
 * queue logs.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace quickSMTP.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void ReadsOptionsDomainsMailboxesAndRanges_AndWritesThemBack()
        {
            // The same address appears twice, once as a local box and once as a catch-all, and
            // both are kept as separate mailboxes.
            Configuration conf = TestConf.Load(
                "HostName=mail.local.test",
                "ListenPort=2525",
                "Domains=local.test,Other.test",
                "IPRelays=127.0.0.1-127.0.0.1",
                "IPBlocks=10.0.0.1-10.0.0.9,192.0.2.7-192.0.2.7",
                "Mbox=john@local.test|local|secret",
                "Mbox=john@local.test|catch-all|local.test");

            Assert.Equal("mail.local.test", conf.getConfOption("HostName"));
            Assert.Equal(2525, conf.getConfOptionInt("ListenPort"));
            // Neither option is in the file, so these are the defaults.
            Assert.Equal(110, conf.getConfOptionInt("ListenPortPOP"));
            Assert.Equal("N", conf.getConfOption("POPNoPlainAuth"));
            // The `Version` constructor throws unless the option parses as a version.
            new Version(conf.getConfOption("Version"));
            // Without `ListenOnIP` the very `IPAddress.Any` instance is used.
            Assert.Same(IPAddress.Any, conf.c_ListenOnIP);
            // Domains match regardless of case, and they are saved lowercased, as the reload below
            // shows.
            Assert.True(conf.domains.isLocal("other.test"));
            Assert.Equal(2, conf.mailboxes.mailboxes.Count);
            // The path joins the work directory, "/mailboxes/", the domain and the user, with
            // mixed separators as built.
            Assert.Equal(Path.Combine(TestConf.Dir, "work") + "/mailboxes/local.test\\john\\", conf.mailboxes.mailboxes[0].destPath);
            Assert.True(conf.iprelays.Matches("127.0.0.1"));
            Assert.True(conf.ipblocks.Matches("10.0.0.5"));
            Assert.False(conf.ipblocks.Matches("10.0.0.10"));

            // No explicit save follows: the reload shows that `setConfOption` writes the file
            // itself.
            conf.setConfOption("ListenPort", "26");

            conf = TestConf.Reload();
            Assert.Equal(26, conf.getConfOptionInt("ListenPort"));
            Assert.Equal("mail.local.test", conf.getConfOption("HostName"));
            Assert.Equal("local.test,other.test", conf.domains.getDomains());
            // Blocked ranges are written back in the order they were read.
            Assert.Equal("10.0.0.1-10.0.0.9,192.0.2.7-192.0.2.7", conf.ipblocks.ConvertForCfg());
            Assert.Equal(2, conf.mailboxes.mailboxes.Count);
        }

        [Fact]
        public void LogLinesNameProtocolAndSession()
        {
            Configuration conf = TestConf.Load("Domains=local.test");

            // Lines are tagged "[protocol#session]"; queue lines always carry "SMTP-Out".
            conf.logMsg("hello", 7, "SMTP");
            conf.logQueueMsg("queued", 8);

            Assert.Contains("[SMTP#7] hello", File.ReadAllText(conf.c_WorkDirectory + conf.tmpServerLog));
            Assert.Contains("[SMTP-Out#8] queued", File.ReadAllText(conf.c_WorkDirectory + conf.tmpQueueLog));
        }
    }
}
