/*
 * Tracks one recipient of a queued message: its address, the MX hosts to try, the attempt count,
 * the last attempt time and whether delivery happened. The attempts counter and delivered flag
 * together encode the status that DeliveryStatus reports, and LastAttempt and Color are derived
 * from it. The two-argument constructor decides where mail goes: local domains are only flagged,
 * while other domains get their MX records joined with commas.
 */
using System;
using System.Linq;
using System.Drawing;

namespace quickSMTP
{
    class MessageDelivery
    {
        /* Helpers */
        public string LastAttempt
        {
            get {
                // A New entry has never been tried, so its last_attempt, which is only the
                // construction time, is not shown.
                if (this.DeliveryStatus == "New")
                    return "Never";
                else
                    return this.last_attempt.ToShortDateString() + " " + this.last_attempt.ToLongTimeString();
            }
        }
        public string DeliveryStatus
        {
            get
            {
                // A negative attempts value marks a stopped entry: Failed if delivered, Frozen if
                // not. Otherwise delivered gives OK, zero gives New, and any other count prints
                // against the GiveUpAttempts setting, e.g. 2 shows as 2/ followed by that value.
                if (this.delivered && this.attempts < 0) return "Failed";
                else if (this.delivered && this.attempts > -1) return "OK";
                else if (!this.delivered && this.attempts < 0) return "Frozen";
                else if (!this.delivered && this.attempts == 0) return "New";
                else return String.Format("{0}/{1}", this.attempts, Program.Conf.getConfOption("GiveUpAttempts"));
            }
        }
        public Color Color
        {
            get {
                // Anything that is not one of the four named states, that is an in-progress count
                // such as 2/5, is drawn black.
                switch (this.DeliveryStatus)
                {
                    case "Frozen": return System.Drawing.Color.Gray;
                    case "Failed": return System.Drawing.Color.Red;
                    case "OK": return System.Drawing.Color.Green;
                    case "New": return System.Drawing.Color.Orange;
                    default: return System.Drawing.Color.Black;
                }
            }
        }
        /* Class vars */
        public string rcpt = "";
        public string mx_server = "";
        public int attempts = 0;
        public DateTime last_attempt = DateTime.Now;
        public bool delivered = false;
        public bool local_user = false;
        
        public MessageDelivery() { }

        public MessageDelivery(string rcpt, Configuration conf)
        {
            // A null domain means the address could not be parsed, and the delivery is refused
            // with an exception rather than being created without a destination.
            string domain = Program.extractDomain(rcpt);
            /* Extract the domain and address */
            if (domain == null)
            {
                Program._Debug("Attempted to extract domain from invalid email: "+rcpt);
                throw new Exception("Attempted to extract domain from invalid email: "+rcpt);
            }
            this.rcpt = rcpt;

            if (conf.domains.isLocal(domain))
            {
                this.local_user = true;
            }
            else {
                // Any failure from the MX lookup is replaced by a generic exception naming the
                // domain; the original exception is discarded.
                try
                {
                    this.mx_server = String.Join(",", DnsMx.GetMXRecords(domain));
                }
                catch (Exception)
                {
                    throw new Exception("No valid server found for domain "+domain);
                }
            }
        }

        /// <summary>
        /// Produces one CRLF-terminated line of the form Deliver-to|rcpt|mx1,mx2|attempts|time|True
        /// or False, with the time written in headerTimeFormat and the invariant culture so that it
        /// parses back exactly.
        /// </summary>
        public string cvtToText()
        {
            // The field order must match the indices used in SMTPMessage.loadMessage.
            return String.Format("{0}|{1}|{2}|{3}|{4}|{5}\r\n", "Deliver-to", rcpt, mx_server, attempts.ToString(), last_attempt.ToString(SMTPMessage.headerTimeFormat, System.Globalization.CultureInfo.InvariantCulture), delivered.ToString());
        }
    }
}
