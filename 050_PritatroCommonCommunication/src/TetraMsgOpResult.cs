namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Result of a TETRA serial operation (SBEP, AT and RP messages, their executors and pipes).
    /// The success members of the protocols are one value, 0, since the messages compare the
    /// results of each other's steps with any of them; the failures are numbered in order.
    /// </summary>
    public enum TetraMsgOpResult
    {
        TETRA_SUCCESS = 0,
        MSG_OPOK = 0,
        RESULT_SUCCESS = 0,
        TETRA_RP_SUCCESS = 0,

        MSG_OPERROR,
        MSG_OPNOTOPENED,
        MSG_PORTNOTOPENED,
        MSG_OPNULLBUFFER,
        MSG_OPTIMEOUT,
        MSG_OPREADERROR,
        MSG_OPWRITEERROR,
        MSG_OPWRITEINCOMPLETE,
        MSG_SENDERROR,
        MSG_SENDPARTIALERROR,
        MSG_SENDTIMEOUT,
        MSG_SBEPINVALIDMESSAGE,
        MSG_CHECKSUMINVALID,

        RESULT_INTERNAL_FAILURE,
        RESULT_AT_ERROR,
        RESULT_AT_NO_RESPONSE,

        TETRA_ERR_EXCEPTION,
        TETRA_INVALID_DATA_BUFFER,
        TETRA_NO_TRANSPORT_LAYER,
        TETRA_TL_INVALID_PORT,
        TETRA_TL_OPEN_PORT_FAILED,
        TETRA_TL_SEND_CMD_FAILED,
        TETRA_TL_INVALID_SEND_LENGTH,
        TETRA_TL_RECEIVE_FAILED,
        TETRA_TL_RECEIVE_ERROR,
        TETRA_WRONG_MESSAGE_TYPE,
        TETRA_WRONG_ELEMENT_LENGTH,
        TETRA_WRONG_BIT_INDICATION,
        TETRA_RP_WRONG_LENGTH,
        TETRA_RP_CMD_REJECT_BAD_BATTERY,
        TETRA_RP_CMD_REJECT_EMERGENCY,
        TETRA_SBEP_CMD_NAK_ERASE,
        TETRA_SBEP_CMD_NAK_FLASH_ACCESS,
        TETRA_SBEP_UNKNOWN_CMD,
    }
}
