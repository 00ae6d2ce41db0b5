using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ZoneItems
{
    /// <summary>
    /// External constraint functions for the RecordSet ZoneItem (ConventionalPersonality)
    /// </summary>
    [ConstraintSettingClassAttribute(SetName = "ZoneItems", Level = ConstraintLevel.External)]
    public class ZoneItems_External
    {
        /// <summary>
        /// Calculates maximum number of items (merely for ChannelPoolZone) in the ZoneItems set when Model is 3
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "MaxNum", CategoryName = CategoryName.RecSet)]
        [ReferSet(SetName = "Zone")]
        [ReferSet(SetName = "ZoneItems")]
        [ReferSet(SetName = "VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.ASTRO25S1N)]
        public static int ConChannelPoolZoneItems_MAXNUM(INode self)
        {
            // ASTRO25S1N models take the capacity from the device helper; the flat 160-channel cap
            // is never used here.
            return ConChannelPoolZoneItemsMaxNum(self, false);
        }

        /// <summary>
        /// Calculates maximum number of items (merely for ChannelPoolZone) in the ZoneItems set when Model is all parallel
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "MaxNum", CategoryName = CategoryName.RecSet)]
        [ReferSet(SetName = "Zone")]
        [ReferSet(SetName = "ZoneItems")]
        [ReferSet(SetName = "VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.ASTROPAR, Version = "07.07.00-12.00.00")]
        public static int ConChannelPoolZoneItems_MAXNUM_Par(INode self)
        {
            // Parallel releases below 12.00.00 also size channel pools from the device helper, not
            // the flat cap.
            return ConChannelPoolZoneItemsMaxNum(self, false);
        }

        /// <summary>
        /// Calculates maximum number of items (merely for ChannelPoolZone) in the ZoneItems set when Model is all parallel R2.8.0 and above
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "MaxNum", CategoryName = CategoryName.RecSet)]
        [ReferSet(SetName = "Zone")]
        [ReferSet(SetName = "ZoneItems")]
        [ReferSet(SetName = "VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.ASTROPAR, Version = "12.00.00")]
        public static int ConChannelPoolZoneItems_MAXNUM_Par_R280(INode self)
        {
            // From parallel 12.00.00 on, every channel pool zone may hold 160 items whatever the
            // radio model.
            return ConChannelPoolZoneItemsMaxNum(self, true);
        }

        private const int POOL_LEQMAX = 160;
        /// <summary>
        /// Channel pool zones get 160 or a device-specific capacity, CB zones get exactly 80, and
        /// every other zone type keeps the set's own MaxNum.
        /// </summary>
        private static int ConChannelPoolZoneItemsMaxNum(INode self, bool all160ChannelPool)
        {
            IListField zoneType = self.Parent.GetField("ZP_ZONETYPE") as IListField;
            IRecSet item = self as IRecSet;

            // The virtual radio record is only needed for channel pools; without it a channel pool
            // falls back to the original MaxNum.
            IRecord virtualRadio = self.GetRecSetOfTopLevel(RadioPersonality.SetName.VirtualRadioModel)[0];
            if (zoneType != null && zoneType.Value == ZP_ZONETYPE_Lov.CHANNELPOOL.Key && virtualRadio != null)
            {
                if (all160ChannelPool)
                {
                    return POOL_LEQMAX;
                }
                return DeviceRelatedUtil.GetSpecialChannelPoolCapacity(item, all160ChannelPool);
            }
            else if (zoneType != null && zoneType.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                // Same value as the CB zone MinNum in the internal rules, so a CB zone always
                // holds exactly 80 items.
                return 80;
            }

            // Also reached when the zone type field is missing.
            return item.MaxNumOriginal;
        }

        /// <summary>
        /// AddPrecheck to limit the total members, called before adding a new one
        /// checked properties values/logics from CPS 1.X
        /// </summary>
        /// <param name="node">record</param>
        /// <returns>true for precheck pass</returns>
        [HostNode(FieldName = "AddPrecheck", CategoryName = CategoryName.RecSet)]
        [ReferSet(SetName = "ConventionalPersonality")]
        [ReferSet(SetName = "Zone")]
        [ReferSet(SetName = "VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.Missoula)]
        public static bool ZoneItem_AddPrecheck(INode node)
        {
            // The limit is shared by all normal zones together, not set per zone.
            int total = 0;
            IRecord virtualRadioModel = node.GetRecSetOfTopLevel(RadioPersonality.SetName.VirtualRadioModel)[0];
            int maxTotal = DeviceRelatedUtil.AllNormalZoneMaxCapacity((node as IRecSet), virtualRadioModel, false);

            var zone = node.GetIntraTopSetRecord("Zone");
            // Only adds to a normal zone are counted; adds to channel pool or CB zones always pass
            // here.
            if ((zone.GetField("ZP_ZONETYPE") as IListField).Value == ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                foreach (var z in zone.GetRecSetOfTopLevel("Zone"))
                {
                    if ((z.GetField("ZP_ZONETYPE") as IListField).Value == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var items = z.GetChild("ZoneItems") as IRecSet;
                        total += items.Count();

                        // Checked after each zone, so the add is refused as soon as the running
                        // total plus the new item would pass the cap. Example: cap 1000 and normal
                        // zones holding 600 and 400 gives 1001 > 1000, so the add is blocked.
                        if ((total + 1) > maxTotal)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// DelMultplePrecheck to limit the total members, called before deleting a new ones
        /// </summary>
        /// <param name="node">record</param>
        /// <returns>true for precheck pass</returns>
        [HostNode(FieldName = "DelMulPrecheck", CategoryName = CategoryName.RecSet)]
        [ReferSet(SetName = "ConventionalPersonality")]
        [ReferSet(SetName = "Zone")]
        public static bool ZoneItem_DelMultplePrecheck(INode node, IList<IRecord> delRecords)
        {
            // Refuses a delete that would leave every normal zone empty; other zone types are
            // never limited here.
            int total = 0;
            var zone = node.GetIntraTopSetRecord("Zone");
            if ((zone.GetField("ZP_ZONETYPE") as IListField).Value == ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                foreach (var z in zone.GetRecSetOfTopLevel("Zone"))
                {
                    if ((z.GetField("ZP_ZONETYPE") as IListField).Value == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var items = z.GetChild("ZoneItems") as IRecSet;
                        total += items.Count();

                        // Once the normal zones hold more items than are being deleted, at least
                        // one survives. Example: 3 items in all and 3 selected for deletion
                        // returns false.
                        if (total > delRecords.Count())
                        {
                            //at least one member will not be deleted
                            return true;
                        }
                    }
                }
                // Also reached when no normal zone has any item.
                return false;
            }

            return true;
        }
    }
}
