/*
 * Keeps a list of address ranges and answers whether an address falls in any of them. Add parses
 * both bounds and throws on bad input, returns false for a range already present, and otherwise
 * appends it. Matches parses the queried address and asks each stored range in list order.
 * ConvertForCfg writes the list back as comma-separated "low-high" pairs.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace quickSMTP
{
    class IPContainer
    {
        public List<IPRanges> range = new List<IPRanges>();

        public IPContainer()
        { }

        /// <summary>
        /// Bounds are trimmed of newlines and spaces before parsing. Nothing checks that start is
        /// at or below end.
        /// </summary>
        public bool Add(String start, String end)
        {
            IPAddress lo, hi;
            IPRanges new_rng;

            // Sanitize it as IP addresses
            if ((!IPAddress.TryParse(start.Trim('\n',' '), out lo))
                || (!IPAddress.TryParse(end.Trim('\n',' '), out hi)))
                throw new Exception("Unparsable ip address passed: " + start + " or " + end);

            // Sanitize it into a object
            new_rng = new IPRanges(lo, hi);

            // Check for existance
            if (RangeExists(new_rng))
                return false;

            // Accept it in list
            range.Add(new_rng);
            return true;
        }

        /// <summary>
        /// A single address is stored as a range from that address to itself.
        /// </summary>
        public bool Add(String single)
        {
            return Add(single, single);
        }

        public bool Matches(String ipAddr)
        {
            IPAddress ip_obj;

            // Sanitize to IP addresses
            if (!IPAddress.TryParse(ipAddr, out ip_obj))
                throw new Exception("Unparsable ip address parsed: " + ipAddr);

            foreach (IPRanges r in range)
            {
                if (r.Matches(ip_obj))
                    return true;
            }

            return false;
        }

        public bool RangeExists(IPRanges ipr)
        {
            return GetRangePosition(ipr) >= 0;
        }

        /// <summary>
        /// Equality is by the text of both bounds, so a range matches only when both printed
        /// addresses are identical. Returns -1 when there is no match.
        /// </summary>
        public int GetRangePosition(IPRanges ipr)
        {
            int pos = 0;
            foreach (IPRanges r in range)
            {
                if ((r.LowerToText() == ipr.LowerToText())
                    && (r.UpperToText() == ipr.UpperToText()))
                    return pos;
                pos++;
            }
            return -1;
        }

        public bool RemoveRange(IPRanges ipr)
        {
            int index = GetRangePosition(ipr);
            if (index >= 0)
            {
                range.RemoveAt(index);
                return true;
            }
            else
                return false;
        }

        public String ConvertForCfg()
        {
            String res_string = "";

            foreach (IPRanges r in range)
            {
                res_string = res_string + r.LowerToText() + "-" + r.UpperToText() + ",";
            }

            // Drops the trailing comma, so two ranges give "a-a,b-c" and an empty list gives "".
            return (res_string.Length > 0) ? res_string.Substring(0, res_string.Length - 1) : "";
        }
    }

    class IPBlocks : IPContainer
    { }

    class IPRelays: IPContainer
    { }
}
