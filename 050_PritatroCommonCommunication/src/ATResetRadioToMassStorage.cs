using System;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;


namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class provide AT+FCLASS=1002 protocol operations.
    /// </summary>
    public class ATResetRadioToMassStorage : ATBaseMessage
    {
        //=== FIELDS =================================
        
        //=== CONSTANTS ==============================
        private readonly byte[] AT_RESET_TO_MS_MODE = { 0x41, 0x54, 0x2B, 0x46, 0x43, 0x4C, 0x41, 0x53, 0x53, 0x3D, 0x31, 0x30, 0x30, 0x32, 0x0D };

        //=== CONSTRUCTORS ===========================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transPipe">TransportPipe object.</param>
        public ATResetRadioToMassStorage(ICommunicationPipe transPipe)
        {
            this.TransportPipe = transPipe;
        } 
        
        //=== PROPERTIES ===========================
        
        //=== PUBLIC ===============================
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATResetRadioToMassStoreage");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            intResult = Executor.SendRequest(true, AT_RESET_TO_MS_MODE, true, out _myReplyMessageBuffer);
            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATResetRadioToMassStoreage failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            // OperationResult is set after ParseReplyMessage has run, so on success the port is
            // already closed at this point.
            this.OperationResult = intResult;
            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATResetRadioToMassStoreage", "");
        }
        
        //=== PROTECTED ===========================
        /// <summary>
        /// Build command reset-radio-mode command.
        /// </summary>
        /// <returns></returns>
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            //Create new command buffer
            this.MyCommandBuffer = new byte[AT_RESET_TO_MS_MODE.Length];

            //Copy command message to command buffer.
            Array.Copy(AT_RESET_TO_MS_MODE, this.MyCommandBuffer, AT_RESET_TO_MS_MODE.Length);
            return TetraMsgOpResult.RESULT_SUCCESS;
        }

        /// <summary>
        /// Checks for OK and closes the radio port on success, since after the reset into
        /// mass-storage mode this port can no longer be used.
        /// </summary>
        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer)
        {
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_SUCCESS;

            //check to make sure the radio answered OK to the command
            if (!IsATCommandOK(buffer))
            {
                intResult = GetErrorReason(buffer);
            }
            //Close the RADIO port if the activity is successful
            if (intResult == TetraMsgOpResult.RESULT_SUCCESS)
            {
                // The port is closed only on success; after a failure it stays open so the caller
                // can try again or send other commands.
                this.Executor.ClosePort();
            }

            return intResult;
        }
        
        //=== PRIVATE ===============================
    }
}
