using System;
using System.IO;
using System.Resources;
using Xunit;

// Program.Conf is one static configuration: the tests take turns with it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace quickSMTP.Tests
{
    /// <summary>
    /// Gives each test its own folder, with the configuration file the test writes, and loads it
    /// as the program does.
    /// </summary>
    static class TestConf
    {
        public static string Dir;

        public static string ConfFile
        {
            get { return Path.Combine(Dir, "quickSMTP", "quickSMTP.conf"); }
        }

        /// <summary>
        /// Writes the lines (after a WorkDirectory in the test's folder) and loads them as
        /// Program.Conf; with no lines at all no file is written.
        /// </summary>
        public static Configuration Load(params string[] lines)
        {
            Dir = Path.Combine(Path.GetTempPath(), "qs-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Dir, "quickSMTP"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);

            if (lines.Length > 0)
            {
                File.WriteAllText(ConfFile, "WorkDirectory=" + Path.Combine(Dir, "work") + "/\r\n" + String.Join("\r\n", lines));
            }

            Program.res = new ResourceManager("quickSMTP.Resources_en", typeof(Program).Assembly);
            Program.Conf = new Configuration();
            return Program.Conf;
        }

        /// <summary>
        /// Reads the configuration file again, as the next start of the program would.
        /// </summary>
        public static Configuration Reload()
        {
            Program.Conf = new Configuration();
            return Program.Conf;
        }
    }
}
