/*
 * Maps 32-bit status codes from I/O and machine-check events to their symbolic names, and falls
 * back to a hex string for codes it does not know. A single static table holds the codes and
 * names. It is built once when the class is first used and is only read after that. `find` is the
 * only entry point. On each call it turns the table into a lookup, tries to take the one name for
 * the code, and formats the code as hex when no name comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// Static holder with no instance state, so `find` can be called from anywhere without setup.
    /// </summary>
    internal static class NTIOErrorStatusClass
    {
        /// <summary>
        /// Keys are the raw 32-bit codes and values are their symbolic names; the entries are not
        /// in numeric order, which does not matter for a keyed table. The collection initializer
        /// calls Add for each pair, so a repeated key would throw while the class is being
        /// initialised and make every later use of the class fail.
        /// </summary>
        private static Dictionary<uint, string> NTSTATUSToDefineDictionary = new Dictionary<uint, string>()
        {
            {0xC0040002, "IO_ERR_INSUFFICIENT_RESOURCES"},
            {0xC0040004, "IO_ERR_DRIVER_ERROR"},
            {0xC0040006, "IO_ERR_SEEK_ERROR"},
            {0xC0040007, "IO_ERR_BAD_BLOCK"},
            {0xC0040009, "IO_ERR_TIMEOUT"},
            {0xC004000B, "IO_ERR_CONTROLLER_ERROR"},
            {0xC004000F, "IO_ERR_NOT_READY"},
            {0xC0040010, "IO_ERR_INVALID_REQUEST"},
            {0xC0040013, "IO_ERR_RESET"},
            {0xC0040019, "IO_ERR_BAD_FIRMWARE"},
            {0x8004001a, "IO_WRN_BAD_FIRMWARE"},
            {0x80040020, "IO_WRITE_CACHE_ENABLED"},
            {0x80040021, "IO_RECOVERED_VIA_ECC"},
            {0x80040022, "IO_WRITE_CACHE_DISABLED"},
            {0x80040033, "IO_WARNING_PAGING_FAILURE"},
            {0x80040034, "IO_WRN_FAILURE_PREDICTED"},
            {0x80040038, "IO_WARNING_ALLOCATION_FAILED"},
            {0x8004003a, "IO_WARNING_DUPLICATE_SIGNATURE"},
            {0x8004003b, "IO_WARNING_DUPLICATE_PATH"},
            {0x80040084, "IO_WARNING_WRITE_FUA_PROBLEM"},
            {0x8004008e, "IO_WARNING_VOLUME_LOST_DISK_EXTENT"},
            {0x8004008f, "IO_WARNING_DEVICE_HAS_INTERNAL_DUMP"},
            {0x80040090, "IO_WARNING_SOFT_THRESHOLD_REACHED"},
            {0x80040091, "IO_WARNING_SOFT_THRESHOLD_REACHED_EX"},
            { 0x80040092, "IO_WARNING_SOFT_THRESHOLD_REACHED_EX_LUN_LUN"},
            { 0x80040093, "IO_WARNING_SOFT_THRESHOLD_REACHED_EX_LUN_POOL"},
            { 0x80040094, "IO_WARNING_SOFT_THRESHOLD_REACHED_EX_POOL_LUN"},
            { 0x80040095, "IO_WARNING_SOFT_THRESHOLD_REACHED_EX_POOL_POOL"},
            {0xC0040096, "IO_ERROR_DISK_RESOURCES_EXHAUSTED"},
            {0x80040097, "IO_WARNING_DISK_CAPACITY_CHANGED"},
            {0x80040098, "IO_WARNING_DISK_PROVISIONING_TYPE_CHANGED"},
            {0x80040099, "IO_WARNING_IO_OPERATION_RETRIED"},
            {0xC004009A, "IO_ERROR_IO_HARDWARE_ERROR"},
            {0x8004009b, "IO_WARNING_COMPLETION_TIME"},
            {0x8004009d, "IO_WARNING_DISK_SURPRISE_REMOVED"},
            {0x00040001, "IO_ERR_RETRY_SUCCEEDED"},
            {0xC0040003, "IO_ERR_CONFIGURATION_ERROR"},
            {0xC0040005, "IO_ERR_PARITY"},
            {0xC0040008, "IO_ERR_OVERRUN_ERROR"},
            {0xC004000A, "IO_ERR_SEQUENCE"},
            {0xC004000C, "IO_ERR_INTERNAL_ERROR"},
            {0xC004000D, "IO_ERR_INCORRECT_IRQL"},
            {0xC004000E, "IO_ERR_INVALID_IOBASE"},
            {0xC0040011, "IO_ERR_VERSION"},
            {0xC0040012, "IO_ERR_LAYERED_FAILURE"},
            {0xC0040014, "IO_ERR_PROTOCOL"},
            {0xC0040015, "IO_ERR_MEMORY_CONFLICT_DETECTED"},
            {0xC0040016, "IO_ERR_PORT_CONFLICT_DETECTED"},
            {0xC0040017, "IO_ERR_DMA_CONFLICT_DETECTED"},
            {0xC0040018, "IO_ERR_IRQ_CONFLICT_DETECTED"},
            {0xC004001B, "IO_ERR_DMA_RESOURCE_CONFLICT"},
            {0xC004001C, "IO_ERR_INTERRUPT_RESOURCE_CONFLICT"},
            {0xC004001D, "IO_ERR_MEMORY_RESOURCE_CONFLICT"},
            {0xC004001E, "IO_ERR_PORT_RESOURCE_CONFLICT"},
            {0xC004001F, "IO_BAD_BLOCK_WITH_NAME"},
            {0x40040024,"IO_FILE_QUOTA_THRESHOLD"},
            {0x40040025, "IO_FILE_QUOTA_LIMIT"},
            {0x40040026, "IO_FILE_QUOTA_STARTED"},
            {0x40040027, "IO_FILE_QUOTA_SUCCEEDED"},
            {0x80040028, "IO_FILE_QUOTA_FAILED"},
            {0xC0040029, "IO_FILE_SYSTEM_CORRUPT"},
            {0xC004002A, "IO_FILE_QUOTA_CORRUPT"},
            {0xC004002B, "IO_SYSTEM_SLEEP_FAILED"},
            {0xC004002C, "IO_DUMP_POINTER_FAILURE"},
            {0xC004002D, "IO_DUMP_DRIVER_LOAD_FAILURE"},
            {0xC004002E, "IO_DUMP_INITIALIZATION_FAILURE"},
            {0xC004002F, "IO_DUMP_DUMPFILE_CONFLICT"},
            {0xC0040030, "IO_DUMP_DIRECT_CONFIG_FAILED"},
            {0xC0040031, "IO_DUMP_PAGE_CONFIG_FAILED"},
            {0x80040032, "IO_LOST_DELAYED_WRITE"},
            {0x80040035, "IO_WARNING_INTERRUPT_STILL_PENDING"},
            {0x80040036, "IO_DRIVER_CANCEL_TIMEOUT"},
            {0xC0040037, "IO_FILE_SYSTEM_CORRUPT_WITH_NAME"},
            {0x80040039, "IO_WARNING_LOG_FLUSH_FAILED"},
            {0x8005003c, "MCA_WARNING_CACHE"},
            {0xC005003D, "MCA_ERROR_CACHE"},
            {0x8005003e, "MCA_WARNING_TLB"},
            {0xC005003F, "MCA_ERROR_TLB"},
            {0x80050040, "MCA_WARNING_CPU_BUS"},
            {0xC0050041, "MCA_ERROR_CPU_BUS"},
            {0x80050042, "MCA_WARNING_REGISTER_FILE"},
            {0xC0050043, "MCA_ERROR_REGISTER_FILE"},
            {0x80050044, "MCA_WARNING_MAS"},
            {0xC0050045, "MCA_ERROR_MAS"},
            {0x80050046, "MCA_WARNING_MEM_UNKNOWN"},
            {0xC0050047, "MCA_ERROR_MEM_UNKNOWN"},
            {0x80050048, "MCA_WARNING_MEM_1_2"},
            {0xC0050049, "MCA_ERROR_MEM_1_2"},
            {0x8005004a, "MCA_WARNING_MEM_1_2_5"},
            {0xC005004B, "MCA_ERROR_MEM_1_2_5"},
            {0x8005004c, "MCA_WARNING_MEM_1_2_5_4"},
            {0xC005004D, "MCA_ERROR_MEM_1_2_5_4"},
            {0x8005004e, "MCA_WARNING_SYSTEM_EVENT"},
            {0xC005004F, "MCA_ERROR_SYSTEM_EVENT"},
            {0x80050050, "MCA_WARNING_PCI_BUS_PARITY"},
            {0xC0050051, "MCA_ERROR_PCI_BUS_PARITY"},
            {0x80050052, "MCA_WARNING_PCI_BUS_PARITY_NO_INFO"},
            {0xC0050053, "MCA_ERROR_PCI_BUS_PARITY_NO_INFO"},
            {0x80050054, "MCA_WARNING_PCI_BUS_SERR"},
            {0xC0050055, "MCA_ERROR_PCI_BUS_SERR"},
            {0x80050056, "MCA_WARNING_PCI_BUS_SERR_NO_INFO"},
            {0xC0050057, "MCA_ERROR_PCI_BUS_SERR_NO_INFO"},
            {0x80050058, "MCA_WARNING_PCI_BUS_MASTER_ABORT"},
            {0xC0050059, "MCA_ERROR_PCI_BUS_MASTER_ABORT"},
            {0x8005005a, "MCA_WARNING_PCI_BUS_MASTER_ABORT_NO_INFO"},
            {0xC005005B, "MCA_ERROR_PCI_BUS_MASTER_ABORT_NO_INFO"},
            {0x8005005c, "MCA_WARNING_PCI_BUS_TIMEOUT"},
            {0xC005005D, "MCA_ERROR_PCI_BUS_TIMEOUT"},
            {0x8005005e, "MCA_WARNING_PCI_BUS_TIMEOUT_NO_INFO"},
            {0xC005005F, "MCA_ERROR_PCI_BUS_TIMEOUT_NO_INFO"},
            {0x80050060, "MCA_WARNING_PCI_BUS_UNKNOWN"},
            {0xC0050061, "MCA_ERROR_PCI_BUS_UNKNOWN"},
            {0x80050062, "MCA_WARNING_PCI_DEVICE"},
            {0xC0050063, "MCA_ERROR_PCI_DEVICE"},
            {0x80050064, "MCA_WARNING_SMBIOS"},
            {0xC0050065, "MCA_ERROR_SMBIOS"},
            {0x80050066, "MCA_WARNING_PLATFORM_SPECIFIC"},
            {0xC0050067, "MCA_ERROR_PLATFORM_SPECIFIC"},
            {0x80050068, "MCA_WARNING_UNKNOWN"},
            {0xC0050069, "MCA_ERROR_UNKNOWN"},
            {0x8005006a, "MCA_WARNING_UNKNOWN_NO_CPU"},
            {0xC005006B, "MCA_ERROR_UNKNOWN_NO_CPU"},
            {0xC004006C, "IO_ERR_THREAD_STUCK_IN_DEVICE_DRIVER"},
            {0x8005006d, "MCA_WARNING_CMC_THRESHOLD_EXCEEDED"},
            {0x8005006e, "MCA_WARNING_CPE_THRESHOLD_EXCEEDED"},
            {0x8005006f, "MCA_WARNING_CPU_THERMAL_THROTTLED"},
            {0x40050070, "MCA_INFO_CPU_THERMAL_THROTTLING_REMOVED"},
            {0x80050071, "MCA_WARNING_CPU"},
            {0xC0050072, "MCA_ERROR_CPU"},
            {0x40050073, "MCA_INFO_NO_MORE_CORRECTED_ERROR_LOGS"},
            {0x40050074, "MCA_INFO_MEMORY_PAGE_MARKED_BAD"},
            {0xC0040075, "IO_ERR_PORT_TIMEOUT"},
            {0x80040076, "IO_WARNING_BUS_RESET"},
            {0x40040077, "IO_INFO_THROTTLE_COMPLETE"},
            {0xC0050078, "MCA_MEMORYHIERARCHY_ERROR"},
            {0xC0050079, "MCA_TLB_ERROR"},
            {0xC005007A, "MCA_BUS_ERROR"},
            {0xC005007B, "MCA_BUS_TIMEOUT_ERROR"},
            {0xC005007C, "MCA_INTERNALTIMER_ERROR"},
            {0xC005007E, "MCA_MICROCODE_ROM_PARITY_ERROR"},
            {0xC005007F, "MCA_EXTERNAL_ERROR"},
            {0xC0050080, "MCA_FRC_ERROR"},
            {0x80040081, "IO_WARNING_RESET"},
            {0x40040085, "IO_CDROM_EXCLUSIVE_LOCK"},
            {0x8004008b, "IO_LOST_DELAYED_WRITE_NETWORK_DISCONNECTED"},
            {0x8004008c, "IO_LOST_DELAYED_WRITE_NETWORK_SERVER_ERROR"},
            {0x8004008d, "IO_LOST_DELAYED_WRITE_NETWORK_LOCAL_DISK_ERROR"},
            {0x8004009c, "IO_WARNING_DUMP_DISABLED_DEVICE_GONE"},
        };
        /// <summary>
        /// Returns the table's name for `ntstatus`, or "0x" followed by the code in uppercase hex
        /// when the code is not in the table; either way the result is never empty.
        /// </summary>
        public static string find(uint ntstatus, bool returnHexIfNotFound)
        {
            // Starting from an empty string lets the check after the try block detect a failed
            // lookup without a separate flag.
            String nameFound = String.Empty;
            try
            {
                // The lookup is rebuilt from the whole table on every call. Indexing an ILookup
                // with a missing key yields an empty sequence rather than throwing, so a miss
                // shows up only at the next step.
                ILookup<uint, string> lookup = NTSTATUSToDefineDictionary.ToLookup(x => x.Key, x => x.Value);
                // Dictionary keys are unique, so each key has at most one value. Single returns
                // that value, or throws InvalidOperationException when the sequence is empty,
                // which is how an unknown code is signalled here.
                nameFound = lookup[ntstatus].Single();
            }
            catch (Exception) { }
            // Reached with an empty name only when the lookup above threw, since every name stored
            // in the table is non-empty.
            if (String.IsNullOrEmpty(nameFound))
            {
                // "X" gives uppercase hex without leading zeros. For example, 0xC0040002 is found
                // and returns "IO_ERR_INSUFFICIENT_RESOURCES", while an unlisted 0x0000ABCD
                // returns "0xABCD".
                nameFound = "0x" + ntstatus.ToString("X");
            }
            return nameFound;
        }
    }
}
