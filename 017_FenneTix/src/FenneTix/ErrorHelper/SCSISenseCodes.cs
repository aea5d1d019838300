using System;
using System.Collections.Generic;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// Maps SCSI sense keys and additional sense code pairs (ASC, ASCQ) to their names. The pair
    /// key is (ASC &lt;&lt; 8) | ASCQ, so ASC 0x04 with ASCQ 0x01 is 0x0401.
    /// </summary>
    internal static class SCSISenseCodesClass
    {
        static Dictionary<int, string> SenseKeyDictionary = new Dictionary<int, string>()
        {
            { 0x00, "SCSI_SENSE_NO_SENSE" },
            { 0x01, "SCSI_SENSE_RECOVERED_ERROR" },
            { 0x02, "SCSI_SENSE_NOT_READY" },
            { 0x03, "SCSI_SENSE_MEDIUM_ERROR" },
            { 0x04, "SCSI_SENSE_HARDWARE_ERROR" },
            { 0x05, "SCSI_SENSE_ILLEGAL_REQUEST" },
            { 0x06, "SCSI_SENSE_UNIT_ATTENTION" },
            { 0x07, "SCSI_SENSE_DATA_PROTECT" },
            { 0x08, "SCSI_SENSE_BLANK_CHECK" },
            { 0x09, "SCSI_SENSE_UNIQUE" },
            { 0x0A, "SCSI_SENSE_COPY_ABORTED" },
            { 0x0B, "SCSI_SENSE_ABORTED_COMMAND" },
            { 0x0C, "SCSI_SENSE_EQUAL" },
            { 0x0D, "SCSI_SENSE_VOL_OVERFLOW" },
            { 0x0E, "SCSI_SENSE_MISCOMPARE" },
            { 0x0F, "SCSI_SENSE_RESERVED" },
        };

        static Dictionary<int, string> AdditionalSenseCodeDictionary = new Dictionary<int, string>()
        {
            { 0x0000, "NO ADDITIONAL SENSE INFORMATION" },
            { 0x0400, "LOGICAL UNIT NOT READY, CAUSE NOT REPORTABLE" },
            { 0x0401, "LOGICAL UNIT IS IN PROCESS OF BECOMING READY" },
            { 0x0402, "LOGICAL UNIT NOT READY, INITIALIZING COMMAND REQUIRED" },
            { 0x040A, "LOGICAL UNIT NOT ACCESSIBLE, ASYMMETRIC ACCESS STATE TRANSITION" },
            { 0x040C, "LOGICAL UNIT NOT ACCESSIBLE, TARGET PORT IN UNAVAILABLE STATE" },
            { 0x1100, "UNRECOVERED READ ERROR" },
            { 0x2000, "INVALID COMMAND OPERATION CODE" },
            { 0x2100, "LOGICAL BLOCK ADDRESS OUT OF RANGE" },
            { 0x2400, "INVALID FIELD IN CDB" },
            { 0x2500, "LOGICAL UNIT NOT SUPPORTED" },
            { 0x2700, "WRITE PROTECTED" },
            { 0x2707, "SPACE ALLOCATION FAILED WRITE PROTECT" },
            { 0x2800, "NOT READY TO READY CHANGE, MEDIUM MAY HAVE CHANGED" },
            { 0x2900, "POWER ON, RESET, OR BUS DEVICE RESET OCCURRED" },
            { 0x2A01, "MODE PARAMETERS CHANGED" },
            { 0x2A06, "ASYMMETRIC ACCESS STATE CHANGED" },
            { 0x2A09, "CAPACITY DATA HAS CHANGED" },
            { 0x3807, "THIN PROVISIONING SOFT THRESHOLD REACHED" },
            { 0x3F03, "INQUIRY DATA HAS CHANGED" },
            { 0x3F0E, "REPORTED LUNS DATA HAS CHANGED" },
        };

        private static string find(Dictionary<int, string> dictionary, int code, bool returnHexIfNotFound, string hexFormat)
        {
            string s = string.Empty;
            try
            {
                // A missing code makes Single throw; the catch leaves s empty.
                var lookup = dictionary.ToLookup(x => x.Key, x => x.Value);
                s = lookup[code].Single();
            }
            catch (Exception)
            {
            }
            if (string.IsNullOrEmpty(s) && returnHexIfNotFound)
            {
                s = "0x" + code.ToString(hexFormat);
            }
            return s;
        }

        public static string findSenseKey(int senseKey, bool returnHexIfNotFound)
        {
            return find(SenseKeyDictionary, senseKey, returnHexIfNotFound, "X");
        }

        /// <summary>
        /// Looks up an (ASC &lt;&lt; 8) | ASCQ pair. Unknown pairs come back as four hex digits,
        /// e.g. "0x4400", or empty when returnHexIfNotFound is false.
        /// </summary>
        public static string findAdditonalSenseCode(int additionalSenseCode, bool returnHexIfNotFound)
        {
            return find(AdditionalSenseCodeDictionary, additionalSenseCode, returnHexIfNotFound, "X4");
        }
    }

    /// <summary>
    /// Decodes SCSI sense data that starts at offset in an event's binary data. Fixed format
    /// (response code 0x70/0x71): sense key in byte 2, information in bytes 3-6, ASC and ASCQ in
    /// bytes 12 and 13. Descriptor format (0x72/0x73): sense key, ASC and ASCQ in bytes 1-3. Any
    /// other response code, or data too short for its format, leaves IsValid false.
    /// </summary>
    public class SCSISenseCodeDeserializer
    {
        private static int SIZEOF_FIXED_SENSE_DATA = 14;      // up to and including the ASCQ byte
        private static int SIZEOF_DESCRIPTOR_SENSE_DATA = 4;  // up to and including the ASCQ byte

        public bool IsValid;
        public Int32 ResponseCode;
        public Int32 SenseKey;
        public Int32 AdditionalSenseCode;
        public Int32 AdditionalSenseCodeQualifier;
        public UInt32? Information = null;   // only when the fixed format's VALID bit is set

        public SCSISenseCodeDeserializer(byte[] bytes, int offset)
        {
            try
            {
                ResponseCode = bytes[offset] & 0x7F;
                if ((ResponseCode == 0x70 || ResponseCode == 0x71) && bytes.Length - offset >= SIZEOF_FIXED_SENSE_DATA)
                {
                    SenseKey = bytes[offset + 2] & 0x0F;
                    if ((bytes[offset] & 0x80) != 0)
                    {
                        // The information field is big-endian, like the rest of the SCSI data.
                        Information = ((UInt32)bytes[offset + 3] << 24) | ((UInt32)bytes[offset + 4] << 16) | ((UInt32)bytes[offset + 5] << 8) | bytes[offset + 6];
                    }
                    AdditionalSenseCode = bytes[offset + 12];
                    AdditionalSenseCodeQualifier = bytes[offset + 13];
                    IsValid = true;
                }
                else if ((ResponseCode == 0x72 || ResponseCode == 0x73) && bytes.Length - offset >= SIZEOF_DESCRIPTOR_SENSE_DATA)
                {
                    SenseKey = bytes[offset + 1] & 0x0F;
                    AdditionalSenseCode = bytes[offset + 2];
                    AdditionalSenseCodeQualifier = bytes[offset + 3];
                    IsValid = true;
                }
            }
            catch (Exception e)
            {
                // A null buffer or an offset past its end leaves IsValid false.
                System.Console.WriteLine("Error in SenseData DeSerialize={0}", e.Message);
            }
        }

        /// <summary>
        /// One line: sense key, ASC and ASCQ in hex with the pair's name, and the information field
        /// when present.
        /// </summary>
        public string ToString(bool returnHexIfNotFound, string fieldSeparator = " ")
        {
            if (!IsValid)
            {
                return "SenseData is not valid";
            }

            int pair = (AdditionalSenseCode << 8) | AdditionalSenseCodeQualifier;
            string resultString = "SenseKey:" + SCSISenseCodesClass.findSenseKey(SenseKey, returnHexIfNotFound);
            resultString += fieldSeparator + "ASC:0x" + AdditionalSenseCode.ToString("X2") + " ASCQ:0x" + AdditionalSenseCodeQualifier.ToString("X2");
            string pairName = SCSISenseCodesClass.findAdditonalSenseCode(pair, false);
            if (!string.IsNullOrEmpty(pairName))
            {
                resultString += " (" + pairName + ")";
            }
            if (Information != null)
            {
                resultString += fieldSeparator + "Information:0x" + ((uint)Information).ToString("x");
            }
            return resultString;
        }
    }
}
