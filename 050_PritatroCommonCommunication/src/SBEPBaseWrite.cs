/*
 * Writes a block of data to device memory over SBEP. ExecuteMessage builds a write frame from
 * InternalDataToWrite and InternalStartAddress, opens the executor's port and sends the frame.
 * When a reply is expected, it reads the reply's opcode and lets ParseReplyMessage turn it into a
 * result. The frame is rebuilt on every call, and OperationFlag chooses between the 3-byte address
 * form and the explicit 4-byte form. OperationResult ends as the result of the first step that
 * fails, or of the reply parse.
 */
using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Writes InternalDataToWrite to device memory at InternalStartAddress. Derived classes fill
    /// the data in BuildWriteMessageBuffer.
    /// </summary>
    public abstract class SBEPBaseWrite : SBEPBaseMessage
    {
        #region Private Fields
        private UInt32 _myStartAddress;
        #endregion

        #region IMessage Members

        public override void ExecuteMessage()
        {
            // Steps run only while bCanGo holds, so a failed build or send leaves its own result
            // in OperationResult.
            bool bCanGo = true;
            TetraMsgOpResult result = BaseBuildCommandMessage();
            UInt16 usUopCode = 0x0;
            if (result != TetraMsgOpResult.TETRA_SUCCESS)
            {
                bCanGo = false;
            }
            if (bCanGo && !Executor.OpenPort())
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_TL_OPEN_PORT_FAILED;
            }
            if (bCanGo)
            {
                result = Executor.SendRequest(true, MyCommandBuffer, hasReply, out _myReplyMessageBuffer);
                if (result != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }
            // When hasReply is false, the send result stands. The opcode is read, and the reply
            // parsed, only when a reply was requested. If Get_uOpCode fails, its result is kept.
            if (bCanGo && hasReply)
            {
                result = SBEPCommon.Get_uOpCode(_myReplyMessageBuffer, out usUopCode);
                if (result == TetraMsgOpResult.TETRA_SUCCESS)
                {
                    result = ParseReplyMessage(_myReplyMessageBuffer, usUopCode);
                }
            }
            OperationResult = result;
        }

        #endregion

        #region Properties
        protected UInt32 InternalStartAddress
        {
            get { return _myStartAddress; }
            set { _myStartAddress = value; }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Fills the data to write (into MyCommandBuffer, which the caller hands to
        /// InternalDataToWrite).
        /// </summary>
        protected virtual TetraMsgOpResult BuildWriteMessageBuffer()
        {
            // The base version fills nothing and reports TETRA_ERR_EXCEPTION, so a derived class
            // that relies on it must override it.
            return TetraMsgOpResult.TETRA_ERR_EXCEPTION;
        }

        /// <summary>
        /// [opcode(2) count(2) address(3, explicit form 4) data checksum]: count is the number of
        /// bytes after it, every field big-endian.
        /// </summary>
        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            byte[] data = InternalDataToWrite;
            // A null payload stops the build with TETRA_INVALID_DATA_BUFFER and leaves
            // MyCommandBuffer as it was.
            if (data == null)
            {
                OperationResult = TetraMsgOpResult.TETRA_INVALID_DATA_BUFFER;
                return OperationResult;
            }

            UInt16 usSbepCommand = (UInt16)SBEPCommand.SBEP_WRITE;
            int nStartAddressSize = 3;
            if ((OperationFlag & SBEPOperationFlag.SBEP_FLASH_EXPLICIT_MANIPULATION_SEPCIFY) > 0)
            {
                usSbepCommand = (UInt16)SBEPCommand.SBEP_EXTL_WRITE;
                nStartAddressSize = 4;
            }

            // The count covers everything after the count field. For example, with a 3-byte
            // address, 10 data bytes and a checksum the count is 14, and the frame is 4 + 14 = 18
            // bytes.
            UInt16 count = (UInt16)(nStartAddressSize + data.Length + (AddCheckSum ? 1 : 0));
            byte[] frame = new byte[4 + count];

            TetraMsgOpResult result = SBEPCommon.ReverseBytesAndCopy(frame, 0, BitConverter.GetBytes(usSbepCommand), 0, 2);
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = SBEPCommon.ReverseBytesAndCopy(frame, 2, BitConverter.GetBytes(count), 0, 2);
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = SBEPCommon.ReverseBytesAndCopy(frame, 4, BitConverter.GetBytes(_myStartAddress), 0, nStartAddressSize);
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                // The data starts right after the address, at offset 7 or 8, which leaves the last
                // byte free for the checksum when one is added.
                Array.Copy(data, 0, frame, 4 + nStartAddressSize, data.Length);
                if (AddCheckSum)
                {
                    SBEPCommon.AddCheckSum(frame);
                }
                // MyCommandBuffer is replaced only after every field has been written
                // successfully.
                MyCommandBuffer = frame;
            }

            OperationResult = result;
            return result;
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, UInt16 uOpCode)
        {
            TetraMsgOpResult result;
            // Only the opcode is checked here; the buffer itself is not read.
            switch (uOpCode)
            {
                case (UInt16)SBEPCommand.SBEP_WRITE_ACK:
                case (UInt16)SBEPCommand.SBEP_EXTL_WRITE_ACK:
                    result = TetraMsgOpResult.TETRA_SUCCESS;
                    break;
                case (UInt16)SBEPCommand.SBEP_CONFIG_NAK:
                    result = TetraMsgOpResult.TETRA_SBEP_CMD_NAK_FLASH_ACCESS;
                    break;
                default:
                    result = TetraMsgOpResult.TETRA_SBEP_UNKNOWN_CMD;
                    break;
            }

            // Any reply that is not a write ACK logs the device status under this class's name.
            if (result != TetraMsgOpResult.TETRA_SUCCESS)
            {
                LogStatusInformation("SBEPBaseWrite");
            }
            OperationResult = result;
            return result;
        }
        #endregion
    }
}
