/*
 * Wraps one Win32_DiskDrive WMI row as a snapshot of a disk's identity, SCSI address and size,
 * plus a volume name that is fetched separately. The constructor copies each WMI property only
 * when it has the expected CLR type and otherwise keeps a sentinel, and it may replace the size
 * with the capacity reported by WindowsBridge. GetDiskDevices runs the WMI query, keeps only disks
 * whose PnP id carries the product marker, and indexes them by lowercased DeviceId. The volume
 * name stays unset until UpdateVolumeName is called, and VolumeName returns placeholder text until
 * then.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ServiceProcess;

using Alvivia.Common.Logging;

namespace Alvivia.Common.iSCSI
{
	public class DiskDevice
	{
		private int _arrayCount = 1;

		private string _volumeName;

		/// <summary>
		/// Holds the last status returned by GetLUAdminName. It starts at 4054, which is one of the
		/// suppressed codes, so before any query VolumeName shows the bare placeholder with no
		/// code.
		/// </summary>
		private int _volumeNameQueryResult = 4054;

		private string _deviceId = string.Empty;

		private uint _index;

		private string _interfaceType = string.Empty;

		private string _pnpDeviceId = string.Empty;

		private uint _scsiBus;

		private ushort _scsiLun;

		private ushort _scsiPort;

		private ushort _scsiTargetId;

		private string _serialNumber = string.Empty;

		private ulong _size;

		public int ArrayCount
		{
			get
			{
				return this._arrayCount;
			}
			set
			{
				this._arrayCount = value;
			}
		}

		public string VolumeName
		{
			get
			{
				string str = null;
				// The name counts as valid only when it is non-null and non-empty. Otherwise the
				// placeholder is returned, with the last query status appended unless it is 4054,
				// 1167 or 2; for example, status 5 gives "Volume name is currently not available
				// (5)".
				if (this.VolumeNameValid)
				{
					str = this._volumeName;
				}
				else
				{
					string str1 = "Volume name is currently not available";
					if (this._volumeNameQueryResult != 4054 && this._volumeNameQueryResult != 1167 && this._volumeNameQueryResult != 2)
					{
						object[] objArray = new object[] { this._volumeNameQueryResult };
						str1 = string.Concat(str1, string.Format(" ({0})", objArray));
					}
					str = str1;
				}
				return str;
			}
		}

		public bool VolumeNameValid
		{
			get
			{
				return !string.IsNullOrEmpty(this._volumeName);
			}
		}

		public DiskDevice(ManagementObject queryObj, bool autoCorrectSize = true)
		{
			this._deviceId = string.Empty;
			// Each property is copied only when it is present with exactly the expected boxed
			// type. Otherwise the field keeps a sentinel (uint.MaxValue or 65535 for numbers, 0
			// for size, empty for strings), so callers can tell the value is missing.
			object item = queryObj["DeviceId"];
			if (item != null && item.GetType() == typeof(string))
			{
				this._deviceId = (string)item;
			}
			this._index = uint.MaxValue;
			item = queryObj["Index"];
			if (item != null && item.GetType() == typeof(uint))
			{
				this._index = (uint)item;
			}
			this._interfaceType = string.Empty;
			item = queryObj["InterfaceType"];
			if (item != null && item.GetType() == typeof(string))
			{
				this._interfaceType = (string)item;
			}
			this._pnpDeviceId = string.Empty;
			item = queryObj["PNPDeviceID"];
			if (item != null && item.GetType() == typeof(string))
			{
				this._pnpDeviceId = (string)item;
			}
			this._scsiBus = uint.MaxValue;
			item = queryObj["SCSIBus"];
			if (item != null && item.GetType() == typeof(uint))
			{
				this._scsiBus = (uint)item;
			}
			this._scsiLun = 65535;
			item = queryObj["SCSILogicalUnit"];
			if (item != null && item.GetType() == typeof(ushort))
			{
				this._scsiLun = (ushort)item;
			}
			this._scsiPort = 65535;
			item = queryObj["SCSIPort"];
			if (item != null && item.GetType() == typeof(ushort))
			{
				this._scsiPort = (ushort)item;
			}
			this._scsiTargetId = 65535;
			item = queryObj["SCSITargetId"];
			if (item != null && item.GetType() == typeof(ushort))
			{
				this._scsiTargetId = (ushort)item;
			}
			this._size = 0;
			item = queryObj["Size"];
			if (item != null && item.GetType() == typeof(ulong))
			{
				this._size = (ulong)item;
			}
			this._serialNumber = string.Empty;
			item = queryObj["SerialNumber"];
			if (item != null && item.GetType() == typeof(string))
			{
				this._serialNumber = (string)item;
			}
			// With autoCorrectSize, the WMI Size is overwritten by WindowsBridge.GetDiskCapacity,
			// but only when the disk index is known and that call returns 0; otherwise the WMI
			// value stays.
			if (autoCorrectSize && this._index != uint.MaxValue)
			{
				ulong capacity;
				if (WindowsBridge.GetDiskCapacity(this._index, out capacity) == 0)
				{
					this._size = capacity;
				}
			}
		}

		/// <summary>
		/// Leaves every field at its initializer, so the index and SCSI fields are 0 here rather
		/// than the sentinels the WMI constructor uses.
		/// </summary>
		public DiskDevice()
		{
		}

		/// <summary>
		/// Picks the largest binary unit in which the value is at least 1 and rounds to a whole
		/// number. For example, 536870912 bytes is 0.5 GB, so it becomes "512 MB", and 1.6 GB
		/// prints as "2 GB". A size of zero returns an empty string.
		/// </summary>
		public static string CapacityToText(ulong _size)
		{
			string str = string.Empty;
			string str1 = "GB";
			float single = (float)_size;
			single = single / 1.0737418E+09f;
			if (_size > 0)
			{
				if (single < 1)
				{
					str1 = "MB";
					single = (float)_size / 1.048576E+06f;
					if (single < 1)
					{
						str1 = "KB";
						single = (float)_size / 1024;
					}
					if (single < 1f)
					{
						str1 = "bytes";
						single = (float)_size;
					}
				}
				object[] strArrays = new object[] { single.ToString("0"), str1 };
				str = string.Format("{0} {1}", strArrays);
			}
			return str;
		}

		public static WindowsBridge.IscsiError GetDiskDevices(out Dictionary<string, DiskDevice> diskDevices)
		{
			DateTime now = DateTime.Now;
			WindowsBridge.IscsiError error = WindowsBridge.IscsiError.ERROR_SUCCESS;
			// The out dictionary is created before the query, so callers always get a non-null
			// map. If the query throws, ERROR_FAIL is returned and the map may hold only part of
			// the disks.
			diskDevices = new Dictionary<string, DiskDevice>();
			try
			{
				using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_DiskDrive"))
				{
					foreach (ManagementObject managementObject in managementObjectSearcher.Get())
					{
						string item = managementObject["PNPDeviceID"] as string;
						// Rows with no PnP id are logged and skipped, and rows whose PnP id lacks
						// the product marker are skipped silently.
						if (item == null)
						{
							Log.Information("pnpDeviceId null in GetDiskDevices.");
						}
						else
						{
							if (!item.Contains("\\DISK&VEN_ALVIVIA&PROD_SERVER"))
							{
								continue;
							}
							DiskDevice diskDevice = new DiskDevice(managementObject, true);
							DiskDevice diskDevice1 = null;
							// Keys are lowercased DeviceIds, so ids that differ only in case
							// collide. On a collision the first device is kept and the second is
							// only logged.
							if (diskDevices.TryGetValue(diskDevice.DeviceId.ToLower(), out diskDevice1))
							{
								Log.Error("Duplicate DiskDrive Detected! New DeviceId={0}, S/N={1}, Old DeviceId={2}, S/N={3}", new object[] { diskDevice.DeviceId, diskDevice.SerialNumber, diskDevice1.DeviceId, diskDevice1.SerialNumber });
							}
							else
							{
								diskDevices.Add(diskDevice.DeviceId.ToLower(), diskDevice);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				Log.Error(exception);
				error = WindowsBridge.IscsiError.ERROR_FAIL;
			}
			// The elapsed time covers the whole query, including the capacity lookup that each
			// DiskDevice constructor makes.
			object[] totalMilliseconds = new object[] { (DateTime.Now - now).TotalMilliseconds };
			Log.Information("Exiting GetDiskDevices(), ElapsedTime={0} ms", totalMilliseconds);
			return error;
		}

		public void GetDetails()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendLine();
			object[] objArray = new object[] { this._deviceId, this._serialNumber };
			stringBuilder.AppendFormat("  DeviceId = {0}, SerialNumber = {1}", objArray);
			stringBuilder.AppendLine();
			object[] objArray1 = new object[] { this._index, this._interfaceType, this._scsiBus, this._scsiLun, this._scsiPort, this._scsiTargetId, this._size };
			stringBuilder.AppendFormat("  Index = {0}, InterfaceType = {1}, Bus = {2}, Lun = {3}, Port = {4}, TargetId = {5}, Size = {6}", objArray1);
		}

		public string InterfaceType
		{
			get
			{
				return this._interfaceType;
			}
		}

		public void LogDetails()
		{
			object[] objArray = new object[] { this._deviceId, this._serialNumber };
			Log.Information("  DeviceId = {0}, SerialNumber = {1}", objArray);
			object[] objArray1 = new object[] { this._index, this._interfaceType, this._scsiBus, this._scsiLun, this._scsiPort, this._scsiTargetId, this._size };
			Log.Information("  Index = {0}, InterfaceType = {1}, Bus = {2}, Lun = {3}, Port = {4}, TargetId = {5}, Size = {6}", objArray1);
		}

		public string DeviceId
		{
			get
			{
				return this._deviceId;
			}
		}

		/// <summary>
		/// Removes the "\\.\physicaldrive" text case-insensitively and parses what remains, so
		/// "\\.\PHYSICALDRIVE3" yields 3. A null path or any non-numeric remainder yields -1.
		/// </summary>
		public static int DeviceNumberFromPhysicalPath(string PhysicalDrivePath)
		{
			int num = -1;
			if (PhysicalDrivePath != null)
			{
				string str = PhysicalDrivePath.ToLower();
				str = str.Replace("\\\\.\\physicaldrive", "");
				int num1 = 0;
				if (int.TryParse(str, out num1))
				{
					num = num1;
				}
			}
			return num;
		}

		/// <summary>
		/// Applies the same parse to this disk's DeviceId, giving -1 when the id is empty or not a
		/// physical drive path.
		/// </summary>
		public int DeviceNumberFromPhysicalPath()
		{
			return DiskDevice.DeviceNumberFromPhysicalPath(this.DeviceId);
		}

		public uint Index
		{
			get
			{
				return this._index;
			}
		}

		public string PnPDeviceId
		{
			get
			{
				return this._pnpDeviceId;
			}
		}

		public uint ScsiBus
		{
			get
			{
				return this._scsiBus;
			}
		}

		public ushort ScsiLun
		{
			get
			{
				return this._scsiLun;
			}
		}

		public ushort ScsiPort
		{
			get
			{
				return this._scsiPort;
			}
		}

		public ushort ScsiTargetId
		{
			get
			{
				return this._scsiTargetId;
			}
		}

		public string SerialNumber
		{
			get
			{
				return this._serialNumber;
			}
		}

		public ulong Size
		{
			get
			{
				return this._size;
			}
		}

		/// <summary>
		/// Clears the name first so that a failed query never leaves an old name behind. A nonzero
		/// status or an empty name both leave it null, and the status is kept for the VolumeName
		/// text.
		/// </summary>
		public bool UpdateVolumeName()
		{
			this._volumeName = null;
			this._volumeNameQueryResult = WindowsBridge.GetLUAdminName(this.DeviceId, out this._volumeName);
			if (this._volumeNameQueryResult != 0 || string.IsNullOrEmpty(this._volumeName))
			{
				this._volumeName = null;
			}
			return this.VolumeNameValid;
		}

		/// <summary>
		/// Sets the name without touching the stored query status; passing null or empty makes
		/// VolumeNameValid false again.
		/// </summary>
		public void UpdateVolumeName(string VolumeName)
		{
			this._volumeName = VolumeName;
		}
	}
}
