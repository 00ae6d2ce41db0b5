/*
 * Declares internal rules for zone items on one product family. The personality field of a zone
 * item cannot be edited in a CB zone, and a CB zone must hold at least 80 items. Both rules find
 * the owning zone record and read its zone type.
 */
#region Using directives

using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

#endregion

namespace TALVINOR.RadioFeatures.Constraints.ZoneItems
{
    [ConstraintSettingClass("ZoneItems", ConstraintLevel.Internal)]
    public static class ZoneItemsInternal
    {
        [HostNode("Editable", ZP_PERSIT.NAME)]
        [ProductCPVersion(Product = ProductFamily.SIRIUS)]
        public static bool Personality_Editable(INode self)
        {
            // Walks three parents up to reach the zone record; the cast depends on that exact
            // depth, so moving this field to another level of the tree would break it.
            var zoneRecord = self.Parent.Parent.Parent.Cast<IRecord>();

            var zoneType = zoneRecord.GetFieldNotNull<IListField>(ZP_ZONETYPE.NAME).Value;
            if (zoneType == ZP_ZONETYPE_Lov.CBZONE.Key) return false;

            return true;
        }

        [HostNode("MinNum", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ProductCPVersion(Product = ProductFamily.SIRIUS)]
        public static int ConCBZoneZoneItems_MINNUM(INode self)
        {
            //Zone attribute
            var zoneType = self.Parent.GetField<IListField>(ZP_ZONETYPE.NAME);
            var zoneMinNum = self.Cast<IRecSet>().MinNumOriginal;

            // If the parent has no zone type field, the original minimum stays in force; a CB zone
            // requires 80 items.
            if (zoneType != null && zoneType.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                return 80;
            }
            return zoneMinNum;
        }
    }
}
