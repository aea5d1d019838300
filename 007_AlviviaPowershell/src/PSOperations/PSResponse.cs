/*
 * Base response; ErrorCode starts as MsgID.Success, so only failures need to set it.
 */
using MellaTia;

namespace Alvivia.Powershell.PSOperations
{
    public class PSResponse
    {
        public MsgID ErrorCode { get; set; }
        public string InternalErrorMessage { get; set; }
        public PSResponse()
        {
            this.ErrorCode = MsgID.Success;
        }

    }
}
