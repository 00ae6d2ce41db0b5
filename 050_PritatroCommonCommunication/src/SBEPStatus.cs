/*
 * Sends the status request through Executor and keeps the status byte of the reply. ExecuteMessage
 * runs its steps in order: build the frame, open the port, send, read the reply's opcode, then
 * parse. Each step runs only while the one before it returned success, and whichever result stops
 * the chain is stored in OperationResult.
 */
using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Asks the device for its status byte ([F1 0A cs], answered by [F2 8A status cs]).
    /// </summary>
    public class SBEPStatus : SBEPBaseMessage
    {
        /// <summary>
        /// Stays 0 until a reply parses, then holds the last byte that parsed; a failed parse
        /// leaves it unchanged.
        /// </summary>
        private byte _myStatus;

        public byte Status
        {
            get { return _myStatus; }
        }

        public override void ExecuteMessage()
        {
            UInt16 usUopCode = 0x0;
            TetraMsgOpResult result = BaseBuildCommandMessage();
            if (result == TetraMsgOpResult.TETRA_SUCCESS && !Executor.OpenPort())
            {
                result = TetraMsgOpResult.TETRA_TL_OPEN_PORT_FAILED;
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = Executor.SendRequest(true, MyCommandBuffer, hasReply, out _myReplyMessageBuffer);
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = SBEPCommon.Get_uOpCode(_myReplyMessageBuffer, out usUopCode);
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = ParseReplyMessage(_myReplyMessageBuffer, usUopCode);
            }
            OperationResult = result;
        }

        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            // The third byte is allocated, and holds the checksum, only when AddCheckSum is set.
            MyCommandBuffer = new byte[AddCheckSum ? 3 : 2];
            // BitConverter puts the low byte first, so a value of 0x1234 gives 34 12, and the
            // reversed copy writes 12 34, which is big-endian.
            TetraMsgOpResult result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 0, BitConverter.GetBytes((UInt16)SBEPCommand.SBEP_STATUS), 0, 2);
            if (result == TetraMsgOpResult.TETRA_SUCCESS && AddCheckSum)
            {
                SBEPCommon.AddCheckSum(MyCommandBuffer);
            }
            return result;
        }

        /// <summary>
        /// Not logged through LogStatusInformation, which itself sends this request.
        /// </summary>
        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, UInt16 uOpCode)
        {
            // Any other opcode, or a reply shorter than three bytes, keeps this result and leaves
            // the status untouched.
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_SBEP_UNKNOWN_CMD;
            if (uOpCode == (UInt16)SBEPCommand.SBEP_STATUS_ACK && buffer.Length >= 3)
            {
                _myStatus = buffer[2];
                result = TetraMsgOpResult.TETRA_SUCCESS;
            }
            OperationResult = result;
            return result;
        }
    }
}
