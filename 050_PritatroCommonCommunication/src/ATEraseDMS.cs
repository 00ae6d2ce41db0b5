using System;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;
using System.Collections.Generic;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class provide AT+MCDMSERS protocol operations.
    /// </summary>
    public class ATEraseDMS : ATBaseMessage
    {
        //=== FIELDS =================================
        
        //=== CONSTANTS ==============================
        private readonly byte[] AT_DMSERS = { 0x41, 0x54, 0x2B, 0x4D, 0x43, 0x44, 0x4D, 0x53, 0x45, 0x52, 0x53, 0x3D };
        private byte[] commandMsg;

        //=== CONSTRUCTORS ===========================
        /// <summary>
        /// Constructor. Creates a new instance of the ATEraseDMS class.
        /// </summary>
        /// <param name="transPipe">Object to talk to the radio.</param>
        /// <param name="accessCode">Access code</param>
        public ATEraseDMS(ICommunicationPipe transPipe, string accessCode)
        {
            this.TransportPipe = transPipe;

            List<byte> commandList = new List<byte>();
            commandList.AddRange(AT_DMSERS);
            foreach(char c in accessCode)
            {
                // Each char is cut to a single byte, the same way as in ATGetDMS.
                commandList.Add((byte)c);
            }
            commandList.Add(0x0D);

            commandMsg = commandList.ToArray();
        } 

        //=== PROPERTIES ===========================
        
        //=== PUBLIC ===============================
        /// <summary>
        /// Executes AT+MCDMSERS.
        /// </summary>
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATEraseDMS");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            intResult = Executor.SendRequest(true, commandMsg, true, out _myReplyMessageBuffer, 2000);

            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATEraseDMS failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            this.OperationResult = intResult;

            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATEraseDMS", "");
        }

        //=== PROTECTED ===========================
        /// <summary>
        /// Build AT+MCDMSERS command request message.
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
            // Only the OK or error status matters; the reply carries no data to keep.
            if (!IsATCommandOK(buffer))
            {
                intResult = GetErrorReason(buffer);
            }
            

            return intResult;
        }
        
    } // End of class ATEraseDMS
}
