using System;
using System.Collections.Generic;
using System.Linq;
using DnsClient;
using DnsClient.Protocol;

namespace quickSMTP
{
    /// <summary>
    /// Looks up a domain's mail exchangers.
    /// </summary>
    class DnsMx
    {
        /// <summary>
        /// The MX host names of the domain, lowest preference first. Throws when the lookup fails
        /// or finds none.
        /// </summary>
        public static string[] GetMXRecords(string domain)
        {
            LookupClient lookup = new LookupClient();
            IDnsQueryResponse response = lookup.Query(domain, QueryType.MX);

            if (response.HasError)
                throw new Exception("MX lookup for " + domain + " failed: " + response.ErrorMessage);

            string[] hosts = response.Answers.MxRecords()
                .OrderBy(mx => mx.Preference)
                .Select(mx => mx.Exchange.Value.TrimEnd('.'))
                .ToArray();

            if (hosts.Length == 0)
                throw new Exception("No MX records found for " + domain);

            return hosts;
        }
    }
}
