/*
 * Reports the Windows edition and version. A lazily built singleton reads the registry ProductName
 * once and keeps it for the life of the process, falling back to fixed text when the value is
 * missing or unreadable. The version checks compare Environment.OSVersion major and minor numbers
 * directly, and the two helpers that take numbers let callers test any major/minor pair.
 */
namespace Alvivia.Common.Helpers
{
  using Microsoft.Win32;
  using System;

  public sealed class WinVer
  {
    private static volatile WinVer _instance;
    private static object _lock = new Object();

    private string _osName;

    public static WinVer Instance
    {
      get
      {
        // Uses double-checked locking: the volatile field makes a fully built instance visible to
        // other threads, and the second null check inside the lock stops two threads from both
        // constructing one.
        if (_instance == null)
          lock (_lock)
            if (_instance == null)
              _instance = new WinVer();

          return _instance;
      }
    }

    private WinVer()
    {
      _osName = null;

      try
      {
        // Any failure here, including an exception or a missing key or value, leaves _osName null,
        // which the check below replaces with the fallback text.
        RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
        if (reg != null)
        {
          _osName = (string)reg.GetValue("ProductName");
        }
      }
      catch
      {
        _osName = null;
      }

      if (string.IsNullOrEmpty(_osName))
      {
        _osName = "Unknown version of windows";
      }
    }

    public static string WindowsOsName
    {
      get
      {
        return Instance._osName;
      }
    }

    public static string ToStringOS()
    {
      return Instance._osName + " -- OS Version: " + System.Environment.OSVersion.ToString();
    }

    public static bool IsVersionWindows2016orLater(uint Major, uint Minor)
    {
      // Minor is unsigned, so Minor >= 0 always holds and this reduces to Major >= 10. For
      // example, 10.0 gives true and 6.3 gives false.
      return ((Major > 10) || ((Major == 10) && (Minor >= 0)));
    }

    public static bool IsVersionWindows2012orLater(uint Major, uint Minor)
    {
      // For example, 6.2 and 6.3 give true, 6.1 gives false, and any major above 6 gives true.
      return ((Major > 6) || ((Major == 6) && (Minor >= 2)));
    }
  
    public static bool IsWindows2016orLater
    {
      get {
          return IsVersionWindows2016orLater((uint)System.Environment.OSVersion.Version.Major,
             (uint)System.Environment.OSVersion.Version.Minor); }
    }

    public static bool IsWindows2012orLater
    {
      get
      {
        return IsVersionWindows2012orLater((uint)System.Environment.OSVersion.Version.Major,
          (uint)System.Environment.OSVersion.Version.Minor);
      }
    }


    public static bool IsWindows2012
    {
      get { return 
        (((System.Environment.OSVersion.Version.Major == 6) &&
          (System.Environment.OSVersion.Version.Minor == 2)));
    }
  }

    public static bool IsWindows2008R2
    {
      get {
        return (System.Environment.OSVersion.Version.Major == 6
        && System.Environment.OSVersion.Version.Minor == 1);

      }

    }
    public static bool IsWindows2008OrLater
    {
      get
      {
        return (System.Environment.OSVersion.Version.Major >= 6);
      }
    }

    public static bool IsWindows2008
    {
      get { return 
        (((System.Environment.OSVersion.Version.Major == 6) &&
          (System.Environment.OSVersion.Version.Minor == 0))); }
    }


    public static bool IsWindows2003
    {
      get { return 
        (((System.Environment.OSVersion.Version.Major == 5) && 
          (System.Environment.OSVersion.Version.Minor == 2)));
    }
  }

    public static bool IsWindowsXP
    {
      get { return 
        (((System.Environment.OSVersion.Version.Major == 5) && 
          (System.Environment.OSVersion.Version.Minor == 1)));
    }
  }

    public static bool IsWindows2000
    {
      get { return 
        (((System.Environment.OSVersion.Version.Major == 5) && 
          (System.Environment.OSVersion.Version.Minor == 0)));
    }
  }


  }
}
