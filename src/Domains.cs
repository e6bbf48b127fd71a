/*
 * Keeps domain names together with per-domain mailbox, message and byte totals, in four parallel
 * lists that share one index per domain. initDomains fills them from a comma-separated string,
 * addNew and remove change all four lists together, and countMailboxes recomputes the totals from
 * a mailbox list. isLocal and countMailboxes throw until initDomains has run.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace quickSMTP
{
    class Domains
    {
        /// <summary>
        /// Index i in this list and the three below describes the same domain; every add and remove
        /// touches all four so the indexes stay aligned.
        /// </summary>
        public List<String> domains = new List<string>();
        public List<Int32> boxes_count = new List<Int32>();
        public List<long> total_msgs = new List<long>();
        public List<long> total_size = new List<long>();

        private bool initialized = false;

        public void initDomains(String listOfDomains)
        {
            // Lowercased before splitting, so isLocal can match without regard to case. Empty
            // pieces, as from "a.example,,b.example" or a trailing comma, are skipped; repeated
            // names are kept.
            String[] d_list = listOfDomains.ToLower().Split(',');

            foreach (String d_name in d_list)
            {
                if (d_name.Length < 1)
                    continue;

                this.domains.Add(d_name);
                this.boxes_count.Add(0);
                this.total_msgs.Add(0);
                this.total_size.Add(0);
            }

            // Set even when the string held no names, so an empty list still counts as
            // initialized.
            initialized = true;
        }

        public String getDomains()
        {
            if (!initialized)
                return "";

            return String.Join(",", this.domains);
        }

        public bool isLocal(String domain)
        {
            if (this.initialized)
            {
                return this.domains.Contains(domain.ToLower());
            }
            else
            {
                throw new Exception("Domain list not properly initialized.");
            }        
        }

        public bool addNew(String domain)
        {
            if (!this.domains.Contains(domain))
            {
                this.domains.Add(domain);
                this.boxes_count.Add(0);
                this.total_msgs.Add(0);
                this.total_size.Add(0);

                return true;
            }
            return false;
        }

        public bool remove(String domain)
        {
            int ind = 0;

            // IndexOf finds only the first match, and that same index is removed from all four
            // lists.
            if ((ind = this.domains.IndexOf(domain)) >= 0) {
                this.domains.RemoveAt(ind);
                this.boxes_count.RemoveAt(ind);
                this.total_msgs.RemoveAt(ind);
                this.total_size.RemoveAt(ind);
                return true;
            }

            return false;
        }

        public void countMailboxes(List<MailboxStruct> mboxes)
        {
            if (!initialized)
                throw new Exception("Domains not properly initialized.");

            // counted afresh on every call
            for (int i = 0; i < domains.Count; i++)
            {
                boxes_count[i] = 0;
                total_msgs[i] = 0;
                total_size[i] = 0;
            }

            int ind = 0;

            foreach (MailboxStruct mbx in mboxes) {
                // Mailboxes whose domain is not listed are ignored, and only local boxes add to
                // the totals, so catch-all and catch-none entries never count. The domain is
                // compared exactly, with no lowercasing here.
                if ((ind = domains.IndexOf(mbx.domain)) >= 0) {
                    if (mbx.type == "local") {
                        boxes_count[ind] += 1;
                        total_msgs[ind] += mbx.msgsCount;
                        total_size[ind] += mbx.sizeCount;
                    }
                }
            }
        }
    } // END class Domains
}
