using System;

namespace quickSMTP
{
    /// <summary>
    /// One Mbox entry of the configuration: a local account, or a domain's catch-all or
    /// catch-none pointer to one. Kept by value in Mailboxes' list.
    /// </summary>
    struct MailboxStruct
    {
        public string email;
        public string username;
        public string domain;
        public string type;
        public string password;
        public string destPath;
        public int msgsCount;
        public long sizeCount;
        public string relation;
    }
}
