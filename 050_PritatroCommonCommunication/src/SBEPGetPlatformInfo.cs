/*
 * Requests 2000 bytes at a fixed address and exposes the raw reply through Data, without decoding
 * it or checking its length. The address and length are set inside ExecuteMessage rather than in
 * the constructor, so they are in place only after ExecuteMessage has run.
 */
using Pritatro.Common.LogUtility;
using Pritatro.Common.Communication.TetraUtility;
using Pritatro.Common.Communication.CommunicationPipe;

namespace Pritatro.Common.Communication
{
    public class SBEPGetPlatformInfo:SBEPBaseRead
    {
        readonly ushort DATA_LENTH = 2000;
        readonly uint GET_PLATFORM_INFO_ADDRESS = 0xFFFFFF20;

        public SBEPGetPlatformInfo(ICommunicationPipe transPipe)
            : base()
        {
            TransportPipe = transPipe;
        }

        public byte[] Data { get { return ReceivedData; } }
        
        #region SBEPMessage Members
        public override void  ExecuteMessage()
        {
            LoggerUtil.SetTimeStampLabel("SBEPProtocol.SBEPGetPlatformInfo");

            InternalStartAddress = GET_PLATFORM_INFO_ADDRESS;
            ExpectedReadLength = DATA_LENTH;
            base.ExecuteMessage();

            LogManager.GetLogger(TetraCommConstants.SBEP_PERFORMANCE_LOGGER_NAME).Performance(
                        "SBEPProtocol.SBEPGetPlatformInfo", "");
        }
        #endregion
    }
}
