/*
 * Lists the product's SCSI disks through WMI and, as a MarshalByRefObject, can be used across
 * application-domain boundaries. Create builds it through Enterprise Library policy injection.
 */
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;
using Alvivia.Common.Logging;
using System;
using System.Collections.Generic;
using System.Management;
using System.ServiceProcess;


namespace Alvivia.Common.iSCSI
{
	public class DiskDeviceAdmin : MarshalByRefObject
	{
		public DiskDeviceAdmin()
		{
		}

		public static DiskDeviceAdmin Create()
		{
            return PolicyInjection.Create<DiskDeviceAdmin>(new object[0]);
		}

		/// <summary>
		/// Reruns the query on every read. Unlike GetDiskDevices, it also requires a SCSI interface
		/// type and keeps duplicates.
		/// </summary>
		public List<DiskDevice> DiskDevices
		{
			get
			{
				List<DiskDevice> diskDevices = new List<DiskDevice>();
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_DiskDrive"))
				{
					foreach (ManagementObject managementObject in searcher.Get())
					{
						string str = (string)managementObject["InterfaceType"];
						string item = (string)managementObject["PNPDeviceID"];
						if (string.Compare(str, "SCSI", true) != 0 || item == null || !item.Contains("\\DISK&VEN_ALVIVIA&PROD_SERVER"))
						{
							continue;
						}
						DiskDevice diskDevice = new DiskDevice(managementObject, true);
						diskDevices.Add(diskDevice);
					}
					if (Log.IsSeverityVerbose)
					{
						foreach (DiskDevice diskDevice1 in diskDevices)
						{
							diskDevice1.LogDetails();
						}
					}
				}
				return diskDevices;
			}
		}
	}
}
