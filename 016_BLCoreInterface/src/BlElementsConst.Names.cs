/*
 * Gathers the string constants by which code looks up record sets and fields in a document, so
 * each name is spelled in one place. The names come in three shapes: a set name under BlCPName,
 * field names grouped by the record they belong to, and one small class per element whose
 * ElementName holds its name. Being const, each value is compiled into the code that uses it, so a
 * changed value reaches other assemblies only when they are rebuilt.
 */
namespace BL.Core.Interface
{
    /// <summary>
    /// Names of BL document elements as the family compile logic names them: each element class
    /// gives the name of the field or set of that name.
    /// </summary>
    public static partial class BlElementsConst
    {
        /// <summary>Record set names of the codeplug.</summary>
        public static class BlCPName
        {
            /// <summary>
            /// A lookup matches this value, "ConventionalPersonality", which differs from the
            /// constant's own name.
            /// </summary>
            public const string CONVNET_PERSONALITY_DB_NAME = "ConventionalPersonality";
        }
        /// <summary>Fields of a DMR3 channel record.</summary>
        public static class DMR3Channel
        {
            /// <summary>
            /// In this group each value is the same text as its constant's name; for example,
            /// DMR3CHAN_RXFREQ is "DMR3CHAN_RXFREQ".
            /// </summary>
            public const string DMR3CHAN_CCCAPABLE = "DMR3CHAN_CCCAPABLE";
            public const string DMR3CHAN_RXFREQ = "DMR3CHAN_RXFREQ";
            public const string DMR3CHAN_TYPE = "DMR3CHAN_TYPE";
            /// <summary>
            /// This is "S1SCHGPSWDSZ", without the "CP_" prefix that CP_S1SCHGPSWDSZ.ElementName
            /// below carries, so the two strings never match each other.
            /// </summary>
            public const string S1SCHGPSWDSZ = "S1SCHGPSWDSZ";
        }
        /// <summary>Fields of a DMR3 site record.</summary>
        public static class DMR3Site
        {
            public const string SLIST_ROUTEGATEWAYIP = "SLIST_ROUTEGATEWAYIP";
        }
        /// <summary>
        /// From here through CP_TXTDPLCD, each ElementName equals its class name.
        /// </summary>
        public static class CP_ARSPLUS { public const string ElementName = "CP_ARSPLUS"; }
        public static class CP_REPEATERSQUELCHSETTING { public const string ElementName = "CP_REPEATERSQUELCHSETTING"; }
        public static class CP_RFCOMONENTROLE { public const string ElementName = "CP_RFCOMONENTROLE"; }
        public static class CP_RGSTONRMG { public const string ElementName = "CP_RGSTONRMG"; }
        /// <summary>
        /// The four route gateway IP names differ only in their last digit, 0 to 3, and each is a
        /// separate element.
        /// </summary>
        public static class CP_ROUTEGATEWAYIP0 { public const string ElementName = "CP_ROUTEGATEWAYIP0"; }
        public static class CP_ROUTEGATEWAYIP1 { public const string ElementName = "CP_ROUTEGATEWAYIP1"; }
        public static class CP_ROUTEGATEWAYIP2 { public const string ElementName = "CP_ROUTEGATEWAYIP2"; }
        public static class CP_ROUTEGATEWAYIP3 { public const string ElementName = "CP_ROUTEGATEWAYIP3"; }
        public static class CP_RXDPLCD { public const string ElementName = "CP_RXDPLCD"; }
        public static class CP_RXFREQ { public const string ElementName = "CP_RXFREQ"; }
        public static class CP_RXTPLCODE { public const string ElementName = "CP_RXTPLCODE"; }
        public static class CP_RXTPLFREQ { public const string ElementName = "CP_RXTPLFREQ"; }
        public static class CP_S1SCHGPSWDSZ { public const string ElementName = "CP_S1SCHGPSWDSZ"; }
        public static class CP_SARQ_WT { public const string ElementName = "CP_SARQ_WT"; }
        public static class CP_SCANPERSLISTIT { public const string ElementName = "CP_SCANPERSLISTIT"; }
        public static class CP_SCHGPSWDSZ { public const string ElementName = "CP_SCHGPSWDSZ"; }
        public static class CP_SCNROAMLISTIT { public const string ElementName = "CP_SCNROAMLISTIT"; }
        public static class CP_SEL5DECODEREN { public const string ElementName = "CP_SEL5DECODEREN"; }
        public static class CP_SQCHCONT { public const string ElementName = "CP_SQCHCONT"; }
        public static class CP_SQCHSET { public const string ElementName = "CP_SQCHSET"; }
        public static class CP_SQUELCHPLUS { public const string ElementName = "CP_SQUELCHPLUS"; }
        public static class CP_STSRCHLSTIT { public const string ElementName = "CP_STSRCHLSTIT"; }
        public static class CP_TXTDPLCD { public const string ElementName = "CP_TXTDPLCD"; }
        /// <summary>
        /// From here on, the value is not the class name: DMR3_CHANNELS gives "CP_DMR3Channels".
        /// Callers must read ElementName rather than writing the class name as text.
        /// </summary>
        public static class DMR3_CHANNELS { public const string ElementName = "CP_DMR3Channels"; }
        public static class DMR3_SITE { public const string ElementName = "CP_DMR3Sites"; }
        /// <summary>
        /// The REF_ and RSET_ prefixes exist only in the class names; the values drop them, so
        /// RSET_ROAMLIST gives "RoamList".
        /// </summary>
        public static class REF_DECODERDEFINITIONREFERENCE { public const string ElementName = "DecoderDefinitionReference"; }
        public static class RSET_DECODERDEFINITIONSELECTIONS { public const string ElementName = "DecoderDefinitionSelections"; }
        public static class RSET_ROAMLIST { public const string ElementName = "RoamList"; }
        public static class RSET_SCANITEMS { public const string ElementName = "ScanItems"; }
    }
}
