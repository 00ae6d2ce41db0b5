using System;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;


namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class provide AT+FCLASS=1000 and AT+FCLASS=1992 protocol operations.
    /// </summary>
    public class ATResetToProgMode : ATBaseMessage
    {
        //=== FIELDS =================================
        private bool _rpProg = false;
        //=== CONSTANTS ==============================
        private readonly byte[] AT_RESET_TO_PROG_MODE = { 0x41, 0x54, 0x2B, 0x46, 0x43, 0x4C, 0x41, 0x53, 0x53, 0x3D, 0x31, 0x30, 0x30, 0x30, 0x0D };
        /// <summary>
        /// AT+FCLASS=1992 is used for repeater devices, and the default AT+FCLASS=1000 for radios.
        /// </summary>
        private readonly byte[] AT_RESET_TO_RP_PROG_MODE = { 0x41, 0x54, 0x2B, 0x46, 0x43, 0x4C, 0x41, 0x53, 0x53, 0x3D, 0x31, 0x39, 0x39, 0x32, 0x0D };

        //=== CONSTRUCTORS ===========================
        /// <summary>
        /// Constructor
        /// </summary>
        public ATResetToProgMode()
        {
        } 
       /// <summary>
       /// Constructor
       /// </summary>
       /// <param name="transPipe">TransportPipe object.</param>
        public ATResetToProgMode(ICommunicationPipe transPipe)
        {
            this.TransportPipe = transPipe;
        }  
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transPipe">TransportPipe object.</param>
        /// <param name="rpProg">whether use special command for rpdevice, default false.</param>
        public ATResetToProgMode(ICommunicationPipe transPipe, bool rpProg)
        {
            this.TransportPipe = transPipe;
            _rpProg = rpProg;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rpProg">whether use special command for rpdevice, default false.</param>
        public ATResetToProgMode(bool rpProg)
        {
            // No transport is set here, so TransportPipe must be given before ExecuteMessage is
            // called.
            _rpProg = rpProg;
        }
        
        //=== PROPERTIES ===========================
        
        //=== PUBLIC ===============================
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATResetToProgMode");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            if (_rpProg)
            {
                // The command is chosen from _rpProg at each send, so this must match the choice
                // made in BuildCommandMessageInternal.
                intResult = Executor.SendRequest(this.HasCommand, AT_RESET_TO_RP_PROG_MODE, hasReply, out _myReplyMessageBuffer);
            }
            else
            {
                intResult = Executor.SendRequest(this.HasCommand, AT_RESET_TO_PROG_MODE, hasReply, out _myReplyMessageBuffer);
            }
            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                // The cast assumes a TetraCommPipe; if the pipe was never set or is another type,
                // this logging line throws.
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATResetToProgMode failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            this.OperationResult = intResult;
            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATResetToProgMode", "");
        }
        
        //=== PROTECTED ===========================
        /// <summary>
        /// Build AT+FCLASS=1000 or AT+FCLASS=1992 command.
        /// </summary>
        /// <returns></returns>
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            //Create new command buffer
            if (_rpProg)
            {
                this.MyCommandBuffer = new byte[AT_RESET_TO_RP_PROG_MODE.Length];
                //Copy command message to command buffer.
                Array.Copy(AT_RESET_TO_RP_PROG_MODE, this.MyCommandBuffer, AT_RESET_TO_RP_PROG_MODE.Length);
            }
            else
            {
                this.MyCommandBuffer = new byte[AT_RESET_TO_PROG_MODE.Length];
                //Copy command message to command buffer.
                Array.Copy(AT_RESET_TO_PROG_MODE, this.MyCommandBuffer, AT_RESET_TO_PROG_MODE.Length);
            }
            

            return TetraMsgOpResult.RESULT_SUCCESS;
        }

        //Check that the radio answered OK and close the port on success
        //Returns TetraMsgOpResult value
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
                // After a successful mode switch the port is closed, because the radio resets and
                // leaves the AT session.
                this.Executor.ClosePort();
            }

            return intResult;
        }
        
        //=== PRIVATE ===============================
    }
}
