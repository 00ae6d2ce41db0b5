using System;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;
using System.Collections.Generic;
using Pritatro.Common.LogUtility;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class provide AT+MCDMSEXT protocol operations.
    /// </summary>
    public class ATGetDMS : ATBaseMessage
    {
        //=== FIELDS =================================
        string _dmsData = string.Empty;
        
        //=== CONSTANTS ==============================
        private readonly byte[] AT_DMSEXT = { 0x41, 0x54, 0x2B, 0x4D, 0x43, 0x44, 0x4D, 0x53, 0x45, 0x58, 0x54, 0x3D };
        /// <summary>
        /// Built once in the constructor, with the access code already appended, and reused on
        /// every send.
        /// </summary>
        private byte[] commandMsg;

        //=== CONSTRUCTORS ===========================
        /// <summary>
        /// Constructor. Creates a new instance of the ATGetDMS class.
        /// </summary>
        /// <param name="transPipe">Object to talk to the radio.</param>
        /// <param name="accessCode">Access code</param>
        public ATGetDMS(ICommunicationPipe transPipe, string accessCode)
        {
            this.TransportPipe = transPipe;
            // The DMS dump is large, so the executor is switched to its large reply buffer before
            // any request is sent.
            this.Executor.UseLargeBuffer = true;

            List<byte> commandList = new List<byte>();
            commandList.AddRange(AT_DMSEXT);
            foreach( char c in accessCode)
            {
                // Each char is cut to its low byte, so only single-byte (ASCII) access codes are
                // sent unchanged. A null access code throws here.
                commandList.Add((byte)c);
            }
            // The CR byte ends the AT command line.
            commandList.Add(0x0D);

            commandMsg = commandList.ToArray();
        } 

        //=== PROPERTIES ===========================
        public string DMSData
        { get { return _dmsData; } }

        //=== PUBLIC ===============================
        /// <summary>
        /// Executes AT+MCDMSEXT.
        /// </summary>
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATGetDMS");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            intResult = Executor.SendRequest(true, commandMsg, true, out _myReplyMessageBuffer, 2000);
            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATGetDMS failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            this.OperationResult = intResult;

            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATGetDMS", "");
        }
        

        //=== PROTECTED ===========================
        /// <summary>
        /// Build AT request message.
        /// </summary>
        /// <returns></returns>
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            // This copies into MyCommandBuffer without allocating it first, so the buffer must
            // already exist and be at least commandMsg.Length long.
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
            string strReply;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_SUCCESS;
            strReply = MsgDataToString(buffer);

            if (IsATCommandOK(strReply))
            {
                // The order of these steps matters. The trailing OK is removed first, then the
                // markers become real CRLF, then doubled line breaks are collapsed, then leading
                // breaks are trimmed. For example "<CR><LF>A<CR><LF><CR><LF>B<CR><LF>OK<CR><LF>"
                // becomes "A\r\nB\r\n".
                _dmsData = strReply.Replace("<CR><LF>OK<CR><LF>", "").Replace("<CR><LF>", "\r\n").Replace("\r\n\r\n", "\r\n").TrimStart(new char[] { '\r', '\n' });
            }
            else
            {
                intResult = GetErrorReason(strReply);
            }

            return intResult;
        }
        
        //=== PRIVATE ===============================
        
    } // End of class ATGetDMS
}
