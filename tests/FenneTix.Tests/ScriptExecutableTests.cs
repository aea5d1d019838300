using System;
using System.IO;
using Xunit;

namespace FenneTix.Tests
{
    public class ScriptExecutableTests
    {
        /// <summary>
        /// A program on the path or by its full path, with a backslash in its bracketed script
        /// block: the program runs on the script file written in the output folder.
        /// </summary>
        [Fact]
        public void BackslashesInTheArgumentsStayOutOfTheProgramName()
        {
            string dir = Path.Combine(Path.GetTempPath(), "FenneTixTests-" + Guid.NewGuid().ToString("N"));
            var configuration = new DiagnosticConfiguration(dir, null) { MaxExecutableWaitTimeMinutes = 1 };
            try
            {
                ScriptExecutableManager.Create(configuration, @"cat [a\b,c]");
                ScriptExecutableManager.Create(configuration, @"/bin/cat [a\b,c]");

                foreach (string output in new[] { "cat.log", "-bin-cat.log" })
                {
                    string[] lines = File.ReadAllLines(Path.Combine(dir, output));
                    Assert.Equal(@"a\b", lines[1]);
                    Assert.Equal("c", lines[2]);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
