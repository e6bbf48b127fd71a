/*
 * Holds the mailbox definitions (local boxes, plus catch-all and catch-none rules per domain) and
 * the file storage behind them. Definitions arrive as "Mbox=" lines through parseMailbox and go
 * back out through getMailboxesConf. updateMailboxes must run after setMailboxPath to give each
 * local box its directory and counts. findRoutes and its helpers pick the boxes that receive mail
 * for an address, and putMessageInBox stores each message as a .eml file. The rest serve a POP
 * session: lock the box, load a numbered message list, read messages or mark them deleted, then
 * unlock.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

namespace quickSMTP
{
    class Mailboxes
    {
        /// <summary>
        /// Name of the lock file created inside each local mailbox directory by lockMailbox.
        /// </summary>
        public const string mailBoxLockFile = "pop.lock";
        /// <summary>
        /// A lock file older than this, measured from its creation time, is treated as stale and
        /// removed.
        /// </summary>
        public const int mailBoxExpireSec = 60 * 60 ; // 1h (mailbox idle time, if no access for more then this time, it cannot be accessed)

        public List<MailboxStruct> mailboxes = new List<MailboxStruct>();
        
        /// <summary>
        /// Paths are built by plain string concatenation, so this root needs a trailing separator.
        /// </summary>
        public string mailBoxesRoot = null;

        public Mailboxes() {
        }

        public void setMailboxPath(String s)
        {
            this.mailBoxesRoot = s;
        }

        public void mboxesChanged()
        {
            // written with content: under mono a file only created, not written, wakes no watcher
            Directory.CreateDirectory(this.mailBoxesRoot);
            // The current time is written so that each call changes the file's content; the
            // directory is created first so the write works on a fresh root.
            File.WriteAllText(this.mailBoxesRoot + "mboxes_updated.txt", DateTime.Now.ToString());
        }

        public void parseMailbox(String s)
        {
            string[] parts;
            string[] parts2;
            MailboxStruct mb;

            // Email, domain and type are compared in lowercase from here on; the local password is
            // split again from the original s so its case is kept.
            String _str = s.ToLower();

            // Mbox=user@domain.example|local|password
            // Mbox=contact@domain.example|catch-all|domain.example
            // Mbox=contact@domain.example|catch-none|domain.example

            parts = _str.Split('|');
            // Only the address before the first '|' is checked; it needs exactly one '@',
            // otherwise the line is logged and dropped.
            parts2 = parts[0].Split('@');
            if (parts2.Length != 2) {
                Program._Debug("Error parsing Mbox (email not valid) = " + s);
                return;
            }

            mb = new MailboxStruct();
            mb.sizeCount = 0;
            mb.msgsCount = 0;
            mb.email = parts[0];
            mb.username = parts2[0];
            mb.domain = parts2[1];

            switch (parts[1])
            {
                case "local":
                    mb.type = "local";
                    mb.password = s.Split('|')[2];
                    break;
                case "catch-all":
                    mb.domain = parts[2];
                    mb.type = "catch-all";
                    break;

                case "catch-none":
                    mb.domain = parts[2];
                    mb.type = "catch-none";
                    break;

                default:
                    Program._Debug("Unsupported mailbox type encoutered: " + parts[1]);
                    return;
            }

            // Left empty here; updateMailboxes fills it in for local boxes.
            mb.destPath = "";

            // Entries count as duplicates only when type, email and domain all match, so a local
            // box and a catch rule may share one address.
            if (!exists(mb))
                this.mailboxes.Add(mb);
            else
            {
                Program._Debug("Skipping already defined mailbox: " + mb.type + ", " + mb.email);
            }
                
        }

        /// <summary>
        /// Changes only the in-memory list and touches the marker file; no directory is created
        /// here.
        /// </summary>
        public void createMailbox(MailboxStruct mbx)
        {
            mailboxes.Add(mbx);
            mboxesChanged();
        }

        public void removeMailbox(MailboxStruct mbx)
        {
            mailboxes.Remove(mbx);
            mboxesChanged();
        }

        /// <summary>
        /// Files that fail to delete are ignored, but Directory.Delete then throws if anything is
        /// left, and the marker is not touched in that case.
        /// </summary>
        public void removeMailboxContent(MailboxStruct mbx)
        {
            if(!Directory.Exists(mbx.destPath))
                return;

            DirectoryInfo di = new DirectoryInfo(mbx.destPath);
            foreach (FileInfo fi in di.GetFiles()) {
            
                try {
                    fi.Delete();
                }
                catch (Exception) { }
            }
            Directory.Delete(mbx.destPath);
            mboxesChanged();
        }

        public void removeCatchAll(String domain)
        {
            // Removes only the first catch-all found for the domain.
            for(int i=0; i<mailboxes.Count; i++) {

                if (mailboxes[i].type == "catch-all" && mailboxes[i].domain == domain) {
                    mailboxes.RemoveAt(i);
                    return;
                }
            }
        }

        public void removeCatchNone(String domain)
        {
            for (int i = 0; i < mailboxes.Count; i++)
            {

                if (mailboxes[i].type == "catch-none" && mailboxes[i].domain == domain)
                {
                    mailboxes.RemoveAt(i);
                    return;
                }
            }
        }

        public String getMailboxesConf()
        {
            string ret = "";

            foreach (MailboxStruct mbx in mailboxes) {

                ret += "Mbox=" + mbx.email + "|" + mbx.type + "|";

                if (mbx.type == "local")
                    ret += mbx.password + "\r\n";
                else
                    ret += mbx.domain + "\r\n";
            }

            return (ret.Length > 0 ? ret.Substring(0, ret.Length - 2) : "");
        }

        // called whenever server starts
        // iterates all mailboxes to refresh stats and file count
        public void updateMailboxes()
        {
            if (mailBoxesRoot == null)
            {
                throw new Exception("You must set mailBoxesRoot path before parsing any boxes");
            }

            List<MailboxStruct> new_boxes = new List<MailboxStruct>();
            MailboxStruct new_box;

            // Builds a new list instead of changing entries while enumerating; counts reset first
            // so repeated calls do not add up.
            foreach (MailboxStruct mbx in mailboxes)
            {
                new_box = mbx;
                new_box.sizeCount = 0;
                new_box.msgsCount = 0;

                if (mbx.type == "catch-all" || mbx.type == "catch-none")
                {
                    // Catch rules are kept exactly as they were, including their earlier counts
                    // and destPath.
                    new_box = mbx;
                }
                else
                {
                    new_box.destPath = mailBoxesRoot + mbx.domain + "\\" + mbx.username + "\\";

                    // make sure the directory exists
                    if (!Directory.Exists(new_box.destPath))
                        Directory.CreateDirectory(new_box.destPath);

                    try {
                        DirectoryInfo di = new DirectoryInfo(new_box.destPath);
                        // Only *.eml files are counted; if listing fails the counts stay at zero.
                        FileInfo[] fi = di.GetFiles("*.eml");
                        foreach (FileInfo fif in fi) {
                            new_box.sizeCount += fif.Length;
                        }
                        new_box.msgsCount = fi.Length;
                    }
                    catch (Exception) { /* directory doesn't exist - not a big problem */ }

                }

                new_boxes.Add(new_box);
            }

            this.mailboxes = new_boxes;
        }

        // called by PreliminaryProcessor to find routing for given email
        public List<MailboxStruct> findRoutes(String addr)
        {
            // Returns null rather than an empty list when nothing matches. A local match gives the
            // box itself, tagged "local", plus the catch-all target box for that domain if there
            // is one; catch-none is tried only when no local box matches.
            List<MailboxStruct> ret = new List<MailboxStruct>();
            MailboxStruct mbx;

            // first try to find the actual address - must be lowercase
            mbx = new MailboxStruct();
            if (findMailbox(addr, ref mbx))
            {
                mbx.relation = "local";
                ret.Add(mbx);

                // member catch-all domains always receive catch-all tagged messages (if any catch-all exists for the recipient domain)
                if (findCatchAll(Misc.extractDomain(addr), ref mbx))
                {
                    mbx.relation = "catch-all";
                    ret.Add(mbx);
                }
            }
            else
            {
                // the address points neither to member nor to catch-all domain
                // try catch-none approach
                if (findCatchNone(Misc.extractDomain(addr), ref mbx))
                {
                    mbx.relation = "catch-none";
                    ret.Add(mbx);                    
                }
            }

            return (ret.Count > 0 ? ret : null);
        }

        // locates the actual mailbox for given address
        public bool findMailbox(String addr, ref MailboxStruct mbx)
        {
            if (addr == null)
                return false;

            // parseMailbox stores emails in lowercase, so the input is lowercased and trimmed to
            // match; only local entries qualify, so a catch rule's address alone is never a
            // mailbox.
            String addr_case_insens = addr.ToLower().Trim();

            foreach (MailboxStruct mbs in mailboxes) {
                if (addr_case_insens == mbs.email && mbs.type == "local") {
                    mbx = mbs;
                    return true;
                }
            }
            return false;
        }

        // check to see if this domain has 'catch-all' mailbox that has a local mailbox associated with it
        public bool findCatchAll(String domain, ref MailboxStruct mbx)
        {
            foreach (MailboxStruct mbs in this.mailboxes)
            {
                // Stops at the first catch-all for the domain: if its address has no local box the
                // result is false, even if a later rule would succeed. On success mbx receives the
                // target's local box, not the rule.
                if (domain == mbs.domain && mbs.type == "catch-all")
                {
                    if (!hasLocalMailbox(mbs.email))
                    {
                        return false;
                    }
                    findMailbox(mbs.email, ref mbx);
                    return true;
                }
            }
            return false;
        }

        // check to see if this domain has 'catch-none' mailbox that has a local mailbox associated with it
        public bool findCatchNone(String domain, ref MailboxStruct mbx)
        {
            foreach (MailboxStruct mbs in this.mailboxes)
            {
                // Same first-match rule as findCatchAll, applied to catch-none entries.
                if (domain == mbs.domain && mbs.type == "catch-none")
                {
                    if (!hasLocalMailbox(mbs.email))
                    {
                        return false;
                    }
                    findMailbox(mbs.email, ref mbx);
                    return true;
                }
            }
            return false;
        }

        // has mailbox associated to catch-all and catch-none domains 
        public bool hasLocalMailbox(String email)
        {
            foreach (MailboxStruct mbs in this.mailboxes) {
                // Lowercases the argument but, unlike findMailbox, does not trim it.
                if (mbs.type == "local" && mbs.email == email.ToLower()) {
                    return true;
                }
            }

            return false;
        }

        // is the given address deliverable to this server i.e. it existst as mailbox
        public bool isDeliverableTo(String email)
        {
            String[] parts = email.ToLower().Split('@');
            MailboxStruct mbx = new MailboxStruct();

            if (!findMailbox(email, ref mbx))
            {
               if(parts.Length != 2 || !findCatchNone(parts[1], ref mbx)) {
                   return false;   // no catch-none - the address has no routing, therefore it's not deliverable
               }
               else {
                   return true;
               }
            }
            return true;
        }

        // return true if successfuly putted to the mbx
        public bool putMessageInBox(String msg, MailboxStruct mbx)
        {
            String fileName = Program.getFileName();
            // New names are drawn from Program.getFileName until no .eml of that name exists in
            // the box.
            while (File.Exists(mbx.destPath + fileName + ".eml")) {
                fileName = Program.getFileName();               
            }
            
            // Created again in case the directory vanished after updateMailboxes; write errors
            // propagate as exceptions, so the method never returns false.
            Directory.CreateDirectory(mbx.destPath);
            using (StreamWriter stwr = new StreamWriter(mbx.destPath + fileName + ".eml")) {
                stwr.WriteLine(msg);
            }

            return true;
        }

        // return true if successfuly deleted from mbx
        public bool deleteMessageFromBox(MessageLocalStorage msg)
        {
            // Up to five attempts 500 ms apart, about 2.5 s in all, while the file may be held
            // open elsewhere; File.Delete does not throw for a missing file, which therefore
            // counts as deleted.
            int trys = 5;

            while (trys > 0)
            {
                try
                {
                    File.Delete(msg.storage_file);
                    return true;
                }
                catch (Exception)
                {
                    trys--;
                    Thread.Sleep(500);
                }
            }

            return false;
        }

        // return true if mailbox lock is successful, false if it is locked or recently accessed
        public bool lockMailbox(MailboxStruct mbx)
        {
            // With LockPOPBox set to "N" no lock file is made, and unlockMailbox later finds none
            // to remove.
            if (Program.Conf.getConfOption("LockPOPBox") == "N")
                return true;

            String lock_file  = mbx.destPath + Mailboxes.mailBoxLockFile;

            if (File.Exists(lock_file))
            {
                // A lock created 61 minutes ago is expired and deleted so it can be taken again;
                // one 59 minutes old still blocks.
                if (File.GetCreationTime(lock_file).AddSeconds(Mailboxes.mailBoxExpireSec) < DateTime.Now)
                {
                    Program._Debug("Removing expired lock file on mailbox " + mbx.destPath);
                    File.Delete(lock_file);                   
                }
                else {
                    return false;
                }
            }

            // write the lock file; created only if still missing, so of two sessions at once one gets it
            try {
                using (StreamWriter sw = new StreamWriter(new FileStream(lock_file, FileMode.CreateNew)))
                    sw.Write("Mailbox is locked at " + DateTime.Now.ToString());
            }
            catch (IOException) when (File.Exists(lock_file)) {
                return false;
            }
            
            return true;
        }

        public bool unlockMailbox(MailboxStruct mbx)
        {
            String lock_file = mbx.destPath + Mailboxes.mailBoxLockFile;

            // A missing lock file counts as a successful unlock.
            if (File.Exists(lock_file))
            {
                try {
                    File.Delete(lock_file);
                    return true;
                }
                catch (Exception e) {
                    Program._Debug("Failed to remove lock file for mailbox " + mbx.destPath);
                    Program._Debug("Exception: " + e.ToString());
                    return false;
                }
            }

            return true;
        }

        public bool exists(MailboxStruct mbx)
        {
            foreach (MailboxStruct mbx_struct in this.mailboxes) {
                if (mbx_struct.type == mbx.type && mbx_struct.email == mbx.email && mbx_struct.domain == mbx.domain) {
                    return true;
                }
            }
            return false;
        }

        public bool setPassword(String email, String password)
        {
            for (int i = 0; i < this.mailboxes.Count; i++) {
                if (mailboxes[i].type == "local" && mailboxes[i].email == email) {
                    // The entry is read, changed and stored back at its index. Only the in-memory
                    // list changes; mboxesChanged is not called, and the email must match exactly.
                    MailboxStruct new_object = mailboxes[i];
                    new_object.password = password;
                    this.mailboxes[i] = new_object;
                    return true;
                }
            }
            return false;
        }

        public bool isValidUser(String user)
        {
            return hasLocalMailbox(user);
        }

        public bool isValidPassword(String user, String password)
        {
            MailboxStruct mbx = new MailboxStruct();

            if (findMailbox(user, ref mbx))
            {
                // The password comparison is exact and case-sensitive, while the user lookup
                // through findMailbox ignores case.
                return mbx.password == password;
            }

            return false;
        }

        public List<MessageLocalStorage> loadAllMessages(MailboxStruct mbx)
        {
            List<MessageLocalStorage> ret = new List<MessageLocalStorage>();

            if (!Directory.Exists(mbx.destPath)) {
                Directory.CreateDirectory(mbx.destPath);
            }

            // Directory.GetFiles gives no guaranteed order, and message numbers follow whatever
            // order it returns.
            String[] files = Directory.GetFiles(mbx.destPath, "*.eml");
            Int32 count    = 0;

            foreach (String f in files) {
                MessageLocalStorage mls = new MessageLocalStorage();
                count++;

                try {
                    using (StreamReader sr = new StreamReader(f)) {
                        // size is the whole file's length in bytes; text keeps only the header,
                        // read up to the first empty line, each line ending in CRLF.
                        mls.size = sr.BaseStream.Length;
                        while (!sr.EndOfStream) {
                            String s = sr.ReadLine();

                            if (s == "") // we read contents until we get to the message separator that is EMPTY line
                                break;

                            mls.text += s + "\r\n";
                        }

                        sr.Close();
                    }
                }
                catch (Exception e) {

                    Program._Debug("loadAllMessaes() failed to open message file. Exception: " + e.Message);
                    // warning - some files dissapeared (appeared to be deleted), some files could not be opened (for eg. locked, read only?)
                    // such a file is left out of the listing, and the next file takes its number
                    count--;
                    continue;
                }

                mls.storage_file  = f;
                // The file name without .eml serves as the message's unique id.
                mls.uidl          = Path.GetFileNameWithoutExtension(f);
                mls.no            = count;

                ret.Add(mls);
            }


            return ret;
        }

        //load message contents into MessageLocalStorage object using its storage_file variable
        public String loadMsgText(ref MessageLocalStorage msg)
        {
            // Returns null on any read failure; msg itself is not changed.
            try {
                using (StreamReader sr = new StreamReader(msg.storage_file)) {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception e) {
                Program._Debug("Error tryig to loadMsgText(): " + e.Message);
                return null;
            }
        }

        public long countMessagesSize(List<MessageLocalStorage> msgs) 
        {
            long count = 0;

            // Messages marked deleted are still included in the total.
            foreach (MessageLocalStorage mls in msgs) {
                count += mls.size;
            }

            return count;
        }

        public String retrieveMsg(int no, List<MessageLocalStorage> msgs, ref long msg_size) 
        {
            // no is 1-based and picks by list position, not by the stored no field; with three
            // messages, 1 to 3 are valid.
            if (no > msgs.Count || no < 1) {
                throw new Exception("Out of range");
            }

            MessageLocalStorage mls = msgs[no-1];

            if (mls.deleted) {
                throw new Exception("Message deleted");
            }

            try {
                using (StreamReader sr = new StreamReader(mls.storage_file)) {
                    String text = sr.ReadToEnd();
                    // msg_size is the character count of the decoded text, which can differ from
                    // the byte size recorded by loadAllMessages.
                    msg_size = text.Length;
                    sr.Close();
                    return text;
                }
            }
            catch (Exception) {
                 // Any read failure is replaced by this generic exception, and the original error
                 // is dropped.
                 throw new Exception("Error loading message from storage");
            }            
        }

        public String retrieveMsgHeader(int no, List<MessageLocalStorage> msgs)
        {
            if (no > msgs.Count || no < 1) {
                throw new Exception("Out of range");
            }

            MessageLocalStorage mls = msgs[no - 1];

            if (mls.deleted) {
                throw new Exception("Message deleted");
            }

            // Returns the header text cached by loadAllMessages; the file is not read again.
            return mls.text;
        }


        public Boolean deleteMsg(int msg_no, ref List<MessageLocalStorage> msgs)
        {
            // Matches on the stored no field and only marks the entry; the file is removed only
            // through deleteMessageFromBox. Returns false for an unknown number or a repeated
            // delete.
            foreach (MessageLocalStorage mls in msgs) {
                if (mls.no == msg_no)
                {
                    if (!mls.deleted)
                    {
                        mls.deleted = true;
                        return true;
                    }
                    else
                        return false; // message already deleted
                }
            }

            return false;
        }

    }
}
