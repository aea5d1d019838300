/*
 * Declares volume operations, each taking a VolumeParamBase: setting a label, managing access
 * paths and drive letters, and looking up a partition's volume id.
 */
using System;
using MSVDSWrapper;
namespace Alvivia.WinStorageMgmt
{
    public interface IWindowsVolume
    {
        void SetFileSystemLabel(VolumeParamBase paramsObj);
        void AddAccessPath(String accessPath, VolumeParamBase paramsObj);
        /// <summary>
        /// The paths come back through an out array, not a return value.
        /// </summary>
        void GetAccessPaths(out string[] accessPaths, VolumeParamBase paramsObj);
        void RemoveAccessPath(String accessPath, VolumeParamBase paramsObj);
        void AutoAssignDriveLetter(VolumeParamBase paramsObj);
        string GetVolumeIdForPartition(VolumeParamBase paramsObj);
        void RemoveAllAccessPaths(VolumeParamBase paramsObj);       
    }
}
