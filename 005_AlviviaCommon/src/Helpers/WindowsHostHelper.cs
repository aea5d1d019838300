namespace Alvivia.Common.Helpers
{
  using System;
  using System.Management;
  using System.ServiceProcess;

  using Alvivia.Common.Logging;

  public class WindowsHostHelper
  {

    /// <summary>
    /// Gets the current Host Name.
    /// </summary>
    /// <returns>The current host name.</returns>
    public static string CurrentHostName()
    {
      // Returns the NetBIOS name of this machine.
      return Environment.MachineName;
    }

  }
}
