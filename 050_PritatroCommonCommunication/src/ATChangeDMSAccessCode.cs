using System;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;
using System.Collections.Generic;
using Pritatro.Common.LogUtility;
namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class provide AT+MCDMSCHCOD protocol operations.
    /// </summary>
    public class ATChangeDMSAccessCode : ATBaseMessage
    {
        //=== FIELDS =================================
        
        //=== CONSTANTS ==============================
        private readonly byte[] AT_DMSCHCOD = { 0x41, 0x54, 0x2B, 0x4D, 0x43, 0x44, 0x4D, 0x53, 0x43, 0x48, 0x43, 0x4F, 0x44, 0x3D };
        private byte[] commandMsg;

        //=== CONSTRUCTORS ===========================
        /// <summary>
        /// Constructor. Creates a new instance of the ATChangeDMSAccessCode class.
        /// </summary>
        /// <param name="transPipe">Object to talk to the radio.</param>
        /// <param name="accessCode">New access code</param>
        /// <param name="defaultAccessCode">Current access code</param>
        public ATChangeDMSAccessCode(ICommunicationPipe transPipe, string accessCode, string defaultAccessCode)
        {
            this.TransportPipe = transPipe;

            List<byte> commandList = new List<byte>();
            commandList.AddRange(AT_DMSCHCOD);
            // The command is built as AT+MCDMSCHCOD=<current>,<new> followed by CR. The current
            // code must come first, and a comma (0x2C) separates the two codes.
            foreach (char c in defaultAccessCode)
            {
                commandList.Add((byte)c);
            }

            // An access code that contains a comma would make the radio split the codes at the
            // wrong place.
            commandList.Add(0x2C);
            foreach (char c in accessCode)
            {
                commandList.Add((byte)c);
            }

            commandList.Add(0x0D);

            commandMsg = commandList.ToArray();
        } 

        //=== PROPERTIES ===========================
        
        //=== PUBLIC ===============================
        /// <summary>
        /// Execute AT+MCDMSCHCOD. Change DMS Access Code.
        /// </summary>
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATChangeDMSAccessCode");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            intResult = Executor.SendRequest(true, commandMsg, true, out _myReplyMessageBuffer, 1000);
            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATChangeDMSAccessCode failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            this.OperationResult = intResult;

            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATChangeDMSAccessCode","");
        }
        

        //=== PROTECTED ===========================
        /// <summary>
        /// Build AT+MCDMSCHCOD command request message.
        /// </summary>
        /// <returns></returns>
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            Array.Copy(commandMsg, this.MyCommandBuffer, commandMsg.Length);

            return TetraMsgOpResult.RESULT_SUCCESS;
        }

        /// <summary>
        /// Parse reply message.
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer)
        {
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_SUCCESS;
            if (!IsATCommandOK(buffer))
            {
                intResult = GetErrorReason(buffer);
            }

            return intResult;
        }
        
    } // End of class ATChangeDMSAccessCode
}
