/*
 * Translates numeric SCSI request block status and function codes into their symbolic define names
 * for diagnostic text. Each lookup method turns its static table into a lookup and takes the
 * single name stored for the code. When the code is absent, it falls back to a "0x"-prefixed
 * hexadecimal string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// Both tables are private, and only the two lookup methods below read them.
    /// </summary>
    internal static class SrbStatusClass
    {
        // SRB Header Status Codes

        // I/O Request Status
        private static Dictionary<int, String> SrbStatusToDefineDictionary = new Dictionary<Int32, String>()
        {
            {0x00, "SRB_STATUS_PENDING"},
            {0x01, "SRB_STATUS_SUCCESS"},
            {0x02, "SRB_STATUS_ABORTED"},
            {0x03, "SRB_STATUS_ABORT_FAILED"},
            {0x04, "SRB_STATUS_ERROR"},
            {0x05, "SRB_STATUS_BUSY"},
            {0x06, "SRB_STATUS_INVALID_REQUEST"},
            {0x07, "SRB_STATUS_INVALID_PATH_ID"},
            {0x08, "SRB_STATUS_NO_DEVICE"},
            {0x09, "SRB_STATUS_TIMEOUT"},
            {0x0A, "SRB_STATUS_SELECTION_TIMEOUT"},
            {0x0B, "SRB_STATUS_COMMAND_TIMEOUT"},
            {0x0D, "SRB_STATUS_MESSAGE_REJECTED"},
            {0x0E, "SRB_STATUS_BUS_RESET"},
            {0x0F, "SRB_STATUS_PARITY_ERROR"},
            {0x10, "SRB_STATUS_REQUEST_SENSE_FAILED"},
            {0x11, "SRB_STATUS_NO_HBA"},
            {0x12, "SRB_STATUS_DATA_OVERRUN"},
            {0x13, "SRB_STATUS_UNEXPECTED_BUS_FREE"},
            {0x14, "SRB_STATUS_PHASE_SEQUENCE_FAILURE"},
            {0x15, "SRB_STATUS_BAD_SRB_BLOCK_LENGTH"},
            {0x16, "SRB_STATUS_REQUEST_FLUSHED"},
            {0x20, "SRB_STATUS_INVALID_LUN"},
            {0x21, "SRB_STATUS_INVALID_TARGET_ID"},
            {0x22, "SRB_STATUS_BAD_FUNCTION"},
            {0x23, "SRB_STATUS_ERROR_RECOVERY"},
            {0x24, "SRB_STATUS_NOT_POWERED"},
            {0x25, "SRB_STATUS_LINK_DOWN"},
            {0x30, "SRB_STATUS_INTERNAL_ERROR"}
        };

        // ------------------------------------
        // SRB function codes
        // ------------------------------------

        private static Dictionary<int, String> SRB_FUNCTIONDictionary = new Dictionary<Int32, String>()
        {
            {0x00, "SRB_FUNCTION_EXECUTE_SCSI"},
            {0x01, "SRB_FUNCTION_CLAIM_DEVICE"},
            {0x02, "SRB_FUNCTION_IO_CONTROL"},
            {0x03, "SRB_FUNCTION_RECEIVE_EVENT"},
            {0x04, "SRB_FUNCTION_RELEASE_QUEUE"},
            {0x05, "SRB_FUNCTION_ATTACH_DEVICE"},
            {0x06, "SRB_FUNCTION_RELEASE_DEVICE"},
            {0x07, "SRB_FUNCTION_SHUTDOWN"},
            {0x08, "SRB_FUNCTION_FLUSH"},
            {0x10, "SRB_FUNCTION_ABORT_COMMAND"},
            {0x11, "SRB_FUNCTION_RELEASE_RECOVERY"},
            {0x12, "SRB_FUNCTION_RESET_BUS"},
            {0x13, "SRB_FUNCTION_RESET_DEVICE"},
            {0x14, "SRB_FUNCTION_TERMINATE_IO"},
            {0x15, "SRB_FUNCTION_FLUSH_QUEUE"},
            {0x16, "SRB_FUNCTION_REMOVE_DEVICE"},
            {0x17, "SRB_FUNCTION_WMI"},
            {0x18, "SRB_FUNCTION_LOCK_QUEUE"},
            {0x19, "SRB_FUNCTION_UNLOCK_QUEUE"},
            {0x1A, "SRB_FUNCTION_QUIESCE_DEVICE"},
            // The following are defined for Win2k and later; are not supported in NT 4.0:
            {0x20, "SRB_FUNCTION_RESET_LOGICAL_UNIT"},
            {0x21, "SRB_FUNCTION_SET_LINK_TIMEOUT"},
            {0x22, "SRB_FUNCTION_LINK_TIMEOUT_OCCURRED"},
            {0x23, "SRB_FUNCTION_LINK_TIMEOUT_COMPLETE"},
            {0x24, "SRB_FUNCTION_POWER"},
            {0x25, "SRB_FUNCTION_PNP"},
            {0x26, "SRB_FUNCTION_DUMP_POINTERS"},
            {0x27, "SRB_FUNCTION_FREE_DUMP_POINTERS"},
        };

        ///<summary>Service Request Block Status codes.</summary>
        ///<param name="srbstatus">the status code(integer) to check for a matching value in the srb array</param>
        ///<returns>the name of the status code, or its hex value if it is not known</returns>
        public static string find(int srbstatus, bool returnHexIfNotFound)
        {
            // Starts empty, so a failed lookup leaves the hex fallback below to fill it in.
            string str = String.Empty;
            try
            {
                // The lookup is rebuilt from the dictionary on every call. Because dictionary keys
                // are unique, each key maps to exactly one name.
                var dictionaryWithValueAsKey =
                    SrbStatusToDefineDictionary.ToLookup(x => x.Key,
                        x => x.Value);
                // Indexing a lookup with a missing key gives an empty sequence, and Single throws
                // on it. The catch swallows that exception, which leaves str empty.
                str = dictionaryWithValueAsKey[srbstatus].Single();
            }
            catch (Exception)
            {
                //Ignore.
            }
            // Example: 0x04 yields "SRB_STATUS_ERROR". 0x0C is not in the table, so it yields
            // "0xC". The hex form is unpadded uppercase, and a negative code such as -1 prints as
            // "0xFFFFFFFF".
            if (String.IsNullOrEmpty(str))
            {
                str = "0x" + srbstatus.ToString("X");
            }
            return str;
        }

        /// <summary>
        /// Uses the same lookup-then-hex-fallback pattern as find, applied to the function code
        /// table.
        /// </summary>
        public static string findSrbFunction(int srbfunction, bool returnHexIfNotFound)
        {
            string str = String.Empty;
            try
            {
                var dictionaryWithValueAsKey =
                    SRB_FUNCTIONDictionary.ToLookup(x => x.Key,
                        x => x.Value);
                // Example: 0x17 yields "SRB_FUNCTION_WMI". 0x09 is absent, so Single throws and
                // the result becomes "0x9".
                str = dictionaryWithValueAsKey[srbfunction].Single();
            }
            catch (Exception)
            {
                //Ignore.
            }
            if (String.IsNullOrEmpty(str))
            {
                // This branch is also reached for codes 0x1B through 0x1F and for 0x28 upward,
                // which the table skips.
                str = "0x" + srbfunction.ToString("X");
            }
            return str;
        }
    }
}
