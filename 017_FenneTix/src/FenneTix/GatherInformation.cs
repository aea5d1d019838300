/*
 * Declares callback signatures: gatherers that take a DiagnosticConfiguration with either one
 * string or key/value config lines, plus a parameterless callback.
 */
using System.Collections.Generic;

namespace FenneTix
{
    public delegate void GatherInformation(DiagnosticConfiguration diagnosticConfiguration, string Parameter);
    public delegate void GatherInformationWithConfig(DiagnosticConfiguration diagnosticConfiguration, List<KeyValuePair<string, string>> CfgLines);
    public delegate void InvokeEmpty();
}
