/*
 * Declares external limits on the zone item record set: a maximum item count, plus prechecks that
 * run before items are added or several items are deleted. The MaxNum and AddPrecheck entry points
 * are thin wrappers selected by product family and version attributes. Each wrapper forwards to a
 * shared helper with a flag that chooses the channel pool capacity rule. The add and delete
 * prechecks walk every top-level zone and sum the item counts of normal zones only. The add
 * precheck compares that running total with a device capacity, and the delete precheck compares it
 * with the number of records being deleted.
 */
#region Using directives

using System.Collections.Generic;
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
    [ConstraintSettingClass("ZoneItems", ConstraintLevel.External)]
    public static class ZoneItemsExternal
    {
        [HostNode("MaxNum", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.ASTRO | ProductFamily.LIGHT)]
        public static int ConChannelPoolZoneItems_MAXNUM(INode self)
        {
            return ConChannelPoolZoneItemsMaxNum(self, all160ChannelPool: false);
        }

        [HostNode("MaxNum", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.PARIS, Version = "-11.00.00")]
        public static int ConChannelPoolZoneItems_MAXNUM_Par(INode self)
        {
            return ConChannelPoolZoneItemsMaxNum(self, all160ChannelPool: false);
        }

        /// <summary>
        ///     In R270, 80 channels limit in Channel Pool Zone is replaced by all 160 channels. And this constraint function is
        ///     used for all 18 radio models
        /// </summary>
        /// <param name="self">node that hold this constraint.</param>
        [HostNode("MaxNum", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.PARIS, Version = "11.00.00")]
        [ProductCPVersion(Product = ProductFamily.R56)]
        public static int ConChannelPoolZoneItems_MAXNUM_Par_R270(INode self)
        {
            return ConChannelPoolZoneItemsMaxNum(self, all160ChannelPool: true);
        }

        /// <param name="all160ChannelPool">when true, a 18-radio channel pool only can have all 160 channels.</param>
        private static int ConChannelPoolZoneItemsMaxNum(INode self, bool all160ChannelPool)
        {
            //Zone attribute
            var zoneType = self.Parent.GetFieldNotNull<IListField>(ZP_ZONETYPE.NAME);
            // The record set's configured maximum is returned when no special zone type applies.
            var zoneMaxNum = self.Cast<IRecSet>().MaxNumOriginal;
            var vrmEntity = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
            // The device helper supplies the channel pool capacity only when a virtual radio model
            // record exists; a channel pool without one falls through to the configured maximum.
            if (zoneType != null && zoneType.Value == ZP_ZONETYPE_Lov.CHANNELPOOL.Key && vrmEntity != null)
            {
                //Zone is Channel pool zone type and need to check VirtualRadioModel entity
                var cap = DeviceRelatedUtil.GetSpecialChannelPoolCapacity(self.Cast<IRecSet>(), all160ChannelPool);
                return cap;
            }

            if (zoneType != null && zoneType.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                // A CB zone is capped at a fixed 80 items, whatever the device.
                return 80;
            }

            return zoneMaxNum;
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ASTRO)]
        public static bool ZoneItem_AddPrecheck(INode node)
        {
            return ZoneItem_AddPrecheck_PreM202002(node, false);
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PARIS, Version = "-11.00.00")]
        public static bool ZoneItem_AddPrecheck_Par(INode node)
        {
            return ZoneItem_AddPrecheck_PreM202002(node, false);
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PARIS, Version = "11.00.00-20.20.00")]
        public static bool ZoneItem_AddPrecheck_Par_R270(INode node)
        {
            return ZoneItem_AddPrecheck_PreM202002(node, true);
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.LIGHT, Version = "-20.20.00")]
        public static bool ZoneItem_AddPrecheck_ParLight(INode node)
        {
            return ZoneItem_AddPrecheck_PreM202002(node, false);
        }

        private static bool ZoneItem_AddPrecheck_PreM202002(INode node, bool all160ChannelPool)
        {
            //Device capability check
            var num = 0;
            var vrmRecord = DeviceRelatedUtil.GetVirtualRadioModelSet(node);
            // The capacity covers all normal zones together, not each zone; the flag is passed to
            // the helper to choose which capacity rule applies.
            var capacity = DeviceRelatedUtil.AllNormalZoneMaxCapacity(node.Cast<IRecSet>(), vrmRecord, all160ChannelPool);
            var zoneRecord = node.GetIntraTopSetRecord("Zone");
            // 1. node is Zone normal type
            var zoneType = zoneRecord.GetFieldNotNull<IListField>(ZP_ZONETYPE.NAME).Value;
            // Only additions to a normal zone are limited; items added to any other zone type pass
            // without counting.
            if (zoneType == ZP_ZONETYPE_Lov.NORMAL.Key)
                // 2. Calculate all top-level normal zone channel number
                foreach (var trecord in zoneRecord.GetRecSetOfTopLevel("Zone"))
                {
                    var ztype = ((IListField)trecord.GetField(ZP_ZONETYPE.NAME)).Value;
                    if (ztype == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var recset = trecord.GetChildNotNull<IRecSet>("ZoneItems");
                        num = num + recset.Count();

                        // After each normal zone, the running total plus the one new item is
                        // checked, and the precheck returns false as soon as it exceeds capacity.
                        // With capacity 1000 and normal zones holding 600 and 400 items, the total
                        // reaches 1000 at the second zone and 1001 > 1000 rejects the add.
                        if (num + 1 > capacity) return false;
                    }
                }
            return true;
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PARIS | ProductFamily.LIGHT, Version = "20.20.00")]
        [ProductCPVersion(Product = ProductFamily.R56)]
        public static bool ZoneItem_AddPrecheck_M202002(INode node)
        {
            //Device capability check
            var num = 0;
            // The capacity is the second value of the tuple from the zone channel capacity helper;
            // no channel pool flag is involved on this path.
            var capacity = DeviceRelatedUtil.GetZoneChannelCapacity(node.Cast<IRecSet>()).Item2;
            var zoneRecord = node.GetIntraTopSetRecord("Zone");
            // 1. node is Zone normal type
            var zoneType = zoneRecord.GetFieldNotNull<IListField>(ZP_ZONETYPE.NAME).Value;
            if (zoneType == ZP_ZONETYPE_Lov.NORMAL.Key)
                // 2. Calculate all top-level normal zone channel number
                foreach (var trecord in zoneRecord.GetRecSetOfTopLevel("Zone"))
                {
                    var ztype = trecord.GetFieldNotNull<IListField>(ZP_ZONETYPE.NAME).Value;
                    if (ztype == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var recset = trecord.GetChildNotNull<IRecSet>("ZoneItems");
                        num = num + recset.Count();

                        if (num + 1 > capacity) return false;
                    }
                }
            return true;
        }


        /// <summary>
        /// Allows a multiple delete only if at least one item would remain across all normal zones.
        /// </summary>
        [HostNode("DelMulPrecheck", "RecSet")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Zone")]
        public static bool ZoneItem_DelMultplePrecheck(INode node, IList<IRecord> delRecords)
        {
            //Device capability check
            var num = 0;
            var zoneRecord = node.GetIntraTopSetRecord("Zone");
            // 1. node is Zone normal type
            var zoneType = zoneRecord.GetFieldNotNull<IListField>(ZP_ZONETYPE.NAME).Value;
            // Deletes from a zone of any other type are not limited and reach the final true.
            if (zoneType == ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                // 2. Calculate all top-level normal zone channel number
                foreach (var trecord in zoneRecord.GetRecSetOfTopLevel("Zone"))
                {
                    var ztype = ((IListField)trecord.GetField(ZP_ZONETYPE.NAME)).Value;
                    if (ztype == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var recset = trecord.GetChildNotNull<IRecSet>("ZoneItems");
                        num = num + recset.Count();

                        // Returns true once the running total exceeds the number of records being
                        // deleted. With 5 items across all normal zones, deleting 4 passes when
                        // the total reaches 5, while deleting all 5 never passes and reaches the
                        // false below.
                        if (num > delRecords.Count()) return true;
                    }
                }
                // Reached when the normal zones together hold no more items than the delete count,
                // including when they hold no items at all.
                return false;
            }
            return true;
        }
    }
}
