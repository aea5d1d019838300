/*
 * Lists the machine's volumes through the WMI query SELECT * FROM Win32_Volume. It wraps each
 * result in a Win32_Volume that copies a fixed set of WMI properties and asks WindowsBridge for
 * the volume's disk extents. When one volume fails to load, a placeholder "Unknown" volume takes
 * its place and a partial-failure code is returned. When the whole query fails, a separate failure
 * code is returned. Both the WMI query and each volume's construction are timed and logged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Management;
using static Alvivia.Common.iSCSI.WindowsBridge;
using Alvivia.Common.Logging;

namespace Alvivia.Common.iSCSI
{
    public class Win32_Volume
    {
        private string _name = string.Empty;
        private bool _isBootVolume;
        private bool _isSystemVolume;
        private string _deviceId = string.Empty;
        private string _driveLetter = string.Empty;
        private string _pnpDeviceId = string.Empty;
        private string _serialNumber = string.Empty;

        private string _label = string.Empty;
        private List<DISK_EXTENT> _extents = new List<DISK_EXTENT>();
        public bool _isPageFilePresent;

        /// <summary>
        /// Always returns a list, which is empty when the query itself fails. The result is
        /// ERROR_SUCCESS, the not-all-volumes code when at least one volume fell back to a
        /// placeholder, or the enumeration-failed code when the query threw. A later per-volume
        /// failure does not clear an earlier code.
        /// </summary>
        public static IscsiError GetWin32Volumes(out  List<Win32_Volume> result)
        {
            DateTime startTime = System.DateTime.Now;
            result = new List<Win32_Volume>();
            IscsiError hr = IscsiError.ERROR_SUCCESS;
            Win32_Volume win32Vol;
            string wmiQueryTime = "n/a";
            string individualQueryTime = "n/a";
            try
            {
                // WMI Query Vol
                ulong start = WindowsBridge.GetTickCount64();
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Volume"))
                {
                    // Times only the creation of the searcher. The WMI call runs in Get(), so its
                    // cost shows up in the first per-volume timing.
                    wmiQueryTime = string.Format("{0} ms", WindowsBridge.GetTickCount64() - start);

                    List<ulong> timeList = new List<ulong>();
                    ulong lastCreatedTime = WindowsBridge.GetTickCount64();
                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        try
                        {
                            win32Vol = new Win32_Volume(queryObj);
                        }
                        catch (Exception e)
                        {
                            // The placeholder keeps the list length equal to the number of WMI
                            // results. IsValid reports it as false.
                            win32Vol = new Win32_Volume();
                            hr = IscsiError.ALVIVIA_CUSTOM_ERRORCODE_WIN32VOLUMES_NOT_ALL_VOLUMES_ENUMERATED;
                            Log.Warning(e.Message);
                        }

                        result.Add(win32Vol);
                        timeList.Add(WindowsBridge.GetTickCount64() - lastCreatedTime);
                        lastCreatedTime = WindowsBridge.GetTickCount64();
                    }

                    // After an ascending sort, up to the ten largest times are listed, largest
                    // first, and listing stops at the first zero. For example, times 0, 3 and 15
                    // give "3 volumes (15 ms, 3 ms)". With no volumes the text is "0 volumes ()".
                    timeList.Sort();
                    individualQueryTime = string.Format("{0} volumes (", result.Count);
                    for (int i = timeList.Count - 1; i >= 0 && i >= timeList.Count - 10; i--)
                    {
                        if (timeList[i] == 0)
                            break;

                        if (i != timeList.Count - 1)
                            individualQueryTime += ", ";

                        individualQueryTime += string.Format("{0} ms", timeList[i]);
                    }
                    individualQueryTime += ")";
                }
            }
            catch (Exception e)
            {
                StringBuilder sb = new StringBuilder(e.Message);
                sb.AppendLine(e.StackTrace);
                sb.AppendLine("Run the WMIDiag utility to ensure the WMI database is not corrupted, Make sure the msiscsi service is running.");
                Log.Warning(sb.ToString());
                hr = IscsiError.ALVIVIA_CUSTOM_ERRORCODE_WIN32VOLUME_ENUMERATION_FAILED;
            }

            Log.Information("Exiting GetWin32Volumes(), WmiQuery={0}, VolQuery={1}, ElapsedTime={2} ms", wmiQueryTime, individualQueryTime, (System.DateTime.Now - startTime).TotalMilliseconds);

            return hr;
        }

        public string Name { get { return _name; } }
        public bool IsBootVolume { get { return _isBootVolume; } }
        public bool IsSystemVolume { get { return _isSystemVolume; } }
        public string DeviceId { get { return _deviceId; } }
        public string DriveLetter { get { return _driveLetter; } }
        public bool IsPageFilePresent { get { return _isPageFilePresent; } }
        public string PNPDeviceId { get { return _pnpDeviceId; } }
        public string SerialNumber { get { return _serialNumber; } }
        public string Label { get { return _label; } }
        public List<DISK_EXTENT> Extents { get { return _extents; } }

        /// <summary>
        /// False only for a volume whose name is "Unknown", compared case-insensitively, which is
        /// what the placeholder constructor sets.
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool result = true;
                if (string.Compare(_name, "Unknown", true) == 0)
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>
        /// Copies strings only when they are non-empty and booleans only when they are non-null, so
        /// absent values keep their defaults. An exception here, for example from a cast, reaches
        /// the catch in GetWin32Volumes.
        /// </summary>
        public Win32_Volume(ManagementObject queryObj)
        {
            object obj = null;

            // Name
            string temp = queryObj["Name"] as string;
            if (!string.IsNullOrEmpty(temp))
            {
                _name = temp;
            }

            temp = queryObj["Label"] as string;
            if (!string.IsNullOrEmpty(temp))
            {
                _label = temp;
            }

            // BootVolume
            obj = queryObj["BootVolume"];
            if (obj != null)
            {
                _isBootVolume = (bool)obj;
            }

            // SystemVolume
            obj = queryObj["SystemVolume"];
            if (obj != null)
            {
                _isSystemVolume = (bool)obj;
            }

            // DeviceID
            temp = queryObj["DeviceID"] as string;
            if (!string.IsNullOrEmpty(temp))
            {
                _deviceId = temp;
            }

            // DriveLetter
            temp = queryObj["DriveLetter"] as string;
            if (!string.IsNullOrEmpty(temp))
            {
                _driveLetter = temp;
            }

            // PageFilePresent
            obj = queryObj["PageFilePresent"];
            if (obj != null)
            {
                _isPageFilePresent = (bool)obj;
            }

            // PNPDeviceID
            temp = queryObj["PNPDeviceID"] as string;
            if (!string.IsNullOrEmpty(temp))
            {
                _pnpDeviceId = temp;
            }

            // SerialNumber
            obj = queryObj["SerialNumber"];
            // The serial number is kept only when WMI returns it as UInt32, and is stored as a
            // decimal string. Any other type leaves it empty.
            if (obj != null && obj.GetType() == typeof(UInt32))
            {
                _serialNumber = obj.ToString();
            }

            // Get the Disk Extents information
            int hr = WindowsBridge.GetVolumeDiskExtents(_deviceId, out _extents);
            if (hr != 0 && Log.IsSeverityVerbose)
            {
                string addInformation = WindowsBridge.GetWin32CreateFileErrorMessage(_deviceId, hr);
                Log.Information(addInformation);
            }
        }

        /// <summary>
        /// Placeholder for a volume that could not be read. IsValid relies on its "Unknown" name to
        /// reject it.
        /// </summary>
        public Win32_Volume()
        {
            _name = "Unknown";
            _isBootVolume = false;
            _isSystemVolume = false;
            _deviceId = "Unknown";
            _driveLetter = "Unknown";
            _isPageFilePresent = false;
            _pnpDeviceId = "Unknown";
            _serialNumber = "Unknown";
            _extents = new List<DISK_EXTENT>();
        }
    }
}
