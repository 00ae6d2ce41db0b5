/*
 * Reads six bytes at a fixed address and keeps only the first byte, exposed as BootReason. The
 * value stays -1 until a direct read or a parsed reply ends with MSG_OPOK, so callers can tell a
 * missing read from a real reason byte.
 */
using Pritatro.Common.LogUtility;

using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPGetBootModeReason : SBEPBaseRead
    {
        readonly ushort BOOT_REASON_LENGTH = 6;
        readonly uint BOOT_REASON_START_ADDRESS = 0xFFFFFF1F;
        /// <summary>
        /// -1 lies outside the 0–255 range a byte can produce, so it can only mean that no
        /// successful reply has been decoded yet.
        /// </summary>
        int _bootReason = -1;

        public SBEPGetBootModeReason(ICommunicationPipe transPipe)
            : base()
        {
            InternalStartAddress = BOOT_REASON_START_ADDRESS;
            ExpectedReadLength = BOOT_REASON_LENGTH;
            TransportPipe = transPipe;
        }

        public SBEPGetBootModeReason()
            : base()
        {
            InternalStartAddress = BOOT_REASON_START_ADDRESS;
            ExpectedReadLength = BOOT_REASON_LENGTH;
        }

        #region SBEPMessage Members

        public int BootReason { get { return _bootReason; } }

        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.GetBootModeReason");
            base.ExecuteMessage();

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                // Only byte 0 of the six requested bytes is kept; the other five received bytes
                // are not stored anywhere in this class.
                _bootReason = ReceivedData[0];
            }

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.GetBootModeReason", "");
        }

        protected override TetraMsgOpResult ParseReplyMessage(byte[] buffer, ushort uOpCode)
        {
            base.ParseReplyMessage(buffer, uOpCode);

            if (OperationResult == TetraMsgOpResult.MSG_OPOK)
            {
                _bootReason = ReceivedData[0];
            }
            return OperationResult;
        }
        #endregion
    }
}
