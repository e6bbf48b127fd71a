/*
 * Checks that ranges match with both ends included, that unparsable addresses are refused, that
 * duplicate ranges are rejected, and that the text form built by `ConvertForCfg` reads back into
 * an equal container.
 */
using System;
using Xunit;

namespace quickSMTP.Tests
{
    public class IPContainerTests
    {
        [Fact]
        public void MatchesRangesWithBothEndsIncluded()
        {
            IPContainer c = new IPContainer();
            // Two arguments give a range; one argument gives a range that matches only that
            // address.
            c.Add("192.168.1.10", "192.168.1.20");
            c.Add("10.0.0.1");

            Assert.True(c.Matches("192.168.1.10"));
            Assert.True(c.Matches("192.168.1.20"));
            Assert.True(c.Matches("192.168.1.15"));
            Assert.False(c.Matches("192.168.1.21"));
            // The last octet is inside 10–20, but the third octet is not, so the whole address is
            // compared.
            Assert.False(c.Matches("192.168.2.15"));
            Assert.True(c.Matches("10.0.0.1"));
            Assert.False(c.Matches("10.0.0.2"));
        }

        [Fact]
        public void AddRefusesUnparsableAndIgnoresDuplicates_ConvertForCfgRoundTrips()
        {
            IPContainer c = new IPContainer();
            // `Throws` requires exactly `Exception`, not a subclass.
            Assert.Throws<Exception>(() => c.Add("300.1.1.1"));
            Assert.True(c.Add("10.0.0.1", "10.0.0.5"));
            // `Add` returns true for a new range and false for an exact duplicate.
            Assert.False(c.Add("10.0.0.1", "10.0.0.5"));
            c.Add("127.0.0.1");

            IPContainer back = new IPContainer();
            foreach (string r in c.ConvertForCfg().Split(','))
            {
                // Each "low-high" pair is split at the dash.
                back.Add(r.Split('-')[0], r.Split('-')[1]);
            }
            Assert.Equal("10.0.0.1-10.0.0.5,127.0.0.1-127.0.0.1", back.ConvertForCfg());
            // `RemoveRange` takes the stored range object from `range` and reports success.
            Assert.True(back.RemoveRange(back.range[0]));
            Assert.Equal("127.0.0.1-127.0.0.1", back.ConvertForCfg());
        }
    }
}
