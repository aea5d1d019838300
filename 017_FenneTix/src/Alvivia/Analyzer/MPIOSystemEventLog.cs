/*
 * Reads a tab-separated export of the System event log, decodes the hex dump in the binary column
 * for rows from iSCSIPrt, mpio, Disk and the elxfc/elxstor/elxcna drivers, and writes every row
 * that has more than three fields to an "-out.csv" file. Analyze drives the loop: it relabels the
 * header row, dispatches each row on its Source column (case-insensitive) to a per-source method
 * that edits the row in place, then writes the row. Each per-source method turns the hex text into
 * bytes, switches on the event ID, and then either overwrites the binary column with a readable
 * summary or appends extra columns. The extract helpers read values at fixed offsets and swallow
 * their own exceptions, so they return an empty string or zero instead of throwing. A map from the
 * Data column to a serial number or volume name is filled by mpio event 1 and Disk event 153 and
 * read by later mpio events, so a lookup only finds rows that come earlier in the file.
 */
namespace Alvivia.Analyzer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Alvivia.Common.CSV;
    using FenneTix.ErrorHelper;

    /// <summary>
    /// Class to analyze MPIO System EventLog
    /// </summary>
    public class MPIOSystemEventLog
    {
        #region Member Variables
        //index all string value in CSVRow
        private const int COLUMN_Level = 0;
        /// <summary>
        /// Zero-based field positions within a row as the reader splits it on tabs. The Source
        /// column picks the decoder and EventID picks the case within it. The Data column (6)
        /// serves as the disk key for the serial-number map. The Binary column (7) arrives as hex
        /// text with two characters per byte, and decoders usually overwrite it with their summary.
        /// </summary>
        private const int COLUMN_DateTime = 1;
        private const int COLUMN_Source = 2;
        private const int COLUMN_EventID = 3;
        private const int COLUMN_Task = 4;
        private const int COLUMN_Desc = 5;
        private const int COLUMN_Data = 6;
        private const int COLUMN_Binary = 7;
        private const int COLUMN_8 = 8;
        private const int COLUMN_9 = 9;
        /// <summary>
        /// Besides naming a column, COLUMN_10 is used as the fallback CDB length of 10 bytes in
        /// iSCSIPrt event 9 when the opcode gives no length.
        /// </summary>
        private const int COLUMN_10 = 10;

        //EventPort verion1 have binary data start with offset 40 
        private const int iSCSIPrtBinDataOffset = 40;

        //MPIO versions 1 and 2 has Binary data starting at offset 40 
        private const int MPIOBinDataOffset = 40;

        /// <summary>
        /// All four paths are fixed by the constructor, and Analyze reads and writes through them.
        /// </summary>
        private string _SystemEventLogFilePath;
        private string _InputDirectory;
        private DirectoryInfo _OutDirectory;
        private string _OutputFilePath;
        /// <summary>
        /// Assigned at the start of Analyze and disposed by its using block, so WriteRow is only
        /// valid while Analyze is running.
        /// </summary>
        CsvFileWriter _writer;

        /// <summary>
        /// Keyed by the Data column text. MPIO event 1 stores the decoded serial number and Disk
        /// event 153 stores a decoded volume name. Both kinds of value then show up as "SlNum:" in
        /// later mpio rows that have the same Data value. A key that repeats is overwritten by the
        /// later row.
        /// </summary>
        Dictionary<string, string> dictMPIODiskToSerialNum = new Dictionary<string, string>();
        /// <summary>
        /// Only the keys are read back, when Analyze prints the IDs that no case of the switch
        /// decoded. The stored values are never printed.
        /// </summary>
        Dictionary<int, int> iSCSIPrtUnprocessedEvents = new Dictionary<int, int>();
        Dictionary<int, int> MPIOUnprocessedEvents = new Dictionary<int, int>();
        #endregion

        #region Constructor

        /// <summary>
        /// Builds the full input path from the directory and file name. It also creates an "out"
        /// subdirectory under the input directory, so construction touches the file system even
        /// when Analyze is never called.
        /// </summary>
        public MPIOSystemEventLog(string InputDir, string SystemEventLogFile)
        {
            _InputDirectory = InputDir;
            _SystemEventLogFilePath = Path.Combine(InputDir, SystemEventLogFile);
            // Directory.CreateDirectory returns the existing directory without error if "out" is
            // already there, so running again reuses it. The existing output file is then replaced
            // when the writer opens it.
            _OutDirectory = Directory.CreateDirectory(_InputDirectory + "\\out");
            string outfilename = Path.GetFileNameWithoutExtension(SystemEventLogFile);
            // For example, the input "System.txt" gives "<InputDir>\out\System-out.csv".
            _OutputFilePath = Path.Combine(_OutDirectory.FullName, outfilename + "-out.csv");
        }
        #endregion

        #region NICSInstanceFile Methods
        /// <summary>
        /// Streams the input once, row by row, writing each row after it has been decoded, and then
        /// prints to the console the event IDs that had no decoder. Decoder failures are caught per
        /// row inside the process methods, so one bad row does not stop the run.
        /// </summary>
        public void Analyze()
        {
            // The share flags allow other processes to keep the log open for reading, writing or
            // deletion while it is read. The file is decoded as UTF-8, with tab as the field
            // separator.
            using (CsvFileReader reader = new CsvFileReader(new FileStream(_SystemEventLogFilePath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete), Encoding.UTF8, '\t'))
            {
                _writer = new CsvFileWriter(_OutputFilePath);
                using (_writer)
                {
                    bool FirstTime = true;
                    // A single CsvRow instance is refilled on every ReadRow call. Decoders must
                    // therefore finish with the row before the loop advances, which the write at
                    // the end of each pass guarantees.
                    CsvRow row = new CsvRow();

                    while (reader.ReadRow(row))
                    {
                        // Rows with three or fewer fields are dropped entirely: they are neither
                        // decoded nor written to the output.
                        if (row.Count > 3)//skip first line
                        {
                            // The first row that is long enough is treated as the header. Column 7
                            // is renamed and three headings are appended, so the values decoders
                            // append to data rows line up under BinaryDataValue2 to 4. This only
                            // holds when a data row starts with as many fields as the header did.
                            if (FirstTime)
                            {
                                row[COLUMN_Binary] = "BinaryDataValue1";
                                row.Add("BinaryDataValue2");
                                row.Add("BinaryDataValue3");
                                row.Add("BinaryDataValue4");
                                FirstTime = false;
                            }

                            // Source names are compared ignoring case. Sources not listed here,
                            // and MSiSCSI whose handler does nothing, pass through unchanged.
                            if (String.Compare(row[COLUMN_Source], "iSCSIPrt", true) == 0)
                            {
                                processiSCSIPrt(row);
                            }
                            else if (String.Compare(row[COLUMN_Source], "mpio", true) == 0)
                            {
                                processMPIO(row);
                            }
                            else if (String.Compare(row[COLUMN_Source], "MSiSCSI", true) == 0)
                            {
                                processMSiSCSI(row);
                            }
                            else if (String.Compare(row[COLUMN_Source], "Disk", true) == 0)
                            {
                                processDiskEvent(row);
                            }
                            else if (String.Compare(row[COLUMN_Source], "elxfc", true) == 0
                                || String.Compare(row[COLUMN_Source], "elxstor", true) == 0
                                || String.Compare(row[COLUMN_Source], "elxcna", true) == 0)
                            {
                                processELXFC(row);
                            }

                            // The row is written whether or not its decoder succeeded. After an
                            // exception, any edits made before the failure are kept.
                            _writer.WriteRow(row);
                        }
                    }

                    // The summary goes to the console only, not to the output file.
                    if (iSCSIPrtUnprocessedEvents.Count > 0)
                    {
                        Console.Write("iSCSIPrt eventID binary data is not decoded:");
                        foreach (var item in iSCSIPrtUnprocessedEvents)
                        {
                            Console.Write("{0} ", item.Key);
                        }
                        Console.WriteLine();
                    }

                    if (MPIOUnprocessedEvents.Count > 0)
                    {
                        Console.Write("MPIO eventID binary data is not decoded:");
                        foreach (var item in MPIOUnprocessedEvents)
                        {
                            Console.Write("{0} ", item.Key);
                        }
                        Console.WriteLine();
                    }
                }
            }

        }


        #endregion

        /// <summary>
        /// Decodes iSCSIPrt event data. Most cases read an iSCSI name as UTF-16 and put the volume
        /// name taken from it into the binary column, then append a status column and the full
        /// name. Offsets are relative to iSCSIPrtBinDataOffset (40) unless noted. Any exception,
        /// including a non-numeric event ID or bad hex, is caught and reported.
        /// </summary>
        private void processiSCSIPrt(CsvRow row)
        {
            try
            {

                // Takes every even index of the hex text and parses two characters from there as
                // one byte. For example, "0A1F" becomes { 0x0A, 0x1F }. A string of odd length
                // makes Substring throw on its last character.
                byte[] bytes = Enumerable.Range(0, row[COLUMN_Binary].Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(row[COLUMN_Binary].Substring(x, 2), 16)).ToArray();
                // int.Parse throws on a non-numeric EventID, which goes to the catch at the end of
                // the method.
                int eventID = int.Parse(row[COLUMN_EventID]);

                switch (eventID)
                {
                    case 1:
                        {
                            // iSCSI PortI Connection Error Event
                            //Event ID 1
                            //ConnectionID
                            //TargetIP
                            //TargetName
                            //ico, bServer, boot, IPAddress, port, TargetDescription
                            string portStr = extractUSHORTStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            // The port is a 16-bit value at 40 in machine byte order, and the four
                            // IPv4 bytes follow it at 42.
                            string IPAddrStr = extractIPAddressFromBinary(bytes, iSCSIPrtBinDataOffset + 2);
                            row[COLUMN_Binary] = IPAddrStr + ":" + portStr;
                        }
                        break;
                    case 5:
                        {
                            //Event ID 5 
                            //IscsiID - ptr to iSCSI_CONNECTION instance
                            //NtStatus 
                            //ReasonStr 
                            string NTSTATUSStr = extractNTSTATUSStringFromBinary(bytes, iSCSIPrtBinDataOffset);

                            //iSCSIPrt EventID 5 is all about Login connection error
                            //and therefore does not have ISCSIName at offset 44. 
                            //The Name and related data starts at 40
                            row[COLUMN_Binary] = string.Empty; //VolumeName.. Not present in these event data
                            // Event 5 has no name, so only the NTSTATUS text is appended. The
                            // binary column is left empty.
                            row.Add(NTSTATUSStr);
                            
                        }
                        break;
                    case 7:
                        {
                            string NTSTATUSStr = extractNTSTATUSStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            // The 4-byte NTSTATUS occupies 40 to 43, so the UTF-16 name begins at
                            // 44.
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + 4);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add(NTSTATUSStr);
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 9:
                        {
                            // Event ID 9 
                            // SpcSenseCode - displayed using FormatMessage API
                            // VolumeName
                            // 
                            int cdblen = bytes.Count() > iSCSIPrtBinDataOffset ? CdbLengthFromOpcode(bytes[iSCSIPrtBinDataOffset]) : 0;
                            // The CDB length comes from the top three bits of the opcode at byte
                            // 40, and is zero when the data is too short or the opcode group has
                            // no known length. Zero is replaced by 10 so that the name offset
                            // below still moves past a CDB.
                            if (cdblen == 0)
                            {
                                cdblen = COLUMN_10;
                            }
                            string SCSIOpCodeStr = extractSCSIOpCodeStringFromBinary(bytes, iSCSIPrtBinDataOffset);

                            // The CDB spans cdblen bytes from 40, and the iSCSI name starts right
                            // after it. For example, opcode 0x28 gives a length of 10, so the name
                            // is read from 50.
                            CDBDeserializer cdb = new CDBDeserializer(bytes, iSCSIPrtBinDataOffset, cdblen);
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + cdblen);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);
                            row[COLUMN_Binary] = volumeName;
                            row.Add("CDB:[" + cdb.ToString(" ") + "]");
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 10:
                        {
                            // Event ID 10 
                            // EirRecvdMaxFrameErrorRate)
                            // EirRecvdMaxFrameErrorRate) 
                            // ResponseCode 
                            // ISCSIName 
                            string IsidString = extractHexStringFromBinary(bytes, iSCSIPrtBinDataOffset + 8, 6);
                            // The ISID is dumped as 12 hex digits from the 6 bytes at 48. TSIH at
                            // 54 and the reason code at 76 are read big-endian through FromBinary.
                            ushort Tsih = FromBinary(bytes, iSCSIPrtBinDataOffset + 14, true);
                            ushort ReasonCode = FromBinary(bytes, iSCSIPrtBinDataOffset + 36, true);
                            // The reason code is converted to text through SCSILoginResponseCodes,
                            // whose table is defined outside this file.
                            string SCSIConnectionErrorCode = SCSILoginResponseCodes.find(ReasonCode, true);
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + 48);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            // The text takes the form "Status:0x<code>;<text>;isid=0x<12 hex
                            // digits>;tsih=0x<hex>". Numbers are lowercase hex without padding.
                            row.Add("Status:0x" + ReasonCode.ToString("x") + ";" + SCSIConnectionErrorCode + ";isid=0x" + IsidString + ";tsih=0x" + Tsih.ToString("x"));
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 12:
                        {
                            //WMIIscsiPrtConnection::SendEvent
                            //ANSI_STRING RespString 
                            // ANSI char* RespStrings: "low inbound key""no inbound key"

                            string respStr1 = extractANSIStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            // The second string starts after the UTF-8 byte count of the first
                            // string plus one, which skips its zero terminator. The two strings
                            // are joined with no separator.
                            string respStr2 = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + Encoding.UTF8.GetByteCount(respStr1) + 1);

                            row[COLUMN_Binary] = respStr1 + respStr2;
                        }

                        break;
                    case 20:
                        {
                            // Event ID 20 
                            // GetICOHandleISCSINameStr Start of Unicode String (WCHAR)
                            // 
                            // SrbStatus 
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add("");
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 27:
                        {
                            // iSCSIPrt Connection Failure;Event ID 27 
                            //IP == TargetAddress;port == port;
                            //   Login: NTSTATUS STATUS_IO_TIMEOUT (C00000B5);Reason: Timeout;IPAddress: 0.0.0.0;port:0
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, 70);
                            // The name for event 27 is read from the absolute offset 70, which is
                            // 30 bytes past the usual start at 40, rather than from a position
                            // relative to iSCSIPrtBinDataOffset.
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add("");
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 28:
                        {
                            // Login State Transition; Event ID 28 
                            // NInitialLoginStageto; NCurrentLoginStageTo 
                            // ISCSIStatus  
                            //  ISCSIName  
                            ushort SCSILoginCode = FromBinary(bytes, iSCSIPrtBinDataOffset + 36, true);
                            string ReasonCode = SCSILoginResponseCodes.find(SCSILoginCode, true);
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + 48);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            // Only the raw login status code is written, in lowercase hex. The
                            // first appended column holds it and the second holds the name.
                            row.Add("Status:0x" + SCSILoginCode.ToString("x"));
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 34:
                        {
                            // Session reconnected; Event ID 34 
                            // ISCSIName
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add("");
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 39:
                        {
                            // The iSCSI session was terminated; Event ID 39 
                            // ISCSIName
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add("");
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 43:
                        {
                            // Negotiation failed during login; iSCSI 43 
                            // bStatsErr + LoginParameterNames
                            uint bStatsErr = bytes[iSCSIPrtBinDataOffset + 0];

                            // Only the single byte at 40 is shown, in lowercase hex with a "0x"
                            // prefix.
                            row[COLUMN_Binary] = "0x" + bStatsErr.ToString("x");
                        }
                        break;
                    case 44:
                        {
                            // Target SNACK request rejected during command transfer
                            // Target SNACK request rejected during data recovery in the digest section; ; Event ID 44 
                            // DataSN TargetTransferTag ISCSIStatus CheckType ALIGNUP(HeaderNegotiatedDigest.DataDigest) & CHECK_DATA_DIGEST 
                            uint DataSN = bytes[iSCSIPrtBinDataOffset + 0];

                            // As in event 43, only the first byte at offset 40 is reported.
                            row[COLUMN_Binary] = "0x" + DataSN.ToString("x");
                        }
                        break;
                    case 49:
                        {
                            // Session indexes of all failed sessions Scsi Port - loginIndex data dump; ; Event ID 49 
                            // 
                            // status errors and indexes as shown per iSCSI_LOGIN_STATUS_CLASSId
                            // 
                            // Status  : Event ID 45 Target Address , Port, NTSTATUS, SCSI checksum error occurred
                            // ErrorCode : Event ID 46 " NTSTATUS, SCSI checksum error occurred
                            // ClosingCode:  Event ID 47 Target Address , Port, NTSTATUS

                            uint Status = bytes[iSCSIPrtBinDataOffset + 0];
                            row[COLUMN_Binary] = "";
                            // The binary column is cleared, and the byte at 40 goes into the first
                            // appended column.
                            row.Add("0x" + Status.ToString("x"));
                        }
                        break;
                    case 63:
                        {
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add("");
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 67:
                        // Event 67 is recognised, so it is not listed as unprocessed, but its
                        // binary column keeps the raw hex text.
                        break;
                    case 70:
                        {
                            string NTSTATUSStr = extractNTSTATUSStringFromBinary(bytes, iSCSIPrtBinDataOffset);
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + 4);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add(NTSTATUSStr);
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 71:
                        {
                            // The guard only requires a byte past offset 40. Fewer than four bytes
                            // there still make ToUInt32 throw, and the method's catch handles it.
                            uint MSiSCSIStatusValue = bytes.Length > iSCSIPrtBinDataOffset ? BitConverter.ToUInt32(bytes, iSCSIPrtBinDataOffset) : 0;
                            string MSiSCSIStatusStr = MSiSCSIStatusClass.find(MSiSCSIStatusValue, true);
                            string ISCSINameStr = extractUnicodeStringFromBinary(bytes, iSCSIPrtBinDataOffset + 4);
                            string volumeName = ParseVolumeNameFromIQN(ISCSINameStr);

                            row[COLUMN_Binary] = volumeName;
                            row.Add(MSiSCSIStatusStr);
                            row.Add(ISCSINameStr);
                        }
                        break;
                    case 129:
                        {
                            // Only an empty description or the literal "None" is replaced, and the
                            // text is built from the Data column. A description already supplied
                            // by the export is kept.
                            if (string.IsNullOrEmpty(row[COLUMN_Desc]) || string.Compare(row[COLUMN_Desc], "None") == 0)
                            {
                                row[COLUMN_Desc] = "Device has stopped responding. Reset to device," + row[COLUMN_Data] + " was issued by storport.sys";
                            }
                            string binaryStr = row[COLUMN_Binary];
                            row[COLUMN_Binary] = "";
                            row.Add("");
                            row.Add("");
                            // The original hex text is moved into the third appended column, and
                            // two empty columns are added in front of it.
                            row.Add(binaryStr);
                        }
                        break;

                    default:
                        // Unknown event IDs are recorded so Analyze can list them. The row itself
                        // is written unchanged.
                        iSCSIPrtUnprocessedEvents[eventID] = eventID;
                        iSCSIPrtUnprocessedEvents[eventID] = iSCSIPrtUnprocessedEvents[eventID] + 1;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure in decoding is reported with the event ID and source, and the row is
                // then still written by Analyze.
                Console.WriteLine("Error processing EventID={0} for {1}. Message {2}", row[COLUMN_EventID], row[COLUMN_Source], ex.Message);
            }
        }
        /// <summary>
        /// Decodes mpio event data. Every case writes "SlNum:&lt;serial&gt;" into the binary
        /// column, or leaves it empty when no serial is known, looked up by the Data column. Cases
        /// may append one value, and a description of "None" is replaced with a fixed explanation.
        /// Event 1 is the only case that adds to the serial map.
        /// </summary>
        private void processMPIO(CsvRow row)
        {
            try
            {
                byte[] bytes = Enumerable.Range(0, row[COLUMN_Binary].Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(row[COLUMN_Binary].Substring(x, 2), 16)).ToArray();
                int eventID = int.Parse(row[COLUMN_EventID]);

                switch (eventID)
                {
                    case 1:
                        //mpio_created();
                        {
                            // The serial number is a zero-terminated byte string at offset 40.
                            string SlNum = extractANSIStringFromBinary(bytes, MPIOBinDataOffset);
                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            if (!string.IsNullOrEmpty(row[COLUMN_Data]))
                            {
                                // The map entry is only stored when Data is non-empty. Later mpio
                                // rows with the same Data value then show this serial.
                                dictMPIODiskToSerialNum[row[COLUMN_Data]] = SlNum;
                            }
                            // The fixed explanation is only used when the export left the
                            // description as "None".
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "<MPIODisk#> created";
                            }
                        }
                        break;
                    case 2:
                        {
                            //mpio_path_added();
                            int Path_Count = bytes[MPIOBinDataOffset];
                            string SlNum = string.Empty;
                            // When the key is missing, TryGetValue leaves SlNum null, and the
                            // IsNullOrEmpty test below turns that into an empty binary column.
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            //MPIO V1 event thinks SL# is [row[COLUMN_Data]] 
                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            // The path count is the single byte at offset 40, so counts above 255
                            // cannot appear here.
                            row.Add("PathCount:" + Path_Count.ToString());
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "Added device to MPIODisk#. DumpData contains the current number of paths.";
                            }
                        }
                        break;
                    case 16:
                        {
                            //mpio_path_failed_over();
                            uint PathID = bytes.Length > MPIOBinDataOffset ? BitConverter.ToUInt32(bytes, MPIOBinDataOffset) : 0;
                            // PathID above is read as four bytes at 40 in machine byte order, and
                            // stays 0 when the data ends at or before offset 40.
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            //MPIO V1 event thinks SL# is [row[COLUMN_Data]] 
                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("Failed PathID:0x" + PathID.ToString("x"));
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "A fail-over on <MPIODisk#> occurred.";
                            }
                        }
                        break;
                    case 17:
                        {
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            //MPIO V1 event thinks SL# is [row[COLUMN_Data]] 
                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "<MPIODisk#> is currently in a degraded state. One or more paths have failed, though the process is now complete.";
                            }

                        }
                        break;
                    case 18:
                        {
                            uint PathID = bytes.Length > MPIOBinDataOffset ? BitConverter.ToUInt32(bytes, MPIOBinDataOffset) : 0;
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            //MPIO V1 event thinks SL# is [row[COLUMN_Data]] 
                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("Failed PathID:0x" + PathID.ToString("x"));
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "A Single Path Fail-Over is being attempted on MPIODisk#.";
                            }
                        }
                        break;
                    case 22:
                        {
                            // Events 22 and 23 take their NTSTATUS from offset 20, not from
                            // MPIOBinDataOffset.
                            int index = 20;

                            string status = extractNTSTATUSStringFromBinary(bytes, index);
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add(status);
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "A fail-over on MPIODisk# was attempted, however the attempt failed. The devices will be removed.";
                            }
                        }
                        break;
                    case 23:
                        {
                            int index = 20;
                            string status = extractNTSTATUSStringFromBinary(bytes, index);
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add(status);
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "All paths have failed. MPIODisk# will be removed.";
                            }
                        }
                        break;
                    case 25:
                        {
                            uint PathID = bytes.Length > MPIOBinDataOffset ? BitConverter.ToUInt32(bytes, MPIOBinDataOffset) : 0;
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            //MPIO V1 event thinks SL# is [row[COLUMN_Data]] 
                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("PathID:0x" + PathID.ToString("x"));
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "Requests that were queued to MPIODisk# have failed during resubmission.";
                            }

                        }
                        break;
                    case 32://MPIO_DEVICE_PATH_RETURNED_ALTERNATE : // c9msg
                        {
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "<dsm> DSM failed to return a Path to MPIODisk#";
                            }
                        }
                        break;
                    case 33:
                        {
                            //mpio_device_path_returned_bogus
                            uint PathID = bytes.Length > MPIOBinDataOffset ? BitConverter.ToUInt32(bytes, MPIOBinDataOffset) : 0;
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("PathID:0x" + PathID.ToString("x"));
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "<dsm> returned a bogus Path to MPIODisk#";
                            }
                        }
                        break;
                    case 37: // c12msg  -DsmnNotification
                        {
                            // The notification type is the byte at offset 40, converted to a name
                            // by DSM_NOTIFICATION_TYPEClass.
                            int NotficationPathEvent = bytes[MPIOBinDataOffset];
                            string Notfication = DSM_NOTIFICATION_TYPEClass.find(NotficationPathEvent, true);
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("DSM_NOTIFICATION_TYPE:" + Notfication);
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "%2 is attempting an operation on %1. The Type is noted in the dump data";
                            }
                        }
                        break;
                    case 45:
                        {
                            //DsmNotificationVerbose
                            int NotficationPathEvent = bytes[MPIOBinDataOffset];
                            string Notfication = DSM_NOTIFICATION_TYPEClass.find(NotficationPathEvent, true);
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("DSM_NOTIFICATION_TYPE:" + Notfication);
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "<dsm> attempted an operation on MPIODisk#1.  This has occurred %3 times in the past %4 seconds. The Type is noted in the dump data.";
                            }
                        }
                        break;
                    case 46:
                        {
                            //DsmNotificationTypePath
                            int PathCount = bytes[MPIOBinDataOffset];
                            // As in event 2, the path count for event 46 is the single byte at
                            // offset 40.
                            string SlNum = string.Empty;
                            dictMPIODiskToSerialNum.TryGetValue(row[COLUMN_Data], out SlNum);

                            row[COLUMN_Binary] = (string.IsNullOrEmpty(SlNum) ? "" : "SlNum:") + SlNum;
                            row.Add("PathCount:" + PathCount.ToString());
                            if (row[COLUMN_Desc].CompareTo("None") == 0)
                            {
                                row[COLUMN_Desc] = "Path %2 was removed from %1 due to a PnP event. The dump data contains the current number of paths.";
                            }
                        }
                        break;
                    default:
                        // Unknown mpio event IDs are recorded for the console report and written
                        // unchanged.
                        MPIOUnprocessedEvents[eventID] = eventID;
                        MPIOUnprocessedEvents[eventID] = MPIOUnprocessedEvents[eventID] + 1;
                        break;
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing EventID={0} for {1}. Message {2}", row[COLUMN_EventID], row[COLUMN_Source], ex.Message);
            }
        }
        /// <summary>
        /// MSiSCSI rows are routed here, but no decoding takes place, so they are written exactly
        /// as read.
        /// </summary>
        private void processMSiSCSI(CsvRow row)
        {
        }
        /// <summary>
        /// Decodes Disk events. Event 153 is summarised from fixed bytes starting at 40. Every
        /// other Disk event ID goes to processDiskEventWithSrb, which only changes the row when the
        /// dump is at least 0x88 bytes long.
        /// </summary>
        private void processDiskEvent(CsvRow row)
        {
            try
            {
                byte[] bytes = Enumerable.Range(0, row[COLUMN_Binary].Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(row[COLUMN_Binary].Substring(x, 2), 16)).ToArray();
                int eventID = int.Parse(row[COLUMN_EventID]);
                switch (eventID)
                {
                    case 153:
                        {
                            // Event ID 153
                            // VolumeName + UniqueErrStr
                            // SCSIStatus_ptr + Srb_ptr + N-CDB + SenseCodeStr_ptr
                            // Start Offset 40
                            //   End Offset n 
                            // 
                            int SCSIStatusValue = bytes[41];
                            // The SCSI status is the byte at 41, the SRB status is the byte at 42
                            // and the CDB opcode is the byte at 43. Each one is converted to text
                            // by its lookup class.
                            int SrbValue = bytes[42];
                            int CDBValue = bytes[43];
                            // The zero-terminated string read from 40 is stored in the serial map
                            // below, not written to the row.
                            string volumeName = extractANSIStringFromBinary(bytes, 40);
                            // The output takes the form
                            // "OpCode:<name>;Srb=<name>;SCSIStatus=<name>", and the sense data is
                            // appended when enough bytes remain.
                            row[COLUMN_Binary] = "OpCode:" + SCSIOpCodes.find(CDBValue, true) 
                                + ";Srb=" + SrbStatusClass.find(SrbValue, true)
                                + ";SCSIStatus=" + SCSIStatusClass.find(SCSIStatusValue, true);
                            // Sense data is only decoded when at least 58 bytes (44 + 0x0E) are
                            // present, so a shorter dump gives just the three fields.
                            if (bytes.Length >= (44 + 0xe))
                            {
                                SCSISenseCodeDeserializer scsicode = new SCSISenseCodeDeserializer(bytes, 44);
                                row[COLUMN_Binary] += ";SenseData=[" + scsicode.ToString(true, " ") + "]";
                            }
                            if (!string.IsNullOrEmpty(row[COLUMN_Data]))	// skip this for NT5.1,NT5.2 machines
                            {
                                // This stores a volume name in the same map that mpio events read
                                // as "SlNum". A later mpio row with the same Data value will
                                // therefore show this string.
                                dictMPIODiskToSerialNum[row[COLUMN_Data]] = volumeName;
                            }
                        }
                        break;
                    default:
                        {
                            // An empty result means the dump was too short, and in that case the
                            // raw hex text stays in the column.
                            string diskEventWithCsiStatus = processDiskEventWithSrb(bytes);
                            if (!string.IsNullOrEmpty(diskEventWithCsiStatus))
                            {
                                row[COLUMN_Binary] = diskEventWithCsiStatus;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing EventID={0} for {1}. Message {2}", row[COLUMN_EventID], row[COLUMN_Source], ex.Message);
            }
        }
        /// <summary>
        /// Decodes a disk error dump of at least 0x88 (136) bytes into one semicolon-separated
        /// string, and returns an empty string for anything shorter. Each field comes from a fixed
        /// offset: the operation at 0, the I/O error status at 0x0C, the unique NTSTATUS at 0x10,
        /// the retry count at 0x14, the bad sector at 0x20, the request block at 0x38 and the sense
        /// data at 0x78.
        /// </summary>
        private string processDiskEventWithSrb(byte[] bytes)
        {
            string res = String.Empty;
            int requiredLength = 0x88;

            if (bytes.Length >= requiredLength)
            {
                // The first byte maps 3 to READ, 4 to WRITE and 15 to IOCTL. Any other value is
                // shown in hex, so 0x09 gives "Unknown Operation:0x9".
                int opcode = bytes[0];
                string operationStr = string.Empty;
                if (opcode == 3)
                    operationStr = "READ";
                else if (opcode == 4)
                    operationStr = "WRITE";
                else if (opcode == 15)
                    operationStr = "IOCTL";
                else
                    operationStr = "Unknown Operation:0x" + opcode.ToString("x");

                string NTIOErrorStr = extractNTIOErrorStatusClassStringFromBinary(bytes, 0xc);
                string NTStatusStrUnique = extractNTSTATUSStringFromBinary(bytes, 0x10); // EventSrbStatus.UniqueErrorValue
                // The retry count is a four-byte value in machine byte order. The length check
                // above ensures that every fixed offset used here lies inside the array.
                uint NumberOfRetries = BitConverter.ToUInt32(bytes, 0x14); // RetryCount

                //if NumberOfRetries is zero we need to tell user that the request will be need to be retried and thus the NTSTATUS will reflect that
                string NTStatusStrFinal;
                // A retry count of zero gives a fixed text. Any other count means the same four
                // bytes at 0x14 are looked up as an NTSTATUS.
                if (NumberOfRetries == 0)
                    NTStatusStrFinal = "0x0,The request will be retried"; // STATUS_SUCCESS
                else
                    NTStatusStrFinal = extractNTSTATUSStringFromBinary(bytes, 0x14);


                // Parse out the SCSI_REQUEST_BLOCK
                SCSI_REQUEST_BLOCKDeserializer srb = new SCSI_REQUEST_BLOCKDeserializer(bytes, 0x38);

                // Parse the SenseInfoBuffer out of the Err structure
                SCSISenseCodeDeserializer senseInfo = new SCSISenseCodeDeserializer(bytes, 0x38 + 0x40);

                // Report the location of the bad sector if available
                string badSectorStr = extractLONGLONGStringFromBinary(bytes, 0x20, true);

                // When the request block has no CDB, the null-conditional leaves "CDB:[]" empty
                // instead of throwing.
                res = "Operation:" + operationStr +
                        "; Final NTSTATUS:" + NTStatusStrFinal +
                        "; NTIOErrorSTATUS:" + NTIOErrorStr +
                        "; CDB:[" + srb.cdbInfo?.ToString(" ") + "]" +
                        "; SCSI_REQUEST_BLOCK:[" + srb.ToString(" ") + "]" +
                        "; SenseData:[" + senseInfo.ToString(true, " ") + "]" +
                        "; BadSector:" + badSectorStr +
                        "; UniqueNTSTATUS:" + NTStatusStrUnique;
            }

            return res;
        }
        /// <summary>
        /// Decodes Emulex driver events, of which only event 11 is handled. Every other event ID
        /// from these sources is written unchanged and is not added to any unprocessed-event
        /// report.
        /// </summary>
        private void processELXFC(CsvRow row)
        {
            try
            {
                byte[] bytes = Enumerable.Range(0, row[COLUMN_Binary].Length).Where(x => x % 2 == 0).Select(x => Convert.ToByte(row[COLUMN_Binary].Substring(x, 2), 16)).ToArray();
                int eventID = int.Parse(row[COLUMN_EventID]);

                switch (eventID)
                {
                    case 11://Logentry for Emulex Firmware Event 5Ah, XYZ.
                            // Bytes 16 to 19 give the event code and three supplemental bytes,
                            // each as two uppercase hex digits. For example, 5A 01 02 03 gives
                            // "EmulexEventCode: 5Ah - Supplemental Data: 01h 02h 03h - " followed
                            // by the code's name. A dump of fewer than 20 bytes throws, and the
                            // catch reports it.
                            string EmulexEventCodeStr = String.Format("EmulexEventCode: {0:X2}h - Supplemental Data: {1:X2}h {2:X2}h {3:X2}h - {4}", bytes[16], bytes[17], bytes[18], bytes[19], EmulexEventCodeClass.find((uint)bytes[16]));
                            row.Add(EmulexEventCodeStr);
                            break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing EventID={0} for {1}. Message {2}", row[COLUMN_EventID], row[COLUMN_Source], ex.Message);
            }
        }
        /// <summary>
        /// Decodes UTF-16LE from offset to the end of the array, but leaves out the last two bytes,
        /// which drops one terminating null character. When fewer than two bytes follow the offset,
        /// the count is negative, GetString throws, and the result is empty.
        /// </summary>
        private string extractUnicodeStringFromBinary(byte[] bytes, int offset)
        {
            string valueStr = string.Empty;
            try
            {
                if (bytes.Length > offset)
                {
                    valueStr = Encoding.Unicode.GetString(bytes, offset, bytes.Length - offset - 2);
                }
            }
            catch (Exception)
            {
            }

            return valueStr;
        }
        /// <summary>
        /// Takes the text after the first ':' and before the last "-v" in an iSCSI name. For
        /// example, "abc:vol7-v1" gives "vol7". A name without a colon or without "-v" is returned
        /// whole.
        /// </summary>
        public string ParseVolumeNameFromIQN(string iqn)
        {
            String volumeName = iqn; // default.
            int startPos = iqn.IndexOf(':') + 1;
            if (startPos > 0)
            {
                // sometimes ISCSINameStr is empty; 
                int endPos = iqn.LastIndexOf("-v");
                // If the last "-v" comes before the colon, the length is negative and Substring
                // throws. This method catches nothing, so the exception reaches the caller's
                // catch.
                if (endPos > -1)
                {
                    volumeName = iqn.Substring(startPos, endPos - startPos);
                }
            }
            return volumeName;
        }

        //
        // ASCII string
        // Example: c12nc
        // this is for logging "DSMInfoPerSystemTable".
        private string extractANSIStringFromBinary(byte[] bytes, int offset)
        {
            // Reads bytes from offset up to the first zero byte, or to the end of the array, and
            // decodes them as UTF-8. For example, 41 42 00 43 gives "AB". An offset at or past the
            // end gives an empty string.
            string valueStr = string.Empty;
            try
            {
                if (bytes.Length > offset)
                {
                    // UTF8 ... no wide characters.
                    int length = 0;
                    for (int i = offset; i < bytes.Length; i++)
                    {
                        if (bytes[i] == 0)
                        {
                            break;
                        }
                        length++;
                    }
                    valueStr = Encoding.UTF8.GetString(bytes, offset, length);
                }
            }
            catch (Exception)
            {
            }
            return valueStr;
        }

        /// <summary>
        /// Decodes exactly length bytes as UTF-8, with no terminator scan. If offset plus length
        /// runs past the array, GetString throws and the result is empty.
        /// </summary>
        private string extractANSIStringFromBinary(byte[] bytes, int offset, int length)
        {
            string valueStr = string.Empty;
            try
            {
                if (bytes.Length > offset)
                {
                    valueStr = Encoding.UTF8.GetString(bytes, offset, length);
                }

            }
            catch (Exception)
            {
            }
            return valueStr;
        }

        private string extractIPAddressFromBinary(byte[] bytes, int offset)
        {
            string valueStr = string.Empty;
            try
            {
                for (int i = offset; i < offset + 4; i++)
                {
                    int subnetvalue = ((int)bytes[i]);
                    valueStr = valueStr + subnetvalue.ToString();
                    valueStr = valueStr + '.';
                }
                // Removes the dot added after the fourth number.
                valueStr = valueStr.TrimEnd(new char[] { '.' });
            }
            catch (Exception)
            {
            }

            return valueStr;
        }

        /// <summary>
        /// Reads two bytes in machine byte order, which is little-endian on x86 and x64, as an
        /// unsigned decimal string. Out-of-range input gives an empty string.
        /// </summary>
        private string extractUSHORTStringFromBinary(byte[] bytes, int offset)
        {
            string valueStr = string.Empty;
            try
            {
                valueStr = BitConverter.ToUInt16(bytes, offset).ToString();
            }
            catch (Exception)
            {
            }

            return valueStr;
        }

        /// <summary>
        /// Reads four bytes as a signed 32-bit decimal string in machine byte order, and returns an
        /// empty string when fewer than four bytes remain.
        /// </summary>
        private string extractLONGStringFromBinary(byte[] bytes, int offset)
        {
            string valueStr = string.Empty;
            try
            {
                valueStr = BitConverter.ToInt32(bytes, offset).ToString();
            }
            catch (Exception)
            {
            }

            return valueStr;
        }

        /// <summary>
        /// Reads eight bytes as a signed 64-bit value. In hex, 4096 gives "0x1000", and a negative
        /// value shows all 16 hex digits of its two's-complement form. Short input gives an empty
        /// string.
        /// </summary>
        private string extractLONGLONGStringFromBinary(byte[] bytes, int offset, bool inHex)
        {
            string valueStr = string.Empty;
            try
            {
                long longValue = BitConverter.ToInt64(bytes, offset);
                if (inHex)
                    valueStr = "0x" + longValue.ToString("x");
                else
                    valueStr = longValue.ToString();
            }
            catch (Exception)
            {
            }

            return valueStr;
        }

        /// <summary>
        /// Reads four bytes as an unsigned value and returns the text that NTIOErrorStatusClass
        /// gives for it, or an empty string if the read or lookup throws.
        /// </summary>
        private string extractNTIOErrorStatusClassStringFromBinary(byte[] bytes, int offset)
        {
            string valueStr = string.Empty;
            try
            {
                uint value = BitConverter.ToUInt32(bytes, offset);
                valueStr = NTIOErrorStatusClass.find(value, true);
            }
            catch (Exception)
            {
            }

            return valueStr;
        }

        /// <summary>
        /// Reads four bytes as an unsigned value and returns the text that NTStatusClass gives for
        /// it. Every NTSTATUS in this class is decoded through here, so short data yields an empty
        /// string rather than an exception.
        /// </summary>
        private string extractNTSTATUSStringFromBinary(byte[] bytes, int offset)
        {
            string valueStr = string.Empty;
            try
            {
                uint value = BitConverter.ToUInt32(bytes, offset);
                valueStr = NTStatusClass.find(value, true);
            }
            catch (Exception)
            {
            }

            return valueStr;
        }

        /// <summary>
        /// Converts the opcode byte at offset, together with any service action that SCSIOpCodes
        /// finds in the following bytes, into an opcode name. The result is empty on failure.
        /// </summary>
        private string extractSCSIOpCodeStringFromBinary(byte[] bytes, int offset)
        {
            string res = string.Empty;
            int opCode = 0;

            try
            {
                opCode = bytes[offset];
                int? serviceAction = SCSIOpCodes.GetCdbServiceAction(bytes, offset);
                res = SCSIOpCodes.find(opCode, serviceAction, true);
            }
            catch (Exception)
            {
            }

            return res;
        }

        /// <summary>
        /// The CDB length comes from the top three bits of the opcode, its group code. For example,
        /// 0x28 &gt;&gt; 5 = 1 gives 10, 0x88 &gt;&gt; 5 = 4 gives 16, 0xA0 &gt;&gt; 5 = 5 gives
        /// 12, and 0x12 &gt;&gt; 5 = 0 gives 6. Groups 3, 6 and 7 return 0, and callers must handle
        /// that.
        /// </summary>
        public static int CdbLengthFromOpcode(byte Opcode)
        {
            int result = 0;

            switch (Opcode >> 5)
            {
                case 0: result = 6; break;	// 000b == 6
                case 1:
                case 2:
                    result = 10; break;	// 001b,010b == 10
                case 4: result = 16; break;	// 100b == 16
                case 5: result = 12; break;	// 101b == 12
            }

            return result;
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits with no separator, so 0x0A 0xFF gives
        /// "0AFF". If the range passes the end of the array, the bytes read before the failure are
        /// returned.
        /// </summary>
        private string extractHexStringFromBinary(byte[] bytes, int offset, int length)
        {
            string valueStr = string.Empty;
            try
            {
                for (int i = offset; i < offset + length; i++)
                {
                    valueStr += bytes[i].ToString("X2");
                }
            }
            catch (Exception)
            {
            }
            return valueStr;
        }

        /// <summary>
        /// Copies two bytes from offset and reverses them before converting. On a little-endian
        /// machine this reads them big-endian, so 0x01 0x02 gives 0x0102 = 258. Every call in this
        /// class passes true. If fewer than two bytes remain, the result is 0.
        /// </summary>
        private ushort FromBinary(byte[] bytes, int offset, bool bigEndian)
        {
            ushort value = 0;
            try
            {
                byte[] val = new byte[sizeof(ushort)];
                int valIndex = 0;
                for (int i = offset; i < offset + sizeof(ushort); i++)
                {
                    val[valIndex++] = bytes[i];
                }

                if (bigEndian)
                {
                    Array.Reverse(val);
                    value = BitConverter.ToUInt16(val, 0);
                }
            }
            catch (Exception)
            {
            }



            return value;
        }
    }
}
