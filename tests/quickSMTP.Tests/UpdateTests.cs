/*
 * Tests Program.updateCheck and Program.sendDiagnostics against a Python update server script that
 * each case starts with python3 and stops again. Each test calls TestConf.Load first, because
 * startServer puts the certificate folder under TestConf.Dir and then points XDG_CONFIG_HOME there
 * instead of at the configuration folder. Every server is stopped in a finally block, so a failing
 * assertion leaves no python3 process behind for the next start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace quickSMTP.Tests
{
    /// <summary>
    /// The update check and the diagnostics post against the update stand-in (stubs/updateserver),
    /// which the test host reaches as updates.example; runs inside the test host.
    /// </summary>
    public class UpdateTests
    {
        /// <summary>
        /// Goes up five folders from the test output directory to reach the stubs folder.
        /// </summary>
        static string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/updateserver/updateserver.py"));

        // starts the stand-in offering the version (with download, from that URL) and waits until it answers
        static Process startServer(string version, string diagFile, string download = "")
        {
            string home = Path.Combine(TestConf.Dir, "certs");
            // The script path is passed twice, as the program to run and as --file, the file it
            // offers.
            ProcessStartInfo psi = new ProcessStartInfo("python3", String.Format("\"{0}\" --version {1} --file \"{2}\" --diag \"{3}\" --cert-home \"{4}\" --download \"{5}\"", stub, version, stub, diagFile, home, download));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process server = Process.Start(psi);
            // Blocks until the script's first output line; if it exits early, ReadLine gives null
            // and the assertion fails.
            Assert.Equal("ready", server.StandardOutput.ReadLine());
            // mono trusts the stand-in's certificate under the folder it was synced to
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            return server;
        }

        static void stopServer(Process server)
        {
            // WaitForExit after Kill makes sure the process is gone before the caller starts
            // another.
            server.Kill();
            server.WaitForExit();
        }

        [Fact]
        public void UpdateCheckTellsNewerNotNewerAndUnreachable()
        {
            // Must come first: it sets TestConf.Dir, which startServer and the diag path use.
            TestConf.Load("Domains=local.test");
            string diag = Path.Combine(TestConf.Dir, "diag.log");

            Process server = startServer("0.0.3", diag);
            try
            {
                UpdateCheckResp resp = Program.updateCheck();
                Assert.True(resp.isNewerVersion);
                Assert.Equal("0.0.3", resp.version);
                Assert.Equal("https://updates.example/download/updateserver.py", resp.downloadFrom);
            }
            finally
            {
                stopServer(server);
            }

            server = startServer("0.0.2", diag);
            try
            {
                Assert.False(Program.updateCheck().isNewerVersion);
            }
            finally
            {
                stopServer(server);
            }

            // the download is run once it is there: only over HTTPS from the update server
            foreach (string elsewhere in new[] { "http://updates.example/download/updateserver.py", "https://mx.remote.test/download/updateserver.py" })
            {
                // A plain HTTP download URL and one on another host must both fail with the same
                // generic message.
                server = startServer("0.0.3", diag, elsewhere);
                try
                {
                    Assert.Equal("Update check failed", Assert.Throws<Exception>(() => Program.updateCheck()).Message);
                }
                finally
                {
                    stopServer(server);
                }
            }

            // No server is running here, so this is the unreachable case.
            Exception e = Assert.Throws<Exception>(() => Program.updateCheck());
            Assert.Equal("Update check failed", e.Message);
        }

        [Fact]
        public void SendDiagnosticsPostsTheCounters()
        {
            TestConf.Load("Domains=local.test", "ListenPort=2525");
            string diag = Path.Combine(TestConf.Dir, "diag.log");
            // Set directly so the posted value can be recognised.
            Program.genericServer.inPOP3Connections = 4;

            Process server = startServer("0.0.2", diag);
            try
            {
                Program.sendDiagnostics();
            }
            finally
            {
                stopServer(server);
            }

            // Read only after the server has been stopped, once it has written what it received.
            string posted = File.ReadAllText(diag);
            Assert.Contains("Program_Version=0.0.2", posted);
            Assert.Contains("inPOP3Connections=4", posted);
            Assert.Contains("SMTPport=2525", posted);
        }
    }
}
