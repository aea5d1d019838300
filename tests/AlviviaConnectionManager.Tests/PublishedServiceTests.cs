using System.Collections.Generic;
using Alvivia.ConnectionManager;
using Bonjour;
using Xunit;

namespace AlviviaConnectionManager.Tests
{
    /// <summary>
    /// The group-leader record the Connection Manager builds from an mDNS service found by 016 and
    /// fills from its resolved TXT record (MainWindow.GroupServiceFound / GroupServiceResolved).
    /// </summary>
    public class PublishedServiceTests
    {
        private static PublishedService Resolved(string serviceName, params string[] txt)
        {
            var record = new TXTRecordClass();
            for (int i = 0; i + 1 < txt.Length; i += 2)
            {
                record.SetValue(txt[i], txt[i + 1]);
            }
            var svc = new PublishedService(0, serviceName, "_ws._tcp", "grp1.local.");
            svc.SetResolveData(new ResolveData(0, serviceName, "grp1", 5392, record));
            return svc;
        }

        [Fact]
        public void LeadersAdvertisedUnderTheArrayNameKeepTheirNames()
        {
            var first = new PublishedService(0, "Alvivia Array - grp1", "_ws._tcp", "a.local.");
            var second = new PublishedService(0, "Alvivia Server - grp2", "_ws._tcp", "b.local.");

            Assert.Equal("grp1", first.Name);
            Assert.Equal("grp2", second.Name);
            Assert.NotEqual(0, first.CompareTo(second));
        }

        [Fact]
        public void ResolvedTxtKeysAreReadWithoutRegardToCase()
        {
            var svc = Resolved("Alvivia Array - grp1", "role", "Leader", "GROUP_NAME", "grp1",
                "Discovery_Ip", "10.1.1.5", "Discovery_Ip_List", "10.1.1.5,10.1.2.5", "Model", "CS300", "Version", "5.0");

            Assert.Equal("Leader", svc.Role);
            Assert.Equal("grp1", svc.GroupName);
            Assert.Equal("CS300", svc.Model);
            Assert.True(svc.IsEnabled);
            Assert.Contains("10.1.1.5", svc.DiscoveryIps);
            Assert.Equal(new List<string> { "10.1.1.5", "10.1.2.5" }, svc.GetPotentialSendTargetPortals());
        }

        [Fact]
        public void ArrayWithoutModelCannotBeSelected()
        {
            var svc = Resolved("Alvivia Array - old", "Role", "Leader");

            Assert.Equal(PublishedService.NotSupported, svc.Model);
            Assert.False(svc.IsEnabled);
        }
    }
}
