/*
 * Reports one of the five RPDeivceState cases handled here to the radio, encoded as a single ASCII
 * digit inside a fixed command. A constructor patches that digit into this instance's
 * AT_MCRPS_SET. ExecuteMessage sends the array through the Executor, and when the exchange
 * succeeds, ParseReplyMessage turns the reply into an OK or error result. That result is stored in
 * OperationResult.
 */
using System;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication
{
    public class ATSetRPState : ATBaseMessage
    {
        //=== FIELDS =================================
        private readonly byte[] AT_MCRPS_SET = { 0x41, 0x54, 0x2B, 0x4D, 0x43, 0x52, 0x50, 0x53, 0x3D, 0x78, 0x0D };
        
        //=== CONSTRUCTORS ===========================
        public ATSetRPState(ICommunicationPipe transPipe, RPDeivceState state)
        {
            this.TransportPipe = transPipe;
            // Index 9 is the placeholder byte just before the final byte of the command. The
            // states map to digits in order: NONE '0', AVAIL '1', OFF '2', INUSE '3', BROKEN '4'.
            // A state outside these cases leaves the initializer's byte in place. Because the
            // array is an instance field, patching it affects only this instance.
            switch (state)
            {
                case RPDeivceState.NONE:
                    AT_MCRPS_SET[9] = (byte)'0'; 
                    break;
                case RPDeivceState.AVAIL:
                    AT_MCRPS_SET[9] = (byte)'1';
                    break;
                case RPDeivceState.OFF:
                    AT_MCRPS_SET[9] = (byte)'2';
                    break;
                case RPDeivceState.INUSE:
                    AT_MCRPS_SET[9] = (byte)'3';
                    break;
                case RPDeivceState.BROKEN:
                    AT_MCRPS_SET[9] = (byte)'4'; 
                    break;
            }
        }
        /// <summary>
        /// Uses the same state-to-digit mapping as the other constructor, but does not assign
        /// TransportPipe, which ExecuteMessage reads when logging a send failure.
        /// </summary>
        public ATSetRPState(RPDeivceState state)
        {

            switch (state)
            {
                case RPDeivceState.NONE:
                    AT_MCRPS_SET[9] = (byte)'0';
                    break;
                case RPDeivceState.AVAIL:
                    AT_MCRPS_SET[9] = (byte)'1';
                    break;
                case RPDeivceState.OFF:
                    AT_MCRPS_SET[9] = (byte)'2';
                    break;
                case RPDeivceState.INUSE:
                    AT_MCRPS_SET[9] = (byte)'3';
                    break;
                case RPDeivceState.BROKEN:
                    AT_MCRPS_SET[9] = (byte)'4';
                    break;
            }
        }
        
        //=== PROPERTIES ===========================
        
        //=== PUBLIC ===============================
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATSetRPState");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            intResult = Executor.SendRequest(this.HasCommand, AT_MCRPS_SET, hasReply, out _myReplyMessageBuffer, 200);
            // SendRequest receives the patched array itself, not MyCommandBuffer, with a timeout
            // argument of 200. On a non-success code the reply is not parsed and that code becomes
            // the result.
            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATSetRPState failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            this.OperationResult = intResult;
            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATSetRPState", "");
        }

        //=== PROTECTED ===========================
        /// <summary>
        /// Build AT+MCRPS command.
        /// </summary>
        /// <returns></returns>
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            //Create new command buffer
            this.MyCommandBuffer = new byte[AT_MCRPS_SET.Length];
            //Copy command message to command buffer.
            Array.Copy(AT_MCRPS_SET, this.MyCommandBuffer, AT_MCRPS_SET.Length);

            return TetraMsgOpResult.RESULT_SUCCESS;
        }

        /// <summary>
        /// No data is read from the reply. The result is success on an OK reply and otherwise the
        /// reason that GetErrorReason derives from the buffer.
        /// </summary>
        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer)
        {
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_SUCCESS;

            //check to make sure the radio answered OK to the command
            if (!IsATCommandOK(buffer))
            {
                intResult = GetErrorReason(buffer);
            }
           
            return intResult;
        }
    }
}
