using TALVINOR.RadioFeatures.Utility;

namespace BO.Constraints.Shared
{
    /// <summary>
    /// Names CbChannel's conventional personality rules read: the constraint class name, the
    /// 16-byte channel name limit, channel type sets and the group list set names. No file shows
    /// the sets' members beyond their names: all channel types, all but the analog ones, Capacity
    /// Plus, and SmartZone.
    /// </summary>
    public static class Constants
    {
        public const string ConventionalPersonality = "ConventionalPersonality";
        public const int ChannelName16Byte = 16;
        public const ChannelTypes AllChanInPhoX = ChannelTypes.All;
        public const ChannelTypes AllDigitalChanInPhoX = ChannelTypes.DigitalConv | ChannelTypes.CapPlus |
            ChannelTypes.LinkedCapPlus | ChannelTypes.Capmax | ChannelTypes.Dmm | ChannelTypes.Wave |
            ChannelTypes.CpcVoice | ChannelTypes.CpcData | ChannelTypes.LcpVoice | ChannelTypes.LcpData;
        public const ChannelTypes CapacityPlus = ChannelTypes.CapPlus;
        public const ChannelTypes SmartZone = ChannelTypes.SmartZone;
        public const string CapacityPlusRXGroupList = "CapacityPlusRXGroupList";
        public const string DigitalRXGroupList = "DigitalRXGroupList";
    }
}
