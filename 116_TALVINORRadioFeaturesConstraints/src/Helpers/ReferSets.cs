/*
 * Holds set names as string constants equal to their names, in the Consts namespace rather than
 * Constraints. Code in TALVINOR.RadioFeatures.Constraints therefore needs a using directive or the
 * full name to reach them.
 */
namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class ReferSets
    {
        public const string BridgeSettings = "BridgeSettings";
        public const string CommonTypeIITrunkingPersonality = "CommonTypeIITrunkingPersonality";
        public const string ConventionalPersonality = "ConventionalPersonality";
        public const string MNISSymmetricKeys = "MNISSymmetricKeys";
        public const string Network = "Network";
        public const string Radios = "Radios";
        public const string VirtualRadioModel = "VirtualRadioModel";
        public const string VirtualRadioOptions = "VirtualRadioOptions";
        public const string VoiceAnnouncement = "VoiceAnnouncement";
        /// <summary>
        /// VoiceAnnouncementListItems is a separate string from VoiceAnnouncement, even though it
        /// starts with the same text.
        /// </summary>
        public const string VoiceAnnouncementListItems = "VoiceAnnouncementListItems";
    }
}
