/*
 * Static helpers that create, empty, delete and inspect directories and check drive letters,
 * logging through Log. CreateDirectory, IsDirEmpty, IsPathValid and GetLogicalDrives log a failure
 * and rethrow it through ProcessDirectoryException. DeleteDirectory logs failures and swallows
 * them. DeleteFiles and DeleteMountPointDirectory let exceptions pass straight to the caller.
 * IsPathValid and CreateDirectory both log an existing non-empty directory, but only IsPathValid
 * reports it in its result.
 */
using Alvivia.Common.Logging;
using System;
using System.IO;
using System.Linq;
using System.Security;

namespace Alvivia.Common.Helpers
{
	public class DirectoryOperations
	{
		public static void CreateDirectory(string path)
		{
			try
			{
				// An existing non-empty directory is logged and left as it is. The caller gets
				// neither an exception nor a return value showing this.
				if (Directory.Exists(path))
				{
					if (!DirectoryOperations.IsDirEmpty(path))
					{
						Log.Error("Directory path = {0} is not empty.", new object[]
						{
							path
						});
					}
				}
				else
				{
					Directory.CreateDirectory(path);
				}
			}
			catch (Exception e)
			{
				DirectoryOperations.ProcessDirectoryException(e);
			}
		}

		public static void DeleteFiles(string[] files)
		{
			string[] array = files;
			for (int i = 0; i < array.Length; i++)
			{
				string file = array[i];
				// File.Delete refuses read-only files, so the attributes are reset to Normal
				// first.
				File.SetAttributes(file, FileAttributes.Normal);
				File.Delete(file);
			}
		}

		public static void DeleteDirectory(string path)
		{
			try
			{
				if (Directory.Exists(path))
				{
					// Only top-level files have their attributes cleared. Files in subfolders go
					// straight to the recursive Delete as they are.
					string[] files = Directory.GetFiles(path);
					DirectoryOperations.DeleteFiles(files);
					Directory.Delete(path, true);
				}
			}
			catch (Exception ex)
			{
				Log.Error(path, new object[]
				{
					ex
				});
			}
		}

		public static bool IsDirEmpty(string path)
		{
			// A path that does not exist counts as empty and returns true.
			bool result = true;
			try
			{
				if (Directory.Exists(path))
				{
					string[] files = Directory.GetFiles(path);
					string[] directories = Directory.GetDirectories(path);
					if (files.Count<string>() != 0 || directories.Count<string>() != 0)
					{
						result = false;
					}
				}
			}
			catch (Exception e)
			{
				DirectoryOperations.ProcessDirectoryException(e);
			}
			return result;
		}

		public static void DeleteMountPointDirectory(string path)
		{
			if (Directory.Exists(path))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				// Only a reparse point such as a mount point is removed. A non-recursive Delete
				// removes the link itself, and an ordinary directory is left in place.
				if (directoryInfo.Attributes.HasFlag(FileAttributes.ReparsePoint))
				{
					directoryInfo.Attributes = FileAttributes.Normal;
					directoryInfo.Delete();
				}
			}
		}

		public static bool IsPathValid(string path)
		{
			bool result = true;
			try
			{
				if (Directory.Exists(path) && !DirectoryOperations.IsDirEmpty(path))
				{
					Log.Error("Directory path = {0} is not empty.", new object[]
					{
						path
					});
					result = false;
				}
			}
			catch (Exception e)
			{
				DirectoryOperations.ProcessDirectoryException(e);
			}
			return result;
		}

		private static void ProcessDirectoryException(Exception ex)
		{
			Log.Error(ex);
			// Rethrowing with throw ex resets the stack trace to this line. The object passed to
			// Log.Error still has the original trace.
			throw ex;
		}

		private static string[] GetLogicalDrives()
		{
			string[] result = new string[0];
			try
			{
				result = Directory.GetLogicalDrives();
			}
			catch (IOException e)
			{
				DirectoryOperations.ProcessDirectoryException(e);
			}
			catch (SecurityException e2)
			{
				DirectoryOperations.ProcessDirectoryException(e2);
			}
			return result;
		}

		public static bool IsValidDriveLetter(string path)
		{
			// If no drives are returned, the loop never runs and any path counts as valid.
			bool result = true;
			string[] logicalDrives = DirectoryOperations.GetLogicalDrives();
			int num = logicalDrives.Length;
			if (num > 0)
			{
				for (int i = 0; i < num; i++)
				{
					// Trailing backslashes are stripped on both sides before comparing, so drive
					// root C:\ becomes C:. Input "C:\" or "C:" then matches and returns false,
					// meaning the letter is already in use.
					path = path.TrimEnd(new char[]
					{
						'\\'
					});
					logicalDrives[i] = logicalDrives[i].TrimEnd(new char[]
					{
						'\\'
					});
					if (path == logicalDrives[i])
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}
	}
}
