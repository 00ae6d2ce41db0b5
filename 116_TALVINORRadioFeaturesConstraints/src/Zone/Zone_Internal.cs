using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Consts = TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.Zone
{
    [ConstraintSettingClass("Zone", ConstraintLevel.Internal)]
    public static class Zone_Internal
    {
        private const string ZoneAlias_ChannelPoolType = "Channel Pool";
        private const string ZoneAlias_CBZoneType = "CB Zone";

        /// <summary>
        /// Precheck on VoiceAnnouncementFile to control its editable state.
        /// When the zone is a channel pool or a CB zone, VoiceAnnouncementFile will be read only.
        /// </summary>
        [HostNode("Editable", "ZP_ZVFNLITEM")]
        public static bool VoiceAnnouncementFile_Editable(INode self)
        {
            IRecord this_tree_rec = null;

            // The alias field's parent is the zone record, so this checks the type of the zone
            // that owns the file.
            this_tree_rec = self.Parent as IRecord;
            if (FieldValueRelatedUtil.IsZoneAChannelPool(this_tree_rec))
            {
                return false;
            }

            if (FieldValueRelatedUtil.IsZoneACBZone(this_tree_rec))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// OSP constraint to set the zone alias according to weakType of zone mode field.
        /// </summary>
        [HostNode("PassiveValueSetter", "ZP_ZONEALIAS")]
        public static void ZoneName_valueSetter(INode self)
        {
            IListField zoneMode = self.GetSibling("ZP_ZONETYPE") as IListField;
            // Only channel pools and CB Zones are renamed; a normal zone keeps whatever alias it
            // has.
            if (zoneMode.Value == Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                (self as IStrField).Value = ZoneAlias_ChannelPoolType;
            }
            else
            {
                if (zoneMode.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    (self as IStrField).Value = ZoneAlias_CBZoneType;
                }
            }
        }

        /// <summary>
        /// Default value for field ZP_ZONEALIAS in "Zone" refset
        /// If select channel pool in Zone Mode, alias will be "Channel Pool"
		/// Else it will return original default value
        /// </summary>
        [HostNode("Default", "ZP_ZONEALIAS")]
        public static string ZoneName_DefaultValue(INode self)
        {
            IStrField zoneAlias = self as IStrField;
            IListField zoneMode = self.GetSibling("ZP_ZONETYPE") as IListField;
            // Channel pools and CB Zones default to their reserved names, and any other type falls
            // back to the field's own default.
            if (zoneMode.Value == Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                return ZoneAlias_ChannelPoolType;
            }
            else
            {
                if (zoneMode.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    return ZoneAlias_CBZoneType;
                }
            }

            return zoneAlias.DefaultOriginal;
        }

        /// <summary>
        ///to control set edit enabled zone alias according to weakType of zone mode field.
        /// </summary>
        [HostNode("Editable", "ZP_ZONEALIAS")]
        public static bool ZoneName_editable(INode self)
        {
            IListField zoneMode = self.GetSibling("ZP_ZONETYPE") as IListField;

            // Only channel pool names are locked here; CB Zone names are locked by the rule below,
            // which applies to one product family only.
            if (zoneMode.Value == Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///to control set edit enabled zone alias according to weakType of zone mode field.
        /// </summary>
        [HostNode("Editable", "ZP_ZONEALIAS")]
        [ProductCPVersion(Product = ProductFamily.Bluejay)]
        public static bool ZoneNameCBZone_editable(INode self)
        {
            IListField zoneMode = self.GetSibling("ZP_ZONETYPE") as IListField;

            if (zoneMode.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                return false;
            }

            return true;
        }

    }
}
