// Set and field names the conventional personality converters of 115 are attached to.
namespace BL.Compile.Interface.Support
{
    /// <summary>Feature (record set) names.</summary>
    public static partial class FeatureIDs
    {
        /// <summary>
        /// A const, so its value is copied at compile time into every assembly that uses it;
        /// changing it means rebuilding those callers.
        /// </summary>
        public const string FEATURE_ConventionalPersonality = "ConventionalPersonality";
    }
    /// <summary>Field names of the conventional personality.</summary>
    public static partial class MODELNUMBER
    {
        /// <summary>
        /// Each constant in this class has a value equal to its own identifier, so the identifier
        /// can be read as the field name itself.
        /// </summary>
        public const string CP_S1SCF = "CP_S1SCF";
        public const string CP_S1SCHGPSPRWDRSV = "CP_S1SCHGPSPRWDRSV";
        public const string CP_S2SCF = "CP_S2SCF";
        public const string CP_S2SCHGPSPRWDRSV = "CP_S2SCHGPSPRWDRSV";
        public const string CP_S2SCHGPSSLTEN = "CP_S2SCHGPSSLTEN";
        public const string CP_S2SCHGPSWDSZ = "CP_S2SCHGPSWDSZ";
        public const string ERS_AUTHREQUIRED = "ERS_AUTHREQUIRED";
        /// <summary>
        /// Each of the three call monitor applications has five IP names here, one unsuffixed and
        /// four suffixed 0 to 3, followed by one UDP port name.
        /// </summary>
        public const string ERS_CALLMONAPP1IP = "ERS_CALLMONAPP1IP";
        public const string ERS_CALLMONAPP1IP0 = "ERS_CALLMONAPP1IP0";
        public const string ERS_CALLMONAPP1IP1 = "ERS_CALLMONAPP1IP1";
        public const string ERS_CALLMONAPP1IP2 = "ERS_CALLMONAPP1IP2";
        public const string ERS_CALLMONAPP1IP3 = "ERS_CALLMONAPP1IP3";
        public const string ERS_CALLMONAPP1UDPPORT = "ERS_CALLMONAPP1UDPPORT";
        public const string ERS_CALLMONAPP2IP = "ERS_CALLMONAPP2IP";
        public const string ERS_CALLMONAPP2IP0 = "ERS_CALLMONAPP2IP0";
        public const string ERS_CALLMONAPP2IP1 = "ERS_CALLMONAPP2IP1";
        public const string ERS_CALLMONAPP2IP2 = "ERS_CALLMONAPP2IP2";
        public const string ERS_CALLMONAPP2IP3 = "ERS_CALLMONAPP2IP3";
        public const string ERS_CALLMONAPP2UDPPORT = "ERS_CALLMONAPP2UDPPORT";
        public const string ERS_CALLMONAPP3IP = "ERS_CALLMONAPP3IP";
        public const string ERS_CALLMONAPP3IP0 = "ERS_CALLMONAPP3IP0";
        public const string ERS_CALLMONAPP3IP1 = "ERS_CALLMONAPP3IP1";
        public const string ERS_CALLMONAPP3IP2 = "ERS_CALLMONAPP3IP2";
        public const string ERS_CALLMONAPP3IP3 = "ERS_CALLMONAPP3IP3";
        public const string ERS_CALLMONAPP3UDPPORT = "ERS_CALLMONAPP3UDPPORT";
        /// <summary>
        /// The intermediary entries come as an ERS_EMERALDINTERMEDIARY IP and port pair and a
        /// separate run of names suffixed 0 to 3.
        /// </summary>
        public const string ERS_EMERALDINTERMEDIARYIP = "ERS_EMERALDINTERMEDIARYIP";
        public const string ERS_EMERALDINTERMEDIARYPORT = "ERS_EMERALDINTERMEDIARYPORT";
        public const string ERS_INTERMEDIARYIP0 = "ERS_INTERMEDIARYIP0";
        public const string ERS_INTERMEDIARYIP1 = "ERS_INTERMEDIARYIP1";
        public const string ERS_INTERMEDIARYIP2 = "ERS_INTERMEDIARYIP2";
        public const string ERS_INTERMEDIARYIP3 = "ERS_INTERMEDIARYIP3";
        /// <summary>
        /// The part after ERS_ matches the part of FieldNames.MASTERKEY's value after DMR3SYS_.
        /// </summary>
        public const string ERS_MASTERKEY = "ERS_MASTERKEY";
    }
}

namespace BL.Compile.Interface.Support
{
    /// <summary>Fields the conventional personality reads from its selected DMR3 system.</summary>
    public static partial class FieldNames
    {
        /// <summary>
        /// Unlike MODELNUMBER, most identifiers here differ from their values: the string carries a
        /// DMR3SYS_ prefix, and only CP_DMR3SYSTEM and the two controller names are spelled the
        /// same as their identifiers.
        /// </summary>
        public const string CP_DMR3SYSTEM = "CP_DMR3SYSTEM";
        /// <summary>
        /// After its prefix the value reads CALLMONAPP1IP, as does the ERS_ name in MODELNUMBER; a
        /// lookup by name sees only these strings, not the identifiers.
        /// </summary>
        public const string CALL_MONITOR_APPLICATION1_IP = "DMR3SYS_CALLMONAPP1IP";
        public const string CALL_MONITOR_APPLICATION1_UDPPORT = "DMR3SYS_CALLMONAPP1UDPPORT";
        public const string CALL_MONITOR_APPLICATION2_IP = "DMR3SYS_CALLMONAPP2IP";
        public const string CALL_MONITOR_APPLICATION2_UDPPORT = "DMR3SYS_CALLMONAPP2UDPPORT";
        public const string CALL_MONITOR_APPLICATION3_IP = "DMR3SYS_CALLMONAPP3IP";
        public const string CALL_MONITOR_APPLICATION3_UDPPORT = "DMR3SYS_CALLMONAPP3UDPPORT";
        public const string DMR3SYS_CONTROLLER_IP = "DMR3SYS_CONTROLLER_IP";
        public const string DMR3SYS_CONTROLLER_UDPPORT = "DMR3SYS_CONTROLLER_UDPPORT";
        public const string MASTERKEY = "DMR3SYS_MASTERKEY";
    }
}
