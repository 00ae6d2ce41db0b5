/*
 * Holds the field, set and setting names the constraints use, with the constraint kinds in the
 * nested HostNodeId class. Identifiers are in capitals throughout, but each value keeps its own
 * case; for example, GENERALSETTINGS holds GeneralSettings.
 */
namespace TALVINOR.RadioFeatures.Constraints
{
    /// <summary>
    /// Constraint kinds (HostNodeId), set names and field names the constraints name.
    /// </summary>
    internal static class ConstraintConsts
    {
        public const string CP_TXSQCHTY = "CP_TXSQCHTY";
        public const string CP_VOICEPRIVACYEN = "CP_VOICEPRIVACYEN";
        public const string GENERALSETTINGS = "GeneralSettings";
        public const string LINKESTABLISHMENT = "LinkEstablishment";
        public const string OPTIONS_CFS_DGTEMGR = "OPTIONS_CFS_DGTEMGR";
        public const string OPTIONS_CFS_IPSITECON = "OPTIONS_CFS_IPSITECON";
        public const string OPTIONS_CFS_SATELLITERECEIVER = "OPTIONS_CFS_SATELLITERECEIVER";
        public const string RADIOS = "Radios";
        public const string RC_5TONEEMEERGENCYALARMTYPE = "RC_5TONEEMEERGENCYALARMTYPE";
        public const string RC_DISABLEALLT = "RC_DISABLEALLT";
        public const string RC_DISENLED = "RC_DISENLED";
        public const string RC_PRVCYSVCTP = "RC_PRVCYSVCTP";
        /// <summary>
        /// Inside this class, the simple name VAC_ANNOUNCEMENTTYPE binds to this const, not to the
        /// class of that name. That class must be written with its namespace there.
        /// </summary>
        public const string VAC_ANNOUNCEMENTTYPE = "VAC_ANNOUNCEMENTTYPE";
        public const string VIRTUALRADIOOPTIONS = "VirtualRadioOptions";
        public const string VOICEANNOUNCEMENT = "VoiceAnnouncement";
        public const string VOICEANNOUNCEMENTLISTITEMS = "VoiceAnnouncementListItems";
        /// <summary>
        /// Four values equal the ConstraintLayer constants of the same meaning, such as EDITABLE
        /// and Editable. VALID_ITEM differs from its identifier, holding Valid_ItemValue.
        /// </summary>
        public static class HostNodeId
        {
            public const string EDITABLE = "Editable";
            public const string MAX_LENGTH = "MaxLength";
            public const string PASSIVE_VALUE_SETTER = "PassiveValueSetter";
            public const string PRECHECK_4_SETVALUE = "PreCheck4SetValue";
            public const string VALID = "Valid";
            public const string VALID_ITEM = "Valid_ItemValue";
        }
    }
}
