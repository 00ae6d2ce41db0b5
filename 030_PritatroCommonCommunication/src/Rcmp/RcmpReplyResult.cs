// The sequence managers take a message's reply result as their own result (IOControllerFlash
// returns XcmpRadioUpdateControl.ReplyResult as a SequenceManagerResult): both names stand for
// one enum.
global using SequenceManagerResult = Pritatro.Common.Communication.RcmpReplyResult;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The result byte of an RCMP/XCMP reply. A message that has not been answered reports
    /// OperationFailed.
    /// </summary>
    public enum RcmpReplyResult : byte
    {
        Success = 0x00,
        SUCCEEDED = Success,
        Ok = Success,
        RMResultSuccess = Success,
        OperationFailed = 0x01,
        OpCodeNotSupported = 0x02,
    }
}
