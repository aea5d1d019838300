// Stand-in for System.Management.Automation: assembly attributes. The stand-in's host program drives
// cmdlets through the engine's internal members, as PowerShell's own engine does.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PowerShellHost")]
