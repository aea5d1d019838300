// Stand-in for Windows/WMI (System.Management): assembly attributes. The stand-in's own tool reads the
// host's system folder through the internal host model.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("WindowsHost")]
