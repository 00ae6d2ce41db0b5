/*
 * Set names are kept as constants, each value spelled like its field. Constraint classes refer to
 * them by name, so a misspelled member fails at build time rather than at lookup.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Set names the constraint classes are attached to.
    /// </summary>
    internal static class ClassName
    {
        public const string Encoder = "Encoder";
        public const string EncoderSequences = "EncoderSequences";
        public const string EncoderStatusListItems = "EncoderStatusListItems";
        public const string FiveToneCalls = "FiveToneCalls";
        public const string FiveToneSystems = "FiveToneSystems";
        public const string FlexibleCapacityPlusRXGroupListItems = "FlexibleCapacityPlusRXGroupListItems";
        public const string IndoorLocationsListItems = "IndoorLocationsListItems";
    }
}
