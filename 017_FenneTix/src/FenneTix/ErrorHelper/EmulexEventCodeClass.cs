/*
 * Turns a numeric adapter event code into readable text by checking four static code-to-text
 * tables in a fixed order: severe errors, malfunctions, command errors, then informational
 * indicators. The first table that holds the code supplies the text, so a code listed in several
 * tables resolves to the earliest one. If no table holds the code, or the lookup throws, the
 * method returns a fallback message with the code in hexadecimal. The tables are built once, when
 * the class is first used, and the shown code only reads them, so calls share no changing state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// The class holds no state apart from the read-only tables below, so find needs no instance
    /// and no setup call before use.
    /// </summary>
    internal static class EmulexEventCodeClass
    {
        #region public methods
        /// <summary>
        /// Get Emulex Event Code description from event code.
        /// </summary>
        /// <param name="eventCode">Event Code</param>
        /// <returns>Event Code description</returns>
        public static string find(uint eventCode)
        {
            // An empty string serves as the "not found" marker that the fallback check further
            // down relies on.
            string desc = string.Empty;

            // The empty catch swallows any exception raised during the lookups and leaves desc
            // empty, so the caller gets the fallback text instead of an error.
            try
            {
                // Order matters here. Codes 66, 224 and 225 appear both in this table and in a
                // later one, so this branch wins. For example, 224 yields "Unable to allocate
                // exchange for unsolicited ELS command", not the authentication message from the
                // indicator table.
                if (EmulexSevereErrors.ContainsKey(eventCode))
                {
                    // Builds a lookup over the whole table on each call, then reads the single
                    // group for this key. Dictionary keys are unique, so that group holds exactly
                    // one value.
                    var lEmulexErrorLookup = EmulexSevereErrors.ToLookup(x => x.Key, x => x.Value);
                    // Single throws on zero or several values. Neither can happen here because
                    // ContainsKey has just confirmed the key, and any exception would be absorbed
                    // by the catch anyway.
                    desc = lEmulexErrorLookup[eventCode].Single();
                }
                else if (EmulexMalfunctionErrors.ContainsKey(eventCode))
                {
                    // Same one-entry lookup as above, reached only for codes missing from the
                    // severe table; for example, 5 returns "SET_VAR command failed".
                    var lEmulexErrorLookup = EmulexMalfunctionErrors.ToLookup(x => x.Key, x => x.Value);
                    desc = lEmulexErrorLookup[eventCode].Single();
                }
                else if (EmulexCommandErrors.ContainsKey(eventCode))
                {
                    // Reached only when neither earlier table holds the code. For example, 67
                    // lands here and returns "Fabric login succeeded", even though this table's
                    // heading describes errors.
                    var lEmulexErrorLookup = EmulexCommandErrors.ToLookup(x => x.Key, x => x.Value);
                    desc = lEmulexErrorLookup[eventCode].Single();
                }
                else if (EmulexEventIndicators.ContainsKey(eventCode))
                {
                    // This is the last table checked, so 224 and 225 never reach it. Codes 226
                    // through 231 do reach it, since only this table lists them.
                    var lEmulexErrorLookup = EmulexEventIndicators.ToLookup(x => x.Key, x => x.Value);
                    desc = lEmulexErrorLookup[eventCode].Single();
                }
            }
            catch (Exception)
            {

            }

            // This check would also catch a matched key whose stored text is empty. No entry in
            // the shown tables is empty, so in practice it fires only for unknown codes or after a
            // swallowed exception.
            if (string.IsNullOrEmpty(desc))
            {
                // "X2" prints uppercase hex with at least two digits, so code 47, which is in no
                // table, gives "Event Description Not Available (2Fh)", and 300 gives "(12Ch)".
                // Keys must match the full uint value. Several descriptions mention data in bits
                // 8-31, and a code carrying such bits matches no key and ends up here unless the
                // caller keeps only the low byte first.
                desc = "Event Description Not Available" + " (" + eventCode.ToString("X2") + "h" + ")";
            }
            // The result is never null or empty: it is either a table description or the fallback
            // text.
            return desc;
        }

        #endregion

        #region private members
        /// <summary>
        /// Severe conditions, with keys from 0 to 254 that are not in numeric order (66 and 81 come
        /// before 42). A duplicate key inside one initializer throws when the class first loads, so
        /// check a new code against this table before adding it. The same code may legally appear
        /// in another table, where the check order in find decides which text wins.
        /// </summary>
        private static Dictionary<uint, string> EmulexSevereErrors = new Dictionary<uint, string> { 
        { 0 , "Invalid link speed selection (SLI2-3 mode)" }, 
        { 1 	, "READ_REV failed (SLI2-3 mode)" }, 
        { 2 , "Invalid adapter type (SLI2-3 mode)" }, 
        { 3 , "Invalid adapter type (SLI2-3 mode)" }, 
        { 4 , "CONFIG_PORT failed" }, 
        { 6 	, "READ_CONFIG_failed" }, 
        { 7 	, "CONFIG_RING 0 failed" }, 
        { 8 	, "CONFIG_RING 2 failed" }, 
        { 9 	, "CONFIG_RING 1 failed" }, 
        { 10 	, "CONFIG_RING 3 failed" }, 
        { 11 , "INIT_LINK failed (SLI2-3 mode)" }, 
        { 12 , "INIT_LINK failed (SLI2-3 mode)" }, 
        { 13 , "READ_REV failed (SLI2-3 mode)" }, 
        { 14 , "Invalid adapter type (SLI2-3 mode)" }, 
        { 15 , "Invalid adapter type (SLI2-3 mode)" }, 
        { 16 , "CONFIG_PORT failed (reinitialization)" }, 
        { 18 , "READ_CONFIG command failed (reinitialization)" }, 
        { 19 , "CONFIG_RING 0 failed (reinitialization)" }, 
        { 20 , "CONFIG_RING 1 failed (reinitialization)" }, 
        { 21 , "CONFIG_RING 2 failed (reinitialization)" }, 
        { 22 , "CONFIG_RING 3 failed (reinitialization)" }, 
        { 23	, "Unresponsive adapter port (SLI2-3 mode)" }, 
        { 28	, "Firmware trap: info1 (SLI2-3 mode)" }, 
        { 29	, "Firmware trap: info2 (SLI2-3 mode)" }, 
        { 30 , "Over-temperature error condition (SLI2-3 mode)" }, 
        { 31 , "Firmware-initiated adapter port reset (SLI2-3 mode)" }, 
        { 32	, "Adapter port error attention (SLI2-3 mode)" }, 
        { 34 	, "Over-temperature warning (SLI2-3 mode)" }, 
        { 35	, "Returned to safe temperature (SLI2-3 mode)" }, 
        { 36	, "Invalid response tag (SLI2-3 mode)" }, 
        { 37	, "Invalid response tag (SLI2-3 mode)" }, 
        { 38	, "Invalid response tag (SLI2-3 mode)" }, 
        { 39	, "Invalid response sequence (SLI2-3 mode)" }, 
        { 40 , "Failure on REG_LOGIN mailbox command" }, 
        { 41 , "Unable to initiate fabric binding operation" }, 
        { 66     , "Re-simulate FCF after exhausted retries on FLOGI" }, 

        { 81 	, "ABTS timeout on path and target (Bits 8-15: path id; Bits 16-23: target id)" }, 
        { 42     , "Attempted ADISC to non-existent node" }, 
        { 43 , "Failure on iocb context allocation" }, 
        { 44 , "Unable to initiate nport unbinding operation" }, 
        { 45 , "Unable to initiate nport binding operation" }, 
        { 46 , "Failed to allocate resources for Express Lane" }, 
        { 48 , "Failure on mailbox context allocation" }, 
        { 124 , "Menlo initialization error" }, 
        { 125 , "Menlo initialization error" }, 
        { 126 , "Menlo initialization error" }, 
        { 160 , "Failed to initialize adapter port (OneConnect)" }, 
        { 161 , "Failed to initialize adapter port (SLI2-3 mode)" }, 
        { 192 , "Insufficient revision level for STORPORT.SYS" }, 
        { 193 , "Failed to allocate miniport un-cached extension" }, 
        { 194 , "Insufficient un-cached extension space" }, 
        { 195 , "Port initialization failure (OneConnect)" }, 
        { 196 , "Port initialization failure (SLI2-3 mode)" }, 
        { 197 , "Utility mailbox command error" }, 
        { 198 , "SLI4 Pre-initialization failure" }, 
        { 211 , "NPIV memory allocation failure" }, 
        { 224 , "Unable to allocate exchange for unsolicited ELS command" }, 
        { 225     , "Misconfigured ports event on indicated port, link, status (SLI4 mode) - Bits 31-24: Port ID; Bits 23-16: Link ID; Bits 15-8: Link status" }, 
        { 240 	, "Unresponsive adapter port (SLI4 mode)" }, 
        { 244 	, "ULP Unrecoverable Error: low part (SLI4 mode)" }, 
        { 245 	, "ULP Unrecoverable Error: high part (SLI4 mode)" }, 
        { 246 	, "ARM Unrecoverable Error (SLI4 mode)" }, 
        { 247 , "READ_NV failed (SLI4 mode)" }, 
        { 248 , "READ_NV failed (SLI4 mode)" }, 
        { 249 , "READ_REV failed (SLI4 mode)" }, 
        { 250 , "READ_CONFIG failed (SLI4 mode)" }, 
        { 251 , "Failed to post header templates (SLI4 mode)" }, 
        { 252 , "Invalid Completion Queue Entry (SLI4 mode)" }, 
        { 253 , "Invalid Completion Queue Entry (SLI4 mode)" }, 
        { 254 , "Invalid Completion Queue Entry (SLI4 mode)" } };


        /// <summary>
        /// Malfunction Error
        /// One or more hardware or software malfunctions have occurred which 
        /// have left the firmware in a halted state from which it cannot recover without a reboot or reset. 
        /// Each malfunction event generates a descriptive 8-bit identifier.
        /// </summary>
        private static Dictionary<uint, string> EmulexMalfunctionErrors = new Dictionary<uint, string> { 
        { 5 , "SET_VAR command failed" }, 
        { 17 , "SET_VAR command failed (reinitialization)" }, 
        { 33 , "Spurious mailbox command interrupt" }, 
        { 49 , "Unrecognized mailbox command completion" }, 
        { 50 , "Duplicate link attention: event tag unchanged" }, 
        { 51 , "Invalid link attention: no link state indicated" }, 
        { 52 , "Duplicate link attention: link state unchanged" }, 
        { 53 , "Error reading common service parameters for port" }, 
        { 54 , "Error reading common service parameters for fabric" }, 
        { 55 , "Error reading common service parameters for nport" }, 
        { 59 , "Failed to create node object" }, 
        { 60 , "PRLI initiation failure" }, 
        { 61 , "Recoverable UNREG base VPI error (Bits 8-15: mailbox status)" }, 
        { 62 , "Recoverable UNREG VPI error (Bits 8-15: mailbox status)" }, 
        { 66     , "Exhausted retries on FLOGI" }, 
        { 69     , "ELS command rejected" }, 
        { 73     , "Exhausted retries on PLOGI" }, 
        { 78     , "World Wide Port Name mismatch on ADISC" }, 
        { 79     , "World Wide Node Name mismatch on ADISC" }, 
        { 80     , "ADISC response failure" }, 
        { 85     , "LOGO response failure" }, 
        { 87     , "PRLI to non-existent node" }, 
        { 90     , "PRLI response error" }, 
        { 95     , "CT command error" }, 
        { 98     , "Name server response error" }, 
        { 102 , "State Change Notification registration failure" }, 
        { 106     , "Unrecognized ELS command received" }, 
        { 111     , "Received PRLI from un-typed source" }, 
        { 115     , "Failed to pend PRLI for authentication" }, 
        { 119 , "Failed to allocate Node object" }, 
        { 122 , "REG_VPI failed" }, 
        { 163 	, "Command context allocation failure" }, 
        { 171 , "SCSI command error" }, 
        { 172 	, "Read check error" }, 
        { 176     , "Node timeout: device removal signaled to Storport" }, 
        { 177     , "Write check error" } };

        /// <summary>
        /// Command Error
        /// Certain error conditions were encountered during command processing which prevented successful completion 
        /// of the requested operation. The adapter port is able to recover from the problem without significant 
        /// impact; however, this error may affect the particular command.
        /// </summary>
        private static Dictionary<uint, string> EmulexCommandErrors = new Dictionary<uint, string> {
        { 67     , "Fabric login succeeded" }, 
        { 70     , "ELS command failed" }, 
        { 71     , "Exhausted retries on ELS command" }, 
        { 74     , "PLOGI accepted" }, 
        { 86     , "LOGO accepted" }, 
        { 89     , "PRLI accepted" }, 
        { 99     , "Fabric name server response" }, 
        { 107     , "ELS RSCN processed" }, 
        { 113     , "LOGO received from fabric" }, 
        { 121 , "FDISC accepted" }, 
        { 162 	, "SCSI address assigned to discovered target" }, 
        { 164 	, "Report LUNs error (initial I/O to discovered target)" }, 
        { 165 , "Local error indication on FCP command" }, 
        { 166 	, "FCP Command error" }, 
        { 168 	, "Data overrun" }, 
        { 169 , "FCP command error" }, 
        { 170 , "SCSI check condition" }, 
        { 173 	, "Local reject indication on FCP command" }, 
        { 174 , "Error on SCSI pass-through command" }, 
        { 175 , "Error on Menlo CT command" } };

        /// <summary>
        /// Event Indicators
        /// The events listed below are informational only. They do not indicate any particular error condition.
        /// </summary>
        private static Dictionary<uint, string> EmulexEventIndicators = new Dictionary<uint, string> {
        { 24 , "Port shutdown event (SLI2-3 mode)" }, 
        { 25 , "Port in off-line state (SLI2-3 mode)" }, 
        { 26 , "Port in on-line state (SLI2-3 mode)" }, 
        { 27 , "Port in off-line state (SLI2-3 mode)" }, 
        { 167 , "Data underrun" }, 
        { 208 , "NPIV Virtual Port creation success (Virtual Port Did in bits 8-31)" }, 
        { 209 , "NPIV Virtual Port creation failed (Virtual Port index in bits 8-31)" }, 
        { 210 , "NPIV Virtual Port FDISC failed (Virtual Port index in bits 8-31)" }, 
        { 212 , "Exceeded max Virtual Port supported (Virtual Port index in bits 8-31)" }, 
        { 213 , "NPIV Virtual Port removal (Virtual Port Did in bits 8-31)" }, 
        { 224 , "Authenticated successfully (remote Did in bits 8-31)" }, 
        { 225 , "Failed to authenticate (remote Did in bits 8-31)" }, 
        { 226 , "Authentication not support (remote Did in bits 8-31)" }, 
        { 227 	, "Authentication ELS command timeout (remote Did in bits 8-31)" }, 
        { 228 	, "Authentication transaction timeout (remote Did in bits 8-31)" }, 
        { 229 , "LS_RJT other than Logical Busy received for Authentication transaction (remote Did in bits 8-31)" }, 
        { 230 , "LS_RJT Logical Busy received for Authentication Transaction (remote Did in bits 8-31)" }, 
        { 231 , "Received Authentication Reject other than Restart (remote Did in bits 8-31)" } };

        #endregion

    }
}
