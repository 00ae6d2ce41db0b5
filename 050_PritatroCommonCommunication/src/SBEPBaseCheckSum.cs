/*
 * Builds and runs the flash checksum request shared by concrete checksum messages, then reads the
 * 16-bit checksum the device returns. A subclass sets InternalStartAddress and
 * InternalCalculateLength first. ExecuteMessage builds the command from them and from the
 * inherited OperationFlag and AddCheckSum settings, opens the port and sends through the inherited
 * executor. It then passes the reply's opcode to ParseReplyMessage. The parsed value is exposed to
 * subclasses through InternalCheckSum, and OperationResult records the outcome of the last step
 * that ran.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    public abstract class SBEPBaseCheckSum : SBEPBaseMessage
    {

        #region Private Fields
        private UInt32 _myStartAddress;
        private UInt32 _myCalcutateLength;
        private UInt16 _myCheckSumValue;


        #endregion

        #region IMessage Members

        public override void ExecuteMessage()
        {
            TetraMsgOpResult opResult = TetraMsgOpResult.TETRA_SUCCESS;
            bool bCanGo = true;
            UInt16 usUopCode = 0x0;
            opResult = BaseBuildCommandMessage();
            if (opResult != TetraMsgOpResult.TETRA_SUCCESS)
            {
                bCanGo = false;
            }
            // The port open is not gated on the build result, so it is attempted even after a
            // failed build. A failed open replaces any earlier error code with
            // TETRA_TL_OPEN_PORT_FAILED.
            if (!Executor.OpenPort())
            {
                bCanGo = false;
                opResult = TetraMsgOpResult.TETRA_TL_OPEN_PORT_FAILED;
            }
            if (bCanGo)
            {
                // The command flag is always true here; hasReply decides whether a reply is read.
                opResult = Executor.SendRequest(true, MyCommandBuffer, hasReply, out _myReplyMessageBuffer);
                if (opResult != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }
            if (bCanGo)
            {
                // The reply's opcode is extracted first so ParseReplyMessage can switch on it.
                opResult = SBEPCommon.Get_uOpCode(_myReplyMessageBuffer, out usUopCode);

                if (opResult != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }

            if (bCanGo)
            {
                opResult = ParseReplyMessage(_myReplyMessageBuffer, usUopCode);
            }
            OperationResult = opResult;
        }

        #endregion

        #region Public Properties
        protected UInt32 InternalStartAddress
        {
            get { return _myStartAddress; }
            set { _myStartAddress = value; }
        }

        protected UInt32 InternalCalculateLength
        {
            get { return _myCalcutateLength; }
            set { _myCalcutateLength = value; }
        }

        /// <summary>
        /// Changes only when a reply with a checksum ACK opcode is parsed successfully.
        /// </summary>
        protected UInt16 InternalCheckSum
        {
            get { return _myCheckSumValue; }
        }
        #endregion

        #region Override Methods
        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            UInt16 usSbepCommand = (UInt16)SBEPCommand.SBEP_CHECK_SUM;
            int nStartAddressSize = 3;
            UInt16 calculteLength = 2;// the calculate length is 2 byte, and maybe other SPECIFIC code will override the setting
            // The explicit flash form widens both the length and address fields to four bytes.
            // SBEPBaseMessage sets this flag by default, so the wide form is used unless a caller
            // clears it.
            if ((OperationFlag & SBEPOperationFlag.SBEP_FLASH_EXPLICIT_MANIPULATION_SEPCIFY) > 0)
            {
                //explicit flash manipulation commands
                usSbepCommand = (UInt16)SBEPCommand.SBEP_EXTL_CHECK_SUM;
                nStartAddressSize = 4;
                calculteLength = 4;
            }

            //byte number for the length , checksum value , startaddress
            int byteNumToAssign = 2 + calculteLength + nStartAddressSize;
            //allow add the checksum for the data written to the flash.
            if (AddCheckSum)
            {
                // Field sizes give 2 + 2 + 3 = 7 bytes in the default form and 2 + 4 + 4 = 10 in
                // the explicit form. The extra byte is room for the checksum added by
                // SBEPCommon.AddCheckSum.
                MyCommandBuffer = new byte[byteNumToAssign + 1];
            }
            else
            {
                MyCommandBuffer = new byte[byteNumToAssign];
            }

            byte[] messageByte = BitConverter.GetBytes(usSbepCommand);
            result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 0, messageByte, 0, 2);
            if (result != TetraMsgOpResult.TETRA_SUCCESS)
            {
                bCanGo = false;
            }

            if (bCanGo)
            {
                // Only the first calculteLength bytes of the 4-byte BitConverter output are used,
                // so on a little-endian host a 2-byte field keeps the low 16 bits of the calculate
                // length.
                messageByte = BitConverter.GetBytes(_myCalcutateLength);
                result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 2, messageByte, 0, calculteLength);
                if (result != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }
            if (bCanGo)
            {
                messageByte = BitConverter.GetBytes(_myStartAddress);
                // The address follows the length field at offset 4 or 6 and takes the first three
                // or four bytes of its BitConverter output in the same way.
                result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 2 + calculteLength, messageByte, 0, nStartAddressSize);
                if (result != TetraMsgOpResult.TETRA_SUCCESS)
                {
                    bCanGo = false;
                }
            }
            if (bCanGo && AddCheckSum)
            {
                SBEPCommon.AddCheckSum(MyCommandBuffer);
            }

            OperationResult = result;
            return result;

        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, UInt16 uOpCode)
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            bool bLogMsg = true;

            // A reply must hold more than the two opcode bytes before any field is read.
            if (null == buffer ||
                buffer.Length <= 2)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_RP_WRONG_LENGTH;
            }
            if (bCanGo)
            {
                //it also acknowledged valid opcode
                switch (uOpCode)
                {
                    case (UInt16)SBEPCommand.SBEP_CHECK_SUM_ACK:
                    case (UInt16)SBEPCommand.SBEP_EXTL_CHECK_SUM_ACK:

                        // The current value only supplies a two-byte array; the array is
                        // overwritten by the two bytes at offset 2 of the reply.
                        byte[] values = BitConverter.GetBytes(_myCheckSumValue);
                        result = SBEPCommon.ReverseBytesAndCopy(values, 0, buffer, 2, 2);
                        if (result == TetraMsgOpResult.TETRA_SUCCESS)
                        {
                            _myCheckSumValue = BitConverter.ToUInt16(values, 0);
                        }
                        else
                        {
                            // A failed copy suppresses the status log but still returns the copy's
                            // error code.
                            bLogMsg = false;
                        }
                        break;
                    case (UInt16)SBEPCommand.SBEP_CONFIG_NAK:
                        result = TetraMsgOpResult.TETRA_SBEP_CMD_NAK_FLASH_ACCESS;
                        break;
                    default:
                        result = TetraMsgOpResult.TETRA_SBEP_UNKNOWN_CMD;
                        break;
                }

                // Any other non-success result, including a NAK, triggers a status query on the
                // same pipe before returning.
                if ((result != TetraMsgOpResult.TETRA_SUCCESS) & bLogMsg)
                {
                    LogStatusInformation("SBEPBaseCheckSum");
                }
                OperationResult = result;
            }
            return result;
        }
        #endregion
    }
}
