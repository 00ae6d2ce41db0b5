/*
 * Reads sixteen bytes at address 0xF0FFFF07 and exposes them unchanged as UID. Both the direct
 * read and the reply-parsing override store whatever ReceivedData holds once the base step reports
 * MSG_OPOK. A size other than sixteen is then marked MSG_OPERROR rather than discarded.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPGetUID:SBEPBaseRead
    {
        /// <summary>
        /// Null until a read or parsed reply ends with MSG_OPOK; after that it holds the array
        /// taken from ReceivedData.
        /// </summary>
        byte[] _myUID;

        readonly ushort UID_LENGTH = 16;
        readonly uint UID_START_ADDRESS = 0xF0FFFF07;
    

        public SBEPGetUID() : base()
        {
            InternalStartAddress = UID_START_ADDRESS;
            ExpectedReadLength = UID_LENGTH;
        }

        public SBEPGetUID(ICommunicationPipe transPipe) : base()
        {
            InternalStartAddress = UID_START_ADDRESS;
            ExpectedReadLength = UID_LENGTH;
            TransportPipe = transPipe;
        }

        public byte[] UID { get { return _myUID; } }

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.GetUID");

            base.ExecuteMessage();

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                _myUID = ReceivedData;
                // A reply of any length other than 16 stays in UID but is flagged MSG_OPERROR.
                if (_myUID.Length != UID_LENGTH)
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.GetUID", "");
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, ushort uOpCode)
        {
            base.ParseReplyMessage(buffer, uOpCode);

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                _myUID = ReceivedData;
                if (_myUID.Length != UID_LENGTH)
                {
                    OperationResult = TetraMsgOpResult.MSG_OPERROR;
                }
            }

           return OperationResult;
        }
        #endregion
    }
}
