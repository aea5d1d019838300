/*
 * Translates numeric SCSI and iSCSI codes into readable names: SCSI status bytes, iSCSI login
 * response codes and CDB operation codes. Each find method searches a static dictionary keyed by
 * the numeric value. When the key is absent, it returns the value as hex with a 0x prefix, so the
 * result is never an empty string. For opcodes that carry a service action, GetCdbServiceAction
 * pulls that action out of a raw CDB. The three-argument find then combines it with the opcode for
 * a more exact name, falling back to the opcode-only table. The tables are only read after static
 * initialization.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// Maps a SCSI status value to its SCSISTAT_ name. The table holds only even values, so odd
    /// inputs such as 1 or 3 always come back as hex.
    /// </summary>
    internal static class SCSIStatusClass
    {
        /// <summary>
        /// Keys are status values written in decimal: 8 is 0x08 and 40 is 0x28. Adding a key that
        /// is already present makes the collection initializer throw while the class is
        /// initialized, which would break every call into this class.
        /// </summary>
        static Dictionary<int, string> ScsiStatusToDefineDictionary = new Dictionary<int, string>()
        {
            { 0, "SCSISTAT_GOOD" },
            { 2, "SCSISTAT_CHECK_CONDITION" },
            { 4, "SCSISTAT_CONDITION_MET" },
            { 8, "SCSISTAT_BUSY" },
            { 16, "SCSISTAT_INTERMEDIATE" },
            { 20, "SCSISTAT_INTERMEDIATE_COND_MET" },
            { 24, "SCSISTAT_RESERVATION_CONFLICT" },
            { 34, "SCSISTAT_COMMAND_TERMINATED" },
            { 40, "SCSISTAT_QUEUE_FULL" },
            { 48, "SCSISTAT_ACA_ACTIVE" },
            { 64, "SCSISTAT_TASK_ABORTED" },
        };

        /// <summary>
        /// Returns the name for status. For example, 2 gives SCSISTAT_CHECK_CONDITION and 6 gives
        /// 0x6.
        /// </summary>
        public static string find(int status, bool returnHexIfNotFound)
        {
            string  s = string.Empty;
            try
            {
                // A lookup is rebuilt from the dictionary on each call. Asking it for a missing
                // key yields an empty sequence and Single then throws. The catch swallows that, so
                // s stays empty and the hex fallback below takes over.
                var lookup = ScsiStatusToDefineDictionary.ToLookup(x => x.Key, x => x.Value);
                s = lookup[status].Single();
            }
            catch (Exception)
            {

            }
            // Hex uses uppercase digits without padding, so 10 becomes 0xA. A negative status
            // prints as its full 32-bit two's complement, so -1 gives 0xFFFFFFFF.
            if (string.IsNullOrEmpty(s))
            {
                s = "0x" + status.ToString("X");
            }
            return s;
        }
    }

    /// <summary>
    /// Maps a two-byte iSCSI login response code to a string made of a short name, a slash, then a
    /// description.
    /// </summary>
    internal static class SCSILoginResponseCodes
    {
        /// <summary>
        /// Each key is two bytes written in decimal: 257 is 0x0101, 513 is 0x0201 and 770 is
        /// 0x0302. All entries from 512 to 523 therefore share high byte 0x02 and differ in the low
        /// byte.
        /// </summary>
        static Dictionary<int, string> thisDictionary = new Dictionary<int, string>()
        {
            { 0, "Success/Login is proceeding OK" },
            { 257, "Target moved temporarily/The requested iSCSI Target Name (ITN) has temporarily moved to the address provided." },
            { 258, "Target moved permanently/The requested ITN has permanently moved to the address provided." },
            { 512, "Initiator error/Miscellaneous iSCSI initiator errors." },
            { 513, "Authentication failure/The initiator could not be successfully authenticated or target authentication is not supported." },
            { 514, "Authorization failure/The initiator is not allowed access to the given target." },
            { 515, "Not found/The requested ITN does not exist at this address." },
            { 516, "Target removed/The requested ITN has been removed and no forwarding address is provided." },
            { 517, "Unsupported/The requested iSCSI version range is versionnot supported by the target." },
            { 518, "Too many/Too many connections on this SSID.connections." },
            { 519, "Missing/Missing parameters (e.g., iSCSI parameterInitiator and/or Target Name)." },
            { 520, "Can't include/Target does not support session in session spanning to this connection (address)." },
            { 521, "Session type not supported/Target does not support this type of of session or not from this Initiator." },
            { 522, "Session does not exist/Attempt to add a connection to a nonexistent session." },
            { 523, "Invalid login during/Invalid Request type during Login." },
            { 768, "Target error/Target hardware or software error." },
            { 769, "Service unavailable/The iSCSI service or target is not currently operational." },
            { 770, "Out of resources/The target has insufficient session,connection, or other resources." },
        };
        /// <summary>
        /// Same lookup and fallback as SCSIStatusClass.find. For example, 514 returns the
        /// authorization failure text, while 259, which has no entry, returns 0x103.
        /// </summary>
        public static string find(int code, bool returnHexIfNotFound)
        {
            string s = string.Empty;
            try
            {
                var lookup = thisDictionary.ToLookup(x => x.Key, x => x.Value);
                s = lookup[code].Single();
            }
            catch (Exception)
            {

            }
            if (string.IsNullOrEmpty(s))
            {
                s = "0x" + code.ToString("X");
            }
            return s;
        }
    }

    /// <summary>
    /// Names CDB operation codes. Where one opcode value carries several names, the entry keeps
    /// them all joined by slashes. The three-argument find narrows that down when a service action
    /// is known.
    /// </summary>
    internal static class SCSIOpCodes
    {

        /// <summary>
        /// Keys are single opcode bytes, 0 to 255, written in decimal. Their order does not matter
        /// for lookups, but each key may appear only once or static initialization throws.
        /// </summary>
        static Dictionary<int, string> thisDictionary = new Dictionary<int, string>()
  {
                { 0, "SCSIOP_TEST_UNIT_READY" },
                { 1, "SCSIOP_REZERO_UNIT/SCSIOP_REWIND" },
                { 2, "SCSIOP_REQUEST_BLOCK_ADDR" },
                { 3, "SCSIOP_REQUEST_SENSE" },
                { 4, "SCSIOP_FORMAT_UNIT" },
                { 5, "SCSIOP_READ_BLOCK_LIMITS" },
                { 7, "SCSIOP_INIT_ELEMENT_STATUS/SCSIOP_REASSIGN_BLOCKS" },
                { 8, "SCSIOP_RECEIVE/SCSIOP_READ6" },
                { 10, "SCSIOP_WRITE6/SCSIOP_PRINT/SCSIOP_SEND" },
                { 11, "SCSIOP_SEEK6/SCSIOP_TRACK_SELECT/SCSIOP_SLEW_PRINT/SCSIOP_SET_CAPACITY" },
                { 12, "SCSIOP_SEEK_BLOCK" },
                { 13, "SCSIOP_PARTITION" },
                { 15, "SCSIOP_READ_REVERSE" },
                { 16, "SCSIOP_WRITE_FILEMARKS/SCSIOP_FLUSH_BUFFER" },
                { 17, "SCSIOP_SPACE" },
                { 18, "SCSIOP_INQUIRY" },
                { 19, "SCSIOP_VERIFY6" },
                { 20, "SCSIOP_RECOVER_BUF_DATA" },
                { 21, "SCSIOP_MODE_SELECT" },
                { 22, "SCSIOP_RESERVE_UNIT" },
                { 23, "SCSIOP_RELEASE_UNIT" },
                { 24, "SCSIOP_COPY" },
                { 25, "SCSIOP_ERASE" },
                { 26, "SCSIOP_MODE_SENSE" },
                { 27, "SCSIOP_START_STOP_UNIT/SCSIOP_STOP_PRINT/SCSIOP_LOAD_UNLOAD" },
                { 28, "SCSIOP_RECEIVE_DIAGNOSTIC" },
                { 29, "SCSIOP_SEND_DIAGNOSTIC" },
                { 30, "SCSIOP_MEDIUM_REMOVAL" },
                { 35, "SCSIOP_READ_FORMATTED_CAPACITY" },
                { 37, "SCSIOP_READ_CAPACITY" },
                { 40, "SCSIOP_READ" },
                { 42, "SCSIOP_WRITE" },
                { 43, "SCSIOP_SEEK/SCSIOP_LOCATE/SCSIOP_POSITION_TO_ELEMENT" },
                { 46, "SCSIOP_WRITE_VERIFY" },
                { 47, "SCSIOP_VERIFY" },
                { 48, "SCSIOP_SEARCH_DATA_HIGH" },
                { 49, "SCSIOP_SEARCH_DATA_EQUAL" },
                { 50, "SCSIOP_SEARCH_DATA_LOW" },
                { 51, "SCSIOP_SET_LIMITS" },
                { 52, "SCSIOP_READ_POSITION" },
                { 53, "SCSIOP_SYNCHRONIZE_CACHE" },
                { 57, "SCSIOP_COMPARE" },
                { 58, "SCSIOP_COPY_COMPARE" },
                { 59, "SCSIOP_WRITE_DATA_BUFF" },
                { 60, "SCSIOP_READ_DATA_BUFF" },
                { 63, "SCSIOP_WRITE_LONG" },
                { 64, "SCSIOP_CHANGE_DEFINITION" },
                { 65, "SCSIOP_WRITE_SAME" },
                { 66, "SCSIOP_UNMAP" },
                { 67, "SCSIOP_READ_TOC" },
                { 68, "SCSIOP_READ_HEADER/SCSIOP_REPORT_DENSITY_SUPPORT" },
                { 69, "SCSIOP_PLAY_AUDIO" },
                { 70, "SCSIOP_GET_CONFIGURATION" },
                { 71, "SCSIOP_PLAY_AUDIO_MSF" },
                { 72, "SCSIOP_PLAY_TRACK_INDEX" },
                { 73, "SCSIOP_PLAY_TRACK_RELATIVE" },
                { 74, "SCSIOP_GET_EVENT_STATUS" },
                { 75, "SCSIOP_PAUSE_RESUME" },
                { 76, "SCSIOP_LOG_SELECT" },
                { 77, "SCSIOP_LOG_SENSE" },
                { 78, "SCSIOP_STOP_PLAY_SCAN" },
                { 80, "SCSIOP_XDWRITE" },
                { 81, "SCSIOP_XPWRITE/SCSIOP_READ_DISK_INFORMATION/SCSIOP_READ_DISC_INFORMATION" },
                { 82, "SCSIOP_READ_TRACK_INFORMATION" },
                { 83, "SCSIOP_XDWRITE_READ/SCSIOP_RESERVE_TRACK_RZONE" },
                { 84, "SCSIOP_SEND_OPC_INFORMATION" },
                { 85, "SCSIOP_MODE_SELECT10" },
                { 86, "SCSIOP_RESERVE_UNIT10/SCSIOP_RESERVE_ELEMENT" },
                { 87, "SCSIOP_RELEASE_UNIT10/SCSIOP_RELEASE_ELEMENT" },
                { 88, "SCSIOP_REPAIR_TRACK" },
                { 90, "SCSIOP_MODE_SENSE10" },
                { 91, "SCSIOP_CLOSE_TRACK_SESSION" },
                { 92, "SCSIOP_READ_BUFFER_CAPACITY" },
                { 93, "SCSIOP_SEND_CUE_SHEET" },
                { 94, "SCSIOP_PERSISTENT_RESERVE_IN" },
                { 95, "SCSIOP_PERSISTENT_RESERVE_OUT" },
                { 160, "SCSIOP_REPORT_LUNS" },
                { 161, "SCSIOP_BLANK/SCSIOP_ATA_PASSTHROUGH12" },
                { 162, "SCSIOP_SEND_EVENT/SCSIOP_SECURITY_PROTOCOL_IN" },
                { 163, "SCSIOP_SEND_KEY/SCSIOP_MAINTENANCE_IN" },
                { 164, "SCSIOP_REPORT_KEY/SCSIOP_MAINTENANCE_OUT" },
                { 165, "SCSIOP_MOVE_MEDIUM" },
                { 166, "SCSIOP_EXCHANGE_MEDIUM" },
                { 167, "SCSIOP_SET_READ_AHEAD/SCSIOP_MOVE_MEDIUM_ATTACHED" },
                { 168, "SCSIOP_READ12/SCSIOP_GET_MESSAGE" },
                { 169, "SCSIOP_SERVICE_ACTION_OUT12" },
                { 170, "SCSIOP_WRITE12" },
                { 171, "SCSIOP_SEND_MESSAGE/SCSIOP_SERVICE_ACTION_IN12" },
                { 172, "SCSIOP_GET_PERFORMANCE" },
                { 173, "SCSIOP_READ_DVD_STRUCTURE" },
                { 174, "SCSIOP_WRITE_VERIFY12" },
                { 175, "SCSIOP_VERIFY12" },
                { 176, "SCSIOP_SEARCH_DATA_HIGH12" },
                { 177, "SCSIOP_SEARCH_DATA_EQUAL12" },
                { 178, "SCSIOP_SEARCH_DATA_LOW12" },
                { 179, "SCSIOP_SET_LIMITS12" },
                { 180, "SCSIOP_READ_ELEMENT_STATUS_ATTACHED" },
                { 181, "SCSIOP_REQUEST_VOL_ELEMENT/SCSIOP_SECURITY_PROTOCOL_OUT" },
                { 182, "SCSIOP_SEND_VOLUME_TAG/SCSIOP_SET_STREAMING" },
                { 183, "SCSIOP_READ_DEFECT_DATA" },
                { 184, "SCSIOP_READ_ELEMENT_STATUS" },
                { 185, "SCSIOP_READ_CD_MSF" },
                { 186, "SCSIOP_SCAN_CD/SCSIOP_REDUNDANCY_GROUP_IN" },
                { 187, "SCSIOP_SET_CD_SPEED/SCSIOP_REDUNDANCY_GROUP_OUT" },
                { 188, "SCSIOP_PLAY_CD/SCSIOP_SPARE_IN" },
                { 189, "SCSIOP_MECHANISM_STATUS/SCSIOP_SPARE_OUT" },
                { 190, "SCSIOP_READ_CD/SCSIOP_VOLUME_SET_IN" },
                { 191, "SCSIOP_SEND_DVD_STRUCTURE/SCSIOP_VOLUME_SET_OUT" },
                { 231, "SCSIOP_INIT_ELEMENT_RANGE" },
                { 128, "SCSIOP_XDWRITE_EXTENDED16/SCSIOP_WRITE_FILEMARKS16" },
                { 129, "SCSIOP_REBUILD16/SCSIOP_READ_REVERSE16" },
                { 130, "SCSIOP_REGENERATE16" },
                { 131, "SCSIOP_EXTENDED_COPY/SCSIOP_POPULATE_TOKEN/SCSIOP_WRITE_USING_TOKEN" },
                { 132, "SCSIOP_RECEIVE_COPY_RESULTS/SCSIOP_RECEIVE_ROD_TOKEN_INFORMATION" },
                { 133, "SCSIOP_ATA_PASSTHROUGH16" },
                { 134, "SCSIOP_ACCESS_CONTROL_IN" },
                { 135, "SCSIOP_ACCESS_CONTROL_OUT" },
                { 136, "SCSIOP_READ16" },
                { 138, "SCSIOP_WRITE16" },
                { 140, "SCSIOP_READ_ATTRIBUTES" },
                { 141, "SCSIOP_WRITE_ATTRIBUTES" },
                { 142, "SCSIOP_WRITE_VERIFY16" },
                { 143, "SCSIOP_VERIFY16" },
                { 144, "SCSIOP_PREFETCH16" },
                { 145, "SCSIOP_SYNCHRONIZE_CACHE16/SCSIOP_SPACE16" },
                { 146, "SCSIOP_LOCK_UNLOCK_CACHE16/SCSIOP_LOCATE16" },
                { 147, "SCSIOP_WRITE_SAME16/SCSIOP_ERASE16" },
                { 158, "SCSIOP_READ_CAPACITY16/SCSIOP_GET_LBA_STATUS/SCSIOP_SERVICE_ACTION_IN16" },
                { 159, "SCSIOP_SERVICE_ACTION_OUT16" },
                { 127, "SCSIOP_OPERATION32" },
           };
        /// <summary>
        /// Opcode-only lookup with hex fallback: 40 gives SCSIOP_READ and 6 gives 0x6. The service
        /// action overload also lands here when its own table has no match.
        /// </summary>
        public static string find(int opcode, bool returnHexIfNotFound)
        {
            string s = string.Empty;
            try
            {
                var lookup = thisDictionary.ToLookup(x => x.Key, x => x.Value);
                s = lookup[opcode].Single();
            }
            catch (Exception)
            {
            }
            if (string.IsNullOrEmpty(s))
            {
                s = "0x" + opcode.ToString("X");
            }
            return s;
        }

        /// <summary>
        /// Keys pack opcode and service action as opcode times 256 plus action. So 33552 is 0x8310
        /// (opcode 0x83, action 0x10), 40464 is 0x9E10 and 41738 is 0xA30A. A new entry must use
        /// the same packing to be found.
        /// </summary>
        static Dictionary<int, string> thisDictionaryWithServiceAction = new Dictionary<int, string>()
  {
                { 33552, "SCSIOP_POPULATE_TOKEN" },
                { 33553, "SCSIOP_WRITE_USING_TOKEN" },
                { 33799, "SCSIOP_RECEIVE_ROD_TOKEN_INFORMATION" },
                { 40464, "SCSIOP_READ_CAPACITY16" },
                { 40466, "SCSIOP_GET_LBA_STATUS" },
                { 41738, "SCSIOP_REPORT_TARGET_PORT_GROUPS" },
           };

        /// <summary>
        /// Tries the combined opcode and service action first, otherwise falls back to the
        /// opcode-only name. The result is therefore never less specific than find(opcode).
        /// </summary>
        public static string find(int opcode, int? serviceAction, bool returnHexIfNotFound)
        {
            string s = string.Empty;
            try
            {
                // Limiting the action to 0 through 255 keeps it inside the low byte; a larger
                // value would spill into the opcode bits and could hit an unrelated key. A null or
                // out-of-range action skips straight to the fallback.
                if (serviceAction.HasValue && 0 <= serviceAction && serviceAction <= 255)
                {
                    // Example: opcode 158 with action 0x12 gives (0x9E << 8) | 0x12 = 0x9E12 =
                    // 40466, which names SCSIOP_GET_LBA_STATUS.
                    int test = (opcode << 8) | serviceAction.Value;
                    var lookup = thisDictionaryWithServiceAction.ToLookup(x => x.Key, x => x.Value);
                    s = lookup[test].Single();
                }
            }
            catch (Exception)
            {
            }
            // Reached when the action is missing or has no combined entry. For example, opcode 158
            // with action 0x11 returns the full slash-joined name stored for 158.
            if (string.IsNullOrEmpty(s))
            {
                s = find(opcode, returnHexIfNotFound);
            }
            return s;
        }

        /// <summary>
        /// Returns the service action of the CDB whose opcode byte sits at offset. Returns null
        /// when that opcode is not one of the cases listed below.
        /// </summary>
        public static int? GetCdbServiceAction(byte[] bytes, int offset)
        {
            int? retVal = null;
            try
            {
                // An offset past the end of the array, or a null array, throws here and the catch
                // turns it into null.
                byte first = bytes[offset];
                switch (first)
                {
                    case 131:    //SCSIOP_EXTENDED_COPY = 131 = 0x83
                    case 132:    //SCSIOP_RECEIVE_COPY_RESULTS = 132 = 0x84
                    case 148:
                    case 149:
                    case 158:   //SCSIOP_READ_CAPACITY16  = 158 = 0x9E
                    case 159:   //SCSIOP_SERVICE_ACTION_OUT16     = 159 = 0x9F
                    case 163:   //SCSIOP_MAINTENANCE_IN  = 163 = 0xA3
                    case 164:   //SCSIOP_MAINTENANCE_OUT  = 164 = 0xA4
                    case 171:   //SCSIOP_SERVICE_ACTION_IN   = 171 = 0xAB
                    case 186:   //SCSIOP_REDUNDANCY_GROUP_IN = 186 = 0xBA
                    case 187:   //SCSIOP_REDUNDANCY_GROUP_OUT   = 187 = 0xBB
                    case 188:   //SCSIOP_SPARE_IN = 188 = 0xBC
                    case 189:   //SCSIOP_SPARE_OUT   = 189 = 0xBD
                    case 190:   //SCSIOP_VOLUME_SET_IN = 190 = 0xBE
                    case 191:   //SCSIOP_VOLUME_SET_OUT   = 191 = 0xBF
                        // The action is the low five bits of the byte after the opcode, so it is
                        // always 0 through 31 and passes the range check in find. Example: a CDB
                        // starting 0xA3 0x0A yields 10, and find(163, 10) builds key 41738 and
                        // returns SCSIOP_REPORT_TARGET_PORT_GROUPS.
                        retVal = bytes[offset + 1] & 0x1F;
                        break;
                }
            }
            catch (Exception)
            {
                // Also covers an opcode in the last array position, where reading offset + 1 goes
                // out of range.
                retVal = null;
            }
            return retVal;
        }
    }
}
