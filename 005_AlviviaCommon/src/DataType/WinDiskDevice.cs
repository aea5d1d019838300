/*
 * Plain settable record for one disk device: ids, index, interface type, PnP id, SCSI
 * bus/port/target/LUN address, serial number and size in a ulong.
 */
namespace Alvivia.Common.DataType
{
	public class WinDiskDevice
	{
		public const string NIMBLE_DISK_PREFIX = "DISK&VEN_ALVIVIA&PROD_SERVER";

		public string DeviceId
		{
			get;
			set;
		}

		public uint Index
		{
			get;
			set;
		}

		public string InterfaceType
		{
			get;
			set;
		}

		public string PNPDeviceID
		{
			get;
			set;
		}

		public uint SCSIBus
		{
			get;
			set;
		}

		public ushort SCSILogicalUnit
		{
			get;
			set;
		}

		public ushort SCSIPort
		{
			get;
			set;
		}

		public ushort SCSITargetId
		{
			get;
			set;
		}

		public string SerialNumber
		{
			get;
			set;
		}

		public ulong Size
		{
			get;
			set;
		}
	}
}
