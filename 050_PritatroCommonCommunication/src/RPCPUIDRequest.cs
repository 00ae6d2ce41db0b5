/*
 * Requests a terminal's control-head identity and decodes the reply into a terminal type, a
 * serial-number string and a die-ID string. ExecuteMessage drives the exchange: it builds a fixed
 * four-byte command and hands it to Executor.SendRequest with the inherited HasCommand and
 * hasReply flags. It parses the reply only when the send succeeded. ParseReplyMessage fills the
 * three fields behind the read-only properties, so those properties keep their empty or unknown
 * defaults until a parse succeeds.
 */
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication
{
    public class RPCPUIDRequest : RPBaseMessage
    {
        private RPTerminalType _terminalType;
        private string _chSN;
        private string _chDieID;

        /// <summary>
        /// Stores the pipe through the inherited TransportPipe property; with the parameterless
        /// constructor the caller must assign a pipe before ExecuteMessage.
        /// </summary>
        public RPCPUIDRequest(ICommunicationPipe transPipe)
        {
            TransportPipe = transPipe;
            _terminalType = RPTerminalType.RP_UNKNOWN_TERMINAL;
            _chSN = string.Empty;
            _chDieID = string.Empty;
        }

        public RPCPUIDRequest()
        {
            _terminalType = RPTerminalType.RP_UNKNOWN_TERMINAL;
            _chSN = string.Empty;
            _chDieID = string.Empty;
        }
        public RPTerminalType TerminalType
        {
            get { return _terminalType; }
        }

        public string ControlHeadSN
        {
            get { return _chSN; }
        }

        public string ControlHeadDieID
        {
            get { return _chDieID; }
        }

        #region IRPMessage Members

        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("RPProtocol.CPUIDRequest");
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            //first build the Command Message buffer from the message body
            BuildCommandMessageInternal();
            //second Send the message and then wait for the message.
            //using sendRequest don't need to check whether the message need to get response from terminal
            result = Executor.SendRequest(HasCommand, MyCommandBuffer, hasReply, out _myReplyMessageBuffer);
            //last Parse the message read from the terminal
            if (result != TetraMsgOpResult.TETRA_RP_SUCCESS)
            {
                bCanGo = false;
            }
            if (bCanGo)
            {
                // Parsing runs only after a successful send, so a failed exchange leaves the three
                // fields at their previous values and OperationResult carries the send error
                // instead.
                result = ParseReplyMessage(_myReplyMessageBuffer);
            }
            OperationResult = result;

            // The performance entry is written whether or not the exchange succeeded.
            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("RPProtocol.CPUIDRequest", "");
        }

        #endregion

        #region Private Method Implementation
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            // The request carries no variable data, so the buffer is rebuilt identically on every
            // call.
            MyCommandBuffer = new byte[4];
            MyCommandBuffer[0] = 0x00;
            MyCommandBuffer[1] = 0x00;
            MyCommandBuffer[2] = 0x01;
            MyCommandBuffer[3] = 0x06;
            return TetraMsgOpResult.TETRA_RP_SUCCESS;
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer)
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            int nIndex = 0;
            int nCHIDLen = 0; //byte number of CHIDDB
            // A null reply fails with TETRA_INVALID_DATA_BUFFER before any index is read.
            if (null == buffer)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
            }
            if (bCanGo)
            {
                nIndex = 3;
                // Byte 3 holds the reply's message type; anything other than 0x07 is rejected
                // before any field is read.
                if (0x07 != buffer[nIndex])
                {
                    bCanGo = false;
                    result = TetraMsgOpResult.TETRA_WRONG_MESSAGE_TYPE;
                }
            }
            if (bCanGo)
            {
                //the length is just the sequence number in the execution
                nIndex = 12;
                // Byte 12 packs two values: half of it is the CHIDDB byte count and its lowest bit
                // is the terminal type. For example, 0x05 gives a count of 2 and a type value of
                // 1. A byte of 0 or 1 gives a count of zero and fails with
                // TETRA_WRONG_ELEMENT_LENGTH.
                nCHIDLen = buffer[nIndex] / 2; //byte number
                if (0 == nCHIDLen)
                {
                    bCanGo = false;
                    result = TetraMsgOpResult.TETRA_WRONG_ELEMENT_LENGTH;
                }
                if (bCanGo)
                {
                    try
                    {
                        _terminalType = (RPTerminalType)(buffer[nIndex] % 2);
                    }
                    catch
                    {
                        _terminalType = RPTerminalType.RP_UNKNOWN_TERMINAL;
                    }
                    // Data starts at byte 13, just after the packed length byte.
                    nIndex++;

                    switch (_terminalType)
                    {
                        case RPTerminalType.RP_HF_CONTROL_HEAD:
                            // For this terminal type the serial number is read 16 bytes past the
                            // start of data, at byte 29. The die ID is read 8 bytes later, at byte
                            // 37, and only when the serial number was decoded successfully.
                            nIndex += 16;
                            result = GetCHSNString(buffer, nIndex, out _chSN);
                            if (result != TetraMsgOpResult.TETRA_RP_SUCCESS)
                            {
                                bCanGo = false;
                            }
                            if (bCanGo)
                            {
                                nIndex += 8;
                                result = GetCHDieID(buffer, nIndex, out _chDieID);
                            }
                            break;
                        default:
                            // Any other type takes the die ID from the 16 raw bytes 13 through 28,
                            // formatted as 32 upper-case hex digits, and leaves the serial number
                            // unchanged.
                            _chDieID = string.Empty;
                            for (int i = 13; i < 29; i++)
                            {
                                _chDieID += string.Format("{0:X2}", buffer[i]);
                            }
                            result = TetraMsgOpResult.TETRA_RP_SUCCESS;
                            break;
                    }
                }
            }

            return result;
        }

        private TetraMsgOpResult GetCHDieID(byte[] data, int offset, out string dieID)
        {
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            dieID = string.Empty;
            // The die-ID indicator bits must all be set in the first byte at offset; otherwise the
            // result is TETRA_WRONG_BIT_INDICATION and dieID stays empty.
            if (RPIDMask.RP_DIE_ID_MASK == (data[offset] & RPIDMask.RP_DIE_ID_MASK))
            {
                result = GetDieIDFromIndicationID(data, offset, out dieID);
            }
            else
            {
                result = TetraMsgOpResult.TETRA_WRONG_BIT_INDICATION;
            }
            return result;
        }

        private TetraMsgOpResult GetCHSNString(byte[] data, int offset, out string chSN)
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            bool bVaild = true;
            chSN = string.Empty;
            // IsVaildID reports two things separately: whether the call worked and whether the ID
            // is valid. A call failure is returned unchanged, and chSN stays empty.
            result = IsVaildID(data, offset, out bVaild);
            if (result != TetraMsgOpResult.TETRA_RP_SUCCESS)
            {
                bCanGo = false;
            }
            if (bCanGo)
            {
                if (!bVaild)
                {
                    //shall fill with "FFFFFFFFFFFFFFFF", the same as PST used to do
                    chSN = "FFFFFFFFFFFFFFFF";
                    result = TetraMsgOpResult.TETRA_RP_SUCCESS;
                }
                else if (RPIDMask.RP_SERIAL_NUMBER_MASK == (data[offset] & RPIDMask.RP_ID_SCHEME_MASK))
                {
                    // A valid ID is decoded only when the scheme bits of its first byte equal the
                    // serial-number pattern; any other scheme gives TETRA_WRONG_BIT_INDICATION.
                    result = GetSNFromIndicationID(data, offset, out chSN);
                }
                else
                {
                    result = TetraMsgOpResult.TETRA_WRONG_BIT_INDICATION;
                }
            }
            return result;
        }
        #endregion
    }
}
