/*
 * Writes a single command byte, 17, to address 0xFFFFFFFF through SBEPBaseWrite. ExecuteMessage
 * and the BaseBuildCommandMessage override both rebuild MyCommandBuffer and assign it to
 * InternalDataToWrite before calling the base. The payload is therefore in place whichever path
 * builds the message. SBEPProgrammMagicKey uses the same address with byte 18.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPInitFsLibrary : SBEPBaseWrite
    {
        readonly uint FS_START_ADDRESS = 0xFFFFFFFF;
        readonly ushort MESSAGE_LENGTH = 1;

        public SBEPInitFsLibrary() : base()
        {
            InternalStartAddress = FS_START_ADDRESS;
        }

        public SBEPInitFsLibrary(ICommunicationPipe transPipe) : base()
        {
            InternalStartAddress = FS_START_ADDRESS;
            TransportPipe = transPipe;
        }  

        #region SBEPMessage Members
        public override void ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.InitFsLibrary");

            // BuildWriteMessageBuffer here always returns MSG_OPOK, so this assignment only resets
            // OperationResult before the base write.
            OperationResult = BuildWriteMessageBuffer();
            InternalDataToWrite = MyCommandBuffer;
            base.ExecuteMessage();

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                "SBEPProtocol.InitFsLibrary", "");
        }
        #endregion
        protected override TetraMsgOpResult BuildWriteMessageBuffer()
        {
            TetraMsgOpResult nRes = TetraMsgOpResult.MSG_OPOK;
            MyCommandBuffer = new byte[MESSAGE_LENGTH];
            MyCommandBuffer[0] = 17;
            
            return nRes;
        }

        protected override TetraMsgOpResult BaseBuildCommandMessage()
        {
       
            BuildWriteMessageBuffer();
            InternalDataToWrite = MyCommandBuffer;
            return base.BaseBuildCommandMessage();
        }
    }
}
