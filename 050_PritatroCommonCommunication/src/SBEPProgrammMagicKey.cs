/*
 * Writes a single command byte, 18, to address 0xFFFFFFFF; it shares that address with
 * SBEPInitFsLibrary and differs only in this byte. ExecuteMessage and BaseBuildCommandMessage each
 * rebuild the one-byte buffer and assign it to InternalDataToWrite before deferring to
 * SBEPBaseWrite.
 */
using System;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.LogUtility;

using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPProgrammMagicKey : SBEPBaseWrite
    {
        readonly UInt32 MAGIC_KEY_ADDRESS = 0xFFFFFFFF;
        readonly ushort MESSAGE_LENGTH = 1;

        public SBEPProgrammMagicKey() : base()
        {
            InternalStartAddress = MAGIC_KEY_ADDRESS;
        }

        public SBEPProgrammMagicKey(ICommunicationPipe transPipe) : base()
        {
            InternalStartAddress = MAGIC_KEY_ADDRESS;
            TransportPipe = transPipe;
        }

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.ProgrammMagicKey");
            
            // The MSG_OPOK returned here is discarded, so, unlike the file-system init message,
            // OperationResult is not reset before the base write runs.
            BuildWriteMessageBuffer();
            InternalDataToWrite = MyCommandBuffer;
            base.ExecuteMessage();

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
               "SBEPProtocol.ProgrammMagicKey", "");            
        }
        #endregion
        protected override TetraMsgOpResult BuildWriteMessageBuffer()
        {
            MyCommandBuffer = new byte[MESSAGE_LENGTH];
            MyCommandBuffer[0] = 18;

            return TetraMsgOpResult.MSG_OPOK;
            
        }

        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
            BuildWriteMessageBuffer();
            InternalDataToWrite = MyCommandBuffer;
            return base.BaseBuildCommandMessage();
        }
    }
}
