// Stand-in for System.Management.Automation's InvocationInfo, CommandOrigin, ActionPreference and the
// verb names of the [Cmdlet] attributes: what a cmdlet reads about its own invocation.
using System;
using System.Collections.Generic;

namespace System.Management.Automation
{
    /// <summary>Where a command was started from.</summary>
    public enum CommandOrigin
    {
        Runspace = 0,
        Internal = 1
    }

    /// <summary>The values of -ErrorAction and -WarningAction.</summary>
    public enum ActionPreference
    {
        SilentlyContinue = 0,
        Stop = 1,
        Continue = 2,
        Inquire = 3,
        Ignore = 4,
        Suspend = 5
    }

    /// <summary>
    /// How a command was invoked: the parameters the user bound (common parameters included), the
    /// name it was called by and the whole line.
    /// </summary>
    public class InvocationInfo
    {
        internal InvocationInfo()
        {
            BoundParameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            InvocationName = string.Empty;
            Line = string.Empty;
            CommandOrigin = CommandOrigin.Internal;
        }

        public Dictionary<string, object> BoundParameters { get; private set; }

        public CommandOrigin CommandOrigin { get; internal set; }

        public string InvocationName { get; internal set; }

        public string Line { get; internal set; }
    }

    public static class VerbsCommon
    {
        public const string Get = "Get";
        public const string Set = "Set";
        public const string Remove = "Remove";
    }

    public static class VerbsLifecycle
    {
        public const string Invoke = "Invoke";
    }

    public static class VerbsCommunications
    {
        public const string Connect = "Connect";
        public const string Disconnect = "Disconnect";
    }
}
