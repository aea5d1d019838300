/*
 * Declares P/Invoke entry points into hbaapi.dll, the numeric status codes those entry points
 * return, and managed layouts for the structs they fill through raw pointers. A caller builds a
 * struct with getInstance, copies it to unmanaged memory, passes the IntPtr, then marshals the
 * result back. getInstance sizes every fixed array to its SizeConst, so the managed and native
 * layouts line up. HBA_LoadLibrary starts the library and HBA_FreeLibrary ends it. The handle from
 * HBA_OpenAdapter feeds the attribute, mapping, refresh and inquiry calls until HBA_CloseAdapter
 * releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace Alvivia.Common.FCHBA
{
	public class HBAApi
	{
		public static class NativeMethods
		{
			/// <summary>
			/// Every import uses Cdecl and SetLastError. CharSet.Unicode barely matters here,
			/// because names and buffers travel as IntPtr or byte arrays, not as strings.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetVersion();

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_LoadLibrary();

			/// <summary>
			/// Returns a count, not a status. Valid index values for HBA_GetAdapterName run from 0
			/// to this count minus one.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetNumberOfAdapters();

			/// <summary>
			/// adapterName must point to unmanaged memory owned by the caller, which the library
			/// fills with the name. The same pointer is what HBA_OpenAdapter takes.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetAdapterName(uint index, IntPtr adapterName);

			/// <summary>
			/// The returned uint is the adapter handle passed to the later calls, not one of the
			/// status codes below.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_OpenAdapter(IntPtr adapterNamePtr);

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetAdapterAttributes(uint adapterHandle, IntPtr adapterAttrPtr);

			/// <summary>
			/// index picks a port, from 0 up to HBA_ADAPTERATTRIBUTES.NumberOfPorts minus one.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetAdapterPortAttributes(uint adapterHandle, uint index, IntPtr portAttrPtr);

			/// <summary>
			/// HBA_WWN is passed by value, so its 8 bytes go inline in the call. The mapping buffer
			/// must start with NumberOfEntries set to the capacity the caller allocated.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetFcpTargetMappingV2(uint adapterHandle, HBAApi.HBA_WWN portWWN, IntPtr fcpTargetMappingPtr);

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_GetFcpTargetMapping(uint adapterHandle, IntPtr fcpTargetMappingPtr);

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern void HBA_RefreshInformation(uint adapterHandle);

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern void HBA_CloseAdapter(uint adapterHandle);

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_FreeLibrary();

			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern void HBA_RefreshAdapterConfiguration();

			/// <summary>
			/// The two CDB bytes form the inquiry's EVPD flag and page code. Both buffer sizes go
			/// in as capacities and come back as the byte counts written, and pScsiStatus receives
			/// the SCSI status byte.
			/// </summary>
			[DllImport("hbaapi.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode, SetLastError = true)]
			public static extern uint HBA_ScsiInquiryV2(uint adapterHandle, HBAApi.HBA_WWN portWWN, HBAApi.HBA_WWN DiscoveredPortWWN, ulong FcLUN, byte CDB_Byte1, byte CDB_Byte2, IntPtr pRespBuffer, ref uint pRespBufferSize, ref byte pScsiStatus, IntPtr pSenseBuffer, ref uint pSenseBufferSize);
		}

		public const uint HBA_STATUS_OK = 0u;

		public const uint HBA_STATUS_ERROR = 1u;

		public const uint HBA_STATUS_ERROR_NOT_SUPPORTED = 2u;

		public const uint HBA_STATUS_ERROR_INVALID_HANDLE = 3u;

		public const uint HBA_STATUS_ERROR_ARG = 4u;

		public const uint HBA_STATUS_ERROR_ILLEGAL_WWN = 5u;

		public const uint HBA_STATUS_ERROR_ILLEGAL_INDEX = 6u;

		/// <summary>
		/// Returned when a caller's buffer is too small, for example a target mapping whose
		/// NumberOfEntries is below the real entry count.
		/// </summary>
		public const uint HBA_STATUS_ERROR_MORE_DATA = 7u;

		public const uint HBA_STATUS_ERROR_STALE_DATA = 8u;

		public const uint HBA_STATUS_SCSI_CHECK_CONDITION = 9u;

		public const uint HBA_STATUS_ERROR_BUSY = 10u;

		public const uint HBA_STATUS_ERROR_TRY_AGAIN = 11u;

		public const uint HBA_STATUS_ERROR_UNAVAILABLE = 12u;

		public const uint HBA_STATUS_ERROR_ELS_REJECT = 13u;

		/// <summary>
		/// The numbering skips 14 and 16 through 30, and only the listed values are defined.
		/// </summary>
		public const uint HBA_STATUS_ERROR_INCOMPATIBLE = 15u;

		public const uint HBA_STATUS_ERROR_NOT_LOADED = 31u;

		public const uint HBA_STATUS_ERROR_ALREADY_LOADED = 32u;

		/// <summary>
		/// Eight raw WWN bytes. Build it with getInstance so the array exists with exactly
		/// SizeConst elements before marshalling.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct HBA_WWN
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] wwn;

			public static HBAApi.HBA_WWN getInstance()
			{
				return new HBAApi.HBA_WWN
				{
					wwn = new byte[8]
				};
			}
		}

		/// <summary>
		/// Field order and sizes must match the native struct byte for byte. Text fields stay as
		/// raw byte arrays, so callers decode them. NumberOfPorts bounds the port index given to
		/// HBA_GetAdapterPortAttributes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct HBA_ADAPTERATTRIBUTES
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public byte[] Manufacturer;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public byte[] SerialNumber;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] Model;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] ModelDescription;

			public HBAApi.HBA_WWN NodeWWN;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] NodeSymbolicName;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] HardwareVersion;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] DriverVersion;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] OptionROMVersion;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] FirmwareVersion;

			public uint VendorSpecificID;

			public uint NumberOfPorts;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] DriverName;

			/// <summary>
			/// Each array is allocated at its SizeConst length, including the nested NodeWWN, so a
			/// marshalled copy has the native size.
			/// </summary>
			public static HBAApi.HBA_ADAPTERATTRIBUTES getInstance()
			{
				return new HBAApi.HBA_ADAPTERATTRIBUTES
				{
					Manufacturer = new byte[64],
					SerialNumber = new byte[64],
					Model = new byte[256],
					ModelDescription = new byte[256],
					NodeWWN = HBAApi.HBA_WWN.getInstance(),
					NodeSymbolicName = new byte[256],
					HardwareVersion = new byte[256],
					DriverVersion = new byte[256],
					OptionROMVersion = new byte[256],
					FirmwareVersion = new byte[256],
					DriverName = new byte[256]
				};
			}
		}

		/// <summary>
		/// Attributes of one port. NodeWWN and PortWWN come first as inline 8-byte arrays, followed
		/// by the fixed uint and byte-array fields in native order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct HBA_PORTATTRIBUTES
		{
			public HBAApi.HBA_WWN NodeWWN;

			public HBAApi.HBA_WWN PortWWN;

			public uint PortFcId;

			public uint PortType;

			public uint PortState;

			public uint PortSupportedClassofService;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] PortSupportedFc4Types;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] PortActiveFc4Types;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] PortSymbolicName;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] OSDeviceName;

			public uint PortSupportedSpeed;

			public uint PortSpeed;

			public uint PortMaxFrameSize;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] FabricName;

			public uint NumberofDiscoveredPorts;

			/// <summary>
			/// FabricName is a plain 8-byte array here rather than an HBA_WWN, but it takes the
			/// same space.
			/// </summary>
			public static HBAApi.HBA_PORTATTRIBUTES getInstance()
			{
				return new HBAApi.HBA_PORTATTRIBUTES
				{
					NodeWWN = HBAApi.HBA_WWN.getInstance(),
					PortWWN = HBAApi.HBA_WWN.getInstance(),
					PortSupportedFc4Types = new byte[32],
					PortActiveFc4Types = new byte[32],
					PortSymbolicName = new byte[256],
					OSDeviceName = new byte[256],
					FabricName = new byte[8]
				};
			}
		}

		/// <summary>
		/// Pairs the OS-side SCSI address with the fabric-side FCP address of one mapped LUN.
		/// Without an attribute the struct is still laid out sequentially.
		/// </summary>
		public struct HBA_FcpScsiEntry
		{
			public HBAApi.HBA_SCSIID ScsiId;

			public HBAApi.HBA_FCPID FcpId;

			public static HBAApi.HBA_FcpScsiEntry getInstance()
			{
				return new HBAApi.HBA_FcpScsiEntry
				{
					ScsiId = HBAApi.HBA_SCSIID.getInstance(),
					FcpId = HBAApi.HBA_FCPID.getInstance()
				};
			}
		}

		public struct HBA_FCPTargetMapping
		{
			public uint NumberOfEntries;

			public HBAApi.HBA_FcpScsiEntry[] entry;

			/// <summary>
			/// NumberOfEntries is set to 256 to match the 256-slot entry array. That gives the
			/// capacity a mapping call reads before filling entries.
			/// </summary>
			public static HBAApi.HBA_FCPTargetMapping getInstance()
			{
				return new HBAApi.HBA_FCPTargetMapping
				{
					NumberOfEntries = 256u,
					entry = new HBAApi.HBA_FcpScsiEntry[256]
				};
			}
		}

		/// <summary>
		/// Holds a logical unit's identifier as 256 raw bytes, the extra field that V2 mapping
		/// entries carry.
		/// </summary>
		public struct HBA_LUID
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public byte[] buffer;

			public static HBAApi.HBA_LUID getInstance()
			{
				return new HBAApi.HBA_LUID
				{
					buffer = new byte[256]
				};
			}
		}

		/// <summary>
		/// Same as HBA_FcpScsiEntry plus a Luid, and getInstance allocates all three parts.
		/// </summary>
		public struct HBA_FcpScsiEntryV2
		{
			public HBAApi.HBA_SCSIID ScsiId;

			public HBAApi.HBA_FCPID FcpId;

			public HBAApi.HBA_LUID Luid;

			public static HBAApi.HBA_FcpScsiEntryV2 getInstance()
			{
				return new HBAApi.HBA_FcpScsiEntryV2
				{
					ScsiId = HBAApi.HBA_SCSIID.getInstance(),
					FcpId = HBAApi.HBA_FCPID.getInstance(),
					Luid = HBAApi.HBA_LUID.getInstance()
				};
			}
		}

		public struct HBA_FCPTargetMappingV2
		{
			public uint NumberOfEntries;

			public HBAApi.HBA_FcpScsiEntryV2[] entry;

			public static HBAApi.HBA_FCPTargetMappingV2 getInstance()
			{
				return new HBAApi.HBA_FCPTargetMappingV2
				{
					NumberOfEntries = 256u,
					entry = new HBAApi.HBA_FcpScsiEntryV2[256]
				};
			}
		}

		/// <summary>
		/// Fabric address FcId, the target's node and port WWNs, and the 64-bit FCP LUN.
		/// getInstance leaves FcId and FcpLun at 0.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct HBA_FCPID
		{
			public uint FcId;

			public HBAApi.HBA_WWN NodeWWN;

			public HBAApi.HBA_WWN PortWWN;

			public ulong FcpLun;

			public static HBAApi.HBA_FCPID getInstance()
			{
				return new HBAApi.HBA_FCPID
				{
					NodeWWN = HBAApi.HBA_WWN.getInstance(),
					PortWWN = HBAApi.HBA_WWN.getInstance()
				};
			}
		}

		/// <summary>
		/// This struct has no StructLayout attribute, so the default Ansi charset applies.
		/// OSDeviceName therefore takes 256 one-byte characters inline, and the three uint numbers
		/// follow it.
		/// </summary>
		public struct HBA_SCSIID
		{
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
			public string OSDeviceName;

			public uint ScsiBusNumber;

			public uint ScsiTargetNumber;

			public uint ScsiOSLun;

			public static HBAApi.HBA_SCSIID getInstance()
			{
				// default leaves OSDeviceName null and every number at 0. A ByValTStr needs no
				// preallocated buffer, unlike the byte arrays in the other structs.
				return default(HBAApi.HBA_SCSIID);
			}
		}
	}
}
