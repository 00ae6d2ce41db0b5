/*
 * Reads eight bytes at a fixed address and turns the first four into a 32-bit SessionID. The ID
 * stays 0 until a reply ends with MSG_OPOK and has exactly eight bytes. ExecuteMessage (direct
 * read) and ParseReplyMessage (reply parsing) carry identical decode steps, so a change to one
 * must be mirrored in the other to keep both paths consistent.
 */
using System;
using System.Text;

using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication 
{
    public class SBEPGetSessionID : SBEPBaseRead
    {
        /// <summary>
        /// Holds the last decoded ID. Its current value is also turned into the four-byte scratch
        /// buffer that the byte helper fills.
        /// </summary>
        uint _mySessionID;
        readonly uint SESSION_ID_ADDRESS = 0xFFFFFF1A;
        readonly ushort SESSION_ID_LENGTH = 8;

        public SBEPGetSessionID() : base()
        {
            InternalStartAddress = SESSION_ID_ADDRESS;
            ExpectedReadLength = SESSION_ID_LENGTH;
            _mySessionID = 0;
        }

        public SBEPGetSessionID(ICommunicationPipe transPipe) : base()
        {
            TransportPipe = transPipe;
            InternalStartAddress = SESSION_ID_ADDRESS;
            ExpectedReadLength = SESSION_ID_LENGTH;
            _mySessionID = 0;
        }

        public uint SessionID { get { return _mySessionID; } }

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.GetSessionID");

            base.ExecuteMessage();

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                byte[] receivedData = ReceivedData;
                // Any length other than eight, including a short reply, is reported as MSG_OPERROR
                // and leaves the ID unchanged.
                if (receivedData.Length == SESSION_ID_LENGTH)
                {
                    // Convert isn't clever enough to know its in big-endian.
                    // So reverse the bytes, then use suggested conversion.
                   
                    byte[] mySessionIDBuffer = BitConverter.GetBytes(_mySessionID);
                    // Only bytes 0–3 of the reply reach the helper; bytes 4–7 are received but not
                    // used. The helper's result becomes OperationResult, so a failure there fails
                    // the whole message. BitConverter.GetBytes only supplies a correctly sized
                    // four-byte buffer, and ToUInt32 then reads it in the machine's byte order.
                    OperationResult = SBEPCommon.ReverseBytesAndCopy(mySessionIDBuffer, 0, receivedData, 0, 4);
                    if (OperationResult == TetraMsgOpResult.MSG_OPOK)
                        _mySessionID = BitConverter.ToUInt32(mySessionIDBuffer, 0);
                }
                else
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }
            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.GetSessionID", "");                
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, ushort uOpCode)
        {
            base.ParseReplyMessage(buffer, uOpCode);

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                byte[] receivedData = ReceivedData;
                
                if (receivedData.Length == SESSION_ID_LENGTH)
                {
                    // Convert isn't clever enough to know its in big-endian.
                    // So reverse the bytes, then use suggested conversion.
                   
                    byte[] mySessionIDBuffer = BitConverter.GetBytes(_mySessionID);
                    // Same four-byte hand-off as in ExecuteMessage. The ID is updated only when
                    // the helper reports MSG_OPOK.
                    OperationResult = SBEPCommon.ReverseBytesAndCopy(mySessionIDBuffer, 0, receivedData, 0, 4);
                    if (OperationResult == TetraMsgOpResult.MSG_OPOK)
                        _mySessionID = BitConverter.ToUInt32(mySessionIDBuffer, 0);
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
