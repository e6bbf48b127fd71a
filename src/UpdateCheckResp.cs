namespace quickSMTP
{
    /// <summary>
    /// What the update server answered: its version, where to download it, and whether it is
    /// newer than this one.
    /// </summary>
    public class UpdateCheckResp
    {
        public string version = "";
        public string downloadFrom = "";
        public bool isNewerVersion = false;
    }
}
