// The constants that constraint classes name by their own feature (CapacityPlusSiteList.EDITABLE
// in namespace ...Constraints.CapacityPlusSiteList): a constraint kind (the values of Attri),
// the feature's own set (CONSTRL_...) or a set it refers to (..._REF, ..._LIST).
namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusEmergencySystems
{
    using BL.Core.Interface;

    /// <summary>
    /// These are consts taken from Attri, so the compiler copies the values in at build time; a
    /// change in Attri reaches them only when this code is rebuilt.
    /// </summary>
    public static class CapacityPlusEmergencySystems
    {
        public const string EDITABLE = Attri.EDITABLE;
        /// <summary>
        /// Attri.PassiveValueSetter is the source of this kind; PASSIVE_VALUE_SETTER is only a
        /// local name for it.
        /// </summary>
        public const string PASSIVE_VALUE_SETTER = Attri.PassiveValueSetter;
        public const string VALID_RECORD = Attri.VALID_RECORD;
    }
}

namespace TALVINOR.RadioFeatures.Constraints.ControlButtons
{
    using BL.Core.Interface;

    /// <summary>
    /// The set name is the same string as the class name, but lookups use the string, so renaming
    /// the class leaves the set name unchanged.
    /// </summary>
    public static class ControlButtons
    {
        public const string CONSTRL_BTNS = "ControlButtons";
        public const string PASSIVE_VALUE_SETTER = Attri.PassiveValueSetter;
    }

    /// <summary>
    /// The button functions (list keys) the emergency and channel rules of the buttons set.
    /// </summary>
    public static class EmergencyOnOrOff_Lov
    {
        /// <summary>
        /// Under an ordinal comparison such as EqualsOrdinal, a key spelled "EmergencyOn" would not
        /// match EMERGENCYON.
        /// </summary>
        public const string EMERGENCYON = "EMERGENCYON";
        public const string EMERGENCYOFF = "EMERGENCYOFF";
        public const string CHANNELUP = "CHANNELUP";
        public const string CHANNELDOWN = "CHANNELDOWN";
        /// <summary>
        /// UNASSIGNED is a list key like the others, not an empty value.
        /// </summary>
        public const string UNASSIGNED = "UNASSIGNED";
    }
}

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteList
{
    using BL.Core.Interface;

    /// <summary>
    /// CONSTRL_CAPPLUSSITELIST, the set's own name, is the same string that
    /// CapacityPlusSiteListItems.SITELIST_REF refers to.
    /// </summary>
    public static class CapacityPlusSiteList
    {
        public const string APPLICABLE = Attri.APPLICABLE;
        public const string CONSTRL_CAPPLUSSITELIST = "CapacityPlusSiteList";
        public const string EDITABLE = Attri.EDITABLE;
        public const string GENERAL_SETTINGS_REF = "GeneralSettings";
        public const string RADIOS_REF = "Radios";
        public const string VISIBLE = Attri.VISIBLE;
    }
}

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusDataList
{
    using BL.Core.Interface;

    /// <summary>
    /// RADIOS_REF here and in CapacityPlusSiteList, and Accessories.Radios.NAME, are the same
    /// "Radios" string kept in three places.
    /// </summary>
    public static class CapacityPlusDataList
    {
        public const string APPLICABLE = Attri.APPLICABLE;
        public const string CONSTRL_CAPACITYPLUSDATALIST = "CapacityPlusDataList";
        public const string RADIOS_REF = "Radios";
        public const string VISIBLE = Attri.VISIBLE;
    }
}

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusDataListItems
{
    using BL.Core.Interface;

    /// <summary>
    /// CAPP_DATA_LIST repeats CapacityPlusDataList.CONSTRL_CAPACITYPLUSDATALIST: the items refer to
    /// their list by the list's own set name.
    /// </summary>
    public static class CapacityPlusDataListItems
    {
        public const string CAPP_DATA_LIST = "CapacityPlusDataList";
        public const string CONSTRL_CAPACITYPLUSDATALISTITEMS = "CapacityPlusDataListItems";
        public const string CONVENTION_REF = "ConventionalPersonality";
        public const string VALID_RECORD = Attri.VALID_RECORD;
        public const string ZONEITEMS_REF = "ZoneItems";
    }
}

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusVoiceListItems
{
    using BL.Core.Interface;

    /// <summary>
    /// Built like CapacityPlusDataListItems, with a list name, its own set, channel and zone item
    /// references, and a valid-record kind.
    /// </summary>
    public static class CapacityPlusVoiceListItems
    {
        public const string CAPP_VC_LIST = "CapacityPlusVoiceList";
        public const string CONSTRL_CAPACITYPLUSVOICELISTITEMS = "CapacityPlusVoiceListItems";
        public const string CONVENTION_REF = "ConventionalPersonality";
        public const string VALID_RECORD = Attri.VALID_RECORD;
        public const string ZONEITEMS_REF = "ZoneItems";
    }
}

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusRXGroupListItems
{
    using BL.Core.Interface;

    /// <summary>
    /// Besides its own set, this class refers to two other sets, CapacityPlusCalls and PCRContacts.
    /// </summary>
    public static class CapacityPlusRXGroupListItems
    {
        public const string CAPPLUS_CALL_REF = "CapacityPlusCalls";
        public const string CONSTRL_CAPPLUSRXGROUPLISTITEMS = "CapacityPlusRXGroupListItems";
        public const string PCR_CONTACT_REF = "PCRContacts";
        public const string VALID_RECORD = Attri.VALID_RECORD;
    }
}

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteListItems
{
    using BL.Core.Interface;

    /// <summary>
    /// Carries both the EDITABLE and VALID kinds, and refers to three sets: the site list and the
    /// two voice announcement sets.
    /// </summary>
    public static class CapacityPlusSiteListItems
    {
        public const string CONSTRL_CAPACITYPLUSSITELISTITEMS = "CapacityPlusSiteListItems";
        public const string EDITABLE = Attri.EDITABLE;
        public const string SITELIST_REF = "CapacityPlusSiteList";
        public const string VALID = Attri.VALID;
        public const string VALISTITEMS_REF = "VoiceAnnouncementListItems";
        public const string VA_REF = "VoiceAnnouncement";
    }
}

namespace TALVINOR.RadioFeatures.Constraints.Accessories
{
    /// <summary>
    /// The sets the Accessories constraints refer to, by their names.
    /// </summary>
    public static class Accessories
    {
        /// <summary>
        /// Each class holds one set name as NAME; Radios and ZoneItems repeat strings that other
        /// feature classes keep as _REF constants.
        /// </summary>
        public const string NAME = "Accessories";
    }

    public static class Radios
    {
        public const string NAME = "Radios";
    }

    public static class Network
    {
        public const string NAME = "Network";
    }

    public static class ZoneItems
    {
        public const string NAME = "ZoneItems";
    }
}

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Fields of the DMR3 channel and system a channel refers to.
    /// </summary>
    public static class DMR3Channels
    {
        /// <summary>
        /// The member names differ from the DMR3ChannelsSet names they copy; for example,
        /// DMR3CHAN_CCCAPABLE takes DMR3Channel_CCCAPABLE.
        /// </summary>
        public const string DMR3CHAN_CCCAPABLE = DMR3ChannelsSet.DMR3Channel_CCCAPABLE;
        public const string DMR3CHAN_MODEOFOPERATION = DMR3ChannelsSet.DMR3CHAN_MODEOFOPERATION;
    }

    public static class DMR3Systems
    {
        public const string DMR3SYS_NETWORKMODEL = DMR3SystemsSet.NetworkModel;
    }
}

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionItems
{
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// This is a second DMR3Systems class in another namespace, so code that imports both
    /// namespaces must qualify the name or the compiler reports it as ambiguous.
    /// </summary>
    public static class DMR3Systems
    {
        public const string DMR3SYS_FNETYPE = DMR3SystemsSet.FNEType;
    }
}
