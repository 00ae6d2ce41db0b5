/*
 * Reads eight bytes at a fixed address and exposes them unchanged as TEI. After a successful base
 * read or parse, the received array is stored even when its length is wrong; in that case only
 * OperationResult changes to MSG_OPERROR. Callers therefore need to check OperationResult before
 * relying on TEI.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPGetTEI:SBEPBaseRead
    {
        /// <summary>
        /// Null until the first read or parsed reply that ends with MSG_OPOK.
        /// </summary>
        byte[] _myRadioTEI;
        readonly ushort TEI_LENGTH = 8;
        readonly uint TEI_START_ADDRESS = 0xFFFFFF1B;

        public SBEPGetTEI() : base()
        {
            InternalStartAddress = TEI_START_ADDRESS;
            ExpectedReadLength = TEI_LENGTH;
        }

        public SBEPGetTEI(ICommunicationPipe transPipe) : base()
        {
            InternalStartAddress = TEI_START_ADDRESS;
            ExpectedReadLength = TEI_LENGTH;
            TransportPipe = transPipe;
        }

        public byte[] TEI { get { return _myRadioTEI; } }

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.GetTEI");

            base.ExecuteMessage();
            
            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                _myRadioTEI = ReceivedData;
                // The length check runs after the assignment, so a short or long reply is still
                // visible through TEI, flagged only by MSG_OPERROR.
                if (_myRadioTEI.Length != TEI_LENGTH)
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }    
            
            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.GetTEI", "");

        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, ushort uOpCode)
        {
            base.ParseReplyMessage(buffer, uOpCode);

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                _myRadioTEI = ReceivedData;
                if (_myRadioTEI.Length != TEI_LENGTH)
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }                   

            return OperationResult; 
        }
        #endregion
    }
}
