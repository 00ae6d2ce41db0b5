/*
 * Declares internal rules for zone records that give channel pool and CB zone types special
 * handling. The two alias constants are the fixed names that are written into the zone alias, and
 * used as its default, for those types. The editability rules lock the alias, the friendly name
 * and the voice announcement file for those types. Every rule reads the zone type from a sibling
 * or parent list field at call time.
 */
#region Using directives

using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

#endregion

namespace TALVINOR.RadioFeatures.Constraints.Zone
{
    [ConstraintSettingClass("Zone", ConstraintLevel.Internal)]
    public static class ZoneInternal
    {
        /// <summary>
        /// Fixed alias text for the special zone types; the value setter and the default rule both
        /// use these constants, so a reset and a passive update give the same name.
        /// </summary>
        private const string ZoneAlias_ChannelPoolType = "Channel Pool";
        private const string ZoneAlias_CBZoneType = "CB Zone";

        [HostNode("Editable", ZP_ZVFNLITEM.NAME)]
        public static bool VoiceAnnouncementFile_Editable(INode self)
        {
            // The parent of this field is the zone record; a voice announcement file cannot be set
            // for either special zone type.
            var zoneRecord = self.Parent.Cast<IRecord>();

            if (FieldValueRelatedUtil.IsZoneAChannelPool(zoneRecord)) return false;
            else if (FieldValueRelatedUtil.IsZoneACBZone(zoneRecord)) return false;

            return true;
        }

        [HostNode("PassiveValueSetter", ZP_ZONEALIAS.NAME)]
        public static void ZoneName_valueSetter(INode self)
        {
            var listField = self.GetSiblingNotNull<IListField>(ZP_ZONETYPE.NAME);
            // For any other zone type, the alias is left as it is.
            if (listField.Value == ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                self.Cast<IStrField>().Value = ZoneAlias_ChannelPoolType;
            }
            else if (listField.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                self.Cast<IStrField>().Value = ZoneAlias_CBZoneType;
            }
        }

        [HostNode("Default", ZP_ZONEALIAS.NAME)]
        public static string ZoneName_DefaultValue(INode self)
        {
            var strField = self.Cast<IStrField>();
            var listField = self.GetSiblingNotNull<IListField>(ZP_ZONETYPE.NAME);
            if (listField.Value == ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                return ZoneAlias_ChannelPoolType;
            }
            else if (listField.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                return ZoneAlias_CBZoneType;
            }
            // Zones of other types fall back to the field's original default.
            return strField.DefaultOriginal;
        }

        /// <summary>
        /// Returns true unless the sibling zone type equals the given key, so each caller locks its
        /// field for exactly one zone type.
        /// </summary>
        private static bool ZoneNameEditable(INode self, string zoneTypeToCheck)
        {
            var listField = self.GetSiblingNotNull<IListField>(ZP_ZONETYPE.NAME);
            return zoneTypeToCheck.NotEqualsOrdinal(listField.Value);
        }

        [HostNode("Editable", ZP_ZONEALIAS.NAME)]
        public static bool ZoneName_editable(INode self)
        {
            return ZoneNameEditable(self, ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
        }

        /// <summary>
        /// A second Editable rule on the alias, limited to one product family, that also locks it
        /// for CB zones.
        /// </summary>
        [HostNode("Editable", ZP_ZONEALIAS.NAME)]
        [ProductCPVersion(Product = ProductFamily.SIRIUS)]
        public static bool ZoneNameCBZone_editable(INode self)
        {
            return ZoneNameEditable(self, ZP_ZONETYPE_Lov.CBZONE.Key);
        }

        [HostNode("Editable", ZP_ZONEFRIENDLYNAME.NAME)]
        [ProductCPVersion(Product = ProductFamily.R56)]
        public static bool ZoneFriendlyNameChannelPool_Editable(INode self)
        {
            return ZoneNameEditable(self, ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
        }
    }
}
