/*
 * Decides, for zone records in a radio configuration, when fields are editable or visible, when
 * zones may be added or deleted, and when zone data is valid. Each public method is static and
 * keeps no state between calls, so the methods can run in any order. Each one reads what it needs
 * from the zone record set, the zone items and the first VirtualRadioModel record. The counting
 * helpers take an allow threshold. Add prechecks pass 0, so one existing channel pool or CB zone
 * blocks another, while the Valid checks pass 1, so a record set holding one is still accepted. CB
 * zone rules depend on the model's region and submodel, with a separate fallback path when the
 * first model record is null.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.Helpers;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using Consts = TALVINOR.RadioFeatures.Consts;
using Errors = BL.Core.Interface.CPSErrorCodes;

namespace TALVINOR.RadioFeatures.Constraints.Zone
{
#pragma warning disable S101, S3903
    /// <summary>
    /// The attributes tie each method to a host node kind, the record sets it reads and, where
    /// given, a product family. Methods for the same node, such as the two ZP_ZONEALIAS name
    /// checks, differ by product family and ReferSet list.
    /// </summary>
    [ConstraintSettingClass("Zone", ConstraintLevel.External)]
    public class Zone_External
    {
        /// <summary>
        /// Precheck on VoiceAnnouncementFile to control its editable state.
        /// When there's no voiceAlert list item in "VoiceAnnouncement",
        /// the whole tree view item will be set to read only.
        /// </summary>
        [HostNode("Editable", "ZP_ZVFNLITEM")]
        [ReferSet("VoiceAnnouncement")]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static bool VoiceAnnouncementFile_Editable(INode self)
        {
            IRecSet voiceAlertRecordSet = self.GetRecSetOfTopLevel(Consts.ReferSets.VoiceAnnouncement);
            // Zone items hang under the first VoiceAnnouncement record only. If that child is not
            // a record set, the `as` cast gives null.
            IRecSet voiceAlertListItems = voiceAlertRecordSet[0].GetChild(Consts.ReferSets.VoiceAnnouncementListItems) as IRecSet;
            // A missing or empty item list makes the file read only, whatever the announcement
            // type is.
            if (!(null != voiceAlertListItems && voiceAlertListItems.Count() > 0))
            {
                return false;
            }

            // If the record has no VAC_ANNOUNCEMENTTYPE list field, the type test below is skipped
            // and the item stays editable.
            IListField aliass = voiceAlertRecordSet[0].GetField("VAC_ANNOUNCEMENTTYPE") as IListField;
            if (null != aliass && aliass.Value != Consts.VAC_ANNOUNCEMENTTYPE_Lov.VA.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// AddPrecheck for ZoneItems. Only one channel pool is allowed.
        /// </summary>
        [HostNode("AddPrecheckByType", "RecSet")]
        [ReferSet("Zone")]
        [ProductCPVersion(Product = ProductFamily.Beijing)]
        public static Boolean ChannelPool_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only zone-type adds are handled. A call keyed on any other field throws instead of
            // answering.
            if (weakType.Key != "ZP_ZONETYPE")
            {
                throw new NotImplementedException();
            }
            // An allow value of 0 means one existing channel pool is already too many. For
            // example, if one channel pool is present, the count reaches 1, which is greater than
            // 0, so the add is refused.
            if (weakType.Value.ToString() == Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key && MultipleChannelPoolCheck(self as IRecSet, 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check whether ZP_ZONEALIAS has predefined zone name
        /// 1. zone name can't be changed to Channel Pool
        /// 2. zone name can't be changed to CB Zone for CB Zone region, submodel
        /// </summary>
        [HostNode("PreCheck4SetValue", "ZP_ZONEALIAS")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        public static bool ZoneName_PreCheck(INode self, string value)
        {
            // Despite its name, zoneAlias holds the ZP_ZONETYPE sibling, not the alias field being
            // set.
            IListField zoneAlias = self.GetSibling("ZP_ZONETYPE") as IListField;

            // Only normal zones are name-checked, so channel pool and CB zone records keep their
            // fixed names.
            if (zoneAlias.Value == Consts.ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                // This is an exact, case-sensitive match: "channel pool" in lower case passes this
                // check.
                if (value == "Channel Pool")
                {
                    self.PostVolatileMessage(MessageLevel.Error, Errors.Zone_StrZonNam_Protected_Name);
                    return false;
                }

                IRecord vrmRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
                // With no model record, "CB Zone" is refused only when some zone in the set
                // already has the CB zone type. The loop stops at the first one found.
                if (null == vrmRecord)
                {
                    IRecSet zoneRecordSet = self.GetRecSetOfTopLevel("Zone");
                    foreach (IRecord zoneRecord in zoneRecordSet)
                    {
                        if (null == zoneRecord)
                        {
                            continue;
                        }

                        INode zoneType = zoneRecord.GetChild("ZP_ZONETYPE");
                        if (null == zoneType)
                        {
                            continue;
                        }

                        if ((zoneType as IListField).Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                        {
                            // Passing a null model makes CheckZoneName refuse "CB Zone" without
                            // any region or submodel test.
                            return CheckZoneName(self, value, null);
                        }
                    }

                }
                else
                {
                    // With a model record, the CB zone type of other zones is not looked at,
                    // because region and submodel alone decide.
                    return CheckZoneName(self, value, vrmRecord);
                }

            }

            return true;
        }

        /// <summary>
        /// Returns false and posts a volatile error only for the value "CB Zone". With a model,
        /// this applies only when the submodel is a CB zone one and the region is EMEA. With no
        /// model, it always applies.
        /// </summary>
        private static bool CheckZoneName(INode self, string value, IRecord virtualRadioModel)
        {
            bool check;

            if (null != virtualRadioModel)
            {
                check = DeviceRelatedUtil.IsSubModelCBZone(virtualRadioModel);
                // The &= means both conditions must hold. A CB zone submodel outside EMEA leaves
                // "CB Zone" allowed.
                check &= (DeviceRelatedUtil.GetRegion(virtualRadioModel)).Equals(Consts.RS_RGNID_Lov.EMEA.Key);
            }
            else
            {
                check = true;
            }

            if (check && value == "CB Zone")
            {
                self.PostVolatileMessage(MessageLevel.Error, Errors.Zone_StrZonNam_Protected_Name);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check whether ZP_ZONEALIAS has predefined zone name:
        /// zone name can't be changed to CB Zone for CB Zone region, submodel
        /// </summary>
        [HostNode("Valid", "ZP_ZONEALIAS")]
        [ProductCPVersion(Product = ProductFamily.Bluejay)]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        public static bool ZoneNameCBZone_valid(INode self)
        {
            // This is the same rule as CheckZoneName with a model, but it tests the stored alias
            // and reports through SendInvalidError. Here the VirtualRadioModel refer set is not
            // optional.
            IListField zoneAlias = self.GetSibling("ZP_ZONETYPE") as IListField;

            if (zoneAlias.Value == Consts.ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                IRecord vrmRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
                bool check = DeviceRelatedUtil.IsSubModelCBZone(vrmRecord);
                check &= (DeviceRelatedUtil.GetRegion(vrmRecord)).Equals(Consts.RS_RGNID_Lov.EMEA.Key);

                // The alias field is read by casting self, so this test sees the value as saved,
                // not a proposed one.
                if (check && (self as IStrField).Value == "CB Zone")
                {
                    self.SendInvalidError(Errors.Zone_StrZonNam_Protected_Name);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// AddPrecheck for ZoneItems. Only one CB Zone is allowed.
        /// </summary>
        [HostNode("AddPrecheckByType", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.Bluejay)]
        public static Boolean CBZone_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            if (weakType.Key != "ZP_ZONETYPE")
            {
                throw new NotImplementedException();
            }

            string value = weakType.Value.ToString();
            // The first model record decides which of the two rule sets below applies.
            IRecord vrmRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            if (null == vrmRecord)
            {
                // Without a model, a CB zone may be added only when none exists yet (allow 0).
                if (value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key && MultipleCBZoneCheck(self as IRecSet, 0))
                {
                    return false;
                }

            }
            else
            {
                string region = DeviceRelatedUtil.GetRegion(vrmRecord);
                if (value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    // With a model, a CB zone may be added only for an EMEA CB zone submodel that
                    // has no CB zone yet. For example, EMEA with a CB submodel and one CB zone
                    // present gives a count of 1, which is not 0, so the add is refused. Adds of
                    // other zone types always pass.
                    if (!(region == Consts.RS_RGNID_Lov.EMEA.Key && DeviceRelatedUtil.IsSubModelCBZone(vrmRecord) && CBZoneCount(self as IRecSet) == 0))
                    {
                        return false;
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// MultipleChannelPool_invalid constraint.
        /// Only one channel pool for any device.
        /// </summary>
        [HostNode("Valid", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.Beijing)]
        [ReferSet("Zone")]
        public static Boolean ChannelPool_Invalid(INode node)
        {
            // An allow value of 1 tolerates one channel pool. A second one pushes the count to 2,
            // which is greater than 1, and the whole record set is flagged.
            if (MultipleChannelPoolCheck(node as IRecSet, 1))
            {
                node.SendInvalidError(Errors.Zone_MultiCP);
                return false;
            }

            return true;
        }

        /// <summary>
        /// MultipleCBZone_invalid constraint.
        /// Only one CB Zone for CB Zone device, others can't include zone with CB Zone.
        /// </summary>
        [HostNode("Valid", "Record")]
        [ProductCPVersion(Product = ProductFamily.Bluejay)]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ConsException(Source = ConsExceptionType.PseudocodeInvalid)]
        public static Boolean CBZone_Invalid(INode node)
        {
            IRecord record = node as IRecord;
            IListField editz_zoneType = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;
            IRecord vrmRecord = node.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            string value = editz_zoneType.Value;
            if (null == vrmRecord)
            {
                // Only a record whose own type is CB zone is flagged, so with two CB zones each of
                // them reports Zone_MultiCB.
                if (value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key && MultipleCBZoneCheck(node.RecSet, 1))
                {
                    record.SendInvalidError(Errors.Zone_MultiCB);
                    return false;
                }
            }
            else if (DeviceRelatedUtil.GetRegion(vrmRecord) == Consts.RS_RGNID_Lov.EMEA.Key && DeviceRelatedUtil.IsSubModelCBZone(vrmRecord))
            {
                // The count includes this record, so a value of 1 means it is the only CB zone.
                // Both 0 and 2 or more give Zone_SingleOne.
                if (value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key && CBZoneCount(node.RecSet) != 1)
                {
                    record.SendInvalidError(Errors.Zone_SingleOne);
                    return false;
                }

            }
            else
            {
                // For a model that is not EMEA with a CB submodel, no record may be a CB zone at
                // all.
                if (value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    record.SendInvalidError(Errors.Zone_CB_region);
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// MultipleCBZone_invisible constraint.
        /// A CB Zone record is hidden when submodel is CB Zone and region is EMEA and the CB frequency option is off.
        /// </summary>
        [HostNode("Visible", "Record")]
        [ProductCPVersion(Product = ProductFamily.Bluejay)]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        public static Boolean CBZone_Visible(INode node)
        {
            IRecord record = node as IRecord;
            IListField editz_zoneType = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;
            // Records of other zone types are always visible.
            if (editz_zoneType.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                IRecord vrmRecord = node.GetRecSetOfTopLevel(Consts.ReferSets.VirtualRadioModel)[0];
                string region = DeviceRelatedUtil.GetRegion(vrmRecord);
                IRecord options = node.GetRecSetOfTopLevel(Consts.ReferSets.VirtualRadioOptions)[0];
                IBoolField opt_cfs_cbFreqStatus = options.GetField(Consts.Fields.OPTIONS_CFS_CBFREQUENCY) as IBoolField;
                // A CB zone is hidden only when the region is EMEA, the submodel is a CB zone one
                // and the CB frequency option is off. For example, EMEA with a CB submodel and the
                // option on gives true, so the zone is shown. A non-EMEA region gives true
                // whatever the option says.
                return !(region == Consts.RS_RGNID_Lov.EMEA.Key && DeviceRelatedUtil.IsSubModelCBZone(vrmRecord)) || opt_cfs_cbFreqStatus.Value;
            }

            return true;
        }

        /// <summary>
        /// Returns true as soon as the channel pool count passes allow. An empty record set, or one
        /// with no channel pools, returns false.
        /// </summary>
        private static bool MultipleChannelPoolCheck(IRecSet recSet, int allow)
        {
            int count = 0;

            foreach (IRecord record in recSet)
            {
                IListField editz_zoneType = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;

                if (editz_zoneType.Value == Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
                {
                    count++;

                    if (count > allow)
                    {
                        return true;
                    }

                }
            }

            return false;
        }

        /// <summary>
        /// Works like the channel pool check, but counts CB zone records against allow.
        /// </summary>
        private static bool MultipleCBZoneCheck(IRecSet recSet, int allow)
        {
            int count = 0;

            foreach (IRecord record in recSet)
            {
                IListField editz_zoneType = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;

                if (editz_zoneType.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    count++;

                    if (count > allow)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Unlike the two checks above, this counts every CB zone with no early exit.
        /// CBZone_Precheck compares the result with 0 and CBZone_Invalid compares it with 1.
        /// </summary>
        private static int CBZoneCount(IRecSet recSet)
        {
            int count = 0;

            foreach (IRecord record in recSet)
            {
                IListField editz_zoneType = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;

                if (editz_zoneType.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Extends NewFixupTopRecordExtension function to set the channel type of the first zone item.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.Texas)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("ZoneItems")]
        public static void ConNewRecordExtension_Pheonix(IRecSet recSet, IRecord zoneRecord)
        {
            IRecSet zoneItemsRecSet = zoneRecord.GetRecSetFromSelf("ZoneItems");
            IIntegerField zcpalell_chanty;
            foreach (var zoneItemsRecord in zoneItemsRecSet)
            {
                // Only the zone item whose RecNum is 1 gets the value, and the loop stops there.
                // If no item has RecNum 1, nothing is changed.
                if (zoneItemsRecord.RecNum == 1)
                {
                    zcpalell_chanty = zoneItemsRecord.GetField("ZCPALELL_CHANTY") as IIntegerField;
                    zcpalell_chanty.Value = 1;
                    break;
                }
            }
        }

        /// <summary>
        /// Extends NewFixupTopRecordExtension function to set zone type and alias.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.Beijing)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("Zone")]
        public static void ConNewRecordExtension(IRecSet recSet, IRecord zoneRecord)
        {
            IStrField zoneAlias = zoneRecord.GetField("ZP_ZONEALIAS") as IStrField;
            IListField zoneType = zoneRecord.GetField("ZP_ZONETYPE") as IListField;

            // 1st subrecord is only channel pool
            if (zoneRecord.RecNum == 1)
            {
                zoneType.Value = Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key;
            }

            // 2nd subrecord is only CB zone for CB zone device.
            if (zoneRecord.RecNum == 2)
            {
                zoneType.Value = Consts.ZP_ZONETYPE_Lov.CBZONE.Key;
            }

            // The alias follows the type that is now set. For example, a third record with the
            // normal type becomes "Zone1", and record 1 becomes "Channel Pool". A type that is
            // none of the three leaves the alias as it was.
            if (zoneType.Value == Consts.ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                zoneAlias.Value = "Zone1";
            }
            else
            {
                if (zoneType.Value == Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
                {
                    zoneAlias.Value = "Channel Pool";
                }
                else
                {
                    if (zoneType.Value == Consts.ZP_ZONETYPE_Lov.CBZONE.Key)
                    {
                        zoneAlias.Value = "CB Zone";
                    }
                }
            }
        }

        /// <summary>
        /// constraint to check whether any duplicated channel names are present in common type ii trunking for each zone
        /// </summary>
        [HostNode("Valid", "Record")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("CommonTypeIITrunkingPersonality", Optional = true)]
        [ReferSet("ConventionalPersonality", Optional = true)]
        public static Boolean ChannelName_valid(INode self)
        {
            // Only this zone's own items are compared, so the same personality may appear in
            // different zones.
            IRecSet chItems = (self as IRecord).GetChild("ZoneItems") as IRecSet;
            IList<string> personalityOptions = new List<string>();
            if (0 < chItems.Count())
            {
                foreach (IRecord chItem in chItems)
                {
                    IRefField persRef = chItem.GetField(Consts.Fields.ZP_PERSIT) as IRefField;
                    // Items with a prepended value or no selected record are skipped and take no
                    // part in the duplicate test.
                    if (!persRef.IsCurValuePrependValue && null != persRef.SelRecord)
                    {
                        // Get current selected personality name
                        IStrField personalityAlias = null;
                        // Conventional and trunking personality names go into one list, so a
                        // conventional and a trunking personality with the same name also
                        // conflict.
                        if (persRef.CurReferSetType == Consts.ReferSets.ConventionalPersonality)
                        {
                            personalityAlias = persRef.SelRecord?.GetField(Consts.Fields.CP_CNVPERSALIAS) as IStrField;
                        }
                        else if (persRef.CurReferSetType == Consts.ReferSets.CommonTypeIITrunkingPersonality)
                        {
                            personalityAlias = persRef.SelRecord?.GetField(
                                Consts.Fields.TrkPerGeneralTrunkingPersonalityName_A12659) as IStrField;
                        }

                        if (personalityAlias != null)
                        {
                            // The first repeated name fails the record. For example, items
                            // selecting "A", "B", "A" fail on the third item.
                            if (personalityOptions.Contains(personalityAlias.Value))
                            {
                                self.SendInvalidError(Errors.Zone_ChannelPersonalityConflicts);
                                return false;
                            }
                            personalityOptions.Add(personalityAlias.Value);
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// constraint to disable delete button for zone record when conventional personality count is 1
        /// </summary>
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems", Optional = true)]
        public static Boolean NormalZone_DelPrecheck(INode node, IRecord delRecord)
        {
            int count = 0;
            IRecSet zoneRecordSet = node as IRecSet;
            IListField zoneAlias = delRecord.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;

            if (zoneAlias.Value.Equals(Consts.ZP_ZONETYPE_Lov.NORMAL.Key))
            {
                var zoneItemRecSet = delRecord.GetChild("ZoneItems") as IRecSet;
                // Despite its name, the flag is true when the zone being deleted has no zone
                // items.
                bool zoneItemHasConvPers = zoneItemRecSet.Count() <= 0;

                // Any other normal zone that has items allows the delete at once, so at least one
                // normal zone with channels remains.
                foreach (IRecord record in zoneRecordSet)
                {
                    IListField zoneAlias1 = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;

                    if (zoneAlias1.Value.Equals(Consts.ZP_ZONETYPE_Lov.NORMAL.Key))
                    {
                        //to check how many zone record are available
                        if (delRecord != record)
                        {
                            count++;
                            var chItems = record.GetChild("ZoneItems") as IRecSet;

                            // to check whether the zone record has conventional personality.
                            if (0 < chItems.Count())
                            {
                                return true;
                            }
                        }
                    }
                }

                // Otherwise, the delete is allowed only if other normal zones exist and the
                // deleted zone is itself empty. For example, deleting the only normal zone that
                // has items, while another normal zone is empty, gives a count of 1 but the flag
                // is false, so the delete is refused.
                if (0 < count && zoneItemHasConvPers)
                {
                    return true;
                }

                return false;
            }
            else
            {
                // Channel pool zones can never be deleted. Other non-normal zones, such as a CB
                // zone, always can.
                return zoneAlias.Value.NotEquals(Consts.ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
            }
        }


        /// <summary>
        /// Check whether ZonesAlias is consistent with ZONE_NAME on Tonga
        /// </summary>
        [HostNode("Valid", "ZP_ZONEALIAS")]
        [ProductCPVersion(Product = ProductFamily.Rio)]
        [ReferSet("VirtualRadioModel")]
        public static bool ZoneNameValid(INode self)
        {
            IRecord vrmRecord = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Both the Tonga and Tonga P models use the same alias rule, held in
            // IsTongaAliasValid. Other models accept any alias here.
            bool isTongaOrTongaP = DeviceRelatedUtil.IsTonga(vrmRecord) || DeviceRelatedUtil.IsTongaP(vrmRecord);
            if (isTongaOrTongaP)
            {
                if (!DeviceRelatedUtil.IsTongaAliasValid((self as IStrField).Value))
                {
                    self.SendInvalidError(Errors.Zone_ZonT_Name_TONGA);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
		/// NormalZoneCapacity_invalid constraint.
		/// Total number of channels in all normal zones should not exceed the device's normal zone capacity.
		/// </summary>
		[HostNode("Valid", "RecSet")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.Beijing)]
        [ConsException(Source = ConsExceptionType.PseudocodeInvalid)]
        public static Boolean NormalZoneCapacity_Invalid(INode node)
        {
            int count = 0;

            IRecSet zoneRecordSet = node as IRecSet;
            IRecord vrmRecord = node.GetRecSetOfTopLevel(Consts.ReferSets.VirtualRadioModel)[0];

            if (zoneRecordSet.Count() > 0)
            {
                // The capacity is worked out once, from the first zone record's items and the
                // model record.
                var chItems = (zoneRecordSet[0].GetChild("ZoneItems") as IRecSet);

                var MaxValue = DeviceRelatedUtil.AllNormalZoneMaxCapacity(chItems, vrmRecord, false);

                foreach (IRecord record in zoneRecordSet)
                {
                    IListField zoneAlias = record.GetField(Consts.Fields.ZP_ZONETYPE) as IListField;

                    // Only normal zones add to the running total, and the check fails at the first
                    // zone that pushes the total past the capacity. For example, with a capacity
                    // of 16 and normal zones of 10 and 7 items, the total reaches 17, which is
                    // greater than 16, so Zone_MaxSpace is raised.
                    if (zoneAlias.Value == Consts.ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var zoneItems = record.GetChild("ZoneItems") as IRecSet;

                        //Get the number of channels in current zone and add to total number of channels
                        count += zoneItems.Count();

                        if (count > MaxValue)
                        {
                            node.SendInvalidError(Errors.Zone_MaxSpace);
                            return false;
                        }
                    }
                }
            }

            // An empty zone record set is always valid, because no capacity is computed for it.
            return true;
        }
    }
#pragma warning restore S101, S3903
}
