/*
 * Nests set names under Set, so callers write NodeNameConstant.Set.NETWORK. The values are mixed
 * case, unlike the upper-case constant names.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Names of the sets the constraints refer to.
    /// </summary>
    internal static class NodeNameConstant
    {
        public static class Set
        {
            public const string NETWORK = "Network";
            public const string RADIOS = "Radios";
            public const string VIRTUALRADIOMODEL = "VirtualRadioModel";
            public const string VIRTUALRADIOOPTIONS = "VirtualRadioOptions";
            public const string VOICEANNOUNCEMENT = "VoiceAnnouncement";
        }
    }
}
