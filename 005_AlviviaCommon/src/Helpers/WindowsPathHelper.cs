namespace Alvivia.Common.Helpers
{
  using System;
  using System.IO;

  public class WindowsPathHelper
  {
    public static bool CompareTwoWindowsPaths(string pathStr1, string pathStr2)
    {
      // Paths are made full first, so relative paths are resolved against the current directory
      // before comparing.
      string fullPath1 = Path.GetFullPath(pathStr1).TrimEnd(Path.DirectorySeparatorChar, '\\');
      string fullPath2 = Path.GetFullPath(pathStr2).TrimEnd(Path.DirectorySeparatorChar, '\\');
      return String.Equals(fullPath1, fullPath2, StringComparison.OrdinalIgnoreCase);
    }

    public static bool IsMountDir(string dirpath)
    {
      bool isMount = false;
      DirectoryInfo fsinfo = new DirectoryInfo(dirpath);
      // Any reparse point counts, so symbolic links and junctions also return true.
      if(fsinfo.Attributes.HasFlag(FileAttributes.ReparsePoint))
      {
        isMount = true;
      }

      return isMount;
    }

    //given a drive path returns the drive letter. if the drive is windows root drive the return value will be similar to 'C:'
    //since it has a back slash in the end it is being removed and it would be C: only
    //Note this function doesn't validate if the given path is a valid drive path. the caller should be aware that
    //the path should be a valid drive path.
    public static string GetDriveLetterForGivenPath(string path)
    {
      string drvLetter = Path.GetPathRoot(path);
      drvLetter = drvLetter.TrimEnd(Path.DirectorySeparatorChar);
      return drvLetter;
    }

    public static bool IsGivePathDriveLetter(string path)
    {
      bool isDriveLetter = false;
      // "C:" splits into one part and "C:\" into two with an empty second part; both count as a
      // drive letter, while "C:\dir" does not.
      string[] path_array = path.Split(Path.DirectorySeparatorChar, '\\');
      if ((path_array.Length == 1 || path_array.Length == 2) && path_array[0].EndsWith(":", StringComparison.Ordinal))
      {
        if (path_array.Length == 2 && path_array[1] != "")
        {
          return isDriveLetter;
        }
        isDriveLetter = true;
      }

      return isDriveLetter;
    }

  }
}
