/*
 * Wraps the Windows storage WMI classes on one host to find partitions by disk and partition
 * number and to change their access paths, drive letters, attributes and volume labels. It also
 * reads partition and volume properties. Each partition change follows the same order:
 * GetKeyValuesForVolume resolves DiskId and Offset, GetMSFTPartitionKeyPropertyInstance turns them
 * into an object path, and then the WMI method is invoked. The invoke is tried up to RetryCount
 * times, with a SleepInMs pause after each failed attempt but the last, and only the final failure
 * is handed to ProcessManagementException. When IsWin2016OrAbove is true, object paths are keyed
 * by an ObjectId found through a query; otherwise they are built from the caller's values. The
 * Win2k8 methods use Win32_Volume in ROOT\cimv2 instead. Query results are read by position, so
 * each index used matches the order in which its return property was added.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Management;
using System.ServiceProcess;
using System.Threading;
using Alvivia.Common.DataType;
using Alvivia.Common.Logging;


namespace Alvivia.Common.Helpers
{
    /// <summary>
    /// Every member works against the host passed to the base constructor, which is read through
    /// WMIHostNode for namespaces, scopes and the IsWin2016OrAbove switch.
    /// </summary>
    public class WMIVolumeHelper : WMIHelperBase
    {
        /// <summary>
        /// Numeric partition styles compared with the ushort argument of ReturnFilledVolumeObject.
        /// In this file only Gpt (2) is checked.
        /// </summary>
        private enum PartitionStyle : int
        {
            Unknown = 0,
            Mbr = 1,
            Gpt = 2,
        }

        /// <summary>
        /// A count of attempts, not of extra retries. The loops run 1 through 3 inclusive, so an
        /// operation is tried three times in all.
        /// </summary>
        private const int RetryCount = 3;

        /// <summary>
        /// 30000 ms is 30 seconds. Invoke loops sleep after failures 1 and 2 only, so at most 60
        /// seconds are spent waiting. GetKeyValuesForVolume also sleeps after its third miss, so a
        /// partition it never finds costs 90 seconds.
        /// </summary>
        private const int SleepInMs = 30000;

        /// <summary>
        /// Used as a GptType filter value, so that only partitions whose GptType equals this string
        /// are matched.
        /// </summary>
        private const string GptTypeBasicDataGuid = "{ebd0a0a2-b9e5-4433-87c0-68b6b72699c7}";

        /// <summary>
        /// Creates a WMIVolumeHelper object for the given WMI host.
        /// </summary>
        /// <param name="WMIHostNode">The WMI host to work on.</param>        
        public WMIVolumeHelper(WMIHost WMIHostNode)
            : base(WMIHostNode)
        {

        }

        /// <summary>
        /// Get the DiskID and the Offset values for the partition wmi objects
        /// </summary>
        /// <param name="diskNumber"></param>
        /// <param name="partitionNumber"></param>
        /// <param name="diskId"></param>
        /// <param name="offset"></param>
        private void GetKeyValuesForVolume(string diskNumber, string partitionNumber, out string diskId, out string offset)
        {
            // Both outputs start empty, so a lookup that never matches returns empty strings
            // instead of throwing. Callers pass these on to GetMSFTPartitionKeyPropertyInstance
            // without any check.
            diskId = string.Empty;
            offset = string.Empty;
            string className = "MSFT_Partition";

            // Retries the lookup because the partition may not be visible to WMI yet. Each pass is
            // a fresh query.
            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                // The filter and return lists are rebuilt on every attempt. GetWMIProperties
                // therefore receives new lists each time.
                List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
                List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();

                QueryListProperties.Add(new KeyValuePair<string, string>("DiskNumber", diskNumber));
                QueryListProperties.Add(new KeyValuePair<string, string>("PartitionNumber", partitionNumber));

                QueryReturnProperties.Add(new KeyValuePair<string, Type>("DiskId", typeof(string)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("Offset", typeof(UInt64)));

                Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", className, QueryReturnProperties, QueryListProperties);

                // If more than one instance matches, each overwrites the previous values, so the
                // last one read wins.
                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> kvPair in instance)
                {
                    var properties = kvPair.Value;
                    // Index 0 is DiskId and index 1 is Offset, following the order in which
                    // QueryReturnProperties was filled.
                    diskId = (string)properties[0].Value;

                    // Offset arrives boxed as UInt64 and is stored as a decimal string, such as
                    // 1048576 becoming "1048576", because it is later embedded in a query filter
                    // or an object path.
                    UInt64 tempOffset = (UInt64)properties[1].Value;
                    offset = tempOffset.ToString();
                }

                // Success needs both values. An instance with a null DiskId still counts as a miss
                // and is retried.
                if (!string.IsNullOrEmpty(diskId) && !string.IsNullOrEmpty(offset))
                {
                    break;
                }
                else
                {
                    // This also runs after the third miss, so the method sleeps once more before
                    // it returns with whatever values it holds.
                    Log.Information("GetKeyValuesForVolume operation failed. Retrying the operations.");
                    Thread.Sleep(SleepInMs);
                }
            }
        }


        /// <summary>
        /// Turns the caller's volume id into the key for an MSFT_Volume path. On 2016+ hosts the id
        /// is matched as UniqueId and the stored ObjectId is returned, or an empty string if
        /// nothing matches. On other hosts the id is returned unchanged.
        /// </summary>
        private string GetObjectId(string VolumeObjectId)
        {
            StringBuilder primaryKeyProperty = new StringBuilder();
            // Only a value equal to true takes this branch; anything else uses the id as given.
            if ((WMIHostNode.IsWin2016OrAbove == true) == true)
            {
                string className = "MSFT_Volume";
                List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
                QueryListProperties.Add(new KeyValuePair<string, string>("UniqueId", VolumeObjectId));
                List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("ObjectId", typeof(string)));

                Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", className, QueryReturnProperties, QueryListProperties);

                // Only the entry keyed 0 is read. If there is no match the builder stays empty and
                // "" is returned.
                if (instance.Count > 0)
                {
                    List<KeyValuePair<string, object>> properties = instance[0];
                    primaryKeyProperty.Append((string)properties[0].Value);
                }
            }
            else
            {
                primaryKeyProperty.Append(VolumeObjectId);
            }
            return primaryKeyProperty.ToString();
        }


        /// <summary>
        /// Set the filesystem label on the specified volume.
        /// </summary>
        /// <param name="volumeId">Object Identifier of the volume.</param>
        /// <param name="volumeLabel">FileSystemlabel which will be applied to the volume.</param>
        public void SetFileSystemLabel(string volumeId, string volumeLabel)
        {
            // The ObjectId goes between single quotes exactly as returned. If GetObjectId found
            // nothing, the path becomes MSFT_Volume.ObjectId=''. The path is built once and reused
            // by every attempt.
            string className = "MSFT_Volume.ObjectId='" + GetObjectId(volumeId) + "'";
            bool IsSuccess = true;
            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                // Reset on each pass so that a failure in an earlier attempt cannot block the
                // success return of a later one.
                IsSuccess = true;
                try
                {
                    // Both the ManagementObject and the parameter object are disposed at the end
                    // of each attempt, so a retry binds to the volume anew.
                    using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope, new ManagementPath(className), null))
                    using (ManagementBaseObject inParams = volume.GetMethodParameters("SetFileSystemLabel"))
                    {
                        inParams["FileSystemLabel"] = volumeLabel;
                        using (ManagementBaseObject outParams = volume.InvokeMethod("SetFileSystemLabel", inParams, null))
                        {
                            // Called inside the try, so anything this check throws is caught and
                            // retried in the same way as a failed WMI call.
                            ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"],
                              null, "WMIVolumeHelper.SetFileSystemLabel", className, "SetFileSystemLabel");
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the third failure reaches ProcessManagementException, which is given
                    // AlreadyExists in its status list along with the operation name and path.
                    // Earlier failures are only logged.
                    if (retryCount == RetryCount)
                    {
                        ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                                                   "WMIVolumeHelper.SetFileSystemLabel", className, "SetFileSystemLabel");
                    }
                    else
                    {
                        IsSuccess = false;
                        Log.Information("Operation {0} failed in attempt number = {1} with error message = {2}. Retrying the operation.", "SetFileSystemLabel",
                                    retryCount, e.Message);
                        Thread.Sleep(SleepInMs);
                        // Skips the success check so the loop moves on to the next attempt. After
                        // the third attempt the loop simply ends.
                        continue;
                    }

                }
                // Reached only when the attempt threw nothing. The last-attempt catch branch
                // leaves IsSuccess true, so that path also returns here.
                if (IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Add the specified accesspath to the volume.
        /// </summary>
        /// <param name="accessPath">Accesspath which needs to be added to the volume.</param>
        /// <param name="diskNumber">The disk number.</param>
        /// <param name="partitionNumber">The partition number.</param>
        public void AddAccessPath(string accessPath, string diskNumber, string partitionNumber)
        {
            string diskId = string.Empty;
            string offset = string.Empty;
            // The partition lookup runs once, outside the invoke loop. It has its own retries, and
            // every invoke attempt below reuses the same path.
            GetKeyValuesForVolume(diskNumber, partitionNumber, out diskId, out offset);
            string PartitionClassNamePath = GetMSFTPartitionKeyPropertyInstance(diskId, offset);
            bool IsSuccess = true;

            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                IsSuccess = true;
                try
                {
                    using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope,
                                                                    new ManagementPath(PartitionClassNamePath), null))
                    using (ManagementBaseObject inParams = volume.GetMethodParameters("AddAccessPath"))
                    {
                        // Adds this one path. AutoAssignDriveLetter calls the same WMI method but
                        // sets AssignDriveLetter instead.
                        inParams["AccessPath"] = accessPath;
                        using (ManagementBaseObject outParams = volume.InvokeMethod("AddAccessPath", inParams, null))
                        {
                            ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"],
                                                null, "WMIVolumeHelper.AddAccessPath", PartitionClassNamePath, "AddAccessPath");
                        }
                    }
                }
                catch (Exception e)
                {
                    if (retryCount == RetryCount)
                    {
                        ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                            "WMIVolumeHelper.AddAccessPath", PartitionClassNamePath, "AddAccessPath");
                    }
                    else
                    {
                        // Logs the full exception before the retry notice, which itself omits the
                        // message.
                        Log.Error(e);
                        IsSuccess = false;
                        Log.Information("Operation {0} failed in attempt number = {1}. Retrying the operation.", "AddAccessPath", retryCount);
                        Thread.Sleep(SleepInMs);
                        continue;
                    }
                }
                if (IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the volumes access paths.
        /// </summary>
        /// <param name="accessPaths">Accesspath array which will hold all volume access paths.</param>
        /// <param name="diskNumber">The disk number.</param>
        /// <param name="partitionNumber">The partition number.</param>
        public void GetAccessPaths(out string[] accessPaths, string diskNumber, string partitionNumber)
        {
            // Callers always receive a non-null array. It stays empty unless an attempt reaches
            // the assignment below.
            accessPaths = new string[0];
            string diskId = string.Empty;
            string offset = string.Empty;
            GetKeyValuesForVolume(diskNumber, partitionNumber, out diskId, out offset);
            string PartitionClassNamePath = GetMSFTPartitionKeyPropertyInstance(diskId, offset);
            bool IsSuccess = true;

            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                IsSuccess = true;
                try
                {
                    using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope,
                        new ManagementPath(PartitionClassNamePath), null))
                    using (ManagementBaseObject outParams = volume.InvokeMethod("GetAccessPaths", null, null))
                    {
                        ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"],
                            null, "WMIVolumeHelper.GetAccessPaths", PartitionClassNamePath, "GetAccessPaths");
                        // Read only after the return code has been processed, so an attempt that
                        // throws there leaves the previous value in place. A null from WMI becomes
                        // an empty array so that callers can read Length.
                        accessPaths = (string[])outParams["AccessPaths"] ?? new string[0];
                    }
                }
                catch (Exception e)
                {
                    if (retryCount == RetryCount)
                    {
                        ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                            "WMIVolumeHelper.GetAccessPaths", PartitionClassNamePath, "GetAccessPaths");
                    }
                    else
                    {
                        Log.Error(e);
                        IsSuccess = false;
                        Log.Information("Operation {0} failed in attempt number = {1} with error message = {2}. Retrying the operation.", "GetAccessPaths",
                          retryCount, e.Message);
                        Thread.Sleep(SleepInMs);
                        continue;
                    }
                }
                if (IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the WMI object path for a partition. On 2016+ hosts it queries the ObjectId for
        /// the DiskId and Offset pair and returns MSFT_Partition.ObjectId='…'. If nothing matches,
        /// it returns the bare class name "MSFT_Partition". On other hosts it composes the two-key
        /// path directly.
        /// </summary>
        private string GetMSFTPartitionKeyPropertyInstance(string DiskId, string Offset)
        {
            string className = "MSFT_Partition";
            if ((WMIHostNode.IsWin2016OrAbove == true) == true)
            {
                List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
                QueryListProperties.Add(new KeyValuePair<string, string>("DiskId", DiskId));
                QueryListProperties.Add(new KeyValuePair<string, string>("Offset", Offset));
                List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("ObjectId", typeof(string)));
                Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", className, QueryReturnProperties, QueryListProperties);
                // Only the entry keyed 0 is used, even if the query returns several.
                if (instance.Count > 0)
                {
                    List<KeyValuePair<string, object>> properties = instance[0];
                    // The ObjectId value is inserted as returned, without the backslash doubling
                    // applied in the other branch.
                    className = className + ".ObjectId='" + properties[0].Value + "'";
                }
            }
            else
            {
                // Backslashes in DiskId are doubled, because the object path treats them as escapes.
                className = className + ".DiskId='" + DiskId.Replace("\\", "\\\\") + "',Offset='" + Offset + "'";
            }
            // For example, DiskId a\b with Offset 1048576 on a pre-2016 host gives
            // MSFT_Partition.DiskId='a\\b',Offset='1048576'.
            return className;
        }

        /// <summary>
        /// Remove the specified access path from the partition.
        /// </summary>
        /// <param name="accessPath">Accesspath which needs to be removed.</param>
        /// <param name="diskNumber">The disk number.</param>
        /// <param name="partitionNumber">The partition number.</param>
        public void RemoveAccessPath(string accessPath, string diskNumber, string partitionNumber)
        {
            string diskId = string.Empty;
            string offset = string.Empty;
            // Resolves the partition path once. All three attempts below target that same path.
            GetKeyValuesForVolume(diskNumber, partitionNumber, out diskId, out offset);
            string PartitionClassNamePath = GetMSFTPartitionKeyPropertyInstance(diskId, offset);
            bool IsSuccess = true;

            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                IsSuccess = true;
                try
                {
                    using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope,
                                                                    new ManagementPath(PartitionClassNamePath), null))
                    using (ManagementBaseObject inParams = volume.GetMethodParameters("RemoveAccessPath"))
                    {
                        // Removes only this access path. RemoveAllAccessPaths calls this once per
                        // path, so each removal repeats the partition lookup.
                        inParams["AccessPath"] = accessPath;
                        using (ManagementBaseObject outParams = volume.InvokeMethod("RemoveAccessPath", inParams, null))
                        {
                            ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"],
                                                null, "WMIVolumeHelper.RemoveAccessPath", PartitionClassNamePath, "RemoveAccessPath");
                        }
                    }
                }
                catch (Exception e)
                {
                    if (retryCount == RetryCount)
                    {
                        ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                            "WMIVolumeHelper.RemoveAccessPath", PartitionClassNamePath, "RemoveAccessPath");
                    }
                    else
                    {
                        Log.Error(e);
                        IsSuccess = false;
                        Log.Information("Operation {0} failed in attempt number = {1} with error message = {2}. Retrying the operation.", "RemoveAccessPath",
                                    retryCount, e.Message);
                        Thread.Sleep(SleepInMs);
                        continue;
                    }
                }
                if (IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Asks WMI to choose and assign a drive letter. It uses the AddAccessPath method with
        /// AssignDriveLetter set to true and passes no AccessPath, so log entries and error context
        /// name AddAccessPath.
        /// </summary>
        public void AutoAssignDriveLetter(string diskNumber, string partitionNumber)
        {

            string diskId = string.Empty;
            string offset = string.Empty;
            GetKeyValuesForVolume(diskNumber, partitionNumber, out diskId, out offset);
            string PartitionClassNamePath = GetMSFTPartitionKeyPropertyInstance(diskId, offset);
            bool IsSuccess = true;

            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                IsSuccess = true;
                try
                {
                    using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope,
                                                                                            new ManagementPath(PartitionClassNamePath), null))
                    using (ManagementBaseObject inParams = volume.GetMethodParameters("AddAccessPath"))
                    {
                        // No AccessPath value is set, so this call relies on AssignDriveLetter
                        // alone.
                        inParams["AssignDriveLetter"] = true;
                        using (ManagementBaseObject outParams = volume.InvokeMethod("AddAccessPath", inParams, null))
                        {
                            ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"],
                                                null, "WMIVolumeHelper.AutoAssignDriveLetter", PartitionClassNamePath, "AddAccessPath");
                        }
                    }
                }
                catch (Exception e)
                {
                    if (retryCount == RetryCount)
                    {
                        ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                            "WMIVolumeHelper.AutoAssignDriveLetter", PartitionClassNamePath, "AddAccessPath");
                    }
                    else
                    {
                        Log.Error(e);
                        IsSuccess = false;
                        Log.Information("Operation {0} failed in attempt number = {1} with error message = {2}. Retrying the operation.", "AddAccessPath",
                                    retryCount, e.Message);
                        Thread.Sleep(SleepInMs);
                        continue;
                    }
                }
                if (IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Get the desired pseudo driveletter path(guid path) for a perticular disk and partition
        /// </summary>
        /// <param name="volumeId"></param>
        /// <param name="diskNumber"></param>
        /// <param name="partitionNumber"></param>
        public void GetVolumeIdForPartition(out string volumeId, string diskNumber, string partitionNumber)
        {
            // Starts empty. It stays empty when the partition has no access paths or when none of
            // them carries a volume GUID prefix.
            volumeId = string.Empty;
            string[] accessPaths = new string[0];
            // This goes through the full lookup and the retrying invoke, so a missing partition
            // can take up to 90 seconds of lookup waits before this returns.
            GetAccessPaths(out accessPaths, diskNumber, partitionNumber);
            if (accessPaths.Length > 0)
            {
                // Neither check stops the loop, so the last matching path in the array is
                // returned. For paths { E:\, \\?\X\ } the result is \\?\X\.
                foreach (string s in accessPaths)
                {
                    // In a regular C# string this literal is \\\\?\\, the longer of the two
                    // prefixes that IsVolumeGUIDPrefix recognizes.
                    if (s.Contains("\\\\\\\\?\\\\"))
                    {
                        volumeId = s;
                    }
                    // This literal is \\?\. A path containing the longer prefix also contains this
                    // one, so such a path passes both checks.
                    if (s.Contains("\\\\?\\"))
                    {
                        volumeId = s;
                    }
                }
            }
            else
            {
                volumeId = string.Empty;
                return;
            }
        }

        /// <summary>
        /// Remove all existing access paths from the volume.
        /// </summary>
        /// <param name="accessPath">Accesspath string collection.</param>
        /// <param name="diskNumber">The disk number.</param>
        /// <param name="partitionNumber">The partition number.</param>
        public void RemoveAllAccessPaths(string[] accessPath, string diskNumber, string partitionNumber)
        {
            // A null array throws NullReferenceException at this Length check, while an empty
            // array removes nothing.
            if (accessPath.Length > 0)
            {
                for (int i = 0; i < accessPath.Length; i++)
                {
                    // Paths with a volume GUID prefix are kept, so the partition keeps its \\?\
                    // path while drive letters and folder mounts are removed. For { E:\, \\?\X\ }
                    // only E:\ is removed.
                    if (IsVolumeGUIDPrefix(accessPath[i]) == false)
                    {
                        RemoveAccessPath(accessPath[i], diskNumber, partitionNumber);
                    }
                }

            }
        }

        /// <summary>
        /// Sets the label through Win32_Volume in ROOT\cimv2, using volumeId as the DeviceID key.
        /// There is one attempt with no retry, and any exception goes straight to
        /// ProcessManagementException.
        /// </summary>
        public void SetFileSystemlabelWin2k8(string volumeId, string fileSystemLabel)
        {
            string className = "Win32_Volume.DeviceID='" + volumeId + "'";
            try
            {
                using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\cimv2"].Scope, new
                   ManagementPath(className), null))
                {
                    // The Label change is written back only when Put is called.
                    volume["Label"] = fileSystemLabel;
                    volume.Put();
                }

            }
            catch (Exception e)
            {
                ProcessManagementException(e, WMIHostNode["ROOT\\cimv2"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                                            "WMIVolumeHelper.SetFileSystemlabelWin2k8", className, string.Empty);
            }

        }

        /// <summary>
        /// VolumeGUID Path may contain two types of prefix
        /// \\\\?\ or \\?\. This method checks whether the 
        /// volume path carries one of these prefixes.
        /// </summary>
        /// <param name="path">The volume path for which the validation
        /// needs to be done.</param>
        public static bool IsVolumeGUIDPrefix(string path)
        {
            // Both literals are verbatim strings: the first is \\\\?\\ and the second is \\?\. A
            // null path throws NullReferenceException. For example, C:\ returns false and \\?\X\
            // returns true.
            return path.Contains(@"\\\\?\\") || path.Contains(@"\\?\");
        }


        /// <summary>
        /// This Method is used to retrieve volume object and access Paths.
        /// We will create a query which returns the disk and partition volume objects which is to be retrieved.
        /// Create a wmi object and return only the properties mentioned in "fields" list.   
        /// </summary>
        ///<param name="DiskNumber">The disk number.</param>
        /// <param name="Partitiontype">The partition style of the disk. For GPT disks only basic data partitions are returned.</param>
        public List<WindowsVolumeDevice> ReturnFilledVolumeObject(string DiskNumber, ushort Partitiontype)
        {
            // Builds one WindowsVolumeDevice per matching partition. Exceptions, including failed
            // casts, go to ProcessManagementException together with the disk number. If that call
            // returns, the list holds only the volumes added before the failure.
            List<WindowsVolumeDevice> volumeWmiObjectList = new List<WindowsVolumeDevice>();

            string classname = "MSFT_Partition";
            try
            {
                List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
                QueryListProperties.Add(new KeyValuePair<string, string>("DiskNumber", DiskNumber));
                // When Partitiontype is 2, only partitions whose GptType equals
                // GptTypeBasicDataGuid are returned. Any other value returns every partition on
                // the disk.
                if (Partitiontype == (ushort)PartitionStyle.Gpt)
                {
                    QueryListProperties.Add(new KeyValuePair<string, string>("GptType", GptTypeBasicDataGuid));
                }
                List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
                // Indexes 0 to 12 below follow this order exactly. Inserting or moving an entry
                // shifts every later cast.
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("DiskId", typeof(string)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("Offset", typeof(UInt64)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("DriveLetter", typeof(string)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("Guid", typeof(string)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("DiskNumber", typeof(UInt32)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("PartitionNumber", typeof(UInt32)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("Size", typeof(UInt64)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsHidden", typeof(Boolean)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsReadOnly", typeof(Boolean)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsShadowCopy", typeof(Boolean)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsOffline", typeof(Boolean)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("NoDefaultDriveLetter", typeof(Boolean)));
                QueryReturnProperties.Add(new KeyValuePair<string, Type>("AccessPaths", typeof(string[])));

                Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", classname, QueryReturnProperties, QueryListProperties);
                foreach (KeyValuePair<int, List<KeyValuePair<string, object>>> kvPair in instance)
                {
                    WindowsVolumeDevice volume = new WindowsVolumeDevice();
                    var properties = kvPair.Value;
                    volume.DiskId = (string)properties[0].Value;
                    volume.Offset = (UInt64)properties[1].Value;
                    // DriveLetter is requested as a string, so the cast is to string.
                    volume.DriveLetter = (string)properties[2].Value;
                    volume.Guid = (string)properties[3].Value;
                    volume.DiskNumber = (UInt32)properties[4].Value;
                    volume.PartitionNumber = (UInt32)properties[5].Value;
                    volume.Size = (UInt64)properties[6].Value;
                    volume.IsHidden = (bool)properties[7].Value;
                    volume.IsReadOnly = (bool)properties[8].Value;
                    volume.IsShadowCopy = (bool)properties[9].Value;
                    volume.IsOffline = (bool)properties[10].Value;
                    volume.NoDefaultDriveLetter = (bool)properties[11].Value;
                    // This array may be null when WMI reports no access paths. Unlike
                    // GetAccessPaths, it is not replaced here with an empty array.
                    volume.AccessPaths = (string[])properties[12].Value;
                    volumeWmiObjectList.Add(volume);
                }
            }
            catch (Exception e)
            {
                ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], null, "WMIVolumehelper.ReturnFilledVolumeObject", classname, null, DiskNumber);
            }
            return volumeWmiObjectList;

        }

        /// <summary>
        /// Gets the count of data partitions on the specified GPT disk.
        /// </summary>
        /// <param name="DiskNumber">The disk number for which the partition count need to determine.</param>
        public uint GetNumberOfDataPartitionsOnTheGPTDisk(string DiskNumber)
        {
            // Counts the partitions on the disk whose GptType equals GptTypeBasicDataGuid. Nothing
            // is read from them, and there is no try block, so query exceptions reach the caller.
            uint dataPartitionCount = 0;
            string classname = "MSFT_Partition";

            List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
            QueryListProperties.Add(new KeyValuePair<string, string>("DiskNumber", DiskNumber));
            QueryListProperties.Add(new KeyValuePair<string, string>("GptType", GptTypeBasicDataGuid));
            // The return list is empty because only the number of matches is used.
            List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
            Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", classname, QueryReturnProperties, QueryListProperties);
            dataPartitionCount = (uint)instance.Count;
            return dataPartitionCount;
        }


        public string GetFileSystemType(string volumeId)
        {
            string fileSystemType = string.Empty;

            string className = "MSFT_Volume";

            List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
            // On 2016+ hosts volumeId is matched as UniqueId and otherwise as ObjectId. This is
            // the same switch GetObjectId makes.
            QueryListProperties.Add((WMIHostNode.IsWin2016OrAbove == true) == true ? new KeyValuePair<string, string>("UniqueId", volumeId) : new KeyValuePair<string, string>("ObjectId", volumeId));
            List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
            QueryReturnProperties.Add(new KeyValuePair<string, Type>("FileSystem", typeof(string)));

            Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", className, QueryReturnProperties, QueryListProperties);

            // Only the entry keyed 0 is read. With no match, an empty string is returned.
            if (instance.Count > 0)
            {
                List<KeyValuePair<string, object>> properties = instance[0];
                fileSystemType = (string)properties[0].Value;
            }

            return fileSystemType;
        }

        public void SetVolumeAttributes(string diskId, string partitionNumber)
        {
            string diskIdOutput = string.Empty;
            string offset = string.Empty;
            // The diskId argument is passed where GetKeyValuesForVolume expects a disk number, so
            // it is matched against DiskNumber.
            GetKeyValuesForVolume(diskId, partitionNumber, out diskIdOutput, out offset);
            string PartitionClassNamePath = GetMSFTPartitionKeyPropertyInstance(diskIdOutput, offset);
            bool IsSuccess = true;

            for (int retryCount = 1; retryCount <= RetryCount; retryCount++)
            {
                IsSuccess = true;
                try
                {
                    //this is set of attributes like NoDefaultDriveLetter to avoid popups.
                    using (ManagementObject volume = new ManagementObject(WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"].Scope,
                                                                                            new ManagementPath(PartitionClassNamePath), null))
                    using (ManagementBaseObject inParams = volume.GetMethodParameters("SetAttributes"))
                    {
                        // These four values are fixed. The partition always ends up writable,
                        // visible, not a shadow copy and without a default drive letter.
                        inParams["IsReadOnly"] = false;
                        inParams["NoDefaultDriveLetter"] = true;
                        inParams["IsHidden"] = false;
                        inParams["IsShadowCopy"] = false;
                        using (ManagementBaseObject outParams = volume.InvokeMethod("SetAttributes", inParams, null))
                        {
                            // As in the other invoke loops, a failure reported here is caught and
                            // retried until the third attempt.
                            ProcessInvokeMethodReturnValueCode(outParams, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"],
                                                null, "WMIVolumeHelper.SetAttributes", PartitionClassNamePath, "SetAttributes");
                        }
                    }
                }
                catch (Exception e)
                {
                    if (retryCount == RetryCount)
                    {
                        ProcessManagementException(e, WMIHostNode["ROOT\\Microsoft\\Windows\\Storage"], new List<ManagementStatus>() { ManagementStatus.AlreadyExists },
                            "WMIVolumeHelper.SetAttributes", PartitionClassNamePath, "SetAttributes");
                    }
                    else
                    {
                        Log.Error(e);
                        IsSuccess = false;
                        Log.Information("Operation {0} failed in attempt number = {1} with error message = {2}. Retrying the operation.", "SetAttributes",
                                    retryCount, e.Message);
                        Thread.Sleep(SleepInMs);
                        continue;
                    }
                }
                if (IsSuccess)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Applies SetVolumeAttributes to each partition number in turn. Each call runs its own
        /// lookup and retries, so one failing partition delays the ones after it.
        /// </summary>
        public void SetVolumeAttributesForAllPartitionsOnTheDisk(string diskId, uint numberOfPartitions)
        {
            // The count runs from partition 1 up to and including numberOfPartitions. For
            // example, 4 covers partitions 1, 2, 3 and 4, and 0 covers none.
            for (int partitionNumber = 1; partitionNumber <= numberOfPartitions; partitionNumber++)
            {
                // A partition number with no match spends 90 seconds in the lookup. The invoke
                // then runs against a path built from empty values.
                SetVolumeAttributes(diskId, partitionNumber.ToString());
            }
        }


        /// <summary>
        /// Four properties are requested, but only IsShadowCopy at index 2 is read. Failures are
        /// only logged, so errors, no match or several matches all return false.
        /// </summary>
        public bool IsPartitionShadowCopy(string DiskNumber, uint PartitionNumber)
        {
            bool isShadowCopy = false;
            string className = "MSFT_Partition";

            List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
            QueryListProperties.Add(new KeyValuePair<string, string>("DiskNumber", DiskNumber));
            QueryListProperties.Add(new KeyValuePair<string, string>("PartitionNumber", PartitionNumber.ToString()));
            List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
            QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsHidden", typeof(Boolean)));
            QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsReadOnly", typeof(Boolean)));
            QueryReturnProperties.Add(new KeyValuePair<string, Type>("IsShadowCopy", typeof(Boolean)));
            QueryReturnProperties.Add(new KeyValuePair<string, Type>("NoDefaultDriveLetter", typeof(Boolean)));
            try
            {
                Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\Microsoft\\Windows\\Storage", className, QueryReturnProperties, QueryListProperties);
                // The result is the IsShadowCopy value when exactly one partition matches the disk
                // and partition numbers.
                if (instance.Count == 1)
                {
                    List<KeyValuePair<string, object>> properties = instance[0];
                    // Index 2 is IsShadowCopy, following the order in which the return properties
                    // were added.
                    isShadowCopy = (bool)properties[2].Value;
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, not the whole exception, and the method falls
                // through to return false.
                Log.Information(e.Message);
            }
            return isShadowCopy;
        }

        /// <summary>
        /// Reads the file system of the Win32_Volume whose DeviceID equals volumeId, in ROOT\cimv2.
        /// With no match it returns an empty string, and query exceptions reach the caller.
        /// </summary>
        public string GetFileSystemTypeWin2k8(string volumeId)
        {
            string fileSystemType = string.Empty;

            string className = "Win32_Volume";

            List<KeyValuePair<string, string>> QueryListProperties = new List<KeyValuePair<string, string>>();
            QueryListProperties.Add(new KeyValuePair<string, string>("DeviceID", volumeId));
            List<KeyValuePair<string, Type>> QueryReturnProperties = new List<KeyValuePair<string, Type>>();
            QueryReturnProperties.Add(new KeyValuePair<string, Type>("FileSystem", typeof(string)));

            Dictionary<int, List<KeyValuePair<string, object>>> instance = GetWMIProperties("ROOT\\cimv2", className, QueryReturnProperties, QueryListProperties);

            // Only the entry keyed 0 is read.
            if (instance.Count > 0)
            {
                List<KeyValuePair<string, object>> properties = instance[0];
                fileSystemType = (string)properties[0].Value;
            }

            return fileSystemType;
        }




    }

    #region ResizeStructures
    /// <summary>
    /// Contains information about a window's show state and screen position.
    /// <see>http://msdn.microsoft.com/en-us/library/ms632611(VS.85).aspx</see>
    /// </summary>
    [Serializable]
    public struct WINDOWPLACEMENT
    {
        /// <summary>
        /// The struct has no StructLayout attribute, so it uses C#'s default sequential layout, and
        /// the fields stay in this order for interop.
        /// </summary>
        public int length;
        public int flags;
        public int showCmd;
        /// <summary>
        /// minPosition and maxPosition share the POINT type, while normalPosition below is a RECT.
        /// </summary>
        public POINT minPosition;
        public POINT maxPosition;
        public RECT normalPosition;
    }
    #endregion

}

namespace Alvivia.Common.DataType
{
    /// <summary>
    /// Array Feature indicators
    /// </summary>
    public enum ArrayFeature
    {
        /// <summary>
        /// The members are numbered implicitly from 0, so FeatureGST is 0 and CLUSTER_SCOPING is
        /// 10. Inserting a member above others renumbers every member after it.
        /// </summary>
        FeatureGST,
        FeatureSyncRepl,
        FeatureVVols,
        AccessProtocolSupport,
        VolumePlacementMovement,
        TargetScopedSnapshot,
        SnapshotDetailsFromSnapcoll,
        SnapshotGetWithPoolNameSupport,
        iGroupTargetSetSupport,
        VolumePinning,
        /// <summary>
        /// This is the last member, so a new value added below it keeps all existing numbers
        /// unchanged.
        /// </summary>
        CLUSTER_SCOPING
    }
}
