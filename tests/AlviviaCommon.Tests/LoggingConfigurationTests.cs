/*
 * Writes a temporary Enterprise Library logging config whose only category source is named by the
 * test, runs the verbose and default rewrites on it, and reads the file back after each one.
 * WriteConfig fills in the category name and General re-reads the section, checking that the File
 * listener and the Text formatter survived before it returns the General source. Each test deletes
 * its file in a finally block, so a failed assertion leaves no file behind. A config without a
 * General category is expected to raise NWTException.
 */
using System.Diagnostics;
using System.IO;
using Alvivia.Common.Configuration;
using Alvivia.Common.Exceptions;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Xunit;

namespace AlviviaCommon.Tests
{
    /// <summary>
    /// 017's /VerboseLogging and /DefaultLogging rewrite a program's config file through
    /// Logging.Configuration.SetLogVerbose / SetLogDefault.
    /// </summary>
    public class LoggingConfigurationTests
    {
        /// <summary>
        /// The "{0}" placeholder is filled by string.Replace, not string.Format, because Format
        /// would read "{message}" in the template as a format item and throw; switchValue
        /// Information and autoFlush false are the starting values the tests check against.
        /// </summary>
        const string Config = @"<?xml version=""1.0"" encoding=""utf-8""?>
<configuration>
  <configSections>
    <section name=""loggingConfiguration"" type=""Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.LoggingSettings, Microsoft.Practices.EnterpriseLibrary.Logging"" />
  </configSections>
  <loggingConfiguration name="""" tracingEnabled=""true"" defaultCategory=""General"">
    <listeners>
      <add name=""File"" fileName=""x.log"" formatter=""Text"" />
    </listeners>
    <formatters>
      <add name=""Text"" template=""{message}"" />
    </formatters>
    <categorySources>
      <add name=""{0}"" switchValue=""Information"" autoFlush=""false"">
        <listeners>
          <add name=""File"" />
        </listeners>
      </add>
    </categorySources>
  </loggingConfiguration>
</configuration>";

        /// <summary>
        /// A random name ending in .exe.config gives each test its own file, so the two tests never
        /// rewrite the same config.
        /// </summary>
        static string WriteConfig(string category)
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe.config");
            File.WriteAllText(path, Config.Replace("{0}", category));
            return path;
        }

        /// <summary>
        /// The file is parsed anew on each call, so what it returns shows what the last rewrite
        /// left on disk, not a cached section.
        /// </summary>
        static TraceSourceData General(string path)
        {
            var settings = (LoggingSettings)ApplicationConfigurationFile.GetConfiguration(path).GetSection("loggingConfiguration");
            Assert.True(settings.TraceListeners.Contains("File"));
            Assert.Equal("{message}", settings.Formatters.Get("Text").Template);
            return settings.TraceSources.Get("General");
        }

        [Fact]
        public void VerboseAndDefaultRewriteTheGeneralLevelKeepingItsListeners()
        {
            string path = WriteConfig("General");
            try
            {
                // Only the level is expected to change: AutoFlush must stay false and the File
                // listener must stay attached to General.
                Alvivia.Common.Logging.Configuration.SetLogVerbose(path);
                TraceSourceData general = General(path);
                Assert.Equal(SourceLevels.Verbose, general.DefaultLevel);
                Assert.False(general.AutoFlush);
                Assert.True(general.TraceListeners.Contains("File"));

                // The default level is expected to be Information, the same level the template
                // started with.
                Alvivia.Common.Logging.Configuration.SetLogDefault(path);
                Assert.Equal(SourceLevels.Information, General(path).DefaultLevel);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AConfigWithoutTheGeneralCategoryIsReportedAsCorrupt()
        {
            // Here the only category source is named Other, so the file holds no General source
            // for SetLogVerbose to rewrite.
            string path = WriteConfig("Other");
            try
            {
                Assert.Throws<NWTException>(() => Alvivia.Common.Logging.Configuration.SetLogVerbose(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
