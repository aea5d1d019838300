using System;
using System.Linq;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// Decodes one SCSI command block out of a larger buffer. Only READ(10), WRITE(10), READ(16)
    /// and WRITE(16) get LBA and block count; every other known size keeps just the raw bytes as
    /// hex. Any other CDBLen leaves IsValid false.
    /// </summary>
    public class CDBDeserializer
    {
        #region CDB Constants
        private static int SIZEOF_CDB6 = 6;     // Length of a 6 byte SCSI CDB
        private static int SIZEOF_CDB10 = 10;   // Length of a 10 byte SCSI CDB
        private static int SIZEOF_CDB12 = 12;   // Length of a 12 byte SCSI CDB
        private static int SIZEOF_CDB16 = 16;   // Length of a 16 byte SCSI CDB

        private static int CDB10_LogicalBlock_Offset = 2; // The offset from the start of CDB where the Logical Block Address (LBA) begins for a 10 byte CDB
        private static int CDB10_TransferLength_Offset = 7; // The offset from the start of CDB where the Numbers of blocks to be transferred for a 10 byte CDB
        private static int CDB16_LogicalBlock_Offset = 2; // The offset from the start of CDB where the Logical Block Address (LBA) begins for a 16 byte CDB
        private static int CDB16_TransferLength_Offset = 10; // The offset from the start of CDB where the Numbers of blocks to be transferred for a 16 byte CDB
        #endregion


        // The SCSI opcodes being analyzed. We only care about I/O commands.
        // For a list of commands, see http://en.wikipedia.org/wiki/SCSI_command
        public bool IsValid;       // CDBDeserializer Validity Indicator.  IsValid=false Indicates this SCSI CDB was not deserialized correctly
        public Int32 OpCode;         // SCSI CDB Opcode is 1 byte with values 0x00 to 0xFF 
        public Int32? ServiceAction = null; // SCSI CDB ServiceAction is 1 byte with values 0x00 to 0xFF 
        public UInt64? LogicalBlock = null;   // The LBA for this IO. Format of LBA depends on SCSI Command CDB Size
        public UInt32? NumBlocks = null;     // The number of Blocks worth of this IO
        public string CommandHexString = String.Empty; // SCSI command in hex string
        /// <summary>
        /// The CDB is read from bytes starting at offset; CDBLen picks the layout and is not
        /// checked against the array length, so a short buffer throws inside the try and leaves
        /// IsValid false.
        /// </summary>
        public CDBDeserializer(byte[] bytes, Int32 offset, Int32 CDBLen)
        {

            try
            {
                // The opcode is read before the length is checked, so even an unsupported length
                // needs at least one byte at offset.
                OpCode = bytes[offset];
                ServiceAction = SCSIOpCodes.GetCdbServiceAction(bytes, offset);
                if (CDBLen == SIZEOF_CDB10)  // 10 byte SCSI CDB
                {

                    switch (OpCode)
                    {
                        // 40 is 0x28 and 42 is 0x2A, the 10 byte read and write opcodes.
                        case 40: // Read Type IOs
                        case 42: // Write Type IOs

                            // Logical Block Address is 4 bytes long starting after the OP Code
                            byte[] lbaBytes = new byte[4];
                            Buffer.BlockCopy(bytes, offset + CDB10_LogicalBlock_Offset, lbaBytes, 0, lbaBytes.Length);
                            Array.Reverse(lbaBytes, 0, lbaBytes.Length); // Reverse order is network order
                            // ToInt32 is signed, so an LBA with the top bit set becomes negative
                            // and sign-extends when widened; the mask below restores it. Example:
                            // FF FF FF FF gives -1, widened 0xFFFFFFFFFFFFFFFF, masked 0xFFFFFFFF.
                            LogicalBlock = (UInt64)BitConverter.ToInt32(lbaBytes, 0); // Convert to native format
                            LogicalBlock = LogicalBlock & 0xFFFFFFFF; // last 32 bits of 64 bit LBA is significant, remove the other 32 bits

                            // Number of blocks to read
                            byte[] lenBytes = new byte[2];
                            Buffer.BlockCopy(bytes, offset + CDB10_TransferLength_Offset, lenBytes, 0, lenBytes.Length);
                            Array.Reverse(lenBytes, 0, lenBytes.Length); // Reverse order is network order
                            // Two big-endian bytes at offset 7; 00 08 gives 8 blocks.
                            NumBlocks = (UInt32)BitConverter.ToUInt16(lenBytes, 0); // Convert to native format
                            break;

                        // Commands other than read and write have no decoded LBA, so the hex dump
                        // is what ToString shows for them.
                        default: // CDB10
                            CommandHexString = System.BitConverter.ToString(bytes, offset, SIZEOF_CDB10);
                            break;
                    }
                    IsValid = true;
                }
                else if (CDBLen == SIZEOF_CDB16) // 16 byte SCSI CDB
                {

                    switch (OpCode)
                    {
                        // 136 is 0x88 and 138 is 0x8A, the 16 byte read and write opcodes.
                        case 136: // Read Type IOs
                        case 138: // Write Type IOs

                            // Logical Block Address is 8 bytes long starting after the OP Code
                            byte[] lbaBytes = new byte[8];
                            Buffer.BlockCopy(bytes, offset + CDB16_LogicalBlock_Offset, lbaBytes, 0, lbaBytes.Length);
                            Array.Reverse(lbaBytes, 0, lbaBytes.Length); // Reverse order is network order
                            // No mask is needed here: all 64 bits are the LBA, and the
                            // signed-to-unsigned cast keeps the same bit pattern.
                            LogicalBlock = (UInt64)BitConverter.ToInt64(lbaBytes, 0); // Convert to native format

                            // Number of blocks to read
                            byte[] lenBytes = new byte[4];
                            Buffer.BlockCopy(bytes, offset + CDB16_TransferLength_Offset, lenBytes, 0, lenBytes.Length);
                            Array.Reverse(lenBytes, 0, lenBytes.Length); // Reverse order is network order
                            // Four big-endian bytes at offset 10; the signed read is cast back, so
                            // 0xFFFFFFFF stays 4294967295.
                            NumBlocks = (UInt32)BitConverter.ToInt32(lenBytes, 0); // Convert to native format
                            break;

                        default: // CDB16
                            CommandHexString = System.BitConverter.ToString(bytes, offset, SIZEOF_CDB16);
                            break;
                    }
                    IsValid = true;
                }

                else if (CDBLen == SIZEOF_CDB6) // 6 byte SCSI CDB
                {
                    CommandHexString = System.BitConverter.ToString(bytes, offset, SIZEOF_CDB6);
                    IsValid = true;
                }
                else if (CDBLen == SIZEOF_CDB12) // 12 byte SCSI CDB
                {
                    CommandHexString = System.BitConverter.ToString(bytes, offset, SIZEOF_CDB12);
                    IsValid = true;
                }

                if (!IsValid)
                {
                    // Unknown SCSI command
                    return;
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console; the object stays usable with IsValid
                // false or with whatever fields were set before the throw.
                System.Console.WriteLine("Error in CDB DeSerialize={0}", e.Message);
            }
        }

        /// <summary>
        /// Builds one line from the fields that were set; null LBA, null block count or empty hex
        /// are left out rather than printed as zero.
        /// </summary>
        public string ToString(string fieldSeparator = " ")
        {
            string returnString = String.Empty;

            if (!IsValid)
            {
                returnString += "SCSICDB is not valid";
                return returnString;
            }

            returnString += "OpCode:" + SCSIOpCodes.find(OpCode, ServiceAction, true);

            if (!string.IsNullOrEmpty(CommandHexString))
            {
                returnString += fieldSeparator + "CDBBytes(Hex):" + CommandHexString;
            }

            if (LogicalBlock != null)
            {
                // The LBA is printed in lower-case hex without leading zeros, for example 0x1f40.
                returnString += fieldSeparator + "LBA:0x" + ((ulong)LogicalBlock).ToString("x");
            }

            if (NumBlocks != null)
            {
                returnString += fieldSeparator + "NumBlocks:" + NumBlocks.ToString();
            }

            return returnString;
        }
    }

}
