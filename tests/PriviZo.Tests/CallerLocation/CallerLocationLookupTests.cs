using M8Computer;
using Xunit;

namespace PriviZoTests.CallerLocation
{
    public class CallerLocationLookupTests
    {
        [Fact]
        public void Longest_prefix_wins_and_unknown_numbers_are_not_found()
        {
            string location, carrier, areaCode, zipCode;
            Assert.True(M8Computer.CallerLocation.Instance.Search("13800101234", out location, out carrier, out areaCode, out zipCode));
            Assert.Equal(new[] { "北京", "中国移动", "010", "100000" }, new[] { location, carrier, areaCode, zipCode });
            // A known prefix with no location still counts as found: location comes back empty
            // while the carrier is set.
            Assert.True(M8Computer.CallerLocation.Instance.Search("13899990000", out location, out carrier, out areaCode, out zipCode));
            Assert.Equal(new[] { "", "中国移动" }, new[] { location, carrier });
            // A landline number is matched on its area code, the longest known prefix.
            Assert.True(M8Computer.CallerLocation.Instance.Search("059187654321", out location, out carrier, out areaCode, out zipCode));
            Assert.Equal("0591", areaCode);
            // A miss returns false and still sets the out values to empty.
            Assert.False(M8Computer.CallerLocation.Instance.Search("99999", out location, out carrier, out areaCode, out zipCode));
            Assert.Equal("", location);
        }
    }
}
