/*
 * Checks MsHotfix and MsHotfixChecker against one in-memory hotfix list: whether a hotfix applies
 * to an OS version and to the cluster feature, which file builds count as GDR, and the list's
 * metadata read back from a file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Alvivia.HotfixChecker;
using Xunit;

namespace AlviviaHotfixChecker.Tests
{
    public class HotfixRulesTests
    {
        /// <summary>
        /// KB100 lists storport.sys twice, at builds 17731 and 20001, so one file name maps to two
        /// versions; KB200 is cluster-only; KB300 targets a 10.0 build that no 6.3 OS matches.
        /// </summary>
        const string HotfixXml = @"<root>
  <hotfixes version=""7"" timestamp=""2026-11-30"" minosversion=""6.2"" owner=""qa"">
    <ms>
      <hotfix name=""KB100"" link=""http://kb/100"" description=""storport"">
        <files>
          <file name=""storport.sys"" version=""6.3.9600.17731"" />
          <file name=""storport.sys"" version=""6.3.9600.20001"" />
        </files>
      </hotfix>
      <hotfix name=""KB200"" clusteronly=""true"">
        <files><file name=""clusdisk.sys"" version=""6.3.9600.17000"" /></files>
      </hotfix>
      <hotfix name=""KB300"">
        <files><file name=""msdsm.sys"" version=""10.0.14393.100"" /></files>
      </hotfix>
    </ms>
  </hotfixes>
</root>";

        static MsHotfix Hotfix(Version os, string name)
        {
            // Parsed anew on each call, so every hotfix is built from its own document.
            var nav = new XPathDocument(new StringReader(HotfixXml)).CreateNavigator();
            var iter = nav.Select("/root/hotfixes/ms/hotfix[@name='" + name + "']");
            // Positions the iterator on the matching element before MsHotfix receives it.
            iter.MoveNext();
            return new MsHotfix(os, iter);
        }

        [Fact]
        public void HotfixAppliesOnlyWhenAFileMatchesTheOsBuild()
        {
            List<string> files;
            var os = new Version(6, 3, 9600, 17415);
            var kb100 = Hotfix(os, "KB100");
            // The OS is 6.3.9600.17415, the same 6.3.9600 build as KB100's files, so it applies
            // and reports storport.sys once although two entries name it.
            Assert.True(kb100.DoesHotfixApply(kb100, out files));
            Assert.Equal(new[] { "storport.sys" }, files);
            Assert.Equal(2, kb100.AffectedFiles["storport.sys"].Count);

            var kb300 = Hotfix(os, "KB300");
            Assert.False(kb300.DoesHotfixApply(kb300, out files));
            Assert.Empty(files);
        }

        [Fact]
        public void ClusterOnlyHotfixNeedsTheClusterFeature()
        {
            List<string> files;
            var kb200 = Hotfix(new Version(6, 3, 9600, 0), "KB200");
            // The feature table is static; both flags are cleared first so only the failover
            // clustering entry differs between the two assertions.
            MsHotfixChecker._windowsFeatures[MsHotfixChecker._failoverClustering] = false;
            MsHotfixChecker._windowsFeatures[MsHotfixChecker._hyperv] = false;
            Assert.False(kb200.DoesHotfixApply(kb200, out files));
            MsHotfixChecker._windowsFeatures[MsHotfixChecker._failoverClustering] = true;
            Assert.True(kb200.DoesHotfixApply(kb200, out files));
        }

        [Fact]
        public void GdrIsChosenByTheFourthVersionPart()
        {
            bool everythingGdr = Environment.OSVersion.Version.Major >= 10;
            Assert.True(KbFile.IsGdrVersion(new Version(6, 3, 9600, 17731)));
            // Build 17731 is expected to be GDR everywhere, 20001 only where the running OS's
            // major version is 10 or more.
            Assert.Equal(everythingGdr, KbFile.IsGdrVersion(new Version(6, 3, 9600, 20001)));
        }

        [Fact]
        public void MetadataIsReadFromTheHotfixesElement()
        {
            string path = Path.Combine(Path.GetTempPath(), "hotfix-" + Guid.NewGuid() + ".xml");
            File.WriteAllText(path, HotfixXml);
            try
            {
                var nav = new XPathDocument(path).CreateNavigator();
                // The checker gets the ms node set plus the file path; the assertions expect the
                // version and timestamp from the hotfixes element's attributes.
                var checker = new MsHotfixChecker(nav.Select("/root/hotfixes/ms"), path);
                Assert.Null(checker.GetLastException());
                Assert.Equal(7, checker.GetHotfixXmlFileVersion());
                Assert.Equal(new DateTime(2026, 11, 30), checker.GetHotfixXmlFileTimestamp());
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
