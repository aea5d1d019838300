using System;
using MellaTia;

namespace MSVDSWrapper
{
    public partial class NimVDSErrorProcessor
    {
        /// <summary>
        /// Returns the text for a VDS HRESULT: the VDSErrorCode name for the codes VDSAdapter
        /// returns, otherwise the system text for the code, followed by the code in hex.
        /// </summary>
        /// <param name="hr">VDS error code</param>
        static public string GetErrorMessageString(int hr)
        {
            uint code = unchecked((uint)hr);
            string text = Enum.IsDefined(typeof(VDSErrorCode), code) ?
                ((VDSErrorCode)code).ToString() : NimbleResourceManager.GetWin32ErrorMessage(hr);
            return string.Format("{0} (hr=0x{1:X8})", text, code);
        }
    }
}
