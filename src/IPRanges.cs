/*
 * Holds an inclusive range of IP addresses and tests membership by comparing address bytes in
 * order. IPv4 and IPv6 ranges work the same way, and a single address is a range whose two ends
 * are equal.
 */
using System;
using System.Net;

namespace quickSMTP
{
    /// <summary>
    /// An address range, both ends included.
    /// </summary>
    class IPRanges
    {
        private IPAddress lower;
        private IPAddress upper;

        public IPRanges(IPAddress low, IPAddress high)
        {
            lower = low;
            upper = high;
        }

        public bool Matches(IPAddress ip)
        {
            return compare(ip, lower) >= 0 && compare(ip, upper) <= 0;
        }

        // compares two addresses byte by byte; addresses of another family never match
        private static int compare(IPAddress a, IPAddress b)
        {
            byte[] x = a.GetAddressBytes();
            byte[] y = b.GetAddressBytes();

            if (x.Length != y.Length) return Int32.MinValue;

            for (int i = 0; i < x.Length; i++)
            {
                if (x[i] != y[i]) return x[i] - y[i];
            }
            return 0;
        }

        public string LowerToText()
        {
            return lower.ToString();
        }

        public string UpperToText()
        {
            return upper.ToString();
        }

        public string ToText()
        {
            return LowerToText() == UpperToText() ? LowerToText() : LowerToText() + " - " + UpperToText();
        }
    }
}
