/*
 * Reads a four-byte value at a fixed address through the SBEPBaseRead machinery and splits it into
 * two big-endian 16-bit numbers, exposed as FlashVID and FlashPID. ExecuteMessage covers direct
 * execution and ParseReplyMessage covers reply parsing. Each one first runs the base step, then
 * decodes only when OperationResult is MSG_OPOK. On any failure both fields keep their previous
 * values, which are zero after construction.
 */
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPFlashType : SBEPBaseRead
    {
        ushort _myFlashVID;
        ushort _myFlashPID;

        readonly uint FLAH_TYPE_START_ADDRESS = 0xFFFFFF02;

        public SBEPFlashType() : base()
        {
            _myFlashVID = 0;
            _myFlashPID = 0;
            InternalStartAddress = FLAH_TYPE_START_ADDRESS;
            // This length matches the exact-length check done after the read; a reply of any other
            // size is turned into MSG_OPERROR.
            ExpectedReadLength = 4;          
        }

        public SBEPFlashType(ICommunicationPipe transPipe) : base()
        {
            _myFlashVID = 0;
            _myFlashPID = 0;
            InternalStartAddress = FLAH_TYPE_START_ADDRESS;
            ExpectedReadLength = 4;    
            TransportPipe = transPipe;
        }

        public ushort FlashVID { get { return _myFlashVID; } }

        public ushort FlashPID { get { return _myFlashPID; } }

        public uint StartAddress { get { return InternalStartAddress; } }

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.FlashType");

            base.ExecuteMessage();

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                if (ReceivedData.Length == 4)
                {
                    // Bytes 0 and 1 give the VID with the high byte first. A reply 01 20 22 7E
                    // yields VID 0x0120 and PID 0x227E.
                    _myFlashVID = (ushort)(ReceivedData[0] << 8 | ReceivedData[1]);
                    _myFlashPID = (ushort)(ReceivedData[2] << 8 | ReceivedData[3]);
                }
                else
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.FlashType", "");
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, ushort uOpCode)
        {
            // The base return value is ignored; the decision below reads OperationResult, which
            // the base call sets.
            base.ParseReplyMessage(buffer, uOpCode);

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                // The received data is also kept in the base reply buffer field before it is
                // decoded.
                _myReplyMessageBuffer = ReceivedData;

                if (ReceivedData.Length == 4)
                {
                    _myFlashVID = (ushort)(_myReplyMessageBuffer[0] << 8 | _myReplyMessageBuffer[1]);
                    _myFlashPID = (ushort)(_myReplyMessageBuffer[2] << 8 | _myReplyMessageBuffer[3]);
                }
                else
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }

            return OperationResult;
        }

        #endregion
    }
}
