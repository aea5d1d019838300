using Alvivia.ConnectionManager;
using Xunit;

namespace AlviviaConnectionManager.Tests
{
    /// <summary>
    /// The group-leader record the Connection Manager builds from an mDNS service found by 016 and
    /// fills from its resolved TXT record (MainWindow.GroupServiceFound / GroupServiceResolved).
    /// </summary>
    public class PublishedServiceTests
    {
        [Fact]
        public void LeadersAdvertisedUnderTheArrayNameKeepTheirNames()
        {
            var first = new PublishedService(0, "Alvivia Array - grp1", "_ws._tcp", "a.local.");
            var second = new PublishedService(0, "Alvivia Server - grp2", "_ws._tcp", "b.local.");

            Assert.Equal("grp1", first.Name);
            Assert.Equal("grp2", second.Name);
            Assert.NotEqual(0, first.CompareTo(second));
        }
    }
}
