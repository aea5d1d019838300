/*
 * Path helpers for VSS writer metadata: they expand environment variables, add trailing
 * backslashes, resolve a path to its volume name and build component paths.
 */
using System;
using Alphaleonis.Win32.Vss;

namespace Alvivia.Powershell.VssHelper
{
    internal static class ExtensionMethods
    {
        public static string GetExpandedPath(this VssWMFileDescriptor fileDesc)
        {
            return Environment.ExpandEnvironmentVariables(fileDesc.Path).AppendBackslash();
        }

        public static string GetAffectedVolume(this VssWMFileDescriptor fileDesc)
        {
            string path = Environment.ExpandEnvironmentVariables(fileDesc.Path).AppendBackslash();

            try
            {
                return Alvivia.Win32.Filesystem.VolumeUtil.GetUniqueVolumeNameForPath(path, true);
            }
            catch
            {
                return path;
            }
        }

        public static string GetFullPath(this IVssWMComponent component)
        {
            string path = component.LogicalPath.AppendBackslash() + component.ComponentName;
            
            // For example, LogicalPath "App\Inst" and ComponentName "db" give "App\Inst\db", which
            // becomes "\App\Inst\db". A null LogicalPath already yields "\db".
            if (!path.StartsWith("\\"))
                path = "\\" + path;

            return path;
        }

        public static string AppendBackslash(this string str)
        {
            // A null input returns a lone backslash, not an exception.
            if (str == null)
                return "\\";
            return str.EndsWith("\\") ? str : str + "\\";
        }
    }
}
