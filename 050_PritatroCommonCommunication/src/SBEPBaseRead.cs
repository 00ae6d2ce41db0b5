/*
 * Reads a block of device memory over SBEP. ExecuteMessage builds a read frame from
 * InternalStartAddress and ExpectedReadLength, opens the executor's port and sends the frame. It
 * then takes the reply's opcode with SBEPCommon.Get_uOpCode and hands the reply to
 * ParseReplyMessage, which copies the data into ReceivedData. Both properties must be set before
 * ExecuteMessage, because the frame is rebuilt on every call. OperationFlag chooses between the
 * 3-byte address form and the explicit 4-byte form.
 */
using System;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// Reads ExpectedReadLength bytes of device memory from InternalStartAddress. Derived classes
    /// set both before ExecuteMessage and take the bytes from ReceivedData afterwards.
    /// </summary>
    public abstract class SBEPBaseRead : SBEPBaseMessage
    {
        #region Private Fields
        private UInt32 _myStartAddress;
        private UInt16 _myReadLength;
        private byte[] _myReceivedData;
        #endregion

        #region IMessage Members

        public override void ExecuteMessage()
        {
            // Each step runs only while bCanGo holds, so the result of the first step that fails
            // is the one left in OperationResult.
            bool bCanGo = true;
            TetraMsgOpResult result = BaseBuildCommandMessage();
            UInt16 usUopCode = 0x0;
            if (result != TetraMsgOpResult.TETRA_SUCCESS)
            {
                bCanGo = false;
            }
            // A port that fails to open is reported as TETRA_TL_OPEN_PORT_FAILED.
            if (bCanGo && !Executor.OpenPort())
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_TL_OPEN_PORT_FAILED;
            }
            if (bCanGo)
            {
                // The reply is stored in the inherited _myReplyMessageBuffer field, and
                // ParseReplyMessage later reads it from there. The hasReply flag decides whether a
                // reply is read at all.
                result = Executor.SendRequest(true, MyCommandBuffer, hasReply, out _myReplyMessageBuffer);
                if (result != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }
            if (bCanGo)
            {
                result = SBEPCommon.Get_uOpCode(_myReplyMessageBuffer, out usUopCode);
                if (result != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }
            if (bCanGo)
            {
                // The opcode tells a data ACK apart from a NAK or an unknown reply.
                result = ParseReplyMessage(_myReplyMessageBuffer, usUopCode);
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

        protected UInt16 ExpectedReadLength
        {
            get { return _myReadLength; }
            set { _myReadLength = value; }
        }

        /// <summary>
        /// The data bytes of the last read ACK (without header and checksum).
        /// </summary>
        protected byte[] ReceivedData
        {
            get { return _myReceivedData; }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// [opcode(2) length(2) address(3, explicit form 4) checksum], every field big-endian.
        /// </summary>
        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            UInt16 usSbepCommand = (UInt16)SBEPCommand.SBEP_READ;
            // Without the explicit flag the address takes 3 bytes, and the explicit commands use
            // 4.
            int nStartAddressSize = 3;
            if ((OperationFlag & SBEPOperationFlag.SBEP_FLASH_EXPLICIT_MANIPULATION_SEPCIFY) > 0)
            {
                usSbepCommand = (UInt16)SBEPCommand.SBEP_EXTL_READ;
                nStartAddressSize = 4;
            }

            // Opcode and length take 2 bytes each, so the frame is 7 bytes in the 3-byte form and
            // 8 in the explicit form. One more trailing byte is reserved when AddCheckSum is set,
            // giving 8 or 9.
            int byteNumToAssign = 2 + 2 + nStartAddressSize;
            MyCommandBuffer = new byte[AddCheckSum ? byteNumToAssign + 1 : byteNumToAssign];

            // Each field is written only if the one before it succeeded. Since a new byte array
            // starts zeroed, a failure leaves the remaining bytes at zero.
            TetraMsgOpResult result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 0, BitConverter.GetBytes(usSbepCommand), 0, 2);
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 2, BitConverter.GetBytes(_myReadLength), 0, 2);
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS)
            {
                result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 4, BitConverter.GetBytes(_myStartAddress), 0, nStartAddressSize);
            }
            if (result == TetraMsgOpResult.TETRA_SUCCESS && AddCheckSum)
            {
                SBEPCommon.AddCheckSum(MyCommandBuffer);
            }

            OperationResult = result;
            return result;
        }

        /// <summary>
        /// A read ACK is [opcode(2) count(2) data checksum]: ReceivedData is the data.
        /// </summary>
        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, UInt16 uOpCode)
        {
            TetraMsgOpResult result;

            // Five bytes is the smallest possible ACK: opcode (2), count (2) and checksum (1),
            // with no data.
            if (null == buffer || buffer.Length < 5)
            {
                result = TetraMsgOpResult.TETRA_RP_WRONG_LENGTH;
            }
            else
            {
                switch (uOpCode)
                {
                    case (UInt16)SBEPCommand.SBEP_READ_ACK:
                    case (UInt16)SBEPCommand.SBEP_EXTL_READ_ACK:
                        // The data length comes from the buffer length, not from the count field.
                        // For example, a 261-byte ACK gives 256 data bytes, taken from offset 4 up
                        // to the byte before the checksum.
                        _myReceivedData = new byte[buffer.Length - 5];
                        Array.Copy(buffer, 4, _myReceivedData, 0, _myReceivedData.Length);
                        result = TetraMsgOpResult.TETRA_SUCCESS;
                        break;
                    // A CONFIG NAK means the device refused the flash access.
                    case (UInt16)SBEPCommand.SBEP_CONFIG_NAK:
                        result = TetraMsgOpResult.TETRA_SBEP_CMD_NAK_FLASH_ACCESS;
                        break;
                    default:
                        result = TetraMsgOpResult.TETRA_SBEP_UNKNOWN_CMD;
                        break;
                }

                // Any reply that is not a read ACK logs the device status under this class's name.
                if (result != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    LogStatusInformation("SBEPBaseRead");
                }
            }

            OperationResult = result;
            return result;
        }
        #endregion
    }
}
