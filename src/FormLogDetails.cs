using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace quickSMTP
{
    /// <summary>
    /// Shows the log lines of one session from the history. POP3 and SMTP sessions are in the
    /// server log, SMTP-Out sessions in the queue log; each of their lines carries the session's
    /// tag ("[SMTP#12] ", written by logMsg / logQueueMsg). The caller only constructs the form,
    /// so the constructor shows it.
    /// </summary>
    public partial class FormLogDetails : Form
    {
        public FormLogDetails(string type, int threadId, string startedText)
        {
            InitializeComponent();

            this.Text = String.Format("{0}#{1} - {2}", type, threadId, startedText);

            string tmpLogFile = Program.Conf.c_WorkDirectory + (type == "SMTP-Out" ? Program.Conf.tmpQueueLog : Program.Conf.tmpServerLog);
            List<string> tmpLines = pickSessionLines(readLogLines(tmpLogFile), type, threadId, parseStarted(startedText, DateTime.Now));

            txtDetails.Text = String.Join("\r\n", tmpLines.ToArray());
            txtDetails.SelectionStart = 0;

            this.Show();
        }

        /// <summary>
        /// Reads every line of the log, sharing the file with the servers that keep writing it. A
        /// missing or unreadable log gives no lines.
        /// </summary>
        internal static List<string> readLogLines(string file)
        {
            List<string> tmpLines = new List<string>();

            try
            {
                using (FileStream aStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (StreamReader aReader = new StreamReader(aStream))
                {
                    string aLine;
                    while ((aLine = aReader.ReadLine()) != null)
                    {
                        tmpLines.Add(aLine);
                    }
                }
            }
            catch (Exception e)
            {
                Program._Debug("Unable to read log " + file + ": " + e.Message);
            }

            return tmpLines;
        }

        /// <summary>
        /// The history shows the start as "dd-MM HH:mm:ss", without the year: it is taken from now,
        /// or the year before when that would put the start in the future (a session of 31-12 seen
        /// on 01-01). Text that doesn't parse gives DateTime.MinValue, so no line is left out by time.
        /// </summary>
        internal static DateTime parseStarted(string startedText, DateTime now)
        {
            DateTime tmpStarted;

            for (int tmpYear = now.Year; tmpYear >= now.Year - 1; tmpYear--)
            {
                if (DateTime.TryParseExact(tmpYear.ToString("0000") + "-" + startedText, "yyyy-dd-MM HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out tmpStarted)
                    && tmpStarted <= now.AddDays(1))
                {
                    return tmpStarted;
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Picks the lines that session type#id logged at or after started. A line that doesn't
        /// start with a log time continues the entry above it and goes with it. Ids begin again at
        /// 1 when the program restarts, so the time keeps out an earlier run's session of the same id.
        /// </summary>
        internal static List<string> pickSessionLines(List<string> lines, string type, int id, DateTime started)
        {
            List<string> tmpPicked = new List<string>();
            string tmpTag = "[" + type + "#" + id.ToString() + "] ";
            bool tmpInSession = false;

            foreach (string aLine in lines)
            {
                DateTime tmpTime;

                // "[dd-MM-yyyy HH:mm:ss] text": the time is at 1..19, the text from 22 on
                if (aLine.Length >= 22 && aLine[0] == '[' && aLine[20] == ']'
                    && DateTime.TryParseExact(aLine.Substring(1, 19), Configuration.logTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out tmpTime))
                {
                    tmpInSession = tmpTime >= started && aLine.Substring(22).StartsWith(tmpTag, StringComparison.Ordinal);
                }

                if (tmpInSession && aLine.Length > 0)
                {
                    tmpPicked.Add(aLine);
                }
            }

            return tmpPicked;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
