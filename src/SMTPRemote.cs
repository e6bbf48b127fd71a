/*
 * Handles outbound queue work and messages the server sends by itself. processQueue loads either
 * the messages named in QueueIDs or every *.txt file in the queue directory, then hands each to
 * SMTP_Out.deliver in turn on the calling thread. sendMessage builds a plain-text message from the
 * configured server address. It delivers that message into local mailboxes when routes exist and
 * otherwise saves it to the queue for a later run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace quickSMTP
{
    class SMTPRemote
    {
        private Configuration conf;
        public String[] QueueIDs;
        private String queue_path = "";
        private int queue_run_id = 0;

        // CTOR
        public SMTPRemote(Configuration inConf)
        {
            this.conf = inConf;
            // The queue directory is read once here and not looked up again later.
            this.queue_path = this.conf.c_QueueDirectory;
        }

        ~SMTPRemote()
        {
            this.QueueIDs = null;
            this.conf = null;
            this.queue_path = null;
        }

        public List<SMTPMessage> loadQueue()
        {
            List<SMTPMessage> msgs_in_queue = new List<SMTPMessage>();
            // A missing directory is created and an empty list returned, so the first run finds
            // nothing to send.
            if (!Directory.Exists(queue_path))
            {
                Directory.CreateDirectory(queue_path);
                return msgs_in_queue;
            }

            String[] queued_files = Directory.GetFiles(queue_path, "*.txt");
            SMTPMessage msg;

            foreach (String file in queued_files)
            {
                // The queue id is the file name without its extension. Only messages whose header
                // loaded are kept; the others are logged and skipped.
                msg = new SMTPMessage(Path.GetFileNameWithoutExtension(file));
                if (msg.msgHdrLoaded)
                {
                    msgs_in_queue.Add(msg);
                }
                else
                {
                    conf.logQueueMsg("!!! Failed loading file " + file + " - skipping"); 
                }
            }

            return msgs_in_queue;
        }

        public void processQueue()
        {
            queue_run_id++;
            List<SMTPMessage> queueItems = new List<SMTPMessage>();
            SMTPMessage msg;

            // Load messages by their IDs
            if (QueueIDs != null
                && QueueIDs.Length > 0)
            {
                // Load pointed IDs only
                conf.logQueueMsg("Manual queue run inititated:");
                foreach (String QueueID in QueueIDs)
                {
                    msg = new SMTPMessage(QueueID);
                    if (msg.msgHdrLoaded)
                    {
                        queueItems.Add(msg);
                    }
                    else
                    {
                        conf.logQueueMsg("!!! Failed loading message " + QueueID + " - skipping");
                    }
                }
            }
            else
            {
                // Load all in queue
                conf.logQueueMsg("Processing all items in the queue:");
                queueItems = this.loadQueue();
            }

            conf.logQueueMsg(queueItems.Count + " message(s) in scope");

            // Process it there
            SMTP_Out smtp_out;

            foreach (SMTPMessage msgInQueue in queueItems)
            {
                // msg sucessfully loaded, process the SMTP delivery
                smtp_out = new SMTP_Out(msgInQueue, conf);
                // Messages are delivered one at a time, and the completion line is logged only
                // after the last one.
                smtp_out.deliver();
            }

            conf.logQueueMsg("Queue run completed");
        }

        public void sendMessage(String rcpt, String subject, String text)
        {
            TimeZone zone = TimeZone.CurrentTimeZone;
            DateTime utcNow = zone.ToUniversalTime(DateTime.Now);

            SMTPMessage msg = new SMTPMessage(conf.getConfOption("HostName"),
                (conf.c_ListenOnIP == IPAddress.Any) ? "127.0.0.1" : conf.c_ListenOnIP.ToString());
            Random rnd = new Random();

            msg.setFrom(conf.getConfOption("ServerEmail"));
            // "R" gives an RFC 1123 date from the UTC time. The Message-ID joins a local timestamp
            // with a random number from 100000 to 999998.
            msg.addData("Date: " + utcNow.ToString("R")
                + "\r\nFrom: quickSMTP <" + conf.getConfOption("ServerEmail") + ">"
                + "\r\nTo: " + rcpt
                + "\r\nSubject:  " + subject
                + "\r\nMessage-ID: <" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + "." + rnd.Next(100000, 999999) + ">"
                + "\r\nMIME-Version: 1.0"
                + "\r\nContent-Type: text/plain; charset=utf-8"
                + "\r\nContent-Disposition: inline"
                + "\r\nAuto-Submitted: auto-generated"
                + "\r\nUser-Agent: quickSMTP 0.0.2"
                + "\r\n\r\n" + text);
            msg.arrivedAt = DateTime.Now;

            // we have to add ourself as a rcpt, as we setup msg by ourselves
            try
            {
                // An exception from MessageDelivery ends the method: it is logged and nothing is
                // stored or queued.
                msg.msgRcpt.Add(new MessageDelivery(rcpt, conf));
            }
            catch (Exception e)
            {
                // No mail server for the rcpt's domain: the message can go nowhere
                conf.logQueueMsg("SYSTEM MESSAGE to <" + rcpt + "> -> " + e.Message);
                return;
            }

            // recalc msgsize
            msg.calculateSize();

            String deliveryResult = "SYSTEM MESSAGE to <" + rcpt + "> -> ";

            // find routes, deliver into local mailboxes if there are any
            List<MailboxStruct> out_routes = conf.mailboxes.findRoutes(rcpt);
            // A route list means local delivery into each listed mailbox, followed by a single
            // mboxesChanged call. With no routes the message is only saved to the queue; no
            // delivery thread starts here, so it waits for the next queue run.
            if (out_routes != null)
            {
                foreach (MailboxStruct mbox in out_routes)
                {
                    deliveryResult += String.Format("<{0}> ({1}) ", mbox.email, mbox.relation);

                    conf.mailboxes.putMessageInBox(msg.msgData, mbox);
                }
                conf.mailboxes.mboxesChanged();
            }
            else
            {
                msg.saveMessage();

                deliveryResult += "In outgoing queue";
            }

            conf.logQueueMsg(deliveryResult);
        }
    }
}
