/*
 * Decodes an 88-byte SCSI request block from a byte buffer at a given offset. The constructor
 * checks that enough bytes remain, then copies them into unmanaged memory and marshals them into a
 * private sequential struct. `convert` copies the header fields into public fields and sets
 * `IsValid`, and the constructor then hands the bytes at offset + 72 to `CDBDeserializer`.
 * `ToString(string)` turns the decoded fields into one line of text, using the status lookup
 * classes for readable names.
 */
using System;
using System.Runtime.InteropServices;

namespace FenneTix.ErrorHelper
{
    class SCSI_REQUEST_BLOCKDeserializer
    {
        /// <summary>
        /// Equals the struct's marshalled size (the byte ranges below end at 88). `convert`
        /// compares the block's own Length field against it.
        /// </summary>
        private static int SIZEOF_SCSI_REQUEST_BLOCK = 88;
        /// <summary>
        /// Start of the 16-byte Cdb array in the layout below; the constructor adds it to the
        /// caller's offset to find the command bytes.
        /// </summary>
        private static int CDBOFFSET_IN_SCSI_REQUEST_BLOCK = 72;
        /// <summary>
        /// The byte ranges in the field comments assume no padding. That holds because every field
        /// already falls on its natural alignment: the Int64 fields start at 24, a multiple of 8.
        /// Pointer-sized fields are stored as Int64, so the layout is 88 bytes whether the process
        /// is 32- or 64-bit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        private struct SCSI_REQUEST_BLOCK
        {
            public UInt16 Length;                //0-2
            public Byte Function;                //2-3
            public Byte SrbStatus;               //3-4
            public Byte ScsiStatus;              //4-5
            public Byte PathId;                  //5-6
            public Byte TargetId;                //6-7
            public Byte Lun;                     //7-8
            public Byte QueueTag;                //8-9
            public Byte QueueAction;             //9-10
            public Byte CdbLength;               //10-11
            public Byte SenseInfoBufferLength;   //11-12
            public UInt32 SrbFlags;              //12-16
            public UInt32 DataTransferLength;    //16-20
            public UInt32 TimeOutValue;          //20-24
            public Int64 DataBuffer;             //24-32
            public Int64 SenseInfoBuffer;        //32-40
            public Int64 NextSrb;                //40-48
            public Int64 OriginalRequest;        //48-56
            public Int64 SrbExtension;           //56-64
            public UInt32 Internal;              //64-68
            public UInt32 Reserved;              //68-72
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public Byte[] Cdb;                   //72-88
        }
        /// <summary>
        /// Defaults to false and is set to true only by `convert` once the Length check passes. An
        /// early return or an exception in the constructor therefore leaves it false and every
        /// other field zero.
        /// </summary>
        public bool IsValid;
        public Int32 Function;
        public Int32 SrbStatus;
        public Int32 ScsiStatus;
        public Int32 PathId;
        public Int32 TargetId;
        public Int32 Lun;
        public Int32 QueueTag;
        public Int32 QueueAction;
        public Int32 CdbLength;
        public Int32 SenseInfoBufferLength;
        public UInt32 SrbFlags;
        public UInt32 DataTransferLength;
        public UInt32 TimeOutValue;
        /// <summary>
        /// Stays null when the constructor returns or throws before the last step of its try block.
        /// </summary>
        public CDBDeserializer cdbInfo;

        /// <summary>
        /// Widens each byte field to Int32, so those values range from 0 to 255. For example, a
        /// CdbLength byte of 0x0A becomes 10.
        /// </summary>
        private void convert(SCSI_REQUEST_BLOCK input)
        {
            // A block whose declared Length is below 88 (for example 80) is treated as invalid,
            // and none of its fields are copied.
            if (input.Length < SIZEOF_SCSI_REQUEST_BLOCK)
            {
                this.IsValid = false;
                return;
            }
            this.IsValid = true;
            Function = (Int32)input.Function;
            SrbStatus = (Int32)input.SrbStatus;
            ScsiStatus = (Int32)input.ScsiStatus;
            PathId = (Int32)input.PathId;
            TargetId = (Int32)input.TargetId;
            Lun = (Int32)input.Lun;
            QueueTag = (Int32)input.QueueTag;
            QueueAction = (Int32)input.QueueAction;
            CdbLength = (Int32)input.CdbLength;
            SenseInfoBufferLength = (Int32)input.SenseInfoBufferLength;
            SrbFlags = (UInt32)input.SrbFlags;
            DataTransferLength = (UInt32)input.DataTransferLength;
            TimeOutValue = (UInt32)input.TimeOutValue;
        }

        public SCSI_REQUEST_BLOCKDeserializer(byte[] bytes, int offset)
        {
            IntPtr unmanagedBytes = IntPtr.Zero;
            SCSI_REQUEST_BLOCK my_scsi_request_block = new SCSI_REQUEST_BLOCK();
            try
            {
                // Rejects buffers too short to hold a whole block. For example, a 100-byte buffer
                // with offset 20 leaves 80 bytes, which is fewer than 88, so the constructor
                // returns with `IsValid` false and `cdbInfo` null.
                if (bytes.Length <= offset || (bytes.Length - offset) <
                    System.Runtime.InteropServices.Marshal.SizeOf(my_scsi_request_block))
                {
                    return;
                }

                // The struct holds a ByValArray, so the bytes are copied into unmanaged memory and
                // marshalled with PtrToStructure rather than reinterpreted in place.
                unmanagedBytes = Marshal.AllocHGlobal(Marshal.SizeOf(my_scsi_request_block));
                Marshal.Copy(bytes, offset, unmanagedBytes, Marshal.SizeOf(my_scsi_request_block));
                my_scsi_request_block =
                                    (SCSI_REQUEST_BLOCK)Marshal.PtrToStructure(unmanagedBytes, typeof(SCSI_REQUEST_BLOCK));
                convert(my_scsi_request_block);
                // Runs even when `convert` marked the block invalid. The CDB length passed on
                // comes from the block's own CdbLength byte, not from the fixed 16-byte array
                // size.
                cdbInfo = new CDBDeserializer(bytes, offset + CDBOFFSET_IN_SCSI_REQUEST_BLOCK, my_scsi_request_block.CdbLength);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in SCSI_REQUEST_BLOCK DeSerialize={0}", ex.Message);
            }
            finally
            {
                // Runs on every path, including the early return and the exception path. The
                // pointer is non-zero only when the allocation happened, so memory is freed only
                // when it was actually allocated.
                if(unmanagedBytes != IntPtr.Zero)
                {
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(unmanagedBytes);
                    unmanagedBytes = IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// This is an overload rather than an override. A call with no arguments binds to the
        /// inherited `object.ToString`, so callers need to pass a separator to get this text.
        /// </summary>
        public string ToString(string fieldSeparator = " ")
        {
            string resultString = string.Empty;
            string line1 = string.Empty;
            string line2 = string.Empty;
            try
            {
                // Any block that failed to decode produces a fixed message instead of zeroed
                // fields.
                if (this.IsValid == false)
                {
                    resultString += "SCSI_REQUEST_BLOCK is not valid";
                    return resultString;
                }
                // The function, SRB status and SCSI status are shown as names from the lookup
                // classes, with `true` passed as those classes' second argument.
                resultString += "SrbFunction:" + SrbStatusClass.findSrbFunction(this.Function, true) + fieldSeparator;
                resultString += "SrbStatus:" + SrbStatusClass.find(this.SrbStatus, true) + fieldSeparator;
                resultString += "SCSIStatus:" + SCSIStatusClass.find(this.ScsiStatus, true) + fieldSeparator;
                line1 = SCSISenseCodesClass.findAdditonalSenseCode(this.ScsiStatus, false) + fieldSeparator;
                // Address and queue fields are printed in lowercase hex with a "0x" prefix, while
                // lengths and the timeout stay in decimal.
                resultString += "PathId:"+"0x"+PathId.ToString("x")+ " TargetId:"+ "0x" +TargetId.ToString("x")+" Lun:"+ "0x" +Lun.ToString("x") + fieldSeparator;
                resultString += "QueueTag:"+ "0x" + QueueTag.ToString("x") +" QueueAction:" + "0x" + QueueAction.ToString("x") + " CdbLength:" + CdbLength.ToString() + fieldSeparator;
                resultString += "SenseBufferLen:" + SenseInfoBufferLength.ToString()+ " SrbFlags:"+ "0x" + SrbFlags.ToString("x") +" DataTransferLength:"+DataTransferLength.ToString()+ fieldSeparator;
                // No separator follows the last field, so the result does not end with one.
                resultString += "TimeOutValue:" + TimeOutValue.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error converting SCSIRequestBlock to String={0}", ex.Message);
                return resultString;
            }
            return resultString;
        }
    }

}
