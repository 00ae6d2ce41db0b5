/*
 * Sends a flash erase command and decodes the address information the device returns in its
 * acknowledgement. ExecuteMessage builds the command, opens the port only after a successful
 * build, and sends through the inherited executor. It then hands the reply's opcode to
 * ParseReplyMessage. The standard or explicit erase opcode is chosen from OperationFlag, and the
 * parser accepts the ACK or NAK of either form. The decoded address is exposed through
 * InternalAddressInfo, and OperationResult holds the outcome of the last step that ran.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    public abstract class SBEPBaseErase : SBEPBaseMessage
    {
        #region Private Fields
        private UInt32 _myAddressInfo;
        #endregion

        #region Constructor
        protected SBEPBaseErase()
        {
            // Address info reads as 0 until an ACK reply is parsed.
            _myAddressInfo = 0x0;
        }
        #endregion

        #region IMessage Members

        public override void ExecuteMessage()
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            UInt16 usUopCode = 0x0;
            result = BaseBuildCommandMessage();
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
                result = ParseReplyMessage(_myReplyMessageBuffer, usUopCode);
            }

            OperationResult = result;
        }

        #endregion

        #region Public Properties
        protected UInt32 InternalAddressInfo
        {
            get
            {
                return _myAddressInfo;
            }
        }

        #endregion
        #region Override Methods
        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            UInt16 usSbepCommand = (UInt16)SBEPCommand.SBEP_ERASE;

            // The explicit flag, set by default in SBEPBaseMessage, selects the extended erase
            // opcode. The command carries no address or length, only the opcode and the optional
            // checksum byte.
            if ((OperationFlag & SBEPOperationFlag.SBEP_FLASH_EXPLICIT_MANIPULATION_SEPCIFY) > 0)
            {
                //explit flash manipulation command method=>erase(not fully supported in current product)
                usSbepCommand = (UInt16)SBEPCommand.SBEP_EXTL_ERASE;
            }
            //config command length,and the checksum byte length
            if (AddCheckSum)
            {
                MyCommandBuffer = new byte[3];
            }
            else
            {
                MyCommandBuffer = new byte[2];
            }

            byte[] messageByte = BitConverter.GetBytes(usSbepCommand);
            result = SBEPCommon.ReverseBytesAndCopy(MyCommandBuffer, 0, messageByte, 0, 2);
            if (result != TetraMsgOpResult.TETRA_SUCCESS)
            {
                bCanGo = false;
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
            // Standard replies carry a 3-byte address after the opcode; explicit replies carry 4.
            int nStartAddressSize = 3;
            bool bLogMsg = true;
            if (null == buffer || buffer.Length <= 2)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_RP_WRONG_LENGTH;
            }
            if (bCanGo)
            {
                switch (uOpCode)
                {
                    case (UInt16)SBEPCommand.SBEP_ERASE_ACK:
                    case (UInt16)SBEPCommand.SBEP_ERASE_NAK:
                    case (UInt16)SBEPCommand.SBEP_EXTL_ERASE_ACK:
                    case (UInt16)SBEPCommand.SBEP_EXTL_ERASE_NAK:
                        // Both extended opcodes widen the address to four bytes: an explicit ACK
                        // reads bytes 2 to 5, a standard ACK bytes 2 to 4.
                        if (uOpCode == (UInt16)SBEPCommand.SBEP_EXTL_ERASE_ACK ||
                            uOpCode == (UInt16)SBEPCommand.SBEP_EXTL_ERASE_NAK)
                        {
                            ++nStartAddressSize;
                        }
                        if (uOpCode == (UInt16)SBEPCommand.SBEP_EXTL_ERASE_ACK ||
                            uOpCode == (UInt16)SBEPCommand.SBEP_ERASE_ACK)
                        {
                            result = TetraMsgOpResult.TETRA_SUCCESS;
                        }
                        else if (uOpCode == (UInt16)SBEPCommand.SBEP_EXTL_ERASE_NAK ||
                            uOpCode == (UInt16)SBEPCommand.SBEP_ERASE_NAK)
                        {
                            // A NAK of either form stops before the address is read, so
                            // InternalAddressInfo keeps its earlier value; the status log still
                            // runs.
                            result = TetraMsgOpResult.TETRA_SBEP_CMD_NAK_ERASE;
                            bCanGo = false;
                        }
                        if (bCanGo)
                        {

                            // The existing value supplies a 4-byte array, and the reply bytes are
                            // copied into its start before the whole array is read back as a
                            // UInt32. With a 3-byte address, the fourth byte keeps what the
                            // previous value left there.
                            byte[] values = BitConverter.GetBytes(_myAddressInfo);
                            result = SBEPCommon.ReverseBytesAndCopy(values, 0, buffer, 2, nStartAddressSize);
                            if (result == TetraMsgOpResult.TETRA_SUCCESS)
                            {
                                _myAddressInfo = BitConverter.ToUInt32(values, 0);
                            }
                            else
                            {
                                bLogMsg = false;
                            }

                        }
                        break;
                    // A configuration NAK is also accepted as a reply to an erase and is reported
                    // as a flash access NAK.
                    case (UInt16)SBEPCommand.SBEP_CONFIG_NAK:
                        result = TetraMsgOpResult.TETRA_SBEP_CMD_NAK_FLASH_ACCESS;
                        break;
                    default:
                        result = TetraMsgOpResult.TETRA_SBEP_UNKNOWN_CMD;
                        break;
                }

                //output the status information for the failed response
                if ((result != TetraMsgOpResult.TETRA_SUCCESS) & bLogMsg)
                {
                    LogStatusInformation("SBEPBaseErase");
                }
                OperationResult = result;

            }
            return result;
        }

        #endregion
    }
}
