using System;
using System.Diagnostics;

namespace quickSMTP
{
    /// <summary>
    /// Opens a URL or a file with the desktop's own program. Windows does that for
    /// Process.Start(target). Mono 6.6 and later on Linux no longer hand such a target to
    /// xdg-open (mono/mono#17204, #19836: "Cannot find the specified file" / "Access denied"), so
    /// there xdg-open is run directly, found on PATH.
    /// </summary>
    static class Desktop
    {
        public static void open(string target)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                {
                    ProcessStartInfo tmpInfo = new ProcessStartInfo("xdg-open", "\"" + target.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
                    tmpInfo.UseShellExecute = false;
                    Process.Start(tmpInfo).Dispose();
                }
                else
                {
                    Process.Start(target);
                }
            }
            catch (Exception e)
            {
                Program._Debug("Unable to open " + target + ": " + e.Message);
                Program._Error(e.Message + "\n" + target);
            }
        }
    }
}
