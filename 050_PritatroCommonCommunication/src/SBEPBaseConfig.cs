/*
 * Sends the flash configuration query and decodes the buffer size and reserved parameter the
 * device returns. ExecuteMessage builds the fixed command, opens the port only if the build
 * worked, and sends the command through the inherited executor. It then passes the reply's opcode
 * to ParseReplyMessage. Subclasses read the decoded values through InternalBufferSize and
 * InternalReservedParam, and OperationResult holds the outcome of the last step that ran.
 */
using System;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    public abstract class SBEPBaseConfig : SBEPBaseMessage
    {
        #region Fields
        private UInt16 _myBufferSize;
        private byte _myReservedParam;
        #endregion
        #region Constructor
        protected SBEPBaseConfig()
        {
            // Buffer size reads as 0 until an ACK reply is parsed.
            _myBufferSize = 0;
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

            // Here a failed build skips opening the port, so the build's error code is kept.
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
        protected UInt16 InternalBufferSize
        {
            get { return _myBufferSize; }
        }

        protected byte InternalReservedParam
        {
            get { return _myReservedParam; }
        }


        #endregion

        #region Override Methods
        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            bool bCanGo = true;
            TetraMsgOpResult result = TetraMsgOpResult.TETRA_ERR_EXCEPTION;
            int nSbepCommand = (int)SBEPCommand.SBEP_CONFIG;
            //config command length,and the checksum byte length
            if (AddCheckSum)
            {
                // The command has no parameters: two opcode bytes, plus one checksum byte when
                // AddCheckSum is set. OperationFlag is not consulted, so the same opcode is used
                // in both flash modes.
                MyCommandBuffer = new byte[3];
            }
            else
            {
                MyCommandBuffer = new byte[2];
            }

            byte[] messageByte = BitConverter.GetBytes((UInt16)nSbepCommand);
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
            bool bLogMsg = true;//determin wether to log the message

            if (null == buffer || buffer.Length <= 2)
            {
                bCanGo = false;
                result = TetraMsgOpResult.TETRA_RP_WRONG_LENGTH;
            }
            if (bCanGo)
            {
                switch (uOpCode)
                {
                    // A NAK is reported as TETRA_SBEP_CMD_NAK_FLASH_ACCESS and also triggers the
                    // status log.
                    case (UInt16)SBEPCommand.SBEP_CONFIG_NAK:
                        result = TetraMsgOpResult.TETRA_SBEP_CMD_NAK_FLASH_ACCESS;
                        break;
                    case (UInt16)SBEPCommand.SBEP_CONFIG_ACK:
                        // For an ACK, the bytes at offsets 2 and 3 become the buffer size and the
                        // byte at offset 4 becomes the reserved parameter. The reserved byte is
                        // stored only when the size copy succeeds.
                        byte[] values = BitConverter.GetBytes(_myBufferSize);
                        result = SBEPCommon.ReverseBytesAndCopy(values, 0, buffer, 2, 2);
                        if (result == TetraMsgOpResult.TETRA_SUCCESS)
                        {
                            _myBufferSize = BitConverter.ToUInt16(values, 0);
                            _myReservedParam = buffer[4];
                        }
                        else
                        {
                            // A copy failure returns its own code without the status log.
                            bLogMsg = false;
                        }
                        break;
                    default:
                        result = TetraMsgOpResult.TETRA_SBEP_UNKNOWN_CMD;
                        break;

                }

                //if it did not get ack response the log information of the status
                if ((result != TetraMsgOpResult.TETRA_SUCCESS) & bLogMsg)
                {
                    LogStatusInformation("SBEPBaseConfig");
                }

                // When the length check fails, this assignment is skipped; ExecuteMessage still
                // stores the returned code.
                OperationResult = result;
            }
            return result;
        }
        #endregion

    }
}
