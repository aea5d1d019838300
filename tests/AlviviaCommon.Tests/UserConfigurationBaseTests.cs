/*
 * Declares an options class with a bool, a nullable bool, a nullable int and a string, each tagged
 * with the library's attributes, and checks how the base constructor binds command-line arguments
 * to them. The tests cover the / and - prefixes, the = and : separators, names in any case,
 * defaults for options not given, errors gathered into Usage with IsHelp set, and help asked for
 * by /? or by an error set later. LogOnly is a switch the base class knows that the options class
 * never declares.
 */
using Alvivia.Common.CommandLine;
using Xunit;

namespace AlviviaCommon.Tests
{
    public class UserConfigurationBaseTests
    {
        class Options : UserConfigurationBase
        {
            /// <summary>
            /// Upload and CollectDays default to null, so a nullable option that is not given stays
            /// null rather than false or 0.
            /// </summary>
            [UserConfigurationBoolAtribute(AssignName = "Server", Description = "Run as server.", Default = false)]
            public bool IsServer { get; set; }

            [UserConfigurationBoolAtribute(AssignName = "Upload", Default = null, Description = "Upload.")]
            public bool? Upload { get; set; }

            [UserConfigurationInt32Atribute(AssignName = "CollectDays", Default = null, Description = "Days.")]
            public int? CollectDays { get; set; }

            [UserConfigurationStringAtribute(AssignName = "CaseNo", Default = "", Description = "Case number.")]
            public string CaseNo { get; set; }

            /// <summary>
            /// All binding happens in the base constructor, so every property holds its final value
            /// once the constructor returns.
            /// </summary>
            public Options(params string[] args) : base(args) { }
        }

        [Fact]
        public void BindsSwitchesAndValuesIgnoringCase()
        {
            // "/server" sets a bool by its name alone, "-CASENO=12345" shows the dash prefix and
            // upper case, "/CollectDays:7" the colon separator, and "/Upload=False" an explicit
            // false.
            var options = new Options("/server", "-CASENO=12345", "/CollectDays:7", "/Upload=False");

            Assert.False(options.IsHelp);
            Assert.True(options.IsServer);
            Assert.Equal("12345", options.CaseNo);
            Assert.Equal(7, options.CollectDays);
            Assert.False(options.Upload);
            Assert.True(options.IsAssigned("CaseNo"));
            Assert.False(options.IsLogOnly);
        }

        [Fact]
        public void UnsetOptionsKeepTheirDefaults()
        {
            var options = new Options("/LogOnly");

            Assert.True(options.IsLogOnly);
            Assert.False(options.IsServer);
            Assert.Equal("", options.CaseNo);
            Assert.Null(options.Upload);
            Assert.Null(options.CollectDays);
            // CaseNo holds its default "", but a default is not an assignment, so IsAssigned stays
            // false.
            Assert.False(options.IsAssigned("CaseNo"));
        }

        [Fact]
        public void UnknownArgumentsAndBadValuesAskForHelpWithTheErrors()
        {
            // "/Bogus" names no option, "many" is not an Int32, and "stray" has no prefix; all
            // three errors must show in Usage, so parsing goes on past the first one.
            var options = new Options("/Bogus", "/CollectDays=many", "stray");

            Assert.True(options.IsHelp);
            string usage = options.Usage();
            Assert.Contains("Unknown argument /Bogus.", usage);
            Assert.Contains("CollectDays assigned invalid value many.", usage);
            Assert.Contains("Unknown argument stray.", usage);
            // Usage lists a string option as "/CaseNo:<value>" and leaves out LogOnly.
            Assert.Contains("/CaseNo:<value>", usage);
            Assert.DoesNotContain("LogOnly", usage);
        }

        [Fact]
        public void HelpSwitchAndValidationErrorsSetIsHelp()
        {
            Assert.True(new Options("/?").IsHelp);

            var options = new Options("/CaseNo=1");
            // An error set after construction turns IsHelp on as well and leads the Usage text.
            options.SetPreUsageErrorMessage("CaseNo assigned invalid value 1.");
            Assert.True(options.IsHelp);
            Assert.StartsWith("CaseNo assigned invalid value 1.", options.Usage());
        }
    }
}
