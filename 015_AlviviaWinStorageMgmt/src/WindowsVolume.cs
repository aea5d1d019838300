/*
 * Defines the base volume operations as no-op virtual methods for subclasses such as Win2k12Volume
 * to override; calling them on this class changes nothing.
 */
using MSVDSWrapper;
using Alvivia.Common.Helpers;

namespace Alvivia.WinStorageMgmt
{
    public class WindowsVolume : IWindowsVolume
    {
        public virtual void SetFileSystemLabel(VolumeParamBase paramsObj)
        {
        }

        public virtual void AddAccessPath(string accessPath, VolumeParamBase paramsObj)
        {
        }

        public virtual void GetAccessPaths(out string[] accessPaths, VolumeParamBase paramsObj)
        {
            // Returns an empty array rather than null, so callers can iterate the result.
            accessPaths = new string[0];
        }

        public virtual void RemoveAccessPath(string accessPath, VolumeParamBase paramsObj)
        {
        }

        public virtual void AutoAssignDriveLetter(VolumeParamBase paramsObj)
        {
        }

        public virtual string GetVolumeIdForPartition(VolumeParamBase paramsObj)
        {
            // The base implementation only ever returns an empty string.
            return string.Empty;
        }

        public virtual void RemoveAllAccessPaths(VolumeParamBase paramsObj)
        {}

    }
}
