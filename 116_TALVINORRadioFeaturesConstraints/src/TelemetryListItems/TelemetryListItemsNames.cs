/*
 * Holds the set and field name strings that the telemetry list item rules look up. Consts carries
 * the personality set and type names and the zone type; the namespace-level classes carry
 * personality, digital call and Capacity Plus call fields.
 */
namespace TALVINOR.RadioFeatures.Constraints.TelemetryListItems
{
    // Set and field names TelemetryListItems_External reads; TelemetryListItemsExternal spells
    // out the same names for the same rules.

    internal static class Consts
    {
        internal static class ConventionalPersonality
        {
            public const string NODE_NAME = "ConventionalPersonality";
            public const string FD_CP_PERSTYPE = "CP_PERSTYPE";
        }

        internal static class Zone
        {
            public const string FD_ZP_ZONETYPE = "ZP_ZONETYPE";
        }
    }

    /// <summary>
    /// This class and Consts.ConventionalPersonality both hold CP_PERSTYPE and share a simple name,
    /// so a reference must go through Consts to reach the nested one.
    /// </summary>
    internal static class ConventionalPersonality
    {
        public const string FD_CP_PERSTYPE = "CP_PERSTYPE";
        public const string FD_CP_OBTRUNKMODE = "CP_OBTRUNKMODE";
        public const string FD_CP_RXONLYEN = "CP_RXONLYEN";
    }

    internal static class DigitalCalls
    {
        public const string FD_DU_CALLTYPE = "DU_CALLTYPE";
        public const string FD_DU_ROUTETYPE = "DU_ROUTETYPE";
    }

    internal static class CapacityPlusCalls
    {
        public const string FD_CAPPLUSUCL_CALLTYPE = "CAPPLUSUCL_CALLTYPE";
        public const string FD_CAPPLUSUCL_ROUTETYPE = "CAPPLUSUCL_ROUTETYPE";
    }
}
