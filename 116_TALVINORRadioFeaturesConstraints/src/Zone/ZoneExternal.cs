/*
 * Enforces the rules for zone records: which zones are reserved channel-pool or CB zones, which
 * names those zones may take, whether a zone may be edited, added, deleted or shown, and how many
 * channels normal zones may hold. Most rules read the ZP_ZONETYPE list field of each record in the
 * Zone record set and compare it with the NORMAL, CHANNELPOOL and CBZONE keys. Several rules
 * branch on whether a virtual radio model record set can be found, and if so, whether it reports
 * CB zone support. Public methods return true to accept and false to reject, usually after posting
 * an error, warning or invalid message on the node; private helpers count or scan zone types. No
 * mutable state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.VoiceAnnouncement.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.Zone
{
    /// <summary>
    /// Stateless set of zone rules; each public method carries HostNode attributes pairing a hook
    /// kind (Valid, PreCheck4SetValue, MaxNum and others) with a node name, and none of them is
    /// called from within this class.
    /// </summary>
    [ConstraintSettingClassAttribute("Zone", ConstraintLevel.Record)]
    public static class ZoneExternal
    {
        /// <summary>
        /// Reserved alias given to the second zone record by the new-record fixup; the name checks
        /// below refuse it for a normal zone whenever a CB zone is in play.
        /// </summary>
        private const string CbZone = "CB Zone";
        /// <summary>
        /// Reserved alias given to the first zone record by the new-record fixup; a normal zone may
        /// never be renamed to it, in any configuration.
        /// </summary>
        private const string ChannelPoolUiName = "Channel Pool";
        private const int ChannelPoolCount = 1;

        #region Ted Subscriber Zone

        /// <summary>
        /// Voice announcement file is editable only when at least one list item exists and the
        /// announcement type equals the VA key by ordinal comparison; with no list items the type
        /// is not consulted.
        /// </summary>
        [HostNode("Editable", "ZP_ZVFNLITEM")]
        [ReferSet("VoiceAnnouncement")]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static bool VoiceAnnouncementFile_Editable(INode self)
        {
            var fieldsHandler = self.CreateVoiceAnnouncementFields();
            var listItems = fieldsHandler.GetListItems();
            if (listItems == null || !listItems.Any())
            {
                return false;
            }
            return VAC_ANNOUNCEMENTTYPE_Lov.VA.Key.EqualsOrdinal(fieldsHandler.GetAnnouncementType());
        }

        #endregion

        #region general

        /// <summary>
        /// Checked before a record of a given type is added to the Zone set; adding a channel pool
        /// is refused once one already exists.
        /// </summary>
        [HostNode("AddPrecheckByType", "RecSet")]
        [ReferSet("Zone")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_TEDSUBSCRIBERRADIO)]
        public static bool ChannelPool_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only zone-type keys are handled here; any other key throws rather than silently
            // allowing the add.
            if (weakType.Key != "ZP_ZONETYPE")
            {
                throw new NotImplementedException();
            }

            var objValue = weakType.Value.ToString();
            // With allow = 0 a single existing channel pool already counts as "multiple": one pool
            // makes the count 1, and 1 > 0 refuses the add.
            if (objValue == ZP_ZONETYPE_Lov.CHANNELPOOL.Key && MultipleChannelPoolCheck(self.Cast<IRecSet>(), 0))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks a new alias before it is written; only NORMAL zones are restricted, so
        /// channel-pool and CB zones accept any name here.
        /// </summary>
        [HostNode("PreCheck4SetValue", "ZP_ZONEALIAS")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        public static bool ZoneName_PreCheck(INode self, string value)
        {
            var zoneTypeValue = self.GetSiblingNotNull<IListField>("ZP_ZONETYPE").Value;
            if (zoneTypeValue == ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                // Plain == comparison, so the match is exact and case-sensitive; "channel pool" in
                // lower case is accepted.
                if (value == ChannelPoolUiName)
                {
                    self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.ERR_VALUE_EXCEED_RANGE);
                    return false;
                }

                var virtualRadioModelRecSet = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
                // Without a virtual radio model, the reserved CB name is refused only if some zone
                // is already a CB zone; with a model, it is refused only when the model reports CB
                // zone support.
                return virtualRadioModelRecSet == null ? ZoneName_PreCheck_NonVirtualRadio(self, value) : (!virtualRadioModelRecSet.IsCbZone() || CheckZoneName(self, value));
            }

            return true;
        }

        /// <summary>
        /// Scans every top-level Zone record, skipping null records and records without a type
        /// field, and applies the CB name check as soon as the first CB zone is found; with no CB
        /// zone the name is accepted.
        /// </summary>
        private static bool ZoneName_PreCheck_NonVirtualRadio(INode self, string value)
        {
            foreach (IRecord zoneRecord in self.GetRecSetOfTopLevel("Zone"))
            {
                if (zoneRecord == null)
                {
                    continue;
                }

                INode zoneTypeNode = zoneRecord.GetChild("ZP_ZONETYPE");
                if (zoneTypeNode == null)
                {
                    continue;
                }

                var zoneTypeValue = zoneTypeNode.Cast<IListField>().Value;
                if (zoneTypeValue == ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    return CheckZoneName(self, value);
                }
            }

            return true;
        }

        /// <summary>
        /// Rejects exactly the reserved CB alias (ordinal, case-sensitive) and posts an
        /// out-of-range error; every other value passes.
        /// </summary>
        private static bool CheckZoneName(INode self, string value)
        {
            if (value.EqualsOrdinal(CbZone))
            {
                self.PostVolatileMessage(MessageLevel.Error, CPSErrorCodes.ERR_VALUE_EXCEED_RANGE);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validation counterpart of the set-value precheck for a stored alias: a NORMAL zone named
        /// exactly as the reserved CB alias is invalid when the model supports CB zones. This path
        /// expects the virtual radio model set to exist.
        /// </summary>
        [HostNode("Valid", "ZP_ZONEALIAS")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XCLASSRADIO)]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        public static bool ZoneNameCBZone_valid(INode self)
        {
            var zoneTypeValue = self.GetSiblingNotNull<IListField>("ZP_ZONETYPE").Value;
            var rmRecSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            if (zoneTypeValue == ZP_ZONETYPE_Lov.NORMAL.Key && rmRecSet.IsCbZone() && CbZone.EqualsOrdinal(self.Cast<IStrField>().Value))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_VALUE_EXCEED_RANGE);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Before adding a CB zone: without a model, any existing CB zone refuses the add; with a
        /// model, the add is allowed only if the model supports CB zones and none exists yet. Other
        /// zone types always pass.
        /// </summary>
        [HostNode("AddPrecheckByType", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XCLASSRADIO)]
        public static bool CBZone_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            if (weakType.Key != "ZP_ZONETYPE")
            {
                throw new NotImplementedException();
            }

            var objValue = weakType.Value.ToString();
            var rmRecSet = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(self);
            if (rmRecSet == null)
            {
                if (objValue == ZP_ZONETYPE_Lov.CBZONE.Key && MultipleCBZoneCheck(self.Cast<IRecSet>(), 0))
                {
                    return false;
                }
            }
            else
            {
                // Example: model supports CB zones and one CB zone exists, so the count is 1, not
                // 0, and the add is refused; with no CB support it is refused regardless of count.
                if (objValue == ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    return rmRecSet.IsCbZone() && CBZoneCount(self.Cast<IRecSet>()) == 0;
                }
            }

            return true;
        }

        /// <summary>
        /// Whole-set validation: allow = 1, so a single channel pool is valid and a second one
        /// marks the set invalid (count 2 &gt; 1).
        /// </summary>
        [HostNode("Valid", "RecSet")]
        [ReferSet("Zone")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_TEDSUBSCRIBERRADIO)]
        public static bool ChannelPool_Invalid(INode node)
        {
            if (MultipleChannelPoolCheck(node.Cast<IRecSet>(), 1))
            {
                node.SendInvalidError(CPSErrorCodes.ERR_INVALID_ZONENUMBEROFZONEPOOL);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Per-record validation, reported only on CB zone records; the error chosen depends on
        /// whether a model exists and whether it supports CB zones.
        /// </summary>
        [HostNode("Valid", "Record")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XCLASSRADIO)]
        [ConsException(Source = ConsExceptionType.MemberOnly)]
        public static bool CBZone_Invalid(INode node)
        {
            var node1 = node.Cast<IRecord>().GetFieldNotNull<IListField>("ZP_ZONETYPE");
            var rmRecSet = DeviceRelatedUtil.GetVirtualRadioModelSetIfExists(node);
            var curValue = node1.Value;

            if (rmRecSet == null)
            {
                // No model: allow = 1 lets one CB zone through; a second makes the count exceed 1
                // and flags this record.
                if (curValue == ZP_ZONETYPE_Lov.CBZONE.Key && MultipleCBZoneCheck(node.RecSet, 1))
                {
                    node.SendInvalidError(CPSErrorCodes.ERR_INVALID_ALLOW_CBZONE);
                    return false;
                }
            }
            else
            {
                if (rmRecSet.IsCbZone())
                {
                    // The count includes this record itself, so exactly one CB zone is valid; two
                    // CB zones give 2 and flag each CB record.
                    if (curValue == ZP_ZONETYPE_Lov.CBZONE.Key && CBZoneCount(node.RecSet) != 1)
                    {
                        node.SendInvalidError(CPSErrorCodes.ERR_INVALID_MAX_ALLOW_CBZONE);
                        return false;
                    }
                }
                else
                {
                    // Model without CB support: any CB zone record is invalid, whatever the count.
                    if (curValue == ZP_ZONETYPE_Lov.CBZONE.Key)
                    {
                        node.SendInvalidError(CPSErrorCodes.ERR_NO_CB_OPTION);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// A record is hidden only when it is a CB zone, the model supports CB zones and the CB
        /// frequency option is off; every other combination is visible.
        /// </summary>
        [HostNode("Visible", "Record")]
        [ReferSet("Zone")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XCLASSRADIO)]
        public static bool CBZone_Visible(INode node)
        {
            var node1 = node.Cast<IRecord>().GetFieldNotNull<IListField>("ZP_ZONETYPE");
            var rmRecSet = DeviceRelatedUtil.GetVirtualRadioModelSet(node);
            return node1.Value != ZP_ZONETYPE_Lov.CBZONE.Key || !rmRecSet.IsCbZone() ||
                node.CreateVirtualOptionsFields().CbFrequencyEnabled;
        }

        /// <summary>
        /// Counts CHANNELPOOL records and returns true as soon as the count exceeds allow, without
        /// scanning the rest; an empty set returns false.
        /// </summary>
        private static bool MultipleChannelPoolCheck(IRecSet recSet, int allow)
        {
            var intCount = 0;
            foreach (IRecord record in recSet)
            {
                var objType = record.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;
                if (objType == ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
                {
                    intCount++;
                    if (intCount > allow)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same early-exit count as the channel-pool helper, applied to CBZONE records.
        /// </summary>
        private static bool MultipleCBZoneCheck(IRecSet recSet, int allow)
        {
            var intCount = 0;
            foreach (IRecord record in recSet)
            {
                var objType = record.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;
                if (objType == ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    intCount++;
                    if (intCount > allow)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Full count of CBZONE records, with no early exit, so callers can compare the exact
        /// number.
        /// </summary>
        private static int CBZoneCount(IRecSet recSet)
        {
            var zoneNumber = 0;
            foreach (IRecord record in recSet)
            {
                var objType = record.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;
                if (objType == ZP_ZONETYPE_Lov.CBZONE.Key)
                {
                    zoneNumber++;
                }
            }

            return zoneNumber;
        }
        #endregion

        #region BL_ConsiderChanEstablishedConstraint

        // Fixup method to set first record to be Channel Pool and second record to be CB Zone  
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_TEDSUBSCRIBERRADIO)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ReferSet("Zone")]
        public static void ConNewRecordExtension(IRecSet recSet, IRecord zoneRecord)
        {
            // Record 1 becomes the channel pool and record 2 the CB zone, overriding whatever type
            // the new record had; any other record keeps its type.
            var aliasField = zoneRecord.GetFieldNotNull<IStrField>("ZP_ZONEALIAS");
            var zoneTypeField = zoneRecord.GetFieldNotNull<IListField>("ZP_ZONETYPE");
            if (zoneRecord.RecNum == 1)
            {
                zoneTypeField.Value = ZP_ZONETYPE_Lov.CHANNELPOOL.Key;
            }

            if (zoneRecord.RecNum == 2)
            {
                zoneTypeField.Value = ZP_ZONETYPE_Lov.CBZONE.Key;
            }

            // The alias follows the resulting type; a normal zone always gets the fixed alias
            // "Zone1", not one derived from its record number, and an unknown type leaves the
            // alias untouched.
            if (zoneTypeField.Value == ZP_ZONETYPE_Lov.NORMAL.Key)
            {
                aliasField.Value = "Zone1";
            }
            else if (zoneTypeField.Value == ZP_ZONETYPE_Lov.CHANNELPOOL.Key)
            {
                aliasField.Value = ChannelPoolUiName;
            }
            else if (zoneTypeField.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                aliasField.Value = CbZone;
            }

        }
        #endregion

        #region main
        [HostNode("Valid", "Record")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        public static bool ChannelName_valid(INode self)
        {
            // Channel Name of the channel should be different
            var zoneItemsRecSet = self.Cast<IRecord>().GetChildNotNull<IRecSet>("ZoneItems");
            // Aliases already seen among this zone's items; duplicates are detected only within
            // one zone, not across zones.
            var channelNameLst = new List<string>();
            if (zoneItemsRecSet.Any())
            {
                foreach (IRecord zoneRec in zoneItemsRecSet)
                {
                    var znUsrRcvChEvent = zoneRec.GetFieldNotNull<IRefField>("ZP_PERSIT");
                    var selRecord = znUsrRcvChEvent.SelRecord;

                    // Items whose reference holds a prepended value, or that select no record, are
                    // skipped and cannot cause a duplicate.
                    if (!znUsrRcvChEvent.IsCurValuePrependValue && selRecord != null
                        && !ChannelName_Valid_Channel(self, channelNameLst, znUsrRcvChEvent, selRecord))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Only conventional-personality references contribute an alias; for any other refer-set
        /// type the item passes and nothing is recorded. The first repeated alias stops the check
        /// with an error.
        /// </summary>
        private static bool ChannelName_Valid_Channel(INode self, IList<string> channelNameLst,
            IRefField ZP_PERSIT, IRecord cnv)
        {
            IStrField aliasField = null;
            if (ZP_PERSIT.CurReferSetType == "ConventionalPersonality")
            {
                aliasField = cnv?.GetFieldNotNull<IStrField>("CP_CNVPERSALIAS");
            }

            if (aliasField != null)
            {
                if (channelNameLst.Contains(aliasField.Value))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_EXIST_CNVPERSALIAS);
                    return false;
                }

                channelNameLst.Add(aliasField.Value);
            }

            return true;
        }
        #endregion

        #region ChannelPool

        /// <summary>
        /// Decides whether a zone may be deleted. A channel pool can never be deleted, and any
        /// other non-normal zone always can. A normal zone can be deleted only if another normal
        /// zone keeps channels, or if it is itself empty and another normal zone remains.
        /// </summary>
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems", Optional = true)]
        public static bool NormalZone_DelPrecheck(INode node, IRecord delRecord)
        {
            var k = 0;
            var recSet = node.Cast<IRecSet>();
            var refField = delRecord.GetFieldNotNull<IListField>("ZP_ZONETYPE");
            if (refField.Value.EqualsOrdinal(ZP_ZONETYPE_Lov.NORMAL.Key))
            {
                // True when the zone being deleted holds no items.
                var flag = !delRecord.GetChildNotNull<IRecSet>("ZoneItems").Any();
                foreach (IRecord record in recSet)
                {
                    // Reference comparison excludes the record being deleted from the search for
                    // remaining normal zones.
                    if (record.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value.EqualsOrdinal(ZP_ZONETYPE_Lov.NORMAL.Key) && delRecord != record)
                    {
                        k += 1;
                        if (record.GetChildNotNull<IRecSet>("ZoneItems").Any())
                        {
                            return true;
                        }
                    }
                }

                // Reached only when no other normal zone has items. Example: two empty normal
                // zones give k = 1 and flag = true, so the delete is allowed; a lone normal zone
                // gives k = 0 and is refused.
                return k > 0 && flag;
            }

            return refField.Value.NotEqualsOrdinal(ZP_ZONETYPE_Lov.CHANNELPOOL.Key);
        }
        #endregion

        #region TongaLipton
        /// <summary>
        /// For models reporting a Tonga variant, the alias must pass the Tonga alias check; all
        /// other models accept any alias here.
        /// </summary>
        [HostNode("Valid", "ZP_ZONEALIAS")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_APXRADIO)]
        public static bool ZoneNameValid(INode self)
        {
            var rmRecSet = DeviceRelatedUtil.GetVirtualRadioModelSet(self);
            if (rmRecSet.IsAnyTonga())
            {
                var value = self.Cast<IStrField>().Value;
                if (!value.IsTongaAliasValid())
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_NO_ERROR);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// These four entry points share one capacity check and differ only in their
        /// product/version attributes and in the flag passed to the capacity lookup; only the
        /// 11.00.00-20.20.00 range passes true.
        /// </summary>
        [HostNode("Valid", "RecSet")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_SDMRADIO)]
        [ConsException(Source = ConsExceptionType.MemberOnly)]
        public static bool NormalZoneCapacity_Invalid(INode node)
        {
            return NormalZoneCapacity_Invalid_PreM202002(node, false);
        }

        [HostNode("Valid", "RecSet")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_BASERADIO, Version = "-11.00.00")]
        [ConsException(Source = ConsExceptionType.MemberOnly)]
        public static bool NormalZoneCapacity_Invalid_Par(INode node)
        {
            return NormalZoneCapacity_Invalid_PreM202002(node, false);
        }

        [HostNode("Valid", "RecSet")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_BASERADIO, Version = "11.00.00-20.20.00")]
        [ConsException(Source = ConsExceptionType.MemberOnly)]
        public static bool NormalZoneCapacity_Invalid_Par_R270(INode node)
        {
            return NormalZoneCapacity_Invalid_PreM202002(node, true);
        }

        [HostNode("Valid", "RecSet")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_APXRADIO, Version = "-20.20.00")]
        [ConsException(Source = ConsExceptionType.MemberOnly)]
        public static bool NormalZoneCapacity_Invalid_ParLight(INode node)
        {
            return NormalZoneCapacity_Invalid_PreM202002(node, false);
        }

        /// <summary>
        /// Sums the items of all NORMAL zones and fails on the first running total above the
        /// capacity; channel-pool and CB zones do not count. An empty set is valid.
        /// </summary>
        private static bool NormalZoneCapacity_Invalid_PreM202002(INode node, bool all160ChannelPool)
        {
            var count = 0;
            var recSet = node.Cast<IRecSet>();
            var rmRecSet = DeviceRelatedUtil.GetVirtualRadioModelSet(node);
            if (recSet.Any())
            {
                // The capacity is looked up once, from the ZoneItems of the first record, together
                // with the model and the flag, and is then applied to the total.
                var maxCapacity = DeviceRelatedUtil.AllNormalZoneMaxCapacity(
                    recSet[0].GetChildNotNull<IRecSet>("ZoneItems"), rmRecSet, all160ChannelPool);
                foreach (IRecord record in recSet)
                {
                    // Unlike elsewhere, the type field is read with a direct cast rather than a
                    // NotNull accessor.
                    var value = ((IListField)record.GetField("ZP_ZONETYPE")).Value;

                    if (value == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var itemsRecSet = record.GetChildNotNull<IRecSet>("ZoneItems");
                        count += itemsRecSet.Count();
                        // Example: capacity 100 and normal zones with 60 and 50 items; after the
                        // second zone the total is 110 > 100, so the set is flagged and scanning
                        // stops.
                        if (count > maxCapacity)
                        {
                            node.SendInvalidError(CPSErrorCodes.ERR_INVALID_5000CHANNELS);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same running-total rule as the shared capacity check, but the limit is the second value
        /// of the zone channel capacity tuple for the first record's ZoneItems, with no model or
        /// flag.
        /// </summary>
        [HostNode("Valid", "RecSet")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_BASERADIO_TAMPA, Version = "20.20.00")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XPR_8000)]
        [ConsException(Source = ConsExceptionType.MemberOnly)]
        public static bool NormalZoneCapacity_Invalid_M202002(INode node)
        {
            var count = 0;
            var recSet = node.Cast<IRecSet>();
            if (recSet.Any())
            {
                var item = DeviceRelatedUtil.GetZoneChannelCapacity(recSet[0].GetChildNotNull<IRecSet>("ZoneItems")).Item2;
                foreach (IRecord record in recSet)
                {
                    var value = record.GetFieldNotNull<IListField>("ZP_ZONETYPE").Value;

                    if (value == ZP_ZONETYPE_Lov.NORMAL.Key)
                    {
                        var itemsRecSet = record.GetChildNotNull<IRecSet>("ZoneItems");
                        count += itemsRecSet.Count();
                        if (count > item)
                        {
                            node.SendInvalidError(CPSErrorCodes.ERR_INVALID_5000CHANNELS);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        [HostNode("MaxNum", "RecSet")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_BASERADIO_TAMPA, Version = "20.20.00")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XPR_8000)]
        public static int ZoneMax_M202002(INode self)
        {
            // The maximum record count is one more than the first value of the same capacity
            // tuple.
            var item = DeviceRelatedUtil.GetZoneChannelCapacity(self).Item1;
            return item + 1;
        }
        #endregion

        #region ZoneFriendlyName Confusability

        /// <summary>
        /// Warns when a new friendly name is too similar to the other zones' friendly names; blank
        /// values, non-edit mode and suspended constraints skip the check entirely.
        /// </summary>
        [HostNode("PreCheck4SetValue", "ZP_ZONEFRIENDLYNAME")]
        [ReferSet("Zone")]
        [ProductCPVersion(Product = ProductFamily.PROD_TYPE_XPR_8000)]
        public static bool ZoneFriendlyNameConfusability_PreCheck(INode self, string value)
        {
            var bResult = true;
            if (!string.IsNullOrWhiteSpace(value) && self.Document.IsEditMode && !self.Document.IsConstraintSuspended)
            {
                value = value.Trim();
                var curVal = self.Cast<IStrField>().Value.Trim();
                // Re-entering the current name, ignoring case and surrounding spaces, is accepted
                // without computing similarity.
                if (string.Equals(value, curVal, StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }

                var friendlyNames = new List<string>();
                // Collects the trimmed, non-empty friendly names of every record in this record
                // set, including the one being edited.
                foreach (IRecord recZone in self.RecSet)
                {
                    IStrField fieldField =
                        recZone.GetChildNotNull<IStrField>("ZP_ZONEFRIENDLYNAME");
                    if (!string.IsNullOrEmpty(fieldField.Value))
                    {
                        friendlyNames.Add(fieldField.Value.Trim());
                    }
                }

                // Removes one copy of the current name (exact match) and adds the candidate, so
                // the list reflects the set as it would be after the change.
                friendlyNames.Remove(curVal);
                friendlyNames.Add(value);
                bResult = ZoneFriendlyNameConfusability_PreCheck_FriendlyNames(self, value, bResult, friendlyNames);
            }

            return bResult;
        }

        /// <summary>
        /// Similarity is computed only when the list holds at least two names; a failure from the
        /// computation is turned into a warning and a rejection instead of propagating.
        /// </summary>
        private static bool ZoneFriendlyNameConfusability_PreCheck_FriendlyNames(INode self, string value, bool bResult, List<string> friendlyNames)
        {
            if (friendlyNames.Count > 1)
            {
                try
                {
                    // Names are lowercased before comparison, so case alone never makes two names
                    // distinct or similar.
                    var friendlyNamesLower = friendlyNames.Select(n => n.ToLower()).ToList();
                    var confusedStrings =
                        ConstraintsUtility.CalculateConfusability(value.ToLower(), friendlyNamesLower, "enu");
                    if (confusedStrings.Any())
                    {
                        // Maps the similar lowercased strings back to their original spellings,
                        // then drops one copy of the candidate so the warning lists only the other
                        // names.
                        var exactMatch = friendlyNames.Where(n => confusedStrings.Any(
                            s => string.Equals(n, s, StringComparison.CurrentCultureIgnoreCase))).ToList();
                        exactMatch.Remove(value);
                        var paras = exactMatch.ToArray();
                        self.PostVolatileMessageWithParams(MessageLevel.Warning,
                            CPSErrorCodes.ERR_NAMES_TOO_SIMILAR, paras);
                        bResult = false;
                    }
                }
                catch
                {
                    // Any exception during the computation rejects the value with a
                    // computation-failed warning rather than letting it through.
                    self.PostVolatileMessageWithParams(MessageLevel.Warning,
                        CPSErrorCodes.ERR_NAME_SIMILARITY_COMPUTATION_FAILED);
                    bResult = false;
                }
            }

            return bResult;
        }

        #endregion
    }
}
