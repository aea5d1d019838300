using System;
using Alvivia.Common.Logging;

namespace Alvivia.Common.Helpers
{
  using System.Security.Principal;
  using System.ServiceProcess;



  /// <summary>
  /// Class GeneralUtilityMethodsClass.
  /// </summary>
  public class GeneralUtilityMethodsClass
  {

    /// <summary>
    /// Appends strToAppend to baseName, trimming the end of baseName so that the result
    /// fits in MaxLen characters. If strToAppend alone does not fit, baseName is returned unchanged.
    /// </summary>
    /// <param name="baseName">base name</param>
    /// <param name="MaxLen">maximum length of the resulting name</param>
    /// <param name="strToAppend">SignatureValue</param>
    /// <returns>the combined name</returns>
    public static string FitNameToLength(string baseName, int MaxLen, string strToAppend)
    {
      // When the suffix alone fills MaxLen, baseName is returned without the suffix.
      if (strToAppend.Length >= MaxLen)
        return baseName;

      string str = baseName + strToAppend;
      if (str.Length > MaxLen)
      {
        // Example: baseName "Volume01", suffix "_ab", MaxLen 8 removes 3 characters, giving "Volu"
        // plus the suffix, "Volu_ab" padded to 8 as "Volum_ab".
        int charsToRemove = str.Length - MaxLen;
        baseName = baseName.Remove(baseName.Length - charsToRemove, charsToRemove);
        str = baseName + strToAppend;
      }
      return str;
    }

    /// <summary>
    /// Returns the name length for the given file system, matched without case; any other file
    /// system gives 0.
    /// </summary>
    public static UInt16 ReturnNameLengthForFileSystem(string fileSystem)
    {
      UInt16 lenSupported = 0;

      switch (fileSystem.ToUpper())
      {
        case "NTFS":
        case "REFS":
        case "CSVFS":
          lenSupported = CommonStringConstants.MaxNameLengthForNTFS;
          break;

        case "FAT32":
          lenSupported = CommonStringConstants.MaxNameLengthForFAT32;
          break;

        default:
          Log.Information("Unknown file System found on the disk. hence setting the length as 0.");
          break;
      }

      return lenSupported;
    }

   }
}
