/*
 * Names are nested by owner: ConDef.RPT_Template holds set names, and each other nested class
 * holds field names (or, for Name and SiteAnnouncement_ConstraintGroup, more set names). A
 * reference therefore reads as ConDef.Set.FIELD, and each value repeats its member name.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Set names (RPT_Template) and field names per set that the constraints name.
    /// </summary>
    internal static class ConDef
    {
        public static class AnnouncingSites
        {
            public const string AS_ANN_SITE = "AS_ANN_SITE";
        }
        /// <summary>
        /// CodeplugZoneItems and ZoneItems both hold ZP_PERSIT. GetZoneRecFromChannelRec reads that
        /// field from each zone item and compares it with the channel's UUID, with the name written
        /// literally there.
        /// </summary>
        public static class CodeplugZoneItems
        {
            public const string ZP_PERSIT = "ZP_PERSIT";
        }
        public static class ConventionalPersonality
        {
            public const string CP_CBCHANNEL = "CP_CBCHANNEL";
            public const string CP_OBTRUNKMODE = "CP_OBTRUNKMODE";
            public const string CP_PERSTYPE = "CP_PERSTYPE";
            /// <summary>
            /// This has the same value as CommonUtil.CP_RXONLYEN.
            /// </summary>
            public const string CP_RXONLYEN = "CP_RXONLYEN";
        }
        public static class DMR3Sites
        {
            public const string SLIST_SITEID = "SLIST_SITEID";
            public const string SLIST_TYPE = "SLIST_TYPE";
        }
        /// <summary>
        /// Name mixes kinds: RecSet here is the same string as CategoryName.RecSet.
        /// </summary>
        public static class Name
        {
            public const string NewTopSetExtesion = "NewTopSetExtesion";
            public const string RecSet = "RecSet";
        }
        /// <summary>
        /// Zone and ZoneItems match the literals GetZoneRecFromChannelRec passes to
        /// GetRecSetOfTopLevel and GetChild, so renaming one here does not change that lookup.
        /// </summary>
        public static class RPT_Template
        {
            public const string ConventionalPersonality = "ConventionalPersonality";
            public const string DMR3Sites = "DMR3Sites";
            public const string SiteAnnouncement = "SiteAnnouncement";
            public const string VirtualRadioModel = "VirtualRadioModel";
            public const string VirtualRadioOptions = "VirtualRadioOptions";
            public const string Zone = "Zone";
            public const string ZoneItems = "ZoneItems";
        }
        public static class ScanListItems
        {
            public const string SP_CNVPERCOMP = "SP_CNVPERCOMP";
        }
        /// <summary>
        /// The DSS_ and RC_ fields share this one class; the prefix, not the class, tells them
        /// apart.
        /// </summary>
        public static class SignalingSystems
        {
            public const string DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT = "DSS_AUTHENTICATEDRADIOINHIBITUNINHIBIT";
            public const string DSS_AUTHENTICATEDREMOTEMONITOR = "DSS_AUTHENTICATEDREMOTEMONITOR";
            public const string DSS_AUTHENTICATIONPASSPHRASE = "DSS_AUTHENTICATIONPASSPHRASE";
            public const string DSS_EMRMOTEN = "DSS_EMRMOTEN";
            public const string DSS_RDDISDECEN = "DSS_RDDISDECEN";
            public const string DSS_RMOTDECEN = "DSS_RMOTDECEN";
            public const string RC_5TONEEMEERGENCYALARMTYPE = "RC_5TONEEMEERGENCYALARMTYPE";
            public const string RC_5TONEEMERGENCYTONEDURATIONTX = "RC_5TONEEMERGENCYTONEDURATIONTX";
            public const string RC_EMERGENCYCYCLECNT = "RC_EMERGENCYCYCLECNT";
            public const string RC_EMERGENCYCYCLERXTIME = "RC_EMERGENCYCYCLERXTIME";
            public const string RC_EMERGENCYCYCLETXTIME = "RC_EMERGENCYCYCLETXTIME";
            public const string RC_EMERGENCYENCODETEL = "RC_EMERGENCYENCODETEL";
            public const string RC_EMERGENCYREVERTCHAN = "RC_EMERGENCYREVERTCHAN";
            public const string RC_EMERGENCYREVERTCHAN_Zone = "RC_EMERGENCYREVERTCHAN_Zone";
            public const string RC_QCIIBASICSELCALL = "RC_QCIIBASICSELCALL";
            public const string RC_QCIISELCALLENCODE = "RC_QCIISELCALLENCODE";
            public const string RC_SECAHTTIMER = "RC_SECAHTTIMER";
            public const string RC_SELCALLID = "RC_SELCALLID";
        }
        public static class SiteAnnouncement
        {
            public const string SA_SITEID = "SA_SITEID";
        }
        /// <summary>
        /// Two classes are named AnnouncingSites: ConDef.AnnouncingSites gives the field
        /// AS_ANN_SITE, while this nested one gives the set name, so a reference must be qualified
        /// to reach the right one.
        /// </summary>
        public static class SiteAnnouncement_ConstraintGroup
        {
            public static class AnnouncingSites
            {
                public const string Name = "AnnouncingSites";
            }
        }
        public static class T_FEATURE
        {
            public const string OPTIONS_CFS_CBFREQUENCY = "OPTIONS_CFS_CBFREQUENCY";
        }
        public static class ZoneItems
        {
            public const string ZP_PERSIT = "ZP_PERSIT";
        }
    }
}
