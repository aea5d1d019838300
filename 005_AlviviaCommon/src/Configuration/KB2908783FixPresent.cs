/*
 * Decides whether the KB2908783 fix is installed, from a registry override or else from the
 * running OS and the file version of msiscsi.sys, and records a decision as a 0/1 DWORD under the
 * same driver Parameters key. Both methods catch and log every exception, so a failure yields
 * false from IsFixpresent and no write from SetRegistryKey.
 */
using Microsoft.Win32;
using Alvivia.Common.Exceptions;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;
using System;
using System.Diagnostics;
using System.IO;

namespace Alvivia.Common.Configuration
{
   public class KB2908783FixPresent
   {
      /// <summary>
      /// A private build part at or above this value is treated as the LDR branch and anything
      /// below as GDR in every version check below.
      /// </summary>
      static int LDR_MINVERSION  = 20000;
      static int WINDOWS2012R2MAJORVER = 6;
      static int WINDOWS2012R2MINORVER = 3;
      static int WINDOWS2012R2BUILDVER = 9600;
      static int WINDOWS2012MAJORVER = 6;
      static int WINDOWS2012MINORVER = 2;
      static int WINDOWS2012BUILDVER = 9200;

      static int WINDOWS2008R2MAJORVER = 6;
      static int WINDOWS2008R2MINORVER = 1;
      static int WINDOWS2008R2BUILDVER = 7601;

      static int WINDOWS2008R2_MSISCSI_SYS_MIN_GDR_BuildNum = 18386;
      static int WINDOWS2008R2_MSISCSI_SYS_MIN_LDR_BuildNum = 22589;

      static int WINDOWS2012_MSISCSI_SYS_MIN_GDR_BuildNum = 16813;
      static int WINDOWS2012_MSISCSI_SYS_MIN_LDR_BuildNum = 20932;

      static int WINDOWS2012R2_MSISCSI_SYS_MIN_GDR_BuildNum = 17090;

      static string KB2908783FixPresentRegKeyName = "KB2908783FixPresent";
      static string KB2908783FixOverrideRegKeyName = "KB2908783FixOverride";


    /// <summary>
    /// Checks whether the KB2908783 fix is present.
    /// An override registry value takes precedence; otherwise the result depends on the OS version
    /// and on the version of msiscsi.sys.
    /// </summary>
      public static bool IsFixpresent()
      {
         bool fixPresent = false;

         try
         {
            string keyName = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\PeltaNo\Parameters";

            // An override value, when present, decides the result
            object value = Registry.GetValue(keyName, KB2908783FixOverrideRegKeyName, null /*defaultValue*/);
            if (value != null)
            {
               // Any non-zero value forces true and zero forces false; a value that is not an int
               // throws on the cast and ends in false through the catch.
               return ((int)value != 0);
            }

            string systemRoot = "%SystemRoot%";
            systemRoot = Environment.ExpandEnvironmentVariables(systemRoot);
            string msiscsiPath = Path.Combine(systemRoot, @"System32\drivers\msiscsi.sys");

            // This runs before the Windows 2016 test, so a missing or unreadable msiscsi.sys
            // throws and gives false even on later systems.
            FileVersionInfo msiscsiVersion = FileVersionInfo.GetVersionInfo(msiscsiPath);

            if (WinVer.IsWindows2016orLater)
            {
               fixPresent = true;
            }
            else if (msiscsiVersion.FileMajorPart == WINDOWS2012R2MAJORVER &&
                     msiscsiVersion.FileMinorPart == WINDOWS2012R2MINORVER &&
                     msiscsiVersion.FileBuildPart == WINDOWS2012R2BUILDVER)
            {
               // For 6.3.9600 only the GDR range counts, so private part 17090 up to 19999 gives
               // true and an LDR build of 20000 or above gives false.
               if (msiscsiVersion.FilePrivatePart < LDR_MINVERSION &&                // GDR
                   msiscsiVersion.FilePrivatePart >= WINDOWS2012R2_MSISCSI_SYS_MIN_GDR_BuildNum)
               {
                  fixPresent = true;
               }
            }
            else if (msiscsiVersion.FileMajorPart == WINDOWS2012MAJORVER &&
                     msiscsiVersion.FileMinorPart == WINDOWS2012MINORVER &&
                     msiscsiVersion.FileBuildPart == WINDOWS2012BUILDVER)
            {
               // For example 6.2.9200.20932 is LDR and meets its minimum, giving true, while
               // 6.2.9200.16812 is GDR and falls one short of 16813, giving false.
               if (msiscsiVersion.FilePrivatePart >= LDR_MINVERSION) // LDR
               {
                  if (msiscsiVersion.FilePrivatePart >= WINDOWS2012_MSISCSI_SYS_MIN_LDR_BuildNum)
                  {
                     fixPresent = true;
                  }
               }
               else   // GDR
               {
                  if (msiscsiVersion.FilePrivatePart >= WINDOWS2012_MSISCSI_SYS_MIN_GDR_BuildNum)
                  {
                     fixPresent = true;
                  }
               }
            }
            else if (msiscsiVersion.FileMajorPart == WINDOWS2008R2MAJORVER &&
                     msiscsiVersion.FileMinorPart == WINDOWS2008R2MINORVER &&
                     msiscsiVersion.FileBuildPart == WINDOWS2008R2BUILDVER)
            {
               // Same split for 6.1.7601: LDR builds need 22589 and GDR builds 18386; a version
               // matching none of the three triples keeps false.
               if (msiscsiVersion.FilePrivatePart >= LDR_MINVERSION) // LDR
               {
                  if (msiscsiVersion.FilePrivatePart >= WINDOWS2008R2_MSISCSI_SYS_MIN_LDR_BuildNum)
                  {
                     fixPresent = true;
                  }
               }
               else   // GDR
               {
                  if (msiscsiVersion.FilePrivatePart >= WINDOWS2008R2_MSISCSI_SYS_MIN_GDR_BuildNum)
                  {
                     fixPresent = true;
                  }
               }
            }
         }
         catch (Exception e)
         {
            Log.Warning("IsFixpresent for KB2908783 failed with {0}", e.Message);
         }

         return fixPresent;
      }

      // Stores whether the fix is present in the driver's Parameters registry key
      public static void SetRegistryKey(bool fixPresent)
      {
         string keyName = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\PeltaNo\Parameters";

         try
         {
            // if registry key doesn't exist OR registry value is different from what we want, create new key or update the value
            object value = Registry.GetValue(keyName, KB2908783FixPresentRegKeyName, null /*defaultValue*/);
            // Writes only when the value is missing or differs, so an unchanged result leaves the
            // registry untouched; a stored non-int value throws on the cast and is logged.
            if (value == null || ((int)value != (fixPresent ? 1 : 0)))
            {
               Registry.SetValue(keyName, KB2908783FixPresentRegKeyName, (fixPresent ? 1 : 0), RegistryValueKind.DWord);
            }
         }
         catch (Exception e)
         {
            Log.Warning("SetRegistryKey {0}\\{1} failed with {2}", keyName, KB2908783FixPresentRegKeyName, e.Message);
         }
      }
   }  // class KB2908783FixPresent
} // Namespace Alvivia.Common.Configuration
