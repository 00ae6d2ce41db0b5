/*
 * Queries the radio for its identification data and turns the text reply into the RadioManuInfo
 * exposed by RadioInfo. ExecuteMessage sends the fixed ATI_READ bytes through the base class's
 * Executor. Only when that exchange succeeds does it pass the reply buffer to ParseReplyMessage,
 * which checks for an OK reply and then fills the info object field by field with regular
 * expressions. OperationResult gets either the send failure code or the parse result. The same
 * _radioInfo instance is kept across executions, so a field missing from a later reply keeps its
 * earlier value.
 */
using System;
using System.Text.RegularExpressions;
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// This class provide ATI protocol operations.
    /// </summary>
    public class ATGetRadioInfo : ATBaseMessage
    {
        //=== FIELDS =================================
        CommonUtil.RadioManuInfo _radioInfo = new CommonUtil.RadioManuInfo();
        //=== CONSTANTS ==============================
         private readonly byte[] ATI_READ = { 0x41, 0x54, 0x49, 0x0D };

        //=== CONSTRUCTORS ===========================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="transPipe">TransportPipe object.</param>
        public ATGetRadioInfo(ICommunicationPipe transPipe)
        {
            // Only this constructor assigns TransportPipe. The parameterless one sets no pipe, yet
            // ExecuteMessage reads the pipe's PortName when it logs a send failure.
            this.TransportPipe = transPipe;
        } 
        /// <summary>
        /// Constructor
        /// </summary>
        public ATGetRadioInfo()
        {
        } 

        //=== PROPERTIES ===========================
        public CommonUtil.RadioManuInfo RadioInfo
        { get { return _radioInfo; } }
        
        //=== PUBLIC ===============================
        /// <summary>
        /// Execute ATI
        /// </summary>
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("ATProtocol.ATGetRadioInfo");
            bool boolResult = true;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_INTERNAL_FAILURE;

            //Send request to the radio and get reply message.
            intResult = Executor.SendRequest(this.HasCommand, this.ATI_READ, hasReply, out _myReplyMessageBuffer, 800);
            // A non-success code from SendRequest is logged and kept as the final result, and the
            // reply buffer is then not parsed.
            if (intResult != TetraMsgOpResult.RESULT_SUCCESS)
            {
                TransportLogger.WriteInfo((this.TransportPipe as TetraCommPipe).PortName, "ATGetRadioInfo failed in ATExecutor.SendRequest, result code is: " + intResult.ToString());
                boolResult = false;
            }

            //Parse data only if the data was successfully sent
            if (boolResult)
            {
                intResult = ParseReplyMessage(_myReplyMessageBuffer);
            }

            // OperationResult is written on every path, so callers read the outcome from it after
            // ExecuteMessage returns.
            this.OperationResult = intResult;
            
            LogManager.GetLogger(TetraCommConstants.RP_PERFORMANCE_LOGGER_NAME).Performance("ATProtocol.ATGetRadioInfo","");
        }

        //=== PROTECTED ===========================
        /// <summary>
        /// Build ATI command request message.
        /// </summary>
        /// <returns></returns>
        protected override TetraMsgOpResult BuildCommandMessageInternal()
        {
            //Create new command buffer
            this.MyCommandBuffer = new byte[ATI_READ.Length];

            //Copy command message to command buffer.
            Array.Copy(ATI_READ, this.MyCommandBuffer, ATI_READ.Length);
            return TetraMsgOpResult.RESULT_SUCCESS;
        }

        /// <summary>
        /// Parse reply message. If the message is successful then
        /// the radio manufacturer information (manufacturer, model, TEI,
        /// ISSI, GSSI, versions, OPTA, CPU id) is extracted from the message.
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer)
        {
            string strReply;
            TetraMsgOpResult intResult = TetraMsgOpResult.RESULT_SUCCESS;
            // The patterns below expect the reply string to mark line ends with the literal text
            // <CR><LF>, as produced from the buffer here.
            strReply = MsgDataToString(buffer);

            if (IsATCommandOK(strReply))
            {
                // Each field is matched on its own against its first occurrence in the reply.
                // [^<>]* stops the captured value at the next <CR><LF> token, and a field whose
                // line is absent is left untouched.
                Match manuString = Regex.Match(strReply, @"Manufacturer: ([^<>]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 2)
                {
                    _radioInfo.Manufacturer = manuString.Groups[1].ToString();
                }

                manuString = Regex.Match(strReply, @"Model Type: ([^<>]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 2)
                {
                    _radioInfo.ModelType = manuString.Groups[1].ToString();
                }

                // TEI is only taken when exactly 15 hexadecimal digits sit between the label and
                // the line end; any other length leaves TEI unchanged.
                manuString = Regex.Match(strReply, @"TEI: ([0-9A-Fa-f]{15})<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 2)
                {
                    _radioInfo.TEI = manuString.Groups[1].ToString();
                }

                // The label alternation is group 1, so the number is in group 2: for "ITSI:
                // 1234<CR><LF>", Groups[1] is "ITSI" and Groups[2] is "1234". Because [0-9]*
                // allows zero digits, an empty value after the label still matches and stores an
                // empty string.
                manuString = Regex.Match(strReply, @"(ISSI|ITSI): ([0-9]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 3)
                {
                    _radioInfo.ISSI = manuString.Groups[2].ToString();
                }

                manuString = Regex.Match(strReply, @"(GSSI|GTSI): ([0-9]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 3)
                {
                    _radioInfo.GSSI = manuString.Groups[2].ToString();
                }

                // The Radio_Ver value may contain dots, letters, digits and spaces. The Ctrl_Ver
                // pattern below allows no spaces, so a Ctrl_Ver value containing one does not
                // match.
                manuString = Regex.Match(strReply, @"(Radio_Ver|Radio Ver): ([\.A-Za-z0-9 ]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 3)
                {
                    _radioInfo.swVer = manuString.Groups[2].ToString();
                }

                manuString = Regex.Match(strReply, @"Ctrl_Ver: ([\.A-Za-z0-9]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 2)
                {
                    _radioInfo.chVer = manuString.Groups[1].ToString();
                }

                manuString = Regex.Match(strReply, @"(Birth-OPTA|OPTA): ([A-Za-z0-9]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 3)
                {
                    _radioInfo.OPTA = manuString.Groups[2].ToString();
                }

                manuString = Regex.Match(strReply, @"(CPU_HW_ID|CPU HW ID): ([A-Za-z0-9]*)<CR><LF>");
                if (manuString.Success && manuString.Groups.Count == 3)
                {
                    _radioInfo.cpuID = manuString.Groups[2].ToString();
                }
            }
            else
            {
                // On a non-OK reply no field is touched, and the error code derived from the reply
                // string is returned.
                intResult = GetErrorReason(strReply);
            }

            return intResult;
        }
        
    } // End of class ATGetRadioInfo
}
