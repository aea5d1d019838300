/*
 * Plain settable record for one volume or partition: its disk id and number, offset, size,
 * partition types, GUID, drive letter, access paths and state flags.
 */
namespace Alvivia.Common.DataType
{
	public class WindowsVolumeDevice
	{
		public string DiskId
		{
			get;
			set;
		}

		public ulong Offset
		{
			get;
			set;
		}

		public uint DiskNumber
		{
			get;
			set;
		}

		public string DriveLetter
		{
			get;
			set;
		}

		public string GptType
		{
			get;
			set;
		}

		public string MbrType
		{
			get;
			set;
		}

		public string Guid
		{
			get;
			set;
		}

		public uint PartitionNumber
		{
			get;
			set;
		}

		public ulong Size
		{
			get;
			set;
		}

		/// <summary>
		/// AccessPaths defaults to null rather than an empty array, so check it before enumerating.
		/// </summary>
		public string[] AccessPaths
		{
			get;
			set;
		}

		public bool IsHidden
		{
			get;
			set;
		}

		public bool IsShadowCopy
		{
			get;
			set;
		}

		public bool IsReadOnly
		{
			get;
			set;
		}

		public bool IsOffline
		{
			get;
			set;
		}

		public bool NoDefaultDriveLetter
		{
			get;
			set;
		}
	}
}
