using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// This class contains the constant values of the Configuration Parameters of the Auto Acknowledges Feature
    /// </summary>
    [Serializable]
    public static class AutoAcknowledgesSet
    {
        /// <summary>
        /// FID for the System Alias
        /// </summary>
        public const string AcknowledgeName = "S5AUTOACK_SYSALIAS";

        /// <summary>
        /// FID for the Telegram
        /// </summary>
        public const string Telegram = "S5AUTOACK_TELEGRAMITEM";

        /// <summary>
        /// FID for the Channel Idle
        /// </summary>
        public const string ChannelFree = "S5AUTOACK_CHNLFREE";

        /// <summary>
        /// FID for the Sidetones
        /// </summary>
        public const string Sidetones = "S5AUTOACK_SDTONE";

        /// <summary>
        /// FID for the Acknowledge Delay
        /// </summary>
        public const string AcknowledgeDelay_ms = "S5AUTOACK_ACKDELAY";

        /// <summary>
        /// FID for the Revert Channel Zone
        /// </summary>
        public const string S5AUTOACK_RVTCHNLITEM_Zone = "S5AUTOACK_RVTCHNLITEM_Zone";

        /// <summary>
        /// FID for the Revert Channel
        /// </summary>
        public const string RevertChannel = "S5AUTOACK_RVTCHNLITEM";
    }
}
