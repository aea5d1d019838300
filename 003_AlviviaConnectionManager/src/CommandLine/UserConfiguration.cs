using Alvivia.Common;
using Alvivia.Common.CommandLine;

namespace Alvivia.ConnectionManager.CommandLine
{
    /// <summary>
    /// Supports parsing the command line arguments used to 
    /// control some of the settings used by the connection manager.
    /// </summary>
    public class UserConfiguration : UserConfigurationBase
    {
        /// <summary>
        /// All argument parsing is done by the base class, and no options are added here.
        /// </summary>
        public UserConfiguration(string[] args)
            : base(args)
        {
        }

    }
}
