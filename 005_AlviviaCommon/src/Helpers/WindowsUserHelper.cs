using Alvivia.Common.Logging;

namespace Alvivia.Common.Helpers
{
  using System;
  using System.Security.Principal;
  using Alvivia.Common.Helpers;

  public class WindowsUserHelper
  {
    /// <summary>
    /// Get the WindowsIdentity under which this app is executing
    /// </summary>
    /// <returns>The logon name in Windows format"machinename\\user" eg:"10.2.3.1\Administrator"</returns>
    public static string GetCurrentWindowsUserName()
    {
      // An empty name is rebuilt from domain and user name, with "." standing for this machine
      // when the domain is empty.
      string currentlyLoggedInUser = WindowsIdentity.GetCurrent().Name.ToString();
      if (string.IsNullOrEmpty(currentlyLoggedInUser))
      {
        // Try again with UserDomainName and UserName and finally default to current host if empty
        string hostDomainOrWorkGroup = Environment.UserDomainName;
        if (string.IsNullOrEmpty(hostDomainOrWorkGroup))
        {
          hostDomainOrWorkGroup = ".";
        }
        hostDomainOrWorkGroup += @"\";
        currentlyLoggedInUser = hostDomainOrWorkGroup + Environment.UserName;
      }
      return currentlyLoggedInUser;
    }

    public static string ConvertWindowsUserToNetBIOSFormat(string WindowsUser)
    {
        string netBiosWindowsUser = WindowsUser;
      // An empty string makes this index throw.
      if (WindowsUser[0] == ".".ToCharArray()[0])
      {
        string host = WindowsHostHelper.CurrentHostName();
        if (!String.IsNullOrEmpty(host))
        {
          // Splitting on the first "." only takes the rest of the name, without its leading
          // backslash.
          string[] split_string = WindowsUser.Split(".".ToCharArray(), 2);
            netBiosWindowsUser = host + @"\" + split_string[1].TrimStart('\\');
        }
        return netBiosWindowsUser;
      }

      if (WindowsUser.Contains("@"))
      {
        //User is from MSAD
        string[] split_string = WindowsUser.Split("@".ToCharArray()[0]);
        string userName = split_string[0];
        split_string = split_string[1].Split(".".ToCharArray()[0]);
        string domainName = split_string[0];
          netBiosWindowsUser = domainName + @"\" + userName;
      }
      return netBiosWindowsUser;
    }

    /// <summary>
    /// Compare the two WindowsUser strings for equality.
    /// The win_user strings can either be in NetBIOS style(domain\user) or WindowsIdentity(user@domainname.com)
    /// Two checks are performed.
    /// First is compare both strings in OrdinalIgnore case
    /// Then convert both win_user string to NetBIOS style and compare
    /// </summary>
    /// <param name="WindowsUser1"></param>
    /// <param name="WindowsUser2"></param>
    /// <returns>Return True, If there is a match. False, If not</returns>
    public static bool IsWindowsUsersEqual(string WindowsUser1, string WindowsUser2)
    {
      bool match = false;
      // An empty or null name never matches, not even another empty one.
      if (!String.IsNullOrEmpty(WindowsUser1) && !String.IsNullOrEmpty(WindowsUser2))
      {
        match = WindowsUser1.Equals(WindowsUser2, StringComparison.OrdinalIgnoreCase);
        //If the user is not same but in different domain, The strings will mismatch
        if (!match)
        {
          string netBIOSFormat1 = ConvertWindowsUserToNetBIOSFormat(WindowsUser1);
          string netBIOSFormat2 = ConvertWindowsUserToNetBIOSFormat(WindowsUser2);
          match = netBIOSFormat1.Equals(netBIOSFormat2, StringComparison.OrdinalIgnoreCase);
        }
      }
      return match;
    }



    /// <summary>
    /// Look at the Windows Environment variables to figure out if the current user is immediately on a local workgroup.
    /// Please note that it just looks at the latest set of environment variable. It could be possible that the group
    /// membership changed after the process was started. In general this method is good enough for our needs since
    /// e.g. a service or process is unlikely to have a different group membership than it was started with.
    /// </summary>
    /// <returns>Boolean indicating true for local workgroup</returns>
    public static bool IsCurrentUserLoggedOnToLocalWorkGroup()
    {
      bool ret = false;

      // Just match for hostname to domain name to get it started

      string host = WindowsHostHelper.CurrentHostName();
      string logonserver = Environment.GetEnvironmentVariable("LOGONSERVER");
      string userdomain = Environment.GetEnvironmentVariable("USERDOMAIN");

      // Only the first label of each name is compared, so a dotted name matches its short form.
      string[] split_string = host.Split(".".ToCharArray()[0]);
      host = split_string[0];

      // When LOGONSERVER or USERDOMAIN is not set, the environment read returns null and the
      // user is not treated as logged on to a local workgroup.
      if (logonserver == null || userdomain == null)
      {
        return false;
      }
      logonserver = logonserver.Replace(@"\", ""); // remove the new format of the log-on server (follows \\HOSTNAME format)
      split_string = logonserver.Split(".".ToCharArray()[0]);
      logonserver = split_string[0];

      split_string = userdomain.Split(".".ToCharArray()[0]);
      userdomain = split_string[0];

      // True only when host, logon server and user domain all share the same first label, as on a
      // machine logged on with a local account.
      ret = host.Equals(logonserver, StringComparison.OrdinalIgnoreCase) &&
            logonserver.Equals(userdomain, StringComparison.OrdinalIgnoreCase);

      return ret;
    }
  }
}
