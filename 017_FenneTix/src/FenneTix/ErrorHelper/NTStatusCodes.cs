using System.Collections.Generic;

namespace FenneTix.ErrorHelper
{
    /// <summary>
    /// The NTSTATUS names that the storage stack reports in the event data the analyzer decodes.
    /// Codes without an entry come back from find as hex.
    /// </summary>
    internal static partial class NTStatusClass
    {
        private static Dictionary<uint, string> NTSTATUSToDefineDictionary = new Dictionary<uint, string>()
        {
            {0x00000000, "STATUS_SUCCESS"},
            {0x00000103, "STATUS_PENDING"},
            {0x80000011, "STATUS_DEVICE_BUSY"},
            {0xC0000001, "STATUS_UNSUCCESSFUL"},
            {0xC0000010, "STATUS_INVALID_DEVICE_REQUEST"},
            {0xC000000E, "STATUS_NO_SUCH_DEVICE"},
            {0xC0000022, "STATUS_ACCESS_DENIED"},
            {0xC000009A, "STATUS_INSUFFICIENT_RESOURCES"},
            {0xC000009C, "STATUS_DEVICE_DATA_ERROR"},
            {0xC000009D, "STATUS_DEVICE_NOT_CONNECTED"},
            {0xC00000A3, "STATUS_DEVICE_NOT_READY"},
            {0xC00000B5, "STATUS_IO_TIMEOUT"},
            {0xC0000120, "STATUS_CANCELLED"},
            {0xC0000185, "STATUS_IO_DEVICE_ERROR"},
            {0xC000020C, "STATUS_CONNECTION_DISCONNECTED"},
            {0xC000023A, "STATUS_CONNECTION_INVALID"},
            {0xC0000236, "STATUS_CONNECTION_REFUSED"},
            {0xC000023C, "STATUS_NETWORK_UNREACHABLE"},
            {0xC000023D, "STATUS_HOST_UNREACHABLE"},
            {0xC0000241, "STATUS_CONNECTION_ABORTED"},
        };
    }
}
